/*
 * Declares P/Invoke entry points into two native libraries, all using the cdecl calling
 * convention; the class keeps no state beyond one readonly string, and each call goes straight to
 * native code. The methods ending in Ex, along with SetWXAirplaySetShow, bind to
 * Zenvitor.LibAirplayWrapper.dll, while ChangeSize, SetH264DecodeHwMode, WXAirplaySetBroadcastSize
 * and WXAirplaySetRefreshTime bind directly to libairplay.dll.
 */
namespace Zenvitor.ZenbeVex.AirPlay
{
    using System.Runtime.InteropServices;

    public static class AirPlayLib
    {
        /// <summary>
        /// A static readonly field rather than a const, so other assemblies read the value at run
        /// time instead of compiling a copy into themselves.
        /// </summary>
        public static readonly string BonjourService = "Bonjour Service";

        /// <summary>
        /// The convention must match the native export: with cdecl the caller cleans the stack, so
        /// declaring the wrong one unbalances the stack after each call.
        /// </summary>
        [DllImport("libairplay.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern void ChangeSize();
        [DllImport("Zenvitor.LibAirplayWrapper.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern void DisconnectAirplayEx(ulong id);
        [DllImport("Zenvitor.LibAirplayWrapper.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern void DisconnectAirplayMirrorEx(ulong id);
        [DllImport("Zenvitor.LibAirplayWrapper.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int GetRecordHeightEx(ulong id);
        [DllImport("Zenvitor.LibAirplayWrapper.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int GetRecordWidthEx(ulong id);
        [DllImport("Zenvitor.LibAirplayWrapper.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern void LockSDLEx();
        [DllImport("Zenvitor.LibAirplayWrapper.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern void SetDisplayHighFPSEx(int high);
        [DllImport("Zenvitor.LibAirplayWrapper.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern void SetDisplayModeEx(int mode);
        [DllImport("Zenvitor.LibAirplayWrapper.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern void SetDisplayRotateEx(int rotate);
        [DllImport("libairplay.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern void SetH264DecodeHwMode(int mode);
        [DllImport("Zenvitor.LibAirplayWrapper.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern void SetRecordingEx(int iStatus, ulong id);
        [DllImport("Zenvitor.LibAirplayWrapper.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern void SetWXAirplaySetShow(int bJ420);
        /// <summary>
        /// CharSet.Unicode marshals the three strings as UTF-16 wide-character pointers. Each
        /// callback is passed as a native function pointer that does not keep its delegate alive,
        /// so the caller must hold a reference to every delegate for as long as native code may
        /// invoke it. Otherwise the garbage collector may reclaim it. The int result is returned
        /// unchanged.
        /// </summary>
        [DllImport("Zenvitor.LibAirplayWrapper.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int StartAirplayEx(string pAppName, string pLogName, string pPcVersion, int port, CallBackReportWindowChange pfCallBackWindowStatus, CallBackReportBmpData pfCallBackBmpData, CallBackReprotConnectInfo pcCallBackConnectInfo, CallBackWindowPixel pfCallBackWindowPixel, CallBackReportFrameData pfCallBackReportFrameData, CallBackNeedConvertVideoData pfCallBackNeedConvertVideoData, CallBackGetParentWindow pfCallBackGetParentWindow, CallBackGetMaxDevNum pfCallBackGetMaxDevNum, CallBackCheckWindowExist pfCallBackCheckWindowExist);
        [DllImport("Zenvitor.LibAirplayWrapper.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern void StopAirplayEx();
        [DllImport("Zenvitor.LibAirplayWrapper.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern void UnLockSDLEx();
        [DllImport("libairplay.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern void WXAirplaySetBroadcastSize(int width, int height);
        [DllImport("libairplay.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern void WXAirplaySetRefreshTime(int time);
    }
}
