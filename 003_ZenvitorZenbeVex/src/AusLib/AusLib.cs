using System;
using System.Runtime.InteropServices;

namespace Zenvitor.ZenbeVex.AusLib
{
    /// <summary>
    /// States the Apple USB screen engine reports through CallBackReportMsg: the cast runs (OK),
    /// another receiver holds its port, an iPhone is plugged in or out.
    /// </summary>
    public enum STATE_CODE
    {
        OK = 0,
        ERROR_PORT_ALREADY_BIND = 1,
        DEVICE_PLUG_IN = 2,
        DEVICE_PLUG_OUT = 3,
    }

    /// <summary>
    /// Size of the USB cast picture.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WindowStatus
    {
        public int iScreenW;
        public int iScreenH;
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CallBackGetHwnd(UInt64 id);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CallBackReportMsg(int code);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CallBackWndState(ref WindowStatus winStatus);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CallBackGetDecodeMode();
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CallBackGetRenderMode();
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CallBackGetDisplayMode();
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CallBackGetRotateAngle();
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CallBackGetRecordStatus();

    /// <summary>
    /// The callbacks handed to initUsbScreen.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct UsbScreenMsg
    {
        public CallBackGetHwnd m_CallBackGetHwnd;
        public CallBackReportMsg m_CallBackReportMsg;
        public CallBackWndState m_CallBackWndState;
        public CallBackGetDecodeMode m_CallBackGetDecodeMode;
        public CallBackGetDisplayMode m_CallBackGetDisplayMode;
        public CallBackGetRenderMode m_CallBackGetRenderMode;
        public CallBackGetRotateAngle m_CallBackGetRotateAngle;
        public CallBackGetRecordStatus m_CallBackGetRecordStatus;
    }

    /// <summary>
    /// P/Invoke surface of the Apple USB screen engine. Every import uses Cdecl.
    /// </summary>
    public static class AusLib
    {
        [DllImport("AusLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int initUsbScreen(UsbScreenMsg msg);

        [DllImport("AusLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void setLog(string logPath);

        [DllImport("AusLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int startUsbScreen();

        [DllImport("AusLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void destroyUsbScreen();

        /// <summary>
        /// 1 when the connected device trusts this PC.
        /// </summary>
        [DllImport("AusLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int getDevTrustState();

        /// <summary>
        /// 1 when the Apple USB driver is installed.
        /// </summary>
        [DllImport("AusLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int getDriverState();
    }
}
