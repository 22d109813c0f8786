/*
 * Keeps the application's user settings in static fields, reads them from a Config.ini file in the
 * user's app-data folder, and writes them back to it. Changes are announced through one static
 * PropertyChanged event. Load has to run before the values mean anything beyond their
 * initializers: it reads each key with a default and assigns it through the property setter.
 * Because of that, every setter that uses CheckAndSetValue raises PropertyChanged during Load
 * whenever the stored value differs from the field's initializer. Save writes most settings back
 * in one pass, but LiveModeSize, EnterKeyPoint and DirectCollectVideo write their own keys the
 * moment they are set. The live-mode setters also push a broadcast size to the AirPlay and
 * Chromecast service managers.
 */
using Zenvitor.ZenbeVex.AirPlay;
using Zenvitor.ZenbeVex.Chromecast;
using Zenvitor.CommUtilities;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// All state is static and shared by the whole process, and nothing here takes a lock. Callers
    /// that touch settings from several threads, or run Load and Save at the same time, have to
    /// coordinate that themselves.
    /// </summary>
    internal static class AppSettings
    {
        /// <summary>
        /// Only Load assigns this, from Main/PackageType, and Save never writes it back, so its
        /// value always comes from the file.
        /// </summary>
        public static int PackageType { get; private set; } = 0; //0表示官网union，3表示应用商城

        private static string appType = "";

        /// <summary>
        /// Set only by Load. It reads the AppType key first and uses the Type key only when that
        /// lookup returns null.
        /// </summary>
        public static string AppType
        {
            get { return appType; }
            private set { appType = value; }
        }

        /// <summary>
        /// Read from the GAID key by Load. Nothing outside Load can set it, and Save does not write
        /// it.
        /// </summary>
        public static string Gaid { get; private set; } = "";

        /// <summary>
        /// The empty delegate lets the event be raised without a null check even when nobody
        /// subscribes. The sender passed is always null, so handlers can tell which setting changed
        /// only by PropertyName.
        /// </summary>
        public static event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Static field initializers run in textual order, and ini below combines this path. This
        /// field must therefore stay declared before ini, or the ini path would be built from null.
        /// </summary>
        public static readonly string UserAppDataPath = Config.UserAppDataPath;

        /// <summary>
        /// Machine-wide folder formed by joining CommonApplicationData, then
        /// Application.CompanyName, then Application.ProductName.
        /// </summary>
        public static readonly string ProgramDataDir = Path.Combine(
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),
            Path.Combine(Application.CompanyName, Application.ProductName));

        /// <summary>
        /// Every read and write in this class goes through this one Ini instance, which points at
        /// Config.ini inside UserAppDataPath.
        /// </summary>
        private static readonly Ini ini = new Ini { IniFilePath = Path.Combine(UserAppDataPath, "Config.ini") };

        #region Config

        /// <summary>
        /// Starts empty, but Load passes "English" as its default. The first Load therefore raises
        /// a Language notification whenever the value it reads is not empty.
        /// </summary>
        private static string language = "";

        public static string Language
        {
            get { return language; }
            // Like most setters here, this assigns through CheckAndSetValue. An equal value is
            // ignored, and only a real change notifies listeners.
            set { CheckAndSetValue(ref language, value, nameof(Language)); }
        }

        private static bool useSystemFont = false;

        public static bool UseSystemFont
        {
            get { return useSystemFont; }
            // The private setter means only Load can change this value, yet Save still writes it
            // back. It round-trips unchanged unless the file is edited.
            private set { CheckAndSetValue(ref useSystemFont, value, nameof(UseSystemFont)); }
        }

        private static bool windowCloseConfirm = true;

        public static bool WindowCloseConfirm
        {
            get { return windowCloseConfirm; }
            set { CheckAndSetValue(ref windowCloseConfirm, value, nameof(WindowCloseConfirm)); }
        }

        private static int windowCloseAction = 0;

        public static int WindowCloseAction
        {
            get { return windowCloseAction; }
            // This is a plain setter, so changes are stored but raise no PropertyChanged.
            // Listeners must re-read the value instead of waiting for an event. The same holds for
            // AirplayConvertData, SetVoiceMuteFlag, RunTimes, ShowFullscreenTip,
            // RefreshServiceName, LiveModeStr and both scroll factors.
            set { windowCloseAction = value; }
        }

        private static string airplayQuality = "1080P";

        public static string AirplayQuality
        {
            get { return airplayQuality; }
            set { CheckAndSetValue(ref airplayQuality, value, nameof(AirplayQuality)); }
        }

        private static int frameColor = 1;

        public static int FrameColor
        {
            get { return frameColor; }
            set { CheckAndSetValue(ref frameColor, value, nameof(FrameColor)); }
        }

        private static int h264DecodeHwMode = 0;

        public static int H264DecodeHwMode
        {
            get { return h264DecodeHwMode; }
            set { CheckAndSetValue(ref h264DecodeHwMode, value, nameof(H264DecodeHwMode)); }
        }

        private static int renderMode = 3;

        public static int RenderMode
        {
            get { return renderMode; }
            set { CheckAndSetValue(ref renderMode, value, nameof(RenderMode)); }
        }

        private static int highFPS = 0;

        public static int HighFPS
        {
            get { return highFPS; }
            set { CheckAndSetValue(ref highFPS, value, nameof(HighFPS)); }
        }

        private static bool airplayConvertData = true;

        public static bool AirplayConvertData
        {
            get { return airplayConvertData; }
            set { airplayConvertData = value; }
        }

        private static int preferedPhone = 0;

        public static int PreferedPhone
        {
            get { return preferedPhone; }
            set { CheckAndSetValue(ref preferedPhone, value, nameof(PreferedPhone)); }
        }

        private static bool topmost = false;

        public static bool Topmost
        {
            get { return topmost; }
            set { CheckAndSetValue(ref topmost, value, nameof(Topmost)); }
        }

        private static bool putVoiceToPhone = true;

        public static bool PutVoiceToPhone
        {
            get { return putVoiceToPhone; }
            set { CheckAndSetValue(ref putVoiceToPhone, value, nameof(PutVoiceToPhone)); }
        }

        private static bool putVoiceMute = false;

        public static bool PutVoiceMute
        {
            get { return putVoiceMute; }
            set { CheckAndSetValue(ref putVoiceMute, value, nameof(PutVoiceMute)); }
        }

        private static bool setVoiceMuteFlag = false;

        public static bool SetVoiceMuteFlag
        {
            get { return setVoiceMuteFlag; }
            set { setVoiceMuteFlag = value; }
        }

        private static int runTimes = 0;

        public static int RunTimes
        {
            get { return runTimes; }
            // Stored and saved as given; this class never increments it.
            set { runTimes = value; }
        }

        private static bool checkUpdate = true;

        public static bool CheckUpdate
        {
            get { return checkUpdate; }
            set { CheckAndSetValue(ref checkUpdate, value, nameof(CheckUpdate)); }
        }

        private static int isCN = 0; //0表示英文，1表示中文

        /// <summary>
        /// Load reads it and its setter raises IsCN, but Save never writes it. A value set at run
        /// time is therefore not kept by Save.
        /// </summary>
        public static int IsCN
        {
            get { return isCN; }
            set { CheckAndSetValue(ref isCN, value, nameof(IsCN)); }
        }

        private static bool noFreeVip = false;

        public static bool NoFreeVip
        {
            get { return noFreeVip; }
            set { CheckAndSetValue(ref noFreeVip, value, nameof(NoFreeVip)); }
        }

        private static bool autoFullscreen = false;

        public static bool AutoFullscreen
        {
            get { return autoFullscreen; }
            set { CheckAndSetValue(ref autoFullscreen, value, nameof(AutoFullscreen)); }
        }

        private static bool showNewerToutrial = true;

        public static bool ShowNewerToutrial
        {
            get { return showNewerToutrial; }
            set { CheckAndSetValue(ref showNewerToutrial, value, nameof(ShowNewerToutrial)); }
        }

        private static int keyboardOpacity = 20;

        public static int KeyboardOpacity
        {
            get { return keyboardOpacity; }
            set { CheckAndSetValue(ref keyboardOpacity, value, nameof(KeyboardOpacity)); }
        }

        private static int uiStyle = 0;

        public static int UIStyle
        {
            get { return uiStyle; }
            set { CheckAndSetValue(ref uiStyle, value, nameof(UIStyle)); }
        }

        private static bool showFullscreenTip = true;

        public static bool ShowFullscreenTip
        {
            get { return showFullscreenTip; }
            set { showFullscreenTip = value; }
        }

        /// <summary>
        /// Loaded from Main/AutoDump with default 1 and never saved.
        /// </summary>
        public static int AutoDump { get; private set; } = 1;

        public static int ServiceNameRule { get; private set; } = 0; //0表示使用序列号，1表示自定义

        private static string serviceName = "";
        private static bool refreshServiceName = false;

        public static string ServiceName
        {
            get { return serviceName; }
            set { CheckAndSetValue(ref serviceName, value, nameof(ServiceName)); }
        }

        /// <summary>
        /// Only this setter changes the flag, and it raises no event, so code waiting for a
        /// ServiceName refresh has to poll it.
        /// </summary>
        public static bool RefreshServiceName
        {
            get { return refreshServiceName; }
            set { refreshServiceName = value; }
        }

        private static bool fullscreenForceShow = false;

        public static bool FullscreenForceShow
        {
            get { return fullscreenForceShow; }
            set { CheckAndSetValue(ref fullscreenForceShow, value, nameof(FullscreenForceShow)); }
        }

        /// <summary>
        /// An auto-property with a public setter. Unlike its neighbours it raises no
        /// PropertyChanged, but Save does persist it.
        /// </summary>
        public static bool ShowHardwareAds { get; set; } = true;

        private static bool airplayEnabled = true;

        public static bool AirplayEnabled
        {
            get { return airplayEnabled; }
            set { CheckAndSetValue(ref airplayEnabled, value, nameof(AirplayEnabled)); }
        }

        private static bool showGuide = true;

        public static bool ShowGuide
        {
            get { return showGuide; }
            set { CheckAndSetValue(ref showGuide, value, nameof(ShowGuide)); }
        }

        private static string liveModeStr = "1280,720";

        public static string LiveModeStr
        {
            get { return liveModeStr; }
            set { liveModeStr = value; }
        }

        /// <summary>
        /// Only the LiveModeSize setter writes this field. The getter re-parses liveModeStr
        /// instead, so this field merely mirrors the last size assigned.
        /// </summary>
        private static Size liveModeSize;

        public static Size LiveModeSize
        {
            get
            {
                // Splits liveModeStr on commas and parses the first two parts as width and height.
                // For example, "1280,720" gives 1280x720, "0,0" gives 0x0, and "800,600,9" ignores
                // the third part. A null string, a missing part or non-numeric text all land in
                // the catch, which returns 1080x720.
                try
                {
                    return new Size(int.Parse(liveModeStr.Split(',')[0]), int.Parse(liveModeStr.Split(',')[1]));
                }
                catch (System.Exception)
                {
                    return new Size(1080, 720);
                }
            }
            // Stores the size, rebuilds the text as "width,height" and writes LiveModeStr to the
            // ini at once, without waiting for Save. For example, 1920x1080 becomes "1920,1080".
            // This setter raises no PropertyChanged and pushes no broadcast size.
            set
            {
                liveModeSize = value;

                LiveModeStr = liveModeSize.Width + "," + liveModeSize.Height;

                ini.Write("Main", "LiveModeStr", LiveModeStr);
            }
        }

        private static bool landScapeLiveMode = false;

        public static bool LandScapeLiveMode
        {
            get { return landScapeLiveMode; }
            // Runs its branch on every assignment, even when the value is unchanged, and raises no
            // event. Load calls this after LiveModeStr. A stored false therefore turns liveModeStr
            // into "0,0" in memory, and the next Save writes "0,0" under LiveModeStr. A later
            // switch to true then parses "0,0" and sends 0x0 to AirPlay.
            set
            {
                landScapeLiveMode = value;

                if (landScapeLiveMode)
                {
                    // The true branch pushes the parsed size only to AirPlay, and LiveModeSize is
                    // parsed once for each dimension.
                    AirPlayServiceMgr.SetAirplaySetBroadcastSize(LiveModeSize.Width, LiveModeSize.Height);
                }
                else
                {
                    // This assigns the field directly rather than going through LiveModeStr.
                    // Nothing is written to the ini here; the "0,0" reaches the file only through
                    // a later Save or LiveModeSize write.
                    liveModeStr = "0,0";
                    AirPlayServiceMgr.SetAirplaySetBroadcastSize(0, 0);
                    ChromecastServiceMgr.SetBroadcastSize(0, 0);
                }
            }
        }

        private static bool enterSendMessage = false;

        public static bool EnterSendMessage
        {
            get { return enterSendMessage; }
            set { CheckAndSetValue(ref enterSendMessage, value, nameof(EnterSendMessage)); }
        }

        private static string enterKeyPoint = "0.5,0.5";

        public static string EnterKeyPoint
        {
            get { return enterKeyPoint; }
            set
            {
                // Returns without any work, event or ini write when the new text equals the
                // current text.
                if (enterKeyPoint != value)
                {
                    CheckAndSetValue(ref enterKeyPoint, value, nameof(EnterKeyPoint));

                    // Text containing a minus sign is first stored and then reset to "0.5,0.5".
                    // For example, setting "-0.2,0.4" while the field holds "0.5,0.5" raises
                    // EnterKeyPoint twice and writes "0.5,0.5", even though the field ends where
                    // it started.
                    if (enterKeyPoint.Contains("-"))
                    {
                        CheckAndSetValue(ref enterKeyPoint, "0.5,0.5", nameof(EnterKeyPoint));
                    }

                    // This writes to the file immediately. During Load it writes back whenever the
                    // stored text differs from the initial "0.5,0.5".
                    ini.Write("Main", "EnterKeyPoint", EnterKeyPoint);
                }
            }
        }

        private static int commonType = 1;  //默认显示common

        public static int CommonType
        {
            get { return commonType; }
            set { CheckAndSetValue(ref commonType, value, nameof(CommonType)); }
        }

        private static bool isGhostMode = false;

        public static bool IsGhostMode
        {
            get { return isGhostMode; }
            set { CheckAndSetValue(ref isGhostMode, value, nameof(IsGhostMode)); }
        }

        private static bool directAllowPrompt = false;

        public static bool DirectAllowPrompt
        {
            get { return directAllowPrompt; }
            set { CheckAndSetValue(ref directAllowPrompt, value, nameof(DirectAllowPrompt)); }
        }

        private static int directCollectVideo = 0;

        public static int DirectCollectVideo
        {
            get { return directCollectVideo; }
            set { CheckAndSetValue(ref directCollectVideo, value, nameof(DirectCollectVideo));
                // The ini write runs on every assignment, even when the value is unchanged and no
                // event fires, so each Load rewrites this key.
                ini.Write("Main", "DirectCollectVideo", DirectCollectVideo);
            }
        }

        private static int directRateMode = 2;

        public static int DirectRateMode
        {
            get { return directRateMode; }
            set { CheckAndSetValue(ref directRateMode, value, nameof(DirectRateMode)); }
        }

        private static int directFrameInterval = 20;

        public static int DirectFrameInterval
        {
            get { return directFrameInterval; }
            set { CheckAndSetValue(ref directFrameInterval, value, nameof(DirectFrameInterval)); }
        }

        private static int directDisplaySize = 1080;

        public static int DirectDisplaySize
        {
            get { return directDisplaySize; }
            set { CheckAndSetValue(ref directDisplaySize, value, nameof(DirectDisplaySize)); }
        }

        private static int directFrameRate = 30;

        public static int DirectFrameRate
        {
            get { return directFrameRate; }
            set { CheckAndSetValue(ref directFrameRate, value, nameof(DirectFrameRate)); }
        }

        private static int directABitRate = 7581600;

        public static int DirectABitRate
        {
            get { return directABitRate; }
            set { CheckAndSetValue(ref directABitRate, value, nameof(DirectABitRate)); }
        }

        private static bool mirrorToPcConfirm = false;

        public static bool MirrorToPcConfirm
        {
            get { return mirrorToPcConfirm; }
            set { CheckAndSetValue(ref mirrorToPcConfirm, value, nameof(MirrorToPcConfirm)); }
        }

        /// <summary>
        /// The initializer is true, but Load passes false as the default for Mirror/ToPhoneConfirm.
        /// </summary>
        private static bool mirrorToPhoneConfirm = true;

        public static bool MirrorToPhoneConfirm
        {
            get { return mirrorToPhoneConfirm; }
            set { CheckAndSetValue(ref mirrorToPhoneConfirm, value, nameof(MirrorToPhoneConfirm)); }
        }

        private static bool hotkeyEnabled = true;

        public static bool HotkeyEnabled
        {
            get { return hotkeyEnabled; }
            set { CheckAndSetValue(ref hotkeyEnabled, value, nameof(HotkeyEnabled)); }
        }

        private static string hotkeyScreenshot = "";

        public static string HotkeyScreenshot
        {
            get { return hotkeyScreenshot; }
            set { CheckAndSetValue(ref hotkeyScreenshot, value, nameof(HotkeyScreenshot)); }
        }

        private static string hotkeyRecording = "";

        public static string HotkeyRecording
        {
            get { return hotkeyRecording; }
            set { CheckAndSetValue(ref hotkeyRecording, value, nameof(HotkeyRecording)); }
        }

        private static string hotkeyAddVolume = "";

        public static string HotkeyAddVolume
        {
            get { return hotkeyAddVolume; }
            set { CheckAndSetValue(ref hotkeyAddVolume, value, nameof(HotkeyAddVolume)); }
        }

        private static string hotkeyReduceVolume = "";

        public static string HotkeyReduceVolume
        {
            get { return hotkeyReduceVolume; }
            set { CheckAndSetValue(ref hotkeyReduceVolume, value, nameof(HotkeyReduceVolume)); }
        }

        private static string hotkeySend = "";

        public static string HotkeySend
        {
            get { return hotkeySend; }
            set { CheckAndSetValue(ref hotkeySend, value, nameof(HotkeySend)); }
        }

        private static string hotkeyNewLine = "";

        public static string HotkeyNewLine
        {
            get { return hotkeyNewLine; }
            set { CheckAndSetValue(ref hotkeyNewLine, value, nameof(HotkeyNewLine)); }
        }

        private static string outputDir = "";

        public static string OutputDir
        {
            get { return outputDir; }
            set { CheckAndSetValue(ref outputDir, value, nameof(OutputDir)); }
        }

        private static string outputVideoFileFormat = "MP4";

        public static string OutputVideoFileFormat
        {
            get { return outputVideoFileFormat; }
            set { CheckAndSetValue(ref outputVideoFileFormat, value, nameof(OutputVideoFileFormat)); }
        }

        private static string outputImageFileFormat = "PNG";

        public static string OutputImageFileFormat
        {
            get { return outputImageFileFormat; }
            set { CheckAndSetValue(ref outputImageFileFormat, value, nameof(OutputImageFileFormat)); }
        }

        private static string outputImageTo = "Computer";

        public static string OutputImageTo
        {
            get { return outputImageTo; }
            set { CheckAndSetValue(ref outputImageTo, value, nameof(OutputImageTo)); }
        }

        private static bool controlShowRevTip = true;

        public static bool ControlShowRevTip
        {
            get { return controlShowRevTip; }
            // Raises the event under the name "ControlShowTip", not nameof(ControlShowRevTip). A
            // handler that filters by property name must compare against that string. The ini key
            // is Control/ShowRevTip.
            set { CheckAndSetValue(ref controlShowRevTip, value, "ControlShowTip"); }
        }

        private static bool controlAutoConnect = true;

        public static bool ControlAutoConnect
        {
            get { return controlAutoConnect; }
            set { CheckAndSetValue(ref controlAutoConnect, value, nameof(ControlAutoConnect)); }
        }

        private static bool controlShowNotifyTip = true;

        public static bool ControlShowNotifyTip
        {
            get { return controlShowNotifyTip; }
            set { CheckAndSetValue(ref controlShowNotifyTip, value, nameof(ControlShowNotifyTip)); }
        }

        private static int controlScrollFactorX = 20;

        public static int ControlScrollFactorX
        {
            get { return controlScrollFactorX; }
            // Loaded from Control/ScrollFactorX, but Save does not write it, so run-time changes
            // are not kept by Save. ScrollFactorY behaves the same way.
            set { controlScrollFactorX = value; }
        }

        private static int controlScrollFactorY = 10;

        public static int ControlScrollFactorY
        {
            get { return controlScrollFactorY; }
            set { controlScrollFactorY = value; }
        }

        private static bool controlShowNotification = true;

        public static bool ControlShowNotification
        {
            get { return controlShowNotification; }
            set { CheckAndSetValue(ref controlShowNotification, value, nameof(ControlShowNotification)); }
        }

        /// <summary>
        /// Load is the only writer and Save does not persist it. ScreenshotCutScreen and RecSetTemp
        /// follow the same pattern.
        /// </summary>
        public static bool ControlStrictGameRatio { get; private set; } = false;

        private static int recHighFPS = 30;

        public static int RecHighFPS
        {
            get { return recHighFPS; }
            set { CheckAndSetValue(ref recHighFPS, value, nameof(RecHighFPS)); }
        }

        private static string recVideoQuality = "Standard";

        public static string RecVideoQuality
        {
            get { return recVideoQuality; }
            set { CheckAndSetValue(ref recVideoQuality, value, nameof(RecVideoQuality)); }
        }

        private static string recAudioInput = "";

        public static string RecAudioInput
        {
            get { return recAudioInput; }
            set { CheckAndSetValue(ref recAudioInput, value, nameof(RecAudioInput)); }
        }

        private static bool recOpenFolderOnFinish = true;

        public static bool RecOpenFolderOnFinish
        {
            get { return recOpenFolderOnFinish; }
            set { CheckAndSetValue(ref recOpenFolderOnFinish, value, nameof(RecOpenFolderOnFinish)); }
        }

        private static bool recAutoStartAfterRotate = true;

        public static bool RecAutoStartAfterRotate
        {
            get { return recAutoStartAfterRotate; }
            set { CheckAndSetValue(ref recAutoStartAfterRotate, value, nameof(RecAutoStartAfterRotate)); }
        }

        public static bool ScreenshotCutScreen { get; private set; } = false;

        /// <summary>
        /// Assigning this field directly skips CheckAndSetValue. Only assignments through
        /// RecHardCode notify listeners.
        /// </summary>
        public static bool recHardCode = false;

        public static bool RecHardCode
        {
            get { return recHardCode; }
            set { CheckAndSetValue(ref recHardCode, value, nameof(RecHardCode)); }
        }

        public static int RecSetTemp { get; private set; } = 1;
        #endregion

        /// <summary>
        /// The handle is kept only in the ini, not in a field, and is read as an int under
        /// Main/MainWindowHandle with 0 as the default.
        /// </summary>
        public static int GetMainWindowHandle()
        {
            return ini.Get("Main", "MainWindowHandle", 0);
        }

        public static void SaveMainWindowHandle(int mainWindowHandle)
        {
            // Writes right away and independently of Save, so the handle stays in the file even if
            // Save never runs.
            ini.Write("Main", "MainWindowHandle", mainWindowHandle);
        }

        /// <summary>
        /// Writes an arbitrary key at once. A null or empty section or key makes the call do
        /// nothing, and a null value is stored as an empty string. A key shared with Save is
        /// overwritten by the next Save using the property's value.
        /// </summary>
        public static void SaveConfigIniItem(string section, string key, string value)
        {
            if (!string.IsNullOrEmpty(section) && !string.IsNullOrEmpty(key))
            {
                ini.Write(section, key, value ?? "");
            }
        }

        /// <summary>
        /// Each value goes through its setter, so listeners attached before Load receive a
        /// notification for every value that differs from its initializer. Assignment order
        /// matters: LiveModeStr must come before LandScapeLiveMode, whose setter parses it, and the
        /// EnterKeyPoint and DirectCollectVideo setters write to the file while Load runs.
        /// </summary>
        public static void Load()
        {
            PackageType = ini.Get("Main", "PackageType", 0);
            // When the AppType lookup returns null, the Type key is read instead, with an empty
            // default, so AppType is never set to null by this line.
            AppType = ini.Get("Main", "AppType", null) ?? ini.Get("Main", "Type", "");
            Gaid = ini.Get("Main", "GAID", "");

            Language = ini.Get("Main", "Language", "English");
            UseSystemFont = ini.Get("Main", "UseSystemFont", false);
            WindowCloseConfirm = ini.Get("Main", "WindowCloseConfirm", true);
            WindowCloseAction = ini.Get("Main", "WindowCloseAction", 0);

            AirplayQuality = ini.Get("Main", "AirplayQuality", "1080P");
            FrameColor = ini.Get("Main", "FrameColor", 1);
            H264DecodeHwMode = ini.Get("Main", "H264DecodeHwMode", 0);
            RenderMode = ini.Get("Main", "RenderMode", 3);    //DirectX9 Surface是默认最稳定的
            HighFPS = ini.Get("Main", "HighFPS", 0);
            AirplayConvertData = ini.Get("Main", "AirplayConvertData", true);
            PreferedPhone = ini.Get("Main", "PreferedPhone", 0);
            Topmost = ini.Get("Main", "Topmost", false);
            PutVoiceToPhone = ini.Get("Main", "PutVoiceToPhone", true);
            PutVoiceMute = ini.Get("Main", "PutVoiceMute", false);
            RunTimes = ini.Get("Main", "RunTimes", 0);
            IsCN = ini.Get("Main", "IsCN", 0);
            NoFreeVip = ini.Get("Main", "NoFreeVip", false);
            AutoFullscreen = ini.Get("Main", "AutoFullscreen", false);
            ShowNewerToutrial = ini.Get("Main", "ShowNewerToutrial", true);
            KeyboardOpacity = ini.Get("Main", "KeyboardOpacity", 20);
            UIStyle = ini.Get("Main", "UIStyle", 0);
            ShowFullscreenTip = ini.Get("Main", "ShowFullscreenTip", true);
            AutoDump = ini.Get("Main", "AutoDump", 1);
            ServiceNameRule = ini.Get("Main", "ServiceNameRule", 0);
            ServiceName = ini.Get("Main", "ServiceName", "");
            FullscreenForceShow = ini.Get("Main", "FullscreenForceShow", false);
            ShowHardwareAds = ini.Get("Main", "ShowHardwareAds", true);
            AirplayEnabled = ini.Get("Main", "AirplayEnabled", true);
            ShowGuide = ini.Get("Main", "ShowGuide", true);
            CommonType = ini.Get("Main", "CommonType", 1);
            EnterSendMessage = ini.Get("Main", "EnterSendMessage", false);
            EnterKeyPoint = ini.Get("Main", "EnterKeyPoint", "0.5,0.5");
            DirectAllowPrompt = ini.Get("Main", "DirectAllowPrompt", false);
            DirectCollectVideo = ini.Get("Main", "DirectCollectVideo", 0);
            DirectRateMode = ini.Get("Main", "DirectRateMode", 2);
            DirectDisplaySize = ini.Get("Main", "DirectDisplaySize", 1080);
            DirectFrameInterval = ini.Get("Main", "DirectFrameInterval", 20);
            DirectFrameRate = ini.Get("Main", "DirectFrameRate", 30);
            DirectABitRate = ini.Get("Main", "DirectABitRate", 7581600);    //默认7581600  7.2mb
            LiveModeStr = ini.Get("Main", "LiveModeStr", "1280,720");
            // With a stored true, this pushes the just-loaded LiveModeStr size to AirPlay. With
            // false, it zeroes the AirPlay and Chromecast broadcast sizes and replaces liveModeStr
            // with "0,0".
            LandScapeLiveMode = ini.Get("Main", "LandScapeLiveMode", false);

            MirrorToPcConfirm = ini.Get("Mirror", "ToPcConfirm", false);
            // Uses false as the default, unlike the field initializer of true. A file without this
            // key therefore turns confirmation off after Load.
            MirrorToPhoneConfirm = ini.Get("Mirror", "ToPhoneConfirm", false);

            HotkeyEnabled = ini.Get("Hotkey", "Enabled", true);
            HotkeyScreenshot = ini.Get("Hotkey", "Screenshot", "");
            HotkeyRecording = ini.Get("Hotkey", "Recording", "");
            HotkeyAddVolume = ini.Get("Hotkey", "AddVolume", "");
            HotkeyReduceVolume = ini.Get("Hotkey", "ReduceVolume", "");
            HotkeySend = ini.Get("Hotkey", "Send", "");
            HotkeyNewLine = ini.Get("Hotkey", "NewLine", "");

            OutputDir = ini.Get("Output", "Dir", "");

            // When the ini yields an empty directory, the first assignment raises nothing because
            // the field is already empty. The fallback path then raises OutputDir and is written
            // to the ini by the next Save.
            if (string.IsNullOrEmpty(OutputDir))
            {
                OutputDir = FileDirectoryHelper.DefaultOutputDirectory;
            }

            OutputVideoFileFormat = ini.Get("Output", "VideoFileFormat", "MP4");
            OutputImageFileFormat = ini.Get("Output", "ImageFileFormat", "PNG");
            OutputImageTo = ini.Get("Output", "ImageTo", "Computer");

            ControlShowRevTip = ini.Get("Control", "ShowRevTip", true);
            ControlAutoConnect = ini.Get("Control", "AutoConnect", true);
            ControlShowNotifyTip = ini.Get("Control", "ShowNotifyTip", true);
            ControlScrollFactorX = ini.Get("Control", "ScrollFactorX", 20);
            ControlScrollFactorY = ini.Get("Control", "ScrollFactorY", 10);
            ControlShowNotification = ini.Get("Control", "ShowNotification", true);
            ControlStrictGameRatio = ini.Get("Control", "StrictGameRatio", false);

            RecHighFPS = ini.Get("Rec", "RecHighFPS", 30);
            RecVideoQuality = ini.Get("Rec", "VideoQuality", "Standard");
            RecAudioInput = ini.Get("Rec", "AudioInput", "");
            RecOpenFolderOnFinish = ini.Get("Rec", "OpenFolderOnFinish", true);
            RecAutoStartAfterRotate = ini.Get("Rec", "AutoStartAfterRotate", true);
            RecHardCode = ini.Get("Rec", "HardCode", false);
            RecSetTemp = ini.Get("Rec", "SetTemp", 1);

            ScreenshotCutScreen = ini.Get("Screenshot", "CutScreen", false);
        }

        /*
         *  添加参数后，注意更改Load Save和AppSetting类的变量
         * **/
        public static void Save()
        {
            // Writes the settings in one pass. Save never writes PackageType, AppType, GAID, IsCN,
            // NoFreeVip, AutoDump, ServiceNameRule, ScrollFactorX, ScrollFactorY, StrictGameRatio,
            // SetTemp or CutScreen, so for those the file keeps whatever it already held. Keys and
            // sections mirror those used in Load, so a renamed key here must be renamed there too.
            ini.Write("Main", "Language", Language);
            ini.Write("Main", "UseSystemFont", UseSystemFont);
            ini.Write("Main", "WindowCloseConfirm", WindowCloseConfirm);
            ini.Write("Main", "WindowCloseAction", WindowCloseAction);

            ini.Write("Main", "AirplayQuality", AirplayQuality);
            ini.Write("Main", "FrameColor", FrameColor);
            ini.Write("Main", "H264DecodeHwMode", H264DecodeHwMode);
            ini.Write("Main", "RenderMode", RenderMode);
            ini.Write("Main", "HighFPS", HighFPS);
            ini.Write("Main", "AirplayConvertData", AirplayConvertData);
            ini.Write("Main", "PreferedPhone", PreferedPhone);
            ini.Write("Main", "Topmost", Topmost);
            ini.Write("Main", "PutVoiceToPhone", PutVoiceToPhone);
            ini.Write("Main", "PutVoiceMute", PutVoiceMute);
            ini.Write("Main", "RunTimes", RunTimes);
            ini.Write("Main", "AutoFullscreen", AutoFullscreen);
            ini.Write("Main", "ShowNewerToutrial", ShowNewerToutrial);
            ini.Write("Main", "KeyboardOpacity", KeyboardOpacity);
            ini.Write("Main", "UIStyle", UIStyle);
            ini.Write("Main", "ShowFullscreenTip", ShowFullscreenTip);
            ini.Write("Main", "ServiceName", ServiceName);
            ini.Write("Main", "FullscreenForceShow", FullscreenForceShow);
            ini.Write("Main", "ShowHardwareAds", ShowHardwareAds);
            ini.Write("Main", "AirplayEnabled", AirplayEnabled);
            ini.Write("Main", "ShowGuide", ShowGuide);
            ini.Write("Main", "LandScapeLiveMode", LandScapeLiveMode);
            ini.Write("Main", "CommonType", CommonType);
            ini.Write("Main", "EnterSendMessage", EnterSendMessage);
            ini.Write("Main", "EnterKeyPoint", EnterKeyPoint);
            ini.Write("Main", "DirectAllowPrompt", DirectAllowPrompt);
            ini.Write("Main", "DirectCollectVideo", DirectCollectVideo);
            ini.Write("Main", "DirectRateMode", DirectRateMode);
            ini.Write("Main", "DirectDisplaySize", DirectDisplaySize);
            ini.Write("Main", "DirectFrameInterval", DirectFrameInterval);
            ini.Write("Main", "DirectFrameRate", DirectFrameRate);
            ini.Write("Main", "DirectABitRate", DirectABitRate);
            // A hardware fingerprint is computed and stored under Main/UniqueId on every Save.
            // Load does not read this key back into any property.
            ini.Write("Main", "UniqueId", HardwareInfo.FingerPrint());
            // When landscape live mode is off, this writes the "0,0" that the LandScapeLiveMode
            // setter placed in liveModeStr.
            ini.Write("Main", "LiveModeStr", LiveModeStr);

            ini.Write("Mirror", "ToPcConfirm", MirrorToPcConfirm);
            ini.Write("Mirror", "ToPhoneConfirm", MirrorToPhoneConfirm);

            ini.Write("Hotkey", "Enabled", HotkeyEnabled);
            ini.Write("Hotkey", "Screenshot", HotkeyScreenshot);
            ini.Write("Hotkey", "Recording", HotkeyRecording);
            ini.Write("Hotkey", "AddVolume", HotkeyAddVolume);
            ini.Write("Hotkey", "ReduceVolume", HotkeyReduceVolume);
            ini.Write("Hotkey", "Send", HotkeySend);
            ini.Write("Hotkey", "NewLine", HotkeyNewLine);

            ini.Write("Output", "Dir", OutputDir);
            ini.Write("Output", "VideoFileFormat", OutputVideoFileFormat);
            ini.Write("Output", "ImageFileFormat", OutputImageFileFormat);
            ini.Write("Output", "ImageTo", OutputImageTo);

            ini.Write("Control", "ShowRevTip", ControlShowRevTip);
            ini.Write("Control", "AutoConnect", ControlAutoConnect);
            ini.Write("Control", "ShowNotifyTip", ControlShowNotifyTip);
            ini.Write("Control", "ShowNotification", ControlShowNotification);

            ini.Write("Rec", "RecHighFPS", RecHighFPS);
            ini.Write("Rec", "VideoQuality", RecVideoQuality);
            ini.Write("Rec", "AudioInput", RecAudioInput);
            ini.Write("Rec", "OpenFolderOnFinish", RecOpenFolderOnFinish);
            ini.Write("Rec", "AutoStartAfterRotate", RecAutoStartAfterRotate);
            ini.Write("Rec", "HardCode", RecHardCode);
        }

        /// <summary>
        /// Compares with the type's own Equals, which is ordinal and case-sensitive for strings, so
        /// "mp4" replacing "MP4" counts as a change. Equals is called on the current field, so a
        /// string field must not be null when this runs. The field is assigned before the event is
        /// raised, so handlers that read the property see the new value.
        /// </summary>
        private static void CheckAndSetValue<T>(ref T field, T value, string propertyName)
            where T : System.IEquatable<T>
        {
            if (!field.Equals(value))
            {
                field = value;
                PropertyChanged(null, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
