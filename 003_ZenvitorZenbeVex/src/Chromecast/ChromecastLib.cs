/*
 * Declares the native entry points the Chromecast code calls through P/Invoke, all with the Cdecl
 * calling convention. Most come from Zenvitor.LibChromecastWrapper.dll and two come from
 * libchromecast.dll. ChromecastServiceMgr uses them in this order: SetDisplayModeEx and
 * SetDisplayHighFPSEx, then StartAirplayEx with its callback delegates, and StopAirplayEx when the
 * service stops or fails to start. Each DLL is resolved on its first call, so a missing library
 * shows up as an exception at call time, not at startup.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace Zenvitor.ZenbeVex.Chromecast
{
    public static class ChromecastLib
    {
        /// <summary>
        /// CharSet.Unicode marshals the two strings as UTF-16. Each delegate becomes a native
        /// function pointer that stays valid only while the managed delegate is reachable, which is
        /// why ChromecastServiceMgr keeps them in static fields. Null can be passed for a callback:
        /// the service passes null for the bitmap and frame-data ones. ChromecastServiceMgr treats
        /// a return of 0 or 7 as a running service.
        /// </summary>
        [DllImport("Zenvitor.LibChromecastWrapper.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int StartAirplayEx(string pAppName, string pLogName, CallBackReportWindowChange pfCallBackWindowStatus, CallBackReportBmpData pfCallBackBmpData, CallBackReportConnectInfo pcCallBackConnectInfo, CallBackWindowPixel pfCallBackWindowPixel, CallBackReportFrameData pfCallBackReportFrameData, CallBackAllowBlack pfCallBackAllowBlack, CallBackGetParentWindow pfCallBackGetParentWindow, CallBackCheckWindowExist pfCallBackCheckWindowExist);

        [DllImport("Zenvitor.LibChromecastWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void StopAirplayEx();

        [DllImport("Zenvitor.LibChromecastWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void DisconnectAirplayEx();

        [DllImport("Zenvitor.LibChromecastWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void DisconnectAirplayMirrorEx(UInt64 id);

        [DllImport("Zenvitor.LibChromecastWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetRecordingEx(int iStatus, UInt64 id);

        /// <summary>
        /// LockSDLEx and UnLockSDLEx take no arguments and return nothing, so the managed side does
        /// not enforce that they are called as a pair.
        /// </summary>
        [DllImport("Zenvitor.LibChromecastWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void LockSDLEx();

        [DllImport("Zenvitor.LibChromecastWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void UnLockSDLEx();

        /// <summary>
        /// The IntPtr and size are passed as they are, with no marshalling copy, so the caller's
        /// memory must stay valid for the whole call.
        /// </summary>
        [DllImport("Zenvitor.LibChromecastWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void InitSDLContextEx(int iWidth, int iHeight, IntPtr pAVFrame, int size, UInt64 id);

        [DllImport("Zenvitor.LibChromecastWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void QuitSDLContextEx(UInt64 id);

        [DllImport("Zenvitor.LibChromecastWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void UpdateSDLWindowEx(IntPtr pAVFrame, int size, UInt64 id);

        [DllImport("Zenvitor.LibChromecastWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetRecordWidthEx(UInt64 uniqueid);

        [DllImport("Zenvitor.LibChromecastWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetRecordHeightEx(UInt64 uniqueid);

        [DllImport("Zenvitor.LibChromecastWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetDisplayModeEx(int mode);

        [DllImport("Zenvitor.LibChromecastWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetDisplayHighFPSEx(int high);

        [DllImport("Zenvitor.LibChromecastWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetDisplayRotateEx(int rotate);

        /// <summary>
        /// These two come from a different library than the rest, so both DLLs must be loadable for
        /// every call here to work.
        /// </summary>
        [DllImport("libchromecast.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetBroadcastSize(int width, int height);
        [DllImport("libchromecast.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ChangeSize();

        public static readonly string BonjourService = "Bonjour Service";
    }
}
