using System;
using System.Runtime.InteropServices;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Window state the AirPlay and Chromecast engines report for a session: eWindowStatus is 0
    /// for landscape and 1 for portrait, iIPad is non-zero for an iPad.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WindowShowStruct
    {
        public int eWindowStatus;
        public int iScreenW;
        public int iScreenH;
        public int iIPad;
    }

    /// <summary>
    /// Connect state of a session: iConnectType 0 is play and 1 is mirror; eConnectStatus runs
    /// 0 starting, 1 connecting, 2 connected, 3 disconnected. pIP points to the device's IP as
    /// UTF-16, valid only during the callback.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ConnectStatusStruct
    {
        public int iConnectType;
        public int eConnectStatus;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string wszDevName;
        public IntPtr pIP;
    }

    /// <summary>
    /// Picture size the engine asks the phone for.
    /// </summary>
    public enum WindowPixel
    {
        TYPE_720P,
        TYPE_1080P,
        TYPE_IPHONE6,
        TYPE_IPHONE6PLUS,
        TYPE_2K,
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CallBackReportWindowChange(ref WindowShowStruct wss, UInt64 id);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CallBackReportBmpData(IntPtr bmpData, int length);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CallBackReprotConnectInfo(ref ConnectStatusStruct css, UInt64 id);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CallBackReportConnectInfo(ref ConnectStatusStruct css, UInt64 id);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate WindowPixel CallBackWindowPixel();
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CallBackReportFrameData(IntPtr frameData, int length, UInt64 id);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CallBackNeedConvertVideoData();
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CallBackGetParentWindow(UInt64 id);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CallBackGetMaxDevNum();
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CallBackCheckWindowExist(UInt64 id);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CallBackAllowBlack();
}
