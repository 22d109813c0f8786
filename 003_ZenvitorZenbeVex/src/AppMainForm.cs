/*
 * Hosts the tray-resident form that starts every mirroring service, answers their callbacks and
 * sends each session to a mirror window held by MirrorFormsMgr. StartServices runs once the form
 * is shown: it sets each service's delegates and events before that service's StartService call,
 * and StopServices removes them on parallel tasks when the form closes. Callbacks can arrive off
 * the UI thread, so handlers move their work onto it through SafeInvokeCallback or
 * SafeBeginInvokeCallback and return values captured inside. Fixed session ids pick shared
 * windows: ulong.MaxValue for MirrorControl devices, minus 1 for remote control, minus 2 for
 * presentation casting and minus 3 for the cloud stream.
 */
using Zenvitor.ZenbeVex.AirPlay;
using Zenvitor.ZenbeVex.AusLib;
using Zenvitor.ZenbeVex.BaseForms;
using Zenvitor.ZenbeVex.Chromecast;
using Zenvitor.ZenbeVex.Controls;
using Zenvitor.ZenbeVex.Mirror;
using Zenvitor.ZenbeVex.Mirror.CloudLib;
using Zenvitor.ZenbeVex.WebConnect;
using Zenvitor.ZenbeVex.WPF;
using Zenvitor.ZenbeVex.WPF.Edit;
using Zenvitor.CommUtilities;
using Zenvitor.CommUtilities.Native;
using Zenvitor.Utils.Record;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public partial class AppMainForm : LayeredForm
    {
        #region //Fields
        /// <summary>
        /// Window message that another process uses to pass a block of bytes to this form;
        /// DefWndProc handles it and does not pass it on.
        /// </summary>
        private const int WM_COPYDATA = 0x004A;
        /// <summary>
        /// Message and command code used together by SetRemotingVoiceMute to toggle the system
        /// mute; the command goes in the high word of lParam.
        /// </summary>
        private const int WM_APPCOMMAND = 0x0319;
        private const int APPCOMMAND_VOLUME_MUTE = 8;

        /// <summary>
        /// Lazily created singleton; OnClosed sets it back to null, so the next call to Instance
        /// builds a fresh form.
        /// </summary>
        private static AppMainForm instance;
        private static object instanceMutex = new object();
        /// <summary>
        /// Working-area size of the screen holding this form, captured once in the constructor.
        /// </summary>
        public static Size ScreenSize;
        /// <summary>
        /// Logger shared by all the handlers below, including those that run on service threads.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(AppMainForm));
        /// <summary>
        /// Held by OnRemoteDrawData and OnRemoteDrawUndoRedo so the strokes and undo/redo requests
        /// they pass to the UI thread are queued one at a time.
        /// </summary>
        private object drawMutex = new object();
        //为了提高性能，这里没有使用带锁的集合
        public static Dictionary<string, int> UpdateQuatlityParam = new Dictionary<string, int>();
        /// <summary>
        /// Shared by the AirPlay and Chromecast start-result handlers, so the "Bonjour not running"
        /// path runs once per process whichever service reports it first.
        /// </summary>
        private bool bonjourServiceNotRunningDealed = false;
        /// <summary>
        /// Non-null only while a DLNA playback form is open; its FormClosed handler clears it, and
        /// the DLNA callbacks test it to decide between creating and updating.
        /// </summary>
        private DLNAConnecterForm dlnaConnecterForm;
        #endregion

        #region //Properties
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock on the common path, and the
        /// inner test stops two threads that both saw null from each building a form.
        /// </summary>
        public static AppMainForm Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (instanceMutex)
                    {
                        if (instance == null)
                        {
                            instance = new AppMainForm();
                        }
                    }
                }
                return instance;
            }
        }
        #endregion

        #region //Methods
        /// <summary>
        /// Drops topmost on all mirror windows so the account dialog is not hidden behind them,
        /// then puts back the user's Topmost setting once DisplayAccount returns.
        /// </summary>
        public void ShowAccount(Form caller)
        {
            MirrorFormsMgr.SetTopmost(false);
            Account.DisplayAccount(0);
            (caller as MirrorContentForm)?.ParentMirrorForm?.BringToFront();
            MirrorFormsMgr.SetTopmost(AppSettings.Topmost);
        }

        /// <summary>
        /// Same topmost handling as ShowAccount, wrapped around the activation dialog.
        /// </summary>
        public void ShowActive(Form caller)
        {
            MirrorFormsMgr.SetTopmost(false);
            Account.DisplayActive();
            (caller as MirrorContentForm)?.ParentMirrorForm?.BringToFront();
            MirrorFormsMgr.SetTopmost(AppSettings.Topmost);
        }

        /// <summary>
        /// The flag is set before ExitProgram so the restart request is already recorded when
        /// shutdown begins.
        /// </summary>
        public void RestartProgram()
        {
            Program.NeedRestart = true;
            ExitProgram();
        }

        /// <summary>
        /// Shuts down in a fixed order. Exiting is set first so callbacks such as
        /// OnAirplayReportConnectInfo refuse new sessions. The hotspot prompt may show a modal
        /// dialog. Then the tray icon is hidden, subscribers are told, and the windows are hidden
        /// before the form is closed.
        /// </summary>
        public void ExitProgram()
        {
            Program.Exiting = true;
            StopWiFiHotspotOrNot();
            notifyIcon.Visible = false;
            // AppExiting starts with an empty handler, so Invoke never finds it null;
            // ShowNewerToturial adds a handler here that closes an open tutorial.
            AppExiting.Invoke(this, EventArgs.Empty);
            MirrorFormsMgr.HideAll();
            FullscreenLayoutForm.CloseForm();
            // Read before DoClose, so the next launch's GetPrimaryFormType opens the phone type
            // last used: 1 for iOS and 0 for anything else.
            AppSettings.PreferedPhone = MirrorFormsMgr.LastFormType == MirrorFormType.iOS ? 1 : 0;
            
            // An active recording is cancelled rather than saved at exit.
            if (Recorder.Recording)
            {
                Recorder.CancelRecording();
            }

            DoClose();
        }
        #endregion

        #region //EventHandlers
        /// <summary>
        /// Starts with a no-op handler so ExitProgram can call Invoke with no null check.
        /// </summary>
        public event EventHandler AppExiting = (a, d) => { };
        #endregion

        #region //Constructors
        /// <summary>
        /// Private so the only way to get an instance is through Instance.
        /// </summary>
        private AppMainForm()
        {
            InitializeComponent();
            SetTransparent(true);
            SetToolTipFormStyle();
            LoadVisualStyles();
            // Counted on every construction; GetPrimaryFormType only honours PreferedPhone once
            // this count reaches 2.
            AppSettings.RunTimes++;
            // Uses Handle, which forces the window handle to be created here in the constructor.
            ScreenSize = Screen.FromHandle(Handle).WorkingArea.Size;
            tsmiTopmost.Checked = AppSettings.Topmost;
            // The purchase item is hidden whenever App.IsSaasCN is true.
            tsmiPurchase.Visible = !App.IsSaasCN;
        }
        #endregion

        #region Overrides
        /// <exclude/>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Language and settings subscriptions are skipped in the designer, where these static
            // helpers are not set up.
            if (!DesignMode)
            {
                // Called once right away so the tray texts are set before any language change
                // arrives.
                OnLanguageChanged();
                LanguageHelper.LanguageChanged += OnLanguageChanged;
                AppSettings.PropertyChanged += OnAppSettingsChanged;
            }
        }

        /// <exclude/>
        protected override void OnShown(EventArgs e)
        {
            // Order matters: hotkeys and sub-forms come first. ShowNewerToturial may open a modal
            // dialog, so StartServices, and with it every mirroring service, waits until the
            // tutorial window is closed.
            base.OnShown(e);
            // Stores this form's handle in the settings; OnWmCopyData handles the WM_COPYDATA
            // messages this form receives.
            AppSettings.SaveMainWindowHandle((int)Handle);
            HotkeyHelper.LoadHotkeys();

            InitShowSubForms();
            ShowNewerToturial();
            StartServices();

            if (!DesignMode)
                log.Info(RegisterMgr.GetLicenseDetailDesc());

            // Silent check at startup; the tray menu item calls the interactive version.
            CheckUpdate(true);
            // Counts one start under a VIP or non-VIP key depending on the license state.
            BehaviorData.AddCount(RegisterMgr.IsVip ? "vip_start" : "nonvip_start", 1);

            if(AppSettings.ShowHardwareAds)
            {
                ShowSolicitNameTip();
            }

            // The global keyboard hook is only installed once the windows exist, because its
            // handler changes the mirror windows' mode.
            KeyboardHook.KeyDownEvent += hook_KeyDown;
            KeyboardHook.Start();
        }

        /// <summary>
        /// The hook passes only the key code, so the modifiers held right now are OR-ed in before
        /// the hotkey table is checked; only the Boss action is handled here.
        /// </summary>
        void hook_KeyDown(object sender, KeyEventArgs e)
        {
            HotkeyAction ha = HotkeyHelper.CheckKey(new KeyEventArgs(Control.ModifierKeys | e.KeyCode));

            if (ha == HotkeyAction.Boss)
            {
                MirrorFormsMgr.ChangeSimpleMode();
            }
        }

        /// <exclude/>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Windows and services are only torn down if nothing cancelled the close;
            // MirrorFormsMgr.CloseAll runs before StopServices.
            base.OnClosing(e);
            if (!e.Cancel)
            {
                MirrorFormsMgr.CloseAll();
                StopServices();
            }
        }

        /// <exclude/>
        protected override void OnClosed(EventArgs e)
        {
            // Clears the singleton under the same lock Instance uses, so a later Instance call
            // never hands out this closed form.
            base.OnClosed(e);
            lock (instanceMutex)
            {
                instance = null;
            }
        }

        /// <exclude/>
        protected override void DefWndProc(ref Message m)
        {
            // WM_COPYDATA is consumed here and never reaches the base procedure; all other
            // messages go on unchanged.
            if (m.Msg == WM_COPYDATA)
            {
                OnWmCopyData(m);
                return;
            }

            base.DefWndProc(ref m);
        }

        /// <summary>
        /// Copies cbData bytes from lpData and decodes them as UTF-16. Only two prefixes are acted
        /// on and other content is ignored; any error during parsing is logged as a warning and
        /// dropped.
        /// </summary>
        private void OnWmCopyData(Message m)
        {
            try
            {
                Zenvitor.WinAPI.Win32.CopyDataStruct cd = (Zenvitor.WinAPI.Win32.CopyDataStruct)m.GetLParam(typeof(Zenvitor.WinAPI.Win32.CopyDataStruct));
                // Read from dwData but not used for dispatch; the string prefix alone decides what
                // happens.
                int dataType = (int)cd.dwData;
                byte[] data = new byte[cd.cbData];
                Marshal.Copy(cd.lpData, data, 0, data.Length);
                Encoding unicode = new UnicodeEncoding();
                string content = unicode.GetString(data);
                if (content.StartsWith("SHOW_MAIN_WINDOW"))
                {
                    // Posted to the UI thread, so the sender is not kept waiting while windows are
                    // shown.
                    this.SafeBeginInvokeCallback(() => { ShowMainWindow(); });
                }
                else if (content.StartsWith("WiFiHotspot-"))
                {
                    // Only the text after the prefix is passed on, so "WiFiHotspot-xyz" reaches
                    // the helper as "xyz".
                    WiFiHotspotHelper.OnOtherProcessResult(content.Substring("WiFiHotspot-".Length));
                }
            }
            catch (Exception ex)
            {
                log.WarnFormat("Error in Parsing copydata, {0}.", ex.Message);
            }
        }
        #endregion

        #region //EventHandlers
        private void tsmiShowMainWin_Click(object sender, EventArgs e)
        {
            ShowMainWindow();
        }

        /// <summary>
        /// Flips the check mark, stores it in AppSettings, and applies it to every mirror window at
        /// once.
        /// </summary>
        private void tsmiTopmost_Click(object sender, EventArgs e)
        {
            tsmiTopmost.Checked = !tsmiTopmost.Checked;
            AppSettings.Topmost = tsmiTopmost.Checked;
            MirrorFormsMgr.SetTopmost(AppSettings.Topmost);
        }

        private void tsmiCheckUpdate_Click(object sender, EventArgs e)
        {
            CheckUpdate(false);
        }

        private void tsmiPurchase_Click(object sender, EventArgs e)
        {
            // Uses this form's Owner as the parent of the purchase window.
            Account.PurchaseInSoftware(this.Owner, 0);
        }

        private void tsmiRestart_Click(object sender, EventArgs e)
        {
            RestartProgram();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExitProgram();
        }

        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            //缩小至托盘，鼠标左键点击托盘图标
            if (e.Button == MouseButtons.Left)
            {
                ShowMainWindow();
            }
        }
        #endregion

        #region //Private Helpers
        /// <summary>
        /// When the program was started with Windows, no mirror window opens and the app stays in
        /// the tray until the user asks for it.
        /// </summary>
        private void InitShowSubForms()
        {
            if (!Program.StartedWithWindows)
            {
                // ulong.MaxValue is the session id used by the MirrorControl callbacks, so this
                // starting window is the one USB-connected devices later use.
                MirrorFormsMgr.GetMirrorForm(GetPrimaryFormType(), ulong.MaxValue).Show();
            }

            notifyIcon.MouseClick += notifyIcon_MouseClick;
            notifyIcon.ContextMenuStrip = notifyIconMenu;

            MirrorFormsMgr.SetTopmost(AppSettings.Topmost);
        }

        /// <summary>
        /// With no mirror windows open, a new one is created for the preferred phone type;
        /// otherwise the existing windows are shown again.
        /// </summary>
        private void ShowMainWindow()
        {
            if (MirrorFormsMgr.Count == 0)
            {
                MirrorFormsMgr.GetMirrorForm(GetPrimaryFormType(), ulong.MaxValue).Show();
            }
            else
            {
                MirrorFormsMgr.ShowAll();
            }
        }

        /// <summary>
        /// Defaults to Android; iOS is chosen only when RunTimes is at least 2 and PreferedPhone is
        /// 1. For example, RunTimes 1 with PreferedPhone 1 still gives Android.
        /// </summary>
        private MirrorFormType GetPrimaryFormType()
        {
            var mft = MirrorFormType.Android;
            if (AppSettings.RunTimes >= 2 && AppSettings.PreferedPhone == 1)
            {
                mft = MirrorFormType.iOS;
            }
            return mft;
        }

        /// <summary>
        /// Set while the tutorial is open; its Closed handler clears it, so the exit handler only
        /// closes a live window.
        /// </summary>
        TutorialWindow tutorialWin;
        /// <summary>
        /// Non-null only while the remote drawing overlay is open; OnRemoteDrawStatus creates it
        /// and its Closed handler clears it.
        /// </summary>
        private RecEditWindow remoteDrawWin;
        private void ShowNewerToturial()
        {
            // Runs only until the tutorial has been seen once, and never on a start with Windows.
            if (AppSettings.ShowNewerToutrial && !Program.StartedWithWindows)
            {
                tutorialWin = new TutorialWindow();
                tutorialWin.Closed += (o, e) =>
                {
                    tutorialWin = null;
                };

                // Lets ExitProgram close a tutorial that is still open; the null-conditional
                // covers a tutorial already closed by the user.
                AppExiting += (o, e) =>
                {
                    tutorialWin?.Close();
                };

                tutorialWin.MoreDetailClick += () =>
                {
                    FileManager.OpenUrl(Urls.FAQGameKeyboard);
                };

                // Blocks until the user closes the window, so the flag below is only cleared and
                // saved after the tutorial has been dismissed.
                tutorialWin.ShowDialog();

                AppSettings.ShowNewerToutrial = false;
                AppSettings.Save();
            }
        }

        /// <summary>
        /// Created on first use and then kept and reused: hiding does not dispose it.
        /// </summary>
        private RemoteConnecterForm remoteConnecterForm;

        /// <summary>
        /// With show false, the bar is hidden, its device name cleared and mute released; nothing
        /// happens if the bar was never created. With show true, the bar is created if needed,
        /// placed at the bottom-right of this form's screen, and sound is muted.
        /// </summary>
        public void ShowRemoteConnecter(bool show, string deviceName)
        {
            if (!show)
            {
                if (remoteConnecterForm != null)
                {
                    remoteConnecterForm.Hide();
                    remoteConnecterForm.ConnectedDevice = "";
                    SetRemotingVoiceMute(false);
                }
                return;
            }


            if (remoteConnecterForm == null)
            {
                remoteConnecterForm = new RemoteConnecterForm();
                // The disconnect request runs on a worker task so clicking the bar does not block
                // the UI thread.
                remoteConnecterForm.CloseClick += (RemoteConnecterForm a) =>
                {
                    BehaviorData.AddCount("click_stausBar_disconnect", 1);
                    Task.Factory.StartNew(() =>
                    {
                        RemoteServiceMgr.DisConnect();
                    });
                };
            }

            // A null or empty device name shows the localized "UnknownDevice" text instead.
            remoteConnecterForm.ConnectedDevice = !string.IsNullOrEmpty(deviceName) ? deviceName : LangEx.Get("UnknownDevice");
            Rectangle bounds = ScreenHelper.GetControlInsideScreenBounds(this, false);
            // Right-aligned with 10 scaled pixels of overhang: if bounds.Right is 1920, the width
            // is 300 and the scale is 1, Left is 1920 - 300 + 10 = 1630.
            remoteConnecterForm.Left = bounds.Right - remoteConnecterForm.Width + DpiHelper.GetScaledValue(10, ScaleXY.Y);
            // Sits 30 scaled pixels above the bottom: with bounds.Bottom 1040 and a height of 80,
            // Top is 1040 - 30 - 80 = 930.
            remoteConnecterForm.Top = bounds.Bottom - DpiHelper.GetScaledValue(30, ScaleXY.Y) - remoteConnecterForm.Height;
            BehaviorData.AddCount("expose_stausBar", 1);

            SetRemotingVoiceMute(true);
            remoteConnecterForm.Show();
        }

        /// <summary>
        /// Bound to RemoteServiceMgr.DisConnectHandle so mute is released even when the connection
        /// drops without the bar being hidden.
        /// </summary>
        private void OnDisConnectHandle()
        {
            SetRemotingVoiceMute(false);
        }

        /// <summary>
        /// The message toggles mute rather than setting it, so SetVoiceMuteFlag tracks the last
        /// state sent. Calling twice with true sends one toggle, and nothing is sent when
        /// PutVoiceMute is off.
        /// </summary>
        public void SetRemotingVoiceMute(bool flag)  //遥控过程静音
        {
            if (AppSettings.PutVoiceMute && AppSettings.SetVoiceMuteFlag != flag)
            {
                AppSettings.SetVoiceMuteFlag = flag;
                // 8 << 16 is 0x80000, which puts the mute command in the high word of lParam.
                Win32.SendMessageW(Handle, WM_APPCOMMAND, Handle, (IntPtr)(APPCOMMAND_VOLUME_MUTE << 16));
            }

        }


        /// <summary>
        /// Sets the update window options on CommUtilities.Updater before the check; any exception
        /// is logged and never reaches the caller.
        /// </summary>
        private void CheckUpdate(bool silent)
        {
            try
            {
                Zenvitor.CommUtilities.Updater.ModalWindow = false;
                Zenvitor.CommUtilities.Updater.TopMost = true;

                if (silent)
                {
                    Zenvitor.CommUtilities.Native.Updater.CheckSilent();
                }
                else
                {
                    Zenvitor.CommUtilities.Native.Updater.Check();
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error in checking update: {0}.", ex.Message);
            }
        }

        /// <summary>
        /// Styles the tray icon and menu at runtime; separators are skipped because only
        /// ToolStripMenuItem entries get the font, padding and fixed image size.
        /// </summary>
        private void LoadVisualStyles()
        {
            notifyIcon.Icon = ResMgr.Table.AppIcon;
            notifyIconMenu.Font = Fonts.Font12;
            notifyIconMenu.ImageScalingSize = DpiHelper.GetScaledSize(22, 22);
            notifyIconMenu.Renderer = new NotifyIconToolStripRender();

            var imgBuy = ResMgr.Table.MenuItemBuy;
            // The same image is used for both image slots of the purchase item.
            tsmiPurchase.SetImages(imgBuy, imgBuy);

            foreach (var item in notifyIconMenu.Items)
            {
                var menuItem = item as ToolStripMenuItem;
                if (menuItem != null)
                {
                    menuItem.Font = Fonts.Font12;
                    menuItem.Padding = ToolStripMenuItemEx.DefaultPaddingEx;
                    menuItem.ImageScaling = ToolStripItemImageScaling.None;
                }
            }
        }

        /// <summary>
        /// Also called once from OnLoad, so every tray label is set in the current language before
        /// the menu is first shown.
        /// </summary>
        private void OnLanguageChanged()
        {
            Text = App.Name;
            // The tray tooltip combines the app name with the current AirPlay server name.
            notifyIcon.Text = App.Name + " - " + AirPlayHelper.AirPlaySvrName;
            tsmiShowMainWin.Text = LangEx.Get("ShowMainWin");
            tsmiTopmost.Text = LangEx.Get("AlwaysOnTop");
            tsmiCheckUpdate.Text = LangEx.Get("CheckUpdate");
            tsmiPurchase.Text = LangEx.Get("OrderNow");
            tsmiRestart.Text = LangEx.Get("Restart");
            tsmiExit.Text = LangEx.Get("Exit");
        }

        /// <summary>
        /// Each setting name is handled on its own. Visual settings refresh resources and windows;
        /// render, frame-rate and decode settings are pushed to the running services. The quality
        /// values are only stored in UpdateQuatlityParam for other code to read.
        /// </summary>
        private void OnAppSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "UIStyle")
            {
                ResMgr.Refresh();
                // Resources are refreshed before the windows repaint, so the redraw picks up the
                // new style.
                foreach (MirrorForm mirrorForm in MirrorFormsMgr.FormList)
                {
                    mirrorForm.Refresh();
                }
            }
            else if (e.PropertyName == "RenderMode")
            {
                AirPlayServiceMgr.SetRenderMode();
                CloudServiceMgr.SetRenderMode();
                ChromecastServiceMgr.SetRenderMode();
            }
            else if (e.PropertyName == "HighFPS")
            {
                AirPlayServiceMgr.SetHighFPS();
                ChromecastServiceMgr.SetHighFPS();
            }
            else if (e.PropertyName == "H264DecodeHwMode")
            {
                AirPlayServiceMgr.SetAirPlayDecodeMode();
            }
            else if (e.PropertyName == "FrameColor")
            {
                AirPlayServiceMgr.SetWXAirplaySetShowJ420();
            }
            else if(e.PropertyName=="DirectRateMode")
            {
                // The Direct* settings apply only to the last device in MirrorControl.Devices and
                // are ignored while no device is connected.
                if (MirrorControl.Devices.Count > 0)
                {
                    DeviceInfo dev = MirrorControl.Devices.Last();
                    MirrorLib.SetRateMode(dev.ID, AppSettings.DirectRateMode);
                    // The setter only changes the stored value; SendVideoArges then sends the
                    // device's video parameters.
                    MirrorLib.SendVideoArges(dev.ID);
                }
            }
            else if (e.PropertyName == "DirectFrameInterval")
            {
                if (MirrorControl.Devices.Count > 0)
                {
                    DeviceInfo dev = MirrorControl.Devices.Last();
                    MirrorLib.SetFrameInterval(dev.ID, AppSettings.DirectFrameInterval);
                    MirrorLib.SendVideoArges(dev.ID);
                }
            }
            else if (e.PropertyName == "DirectDisplaySize")
            {
                if (MirrorControl.Devices.Count > 0)
                {
                    DeviceInfo dev = MirrorControl.Devices.Last();
                    MirrorLib.SetDisplaySize(dev.ID, AppSettings.DirectDisplaySize);
                    MirrorLib.SendVideoArges(dev.ID);
                }
            }
            else if (e.PropertyName == "DirectFrameRate")
            {
                if (MirrorControl.Devices.Count > 0)
                {
                    DeviceInfo dev = MirrorControl.Devices.Last();
                    // The frame rate and the DirectABitRate value are sent together in one call.
                    MirrorLib.SetFrameABitRate(dev.ID, AppSettings.DirectFrameRate,AppSettings.DirectABitRate);
                    MirrorLib.SendVideoArges(dev.ID);
                }
            }
            else if (e.PropertyName == "LightValue")
            {
                // Adds the key on first use and overwrites it after that, so each quality key
                // appears once with its latest value.
                if(!UpdateQuatlityParam.ContainsKey("LightValue"))
                {
                    UpdateQuatlityParam.Add("LightValue", AppSettings.LightValue);
                }
                else
                {
                    UpdateQuatlityParam["LightValue"] = AppSettings.LightValue;
                }
            }
            else if (e.PropertyName == "SaturationValue")
            {
                if (!UpdateQuatlityParam.ContainsKey("SaturationValue"))
                {
                    UpdateQuatlityParam.Add("SaturationValue", AppSettings.SaturationValue);
                }
                else
                {
                    UpdateQuatlityParam["SaturationValue"] = AppSettings.SaturationValue;
                }
            }
            else if (e.PropertyName == "ContrastValue")
            {
                if (!UpdateQuatlityParam.ContainsKey("ContrastValue"))
                {
                    UpdateQuatlityParam.Add("ContrastValue", AppSettings.ContrastValue);
                }
                else
                {
                    UpdateQuatlityParam["ContrastValue"] = AppSettings.ContrastValue;
                }
            }
        }

        /// <summary>
        /// retCode 0 means started, and the Bonjour observer is removed because no retry is needed.
        /// 1 starts the Bonjour handling, at most once per process. Any other code is shown on the
        /// iOS window, or saved in NeedServiceStartFailedNotify when no iOS window exists yet.
        /// </summary>
        private void OnAirPlayStartResult(int retCode)
        {
            if (retCode == 0)
            {
                AirPlayServiceMgr.NeedServiceStartFailedNotify = false;
                BonjourServiceMonitor.RemoveBonjourServiceRunningObersver(OnBonjourServiceRunningChangedAirPlay);
            }
            else
            {
                // Looked up before the branches because both the Bonjour path and the failure
                // notice need the existing iOS window, which may be null.
                var form = MirrorFormsMgr.GetExistMirrorForm(MirrorFormType.iOS);
                if (retCode == 1)
                {
                    if(!bonjourServiceNotRunningDealed)
                    {
                        bonjourServiceNotRunningDealed = true;
                        DealBonjourServiceErrorNotRunning(form);
                    }
                    // Returns even when the flag was already set, so a repeated code 1 produces no
                    // further notice.
                    return;
                }

                if (form == null)
                {
                    AirPlayServiceMgr.NeedServiceStartFailedNotify = true;
                }
                else
                {
                    // Shows the window before the content form reports the failure code.
                    this.SafeInvokeCallback(() =>
                    {
                        form.Show();
                        form.ContentForm?.NotifyServiceStartFailed(retCode);
                    });
                }
            }
        }

        /// <summary>
        /// Returns the render window of the form for this session, or 0 when there is none; the
        /// AirPlay service uses it as the parent window.
        /// </summary>
        private int OnAirPlayGetParentWindow(UInt64 id)
        {
            log.DebugFormat("AirPlay get parent window, {0}.", id);
            return (int)GetGetParentWindowHandle(id);
        }

        /// <summary>
        /// Allows four windows of any kind in total: with one open window the service may accept 3
        /// more devices, and with four or more it gets 0 or less.
        /// </summary>
        private int OnAirPlayGetMaxDevNum()
        {
            int n = MirrorFormsMgr.FormList.Length;
            return 4 - n; //airplay最大只允许一共4台设备同时投屏
        }

        /// <summary>
        /// Returns 1 when a mirror window already has this session id and 0 otherwise; unlike the
        /// Chromecast version it reads FormList on the calling thread.
        /// </summary>
        private int OnAirPlayCheckWindowExist(UInt64 id)
        {
            foreach (var item in MirrorFormsMgr.FormList)
            {
                if (item.FormSessionID == id)
                {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns 1 to accept and 0 to reject. A ref parameter cannot be captured in a lambda, so
        /// the struct is copied to css first. Disconnect reports go to an existing window only. A
        /// connect is accepted for a window that already exists; otherwise it is checked in turn
        /// for the window limit, fullscreen and iOS authorization before a new window is made.
        /// </summary>
        private int OnAirplayReportConnectInfo(ref ConnectStatusStruct connectStatusStruct, UInt64 id)
        {
            // Once ExitProgram has started, every report is rejected so no new window opens during
            // shutdown.
            if (Program.Exiting)
                return 0;

            log.DebugFormat("AirPlay report connection info: {0}, {1}, {2}.", connectStatusStruct.iConnectType, connectStatusStruct.eConnectStatus, id);

            int ret = 1;
            // Set inside the callback and acted on after it, so the trial prompt is raised apart
            // from the connection decision.
            var needWarnTrial = false;
            ConnectStatusStruct css = connectStatusStruct;
            this.SafeInvokeCallback(() =>
            {
                bool isConnect = AirPlayServiceMgr.ConnectStatusStructIsConnect(css);
                var form = MirrorFormsMgr.GetExistMirrorForm(id) as AppleMirrorForm;
                if (!isConnect)
                {
                    form?.ContentForm?.OnAirplayReportConnectInfo(css);
                    return;
                }

                bool authFailed = false;
                if (form != null)
                {
                    // An existing window for this session, for example after a reconnect, is shown
                    // again without any limit or license checks.
                    MirrorFormsMgr.ShowNewMirrorForm(form);
                    form.ContentForm?.OnAirplayReportConnectInfo(css);
                }
                else if (!MirrorFormsMgr.CanShowMore(out authFailed))
                {
                    if (authFailed)
                    {
                        log.InfoFormat("AirPlay connection rejected for auth failed, {0}.", id);
                        this.SafeInvokeCallback(new MethodInvoker(() =>
                        {
                            RegisterMgr.WarnTrial(this, -1);
                        }));
                    }
                    else
                    {
                        log.InfoFormat("AirPlay connection rejected for max, {0}.", id);
                    }
                    ret = 0;
                }
                else if (MirrorFormsMgr.AnyFullscreened)
                {
                    log.InfoFormat("AirPlay connection rejected for full screen, {0}.", id);
                    ret = 0;
                }
                else if (!RegisterMgr.CheckOperAuthoried(AuthoriedOper.MirroriOS))
                {
                    needWarnTrial = true;
                    log.InfoFormat("AirPlay connection rejected for trial, {0}.", id);
                    ret = 0;
                }
                else
                {
                    // The connection is counted as successful only when a new iOS window is
                    // actually created; if GetMirrorForm returns null, ret stays 1 but no window
                    // opens.
                    form = MirrorFormsMgr.GetMirrorForm(MirrorFormType.iOS, id) as AppleMirrorForm;
                    if (form != null)
                    {
                        BehaviorData.AddEvent("expose_phone_PCSuccess", new Dictionary<string, string>()
                            { { "device", "苹果" } });
                        MirrorFormsMgr.ShowNewMirrorForm(form);
                        form.ContentForm?.OnAirplayReportConnectInfo(css);
                    }
                }
            });

            if (needWarnTrial)
                this.SafeInvokeCallback(new MethodInvoker(() =>
                {
                    RegisterMgr.WarnTrial(this, -1);
                }));
            return ret;
        }

        /// <summary>
        /// Only forwards the layout change to an existing window for this session; an unknown id is
        /// ignored.
        /// </summary>
        private void OnAirplayReportWindowChange(WindowShowStruct wss, UInt64 id)
        {
            this.SafeInvokeCallback(() =>
            {
                var form = MirrorFormsMgr.GetExistMirrorForm(id) as AppleMirrorForm;
                form?.ContentForm?.OnAirplayReportWindowChange(wss);

            });
        }

        /// <summary>
        /// Same lookup as the AirPlay parent-window callback, without the log line; 0 when no
        /// window exists.
        /// </summary>
        private int OnAusGetHwnd(UInt64 id)
        {
            return (int)GetGetParentWindowHandle(id);
        }

        /// <summary>
        /// Unlike the AirPlay path, a state message for an unknown session creates and shows an iOS
        /// window before the code is forwarded.
        /// </summary>
        private void OnAusReportMsg(AusLib.STATE_CODE code, UInt64 id)
        {
            this.SafeInvokeCallback(() =>
            {
                var form = MirrorFormsMgr.GetExistMirrorForm(id);
                if (form == null)
                {
                    form = MirrorFormsMgr.GetMirrorForm(MirrorFormType.iOS, id) as AppleMirrorForm;
                    if (form != null)
                    {
                        MirrorFormsMgr.ShowNewMirrorForm(form);
                    }
                }
                form?.ContentForm?.OnAusMessage(code);
            });
        }

        /// <summary>
        /// Returns 0 for an even ViewRotate and 1 for an odd one, so ViewRotate 3 gives 1. It stays
        /// 0 when there is no window or content form for the session.
        /// </summary>
        private int OnAusWindowState(AusLib.WindowStatus winStatus, UInt64 id)
        {
            int status = 0;
            this.SafeInvokeCallback(() =>
            {
                var form = MirrorFormsMgr.GetExistMirrorForm(id) as AppleMirrorForm;
                if (form != null && form.ContentForm != null)
                {
                    form.ContentForm.OnAusWindowStateChange(winStatus);
                    status = (form.ContentForm.ViewRotate % 2) == 0 ? 0 : 1;
                }
            });

            return status;
        }

        #region Cloud 回调方法

        //接收拉取的流渲染出来的窗口句柄
        private IntPtr OnGetRenderWindowHandle(string sendType, string reviceType)
        {
            // Every cloud callback uses session id ulong.MaxValue - 3, so all cloud streams share
            // one window. A sendType of "ios" picks the iOS window type and any other value picks
            // Android, and PreferedPhone is updated to match.
            IntPtr renderWindow = IntPtr.Zero;
            this.SafeInvokeCallback(() =>
            {
                var type = sendType == "ios" ? MirrorFormType.iOS : MirrorFormType.Android;
                AppSettings.PreferedPhone = type == MirrorFormType.iOS ? 1 : 0;
                // An existing cloud window is reused whatever its type; a new one is created only
                // when none is open.
                var form = MirrorFormsMgr.GetExistMirrorForm(Constants.CLOUD_SESSION_ID);
                if (form == null)
                {
                    form = MirrorFormsMgr.GetMirrorForm(type, Constants.CLOUD_SESSION_ID);
                }

                if (form != null)
                {
                    renderWindow = form.RenderWindow;

                    form.Visible = true;
                    // Only for a "windows" sender whose receive type differs: the window is marked
                    // as cloud and set to minimize itself via StartAutoMinimize(2).
                    if (sendType == "windows" && reviceType != sendType)
                    {
                        form.Show();
                        form.IsCloud = true;
                        form.StartAutoMinimize(2);
                    }
                    MirrorFormsMgr.AutoLayout();
                    form.BringToFront();

                }
            });

            // IntPtr.Zero when no window could be created.
            return renderWindow;
        }

        //投屏开始
        private void OnMirrorShowHandle()
        {
            // Does nothing when the cloud window or its content form is missing.
            this.SafeInvokeCallback(() =>
            {
                var form = MirrorFormsMgr.GetExistMirrorForm(Constants.CLOUD_SESSION_ID);
                if(form!=null && form.ContentForm!=null)
                {
                    form.ContentForm.OnCloudShowMirroring();
                }
            });
        }

        //投屏停止
        private void OnMirrorHideHandle()
        {
            this.SafeInvokeCallback(() =>
            {
                var form = MirrorFormsMgr.GetExistMirrorForm(Constants.CLOUD_SESSION_ID);
                if (form != null && form.ContentForm != null)
                {
                    form.ContentForm.OnCloudHideMirroring();
                }
            });
        }

        //投屏宽高变化
        private IntPtr OnDisplayWindowHandle(int width, int height)
        {
            // Passes the new stream size to the cloud window and returns its render window, or
            // IntPtr.Zero when the window or content form is missing.
            IntPtr renderWindow = IntPtr.Zero;
            this.SafeInvokeCallback(() =>
            {
                var form = MirrorFormsMgr.GetExistMirrorForm(Constants.CLOUD_SESSION_ID);
                if (form != null && form.ContentForm != null)
                {
                    form.ContentForm.OnCloudWindowDisplay(width,height);
                    renderWindow = form.RenderWindow;
                }
            });
            return renderWindow;
        }

        /// <summary>
        /// 画面宽高变化
        /// </summary>
        /// <param name="width">画面宽度</param>
        /// <param name="height">画面高度</param>
        private void OnSizeChangedHandle(int width, int height)
        {
            // Same size forwarding as OnDisplayWindowHandle, but returns no handle.
            this.SafeInvokeCallback(() =>
            {
                var form = MirrorFormsMgr.GetExistMirrorForm(Constants.CLOUD_SESSION_ID);
                if (form != null && form.ContentForm != null)
                {
                    form.ContentForm.OnCloudWindowDisplay(width,height);
                }
            });
        }

        #endregion

        /// <summary>
        /// Same handling as OnAirPlayStartResult, and it shares the once-only Bonjour flag with it.
        /// Other failure codes are only saved for later when no Android window is open; an open
        /// Android window gets no notice.
        /// </summary>
        private void OnChromecastStartResult(int retCode)
        {
            // Phones on the web channel are told whether the cast receiver is up.
            WebServiceMgr.NotifyCastServerStarted(ChromecastServiceMgr.ChromecastRunning);
            if (retCode == 0)
            {
                ChromecastServiceMgr.NeedServiceStartFailedNotify = false;
                BonjourServiceMonitor.RemoveBonjourServiceRunningObersver(OnBonjourServiceRunningChangedChromecast);
            }
            else
            {
                var form = MirrorFormsMgr.GetExistMirrorForm(MirrorFormType.Android);
                if (retCode == 1)
                {
                    if (!bonjourServiceNotRunningDealed)
                    {
                        bonjourServiceNotRunningDealed = true;
                        DealBonjourServiceErrorNotRunning(form);
                    }
                    return;
                }
                if (form == null)
                {
                    ChromecastServiceMgr.NeedServiceStartFailedNotify = true;
                }
            }
        }

        /// <summary>
        /// Shared by the AirPlay, AUS, Chromecast and MirrorControl callbacks; returns the render
        /// window of the session's form, or IntPtr.Zero when none exists.
        /// </summary>
        private IntPtr GetGetParentWindowHandle(UInt64 id)
        {
            var form = MirrorFormsMgr.GetExistMirrorForm(id);
            if (form != null)
            {
                return form.RenderWindow;
            }
            return IntPtr.Zero;
        }

        private int OnChromecastGetParentWindow(UInt64 id)
        {
            log.InfoFormat("OnChromecastGetParentWindow() id={0}", id);
            return (int)GetGetParentWindowHandle(id);
        }

        /// <summary>
        /// Reads FormList on the UI thread and returns 1 when a window has this session id, 0
        /// otherwise.
        /// </summary>
        private int OnChromecastCheckWindowExist(UInt64 id)
        {
            bool exist = false;
            this.SafeInvokeCallback(() =>
            {
                foreach (var item in MirrorFormsMgr.FormList)
                {
                    if (item.FormSessionID == id)
                    {
                        exist = true;
                        // This return leaves only the lambda, which ends the loop at the first
                        // match.
                        return;
                    }
                }
            });
            if (!exist)
                return 0;
            return 1;
        }

        /// <summary>
        /// Same checks as the AirPlay report, minus the Exiting test and the license check for the
        /// device type; returns 1 to accept and 0 to reject. Here the trial warning is posted with
        /// BeginInvoke.
        /// </summary>
        private int OnChromecastReportConnectInfo(ref ConnectStatusStruct connectStatusStruct, UInt64 id)
        {

            int ret = 1;
            ConnectStatusStruct css = connectStatusStruct;
            this.SafeInvokeCallback(() =>
            {
                bool isConnect = ChromecastServiceMgr.ConnectStatusStructIsConnect(css);
                var form = MirrorFormsMgr.GetExistMirrorForm(id) as AndroidMirrorForm;
                if (!isConnect)
                {
                    form?.ContentForm?.OnChromecastReportConnectInfo(css);
                    return;
                }

                bool authFailed = false;
                if (form != null)
                {
                    MirrorFormsMgr.ShowNewMirrorForm(form);
                    form.ContentForm?.OnChromecastReportConnectInfo(css);
                }
                else if (!MirrorFormsMgr.CanShowMore(out authFailed))
                {
                    if (authFailed)
                    {
                        log.InfoFormat("AirPlay connection rejected for auth failed, {0}.", id);
                        this.SafeBeginInvokeCallback(new MethodInvoker(() =>
                        {
                            RegisterMgr.WarnTrial(this, -1);
                        }));
                    }
                    else
                    {
                        log.InfoFormat("Chromecast connection rejected for max, {0}.", id);
                    }
                    ret = 0;
                }
                else if (MirrorFormsMgr.AnyFullscreened)
                {
                    log.InfoFormat("AirPlay connection rejected for full screen, {0}.", id);
                    ret = 0;
                }
                else
                {
                    form = MirrorFormsMgr.GetMirrorForm(MirrorFormType.Android, id) as AndroidMirrorForm;
                    if (form != null)
                    {
                        MirrorFormsMgr.ShowNewMirrorForm(form);
                        form.ContentForm?.OnChromecastReportConnectInfo(css);
                    }
                }
            });
            return ret;

        }

        /// <summary>
        /// Posted rather than invoked, so the Chromecast thread does not wait for the window to
        /// update.
        /// </summary>
        private void OnChromecastReportWindowChange(WindowShowStruct wss, UInt64 id)
        {
            this.SafeBeginInvokeCallback(() =>
            {
                var form = MirrorFormsMgr.GetExistMirrorForm(id) as AndroidMirrorForm;
                form?.ContentForm?.OnChromecastReportWindowChange(wss);

            });
        }

        /// <summary>
        /// Fullscreen is tested first, so no trial warning is shown while a window is fullscreen;
        /// the warning only appears when CanShowMore fails because of the license.
        /// </summary>
        private bool OnWebMiraNewCastAllowed()
        {
            if (MirrorFormsMgr.AnyFullscreened)
            {
                return false;
            }

            bool authFailed = false;
            if (!MirrorFormsMgr.CanShowMore(out authFailed))
            {
                if (authFailed)
                {
                    this.SafeBeginInvokeCallback(() =>
                    {
                        RegisterMgr.WarnTrial(this, -1);
                    });
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the "Opened" message with data opens a window, one Android window per WebMira
        /// session id; all other messages are ignored here.
        /// </summary>
        private void OnWebMiraMessage(string message, WebMiraData wmd)
        {
            if (message == "Opened" && wmd != null)
            {
                this.SafeInvokeCallback(() =>
                {
                    var form = MirrorFormsMgr.GetMirrorForm(MirrorFormType.Android, wmd.SessionID) as AndroidMirrorForm;
                    if (form != null)
                    {
                        BehaviorData.AddEvent("expose_phone_PCSuccess", new Dictionary<string, string>()
                            { { "device", "安卓" } });
                        MirrorFormsMgr.ShowNewMirrorForm(form);
                        // The WebMira session data is handed to the window after it is shown.
                        form.SetContentWebMiraData(wmd);
                        // Only writes a log line when H.265 decoding is in use.
                        if (H265DecoderWrapper.UseH265)
                        {
                            log.Info("Start H265DecoderWrapper Service Complated");
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Answers a phone's request to mirror to this PC. A cancel removes the pending session for
        /// that channel. Over the window limit it refuses; with confirmation off it allows at once;
        /// otherwise it opens a wait session so the user can decide.
        /// </summary>
        private void OnWebRequestMirrorToPc(string deviceName, string channelIpPort, bool cancelled)
        {
            if (cancelled)
            {
                this.SafeInvokeCallback(() =>
                {
                    MirrorFormsMgr.CancelWaitSession(channelIpPort, "Amcast");
                });
                return;
            }

            bool authFailed = false;
            // authFailed is not read here, so a license refusal and a full screen get the same
            // refuse message.
            if (!MirrorFormsMgr.CanShowMore(out authFailed))
            {
                WebServiceMgr.SendChannelMessage(channelIpPort, "RefuseMorethenMirrorToPc");
                return;
            }

            if (!AppSettings.MirrorToPcConfirm)
            {
                WebServiceMgr.SendChannelMessage(channelIpPort, "AllowMirrorToPc");
                return;
            }

            this.SafeInvokeCallback(() =>
            {
                MirrorFormsMgr.StartWaitSeesion(deviceName, channelIpPort, "Amcast");
            });
        }

        /// <summary>
        /// Same flow as OnWebRequestMirrorToPc for mirroring this PC to a phone, gated by
        /// RemoteServiceMgr.CanConnect and MirrorToPhoneConfirm, with sessions tagged "AndroidVnc".
        /// </summary>
        private void OnWebRequestMirrorToPhone(string deviceName, string channelIpPort, bool cancelled)
        {
            if (cancelled)
            {
                this.SafeInvokeCallback(() =>
                {
                    MirrorFormsMgr.CancelWaitSession(channelIpPort, "AndroidVnc");
                });
                return;
            }

            if (!RemoteServiceMgr.CanConnect)
            {
                WebServiceMgr.SendChannelMessage(channelIpPort, "RefuseMirrorToPhone");
                return;
            }

            if (!AppSettings.MirrorToPhoneConfirm)
            {
                WebServiceMgr.SendChannelMessage(channelIpPort, "AllowMirrorToPhone");
                return;
            }

            this.SafeInvokeCallback(() =>
            {
                MirrorFormsMgr.StartWaitSeesion(deviceName, channelIpPort, "AndroidVnc");
            });
        }

        /// <summary>
        /// On disconnect the presentation window goes back to a normal window: it is closed unless
        /// it is the only window, so one window always stays open. Connect type 2 opens an iOS
        /// window, type 3 an Android one, and other types are ignored.
        /// </summary>
        private void OnWebPPTConnectStateChanged(bool connected, int type)
        {
            this.SafeInvokeCallback(() =>
            {
                if (!connected)
                {
                    var form = MirrorFormsMgr.GetPPTMirrorForm();
                    if (form != null)
                    {
                        form.IsPPT = false;

                        if (!MirrorFormsMgr.IsTheOnlyForm(form))
                        {
                            form.DoClose();
                        }
                        else
                        {
                            MirrorFormsMgr.ResetToFreeForm(form);
                            form.WindowState = FormWindowState.Normal;
                            form.Activate();
                        }
                    }
                }
                else if (type == 2 || type == 3) //connect
                {
                    // Session id ulong.MaxValue - 2 is the one shared presentation window.
                    var form = MirrorFormsMgr.GetMirrorForm(type == 2 ? MirrorFormType.iOS : MirrorFormType.Android,
                        Constants.PPT_SESSION_ID);
                    if (form != null)
                    {
                        form.Show();
                        form.IsPPT = true;
                        MirrorFormsMgr.AutoLayout();
                        form.BringToFront();
                    }
                }
            });
        }

        /// <summary>
        /// Each service gets its delegates and events before its StartService call, so early
        /// callbacks find handlers. AirPlay starts only when enabled in settings; the other
        /// services always start.
        /// </summary>
        private void StartServices()
        {
            ADBHelper.KillAdbProcess();  //启动的消除adb进程，提高响应速度

            AirPlayServiceMgr.AirPlayGetParentWindow = OnAirPlayGetParentWindow;
            AirPlayServiceMgr.AirplayReportConnectInfo = OnAirplayReportConnectInfo;
            AirPlayServiceMgr.AirPlayGetMaxDevNum = OnAirPlayGetMaxDevNum;
            AirPlayServiceMgr.AirPlayCheckWindowExist = OnAirPlayCheckWindowExist;

            AirPlayServiceMgr.AirPlayStartResult += OnAirPlayStartResult;
            AirPlayServiceMgr.AirplayReportWindowChange += OnAirplayReportWindowChange;
            if (AppSettings.AirplayEnabled)
                AirPlayServiceMgr.StartService();

            // Init must come before the handlers are set and the service started.
            AusServiceMgr.InitAusService();
            AusServiceMgr.AusGetHwnd = OnAusGetHwnd;
            AusServiceMgr.WindowStateEventHandle += OnAusWindowState;
            AusServiceMgr.ReportMsgEventHandle += OnAusReportMsg;
            AusServiceMgr.StartAusService();

            ChromecastServiceMgr.ChromecastGetParentWindow = OnChromecastGetParentWindow;
            ChromecastServiceMgr.ChromecastReportConnectInfo = OnChromecastReportConnectInfo;
            ChromecastServiceMgr.ChromecastCheckWindowExist = OnChromecastCheckWindowExist;

            ChromecastServiceMgr.ChromecastStartResult += OnChromecastStartResult;
            ChromecastServiceMgr.ChromecastReportWindowChange += OnChromecastReportWindowChange;
            ChromecastServiceMgr.StartService();

            // MirrorControl is initialized before its delegates are set; its recast, data and
            // video events go straight to WebServiceMgr handlers.
            MirrorControl.Initialize();
            MirrorControl.GetScreenStatus = OnMirrorControlGetScreenStatus;
            MirrorControl.GetScreenRotation = OnMirrorControlGetScreenRotation;
            MirrorControl.DeviceCanBeIngored = OnMirrorControlDeviceCanBeIngored;
            MirrorControl.SetMousePoint = OnMirrorControlSetMousePoint;
            MirrorControl.DevicesChanged += OnMirrorControlDeviceChanged;
            MirrorControl.GetWindowsHandle += OnGetWindowsHandle;
            MirrorControl.GetNotifyWinSizeHandle += OnGetNotifyWinSizeHandle;
            MirrorControl.GetConnectStatusHandle += OnGetConnectStatusHandle;
            MirrorControl.GetRecastRequestHandle += WebServiceMgr.MirrorControl_GetRecastRequestHandle;
            MirrorControl.GetKaWanMiraDataHandle += WebServiceMgr.MirrorControl_GetKaWanMiraDataHandle;
            MirrorControl.GetMsgAndroidVideoHandle += WebServiceMgr.MirrorControl_GetMsgAndroidVideoHandle;

            WebServiceMgr.WebMiraNewCastAllowed = OnWebMiraNewCastAllowed;
            WebServiceMgr.WebMiraMessage += OnWebMiraMessage;
            WebServiceMgr.PPTConnectStateChanged += OnWebPPTConnectStateChanged;
            WebServiceMgr.RequestMirrorToPc += OnWebRequestMirrorToPc;
            WebServiceMgr.RequestMirrorToPhone += OnWebRequestMirrorToPhone;
            WebServiceMgr.StartService();

            RemoteServiceMgr.InitService();
            RemoteServiceMgr.DeviceConnect += OnRemoteDeviceConnect;
            RemoteServiceMgr.DrawStatus += OnRemoteDrawStatus;
            RemoteServiceMgr.DrawData += OnRemoteDrawData;
            RemoteServiceMgr.DrawUndoRedo += OnRemoteDrawUndoRedo;

            RemoteServiceMgr.AuthCallback = OnRemoteAuthCallback;
            RemoteServiceMgr.DisConnectHandle += OnDisConnectHandle;
            RemoteServiceMgr.StartService();

            CloudServiceMgr.GetRenderWindowHandle += OnGetRenderWindowHandle;
            CloudServiceMgr.MirrorShowHandle += OnMirrorShowHandle;
            CloudServiceMgr.WXAgoraDisplayWindowHandle += OnDisplayWindowHandle;
            CloudServiceMgr.MirrorHideHandle += OnMirrorHideHandle;
            CloudServiceMgr.WXAgoraSizeChangedHandle += OnSizeChangedHandle;

            // Started on a worker task so the UI thread does not wait for it.
            Task.Factory.StartNew(() => { WebQR.StartService(); });

            DlnaServiceMgr.InitDlnaService();
            DlnaServiceMgr.DlnaGetParentWindowHandle += OnDlanGetParentWindowHandle;
            DlnaServiceMgr.DlnaOnPlayStatusHandle += OnDlanOnPlayStatusHandle;
            DlnaServiceMgr.StartDlnaService();

            RecordEnv.InitRecorderAsyc();

            // Applies the saved brightness, contrast and saturation to the renderer once all
            // services are up.
            SetWXMediaParams();
        }

        /// <summary>
        /// Each service stops on its own task so closing the form does not wait for native
        /// shutdowns. Delegates are set to null and events removed before each stop call, so late
        /// callbacks do not reach this closing form.
        /// </summary>
        private void StopServices()
        {
            Task.Factory.StartNew(() =>
            {
                MirrorControl.DevicesChanged -= OnMirrorControlDeviceChanged;
                MirrorControl.GetWindowsHandle -= OnGetWindowsHandle;
                MirrorControl.GetNotifyWinSizeHandle -= OnGetNotifyWinSizeHandle;
                MirrorControl.GetConnectStatusHandle -= OnGetConnectStatusHandle;
                MirrorControl.UnInitialize();
            });

            Task.Factory.StartNew(() =>
            {
                WebServiceMgr.WebMiraNewCastAllowed = null;
                WebServiceMgr.WebMiraMessage -= OnWebMiraMessage;
                WebServiceMgr.RequestMirrorToPc -= OnWebRequestMirrorToPc;
                WebServiceMgr.RequestMirrorToPhone -= OnWebRequestMirrorToPhone;
                WebServiceMgr.PPTConnectStateChanged -= OnWebPPTConnectStateChanged;
                WebServiceMgr.StopService();
            });

            Task.Factory.StartNew(() =>
            {
                ChromecastServiceMgr.ChromecastGetParentWindow = null;
                ChromecastServiceMgr.ChromecastReportConnectInfo = null;
                ChromecastServiceMgr.ChromecastCheckWindowExist = null;

                ChromecastServiceMgr.ChromecastReportWindowChange -= OnChromecastReportWindowChange;
                ChromecastServiceMgr.ChromecastStartResult -= OnChromecastStartResult;
                ChromecastServiceMgr.StopService();
            });

            Task.Factory.StartNew(() =>
            {
                AirPlayServiceMgr.AirPlayGetParentWindow = null;
                AirPlayServiceMgr.AirplayReportConnectInfo = null;
                AirPlayServiceMgr.AirPlayGetMaxDevNum = null;
                AirPlayServiceMgr.AirPlayCheckWindowExist = null;

                AirPlayServiceMgr.AirPlayStartResult -= OnAirPlayStartResult;
                AirPlayServiceMgr.AirplayReportWindowChange -= OnAirplayReportWindowChange;
                AirPlayServiceMgr.StopService();
            });
            Task.Factory.StartNew(() =>
            {
                AusServiceMgr.AusGetHwnd = null;
                AusServiceMgr.ReportMsgEventHandle -= OnAusReportMsg;
                AusServiceMgr.WindowStateEventHandle -= OnAusWindowState;
                AusServiceMgr.StopAusService();
            });

            // These two stops run on the calling thread: a WPF window closes only on its own thread.
            WebQR.StopService();
            remoteDrawWin?.Close();

            Task.Factory.StartNew(() =>
            {
                RemoteServiceMgr.DeviceConnect -= OnRemoteDeviceConnect;
                RemoteServiceMgr.DrawStatus -= OnRemoteDrawStatus;
                RemoteServiceMgr.DrawData -= OnRemoteDrawData;
                RemoteServiceMgr.DrawUndoRedo -= OnRemoteDrawUndoRedo;

                RemoteServiceMgr.DisConnect();

                #region Comm64服务Stop后投屏服务Stop
                // A nested task waits 500 ms after DisConnect before StopService, giving the
                // disconnect time to finish.
                Task.Factory.StartNew(() =>
                {
                    Thread.Sleep(500);
                    //RemoteServiceMgr.DisConnect 要放这个stopservice之前，因为这里投屏service会停掉comm64
                    //导致RemoteServiceMgr.DisConnect无法完成 关闭这个界面
                    RemoteServiceMgr.StopService();
                });
                #endregion
            });

            #region Cloud服务Stop
            //投屏流关闭
            Task.Factory.StartNew(() =>
            {
                CloudServiceMgr.GetRenderWindowHandle -= OnGetRenderWindowHandle;
                CloudServiceMgr.MirrorShowHandle -= OnMirrorShowHandle;
                CloudServiceMgr.WXAgoraDisplayWindowHandle -= OnDisplayWindowHandle;
                CloudServiceMgr.MirrorHideHandle -= OnMirrorHideHandle;
                CloudServiceMgr.WXAgoraSizeChangedHandle -= OnSizeChangedHandle;
                CloudServiceMgr.WXAgoraLeaveChannel();
                CloudServiceMgr.WXSocketClientDestory();
                CloudServiceMgr.WXAgoraClientDestory();
                CloudServiceMgr.ScreenShotFinish();
            });
            #endregion
            Task.Factory.StartNew(() =>
            {
                DlnaServiceMgr.DlnaGetParentWindowHandle -= OnDlanGetParentWindowHandle;
                DlnaServiceMgr.DlnaOnPlayStatusHandle -= OnDlanOnPlayStatusHandle;
                DlnaServiceMgr.StopDlnaService();
                DlnaServiceMgr.UnInitDlnaService();
            });
        }

        /// <summary>
        /// Settings are stored on a 0 to 100 scale centred on 50, so each is shifted before use:
        /// LightValue 50 sends 0, 80 sends 30 and 20 sends -30. Index 0 takes brightness, 1
        /// contrast and 2 saturation.
        /// </summary>
        private void SetWXMediaParams()
        {
            MirrorLib.WXVideoRenderSetLut(0, AppSettings.LightValue - 50);
            MirrorLib.WXVideoRenderSetLut(1, AppSettings.ContrastValue - 50);
            MirrorLib.WXVideoRenderSetLut(2, AppSettings.SaturationValue - 50);
        }

        /// <summary>
        /// With a hotspot running, the user is asked first and only Yes stops it, with the third
        /// argument true. Otherwise StopHotspot is still called with the third argument false.
        /// </summary>
        private void StopWiFiHotspotOrNot()
        {
            if (WiFiHotspotHelper.IsHotspotStarted)
            {
                var confirmForm = new StopWiFiHotspotConfirmForm();
                if (confirmForm.ShowDialog() == DialogResult.Yes)
                {
                    WiFiHotspotHelper.StopHotspot(true, true, true);
                }
            }
            else
            {
                WiFiHotspotHelper.StopHotspot(true, true, false);
            }
        }

        /// <summary>
        /// When the last device leaves, the shared window returns to its connect panel if it is the
        /// only window, and closes otherwise. A new device opens or reuses that window. A removal
        /// with devices still left only refreshes the Android window.
        /// </summary>
        private void OnMirrorControlDeviceChanged(string deviceID, string deviceIP, bool add)
        {
            log.InfoFormat("OnMirrorControlDeviceChanged DeviceID={0} isAdd={1}", deviceID, add);
            this.SafeInvokeCallback(() =>
            {
                if (MirrorControl.DeviceCount == 0)
                {
                    var form = MirrorFormsMgr.GetExistMirrorForm(ulong.MaxValue);
                    if (form != null)
                    {
                        if (MirrorFormsMgr.IsTheOnlyForm(form))
                        {
                            form.ContentForm?.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 1, 0);
                            return;
                        }

                        form.DoClose();
                    }
                }
                else
                {
                    if (add)
                    {
                        // Session ulong.MaxValue means every MirrorControl device shares this one
                        // Android window.
                        var form = MirrorFormsMgr.GetMirrorForm(MirrorFormType.Android, ulong.MaxValue);
                        form.Show();
                        MirrorFormsMgr.AutoLayout();
                        form?.ContentForm?.OnMirrorControlDeviceChanged();
                    }
                    else if (!add && MirrorControl.DeviceCount > 0)
                    {
                        log.InfoFormat("Remove Device and Refresh DeviceChanged()");
                        MirrorFormsMgr.GetExistMirrorForm(MirrorFormType.Android)?.ContentForm?.OnMirrorControlDeviceChanged();
                    }
                }
            });
        }

        /// <summary>
        /// The first Android content form that recognises the device gives the answer; with no
        /// match the device is treated as PORTRAIT.
        /// </summary>
        private WindowShowStatus OnMirrorControlGetScreenStatus(string deviceID)
        {
            WindowShowStatus winStatus;
            foreach (var form in MirrorFormsMgr.FormList)
            {
                var amf = form.ContentForm as AndroidMirrorContentForm;
                if (amf != null && amf.OnMirrorControlGetScreenStatus(deviceID, out winStatus))
                {
                    return winStatus;
                }
            }
            return WindowShowStatus.PORTRAIT;
        }

        /// <summary>
        /// Same search as the screen-status callback; with no match the rotation is ROTATION_0.
        /// </summary>
        private WindowScreenRotation OnMirrorControlGetScreenRotation(string deviceID)
        {
            WindowScreenRotation winRotation;
            foreach (var form in MirrorFormsMgr.FormList)
            {
                var amf = form.ContentForm as AndroidMirrorContentForm;
                if (amf != null && amf.OnMirrorControlGetScreenRotation(deviceID, out winRotation))
                {
                    return winRotation;
                }
            }
            return WindowScreenRotation.ROTATION_0;
        }

        /// <summary>
        /// Returns true for a null entry, or when WebServiceMgr already has a connection from the
        /// device's IP. Returns false only for a device with no such connection.
        /// </summary>
        private bool OnMirrorControlDeviceCanBeIngored(NativeDeviceInfo ndi)
        {
            if (ndi != null)
            {
                if (!WebServiceMgr.ConnectionExists(ndi.DeviceIP))
                    return false;

                log.InfoFormat("IP {0} already connected by websocket, will not usb.", ndi.DeviceIP);
            }

            return true;
        }

        /// <summary>
        /// Stops at the first Android content form that accepts the value for this device.
        /// </summary>
        private void OnMirrorControlSetMousePoint(int value, string deviceID)
        {
            foreach (var form in MirrorFormsMgr.FormList)
            {
                var amf = form.ContentForm as AndroidMirrorContentForm;
                if (amf != null && amf.OnMirrorControlSetMousePoint(deviceID, value))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Every device gets the render window of the shared ulong.MaxValue form whatever its
        /// deviceID, and 0 when that window does not exist.
        /// </summary>
        private int OnGetWindowsHandle(string deviceID)
        {
            ulong uId = 100001;
            int ret = (int)GetGetParentWindowHandle(ulong.MaxValue);
            log.InfoFormat("MirrorControl OnGetWindowsHandle() DeviceID={0} UId={1}", deviceID, uId);
            return ret;
        }

        /// <summary>
        /// Shows the shared window and passes it the device's screen size; nothing happens if the
        /// window is gone.
        /// </summary>
        private void OnGetNotifyWinSizeHandle(string deviceID, int width, int height)
        {
            this.SafeInvokeCallback(() =>
            {
                var form = MirrorFormsMgr.GetExistMirrorForm(ulong.MaxValue) as AndroidMirrorForm;
                if (form != null)
                {
                    MirrorFormsMgr.ShowNewMirrorForm(form);
                    log.InfoFormat("MirrorControl OnGetNotifyWinSizeHandle() DeviceID={0} Width={1} Height={2}", deviceID, width, height);
                    form.ContentForm.SetMirrorScreenSize(deviceID, width, height);
                }
            });
        }

        private void OnGetConnectStatusHandle(string deviceID, int status)
        {
        }

        /// <summary>
        /// Both observers are registered before the start attempt, so AirPlay and Chromecast
        /// restart when Bonjour comes up either way. A service started automatically needs no
        /// message; otherwise the failure form is shown, owned by notifyFrom or by this form when
        /// that is null.
        /// </summary>
        private void DealBonjourServiceErrorNotRunning(Form notifyFrom)
        {
            // 监控发生变化事件
            BonjourServiceMonitor.AddBonjourServiceRunningObersver(OnBonjourServiceRunningChangedAirPlay);
            // Both start-result handlers remove their own observer on success, so a later Bonjour
            // change does not restart a service that is already running.
            BonjourServiceMonitor.AddBonjourServiceRunningObersver(OnBonjourServiceRunningChangedChromecast);

            // 服务已经安装且当前进程以管理员权限运行，尝试启动服务
            if (ServiceHelper.HasService("Bonjour Service") && ServiceHelper.IsAdministratorRun())
            {
                // The automatic start needs both the service installed and the process running as
                // administrator; otherwise it goes straight to the failure message.
                log.Info("Bonjour service installed and is adminstator, trying start it autoly...");

                string err;
                if (ServiceHelper.StartService("Bonjour Service", out err))
                {
                    log.Info("Bonjour service stated, trying start airplay...");
                    return;
                }

                log.ErrorFormat("Failed to start Bonjour service: {0}.", err);
            }

            this.SafeInvokeCallback(() =>
            {
                ServiceStartFailedForm.Show(notifyFrom ?? this, ServiceStartFailedForm.FailureReason.AppleServiceNotRunning);
            });
        }

        /// <summary>
        /// Runs on every change of Bonjour state but only acts once the monitor reports it running.
        /// </summary>
        private void OnBonjourServiceRunningChangedAirPlay(object sender, EventArgs args)
        {
            if (BonjourServiceMonitor.BonjourServiceRunning)
            {
                log.Info("Trying to restart airplay for bojour service changed to running...");
                AirPlayServiceMgr.StartService();
            }
        }

        private void OnBonjourServiceRunningChangedChromecast(object sender, EventArgs args)
        {
            if (BonjourServiceMonitor.BonjourServiceRunning)
            {
                log.Info("Trying to restart chromecast for bojour service changed to running...");
                ChromecastServiceMgr.StartService();
            }
        }

        /// <summary>
        /// On disconnect the bar is hidden, the drawing overlay closed, and the remote window
        /// reset: closed unless it is the only window. Connect type 2 opens an iOS window and type
        /// 3 an Android one on session ulong.MaxValue - 1; other types only update the bar.
        /// </summary>
        private void OnRemoteDeviceConnect(bool connected, int type, string deviceName)
        {
            this.SafeInvokeCallback(() =>
            {
                ShowRemoteConnecter(connected, deviceName);

                if (!connected)
                {
                    // Called on the UI thread; OnRemoteDrawStatus queues its own callback to close
                    // the overlay.
                    OnRemoteDrawStatus(0);
                    var form = MirrorFormsMgr.GetRemoteMirrorForm();
                    if (form != null)
                    {
                        form.IsRemote = false;

                        if (!MirrorFormsMgr.IsTheOnlyForm(form))
                        {
                            form.DoClose();
                        }
                        else
                        {
                            MirrorFormsMgr.ResetToFreeForm(form);
                            form.WindowState = FormWindowState.Normal;
                            form.Activate();
                        }
                    }
                }
                else if (type == 2 || type == 3) //connect
                {
                    var form = MirrorFormsMgr.GetMirrorForm(type == 2 ? MirrorFormType.iOS : MirrorFormType.Android,
                        Constants.REMOTE_SESSION_ID);
                    if (form != null)
                    {
                        form.Show();
                        form.IsRemote = true;
                        form.StartAutoMinimize(2);
                        MirrorFormsMgr.AutoLayout();
                        form.BringToFront();
                    }
                }
            });
        }

        /// <summary>
        /// Status 1 opens the overlay, created if needed, in Draw mode; 0 closes it; other values
        /// are ignored.
        /// </summary>
        private void OnRemoteDrawStatus(int status)
        {
            this.SafeInvokeCallback(() =>
            {
                if (status == 1)
                {
                    if (remoteDrawWin == null)
                    {
                        remoteDrawWin = new RecEditWindow();
                        // Clearing the field on close makes the next status 1 create a new window
                        // instead of showing a closed one.
                        remoteDrawWin.Closed += (o, e) =>
                        {
                            remoteDrawWin = null;
                        };
                    }

                    remoteDrawWin.Show();
                    remoteDrawWin.EditMode = EditMode.Draw;
                }
                else if (status == 0)
                {
                    remoteDrawWin?.Close();
                }
            });
        }

        /// <summary>
        /// Points arrive in physical pixels and are divided by the DPI factor: with a factor of
        /// 1.5, x = 300 becomes 200. mouseEvent 0 sets the pen and starts a stroke, 2 extends it
        /// and 4 ends it; other values and a missing overlay are ignored.
        /// </summary>
        private void OnRemoteDrawData(RemoteDrawData data)
        {
            lock (drawMutex)
            {
                this.SafeInvokeCallback(() =>
                {
                    if (DpiHelper.Scaled)
                    {
                        data.x /= DpiHelper.DpiScaleFactorX;
                        data.y /= DpiHelper.DpiScaleFactorY;
                    }

                    if (data.mouseEvent == 0)
                    {
                        EditConfig.SetColorWidth(data.ColorValue, data.size);
                        remoteDrawWin?.BeginDrawElement(data.x, data.y);
                    }
                    else if (data.mouseEvent == 2)
                    {
                        remoteDrawWin?.DrawingElement(data.x, data.y);
                    }
                    else if (data.mouseEvent == 4)
                    {
                        remoteDrawWin?.EndDrawElement(data.x, data.y);
                    }
                });
            }
        }

        /// <summary>
        /// Uses the same lock as the draw data; does nothing when no overlay is open.
        /// </summary>
        private void OnRemoteDrawUndoRedo(bool isUndo)
        {
            lock (drawMutex)
            {
                this.SafeInvokeCallback(() =>
                {
                    if (isUndo)
                    {
                        remoteDrawWin?.Undo();
                    }
                    else
                    {
                        remoteDrawWin?.Redo();
                    }
                });
            }
        }

        /// <summary>
        /// Returns 0 to refuse, 1 to allow at once, and -1 when the answer waits on a user
        /// confirmation session tagged "AppleVnc".
        /// </summary>
        private int OnRemoteAuthCallback(string deviceName, string deviceId)
        {
            if (!RemoteServiceMgr.CanConnect)
            {
                return 0;
            }

            if (!AppSettings.MirrorToPhoneConfirm)
            {
                return 1;
            }

            this.SafeInvokeCallback(() =>
            {
                MirrorFormsMgr.StartWaitSeesion(deviceName, deviceId, "AppleVnc");
            });

            return -1;
        }

        /// <summary>
        /// Repeats the ShowHardwareAds check because the caller may differ. Then it requires a
        /// non-activated account, Simplified Chinese, and the current time inside a fixed window.
        /// It waits 5 seconds on a worker task before the tip is posted to the UI thread.
        /// </summary>
        private void ShowSolicitNameTip()
        {
            if (!AppSettings.ShowHardwareAds)
                return;

            if (Account.IsActived)
                return;

            if (AppSettings.Language != "ChineseSimplified")
                return;

            DateTime now = DateTime.Now;
            if (now < new DateTime(2019, 7, 29) || now > new DateTime(2019, 8, 12, 23, 59, 59))
                return;

            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(5000);

                this.SafeBeginInvokeCallback(() =>
                {
                    var area = ScreenHelper.GetControlInsideScreenWorkingArea(this);
                    var form = new HardwareAdsForm();
                    // Placed flush with the bottom-right corner of the working area of this form's
                    // screen.
                    form.Left = area.Right - form.Width;
                    form.Top = area.Bottom - form.Height;
                    form.Show();
                });
            });
        }

        /// <summary>
        /// Returns the render window of the open DLNA form, or 0 when none is open.
        /// </summary>
        private int OnDlanGetParentWindowHandle(UInt64 uid)
        {
            if (dlnaConnecterForm != null)
            {
                return (int)dlnaConnecterForm.RenderWindowHandle;
            }
            return 0;
        }

        /// <summary>
        /// isplay 0 closes the DLNA form with IsCancelDisconnect off. 1 opens the form when none
        /// exists and otherwise refreshes the total time. Any other value goes to
        /// UpdatePlayerStatus.
        /// </summary>
        private void OnDlanOnPlayStatusHandle(int isplay, UInt64 uid)
        {
            if (isplay == 0)
            {
                this.SafeInvokeCallback(() =>
                    {
                        if (dlnaConnecterForm != null)
                        {
                            dlnaConnecterForm.IsCancelDisconnect = false;
                            dlnaConnecterForm.Close();
                        }
                    });
            }
            else if (isplay == 1)
            {
                if (dlnaConnecterForm == null)
                {
                    this.SafeInvokeCallback(() =>
                    {
                        // All mirror windows are minimized before the DLNA player opens.
                        foreach (var i in MirrorFormsMgr.FormList)
                        {
                            i.WindowState = FormWindowState.Minimized;
                        }

                        try
                        {
                            dlnaConnecterForm = new DLNAConnecterForm();

                            // Set to true while the form is open and to false only on the close
                            // path for isplay 0.
                            dlnaConnecterForm.IsCancelDisconnect = true;
                            dlnaConnecterForm.FormClosed += (s, e) =>
                            {
                                dlnaConnecterForm = null;
                            };

                            Rectangle bounds = ScreenHelper.GetControlInsideScreenBounds(this, false);
                            // Centred on this form's screen: with bounds.Left 0, a width of 1920
                            // and a form width of 600, Left is (1920 - 600) / 2 = 660.
                            dlnaConnecterForm.Left = bounds.Left + (bounds.Width - dlnaConnecterForm.Width) / 2;
                            dlnaConnecterForm.Top = bounds.Top + (bounds.Height - dlnaConnecterForm.Height) / 2;
                            BehaviorData.AddCount("expose_phoneDLNASuccess", 1);

                            dlnaConnecterForm.Show();
                        }
                        catch (Exception e)
                        {
                            log.InfoFormat("Dlan OnPlayStatus Exception Message={0}", e.Message);
                            BehaviorData.AddCount("expose_phoneDLNAFail", 1);
                        }
                    });
                }
                else
                {
                    // Read before switching to the UI thread, then passed to the open form.
                    UInt64 totalTime = DlnaLib.WXDLNAGetTotalTime();
                    this.SafeInvokeCallback(() =>
                    {
                        dlnaConnecterForm?.RefreshDlnaTotalTime(totalTime, true);
                    });
                }
            }
            else
            {
                dlnaConnecterForm?.UpdatePlayerStatus(isplay);
            }
        }
        #endregion
    }
}
