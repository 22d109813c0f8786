/*
 * Runs the hidden application window that owns the tray icon and menu, starts the casting and
 * mirroring services when the window is first shown, and routes their callbacks to mirror forms.
 * OnShown drives startup: it opens the first mirror form, may show the tutorial modally, and then
 * StartServices gives each service manager its callbacks before starting it; OnClosing calls
 * StopServices to remove most of that wiring. Most handlers move onto the form's thread with
 * SafeInvokeCallback or SafeBeginInvokeCallback before they look up or create a MirrorForm through
 * MirrorFormsMgr by session id. Fixed ids near ulong.MaxValue key the USB, remote, PPT and cloud
 * forms, while AirPlay, Chromecast and web sessions use the ids the services pass in. Settings
 * changes, language changes and WM_COPYDATA messages from other processes are also handled here.
 */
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
using Zenvitor.WinAPI;
using log4net;
using Zenvitor.CommUtilities;
using Zenvitor.Utils;
using Zenvitor.ZenbeVex.Controls;
using Zenvitor.ZenbeVex.Mirror;
using Zenvitor.ZenbeVex.Mirror.CloudLib;
using Zenvitor.ZenbeVex.BaseForms;
using Zenvitor.ZenbeVex.WPF;
using Zenvitor.ZenbeVex.WPF.Edit;
using Zenvitor.ZenbeVex.AirPlay;
using Zenvitor.ZenbeVex.WebConnect;
using Zenvitor.ZenbeVex.Chromecast;
using Zenvitor.ZenbeVex.AusLib;

namespace Zenvitor.ZenbeVex
{
    public partial class AppMainForm : LayeredForm
    {
        #region 单例模式

        /// <summary>
        /// Lock object shared by the double-checked creation in Instance and by the reset in
        /// OnClosed.
        /// </summary>
        static object instanceMutex = new object();
        /// <summary>
        /// Null until Instance is first read, and null again after the form closes, so the next
        /// read builds a new form.
        /// </summary>
        static AppMainForm instance = null;
        /// <summary>
        /// Builds the single form lazily with double-checked locking. The outer null test skips the
        /// lock once the form exists. The inner test stops two threads that both saw null from each
        /// creating a form.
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

        /// <summary>
        /// Size of the working area of the screen that held this window when the form was built. It
        /// is set once, in the constructor.
        /// </summary>
        public static Size ScreenSize;

        /// <summary>
        /// Shared by the AirPlay and Chromecast start-result handlers, so
        /// DealBonjourServiceErrorNotRunning runs at most once per form, for whichever service
        /// reports code 1 first.
        /// </summary>
        bool bonjourServiceNotRunningDealed;

        /// <summary>
        /// Drawing window for remote annotation. It is created on draw status 1, and its Closed
        /// handler sets this back to null.
        /// </summary>
        RecEditWindow remoteDrawWin;
        TutorialWindow tutorialWin;
        /// <summary>
        /// Status-bar form for a remote connection. It is built on first show, and after that it is
        /// only hidden and reused.
        /// </summary>
        RemoteConnecterForm remoteConnecterForm;

        /// <summary>
        /// Serialises remote draw data and undo/redo calls before they are handed to the UI thread.
        /// </summary>
        object drawMutex = new object();
        ILog log = LogManager.GetLogger(typeof(AppMainForm));

        #region 初始化

        /// <summary>
        /// Private, so Instance is the only way to build the form. RunTimes is raised here, before
        /// OnShown reads it through GetPrimaryFormType. Reading Handle creates the window handle,
        /// which Screen.FromHandle needs to find the screen.
        /// </summary>
        private AppMainForm()
        {
            InitializeComponent();

            SetTransparent(true);
            SetToolTipFormStyle();

            LoadVisualStyles();

            AppSettings.RunTimes++;
            ScreenSize = Screen.FromHandle(Handle).WorkingArea.Size;
            tsmiTopmost.Checked = AppSettings.Topmost;
            tsmiPurchase.Visible = !App.IsSaasCN;
        }

        /// <summary>
        /// Outside the designer, sets the localized texts once and then subscribes, so later
        /// language and settings changes reach OnLanguageChanged and OnAppSettingsChanged.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
            {
                OnLanguageChanged();
                LanguageHelper.LanguageChanged += OnLanguageChanged;

                AppSettings.PropertyChanged += OnAppSettingsChanged;
            }
        }

        /// <summary>
        /// Startup sequence. ShowNewerToturial may block in a modal dialog, so StartServices and
        /// the update check run only after the tutorial closes. The window handle is saved through
        /// AppSettings first, and OnWmCopyData receives messages sent to that handle.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            AppSettings.SaveMainWindowHandle((int)Handle);
            HotkeyHelper.LoadHotkeys();

            InitShowSubForms();
            ShowNewerToturial();

            StartServices();

            if (!DesignMode)
            {
                log.Info(RegisterMgr.GetLicenseDetailDesc());
            }
            // Passing true makes the startup check silent; the tray menu calls CheckUpdate(false)
            // instead.
            CheckUpdate(true);
            // Counts this start under one of two keys, depending on whether the user is VIP.
            BehaviorData.AddCount(RegisterMgr.IsVip? "vip_start":"nonvip_start",1);

            // ShowSolicitNameTip tests this flag again and adds its own conditions.
            if(AppSettings.ShowHardwareAds)
                ShowSolicitNameTip();
        }

        /// <summary>
        /// Mirror forms are closed and services stopped only when no handler cancelled the close.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            if (!e.Cancel)
            {
                MirrorFormsMgr.CloseAll();
                StopServices();
            }
            
        }

        /// <summary>
        /// Clears the singleton under the same lock Instance uses, so a later read of Instance
        /// creates a fresh form and never returns the closed one.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            lock (instanceMutex)
            {
                instance = null;
            }
        }

        /// <summary>
        /// WM_COPYDATA (0x4A) is handled here and is not passed to the base procedure. Every other
        /// message goes to base.DefWndProc.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            const int WM_COPYDATA = 0x4A;
            int type = m.Msg;
            switch (type)
            {
                case WM_COPYDATA:
                    OnWmCopyData(m);
                    break;
                default:
                    base.DefWndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// Reads a COPYDATASTRUCT from lParam, copies cbData bytes from lpData and decodes them as
        /// UTF-16 text. Any exception while parsing is logged as a warning and the message is
        /// dropped.
        /// </summary>
        void OnWmCopyData(Message m)
        {
            try
            {
                WinAPI.Win32.CopyDataStruct cds =
                    (WinAPI.Win32.CopyDataStruct)m.GetLParam(
                    typeof(WinAPI.Win32.CopyDataStruct));
                int type = (int)cds.dwData;
                // cbData is the payload length in bytes. A zero count gives an empty string, which
                // matches neither prefix below, so nothing happens.
                byte[] strbyte = new byte[cds.cbData];
                Marshal.Copy(cds.lpData, strbyte, 0, strbyte.Length);

                //Unicode
                string recvMsg = new UnicodeEncoding().GetString(strbyte);
                // Showing windows has to happen on the UI thread, so the call is queued onto the
                // form's thread.
                if (recvMsg.StartsWith("SHOW_MAIN_WINDOW"))
                {
                    this.SafeBeginInvokeCallback(() =>
                    {
                        ShowMainWindow();
                    });
                }
                else if (recvMsg.StartsWith("WiFiHotspot-"))
                {
                    // Skips the 12 characters of the "WiFiHotspot-" prefix. For example,
                    // "WiFiHotspot-OK" passes "OK". This branch runs on the calling thread without
                    // marshalling.
                    string result = recvMsg.Substring(12);
                    WiFiHotspotHelper.OnOtherProcessResult(result);
                }
            }
            catch (Exception ex)
            {
                log.WarnFormat("Error in Parsing copydata, {0}.", ex.Message);
            }
        }

        #endregion

        #region 接口

        /// <summary>
        /// Turns off topmost on the mirror forms before the account or trial window is shown, then
        /// restores the user's setting. Logged-in or activated users see their account; all other
        /// users get the trial warning, owned by caller.
        /// </summary>
        public void ShowAccount(Form caller)
        {
            MirrorFormsMgr.SetTopmost(false);

            if (Account.IsLogged || Account.IsActived)
            {
                Account.DisplayAccount();
            }
            else
            {
                RegisterMgr.WarnTrial(caller);
            }
            (caller as MirrorContentForm)?.ParentMirrorForm?.BringToFront();

            MirrorFormsMgr.SetTopmost(AppSettings.Topmost);
        }

        /// <summary>
        /// Sets the restart flag for Program and then takes the normal exit path.
        /// </summary>
        public void RestartProgram()
        {
            Program.NeedRestart = true;
            ExitProgram();
        }

        /// <summary>
        /// Program.Exiting is set first so that OnAirplayReportConnectInfo rejects new sessions
        /// during shutdown. The hotspot step may show a modal dialog before anything is hidden.
        /// AppExiting subscribers, such as the tutorial's close handler, run before the forms are
        /// hidden. DoClose then closes this form, which leads to OnClosing and StopServices.
        /// </summary>
        public void ExitProgram()
        {
            Program.Exiting = true;
            StopWiFiHotspotOrNot();

            notifyIcon.Visible = false;
            AppExiting(this, EventArgs.Empty);
            MirrorFormsMgr.HideAll();
            FullscreenLayoutForm.CloseForm();

            // Stores 1 when the last mirror form was the iOS type and 0 otherwise.
            // GetPrimaryFormType reads this value on the next launch.
            AppSettings.PreferedPhone = MirrorFormsMgr.LastFormType == MirrorFormType.iOS ? 1 : 0;
            if (Recorder.Recording == true)
                Recorder.CancelRecording();

            DoClose();
        }

        /// <summary>
        /// Starts with an empty handler, so the event can be raised without a null check.
        /// </summary>
        public event EventHandler AppExiting = (a, d) => { };

        #endregion

        #region 启动及退出时的行为

        /// <summary>
        /// When the app was launched with Windows, no mirror form opens and no trial warning
        /// appears, but the tray icon is still wired up. The trial warning is owned by the new
        /// mirror form, or by this form when none was made.
        /// </summary>
        void InitShowSubForms()
        {
            MirrorForm frm = null;

            if (!Program.StartedWithWindows)
            {
                frm = MirrorFormsMgr.GetMirrorForm(GetPrimaryFormType());
                frm.Show();
            }

            if (!RegisterMgr.CheckOperAuthoried(AuthoriedOper.TrialReminder) && !Program.StartedWithWindows)
            {
                RegisterMgr.WarnTrial((Form)frm ?? this);
            }

            notifyIcon.MouseClick += notifyIcon_MouseClick;
            notifyIcon.ContextMenuStrip = notifyIconMenu;

            MirrorFormsMgr.SetTopmost(AppSettings.Topmost);
        }

        /// <summary>
        /// With no mirror forms open, opens the primary type and warns about the trial when needed.
        /// Otherwise it shows the existing forms.
        /// </summary>
        void ShowMainWindow()
        {
            if (MirrorFormsMgr.Count == 0)
            {
                MirrorForm frm = MirrorFormsMgr.GetMirrorForm(GetPrimaryFormType());
                frm.Show();
                if (!RegisterMgr.CheckOperAuthoried(AuthoriedOper.TrialReminder))
                {
                    RegisterMgr.WarnTrial(frm);
                }
            }
            else
            {
                MirrorFormsMgr.ShowAll();
            }
        }

        /// <summary>
        /// Returns Android unless the app has run at least twice and the saved preference is 1.
        /// Example: if RunTimes was 0 before this launch, the constructor makes it 1, so Android is
        /// chosen even when PreferedPhone is 1.
        /// </summary>
        MirrorFormType GetPrimaryFormType()
        {
            MirrorFormType type = MirrorFormType.Android;
            if (AppSettings.RunTimes >= 2 && AppSettings.PreferedPhone == 1)
            {
                type = MirrorFormType.iOS;
            }

            return type;
        }

        /// <summary>
        /// Shows the tutorial only once: after the modal dialog closes, the flag is cleared and the
        /// settings are saved. The Closed handler clears the field, and the AppExiting handler
        /// closes the window if it is still open at exit.
        /// </summary>
        void ShowNewerToturial()
        {
            if (AppSettings.ShowNewerToutrial && !Program.StartedWithWindows)
            {
                tutorialWin = new TutorialWindow();
                tutorialWin.Closed += (o, e) => { tutorialWin = null; };
                AppExiting += (o, e) => { tutorialWin?.Close(); };
                tutorialWin.MoreDetailClick += () =>
                {
                    FileManager.OpenUrl(Urls.FAQGameKeyboard);
                };
                tutorialWin.ShowDialog();
                AppSettings.ShowNewerToutrial = false;
                AppSettings.Save();
            }
        }

        #endregion

        #region 菜单事件

        private void tsmiShowMainWin_Click(object sender, EventArgs e)
        {
            ShowMainWindow();
        }

        /// <summary>
        /// Flips the check mark, stores it as the setting and applies it to the mirror forms.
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
            Account.PurchaseInSoftware(Owner);
        }

        private void tsmiRestart_Click(object sender, EventArgs e)
        {
            RestartProgram();
        }
       
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExitProgram();
        }

        /// <summary>
        /// A left click shows the main window. A right click is handled by the ContextMenuStrip
        /// assigned in InitShowSubForms.
        /// </summary>
        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ShowMainWindow();
            }
        }

        #endregion

        #region PannelHandle

        /// <summary>
        /// With show true, builds the form on first use, updates its device text, places it near
        /// the bottom-right of the screen bounds holding this form, and mutes. With show false,
        /// hides the form, clears the text and unmutes; if the form was never built, nothing
        /// happens.
        /// </summary>
        public void ShowRemoteConnecter(bool show, string deviceName)
        {
            if (show)
            {
                if (remoteConnecterForm == null)
                {
                    remoteConnecterForm = new RemoteConnecterForm();
                    // The close click is counted, and the disconnect runs on a background task, so
                    // the UI thread does not wait for it.
                    remoteConnecterForm.CloseClick += (RemoteConnecterForm a) =>
                    {
                        BehaviorData.AddCount("click_stausBar_disconnect", 1);
                        Task.Factory.StartNew(() =>
                        {
                            RemoteServiceMgr.DisConnect();
                        });
                    };
                }

                // A null or empty name shows the localized unknown-device text.
                remoteConnecterForm.ConnectedDevice = string.IsNullOrEmpty(deviceName)? LangEx.Get("UnknownDevice") : deviceName;

                Rectangle rect = ScreenHelper.GetControlInsideScreenBounds(this,false);
                // The right edge sits 10 scaled pixels beyond the right edge of the bounds, and
                // the bottom edge sits 30 scaled pixels above the bottom of the bounds. Example
                // with the scaled values staying 10 and 30, bounds right 1920 and bottom 1080, and
                // a 300×80 form: Left = 1920 - 300 + 10 = 1630 and Top = 1080 - 30 - 80 = 970.
                remoteConnecterForm.Left = rect.Right - remoteConnecterForm.Width + DpiHelper.GetScaledValue(10, ScaleXY.Y);
                remoteConnecterForm.Top = rect.Bottom - DpiHelper.GetScaledValue(30, ScaleXY.Y) - remoteConnecterForm.Height;

                BehaviorData.AddCount("expose_stausBar", 1);
                // Muting happens on every show, but SetRemotingVoiceMute sends a message only when
                // the state changes.
                SetRemotingVoiceMute(true);
                remoteConnecterForm.Show();
            }
            else
            {
                if (remoteConnecterForm != null)
                {
                    remoteConnecterForm.Hide();
                    remoteConnecterForm.ConnectedDevice = "";
                    SetRemotingVoiceMute(false);
                }
            }
        }

        #endregion

        #region 自动增减托盘的音量

        /// <summary>
        /// Unmutes when the remote service reports a disconnect.
        /// </summary>
        private void OnDisConnectHandle()
        {
            SetRemotingVoiceMute(false);
        }

        /// <summary>
        /// Sends the mute app-command only when PutVoiceMute is on and the requested state differs
        /// from SetVoiceMuteFlag. APPCOMMAND_VOLUME_MUTE toggles mute, so the stored flag stops
        /// repeated calls from undoing each other. Two calls with true send one message, and a
        /// later call with false sends the second.
        /// </summary>
        public void SetRemotingVoiceMute(bool flag)
        {
            if (AppSettings.PutVoiceMute && (AppSettings.SetVoiceMuteFlag != flag))
            {
                AppSettings.SetVoiceMuteFlag = flag;
                const int WM_APPCOMMAND = 0x319;
                // The command code 8 sits in the high word of lParam, which gives 0x80000.
                IntPtr APPCOMMAND_VOLUME_MUTE = (IntPtr)0x80000;
                BaseForms.Win32.SendMessageW(Handle, WM_APPCOMMAND, Handle, APPCOMMAND_VOLUME_MUTE);
            }

        }
        #endregion

        #region CheckUpdate

        /// <summary>
        /// Makes the updater non-modal and topmost before each check. Silent checks come from
        /// startup and interactive ones from the menu. Exceptions are logged, so a failed check
        /// does not stop OnShown.
        /// </summary>
        private void CheckUpdate(bool silent)
        {
            try
            {
                Updater.ModalWindow = false;
                Updater.TopMost = true;
                if (silent)
                    Updater.CheckSilent();
                else
                    Updater.Check();
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error in checking update: {0}.", ex.Message);
            }
        }

        #endregion

        #region 视觉初始化

        /// <summary>
        /// Applies runtime resources on top of the designer values: the app icon, the font, a
        /// DPI-scaled 22×22 image size and a custom renderer. The loop then gives every menu item
        /// the same font and padding and turns off image scaling. Separators fail the cast and are
        /// skipped.
        /// </summary>
        void LoadVisualStyles()
        {
            notifyIcon.Icon = ResMgr.Table.AppIcon;
            notifyIconMenu.Font = Fonts.Font12;
            notifyIconMenu.ImageScalingSize = DpiHelper.GetScaledSize(22, 22);
            notifyIconMenu.Renderer = new NotifyIconToolStripRender();

            var purchaseImage = ResMgr.Table.MenuItemBuy;
            tsmiPurchase.SetImages(purchaseImage, purchaseImage);

            foreach (var item in notifyIconMenu.Items)
            {
                var menuitem = item as ToolStripMenuItem;
                if (menuitem != null)
                {
                    menuitem.Font = Fonts.Font12;
                    menuitem.Padding = ToolStripMenuItemEx.DefaultPaddingEx;
                    menuitem.ImageScaling = ToolStripItemImageScaling.None;
                }
            }
        }

        #endregion

        #region App事件响应

        /// <summary>
        /// Runs at load and on each LanguageChanged event. The tray tooltip joins the app name with
        /// the AirPlay server name.
        /// </summary>
        void OnLanguageChanged()
        {
            this.Text = App.Name;
            notifyIcon.Text = App.Name + " - " + AirPlayHelper.AirPlaySvrName;
            tsmiShowMainWin.Text = LangEx.Get("ShowMainWin");
            tsmiTopmost.Text = LangEx.Get("AlwaysOnTop");
            tsmiCheckUpdate.Text = LangEx.Get("CheckUpdate");
            tsmiPurchase.Text = LangEx.Get("OrderNow");
            tsmiRestart.Text = LangEx.Get("Restart");
            tsmiExit.Text = LangEx.Get("Exit");
        }

        /// <summary>
        /// Sends each changed setting to the component that applies it; property names not listed
        /// here are ignored. The Direct* settings apply only to the last device in
        /// MirrorControl.Devices, and SendVideoArges then pushes the new video arguments. When no
        /// devices exist, these settings are ignored.
        /// </summary>
        void OnAppSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "UIStyle")
            {
                // Resources are reloaded first, so each mirror form repaints in the new style.
                ResMgr.Refresh();
                foreach (MirrorForm frm in MirrorFormsMgr.FormList)
                {
                    frm.Refresh();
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
            else if (e.PropertyName == "DirectRateMode")
            {
                if (MirrorControl.Devices.Count > 0)
                {
                    DeviceInfo info = MirrorControl.Devices.Last();
                    MirrorLib.SetRateMode(info.ID, AppSettings.DirectRateMode);
                    MirrorLib.SendVideoArges(info.ID);
                }
            }
            else if (e.PropertyName == "DirectFrameInterval")
            {
                if (MirrorControl.Devices.Count > 0)
                {
                    DeviceInfo info = MirrorControl.Devices.Last();
                    MirrorLib.SetFrameInterval(info.ID, AppSettings.DirectFrameInterval);
                    MirrorLib.SendVideoArges(info.ID);
                }
            }
            else if (e.PropertyName == "DirectDisplaySize")
            {
                if (MirrorControl.Devices.Count > 0)
                {
                    DeviceInfo info = MirrorControl.Devices.Last();
                    MirrorLib.SetDisplaySize(info.ID, AppSettings.DirectDisplaySize);
                    MirrorLib.SendVideoArges(info.ID);
                }
            }
            else if (e.PropertyName == "DirectFrameRate")
            {
                if (MirrorControl.Devices.Count > 0)
                {
                    DeviceInfo info = MirrorControl.Devices.Last();
                    // A DirectFrameRate change also resends the current DirectABitRate, because
                    // SetFrameABitRate takes both values.
                    MirrorLib.SetFrameABitRate(info.ID, AppSettings.DirectFrameRate, AppSettings.DirectABitRate);
                    MirrorLib.SendVideoArges(info.ID);
                }
            }
        }

        #endregion

        #region 集成第三方服务

        #region 集成AirPlay服务

        /// <summary>
        /// retCode 0 means success: the failure-notice flag is cleared and the AirPlay Bonjour
        /// observer is removed. Code 1 runs the Bonjour handling once per form. Any other code with
        /// no iOS form open sets NeedServiceStartFailedNotify. If an iOS form is open, that form is
        /// shown and told the code.
        /// </summary>
        void OnAirPlayStartResult(int retCode)
        {
            if (retCode == 0)
            {
                AirPlayServiceMgr.NeedServiceStartFailedNotify = false;
                BonjourServiceMonitor.RemoveBonjourServiceRunningObersver(OnBonjourServiceRunningChangedAirPlay);
            }
            else
            {
                MirrorForm frm = MirrorFormsMgr.GetExistMirrorForm(MirrorFormType.iOS); 
                if (retCode == 1)
                {
                    if (!bonjourServiceNotRunningDealed)
                    {
                        bonjourServiceNotRunningDealed = true;
                        DealBonjourServiceErrorNotRunning(frm);
                    }
                }
                else if (frm == null)
                {
                    AirPlayServiceMgr.NeedServiceStartFailedNotify = true;
                }
                else
                {
                    this.SafeInvokeCallback(() =>
                    {
                        frm.Show();
                        frm.ContentForm?.NotifyServiceStartFailed(retCode);
                    });
                }
            }
        }

        /// <summary>
        /// Returns the render window of the form with this session id as an int, or 0 when there is
        /// none.
        /// </summary>
        int OnAirPlayGetParentWindow(ulong id)
        {
            log.DebugFormat("AirPlay get parent window, {0}.", id);
            return (int)GetGetParentWindowHandle(id);
        }

        /// <summary>
        /// Allows four forms minus those already open. Example: with 1 form open the result is 3,
        /// and with 5 open it is -1.
        /// </summary>
        int OnAirPlayGetMaxDevNum()
        {
            int count = MirrorFormsMgr.FormList.Length;
            return 4 - count;
        }

        /// <summary>
        /// Returns 1 if any mirror form has this session id, else 0. Unlike
        /// OnChromecastCheckWindowExist, it reads FormList without marshalling.
        /// </summary>
        int OnAirPlayCheckWindowExist(ulong id)
        {
            foreach (MirrorForm form in MirrorFormsMgr.FormList)
            {
                if (form.FormSessionID == id)
                {
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Decides whether an AirPlay session may go ahead; it returns 1 to accept and 0 to reject.
        /// During exit it rejects at once. A disconnect report only reaches an existing form. For a
        /// connect report, an existing form is shown and notified. Otherwise the session is
        /// rejected when no more forms may be shown, when any form is fullscreen, or when iOS
        /// mirroring is not authorised. In the remaining case a new iOS form takes it.
        /// </summary>
        int OnAirplayReportConnectInfo(ref AirPlay.ConnectStatusStruct connectStatusStruct ,ulong id)
        {
            if (Program.Exiting)
            {
                return 0;
            }

            log.DebugFormat("AirPlay report connection info: {0}, {1}, {2}.", 
                connectStatusStruct.iConnectType, connectStatusStruct.eConnectStatus, id);
            int ret = 1;
            bool needWarnTrial = false;
            // A lambda cannot capture a ref parameter, so the struct is copied to a local first.
            AirPlay.ConnectStatusStruct css = connectStatusStruct;
            ControlExtensions.SafeInvokeCallback(this,delegate()
            {
                bool connectType = AirPlayServiceMgr.ConnectStatusStructIsConnect(css);
                AppleMirrorForm frm = MirrorFormsMgr.GetExistMirrorForm(id) as AppleMirrorForm;

                if (!connectType)
                {
                    frm?.ContentForm?.OnAirplayReportConnectInfo(css);
                }
                else
                {
                    bool authExpired = false;
                    if (frm != null)
                    {
                        MirrorFormsMgr.ShowNewMirrorForm(frm);
                        frm.ContentForm?.OnAirplayReportConnectInfo(css);
                    }
                    else if (!MirrorFormsMgr.CanShowMore(out authExpired))
                    {
                        if (authExpired)
                        {
                            log.InfoFormat("AirPlay connection rejected for auth failed, {0}.", id);
                            this.SafeInvokeCallback(delegate ()
                            {
                                RegisterMgr.WarnTrial(this);
                            });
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
                        frm = MirrorFormsMgr.GetMirrorForm(MirrorFormType.iOS, id) as AppleMirrorForm;

                        if (frm != null)
                        {
                            // Counts a successful phone connection, tagged with the device kind.
                            BehaviorData.AddEvent("expose_phone_PCSuccess", new Dictionary<string, string> { { "device", "苹果" } });
                            MirrorFormsMgr.ShowNewMirrorForm(frm);
                            frm.ContentForm?.OnAirplayReportConnectInfo(css);
                        }
                    }
                }
            });

            // needWarnTrial carries the unauthorised case out of the decision delegate, and the
            // warning is then raised in a separate call.
            if (needWarnTrial)
            {
                this.SafeInvokeCallback(delegate ()
                {
                    RegisterMgr.WarnTrial(this);
                });
            }

            return ret;
        }

        /// <summary>
        /// Forwards the window change to the form with this id, but only if it exists and is an
        /// AppleMirrorForm.
        /// </summary>
        void OnAirplayReportWindowChange(AirPlay.WindowShowStruct wss ,ulong id)
        {
            ControlExtensions.SafeInvokeCallback(this, delegate()
            {
                AppleMirrorForm frm = MirrorFormsMgr.GetExistMirrorForm(id) as AppleMirrorForm;
                frm?.ContentForm?.OnAirplayReportWindowChange(wss);
            });
        }

        #endregion

        #region 集成Ausair服务

        /// <summary>
        /// Same lookup as OnAirPlayGetParentWindow, without the log line.
        /// </summary>
        int OnAusGetHwnd(ulong id)
        {
            return (int)GetGetParentWindowHandle(id);
        }

        /// <summary>
        /// For an unknown id, creates and shows an iOS form before forwarding the state code, so
        /// the first message of a session opens its window. If creation returns null, the message
        /// is dropped.
        /// </summary>
        void OnAusReportMsg(STATE_CODE code, ulong id)
        {
            ControlExtensions.SafeInvokeCallback(this, delegate()
            {
                MirrorForm form = MirrorFormsMgr.GetExistMirrorForm(id);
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
        /// Returns 0 when the content form's ViewRotate is even and 1 when it is odd: 0 or 2 give
        /// 0, and 1 or 3 give 1. It also returns 0 when no matching form or content form exists.
        /// </summary>
        int OnAusWindowState(WindowStatus winStatus, ulong id)
        {
            int status = 0;
            ControlExtensions.SafeInvokeCallback(this, delegate()
            {
                AppleMirrorForm frm = MirrorFormsMgr.GetExistMirrorForm(id) as AppleMirrorForm;
                if (frm != null && frm.ContentForm != null)
                {
                    frm.ContentForm.OnAusWindowStateChange(winStatus);
                    status = (frm.ContentForm.ViewRotate % 2 == 0) ? 0 : 1;
                }
            });

            return status;
        }

        #endregion

        #region 集成WebMiracast服务

        /// <summary>
        /// Registers both Bonjour observers, so AirPlay and Chromecast restart when Bonjour starts
        /// running. If the Bonjour service is installed and the process runs as administrator, it
        /// tries to start the service and returns without a dialog on success. Otherwise, or on
        /// failure, it shows the Apple-service failure form, owned by notifyFrom or by this form.
        /// </summary>
        void DealBonjourServiceErrorNotRunning(Form notifyFrom)
        {
            BonjourServiceMonitor.AddBonjourServiceRunningObersver(OnBonjourServiceRunningChangedAirPlay);
            BonjourServiceMonitor.AddBonjourServiceRunningObersver(OnBonjourServiceRunningChangedChromecast);
            if (ServiceHelper.HasService("Bonjour Service") && ServiceHelper.IsAdministratorRun())
            {
                log.Info("Bonjour service installed and is adminstator, trying start it autoly...");
                string errInfo;
                if (ServiceHelper.StartService("Bonjour Service", out errInfo))
                {
                    log.Info("Bonjour service stated, trying start airplay...");
                    return;
                }
                else
                {
                    log.ErrorFormat("Failed to start Bonjour service: {0}.", errInfo);
                }
            }

            this.SafeInvokeCallback(()=> 
            {
                ServiceStartFailedForm.Show(notifyFrom ?? this, ServiceStartFailedForm.FailureReason.AppleServiceNotRunning);
            });
        }

        /// <summary>
        /// Restarts AirPlay only on a change to running. OnAirPlayStartResult removes this observer
        /// after a successful start.
        /// </summary>
        void OnBonjourServiceRunningChangedAirPlay(object sender, EventArgs args)
        {
            if (BonjourServiceMonitor.BonjourServiceRunning)
            {
                log.Info("Trying to restart airplay for bojour service changed to running...");
                AirPlayServiceMgr.StartService();
            }
        }

        /// <summary>
        /// Chromecast counterpart; OnChromecastStartResult removes it after a successful start.
        /// </summary>
        void OnBonjourServiceRunningChangedChromecast(object sender, EventArgs args)
        {
            if (BonjourServiceMonitor.BonjourServiceRunning)
            {
                log.Info("Trying to restart chromecast for bojour service changed to running...");
                ChromecastServiceMgr.StartService();
            }
        }
        #endregion

        #region 集成Chromecast服务

        /// <summary>
        /// Follows OnAirPlayStartResult for Chromecast and looks at the Android form. Failure codes
        /// other than 1 are never shown on an open form; they only set the notify flag when no
        /// Android form exists.
        /// </summary>
        void OnChromecastStartResult(int retCode)
        {
            if (retCode == 0)
            {
                ChromecastServiceMgr.NeedServiceStartFailedNotify = false;
                BonjourServiceMonitor.RemoveBonjourServiceRunningObersver(OnBonjourServiceRunningChangedChromecast);
            }
            else
            {
                MirrorForm frm = MirrorFormsMgr.GetExistMirrorForm(MirrorFormType.Android);

                if (retCode == 1)
                {
                    if (!bonjourServiceNotRunningDealed)
                    {
                        bonjourServiceNotRunningDealed = true;
                        DealBonjourServiceErrorNotRunning(frm);
                    }
                }
                else if (frm == null)
                {

                    ChromecastServiceMgr.NeedServiceStartFailedNotify = true;
                }
            }
        }

        /// <summary>
        /// Shared lookup for the parent-window callbacks. It returns the form's render window, or
        /// IntPtr.Zero when no form has this id.
        /// </summary>
        IntPtr GetGetParentWindowHandle(ulong id)
        {
            MirrorForm form = MirrorFormsMgr.GetExistMirrorForm(id);
            if (form != null)
            {
                return form.RenderWindow;
            }
            else
            {
                return IntPtr.Zero;
            }
        }

        int OnChromecastGetParentWindow(ulong id)
        {
            log.InfoFormat("OnChromecastGetParentWindow() id={0}", id);
            return (int)GetGetParentWindowHandle(id);
        }

        /// <summary>
        /// Scans the form list on the UI thread. exist is read after SafeInvokeCallback returns,
        /// and 0 or 1 is returned as in the AirPlay version.
        /// </summary>
        int OnChromecastCheckWindowExist(ulong id)
        {
            bool exist = false;
            this.SafeInvokeCallback(() =>
            {
                foreach (MirrorForm form in MirrorFormsMgr.FormList)
                {
                    if (form.FormSessionID == id)
                    {
                        exist = true;
                        break;
                    }
                }
            });

            if (!exist)
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Makes the same decision as OnAirplayReportConnectInfo for Chromecast, using Android
        /// forms. It has no exit check and no authorisation step, and it queues the trial warning
        /// from inside the delegate.
        /// </summary>
        int OnChromecastReportConnectInfo(ref Chromecast.ConnectStatusStruct connectStatusStruct, ulong id)
        {
            int ret = 1;
            Chromecast.ConnectStatusStruct css = connectStatusStruct;
            this.SafeInvokeCallback(() =>
            {
                bool connectType = ChromecastServiceMgr.ConnectStatusStructIsConnect(css);
               AndroidMirrorForm frm = MirrorFormsMgr.GetExistMirrorForm(id) as AndroidMirrorForm;
                if (!connectType)
                {
                    frm?.ContentForm?.OnChromecastReportConnectInfo(css);
                    // A disconnect report ends here, and ret stays 1.
                    return;
                }

                bool authExpired = false;
                if (frm != null)
                {
                    MirrorFormsMgr.ShowNewMirrorForm(frm);
                    frm.ContentForm?.OnChromecastReportConnectInfo(css);
                }
                else if (!MirrorFormsMgr.CanShowMore(out authExpired))
                {
                    if (authExpired)
                    {
                        log.InfoFormat("AirPlay connection rejected for auth failed, {0}.", id);
                        this.SafeBeginInvokeCallback(delegate ()
                        {
                            RegisterMgr.WarnTrial(this);
                        });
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
                    frm = MirrorFormsMgr.GetMirrorForm(MirrorFormType.Android, id) as AndroidMirrorForm;

                    if (frm != null)
                    {
                        MirrorFormsMgr.ShowNewMirrorForm(frm);
                        frm.ContentForm?.OnChromecastReportConnectInfo(css);
                    }
                }
            });

            return ret;
        }
         /// <summary>
         /// Queued rather than run inline, so the form is looked up when the delegate actually
         /// runs.
         /// </summary>
         void OnChromecastReportWindowChange(Chromecast.WindowShowStruct wss,ulong id)
        {
            this.SafeBeginInvokeCallback(() =>
            {
                AndroidMirrorForm frm = MirrorFormsMgr.GetExistMirrorForm(id) as AndroidMirrorForm;
                frm?.ContentForm?.OnChromecastReportWindowChange(wss);
            });
        }

        #endregion

        #region 集成WebMirror服务

        /// <summary>
        /// Called by the web service before a new cast. A fullscreen form rejects the cast first.
        /// The form limit rejects it next, and queues a trial warning when the limit came from
        /// expired authorisation.
        /// </summary>
        bool OnWebMiraNewCastAllowed()
        {
            if (MirrorFormsMgr.AnyFullscreened)
            {
                return false;
            }

            bool authExpired = false;
            if (!MirrorFormsMgr.CanShowMore(out authExpired))
            {
                if (authExpired)
                {
                    this.SafeBeginInvokeCallback(delegate ()
                    {
                        RegisterMgr.WarnTrial(this);
                    });
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only an "Opened" message with data opens a form: an Android form keyed by the web
        /// session id is shown and given the data. The H265 check only writes a log line.
        /// </summary>
        void OnWebMiraMessage(string message, WebMiraData wmd)
        {
            if (message == "Opened" && wmd != null)
            {
                this.SafeInvokeCallback(()=>
                {
                    AndroidMirrorForm frm = MirrorFormsMgr.GetMirrorForm(MirrorFormType.Android, wmd.SessionID) as AndroidMirrorForm;
                    if(frm != null)
                    {
                        BehaviorData.AddEvent("expose_phone_PCSuccess" ,new Dictionary<string, string> { { "device", "安卓" } });
                        MirrorFormsMgr.ShowNewMirrorForm(frm);

                        frm.SetContentWebMiraData(wmd);
                        if (H265DecoderWrapper.UseH265)
                        {
                            log.Info("Start H265DecoderWrapper Service Complated");
                        }
                    }
                });
            }
        }

        /// <summary>
        /// A request to mirror to this PC has three outcomes. It is refused over the channel when
        /// no more forms may be shown. It is allowed at once when confirmation is off. Otherwise a
        /// waiting session labelled "Amcast" starts for the user to confirm. A cancelled request
        /// removes the waiting session for that channel.
        /// </summary>
        void OnWebRequestMirrorToPc(string deviceName , string channelIpPort, bool cancelled)
        {
            if (cancelled)
            {
                this.SafeInvokeCallback(()=> 
                {
                    MirrorFormsMgr.CancelWaitSession(channelIpPort, "Amcast");
                });
            }
            else 
            {
                bool authExpired = false;
                if (!MirrorFormsMgr.CanShowMore(out authExpired))
                {
                    WebServiceMgr.SendChannelMessage(channelIpPort, "RefuseMorethenMirrorToPC");
                }
                else if (!AppSettings.MirrorToPcConfirm)
                {
                    WebServiceMgr.SendChannelMessage(channelIpPort, "AllowMirrorToPc");
                }
                else
                {
                    this.SafeInvokeCallback(() =>
                    {
                        MirrorFormsMgr.StartWaitSeesion(deviceName, channelIpPort, "Amcast");
                    });
                }
            }
        }

        /// <summary>
        /// Same pattern for mirroring to the phone, gated by RemoteServiceMgr.CanConnect and
        /// MirrorToPhoneConfirm and using the label "AndroidVnc".
        /// </summary>
        void OnWebRequestMirrorToPhone(string deviceName, string channelIpPort, bool cancelled)
        {
            if (cancelled)
            {
                this.SafeInvokeCallback(() =>
                {
                    MirrorFormsMgr.CancelWaitSession(channelIpPort, "AndroidVnc");
                });
            }
            else
            {
                if (!RemoteServiceMgr.CanConnect)
                {
                    WebServiceMgr.SendChannelMessage(channelIpPort, "RefuseMirrorToPhone");
                }
                else if (!AppSettings.MirrorToPhoneConfirm)
                {
                    WebServiceMgr.SendChannelMessage(channelIpPort, "AllowMirrorToPhone");
                }
                else
                {
                    this.SafeInvokeCallback(() =>
                    {
                        MirrorFormsMgr.StartWaitSeesion(deviceName, channelIpPort, "AndroidVnc");
                    });
                }
            }
        }

        #endregion

        #region 集成WebPPT服务

        /// <summary>
        /// On disconnect, the PPT form loses its PPT flag. It is closed if other forms exist, or
        /// reset to a normal free form if it is the only one. On connect, type 2 opens an iOS form
        /// and type 3 an Android form under id ulong.MaxValue - 2; other types do nothing.
        /// </summary>
        void OnWebPPTConnectStateChanged(bool connected, int type)
        {
            this.SafeInvokeCallback(() =>
            {
                if (!connected)
                {
                    MirrorForm pptMirrorForm = MirrorFormsMgr.GetPPTMirrorForm();
                    if (pptMirrorForm != null)
                    {
                        pptMirrorForm.IsPPT = false;
                        if (!MirrorFormsMgr.IsTheOnlyForm(pptMirrorForm))
                        {
                            pptMirrorForm.DoClose();
                        }
                        else
                        {
                            MirrorFormsMgr.ResetToFreeForm(pptMirrorForm);
                            pptMirrorForm.WindowState = FormWindowState.Normal;
                            pptMirrorForm.Activate();
                        }
                    }
                }
                else if (type == 2 || type == 3)
                {
                    MirrorForm form = MirrorFormsMgr.GetMirrorForm(
                        type == 2 ? MirrorFormType.iOS : MirrorFormType.Android, ulong.MaxValue - 2);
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
        #endregion

        #region 集成远程控制服务

        /// <summary>
        /// Shows the hardware ads form at the bottom-right of the working area, but only when ads
        /// are enabled, the account is not activated, the language is Simplified Chinese, and the
        /// current time falls inside a fixed window. A background task waits five seconds and then
        /// queues the form onto the UI thread.
        /// </summary>
        void ShowSolicitNameTip()
        {
            if(!AppSettings.ShowHardwareAds) return;

            if (Account.IsActived) return;
            if (AppSettings.Language != "ChineseSimplified") return;

            DateTime now = DateTime.Now;
            if (now < new DateTime(2019, 7, 29) || now > new DateTime(2019, 8, 12, 23, 59, 59)) return;
            
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(5000);
                this.SafeBeginInvokeCallback(() =>
                {
                    var rt = ScreenHelper.GetControlInsideScreenWorkingArea(this);
                    HardwareAdsForm f = new HardwareAdsForm();
                    f.Left = rt.Right - f.Width;
                    f.Top = rt.Bottom - f.Height;
                    f.Show();
                });
            });
        }

        /// <summary>
        /// For each service, callbacks are assigned before StartService, so the service has them as
        /// soon as it runs. Existing ADB processes are killed first. The web QR service starts on a
        /// background task, and the recorder initialises last.
        /// </summary>
        void StartServices()
        {
            ADBHelper.KillAdbProcess();

            #region 集群AirPlay块

            // Each delegate property holds one callback. The events below use +=, and StopServices
            // removes them with -=.
            AirPlayServiceMgr.AirPlayGetParentWindow = OnAirPlayGetParentWindow;
            AirPlayServiceMgr.AirplayReportConnectInfo = OnAirplayReportConnectInfo;
            AirPlayServiceMgr.AirPlayGetMaxDevNum = OnAirPlayGetMaxDevNum;
            AirPlayServiceMgr.AirPlayCheckWindowExist = OnAirPlayCheckWindowExist;

            AirPlayServiceMgr.AirPlayStartResult += OnAirPlayStartResult;
            AirPlayServiceMgr.AirplayReportWindowChange += OnAirplayReportWindowChange;
            // AirPlay starts only when it is enabled in settings; the other services here start
            // unconditionally.
            if (AppSettings.AirplayEnabled)
            {
                AirPlayServiceMgr.StartService();
            }

            #endregion

            #region 集成Ausair块

            AusServiceMgr.InitAusService();
            AusServiceMgr.AusGetHwnd = OnAusGetHwnd;
            AusServiceMgr.WindowStateEventHandle += OnAusWindowState;
            AusServiceMgr.ReportMsgEventHandle += OnAusReportMsg;
            AusServiceMgr.StartAusService();

            #endregion

            #region 集成ChromeCast服务

            ChromecastServiceMgr.ChromecastGetParentWindow = OnChromecastGetParentWindow;
            ChromecastServiceMgr.ChromecastReportConnectInfo = OnChromecastReportConnectInfo;
            ChromecastServiceMgr.ChromecastCheckWindowExist = OnChromecastCheckWindowExist;

            ChromecastServiceMgr.ChromecastStartResult += OnChromecastStartResult;
            ChromecastServiceMgr.ChromecastReportWindowChange += OnChromecastReportWindowChange;
            ChromecastServiceMgr.StartService();

            #endregion

            #region 集成MirrorLib服务

            // Initialize runs before any MirrorControl callback is set.
            MirrorControl.Initialize();
    
#pragma warning disable 618
            // Warning 618 is silenced around this assignment because GetScreenStatus is marked
            // obsolete.
            MirrorControl.GetScreenStatus = OnMirrorControlGetScreenStatus;
#pragma warning restore 618
            MirrorControl.GetScreenRotation = OnMirrorControlGetScreenRotation;
            MirrorControl.DeviceCanBeIngored = OnMirrorControlDeviceCanBeIngored;
            MirrorControl.SetMousePoint = OnMirrorControlSetMousePoint;
            MirrorControl.DevicesChanged += OnMirrorControlDeviceChanged;
            MirrorControl.GetWindowsHandle += OnGetWindowsHandle;
            MirrorControl.GetNotifyWinSizeHandle += OnGetNotifyWinSizeHandle;
            MirrorControl.GetConnectStatusHandle += OnGetConnectStatusHandle;
            // These three events are handled by WebServiceMgr itself.
            MirrorControl.GetRecastRequestHandle += WebServiceMgr.MirrorControl_GetRecastRequestHandle;
            MirrorControl.GetKaWanMiraDataHandle += WebServiceMgr.MirrorControl_GetKaWanMiraDataHandle;
            MirrorControl.GetMsgAndroidVideoHandle += WebServiceMgr.MirrorControl_GetMsgAndroidVideoHandle;
            #endregion
			
			
            #region 集成WebMirror服务

            WebServiceMgr.WebMiraNewCastAllowed = OnWebMiraNewCastAllowed;
            WebServiceMgr.WebMiraMessage += OnWebMiraMessage;
            WebServiceMgr.PPTConnectStateChanged += OnWebPPTConnectStateChanged;
            WebServiceMgr.RequestMirrorToPc += OnWebRequestMirrorToPc;
            WebServiceMgr.RequestMirrorToPhone += OnWebRequestMirrorToPhone;
            WebServiceMgr.StartService();

            #endregion

            #region 集成WebRemote服务

            RemoteServiceMgr.InitService();
            RemoteServiceMgr.DeviceConnect += OnRemoteDeviceConnect;
            RemoteServiceMgr.DrawStatus += OnRemoteDrawStatus;
            RemoteServiceMgr.DrawData += OnRemoteDrawData;
            RemoteServiceMgr.DrawUndoRedo += OnRemoteDrawUndoRedo;
            RemoteServiceMgr.AuthCallback = OnRemoteAuthCallback;
            RemoteServiceMgr.DisConnectHandle += OnDisConnectHandle;
            RemoteServiceMgr.StartService();

            #endregion

            #region 集成Cloud服务

            CloudServiceMgr.GetRenderWindowHandle += OnGetRenderWindowHandle;
            CloudServiceMgr.MirrorShowHandle += OnMirrorShowHandle;
            CloudServiceMgr.WXAgoraDisplayWindowHandle += OnDisplayWindowHandle;
            CloudServiceMgr.MirrorHideHandle += OnMirrorHideHandle;
            CloudServiceMgr.WXAgoraSizeChangedHandle += OnSizeChangedHandle;
            #endregion

            #region 集成WebWebQR服务

            Task.Factory.StartNew(()=> { WebQR.StartService(); });

            #endregion

            #region 集成Dlna服务
            DlnaServiceMgr.InitDlnaService();
            DlnaServiceMgr.DlnaGetParentWindowHandle += OnDlanGetParentWindowHandle;
            DlnaServiceMgr.DlnaOnPlayStatusHandle += OnDlanOnPlayStatusHandle;
            DlnaServiceMgr.StartDlnaService();
            #endregion

            RecordEnv.InitRecorderAsyc();
        }

        /// <summary>
        /// Returns true when ndi is null or when its IP already has a websocket connection, and
        /// false otherwise. As the log line says, a device already connected over the web is then
        /// not also used over USB.
        /// </summary>
        bool OnMirrorControlDeviceCanBeIngored(NativeDeviceInfo ndi)
        {
            if (ndi != null)
            {
                if (!WebServiceMgr.ConnectionExists(ndi.DeviceIP))
                {
                    return false;
                }

                log.InfoFormat("IP {0} already connected by websocket, will not usb.", ndi.DeviceIP);
            }
            

            return true;
        }

        /// <summary>
        /// Asks each Android content form in turn. The first form that knows the device gives the
        /// answer; if none does, the result is PORTRAIT.
        /// </summary>
        Zenvitor.ZenbeVex.Mirror.WindowShowStatus OnMirrorControlGetScreenStatus(string deviceID)
        {
            foreach (MirrorForm form in MirrorFormsMgr.FormList)
            {
                if (form.ContentForm is AndroidMirrorContentForm f && f.OnMirrorControlGetScreenStatus(deviceID, out Mirror.WindowShowStatus status))
                {
                    return status;
                }
            }

            return Mirror.WindowShowStatus.PORTRAIT;
        }

        /// <summary>
        /// Same search for rotation, defaulting to ROTATION_0.
        /// </summary>
        Zenvitor.ZenbeVex.Mirror.WindowScreenRotation OnMirrorControlGetScreenRotation(string deviceID)
        {
            foreach (MirrorForm form in MirrorFormsMgr.FormList)
            {
                if (form.ContentForm is AndroidMirrorContentForm f && f.OnMirrorControlGetScreenRotation(deviceID, out Mirror.WindowScreenRotation rotation))
                {
                    return rotation;
                }
            }

            return Mirror.WindowScreenRotation.ROTATION_0;
        }

        /// <summary>
        /// Stops at the first Android content form that accepts the mouse value.
        /// </summary>
        void OnMirrorControlSetMousePoint(int value, string deviceID)
        {
            foreach (MirrorForm form in MirrorFormsMgr.FormList)
            {
                if (form.ContentForm is AndroidMirrorContentForm f && f.OnMirrorControlSetMousePoint(deviceID, value))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. When no devices remain, the USB form (id ulong.MaxValue) shows
        /// its connect panel if it is the only form, and closes otherwise. On add, that form is
        /// fetched or created, shown and laid out, then told of the change. On removal with devices
        /// left, the existing Android form refreshes.
        /// </summary>
        void OnMirrorControlDeviceChanged(string deviceID, string deviceIP, bool add)
        {
            log.InfoFormat("OnMirrorControlDeviceChanged DeviceID={0} isAdd={1}", deviceID, add);
            this.SafeInvokeCallback(delegate()
            {
                if (MirrorControl.DeviceCount == 0)
                {
                    MirrorForm frm = MirrorFormsMgr.GetExistMirrorForm(ulong.MaxValue);
                    if (frm != null)
                    {
                        if (MirrorFormsMgr.IsTheOnlyForm(frm))
                        {
                            frm.ContentForm?.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 1);
                        }
                        else
                        {
                            frm.DoClose();
                        }

                        return;
                    }
                }
                else
                {
                    if (add)
                    {
                        MirrorForm frmAndroid = MirrorFormsMgr.GetMirrorForm(MirrorFormType.Android, ulong.MaxValue);
                        if (frmAndroid != null)
                        {
                            frmAndroid.Show();
                            MirrorFormsMgr.AutoLayout();
                            frmAndroid.ContentForm?.OnMirrorControlDeviceChanged();
                        }
                    }
                    else
                    {
                        if (!add && MirrorControl.DeviceCount > 0)
                        {
                            log.InfoFormat("Remove Device and Refresh DeviceChanged()");
                            MirrorForm mirrorForm = MirrorFormsMgr.GetExistMirrorForm(MirrorFormType.Android);
                            mirrorForm?.ContentForm?.OnMirrorControlDeviceChanged();
                        }                        
                     }
                 }
            });
        }

        /// <summary>
        /// Returns the USB form's render window (id ulong.MaxValue) as an int; uId appears only in
        /// the log line.
        /// </summary>
        int OnGetWindowsHandle(string deviceID)
        {
            ulong uId = 100001;
            int ret = (int)GetGetParentWindowHandle(ulong.MaxValue);

            log.InfoFormat("MirrorControl OnGetWindowsHandle() DeviceID={0} UId={1}", deviceID, uId);

            return ret;
        }

        /// <summary>
        /// Shows the USB form as a new mirror form and passes it the device's screen size. Nothing
        /// happens if that form does not exist.
        /// </summary>
        void OnGetNotifyWinSizeHandle(string deviceID, int width, int height)
        {
            this.SafeInvokeCallback(delegate ()
            {
                AndroidMirrorForm frm = MirrorFormsMgr.GetExistMirrorForm(ulong.MaxValue) as AndroidMirrorForm;
                if (frm != null)
                {
                    MirrorFormsMgr.ShowNewMirrorForm(frm);
                    log.InfoFormat("MirrorControl OnGetNotifyWinSizeHandle() DeviceID={0} Width={1} Height={2}", deviceID, width, height);
                    frm.ContentForm.SetMirrorScreenSize(deviceID, width, height);
                }
            });
        }

        /// <summary>
        /// Does nothing; StartServices subscribes it and StopServices removes it.
        /// </summary>
        void OnGetConnectStatusHandle(string deviceID, int status)
        {
        }

        /// <summary>
        /// Updates the status-bar form first. On disconnect, remote drawing is closed, and the
        /// remote form is closed or reset in the same way as the PPT form. On connect, type 2 opens
        /// an iOS form and type 3 an Android form under id ulong.MaxValue - 1; the form is marked
        /// remote and set to minimise automatically with argument 2.
        /// </summary>
        void OnRemoteDeviceConnect(bool connected, int type , string deviceName)
        {
            this.SafeInvokeCallback(() =>
            {
                ShowRemoteConnecter(connected, deviceName);

                if (!connected)
                {
                    OnRemoteDrawStatus(0);

                    MirrorForm remoteMirrorForm = MirrorFormsMgr.GetRemoteMirrorForm();
                    if (remoteMirrorForm != null)
                    {
                        remoteMirrorForm.IsRemote = false;
                        if (!MirrorFormsMgr.IsTheOnlyForm(remoteMirrorForm))
                        {
                            remoteMirrorForm.DoClose();
                        }
                        else
                        {
                            MirrorFormsMgr.ResetToFreeForm(remoteMirrorForm);
                            remoteMirrorForm.WindowState = FormWindowState.Normal;
                            remoteMirrorForm.Activate();
                        }
                    }
                    
                }
                else if (type == 2 || type == 3)
                {
                    MirrorForm form = MirrorFormsMgr.GetMirrorForm(
                        type == 2 ? MirrorFormType.iOS : MirrorFormType.Android, ulong.MaxValue - 1);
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
        /// Status 1 opens the drawing window in Draw mode, creating it if needed. Status 0 closes
        /// it, and other values are ignored.
        /// </summary>
        void OnRemoteDrawStatus(int status)
        {
            this.SafeInvokeCallback(()=>
            {
                if (status == 1)
                {
                    if (remoteDrawWin == null)
                    {
                        remoteDrawWin = new RecEditWindow();
                        remoteDrawWin.Closed += (o, e) => { remoteDrawWin = null; };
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
        /// When DPI scaling is on, converts points to unscaled coordinates in place. Example: with
        /// factor 1.5, x = 300 becomes 200. mouseEvent 0 sets colour and width and begins an
        /// element, 2 extends it and 4 ends it. Other values, and any data arriving while no
        /// drawing window is open, are ignored.
        /// </summary>
        void OnRemoteDrawData(RemoteDrawData data)
        {
            lock (drawMutex)
            {
                this.SafeInvokeCallback(()=>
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

        void OnRemoteDrawUndoRedo(bool isUndo)
        {
            lock (drawMutex)
            {
                this.SafeInvokeCallback(()=>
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
        /// Returns 0 to refuse, 1 to allow at once, or -1 after starting a waiting session labelled
        /// "AppleVnc" for the user to confirm.
        /// </summary>
        int OnRemoteAuthCallback(string deviceName, string deviceId)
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
        #endregion

        #region 集成Cloud服务

        /// <summary>
        /// All cloud handlers share id ulong.MaxValue - 3. The existing form is reused, or a new
        /// one is created: an "ios" sender gets an iOS form and any other sender an Android form.
        /// When the sender is "windows" and the receiver differs, the form is shown, marked cloud
        /// and set to auto-minimise. The method returns the render window, or IntPtr.Zero when no
        /// form is available.
        /// </summary>
        IntPtr OnGetRenderWindowHandle(string sendType, string reviceType)
        {
            IntPtr winIntPtr = IntPtr.Zero;
            this.SafeInvokeCallback(()=> 
            {
                ulong cmdCode = ulong.MaxValue - 3;
                MirrorFormType formType = sendType == "ios" ? MirrorFormType.iOS : MirrorFormType.Android; ;

                MirrorForm frm = MirrorFormsMgr.GetExistMirrorForm(cmdCode);
                if (frm == null)
                {
                    frm = MirrorFormsMgr.GetMirrorForm(formType, cmdCode);
                }
                if (frm != null)
                {
                    winIntPtr = frm.RenderWindow;
                    frm.Visible = true;
                    if (sendType == "windows" && reviceType != sendType)
                    {
                        frm.Show();
                        frm.IsCloud = true;
                        frm.StartAutoMinimize(2);
                    }
                    MirrorFormsMgr.AutoLayout();
                    frm.BringToFront();
                }
            });
            return winIntPtr;
        }

        /// <summary>
        /// Tells the cloud content form that mirroring is shown; ignored when there is no cloud
        /// form.
        /// </summary>
        void OnMirrorShowHandle()
        {
            this.SafeInvokeCallback(() =>
            {
                ulong cmdCode = ulong.MaxValue - 3;
                MirrorForm frm = MirrorFormsMgr.GetExistMirrorForm(cmdCode);
                if (frm != null && frm.ContentForm != null)
                {
                    frm.ContentForm.OnCloudShowMirroring();
                }
            });
        }

        /// <summary>
        /// Hide counterpart of OnMirrorShowHandle.
        /// </summary>
        void OnMirrorHideHandle()
        {
            this.SafeInvokeCallback(() =>
            {
                ulong cmdCode = ulong.MaxValue - 3;
                MirrorForm frm = MirrorFormsMgr.GetExistMirrorForm(cmdCode);
                if (frm != null && frm.ContentForm != null)
                {
                    frm.ContentForm.OnCloudHideMirroring();
                }
            });
        }

        /// <summary>
        /// Passes the display size to the cloud content form and returns its render window, or
        /// IntPtr.Zero.
        /// </summary>
        IntPtr OnDisplayWindowHandle(int width, int height)
        {
            IntPtr winIntPtr = IntPtr.Zero;
            this.SafeInvokeCallback(()=> 
            {
                ulong cmdCode = ulong.MaxValue - 3;
                MirrorForm frm = MirrorFormsMgr.GetExistMirrorForm(cmdCode);
                if (frm != null && frm.ContentForm != null)
                {
                    frm.ContentForm.OnCloudWindowDisplay(width, height);
                    winIntPtr = frm.RenderWindow;
                }
            });
            return  winIntPtr;
        }

        /// <summary>
        /// Makes the same size update as OnDisplayWindowHandle without returning a handle.
        /// </summary>
        void OnSizeChangedHandle(int width, int height)
        {
            this.SafeInvokeCallback(() => 
            {
                ulong cmdCode = ulong.MaxValue - 3;
                MirrorForm frm = MirrorFormsMgr.GetExistMirrorForm(cmdCode);
                if (frm != null && frm.ContentForm != null)
                {
                    frm.ContentForm.OnCloudWindowDisplay(width, height);
                }
            });
        }
        #endregion

        #region 集成Dlna服务
        /// <summary>
        /// uid is not used. Returns the open DLNA form's render handle, or 0.
        /// </summary>
        int OnDlanGetParentWindowHandle(ulong uid)
        {
            if (dlnaConnecterForm != null)
            {
                return (int)dlnaConnecterForm.RenderWindowHandle;
            }
            return 0;
        }

        /// <summary>
        /// The open DLNA player form. Its FormClosed handler clears this field, so null means no
        /// form is open.
        /// </summary>
        private DLNAConnecterForm dlnaConnecterForm;
        /// <summary>
        /// isplay 0 closes the DLNA form. 1 opens it, or refreshes the total time if it is already
        /// open. Any other value is passed to UpdatePlayerStatus.
        /// </summary>
        void OnDlanOnPlayStatusHandle(int isplay, ulong uid)
        {
            if (isplay == 0)
            {
                this.SafeInvokeCallback(()=> 
                {
                    if (dlnaConnecterForm != null)
                    {
                        // IsCancelDisconnect is set false before Close on a stop report; the form
                        // is created with it set true.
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
                        // Every mirror form is minimised before the DLNA form opens.
                        foreach (MirrorForm form in MirrorFormsMgr.FormList)
                        {
                            form.WindowState = FormWindowState.Minimized;
                        }
                        try
                        {
                            dlnaConnecterForm = new DLNAConnecterForm();
                            dlnaConnecterForm.IsCancelDisconnect = true;
                            dlnaConnecterForm.FormClosed+= delegate(object s, FormClosedEventArgs e)
                            {
                                dlnaConnecterForm = null;
                            };

                            Rectangle rect = ScreenHelper.GetControlInsideScreenBounds(this, false);
                            // Centres the form in the screen bounds. Example: bounds starting at 0
                            // and 1920 wide with a 600-wide form give Left = 0 + (1920 - 600) / 2
                            // = 660.
                            dlnaConnecterForm.Left = rect.Left + (rect.Width - dlnaConnecterForm.Width) / 2;
                            dlnaConnecterForm.Top = rect.Top + (rect.Height - dlnaConnecterForm.Height) / 2;

                            BehaviorData.AddCount("expose_phoneDLNASuccess", 1);
                            dlnaConnecterForm.Show();
                        }
                        catch (Exception e)
                        {
                            log.InfoFormat("Dlan OnPlayStatus Exception Message={0}", e.Message);
                            // A failure to build or show the form is logged and counted; the field
                            // may already hold the new form.
                            BehaviorData.AddCount("expose_phoneDLNAFail", 1);
                        }
                    });
                }
                else
                {
                    // The total time is read on the calling thread and then handed to the form on
                    // the UI thread.
                    ulong time = DlnaLib.WXDLNAGetTotalTime();
                    this.SafeInvokeCallback(() =>
                    {
                        dlnaConnecterForm?.RefreshDlnaTotalTime(time, true);
                    });
                }
            }
            else
            {
                this.SafeInvokeCallback(() =>
                {
                    dlnaConnecterForm?.UpdatePlayerStatus(isplay);
                });
            }
        }
        #endregion

        /// <summary>
        /// Removes this form's service handlers and stops each service. RemoteServiceMgr is
        /// disconnected at once but stopped on a background task after 500 ms, so closing does not
        /// wait for it. Cloud leaves its channel and destroys its socket and client. DLNA is
        /// stopped and then uninitialised.
        /// </summary>
        void StopServices()
        {
            MirrorControl.DevicesChanged -= OnMirrorControlDeviceChanged;
            MirrorControl.GetWindowsHandle -= OnGetWindowsHandle;
            MirrorControl.GetNotifyWinSizeHandle -= OnGetNotifyWinSizeHandle;
            MirrorControl.GetConnectStatusHandle -= OnGetConnectStatusHandle;
            MirrorControl.UnInitialize();

            WebServiceMgr.WebMiraNewCastAllowed = null;
            WebServiceMgr.WebMiraMessage -= OnWebMiraMessage;
            WebServiceMgr.RequestMirrorToPc -= OnWebRequestMirrorToPc;
            WebServiceMgr.RequestMirrorToPhone -= OnWebRequestMirrorToPhone;
            WebServiceMgr.PPTConnectStateChanged -= OnWebPPTConnectStateChanged;
            WebServiceMgr.StopService();

            ChromecastServiceMgr.ChromecastGetParentWindow = null;
            ChromecastServiceMgr.ChromecastReportConnectInfo = null;
            ChromecastServiceMgr.ChromecastCheckWindowExist = null;
            ChromecastServiceMgr.ChromecastReportWindowChange -= OnChromecastReportWindowChange;
            ChromecastServiceMgr.ChromecastStartResult -= OnChromecastStartResult;
            ChromecastServiceMgr.StopService();

            AirPlayServiceMgr.AirPlayGetParentWindow = null;
            AirPlayServiceMgr.AirplayReportConnectInfo = null;
            AirPlayServiceMgr.AirPlayGetMaxDevNum = null;
            AirPlayServiceMgr.AirPlayCheckWindowExist = null;
            AirPlayServiceMgr.AirPlayStartResult -= OnAirPlayStartResult;
            AirPlayServiceMgr.AirplayReportWindowChange -= OnAirplayReportWindowChange;
            AirPlayServiceMgr.StopService();

            AusServiceMgr.AusGetHwnd = null;
            AusServiceMgr.ReportMsgEventHandle -= OnAusReportMsg;
            AusServiceMgr.WindowStateEventHandle -= OnAusWindowState;
            AusServiceMgr.StopAusService();

            WebQR.StopService();

            // The drawing window is closed before the remote handlers are removed.
            remoteDrawWin?.Close();
            RemoteServiceMgr.DeviceConnect -= OnRemoteDeviceConnect;
            RemoteServiceMgr.DrawStatus -= OnRemoteDrawStatus;
            RemoteServiceMgr.DrawData -= OnRemoteDrawData;
            RemoteServiceMgr.DrawUndoRedo -= OnRemoteDrawUndoRedo;
            RemoteServiceMgr.DisConnect();
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(500);
                RemoteServiceMgr.StopService();
            });

            CloudServiceMgr.GetRenderWindowHandle -= OnGetRenderWindowHandle;
            CloudServiceMgr.MirrorShowHandle -= OnMirrorShowHandle;
            CloudServiceMgr.WXAgoraDisplayWindowHandle -= OnDisplayWindowHandle;
            CloudServiceMgr.MirrorHideHandle -= OnMirrorHideHandle;
            CloudServiceMgr.WXAgoraSizeChangedHandle -= OnSizeChangedHandle;

            CloudServiceMgr.WXAgoraLeaveChannel();
            CloudServiceMgr.WXSocketClientDestory();
            CloudServiceMgr.WXAgoraClientDestory();

            DlnaServiceMgr.DlnaGetParentWindowHandle -= OnDlanGetParentWindowHandle;
            DlnaServiceMgr.DlnaOnPlayStatusHandle -= OnDlanOnPlayStatusHandle;
            DlnaServiceMgr.StopDlnaService();
            DlnaServiceMgr.UnInitDlnaService();
        }

        /// <summary>
        /// When a hotspot is running, a modal confirmation decides whether to stop it. Otherwise
        /// StopHotspot is still called, with two arguments.
        /// </summary>
        void StopWiFiHotspotOrNot()
        {
            if (WiFiHotspotHelper.IsHotspotStarted)
            {
                if (new StopWiFiHotspotConfirmForm().ShowDialog() == DialogResult.Yes)
                {
                    WiFiHotspotHelper.StopHotspot(true, true, true);
                }
            }
            else
            {
                WiFiHotspotHelper.StopHotspot(true, true);
            }
        }

        #endregion
    }
}
