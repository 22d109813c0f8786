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
    public static class FeedbackHelper
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public static void ShowFeedback()
        {
            // One failure here, such as a missing log folder, skips every file after it, but the
            // feedback window is still shown below.
            try
            {
                string logPath = System.IO.Path.Combine(AppSettings.UserAppDataPath, "log\\");

                //add log file
                Zenvitor.CommUtilities.Feedback.AddLogFile(System.IO.Path.Combine(logPath, "Mirror.log"), false);
                Zenvitor.CommUtilities.Feedback.AddLogFile(System.IO.Path.Combine(logPath, "Mirror.log.1"), false);
                Zenvitor.CommUtilities.Feedback.AddLogFile(System.IO.Path.Combine(logPath, "Mirror.log.2"), false);

                Zenvitor.CommUtilities.Feedback.AddLogFile(System.IO.Path.Combine(logPath, "MirrorWiFi.log"), false);
                Zenvitor.CommUtilities.Feedback.AddLogFile(System.IO.Path.Combine(logPath, "Zenvitor.Auslib.Svr.log"), false);
                Zenvitor.CommUtilities.Feedback.AddLogFile(System.IO.Path.Combine(logPath, "Zenvitor.AgoraSDK.Svr.log"), false);
                Zenvitor.CommUtilities.Feedback.AddLogFile(System.IO.Path.Combine(logPath, "Zenvitor.Agora.Svr.log"), false);
                Zenvitor.CommUtilities.Feedback.AddLogFile(System.IO.Path.Combine(logPath, "Zenvitor.CommUtilities.Native.log"), false);

                Zenvitor.CommUtilities.Feedback.AddLogFile(AirPlayHelper.MirrorSvrLogFilePath, true);
                Zenvitor.CommUtilities.Feedback.AddLogFile(AirPlayHelper.iOSSvrLogFilePath, true);
                Zenvitor.CommUtilities.Feedback.AddLogFile(AirPlayHelper.AndroidSvrLogFilePath, true);
                Zenvitor.CommUtilities.Feedback.AddLogFile(Zenvitor.Utils.Record.Config.LogFile, false);
                Zenvitor.CommUtilities.Feedback.AddLogFile(Zenvitor.Utils.Record.Config.LogFileWXCapture, true);
                Zenvitor.CommUtilities.Feedback.AddLogFile(Zenvitor.CommUtilities.Config.CommUtilitiesLogFile, false);

                Zenvitor.CommUtilities.Feedback.AddLogFile(System.IO.Path.Combine(AppSettings.UserAppDataPath, "event.log"), false);

                //add dump file
                DirectoryInfo folder = new DirectoryInfo(logPath);
                // Crash dumps are picked up only from the log folder itself, not subfolders.
                foreach (var fi in folder.GetFiles("*.dmp"))
                {
                    Zenvitor.CommUtilities.Feedback.AddLogFile(fi.FullName, false);
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error in feedback adding log, {0}.", ex.Message);
            }

            // These window options are set outside the try so they apply even when attaching files
            // failed.
            Zenvitor.CommUtilities.Feedback.ModalWindow = true;
            Zenvitor.CommUtilities.Feedback.TopMost = true;

            Zenvitor.CommUtilities.Feedback.ShowInTaskbar = true;
            Zenvitor.CommUtilities.Feedback.SubmitFeedback();
        }
    }

    //hotkey info
    public class HotkeyInfo
    {
        public HotkeyAction Action { get; set; }
        public Keys Modifiers { get; private set; }
        public Keys Key { get; private set; }

        private string keyStr = "";
        public string KeyStr
        {
            get { return keyStr; }
            set
            {
                // Modifiers and Key are re-parsed only when the text changes, and only through
                // this setter.
                if (keyStr != value)
                {
                    keyStr = value;
                    this.Modifiers = HotkeyHelper.GetModifiersFromString(keyStr);
                    this.Key = HotkeyHelper.GetKeyFromString(keyStr);
                }
            }
        }

    }

    public static class HotkeyHelper
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static List<HotkeyInfo> hotkeys = new List<HotkeyInfo>();
        private static readonly string defaultScreenshot = "Ctrl+Q";
        private static readonly string defaultRecording = "Ctrl+R";
        private static readonly string defaultAddVolume = "Ctrl+=";
        private static readonly string defaultReduceVolume = "Ctrl+-";
        private static readonly string defaultSend = "Enter";
        private static readonly string defaultNewLine = "Ctrl+Enter";

        public const string None = "None";

        /// <summary>
        /// The three arrays are parallel and must keep the same order and length. A setting equal
        /// to None leaves the action out entirely. A null or empty setting uses the default.
        /// </summary>
        public static void LoadHotkeys()
        {
            // Clearing first lets this be called again after settings change without duplicating
            // entries.
            hotkeys.Clear();
            HotkeyAction[] actions = new HotkeyAction[] {
                HotkeyAction.Screenshot,
                HotkeyAction.Recording,
                HotkeyAction.AddVolume,
                HotkeyAction.ReduceVolume,
                HotkeyAction.Send,
                HotkeyAction.NewLine
            };
            string[] allKeyStr = new string[] {
                AppSettings.HotkeyScreenshot,
                AppSettings.HotkeyRecording,
                AppSettings.HotkeyAddVolume,
                AppSettings.HotkeyReduceVolume,
                AppSettings.HotkeySend,
                AppSettings.HotkeyNewLine
            };
            string[] defaultKeyStr = new string[] { defaultScreenshot, defaultRecording, defaultAddVolume, defaultReduceVolume, defaultSend, defaultNewLine };
            for (int i = 0; i < actions.Length; i++)
            {
                if (allKeyStr[i] != HotkeyHelper.None)
                {
                    hotkeys.Add(new HotkeyInfo() { Action = actions[i], KeyStr = string.IsNullOrEmpty(allKeyStr[i]) ? defaultKeyStr[i] : allKeyStr[i] });
                }
            }
        }

        //check key 
        public static HotkeyAction CheckKey(KeyEventArgs args)
        {
            // Modifiers must match exactly, so Ctrl+Shift+Q does not trigger Ctrl+Q. The first
            // match in load order wins when two actions share a combination.
            foreach (HotkeyInfo hotkey in hotkeys)
            {
                if (hotkey.Modifiers == args.Modifiers && hotkey.Key == args.KeyCode)
                {
                    return hotkey.Action;
                }
            }
            return HotkeyAction.None;
        }

        public static string GetHotkeyStr(HotkeyAction action)
        {
            foreach (HotkeyInfo hotkey in hotkeys)
            {
                if (hotkey.Action == action)
                {
                    // A key string that failed to parse shows as empty, the same as an action that
                    // is not loaded.
                    return hotkey.Key == Keys.None ? "" : hotkey.KeyStr;
                }
            }
            return "";
        }

        #region Convert

        /// <summary>
        /// The whole string is searched for substrings, so the key part is scanned too; matching is
        /// case-insensitive.
        /// </summary>
        public static Keys GetModifiersFromString(string modifiersStr)
        {
            Keys Modifiers = Keys.None;

            if (!string.IsNullOrEmpty(modifiersStr))
            {
                if (modifiersStr.ToLower().Contains("alt"))
                {
                    Modifiers |= Keys.Alt;
                }
                if (modifiersStr.ToLower().Contains("ctrl"))
                {
                    Modifiers |= Keys.Control;
                }
                if (modifiersStr.ToLower().Contains("shift"))
                {
                    Modifiers |= Keys.Shift;
                }
            }

            return Modifiers;
        }

        public static Keys GetKeyFromString(string keyStr)
        {
            Keys key = Keys.None;
            if (!string.IsNullOrEmpty(keyStr))
            {
                // Keeps only the text after the last '+', e.g. "Ctrl+Enter" gives "Enter". A '+'
                // at index 0 is not treated as a separator.
                if (keyStr.LastIndexOf('+') > 0)
                {
                    keyStr = keyStr.Remove(0, keyStr.LastIndexOf('+') + 1).Trim();
                }

                try
                {
                    // "=" and "-" are not Keys names, so they are mapped by hand before
                    // Enum.Parse.
                    if (keyStr == "=") return Keys.Oemplus;
                    if (keyStr == "-") return Keys.OemMinus;
                    // Enum.Parse is case-sensitive here. An unknown name is logged and the method
                    // returns Keys.None, so that hotkey never matches.
                    key = (Keys)Enum.Parse(typeof(Keys), keyStr);
                }
                catch (Exception ex)
                {
                    log.ErrorFormat("Failed to parse hotkey, {0}, {1}.", keyStr, ex.Message);
                }
            }

            return key;
        }

        #endregion Convert

    }

    public class AppleDeviceHelper
    {
        public static Size AppleDeviceSize = Size.Empty;
        public static int AppleVersion = 1;
        public static int RotateState = -1;
        /// <summary>
        /// Keys are arrays, so the dictionary compares them by reference. A lookup by a new array
        /// never matches, which is why callers scan the keys and index with the same array
        /// instance.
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

        /// <summary>
        /// Unknown iPhone IDs fall back to 375x667. Any ID not starting with "iPhone" takes the
        /// iPad path and falls back to 768x1024. A null deviceType throws here.
        /// </summary>
        public static Size InitAppleDeviceSize(string deviceType)
        {
            Size retSize = Size.Empty;
            if (deviceType.StartsWith("iPhone"))
            {
                retSize = new Size(375, 667);
                foreach (string[] types in iPhoneSize.Keys)
                {
                    if (types.ToList().Exists(a => a == deviceType))
                    {
                        return iPhoneSize[types];
                    }
                }
            }
            else
            {
                retSize = new Size(768, 1024);
                // RotateState is set only on the iPad path, so an iPhone lookup leaves its
                // previous value.
                RotateState = deviceType == "iPad8,1" ? 0 : -1;
                foreach (string[] types in iPadSize.Keys)
                {
                    if (types.ToList().Exists(a => a == deviceType))
                    {
                        return iPadSize[types];
                    }
                }
            }
            return retSize;
        }

        public static bool OpenBluetooth()
        {
            return NetworkInterface.GetAllNetworkInterfaces().Any(i => i.Description.Contains("Bluetooth"));
        }

        #region Convert

        /// <summary>
        /// Keys are Windows key codes and values are the HID codes sent to the device, e.g. 65 maps
        /// to 4 and 13 maps to 40. The main-row digits (48–57) and keypad digits (96–105) share
        /// values, so both rows send the same code. Both 16 and 65536 map to 225, so Shift is found
        /// either as a key code or as a modifier flag.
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
        /// Returns -1 for any code not in the table, so callers must check for it before sending.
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

        /// <summary>
        /// Reads only the first Win32_OperatingSystem object. Its Version is split on dots and the
        /// third part is the build, e.g. "10.0.17134" gives main 10 and build 17134 &gt; 1703, so
        /// true. Any parse failure or exception yields false.
        /// </summary>
        public static bool IsSupportIOSReverse()
        {
            bool blag = false;
            string winVer = "";
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_OperatingSystem"))
            {
                foreach (ManagementObject managementObject in searcher.Get())
                {
                    winVer = managementObject["Version"].ToString();
                    break;   // 有多个对象时，只查看第一个对象就可以了
                }
            }
            try
            {
                if (!string.IsNullOrEmpty(winVer))
                {
                    string[] vers = winVer.Split('.');
                    int mainVer = 0;
                    if (int.TryParse(vers[0], out mainVer))
                    {
                        int phaseVer = 0;
                        // The build is read only when the major version is 10 or higher.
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
