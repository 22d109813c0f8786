/*
 * Holds the device record that the native library passes to OnReportDeviceList. Fields are laid
 * out in declaration order, and each string is a fixed inline UTF-16 buffer, so field order, types
 * and SizeConst values must match the native structure.
 */
using System.Runtime.InteropServices;

namespace Zenvitor.ZenbeVex.Mirror
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class NativeDeviceInfo
    {
        /// <summary>
        /// SizeConst counts characters, not bytes, so this field takes 36 UTF-16 characters, or 72
        /// bytes, in the native layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
        public string DeviceID = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
        public string DeviceModel = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
        public string DeviceManufacturer = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
        public string DeviceAdbName = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
        public string DeviceAdbName2 = "";
        public int State = 0;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string DeviceIP = "";
        public int DevicePort = 0;
        public int DeviceState = 0;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
        public string DeviceHardID = "";
    }

}
