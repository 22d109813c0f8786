/*
 * Keeps an in-memory table of keyboard shortcuts, one entry per app action, built from saved
 * settings with built-in defaults as fallback. It answers which action a key press or shortcut
 * text belongs to. LoadHotkeys must run first; until then the table is empty, and every lookup
 * returns HotkeyAction.None or an empty string. Each entry stores its shortcut as text such as
 * "Ctrl+Q" and derives the Keys modifiers and main key from that text through
 * GetModifiersFromString and GetKeyFromString. RegHotKey registers a shortcut system-wide through
 * user32 only to test it, then removes it again.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// One shortcut entry. Modifiers and Key have private setters and change only through KeyStr,
    /// so all three always describe the same shortcut.
    /// </summary>
    public class HotkeyInfo
    {
        public HotkeyAction Action { get; set; }
        public Keys Modifiers { get; private set; }
        public Keys Key { get; private set; }

        private string keyStr = "";
        public string KeyStr
        {
            get
            {
                return keyStr;
            }
            set
            {
                // Setting the same text again skips reparsing. Because keyStr starts empty,
                // assigning "" leaves Modifiers and Key at None.
                if (this.keyStr != value)
                {
                    this.keyStr = value;
                    this.Modifiers = HotkeyHelper.GetModifiersFromString(this.keyStr);
                    this.Key = HotkeyHelper.GetKeyFromString(this.keyStr);
                }
            }
        }
    }

    public static class HotkeyHelper
    {
        /// <summary>
        /// These are the modifier flags RegisterHotKey takes, which differ from the Keys bits
        /// Windows Forms uses; for example, Ctrl+Alt becomes 0x2 | 0x1 = 3.
        /// </summary>
        private enum Modifiers
        {
            MOD_ALT = 0x1,
            MOD_CONTROL = 0x2,
            MOD_SHIFT = 0x4,
            MOD_WIN = 0x8
        }

        /// <summary>
        /// SetLastError lets RegHotKey read the failure code through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RegisterHotKey", SetLastError = true)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, Keys vk);
        [DllImport("user32.dll", EntryPoint = "UnregisterHotKey", SetLastError = true)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(HotkeyHelper));

        /// <summary>
        /// Shared table that every lookup reads. Only LoadHotkeys fills it, and ChangeHotKey and
        /// Reset edit its entries in place.
        /// </summary>
        private static List<HotkeyInfo> hotkeys = new List<HotkeyInfo>();

        /// <summary>
        /// A saved setting with this text turns the shortcut off, and LoadHotkeys leaves that
        /// action out of the table entirely.
        /// </summary>
        public const string None = "None";

        /// <summary>
        /// Defaults are used when a setting is empty and are written back by Reset. They must parse
        /// through GetKeyFromString; for example, "Ctrl++" and "Ctrl+-" depend on its special
        /// cases.
        /// </summary>
        private static readonly string defaultBoss = "Alt+A";
        private static readonly string defaultScreenshot = "Ctrl+Q";
        private static readonly string defaultRecording = "Ctrl+R";
        private static readonly string defaultWhiteBoard = "Ctrl+B";
        private static readonly string defaultFullScreen = "Ctrl+F";
        private static readonly string defaultTopmost = "Ctrl+P";
        private static readonly string defaultRotate = "Ctrl+Z";
        private static readonly string defaultSimpleMode = "Ctrl+S";
        private static readonly string defaultBack = "RButton";
        private static readonly string defaultHome = "Alt+1";
        private static readonly string defaultTasks = "Alt+2";
        private static readonly string defaultScreenOff = "Ctrl+D";
        private static readonly string defaultAddVolume = "Ctrl++";
        private static readonly string defaultReduceVolume = "Ctrl+-";
        private static readonly string defaultSend = "Enter";
        private static readonly string defaultNewLine = "Ctrl+Enter";

        public static void LoadHotkeys()
        {
            hotkeys.Clear();
            // The three arrays are matched by index, so a new action needs its setting and its
            // default at the same position in each.
            HotkeyAction[] actions = new HotkeyAction[]
            {
                HotkeyAction.Boss,
                HotkeyAction.Screenshot,
                HotkeyAction.Recording,
                HotkeyAction.WhiteBoard,
                HotkeyAction.FullScreen,
                HotkeyAction.Topmost,
                HotkeyAction.Rotate,
                HotkeyAction.SimpleMode,
                HotkeyAction.Back,
                HotkeyAction.Home,
                HotkeyAction.Tasks,
                HotkeyAction.ScreenOff,
                HotkeyAction.AddVolume,
                HotkeyAction.ReduceVolume,
                HotkeyAction.Send,
                HotkeyAction.NewLine
            };

            string[] hks = new string[]
            {
                AppSettings.HotkeyBoss,
                AppSettings.HotkeyScreenshot,
                AppSettings.HotkeyRecording,
                AppSettings.HotkeyWhiteBoard,
                AppSettings.HotkeyFullScreen,
                AppSettings.HotkeyTopmost,
                AppSettings.HotkeyRotate,
                AppSettings.HotkeySimpleMode,
                AppSettings.HotkeyBack,
                AppSettings.HotkeyHome,
                AppSettings.HotkeyTasks,
                AppSettings.HotkeyScreenOff,
                AppSettings.HotkeyAddVolume,
                AppSettings.HotkeyReduceVolume,
                AppSettings.HotkeySend,
                AppSettings.HotkeyNewLine
            };

            string[] defaultHks = new string[]
            {
                defaultBoss,
                defaultScreenshot,
                defaultRecording,
                defaultWhiteBoard,
                defaultFullScreen,
                defaultTopmost,
                defaultRotate,
                defaultSimpleMode,
                defaultBack,
                defaultHome,
                defaultTasks,
                defaultScreenOff,
                defaultAddVolume,
                defaultReduceVolume,
                defaultSend,
                defaultNewLine
            };

            for (int i = 0; i < actions.Length; i++)
            {
                // For example, a saved "None" drops the action, and a null or empty setting uses
                // the default, such as "Ctrl+Q". Any other text is kept as stored, even if it
                // doesn't parse to a key.
                if (hks[i] != None)
                {
                    hotkeys.Add(new HotkeyInfo()
                    {
                        Action = actions[i],
                        KeyStr = string.IsNullOrEmpty(hks[i]) ? defaultHks[i] : hks[i]
                    });
                }
            }
        }

        /// <summary>
        /// Writes the defaults to the settings and updates the matching table entries. An action
        /// turned off with "None" has no entry, so its setting comes back but it stays out of the
        /// table until LoadHotkeys runs again.
        /// </summary>
        public static void Reset()
        {
            AppSettings.HotkeyBoss = defaultBoss;
            AppSettings.HotkeyScreenshot = defaultScreenshot;
            AppSettings.HotkeyRecording = defaultRecording;
            AppSettings.HotkeyWhiteBoard = defaultWhiteBoard;
            AppSettings.HotkeyFullScreen = defaultFullScreen;
            AppSettings.HotkeyTopmost = defaultTopmost;
            AppSettings.HotkeyRotate = defaultRotate;
            AppSettings.HotkeySimpleMode = defaultSimpleMode;
            AppSettings.HotkeyBack = defaultBack;
            AppSettings.HotkeyHome = defaultHome;
            AppSettings.HotkeyTasks = defaultTasks;
            AppSettings.HotkeyScreenOff = defaultScreenOff;
            AppSettings.HotkeyAddVolume = defaultAddVolume;
            AppSettings.HotkeyReduceVolume = defaultReduceVolume;
            AppSettings.HotkeySend = defaultSend;
            AppSettings.HotkeyNewLine = defaultNewLine;

            ChangeHotKey(HotkeyAction.Boss, defaultBoss);
            ChangeHotKey(HotkeyAction.Screenshot, defaultScreenshot);
            ChangeHotKey(HotkeyAction.Recording, defaultRecording);
            ChangeHotKey(HotkeyAction.WhiteBoard, defaultWhiteBoard);
            ChangeHotKey(HotkeyAction.FullScreen, defaultFullScreen);
            ChangeHotKey(HotkeyAction.Topmost, defaultTopmost);
            ChangeHotKey(HotkeyAction.Rotate, defaultRotate);
            ChangeHotKey(HotkeyAction.SimpleMode, defaultSimpleMode);
            ChangeHotKey(HotkeyAction.Back, defaultBack);
            ChangeHotKey(HotkeyAction.Home, defaultHome);
            ChangeHotKey(HotkeyAction.Tasks, defaultTasks);
            ChangeHotKey(HotkeyAction.ScreenOff, defaultScreenOff);
            ChangeHotKey(HotkeyAction.AddVolume, defaultAddVolume);
            ChangeHotKey(HotkeyAction.ReduceVolume, defaultReduceVolume);
            ChangeHotKey(HotkeyAction.Send, defaultSend);
            ChangeHotKey(HotkeyAction.NewLine, defaultNewLine);
        }

        public static void ChangeHotKey(HotkeyAction action, string newKeyStr)
        {
            // Updates every entry for that action. An action with no entry is ignored without
            // error.
            foreach (HotkeyInfo info in hotkeys)
            {
                if (action.Equals(info.Action))
                {
                    info.KeyStr = newKeyStr;
                }
            }
        }

        /// <summary>
        /// Modifiers must match exactly, so pressing Ctrl+Shift+Q doesn't trigger a Ctrl+Q entry.
        /// When two entries share a shortcut, the one loaded first wins.
        /// </summary>
        public static HotkeyAction CheckKey(KeyEventArgs args)
        {
            foreach (HotkeyInfo info in hotkeys)
            {
                if (info.Modifiers == args.Modifiers && info.Key == args.KeyCode)
                    return info.Action;
            }
            return HotkeyAction.None;
        }

        /// <summary>
        /// Compares the stored text exactly and case-sensitively, so "ctrl+q" doesn't match
        /// "Ctrl+Q".
        /// </summary>
        public static HotkeyAction CheckKey(string keyStr)
        {
            foreach (HotkeyInfo info in hotkeys)
            {
                if (info.KeyStr.Equals(keyStr))
                    return info.Action;
            }
            return HotkeyAction.None;
        }

        /// <summary>
        /// Maps Keys names to the display text used in shortcut strings. GetKeyFromString reverses
        /// it by value and takes the first pair with that value, so "+" resolves to Oemplus rather
        /// than Add, and "." to OemPeriod rather than Decimal.
        /// </summary>
        public static Dictionary<string, string> KeyMap = new Dictionary<string, string>
        {
            {"Control","Ctrl"},
            {"D1","1" },
            {"D2","2" },
            {"D3","3" },
            {"D4","4" },
            {"D5","5" },
            {"D6","6" },
            {"D7","7" },
            {"D8","8" },
            {"D9","9" },
            {"D0","0" },
            {"LWin","Win" },
            {"Escape", "Esc"},
            {"MButton","MouseMiddleButton" },
            {"RButton","MouseRightButton" },
            {"OemMinus","-" },
            {"Oemplus","+" },
            {"OemOpenBrackets","[" },
            {"Oem6","]" },
            {"Oem5","\\" },
            {"Oem1",";" },
            {"Oem7","\'" },
            {"Oemcomma","," },
            {"OemPeriod","." },
            {"OemQuestion","?" },

            {"Add","+" },
            {"Subtract","-" },
            {"Decimal","." },
            {"Divide","/" },
            {"Multiply","*" },
            {"Return","Enter" }
        };

        /// <summary>
        /// Returns an empty string both for an action with no entry and for one whose text didn't
        /// parse to a key.
        /// </summary>
        public static string GetHotkeyStr(HotkeyAction action)
        {
            foreach (HotkeyInfo info in hotkeys)
            {
                if (info.Action == action)
                    return info.Key == Keys.None ? "" : info.KeyStr;
            }
            return "";
        }

        /// <summary>
        /// Looks for each word anywhere in the text, ignoring case, so "Ctrl+Alt+Q" gives Control |
        /// Alt. Text with no modifier word, such as a lone key, gives None.
        /// </summary>
        public static Keys GetModifiersFromString(string modifiersStr)
        {
            Keys modifiers = Keys.None;
            if (!String.IsNullOrEmpty(modifiersStr))
            {
                if (modifiersStr.ToLower().Contains("alt"))
                    modifiers |= Keys.Alt;
                if (modifiersStr.ToLower().Contains("ctrl"))
                    modifiers |= Keys.Control;
                if (modifiersStr.ToLower().Contains("shift"))
                    modifiers |= Keys.Shift;
            }
            return modifiers;
        }

        public static Keys GetKeyFromString(string keyStr)
        {
            Keys key = Keys.None;
            if (!String.IsNullOrEmpty(keyStr))
            {
                // This check comes first because splitting "Ctrl++" at its last '+' would leave an
                // empty key name.
                if (keyStr.Contains("++"))
                {
                    return Keys.Oemplus;
                }

                // Keeps only the text after the last '+', so "Alt+1" becomes "1". The test is > 0,
                // so a lone "+" is kept whole and later maps to Oemplus.
                if (keyStr.LastIndexOf('+') > 0)
                {
                    keyStr = keyStr.Remove(0, keyStr.LastIndexOf('+') + 1).Trim();
                }

                try
                {
                    if (keyStr == "-")
                        return Keys.OemMinus;
                    // Turns display text back into a Keys name, for example "1" to D1 and "Enter"
                    // to Return. A name already in Keys form, such as "RButton", passes through
                    // unchanged.
                    if (KeyMap.ContainsValue(keyStr))
                        keyStr = KeyMap.FirstOrDefault(k => k.Value.Equals(keyStr)).Key;
                    // This Enum.Parse call is case-sensitive and throws on an unknown name; the
                    // catch logs the error and the method returns None.
                    key = (Keys)Enum.Parse(typeof(Keys), keyStr);
                }
                catch (Exception e)
                {
                    log.ErrorFormat("Failed to parse hotkey, {0}, {1}.", keyStr, e.Message);
                }
            }
            return key;
        }

        /// <summary>
        /// Registers the shortcut on the main form's window and returns false when registration
        /// fails with 1409, a key that another program holds. Otherwise it unregisters the same id
        /// at once and returns true, so the shortcut is only tested and never left registered.
        /// </summary>
        public static bool RegHotKey(int hotKeyId, string keyStr)
        {
            if (!RegisterHotKey(AppMainForm.Instance.Handle, hotKeyId, ConvertDotNetToSystemModifier(GetModifiersFromString(keyStr)), GetKeyFromString(keyStr)))
            {
                int error = Marshal.GetLastWin32Error();
                log.ErrorFormat("Failed to register hotkey, {0}, {1}.", keyStr, error);
                return error != 1409;
            }
            UnRegHotKey(AppMainForm.Instance.Handle, hotKeyId);
            return true;
        }

        public static void UnRegHotKey(IntPtr hwnd, int hotKeyId)
        {
            UnregisterHotKey(hwnd, hotKeyId);
        }

        /// <summary>
        /// Translates Keys modifier bits into MOD_ flags. The Win flag is added only when the whole
        /// value equals LWin or RWin.
        /// </summary>
        private static UInt32 ConvertDotNetToSystemModifier(Keys modifierKeyCode)
        {
            UInt32 modifiers = 0;
            if ((modifierKeyCode & Keys.Alt) > 0)
            {
                modifiers |= (UInt32)Modifiers.MOD_ALT;
            }

            if ((modifierKeyCode & Keys.Control) > 0)
            {
                modifiers |= (UInt32)Modifiers.MOD_CONTROL;
            }

            if ((modifierKeyCode & Keys.Shift) > 0)
            {
                modifiers |= (UInt32)Modifiers.MOD_SHIFT;
            }

            if (modifierKeyCode == Keys.LWin || modifierKeyCode == Keys.RWin)
            {
                modifiers |= (UInt32)Modifiers.MOD_WIN;
            }

            return modifiers;
        }
    }
}
