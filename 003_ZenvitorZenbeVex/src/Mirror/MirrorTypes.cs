/*
 * Names and shapes the native mirror engine shares with this program. The enums label integers the
 * engine takes or reports, PointStruct carries a point, and the Cdecl delegates are callbacks the
 * engine calls back into. Values cross the boundary as plain integers, so each member's number
 * must stay as it is. ControlResult and MirrorDllOutput share numbers, so one result code can be
 * read as either.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenvitor.ZenbeVex.Mirror
{
    /// <summary>
    /// How the mirror engine reaches devices.
    /// </summary>
    public enum ConnectMode
    {
        /// <summary>
        /// No explicit numbers here, so USB_MODE is 0 and WIFI_MODE is 1; reordering members
        /// changes what the engine receives.
        /// </summary>
        USB_MODE,
        WIFI_MODE,
    }

    /// <summary>
    /// Orientation of the mirror window, as the engine asks for it.
    /// </summary>
    public enum WindowShowStatus
    {
        LANDSCAPE = 0,
        PORTRAIT = 1,
    }

    /// <summary>
    /// Rotation of the device screen in quarter turns.
    /// </summary>
    public enum WindowScreenRotation
    {
        /// <summary>
        /// The value is the number of quarter turns: ROTATION_270 is 3, and 3 × 90 gives 270
        /// degrees.
        /// </summary>
        ROTATION_0 = 0,
        ROTATION_90 = 1,
        ROTATION_180 = 2,
        ROTATION_270 = 3,
    }

    /// <summary>
    /// Touch actions, numbered as Android's motion events.
    /// </summary>
    public enum TouchEventType
    {
        BUTTON_DOWN = 0,
        BUTTON_UP = 1,
        MOUSE_MOVE = 2,
    }

    /// <summary>
    /// Key kinds SendKeybdEventEx sends; CHAR_TYPE and DIGIT_TYPE carry the key in value.
    /// </summary>
    public enum KeybdEventType
    {
        /// <summary>
        /// These members count up from 0 in declared order, so CHAR_TYPE is 0 and Volume_Down is
        /// 16. Inserting a member renumbers every member after it.
        /// </summary>
        CHAR_TYPE,
        DIGIT_TYPE,
        ENTER_TYPE,
        BACKSPACE_TYPE,
        SPACE_TYPE,
        DELETE_TYPE,
        UP_TYPE,
        DOWN_TYPE,
        LEFT_TYPE,
        RIGHT_TYPE,
        HOME_TYPE,
        END_TYPE,
        MENU_TYPE,
        APP_SWITCH_TYPE,
        POWER_TYPE,
        Volume_Up,
        Volume_Down,
    }

    /// <summary>
    /// Directions of the game rocker.
    /// </summary>
    public enum RockerDrection
    {
        Left,
        Up,
        Right,
        Down,
    }

    /// <summary>
    /// Sequential layout keeps X and then Y as two ints in a row. GameHelper.ClearGameKeys passes
    /// (-1,-1) to SetKeybdValueEx to unmap a key.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PointStruct
    {
        public int X;
        public int Y;
    }

    /// <summary>
    /// Result codes of StartDeviceControlEx.
    /// </summary>
    public enum MirrorDllOutput
    {
        DEVICE_CONTROL_NO_ERROR = 0,
        DEVICE_CONTROL_UN_AUTHORIZED = 1,
        DEVICE_CONTROL_NO_DEBUG_MODE = 2,
        DEVICE_CONTROL_DEVICE_OFFLINE = 3,
        DEVICE_CONTROL_NEED_CONN_USB_FIRST = 4,
        DEVICE_CONTROL_NET_FAIL = 5,
        DEVICE_CONTROL_ADB_START_FAIL = 6,
        DEVICE_CONTROL_ADB_INSTALL_FAIL = 7,
        DEVICE_CONTROL_INSTALL_FAILED_INSUFFICIENT_STORAGE = 8,
        DEVICE_CONTROL_INSTALL_FAILED_USER_RESTRICTED = 9,
        DEVICE_CONTROL_DEVICE_NO_FOUND = 10,
    }

    /// <summary>
    /// The same result codes, named by the page MirrorContentForm opens for each.
    /// </summary>
    public enum ControlResult
    {
        /// <summary>
        /// Each name takes the int of a MirrorDllOutput code, so both enums agree on the number.
        /// Codes 0, 3, 4, 5 and 6 have no name here.
        /// </summary>
        NeedAccept = (int)MirrorDllOutput.DEVICE_CONTROL_UN_AUTHORIZED,
        NoPermission = (int)MirrorDllOutput.DEVICE_CONTROL_NO_DEBUG_MODE,
        AuthenticateFailed = (int)MirrorDllOutput.DEVICE_CONTROL_ADB_INSTALL_FAIL,
        DeviceBusy = (int)MirrorDllOutput.DEVICE_CONTROL_INSTALL_FAILED_INSUFFICIENT_STORAGE,
        NoFreeSpace = (int)MirrorDllOutput.DEVICE_CONTROL_INSTALL_FAILED_USER_RESTRICTED,
        NotExist = (int)MirrorDllOutput.DEVICE_CONTROL_DEVICE_NO_FOUND,
        /// <summary>
        /// Codes from 11 upward have no MirrorDllOutput name and exist only in this enum.
        /// </summary>
        DeviceRepairing = 11,
        AdbConflict = 12,
        AccessDenied = 13,
    }

    public enum DeviceControlState
    {
        None,
        Connecting,
        Connected,
    }

    /// <summary>
    /// Each delegate below is marshalled as a native function pointer. Any instance handed to the
    /// engine must stay referenced for as long as the engine may call it; otherwise the garbage
    /// collector can free it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CallbackReportDeviceList(NativeDeviceInfo ndi, int changeType);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate WindowShowStatus CallbackGetScreenStatus(IntPtr deviceID);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate WindowScreenRotation CallbackGetScreenRotation(IntPtr deviceID);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CallbackSendDeviceControlProgress(double progress, IntPtr deviceID);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CallbackSetMousePoint(IntPtr deviceID, int value);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CallBackIsFirstInstall(IntPtr deviceID);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CallbackGetAdbAppName(IntPtr appName, IntPtr deviceID);
    /// <summary>
    /// With CharSet.Unicode the native text is read as UTF-16 and arrives as a managed string.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public delegate void CallbackGetClipboardText(string clipText);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CallbackGetWindowHandle(IntPtr deviceID);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CallbackNotifyWinSize(IntPtr deviceID, int width, int height);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CallbackConnectStatus(IntPtr deviceID, int status);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CALLBACKMirrorData(IntPtr deviceID, IntPtr data, int size, int connFlag);
    /// <summary>
    /// With CharSet.Unicode, packageName is read as UTF-16, just as clipText is above.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public delegate void CALLBACKANDROIDINFO(IntPtr deviceID, string packageName, bool isPower);
}
