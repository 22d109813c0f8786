/*
 * Static helpers that map device model identifier strings to screen point sizes, look for a
 * network adapter described as Bluetooth, translate integer key codes through a fixed table, and
 * test the Windows version read through WMI. The size lookup falls back to a default when an
 * identifier is not listed. On its non-iPhone path it also writes the shared RotateState field.
 * Every member is static, so the public fields are process-wide state seen by all callers. The
 * methods do not depend on one another, and no call order is required.
 */
using System.Net.NetworkInformation;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public class AppleDeviceHelper
    {
        /// <summary>
        /// Public mutable statics; of these only RotateState is written in the shown code, by
        /// InitAppleDeviceSize.
        /// </summary>
        public static Size AppleDeviceSize = Size.Empty;
        public static int AppleVersion = 1;
        public static int RotateState = -1;
        /// <summary>
        /// Keys are arrays, and Dictionary compares arrays by reference, so a model string cannot
        /// be looked up directly. InitAppleDeviceSize scans each key array and then indexes with
        /// that same array instance.
        /// </summary>
        private static Dictionary<string[], Size> iPhoneSize = new Dictionary<string[], Size>()
        {
            {new string[]{ "iPhone3,1","iPhone3,2","iPhone3,3","iPhone3,4"}, new Size(320, 480)},
            {new string[]{ "iPhone5,1","iPhone5,2","iPhone5,3","iPhone5,4","iPhone6,1","iPhone6,2","iPhone8,4"},  new Size(320, 568)},
            {new string[]{ "iPhone7,1","iPhone8,2","iPhone9,2","iPhone9,4","iPhone10,2","iPhone10,5"},  new Size(414, 736)},
            {new string[]{ "iPhone8,1","iPhone9,1","iPhone9,3","iPhone10,1","iPhone10,4"},  new Size(375, 667)},
            {new string[]{ "iPhone10,3","iPhone10,6","iPhone11,2","iPhone12,3"},  new Size(375, 812)},  //X, Xs, 11 Pro
            {new string[]{ "iPhone11,4","iPhone11,6","iPhone11,8","iPhone12,1","iPhone12,5"},  new Size(414, 896)}, //XR, Xs Max, 11, 11 Pro Max
            {new string[]{ "iPhone13,1"  },  new Size(360, 780)},//12mini
            {new string[]{ "iPhone13,2","iPhone13,3"},new Size(390, 844)},//12,12Pro
            {new string[]{ "iPhone13,4"},new Size(428, 926)} //12ProMax
        };

        private static Dictionary<string[], Size> iPadSize = new Dictionary<string[], Size>()
        {
            {new string[]{"iPad1,1","iPad2,1","iPad2,2","iPad2,3","iPad2,4","iPad3,1","iPad3,2","iPad3,3","iPad3,4","iPad3,5","iPad3,6","iPad6,11","iPad6,12","iPad7,5","iPad7,6","iPad7,11","iPad7,12","iPad11,7","iPad6,3","iPad6,4","iPad4,1","iPad4,2","iPad4,3","iPad5,3","iPad5,4","iPad2,5","iPad2,6","iPad2,7","iPad4,4","iPad4,5","iPad4,6","iPad4,7","iPad4,8","iPad4,9","iPad5,1","iPad5,2" ,"iPad11,1","iPad11,2","iPad11,3","iPad11,4","iPad13,1","iPad13,2" }, new Size(768, 1024) },
            {new string[]{ "iPad6,7","iPad6,8","iPad7,1","iPad7,2","iPad8,5","iPad8,6","iPad8,7","iPad8,8","iPad8,11","iPad8,12"}, new Size(1024, 1366) },
            {new string[]{ "iPad7,3","iPad7,4"}, new Size(834, 1112)},
            {new string[]{ "iPad8,1","iPad8,2","iPad8,3","iPad8,4","iPad8,9","iPad8,10"}, new Size(834, 1194)}, //iPad Pro 11
        };

        public static Size InitAppleDeviceSize(string deviceType)
        {
            Size retSize = Size.Empty;
            // Any identifier not starting with "iPhone" takes the iPad branch, including unlisted
            // families; a null deviceType throws here.
            if (deviceType.StartsWith("iPhone"))
            {
                retSize = new Size(375, 667);
                foreach (string[] types in iPhoneSize.Keys)
                {
                    // Linear search over every group; e.g. "iPhone13,2" is found in the group that
                    // returns 390x844.
                    if (types.ToList().Exists(a => a == deviceType))
                    {
                        return iPhoneSize[types];
                    }
                }
            }
            else
            {
                retSize = new Size(768, 1024);
                // Reset on every non-iPhone call: 0 for "iPad8,1", -1 otherwise, so an earlier
                // value never carries over. iPhone calls leave it untouched.
                RotateState = deviceType == "iPad8,1" ? 0 : -1;
                foreach (string[] types in iPadSize.Keys)
                {
                    if (types.ToList().Exists(a => a == deviceType))
                    {
                        return iPadSize[types];
                    }
                }
            }
            // Reached only when no group lists the identifier, giving 375x667 for the iPhone
            // branch or 768x1024 otherwise.
            return retSize;
        }

        public static bool OpenBluetooth()
        {
            // True when any adapter description contains "Bluetooth" as an ordinal, case-sensitive
            // substring; nothing is switched on.
            return NetworkInterface.GetAllNetworkInterfaces().Any(i => i.Description.Contains("Bluetooth"));
        }

        #region Convert

        /// <summary>
        /// Several inputs share one output: 48 and 96 both give 39, 16 and 65536 both give 225, and
        /// 109 and 189 both give 45.
        /// </summary>
        private static Dictionary<int, int> KeyCodeDic = new Dictionary<int, int>()
        {
            {65, 4},{ 66, 5}, { 67,6}, { 68,7}, { 69,8}, { 70,9}, { 71,10}, { 72,11}, { 73,12}, { 74,13}, { 75,14}, { 76,15}, { 77,16}, { 78,17}, { 79,18},
            { 80,19}, { 81,20}, { 82,21}, { 83,22}, { 84,23}, { 85,24}, { 86,25}, { 87,26}, { 88,27}, { 89,28}, { 90,29}, { 48,39}, { 49,30}, { 50,31}, { 51,32}, { 52,33}, { 53,34},
            { 54,35}, { 55,36}, { 56,37}, { 57,38}, { 96,39}, { 97,30}, { 98,31}, { 99,32}, { 100,33}, { 101,34}, { 102,35}, { 103,36}, { 104,37}, { 105,38}, { 107,87}, { 109,45},
            { 112,58}, { 113,59}, { 114,60}, { 115,61}, { 116,62}, { 117,63}, { 118,64}, { 119,65}, { 120,66}, { 121,67}, { 122,68}, { 123,69}, { 27,41}, { 32,44}, { 35,77}, { 36,74},
            { 13,40}, { 45,73}, { 37,80}, { 38,82}, { 39,79}, { 40,81}, { 8,42}, { 9,43}, {65536,225 },{ 16,225}, { 17,224}, { 262144,226}, { 20,57}, {189,45 }, { 187,46}, { 188,54}, { 190,55},
            { 191,56}, { 186,51}, { 222,52}, { 220,50}, { 219,47}, { 221,48} 
        };

        /// <summary>
        /// Any code not in the table yields -1; e.g. 65 gives 4, while 1 gives -1.
        /// </summary>
        public static int ConvertKeyCode(int keyCode)
        {
            if (KeyCodeDic.ContainsKey(keyCode))
            {
                return KeyCodeDic[keyCode];
            }
            return -1;
        }

        #endregion

        public static bool IsSupportIOSReverse()
        {
            bool blag = false;
            string winVer = "";
            // Reads the Version property of the first Win32_OperatingSystem instance; if none
            // comes back, winVer stays empty and the method returns false.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_OperatingSystem"))
            {
                using (ManagementObjectCollection results = searcher.Get())
                {
                    foreach (ManagementObject managementObject in results)
                    {
                        using (managementObject)
                        {
                            winVer = managementObject["Version"].ToString();
                        }
                        break;   // 有多个对象时，只查看第一个对象就可以了
                    }
                }
            }
            // The try covers only the parsing. A version string with fewer than three
            // dot-separated parts makes vers[2] throw, which is caught and gives false.
            try
            {
                if (!string.IsNullOrEmpty(winVer))
                {
                    string[] vers = winVer.Split('.');
                    int mainVer = 0;
                    if (int.TryParse(vers[0], out mainVer))
                    {
                        int phaseVer = 0;
                        // vers[2] is read only when the major part is at least 10. E.g.
                        // "10.0.19041" gives 19041 > 1703, so true; "6.1.7601" stops at major 6,
                        // so false; "10.0.1703" is also false because the comparison is strict.
                        if (mainVer >= 10 && int.TryParse(vers[2], out phaseVer))
                        {
                            if (phaseVer > 1703)
                            {
                                blag = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                blag = false;
            }
            return blag;
        }
    }
}
