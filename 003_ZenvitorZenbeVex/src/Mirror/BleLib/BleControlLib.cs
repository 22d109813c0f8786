/*
 * Declares the Cdecl imports of libwxbtc.dll and the delegate types the helper calls back through.
 * InitBLEService takes a log path and a CallBackParameters holding both callbacks, and the long
 * uniqueId the message callback reports has the same type as the id every Send import takes to
 * address a device.
 */
using System.Runtime.InteropServices;

namespace Zenvitor.ZenbeVex.Mirror.BleLib
{
    /// <summary>
    /// The device the BLE helper reports as connected.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct BTInfo
    {
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CallBack_OnNewBTDeviceConnected(ref BTInfo btInfo);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CallBack_OnBTDeviceMessage(long uniqueId, int statCode);

    /// <summary>
    /// The callbacks handed to InitBLEService.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CallBackParameters
    {
        /// <summary>
        /// Marshalled as a function pointer; the runtime keeps a delegate from collection only
        /// while the call it is passed to runs, so a later callback needs the delegate held by a
        /// managed reference.
        /// </summary>
        public CallBack_OnNewBTDeviceConnected cbOnDeviceChange;
        public CallBack_OnBTDeviceMessage cbOnDeviceMsg;
    }

    /// <summary>
    /// P/Invoke surface of the BLE HID helper (libwxbtc). Every import uses Cdecl.
    /// </summary>
    public static class BleControlLib
    {
        /// <summary>
        /// CharSet.Unicode passes logPath as a UTF-16 string, and parameters goes by reference, so
        /// native code gets a pointer to the marshalled struct.
        /// </summary>
        [DllImport("libwxbtc.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int InitBLEService(string logPath, ref CallBackParameters parameters);

        [DllImport("libwxbtc.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int CreateBLEService(int deviceType);

        /// <summary>
        /// Takes the point within a width by height surface, together with the device's own size
        /// and rotation state, all as plain ints.
        /// </summary>
        [DllImport("libwxbtc.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SendMouse(long uniqueId, int eventType, int x, int y, int width, int height, int devWidth, int devHeight, int rotateState);

        [DllImport("libwxbtc.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SendButton(long uniqueId, int eventType, int keyCode, int meta);

        [DllImport("libwxbtc.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SendKeybd(long uniqueId, int eventType, int keyCode, int meta);

        [DllImport("libwxbtc.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SendScreenTouch(long uniqueId, int eventType, int x, int y, int width, int height);

        /// <summary>
        /// 1 once a device is connected.
        /// </summary>
        [DllImport("libwxbtc.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int IsFinished();

        [DllImport("libwxbtc.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int UnInitBLEService();

        [DllImport("libwxbtc.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int DestroyBLEService();
    }
}
