using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using log4net;
using Newtonsoft.Json;
using Zenvitor.ZenbeVex.Mirror;
using Zenvitor.ZenbeVex.WPF;

namespace Zenvitor.ZenbeVex.Launcher
{
    /// <summary>
    /// Game keyboard layouts, one JSON file per app package under the app data folder:
    /// GameKeyboard\&lt;package&gt;.json holds the user's layout and GameKeyboard\Preset holds the
    /// preset (default) layouts. An app with either counts as a game. Layouts are fitted to the
    /// width-to-height ratio of the window they are shown in.
    /// </summary>
    public static class GameHelper
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(GameHelper));

        private static readonly string keyboardDir = Path.Combine(AppSettings.UserAppDataPath, "GameKeyboard");
        private static readonly string presetDir = Path.Combine(keyboardDir, "Preset");

        private static readonly object gamesLock = new object();

        /// <summary>
        /// Packages with a user or preset layout; filled by Initialize.
        /// </summary>
        private static readonly HashSet<string> games = new HashSet<string>();

        /// <summary>
        /// Keys mapped on each device by the last AddGameKey, so ClearGameKeys can unmap them.
        /// </summary>
        private static readonly Dictionary<string, List<int>> deviceGameKeys = new Dictionary<string, List<int>>();

        /// <summary>
        /// Raised with the package name once a preset layout for it is stored. No preset source is
        /// known to this program, so nothing downloads one.
        /// </summary>
        public static event Action<string> PresetGameKeyboardDownloaded = s => { };

        public static void Initialize()
        {
            try
            {
                Directory.CreateDirectory(presetDir);
                lock (gamesLock)
                {
                    games.Clear();
                    foreach (string file in Directory.GetFiles(keyboardDir, "*.json").Concat(Directory.GetFiles(presetDir, "*.json")))
                    {
                        games.Add(Path.GetFileNameWithoutExtension(file));
                    }
                }
                log.InfoFormat("Game keyboards loaded, {0} games.", games.Count);
            }
            catch (Exception e)
            {
                log.ErrorFormat("Failed to load game keyboards, {0}.", e.Message);
            }
        }

        public static bool PackageIsGame(string packageName)
        {
            if (string.IsNullOrEmpty(packageName))
                return false;

            lock (gamesLock)
            {
                return games.Contains(packageName);
            }
        }

        /// <summary>
        /// The user's layout for the app, fitted to whRatio when one is given; null if none.
        /// </summary>
        public static KeyboardData GetKeyboard(string appName, double? whRatio)
        {
            KeyboardData data = Load(keyboardDir, appName);
            if (data != null && whRatio.HasValue)
                Fit(data.UIData, whRatio.Value);
            return data;
        }

        /// <summary>
        /// The app's preset layout fitted to whRatio, or null. With download, a missing preset is
        /// asked for; PresetGameKeyboardDownloaded would tell when it arrives.
        /// </summary>
        public static KeyboardData GetDefaultKeyboard(string appName, bool download, double whRatio)
        {
            KeyboardData data = Load(presetDir, appName);
            if (data != null)
            {
                Fit(data.UIData, whRatio);
            }
            else if (download)
            {
                log.InfoFormat("No preset keyboard for {0}, and no server to download one from.", appName);
            }
            return data;
        }

        /// <summary>
        /// Makes the app's preset, fitted to whRatio, the user's layout and returns it; null if the
        /// app has no preset.
        /// </summary>
        public static KeyboardData LoadPresetKeyboard(string packageName, double whRatio)
        {
            KeyboardData data = GetDefaultKeyboard(packageName, false, whRatio);
            if (data != null)
                Save(data, false);
            return data;
        }

        /// <summary>
        /// Stores the layout as the user's (preset false) or as the app's preset (preset true);
        /// either makes the app count as a game. A stored preset is announced through
        /// PresetGameKeyboardDownloaded.
        /// </summary>
        public static void Save(KeyboardData data, bool preset)
        {
            string file = GetFilePath(preset ? presetDir : keyboardDir, data?.AppName);
            if (file == null)
                return;

            try
            {
                // A layout without controls is no layout: its file goes, and with it the app's
                // game status unless the other folder still holds one.
                if (data.UIData == null)
                {
                    File.Delete(file);
                    string other = GetFilePath(preset ? keyboardDir : presetDir, data.AppName);
                    lock (gamesLock)
                    {
                        if (!File.Exists(other))
                            games.Remove(data.AppName);
                    }
                    return;
                }

                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, JsonConvert.SerializeObject(data));
                lock (gamesLock)
                {
                    games.Add(data.AppName);
                }
            }
            catch (Exception e)
            {
                log.ErrorFormat("Failed to save the keyboard of {0}, {1}.", data.AppName, e.Message);
                return;
            }

            if (preset)
                PresetGameKeyboardDownloaded(data.AppName);
        }

        /// <summary>
        /// Records the keys just mapped on the device with MirrorLib.SetKeybdValueEx.
        /// </summary>
        public static void AddGameKey(string deviceIdentify, int fire, List<int> keys)
        {
            if (string.IsNullOrEmpty(deviceIdentify))
                return;

            lock (deviceGameKeys)
            {
                deviceGameKeys[deviceIdentify] = keys ?? new List<int>();
            }
            log.InfoFormat("Game keys of {0}: fire {1}, keys {2}.", deviceIdentify, fire,
                keys == null ? "" : string.Join(",", keys));
        }

        /// <summary>
        /// Unmaps, by mapping them to the point (-1,-1), the keys the device got with the last
        /// AddGameKey, so keys left out of the next layout no longer touch the screen.
        /// </summary>
        public static void ClearGameKeys(string deviceIdentify)
        {
            if (string.IsNullOrEmpty(deviceIdentify))
                return;

            List<int> keys;
            lock (deviceGameKeys)
            {
                if (!deviceGameKeys.TryGetValue(deviceIdentify, out keys))
                    return;
                deviceGameKeys.Remove(deviceIdentify);
            }

            foreach (int key in keys)
            {
                MirrorLib.SetKeybdValueEx(deviceIdentify, key, new PointStruct() { X = -1, Y = -1 });
            }
        }

        private static string GetFilePath(string dir, string appName)
        {
            if (string.IsNullOrEmpty(appName) || appName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return null;
            return Path.Combine(dir, appName + ".json");
        }

        private static KeyboardData Load(string dir, string appName)
        {
            string file = GetFilePath(dir, appName);
            if (file == null || !File.Exists(file))
                return null;

            try
            {
                return JsonConvert.DeserializeObject<KeyboardData>(File.ReadAllText(file));
            }
            catch (Exception e)
            {
                log.ErrorFormat("Failed to read the keyboard of {0}, {1}.", appName, e.Message);
                return null;
            }
        }

        /// <summary>
        /// Refits a layout made in a window of another width-to-height ratio. Heights stay as they
        /// are; widths and the distance to the nearer side edge keep their length in screen
        /// heights, as game controls hug the side edges. E.g. a key of Width 0.1 and Left 0.05,
        /// made at 16:9 and shown at 2:1, gets Width 0.089 and Left 0.044.
        /// </summary>
        private static void Fit(KeyboardUIData data, double whRatio)
        {
            if (data == null || whRatio <= 0 || data.WHRatio <= 0 || data.WHRatio == whRatio)
                return;

            double factor = data.WHRatio / whRatio;
            var controls = new List<KeyboardUIData.BaseData> { data.Rocker, data.Aim, data.Fire };
            if (data.Keys != null)
                controls.AddRange(data.Keys);
            if (data.MultiUseKey != null)
                controls.AddRange(data.MultiUseKey);

            foreach (var control in controls.Where(c => c != null))
            {
                double right = 1 - control.Left - control.Width;
                bool nearLeft = control.HCenter <= 0.5;
                control.Width *= factor;
                control.Left = nearLeft ? control.Left * factor : 1 - right * factor - control.Width;
            }
            data.WHRatio = whRatio;
        }
    }
}
