/*
 * Holds the app's user settings as static fields with built-in defaults, fills them from
 * Config.ini in the user app-data folder in Load, and writes them back in Save. Most setters go
 * through CheckAndSetValue, which stores a value and raises the static PropertyChanged event only
 * when it differs from the current one. Because of that, Load itself raises an event for every
 * stored value that differs from the field initialiser. A few setters assign without any event,
 * and a few write straight to the INI file at once instead of waiting for Save. Assigning
 * LandScapeLiveMode also pushes a broadcast size to the AirPlay and Chromecast service managers.
 * Until Load runs, every property returns its field initialiser, so Load must come before settings
 * are relied on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.AirPlay;
using Zenvitor.ZenbeVex.Chromecast;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Being static, there is one settings store for the whole process, and every persisted read
    /// and write goes through the single ini instance declared below.
    /// </summary>
    static class AppSettings
    {
        /// <summary>
        /// Evaluated once, when the class is first touched. Static field initialisers run in source
        /// order and ini below combines this path, so this field must stay declared above ini or
        /// ini would see a null path.
        /// </summary>
        public static readonly string UserAppDataPath = CommUtilities.Config.UserAppDataPath;
        /// <summary>
        /// Per-machine folder built as CommonApplicationData\CompanyName\ProductName, where
        /// WinForms takes CompanyName and ProductName from the assembly attributes. Nothing in this
        /// class reads or writes there.
        /// </summary>
        public static readonly string ProgramDataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine(Application.CompanyName, Application.ProductName));
        /// <summary>
        /// PackageType, AppType and Gaid can be set only inside this class. Only Load sets them,
        /// and Save never writes them, so their values come from the file alone.
        /// </summary>
        public static int PackageType { get; private set; } = 0;
        public static string AppType { get; private set; } = "";
        public static string Gaid { get; private set; } = "";

        /// <summary>
        /// The one INI accessor for all persisted values, pointing at
        /// &lt;UserAppDataPath&gt;\Config.ini. Load and Save group keys into the Main, Mirror,
        /// Hotkey, Output, Control, Rec and Screenshot sections.
        /// </summary>
        private static readonly Ini ini = new Ini { IniFilePath = Path.Combine(UserAppDataPath, "Config.ini") };
        /// <summary>
        /// Starts with an empty handler, so CheckAndSetValue can invoke it without a null check.
        /// The sender is always null because the class is static, so listeners can tell settings
        /// apart only by PropertyName.
        /// </summary>
        public static event PropertyChangedEventHandler PropertyChanged = (a, d) => { };

        /// <summary>
        /// Empty until Load, whose fallback is English. The first Load therefore normally raises a
        /// Language change, even on a fresh install.
        /// </summary>
        private static string language = "";
        public static string Language
        {
            get
            {
                return language;
            }
            set
            {
                CheckAndSetValue(ref language, value, nameof(Language));
            }
        }

        private static bool useSystemFont = false;
        public static bool UseSystemFont
        {
            get
            {
                return useSystemFont;
            }
            // Private setter: Load is the only place that assigns it, yet Save still writes it
            // back unchanged.
            private set
            {
                CheckAndSetValue(ref useSystemFont, value, nameof(UseSystemFont));
            }
        }

        private static bool windowCloseConfirm = true;
        public static bool WindowCloseConfirm
        {
            get
            {
                return windowCloseConfirm;
            }
            set
            {
                CheckAndSetValue(ref windowCloseConfirm, value, nameof(WindowCloseConfirm));
            }
        }

        private static int windowCloseAction = 0;
        public static int WindowCloseAction
        {
            get
            {
                return windowCloseAction;
            }
            // Assigns directly, so unlike most settings here a change raises no PropertyChanged.
            // The value is still loaded and saved with the others.
            set
            {
                windowCloseAction = value;
            }
        }

        private static string airplayQuality = "1080P";
        public static string AirplayQuality
        {
            get
            {
                return airplayQuality;
            }
            set
            {
                CheckAndSetValue(ref airplayQuality, value, nameof(AirplayQuality));
            }
        }

        private static int frameColor = 1;
        public static int FrameColor
        {
            get
            {
                return frameColor;
            }
            set
            {
                CheckAndSetValue(ref frameColor, value, nameof(FrameColor));
            }
        }

        private static int h264DecodeHwMode = 0;
        public static int H264DecodeHwMode
        {
            get
            {
                return h264DecodeHwMode;
            }
            set
            {
                CheckAndSetValue(ref h264DecodeHwMode, value, nameof(H264DecodeHwMode));
            }
        }

        private static int renderMode = 3;
        public static int RenderMode
        {
            get
            {
                return renderMode;
            }
            set
            {
                CheckAndSetValue(ref renderMode, value, nameof(RenderMode));
            }
        }


        private static int highFPS = 0;
        public static int HighFPS
        {
            get
            {
                return highFPS;
            }
            set
            {
                CheckAndSetValue(ref highFPS, value, nameof(HighFPS));
            }
        }

        /// <summary>
        /// Loaded and saved, but its setter is silent, like WindowCloseAction.
        /// </summary>
        private static bool airplayConvertData = true;
        public static bool AirplayConvertData
        {
            get
            {
                return airplayConvertData;
            }
            set
            {
                airplayConvertData = value;
            }
        }

        private static int preferedPhone = 0;
        public static int PreferedPhone
        {
            get
            {
                return preferedPhone;
            }
            set
            {
                CheckAndSetValue(ref preferedPhone, value, nameof(PreferedPhone));
            }
        }

        private static bool topmost = false;
        public static bool Topmost
        {
            get
            {
                return topmost;
            }
            set
            {
                CheckAndSetValue(ref topmost, value, nameof(Topmost));
            }
        }

        private static bool putVoiceToPhone = true;
        public static bool PutVoiceToPhone
        {
            get
            {
                return putVoiceToPhone;
            }
            set
            {
                CheckAndSetValue(ref putVoiceToPhone, value, nameof(PutVoiceToPhone));
            }
        }


        private static bool putVoiceMute = false;
        public static bool PutVoiceMute
        {
            get
            {
                return putVoiceMute;
            }
            set
            {
                CheckAndSetValue(ref putVoiceMute, value, nameof(PutVoiceMute));
            }
        }

        /// <summary>
        /// Not read by Load, not written by Save, and raises no event. It therefore lives only for
        /// the current run and starts as false on every launch.
        /// </summary>
        private static bool setVoiceMuteFlag = false;
        public static bool SetVoiceMuteFlag
        {
            get
            {
                return setVoiceMuteFlag;
            }
            set
            {
                setVoiceMuteFlag = value;
            }
        }
        
        /// <summary>
        /// Loaded and saved, but assigned silently. Nothing in this class increments it, so any
        /// counting is up to the callers that set it before Save.
        /// </summary>
        private static int runTimes = 0;
        public static int RunTimes
        {
            get
            {
                return runTimes;
            }
            set
            {
                runTimes = value;
            }
        }


        private static bool checkUpdate = true;
        public static bool CheckUpdate
        {
            get
            {
                return checkUpdate;
            }
            set
            {
                CheckAndSetValue(ref checkUpdate, value, nameof(CheckUpdate));
            }
        }

        /// <summary>
        /// Loaded from Main/IsCN but not among the keys Save writes. A runtime change is therefore
        /// lost at exit unless the key is written through SaveConfigIniItem.
        /// </summary>
        private static int isCN = 0;
        public static int IsCN
        {
            get
            {
                return isCN;
            }
            set
            {
                CheckAndSetValue(ref isCN, value, nameof(IsCN));
            }
        }


        /// <summary>
        /// Like IsCN, it is loaded but not written by Save, although its setter does raise
        /// PropertyChanged.
        /// </summary>
        private static bool noFreeVip = false;
        public static bool NoFreeVip
        {
            get
            {
                return noFreeVip;
            }
            set
            {
                CheckAndSetValue(ref noFreeVip, value, nameof(NoFreeVip));
            }
        }


        private static bool autoFullscreen = false;
        public static bool AutoFullscreen
        {
            get
            {
                return autoFullscreen;
            }
            set
            {
                CheckAndSetValue(ref autoFullscreen, value, nameof(AutoFullscreen));
            }
        }

        private static bool showNewerToutrial = true;
        public static bool ShowNewerToutrial
        {
            get
            {
                return showNewerToutrial;
            }
            set
            {
                CheckAndSetValue(ref showNewerToutrial, value, nameof(ShowNewerToutrial));
            }
        }

        private static int keyboardOpacity = 20;
        public static int KeyboardOpacity
        {
            get
            {
                return keyboardOpacity;
            }
            set
            {
                CheckAndSetValue(ref keyboardOpacity, value, nameof(KeyboardOpacity));
            }
        }

        private static int uiStyle = 0;
        public static int UIStyle
        {
            get
            {
                return uiStyle;
            }
            set
            {
                CheckAndSetValue(ref uiStyle, value, nameof(UIStyle));
            }
        }

        /// <summary>
        /// Silent setter: the value is persisted by Save, but listeners are not told when it
        /// changes.
        /// </summary>
        private static bool showFullscreenTip = true;
        public static bool ShowFullscreenTip
        {
            get
            {
                return showFullscreenTip;
            }
            set
            {
                showFullscreenTip = value;
            }
        }

        /// <summary>
        /// AutoDump and ServiceNameRule are set only by Load and never written by Save, so the file
        /// is their only source.
        /// </summary>
        public static int AutoDump { get; private set; } = 1;

        public static int ServiceNameRule { get; private set; } = 0;

        private static string serviceName = "";
        public static string ServiceName
        {
            get
            {
                return serviceName;
            }
            set
            {
                CheckAndSetValue(ref serviceName, value, nameof(ServiceName));
            }
        }

        /// <summary>
        /// Neither loaded nor saved, and set without an event, so it acts as a per-run flag that
        /// starts false.
        /// </summary>
        private static bool refreshServiceName = false;
        public static bool RefreshServiceName
        {
            get
            {
                return refreshServiceName;
            }
            set
            {
                refreshServiceName = value;
            }
        }

        private static bool fullscreenForceShow = false;
        public static bool FullscreenForceShow
        {
            get
            {
                return fullscreenForceShow;
            }
            set
            {
                CheckAndSetValue(ref fullscreenForceShow, value, nameof(FullscreenForceShow));
            }
        }


        /// <summary>
        /// Auto-property with a public setter. It is loaded and saved like the others but never
        /// raises PropertyChanged.
        /// </summary>
        public static bool ShowHardwareAds { get; set; } = true;

        private static bool airplayEnabled = true;
        public static bool AirplayEnabled
        {
            get
            {
                return airplayEnabled;
            }
            set
            {
                CheckAndSetValue(ref airplayEnabled, value, nameof(AirplayEnabled));
            }
        }


        private static bool showGuide = true;
        public static bool ShowGuide
        {
            get
            {
                return showGuide;
            }
            set
            {
                CheckAndSetValue(ref showGuide, value, nameof(ShowGuide));
            }
        }

        /// <summary>
        /// Width and height as "W,H" text. This string, rather than the liveModeSize field, is what
        /// the LiveModeSize getter parses and what Save writes. Its setter neither raises an event
        /// nor touches the file.
        /// </summary>
        private static string liveModeStr = "1280,720";
        public static string LiveModeStr
        {
            get
            {
                return liveModeStr;
            }
            set
            {
                liveModeStr = value;
            }
        }


        private static Size liveModeSize;
        /// <summary>
        /// The getter always re-derives the size from liveModeStr, so assigning LiveModeStr changes
        /// what this returns without touching the size field.
        /// </summary>
        public static Size LiveModeSize
        {
            get
            {
                try
                {
                    // Splits on commas and parses parts 0 and 1. For example, "1280,720" gives
                    // 1280x720, "0,0" gives 0x0, and any parts after the second are ignored.
                    return new Size(int.Parse(liveModeStr.Split(',')[0]), int.Parse(liveModeStr.Split(',')[1]));
                }
                catch (Exception)
                {
                    // A missing second part (for example "1280" alone) or non-numeric text throws
                    // inside the try and ends up here, so callers get 1080x720 instead of an
                    // exception.
                    return new Size(1080, 720);
                }
            }
            set
            {
                liveModeSize = value;
                // Rebuilds the text form so the getter, which reads only the string, reflects the
                // new size. For example, new Size(1920, 1080) stores "1920,1080".
                LiveModeStr = liveModeSize.Width.ToString() + "," + liveModeSize.Height.ToString();
                // Persisted at once under Main/LiveModeStr, without waiting for Save and without
                // raising a change event.
                ini.Write("Main", nameof(LiveModeStr), LiveModeStr);
            }
        }

        private static bool landScapeLiveMode = false;
        /// <summary>
        /// Any assignment, even of the current value, calls out to the broadcast services. No
        /// PropertyChanged is raised, and the flag reaches the file only through Save.
        /// </summary>
        public static bool LandScapeLiveMode
        {
            get
            {
                return landScapeLiveMode;
            }
            set
            {
                landScapeLiveMode = value;
                if (landScapeLiveMode)
                {
                    // Sends the size parsed from the current liveModeStr, so that string must
                    // already hold the wanted size; Load sets LiveModeStr on the line just before.
                    // For example, "1920,1080" sends 1920 and 1080. Only the AirPlay manager is
                    // called on this path.
                    AirPlayServiceMgr.SetAirplaySetBroadcastSize(LiveModeSize.Width, LiveModeSize.Height);
                }
                else
                {
                    // Overwrites the stored size, so LiveModeSize then reads 0x0 and the next Save
                    // writes "0,0". A later switch back to true therefore sends 0,0 unless
                    // LiveModeSize or LiveModeStr is set again first.
                    liveModeStr = "0,0";
                    // On this path both the AirPlay and the Chromecast managers receive a zero
                    // width and height.
                    AirPlayServiceMgr.SetAirplaySetBroadcastSize(0, 0);
                    ChromecastServiceMgr.SetBroadcastSize(0, 0);
                }
            }
        }

        private static bool enterSendMessage = false;
        public static bool EnterSendMessage
        {
            get
            {
                return enterSendMessage;
            }
            set
            {
                CheckAndSetValue(ref enterSendMessage, value, nameof(EnterSendMessage));
            }
        }


        /// <summary>
        /// Stored as "x,y" text. Load uses the same "0.5,0.5" as its fallback, so a fresh file
        /// leaves this value unchanged and raises no event.
        /// </summary>
        private static string enterKeyPoint = "0.5,0.5";
        public static string EnterKeyPoint
        {
            get
            {
                return enterKeyPoint;
            }
            set
            {
                // The outer comparison skips both the event and the file writes when the value is
                // unchanged, so assigning the same point again costs nothing.
                if (enterKeyPoint != value)
                {
                    CheckAndSetValue(ref enterKeyPoint, value, nameof(EnterKeyPoint));
                    if (enterKeyPoint.Contains("-"))
                    {
                        CheckAndSetValue(ref enterKeyPoint, "0.5,0.5", nameof(EnterKeyPoint));
                        ini.Write("Main", "EnterKeyPoint", "0.5,0.5");
                    }
                    // Written straight to Main/EnterKeyPoint in addition to Save, so a new point
                    // survives even if Save never runs.
                    ini.Write("Main", "EnterKeyPoint", EnterKeyPoint);
                }
            }
        }

        private static int commonType = 1;
        public static int CommonType
        {
            get
            {
                return commonType;
            }
            set
            {
                CheckAndSetValue(ref commonType, value, nameof(CommonType));
            }
        }
        private static bool isGhostMode = false;
        public static bool IsGhostMode
        {
            get
            {
                return isGhostMode;
            }
            set
            {
                CheckAndSetValue(ref isGhostMode, value, nameof(IsGhostMode));
            }
        }


        private static bool directAllowPrompt = false;
        public static bool DirectAllowPrompt
        {
            get
            {
                return directAllowPrompt;
            }
            set
            {
                CheckAndSetValue(ref directAllowPrompt, value, nameof(DirectAllowPrompt));
            }
        }


        private static int directCollectVideo = 0;
        public static int DirectCollectVideo
        {
            get
            {
                return directCollectVideo;
            }
            set
            {
                CheckAndSetValue(ref directCollectVideo, value, nameof(DirectCollectVideo));
                // Runs on every assignment, changed or not. Even Load's own assignment rewrites
                // the key it just read.
                ini.Write("Main", nameof(DirectCollectVideo), DirectCollectVideo);
            }
        }


        private static int directRateMode = 2;
        public static int DirectRateMode
        {
            get
            {
                return directRateMode;
            }
            set
            {
                CheckAndSetValue(ref directRateMode, value, nameof(DirectRateMode));
            }
        }

        private static int directFrameInterval = 20;
        public static int DirectFrameInterval
        {
            get
            {
                return directFrameInterval;
            }
            set
            {
                CheckAndSetValue(ref directFrameInterval, value, nameof(DirectFrameInterval));
            }
        }


        private static int directDisplaySize = 1080;
        public static int DirectDisplaySize
        {
            get
            {
                return directDisplaySize;
            }
            set
            {
                CheckAndSetValue(ref directDisplaySize, value, nameof(DirectDisplaySize));
            }
        }


        private static int directFrameRate = 30;
        public static int DirectFrameRate
        {
            get
            {
                return directFrameRate;
            }
            set
            {
                CheckAndSetValue(ref directFrameRate, value, nameof(DirectFrameRate));
            }
        }


        private static int directABitRate = 7581600;
        public static int DirectABitRate
        {
            get
            {
                return directABitRate;
            }
            set
            {
                CheckAndSetValue(ref directABitRate, value, nameof(DirectABitRate));
            }
        }

        private static int lightValue = 50;
        public static int LightValue
        {
            get
            {
                return lightValue;
            }
            set
            {
                CheckAndSetValue(ref lightValue, value, nameof(LightValue));
            }
        }

        private static int saturationValue = 50;
        public static int SaturationValue
        {
            get
            {
                return saturationValue;
            }
            set
            {
                CheckAndSetValue(ref saturationValue, value, nameof(SaturationValue));
            }
        }

        private static int contrastValue = 50;
        public static int ContrastValue
        {
            get
            {
                return contrastValue;
            }
            set
            {
                CheckAndSetValue(ref contrastValue, value, nameof(ContrastValue));
            }
        }

        private static bool mirrorToPcConfirm = false;
        public static bool MirrorToPcConfirm
        {
            get
            {
                return mirrorToPcConfirm;
            }
            set
            {
                CheckAndSetValue(ref mirrorToPcConfirm, value, nameof(MirrorToPcConfirm));
            }
        }

        private static bool mirrorToPhoneConfirm = true;
        public static bool MirrorToPhoneConfirm
        {
            get
            {
                return mirrorToPhoneConfirm;
            }
            set
            {
                CheckAndSetValue(ref mirrorToPhoneConfirm, value, nameof(MirrorToPhoneConfirm));
            }
        }

        private static int agoraLevel = 0;
        public static int AgoraLevel
        {
            get
            {
                return agoraLevel;
            }
            set
            {
                CheckAndSetValue(ref agoraLevel, value, nameof(AgoraLevel));
            }
        }
        private static bool showHotKeyFeedBackTip = true;
        public static bool ShowHotKeyFeedBackTip
        {
            get
            {
                return showHotKeyFeedBackTip;
            }
            set
            {
                CheckAndSetValue(ref showHotKeyFeedBackTip, value, nameof(ShowHotKeyFeedBackTip));
            }
        }


        private static bool hotkeyEnabled = true;
        public static bool HotkeyEnabled
        {
            get
            {
                return hotkeyEnabled;
            }
            set
            {
                CheckAndSetValue(ref hotkeyEnabled, value, nameof(HotkeyEnabled));
            }
        }

        /// <summary>
        /// The hotkey fields start empty and Load fills them from the Hotkey section with defaults
        /// such as Ctrl+Q or RButton. This class never parses the text; it only stores and returns
        /// it.
        /// </summary>
        private static string hotkeyBoss = "";
        public static string HotkeyBoss
        {
            get
            {
                return hotkeyBoss;
            }
            set
            {
                CheckAndSetValue(ref hotkeyBoss, value, nameof(HotkeyBoss));
            }
        }


        private static string hotkeyScreenshot = "";
        public static string HotkeyScreenshot
        {
            get
            {
                return hotkeyScreenshot;
            }
            set
            {
                CheckAndSetValue(ref hotkeyScreenshot, value, nameof(HotkeyScreenshot));
            }
        }


        private static string hotkeyRecording = "";
        public static string HotkeyRecording
        {
            get
            {
                return hotkeyRecording;
            }
            set
            {
                CheckAndSetValue(ref hotkeyRecording, value, nameof(HotkeyRecording));
            }
        }


        private static string hotkeyWhiteBoard = "";
        public static string HotkeyWhiteBoard
        {
            get
            {
                return hotkeyWhiteBoard;
            }
            set
            {
                CheckAndSetValue(ref hotkeyWhiteBoard, value, nameof(HotkeyWhiteBoard));
            }
        }


        private static string hotkeyFullScreen = "";
        public static string HotkeyFullScreen
        {
            get
            {
                return hotkeyFullScreen;
            }
            set
            {
                CheckAndSetValue(ref hotkeyFullScreen, value, nameof(HotkeyFullScreen));
            }
        }


        private static string hotkeyTopmost = "";
        public static string HotkeyTopmost
        {
            get
            {
                return hotkeyTopmost;
            }
            set
            {
                CheckAndSetValue(ref hotkeyTopmost, value, nameof(HotkeyTopmost));
            }
        }


        private static string hotkeyRotate = "";
        public static string HotkeyRotate
        {
            get
            {
                return hotkeyRotate;
            }
            set
            {
                CheckAndSetValue(ref hotkeyRotate, value, nameof(HotkeyRotate));
            }
        }


        private static string hotkeySimpleMode = "";
        public static string HotkeySimpleMode
        {
            get
            {
                return hotkeySimpleMode;
            }
            set
            {
                CheckAndSetValue(ref hotkeySimpleMode, value, nameof(HotkeySimpleMode));
            }
        }

        private static string hotkeyAddVolume = "";
        public static string HotkeyAddVolume
        {
            get
            {
                return hotkeyAddVolume;
            }
            set
            {
                CheckAndSetValue(ref hotkeyAddVolume, value, nameof(HotkeyAddVolume));
            }
        }


        private static string hotkeyReduceVolume = "";
        public static string HotkeyReduceVolume
        {
            get
            {
                return hotkeyReduceVolume;
            }
            set
            {
                CheckAndSetValue(ref hotkeyReduceVolume, value, nameof(HotkeyReduceVolume));
            }
        }


        private static string hotkeyBack = "";
        public static string HotkeyBack
        {
            get
            {
                return hotkeyBack;
            }
            set
            {
                CheckAndSetValue(ref hotkeyBack, value, nameof(HotkeyBack));
            }
        }


        private static string hotkeyHome = "";
        public static string HotkeyHome
        {
            get
            {
                return hotkeyHome;
            }
            set
            {
                CheckAndSetValue(ref hotkeyHome, value, nameof(HotkeyHome));
            }
        }


        private static string hotkeyTasks = "";
        public static string HotkeyTasks
        {
            get
            {
                return hotkeyTasks;
            }
            set
            {
                CheckAndSetValue(ref hotkeyTasks, value, nameof(HotkeyTasks));
            }
        }


        private static string hotkeyScreenOff = "";
        public static string HotkeyScreenOff
        {
            get
            {
                return hotkeyScreenOff;
            }
            set
            {
                CheckAndSetValue(ref hotkeyScreenOff, value, nameof(HotkeyScreenOff));
            }
        }


        /// <summary>
        /// Unlike the other hotkeys, Send and NewLine have an empty Load fallback, so they stay
        /// empty until a value is assigned.
        /// </summary>
        private static string hotkeySend = "";
        public static string HotkeySend
        {
            get
            {
                return hotkeySend;
            }
            set
            {
                CheckAndSetValue(ref hotkeySend, value, nameof(HotkeySend));
            }
        }


        private static string hotkeyNewLine = "";
        public static string HotkeyNewLine
        {
            get
            {
                return hotkeyNewLine;
            }
            set
            {
                CheckAndSetValue(ref hotkeyNewLine, value, nameof(HotkeyNewLine));
            }
        }

        /// <summary>
        /// Load replaces an empty or missing Output/Dir with
        /// FileDirectoryHelper.DefaultOutputDirectory, so after Load this is normally non-empty.
        /// </summary>
        private static string outputDir = "";
        public static string OutputDir
        {
            get
            {
                return outputDir;
            }
            set
            {
                CheckAndSetValue(ref outputDir, value, nameof(OutputDir));
            }
        }


        private static string outputVideoFileFormat = "MP4";
        public static string OutputVideoFileFormat
        {
            get
            {
                return outputVideoFileFormat;
            }
            set
            {
                CheckAndSetValue(ref outputVideoFileFormat, value, nameof(OutputVideoFileFormat));
            }
        }


        private static string outputImageFileFormat = "PNG";
        public static string OutputImageFileFormat
        {
            get
            {
                return outputImageFileFormat;
            }
            set
            {
                CheckAndSetValue(ref outputImageFileFormat, value, nameof(OutputImageFileFormat));
            }
        }


        private static string outputImageTo = "Computer";
        public static string OutputImageTo
        {
            get
            {
                return outputImageTo;
            }
            set
            {
                CheckAndSetValue(ref outputImageTo, value, nameof(OutputImageTo));
            }
        }
        //----------------控制相关--------------------
        private static bool controlShowRevTip = true;
        /// <summary>
        /// Raises PropertyChanged with the name "ControlShowTip" rather than "ControlShowRevTip",
        /// so a listener filtering on the name must match that string. The INI key is
        /// Control/ShowRevTip.
        /// </summary>
        public static bool ControlShowRevTip
        {
            get
            {
                return controlShowRevTip;
            }
            set
            {
                CheckAndSetValue(ref controlShowRevTip, value, "ControlShowTip");
            }
        }


        private static bool controlAutoConnect = true;
        public static bool ControlAutoConnect
        {
            get
            {
                return controlAutoConnect;
            }
            set
            {
                CheckAndSetValue(ref controlAutoConnect, value, nameof(ControlAutoConnect));
            }
        }


        private static bool controlShowNotifyTip = true;
        public static bool ControlShowNotifyTip
        {
            get
            {
                return controlShowNotifyTip;
            }
            set
            {
                CheckAndSetValue(ref controlShowNotifyTip, value, nameof(ControlShowNotifyTip));
            }
        }


        /// <summary>
        /// The two scroll factors (defaults 20 and 10) are read by Load, but they are assigned
        /// silently and not written by Save.
        /// </summary>
        private static int controlScrollFactorX = 20;
        public static int ControlScrollFactorX
        {
            get
            {
                return controlScrollFactorX;
            }
            set
            {
                controlScrollFactorX = value;
            }
        }


        private static int controlScrollFactorY = 10;
        public static int ControlScrollFactorY
        {
            get
            {
                return controlScrollFactorY;
            }
            set
            {
                controlScrollFactorY = value;
            }
        }


        private static bool controlShowNotification = true;
        public static bool ControlShowNotification
        {
            get
            {
                return controlShowNotification;
            }
            set
            {
                CheckAndSetValue(ref controlShowNotification, value, nameof(ControlShowNotification));
            }
        }

        /// <summary>
        /// Set only by Load from Control/StrictGameRatio and never saved.
        /// </summary>
        public static bool ControlStrictGameRatio { get; private set; } = false;
        private static int recHighFPS = 30;
        public static int RecHighFPS
        {
            get
            {
                return recHighFPS;
            }
            set
            {
                CheckAndSetValue(ref recHighFPS, value, nameof(RecHighFPS));
            }
        }

        private static string recVideoQuality = "Standard";
        public static string RecVideoQuality
        {
            get
            {
                return recVideoQuality;
            }
            set
            {
                CheckAndSetValue(ref recVideoQuality, value, nameof(RecVideoQuality));
            }
        }

        private static string recAudioInput = "";
        public static string RecAudioInput
        {
            get
            {
                return recAudioInput;
            }
            set
            {
                CheckAndSetValue(ref recAudioInput, value, nameof(RecAudioInput));
            }
        }

        private static bool recOpenFolderOnFinish = true;
        public static bool RecOpenFolderOnFinish
        {
            get
            {
                return recOpenFolderOnFinish;
            }
            set
            {
                CheckAndSetValue(ref recOpenFolderOnFinish, value, nameof(RecOpenFolderOnFinish));
            }
        }

        private static bool recAutoStartAfterRotate = true;
        public static bool RecAutoStartAfterRotate
        {
            get
            {
                return recAutoStartAfterRotate;
            }
            set
            {
                CheckAndSetValue(ref recAutoStartAfterRotate, value, nameof(RecAutoStartAfterRotate));
            }
        }

        /// <summary>
        /// Declared public, so code that assigns the field directly bypasses CheckAndSetValue and
        /// no change event fires. Only assignments through RecHardCode notify listeners.
        /// </summary>
        public static bool recHardCode = false;
        public static bool RecHardCode
        {
            get
            {
                return recHardCode;
            }
            set
            {
                CheckAndSetValue(ref recHardCode, value, nameof(RecHardCode));
            }
        }

        /// <summary>
        /// RecSetTemp and ScreenshotCutScreen are set only by Load (Rec/SetTemp and
        /// Screenshot/CutScreen) and are never written back.
        /// </summary>
        public static int RecSetTemp { get; private set; } = 1;

        public static bool ScreenshotCutScreen { get; private set; } = false;

        /// <summary>
        /// 读取主窗口句柄
        /// </summary>
        public static int GetMainWindowHandle()
        {
            // Read from the file on each call rather than cached, and returns 0 when the key is
            // absent.
            return ini.Get("Main", "MainWindowHandle", 0);
        }

        /// <summary>
        /// 保存主窗口句柄
        /// </summary>
        public static void SaveMainWindowHandle(int mainWindowHandle)
        {
            // Written at once and outside Save, so GetMainWindowHandle sees the new value
            // immediately.
            ini.Write("Main", "MainWindowHandle", mainWindowHandle);
        }

        /// <summary>
        /// Writes any section and key directly. A null or empty section or key makes it do nothing,
        /// and a null value is stored as an empty string. It updates no property here, so a key
        /// that Load reads takes effect only on the next Load, and Save may overwrite it if it also
        /// writes that key.
        /// </summary>
        public static void SaveConfigIniItem(string section, string key, string value)
        {
            if (!string.IsNullOrEmpty(section) && !string.IsNullOrEmpty(key))
            {
                ini.Write(section, key, value ?? "");
            }
        }

        /// <summary>
        /// Reads every setting, each with a fallback used when the key is missing, and assigns
        /// through the properties. Setters that use CheckAndSetValue raise PropertyChanged for each
        /// value that differs from the current field, so handlers attached before Load receive
        /// those events. LandScapeLiveMode's setter also calls the broadcast services, and the
        /// EnterKeyPoint and DirectCollectVideo setters write back to the file during the load.
        /// </summary>
        public static void Load()
        {
            PackageType = ini.Get("Main", "PackageType", 0);
            // Reads the AppType key first. Only when that read yields null is the Type key read,
            // defaulting to an empty string.
            AppType = ini.Get("Main", "AppType", (string)null) ?? ini.Get("Main", "Type", "");
            Gaid = ini.Get("Main", "GAID", "");
            Language = ini.Get("Main", "Language", "English");
            UseSystemFont = ini.Get("Main", "UseSystemFont", false);
            WindowCloseConfirm = ini.Get("Main", "WindowCloseConfirm", true);
            WindowCloseAction = ini.Get("Main", "WindowCloseAction", 0);
            AirplayQuality = ini.Get("Main", "AirplayQuality", "1080P");
            FrameColor = ini.Get("Main", "FrameColor", 1);
            H264DecodeHwMode = ini.Get("Main", "H264DecodeHwMode", 0);
            RenderMode = ini.Get("Main", "RenderMode", 3);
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
            // From here on the keys are built with nameof, so renaming one of these properties
            // also renames its INI key, and values stored under the old name would no longer be
            // found.
            KeyboardOpacity = ini.Get("Main", nameof(KeyboardOpacity), 20);
            UIStyle = ini.Get("Main", nameof(UIStyle), 0);
            ShowFullscreenTip = ini.Get("Main", nameof(ShowFullscreenTip), true);
            AutoDump = ini.Get("Main", nameof(AutoDump), 1);
            ServiceNameRule = ini.Get("Main", nameof(ServiceNameRule), 0);
            ServiceName = ini.Get("Main", nameof(ServiceName), "");
            FullscreenForceShow = ini.Get("Main", nameof(FullscreenForceShow), false);
            ShowHardwareAds = ini.Get("Main", nameof(ShowHardwareAds), true);
            AirplayEnabled = ini.Get("Main", nameof(AirplayEnabled), true);

            ShowGuide = ini.Get("Main", nameof(ShowGuide), true);
            CommonType = ini.Get("Main", nameof(CommonType), 1);
            EnterSendMessage = ini.Get("Main", nameof(EnterSendMessage), false);
            // Goes through the EnterKeyPoint setter, which writes the key back immediately
            // whenever the loaded value differs from the current field.
            EnterKeyPoint = ini.Get("Main", nameof(EnterKeyPoint), "0.5,0.5");

            DirectAllowPrompt = ini.Get("Main", nameof(DirectAllowPrompt), false);
            // Its setter always writes Main/DirectCollectVideo, so this load step also rewrites
            // that key in the file.
            DirectCollectVideo = ini.Get("Main", nameof(DirectCollectVideo), 0);
            DirectRateMode = ini.Get("Main", nameof(DirectRateMode), 2);
            DirectDisplaySize = ini.Get("Main", nameof(DirectDisplaySize), 1080);
            DirectFrameInterval = ini.Get("Main", nameof(DirectFrameInterval), 20);
            DirectFrameRate = ini.Get("Main", nameof(DirectFrameRate), 30);
            DirectABitRate = ini.Get("Main", nameof(DirectABitRate), 7581600);

            // Must stay before LandScapeLiveMode: that setter sends the size parsed from this
            // string, or replaces the string with "0,0" when the loaded flag is false.
            LiveModeStr = ini.Get("Main", nameof(LiveModeStr), "1280,720");
            // Traced: with LiveModeStr=1920,1080 and LandScapeLiveMode=True, AirPlay receives 1920
            // and 1080. With False, liveModeStr becomes "0,0" and both services receive 0 and 0.
            LandScapeLiveMode = ini.Get("Main", nameof(LandScapeLiveMode), false);
            AgoraLevel = ini.Get("Main", nameof(AgoraLevel), 0);

            LightValue = ini.Get("Main", nameof(LightValue), 50);
            SaturationValue = ini.Get("Main", nameof(SaturationValue), 50);
            ContrastValue = ini.Get("Main", nameof(ContrastValue), 50);

            MirrorToPcConfirm = ini.Get("Mirror", "ToPcConfirm", false);
            MirrorToPhoneConfirm = ini.Get("Mirror", "ToPhoneConfirm", false);

            ShowHotKeyFeedBackTip = ini.Get("HotKey", nameof(ShowHotKeyFeedBackTip), true);
            HotkeyEnabled = ini.Get("Hotkey", "Enabled", true);
            HotkeyBoss = ini.Get("Hotkey", "Boss", "Alt+A");
            HotkeyScreenshot = ini.Get("Hotkey", "Screenshot", "Ctrl+Q");
            HotkeyRecording = ini.Get("Hotkey", "Recording", "Ctrl+R");
            HotkeyWhiteBoard = ini.Get("Hotkey", "WhiteBoard", "Ctrl+B");
            HotkeyFullScreen = ini.Get("Hotkey", "FullScreen", "Ctrl+F");
            HotkeyTopmost = ini.Get("Hotkey", "Topmost", "Ctrl+P");
            HotkeyRotate = ini.Get("Hotkey", "Rotate", "Ctrl+Z");
            HotkeySimpleMode = ini.Get("Hotkey", "SimpleMode", "Ctrl+S");
            HotkeyBack = ini.Get("Hotkey", "Back", "RButton");
            HotkeyHome = ini.Get("Hotkey", "Home", "Alt+1");
            HotkeyTasks = ini.Get("Hotkey", "Tasks", "Alt+2");
            HotkeyScreenOff = ini.Get("Hotkey", "ScreenOff", "Ctrl+D");
            HotkeyAddVolume = ini.Get("Hotkey", "AddVolume", "Ctrl++");
            HotkeyReduceVolume = ini.Get("Hotkey", "ReduceVolume", "Ctrl+-");


            HotkeySend = ini.Get("Hotkey", "Send", "");
            HotkeyNewLine = ini.Get("Hotkey", "NewLine", "");

            OutputDir = ini.Get("Output", "Dir", "");
            // An empty or missing Dir falls back to the default directory, and the next Save then
            // writes that path back as Output/Dir.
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
            // Read here only. Save does not write these two keys, so runtime changes to the scroll
            // factors are not persisted.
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

        /// <summary>
        /// Writes the runtime-changeable settings in one pass and raises no events. It does not
        /// write PackageType, AppType, GAID, IsCN, NoFreeVip, AutoDump, ServiceNameRule, the scroll
        /// factors, StrictGameRatio, SetTemp or CutScreen, so those keys keep whatever the file
        /// already holds.
        /// </summary>
        public static void Save()
        {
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
            ini.Write("Main", nameof(KeyboardOpacity), KeyboardOpacity);
            ini.Write("Main", nameof(UIStyle), UIStyle);
            ini.Write("Main", nameof(ShowFullscreenTip), ShowFullscreenTip);
            ini.Write("Main", nameof(ServiceName), ServiceName);
            ini.Write("Main", nameof(FullscreenForceShow), FullscreenForceShow);
            ini.Write("Main", nameof(ShowHardwareAds), ShowHardwareAds);
            ini.Write("Main", nameof(AirplayEnabled), AirplayEnabled);
            ini.Write("Main", nameof(ShowGuide), ShowGuide);
            ini.Write("Main", nameof(LandScapeLiveMode), LandScapeLiveMode);
            ini.Write("Main", nameof(CommonType), CommonType);
            ini.Write("Main", nameof(EnterSendMessage), EnterSendMessage);
            ini.Write("Main", nameof(EnterKeyPoint), EnterKeyPoint);
            ini.Write("Main", nameof(DirectAllowPrompt), DirectAllowPrompt);
            ini.Write("Main", nameof(DirectCollectVideo), DirectCollectVideo);
            ini.Write("Main", nameof(DirectRateMode), DirectRateMode);
            ini.Write("Main", nameof(DirectDisplaySize), DirectDisplaySize);
            ini.Write("Main", nameof(DirectFrameInterval), DirectFrameInterval);
            ini.Write("Main", nameof(DirectFrameRate), DirectFrameRate);
            ini.Write("Main", nameof(DirectABitRate), DirectABitRate);

            // UniqueId is recomputed from CommUtilities.HardwareInfo.FingerPrint on every Save and
            // is never read back by Load.
            ini.Write("Main", "UniqueId", CommUtilities.HardwareInfo.FingerPrint());
            // Writes the current string, which is "0,0" whenever LandScapeLiveMode was last set to
            // false.
            ini.Write("Main", nameof(LiveModeStr), LiveModeStr);
            ini.Write("Main", nameof(LightValue), LightValue);
            ini.Write("Main", nameof(SaturationValue), SaturationValue);
            ini.Write("Main", nameof(ContrastValue), ContrastValue);
            ini.Write("Main", nameof(AgoraLevel), AgoraLevel);

            ini.Write("Mirror", "ToPcConfirm", MirrorToPcConfirm);
            ini.Write("Mirror", "ToPhoneConfirm", MirrorToPhoneConfirm);

            ini.Write("Hotkey", nameof(ShowHotKeyFeedBackTip), ShowHotKeyFeedBackTip);
            ini.Write("Hotkey", "Enabled", HotkeyEnabled);
            ini.Write("Hotkey", "Boss", HotkeyBoss);
            ini.Write("Hotkey", "Screenshot", HotkeyScreenshot);
            ini.Write("Hotkey", "Recording", HotkeyRecording);
            ini.Write("Hotkey", "WhiteBoard", HotkeyWhiteBoard);
            ini.Write("Hotkey", "FullScreen", HotkeyFullScreen);
            ini.Write("Hotkey", "Topmost", HotkeyTopmost);
            ini.Write("Hotkey", "Rotate", HotkeyRotate);
            ini.Write("Hotkey", "SimpleMode", HotkeySimpleMode);
            ini.Write("Hotkey", "Back", HotkeyBack);
            ini.Write("Hotkey", "Home", HotkeyHome);
            ini.Write("Hotkey", "Tasks", HotkeyTasks);
            ini.Write("Hotkey", "ScreenOff", HotkeyScreenOff);
            ini.Write("Hotkey", "AddVolume", HotkeyAddVolume);
            ini.Write("Hotkey", "ReduceVolume", HotkeyReduceVolume);
            ini.Write("Hotkey", "Send", HotkeySend);
            ini.Write("Hotkey", "NewLine", HotkeyNewLine);

            // Normally the default directory that Load substituted when the stored value was
            // empty.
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
        /// Shared body of most setters. It compares through IEquatable&lt;T&gt;.Equals, which
        /// avoids boxing for int and bool, and only on a difference stores the value and raises
        /// PropertyChanged with the given name. Setting the same value twice therefore raises one
        /// event, not two.
        /// </summary>
        private static void CheckAndSetValue<T>(ref T field, T value, string propertyName) where T : IEquatable<T>
        {
            // Equals is called on the stored value, so that value must be non-null when this runs;
            // every string field here starts as an empty string.
            if(field.Equals(value) == false)
            {
                field = value;
                // Raised after the field is updated, so a handler that reads the property back
                // sees the new value.
                PropertyChanged(null, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
