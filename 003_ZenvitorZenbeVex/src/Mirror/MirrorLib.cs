/*
 * Declares the managed entry points into two native libraries: the mirror wrapper DLL and
 * WXMedia.dll. It also adds one helper that turns a device-control result code into readable text.
 * Every import uses the Cdecl convention, and the mirror wrapper imports that take or return
 * strings marshal them as UTF-16 through CharSet.Unicode. InitControlEx hands the native side a
 * set of callbacks, and many later calls name their target device by an ID string. The class holds
 * no state of its own, so object lifetime and call order are left to its callers and to the native
 * code.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenvitor.ZenbeVex.Mirror
{
    /// <summary>
    /// Each extern member finds its DLL by file name only when it is first called. A missing DLL or
    /// entry point therefore surfaces as DllNotFoundException or EntryPointNotFoundException at
    /// that first use, not when the class loads.
    /// </summary>
    public static class MirrorLib
    {
        #region 接口函数定义
        /// <summary>
        /// Each callback delegate is marshalled to a function pointer for this call. If the native
        /// code keeps and later calls those pointers, the caller must keep the delegate objects
        /// referenced, or the garbage collector may collect them while native code still holds
        /// them. ConnectMode crosses as its underlying integer.
        /// </summary>
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void InitControlEx(string pLogName
            , string pIP
            , ConnectMode iConnectMode
            , string pAppPath
            , CallbackReportDeviceList pfReportDeviceList
            , CallbackGetScreenStatus pfGetScreenStatus
            , CallbackGetScreenRotation pfGetScreenRotation
            , CallbackSendDeviceControlProgress pfSendDeviceControlProgress
            , CallbackSetMousePoint pfMousePoint
            , CallBackIsFirstInstall pfIsFirstInstall
            , CallbackGetAdbAppName pfGetAdbAppName
            , CallbackGetClipboardText pfGetClipboardText
            , CallbackGetWindowHandle pfGetWinHandle
            , CallbackNotifyWinSize pfNotifyWinSize
            , CallbackConnectStatus pfConnectStatus
            , CALLBACKMirrorData pfMiraData
            , CALLBACKANDROIDINFO pfAndroidInfo);

        /// <summary>
        /// Takes no arguments, so the CharSet setting used by the other imports would change
        /// nothing here.
        /// </summary>
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void UnInitControlEx();

        /// <summary>
        /// deviceInfo is a raw unmanaged pointer. The caller must build the device structure in
        /// unmanaged memory, for example with Marshal.StructureToPtr, and keep it valid for the
        /// length of the call. isStartApp is marshalled by default as a 4-byte Win32 BOOL, so the
        /// native parameter must be int-sized.
        /// </summary>
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int StartDeviceControlEx(IntPtr deviceInfo, int usb, bool isStartApp);

        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int StopDeviceControlEx(string deviceID);

        /// <summary>
        /// TouchEventType crosses as its underlying integer, so its member values have to line up
        /// with the values the native side expects.
        /// </summary>
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SendTouchEventEx(string deviceID, int pointx, int pointy, int windowx, int windowy, TouchEventType type);

        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SendKeybdEventEx(string deviceID, KeybdEventType type, int value, int pressType);

        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SendScreenEventEx(string deviceID, int model);

        /// <summary>
        /// Like StartDeviceControlEx, this reads the device from an unmanaged pointer that the
        /// caller allocates and later frees.
        /// </summary>
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDeviceStateEx(IntPtr deviceInfo);

        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void InstallUsbDriverEx(string deviceHardID);

        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void StartMirrorKeybdEx(string deviceID);


        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void StopMirrorKeybdEx(string deviceID);

        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void InputMirrorKeybdStringEx(string deviceID, string inputStr);

        /// <summary>
        /// The character travels as an int code rather than a char, so the caller passes its
        /// numeric value, for example 65 for 'A'.
        /// </summary>
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void InputMirrorKeybdCharEx(string deviceID, int intputChar);

        /// <summary>
        /// Unlike SendTouchEventEx, no coordinates or window sizes are passed; only the device ID
        /// and the touch event type cross the boundary.
        /// </summary>
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]

        public static extern void SendTouchEventAimPointModeEx(string deviceID, TouchEventType type);
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void StartGameEx(string pDeviceID, int bvalue);
        /// <summary>
        /// PointStruct is passed by value, so its field order and sizes must match the native
        /// structure exactly. The same holds for every setter below that takes a point.
        /// </summary>
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetRockerCircleValueEx(string pDeviceID, PointStruct circlrCenter, int radius);
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetRockerDriectionValueEx(string pDeviceID, RockerDrection direction, int charValue);
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetKeybdValueEx(string pDeviceID, int value, PointStruct point);
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetAimPointEx(string pDeviceID, int value, PointStruct point);
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetLeftClickShotEx(string pDeviceID, PointStruct point);
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetWindowSizeEx(string pDeviceID, int windowx, int windowy);
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetRightClickPointEx(string pDeviceID, PointStruct point);
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SendRightClickEventEx(string pDeviceID, int pressType);
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetCurPackageNameEx(string pDeviceID, string packageName);
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetFPointsEx(string pDeviceID, PointStruct point);


        /// <summary>
        /// For a string return, the interop marshaller copies the returned UTF-16 buffer into a
        /// managed string and then frees the native buffer with CoTaskMemFree. The native side must
        /// therefore allocate that buffer with CoTaskMemAlloc. A null pointer comes back as null.
        /// </summary>
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern string GetDeviceClipboardEvent(string pDeviceID);

        #endregion
        #region 视频连接接口

        /// <summary>
        /// A bool return is read by default as a 4-byte Win32 BOOL, where any non-zero value
        /// becomes true.
        /// </summary>
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool WXIsConnect(string pDeviceID);

        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool WXIsVideoConnect(string pDeviceID);

        /// <summary>
        /// The USB flag and the IP string go out in one call. bUsb marshals as a 4-byte BOOL, like
        /// the other bool parameters in this class.
        /// </summary>
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int StartAndroidVideo(string pDeviceID, bool bUsb, string strIp);

        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int StopAndroidVideo(string pDeviceID);

        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetControlServerStatus(string pDeviceID);

        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int WXStopAndroidControl(string pDeviceID);

        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetUpAndroidApp(string pDeviceID, bool upAndroidAppFlag);

        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetRateMode(string pDeviceID, int mode);

        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetFrameInterval(string pDeviceID, int frameInterval);

        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetDisplaySize(string pDeviceID, int displaySize);

        /// <summary>
        /// Frame rate and bit rate go to the native side together in one call rather than through
        /// two separate setters.
        /// </summary>
        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetFrameABitRate(string pDeviceID, int frameRate, int bitRate);

        [DllImport("Zenvitor.LibMirrorWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SendVideoArges(string pDeviceID);

        #endregion  

        #region WXMedia.dll

        /// <summary>
        /// 创建声音对象
        /// </summary>
        [DllImport("WXMedia.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr WXSoundPlayerCreateAAC(byte[] data, int len);

        /// <summary>
        /// 播放AAC声音
        /// </summary>
        [DllImport("WXMedia.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXSoundPlayerWriteData(IntPtr intptr, byte[] data, int len);

        /// <summary>
        /// 设置视频渲染的亮度(0)、对比度(1)、饱和度(2)
        /// </summary>
        [DllImport("WXMedia.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXVideoRenderSetLut(int index, int value);
        #endregion  

        /// <summary>
        /// Compares the int against each MirrorDllOutput member cast to int. A match returns a
        /// short English label followed by a parenthetical explanation.
        /// </summary>
        public static string GetDeviceControlErrorCodeDesc(int code)
        {
            switch (code)
            {
                case (int)MirrorDllOutput.DEVICE_CONTROL_NO_ERROR:
                    return "NoError(success)";
                case (int)MirrorDllOutput.DEVICE_CONTROL_UN_AUTHORIZED:
                    return "UnAuthorized(device unauthorized)";
                case (int)MirrorDllOutput.DEVICE_CONTROL_NO_DEBUG_MODE:
                    return "NoDebugMode(no start usb debug mode)";
                case (int)MirrorDllOutput.DEVICE_CONTROL_DEVICE_OFFLINE:
                    return "DeviceOffline(device offline)";
                case (int)MirrorDllOutput.DEVICE_CONTROL_NEED_CONN_USB_FIRST:
                    return "NeedConnUSBFirst(connect usb first)";
                case (int)MirrorDllOutput.DEVICE_CONTROL_NET_FAIL:
                    return "NetFail(android end web socket start fail or not start)";
                case (int)MirrorDllOutput.DEVICE_CONTROL_ADB_START_FAIL:
                    return "StartDemonFail(start android service fail)";
                case (int)MirrorDllOutput.DEVICE_CONTROL_ADB_INSTALL_FAIL:
                    return "InstallDemonFail(install apk fail)";
                case (int)MirrorDllOutput.DEVICE_CONTROL_INSTALL_FAILED_INSUFFICIENT_STORAGE:
                    return "INSUFFICIENT_STORAGE(space insufficient)";
                case (int)MirrorDllOutput.DEVICE_CONTROL_INSTALL_FAILED_USER_RESTRICTED:
                    return "INSTALL_CANCELED_BY_USER(can't install in rom)";
                case (int)MirrorDllOutput.DEVICE_CONTROL_DEVICE_NO_FOUND:
                    return "DeviceNoFound(device disconnect)";
                // Any code not listed falls back to its decimal text, so 42 becomes "42". The
                // method therefore always returns a non-null string and does not throw.
                default:
                    return code.ToString();
            }
        }

    }
}
