using System;
using System.Runtime.InteropServices;

namespace Zenvitor.ZenbeVex.Mirror
{
    /// <summary>
    /// Connect info of the remote device: json points to UTF-16 JSON, "{}" on disconnect.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DeviceInfoStruct
    {
        public IntPtr json;
    }

    /// <summary>
    /// One whiteboard point: json points to UTF-16 JSON with x, y, size, mouseEvent and color.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DrawInfoStruct
    {
        public IntPtr json;
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CALLBACKGETMCONNECTSTATUS(DeviceInfoStruct deviceData);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CALLBACKGETDRAWSTATUS(int drawStatus);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CALLBACKGETDRAWDATA(DrawInfoStruct drawData);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CALLBACKGETDRAWBACK(int isDrawBack);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CALLBACKGETDRAWRESTORE(int isDrawRestore);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CALLBACKGETPCAUDIOSTATE();
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CALLBACKGETAUTHSTATE(IntPtr deviceName);

    /// <summary>
    /// The callbacks and the UTF-16 log path handed to InitVnc, which copies them out.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CallBackFunStruct
    {
        public CALLBACKGETMCONNECTSTATUS FunMConnectStatus;
        public CALLBACKGETDRAWSTATUS FunDrawStatus;
        public CALLBACKGETDRAWDATA FunDrawData;
        public CALLBACKGETDRAWBACK FunDrawBack;
        public CALLBACKGETDRAWRESTORE FunDrawRestore;
        public CALLBACKGETPCAUDIOSTATE FunAudioState;
        public CALLBACKGETAUTHSTATE FunAuthState;
        public IntPtr PtrLogPath;
    }

    /// <summary>
    /// P/Invoke surface of the remote (VNC) engine: it serves the PC screen to phones and
    /// connects to TVs by PIN. Every import uses Cdecl.
    /// </summary>
    public static class RemoteLib
    {
        /// <summary>
        /// callBackFunStruct points to a CallBackFunStruct, valid only during the call.
        /// </summary>
        [DllImport("RemoteLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void InitVnc(IntPtr callBackFunStruct);

        [DllImport("RemoteLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void StartVncServer();

        [DllImport("RemoteLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void StopVncServer();

        [DllImport("RemoteLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void DisconnectMobile();

        [DllImport("RemoteLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ConnectServerByPin(string pin, int screen, int width, int height);

        [DllImport("RemoteLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void DisConnectServerByPin();
    }
}
