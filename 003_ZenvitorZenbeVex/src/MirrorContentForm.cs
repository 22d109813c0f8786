/*
 * Hosts the content area of a mirror window: one main panel at a time from normalPanels, chosen by
 * ShowPanel, plus the settings and gifts panels, which ShowExtPanel stacks on top in extPanels.
 * The Playing and Mirroring flags drive UpdateConnectedStatus, which picks the mirror panel or the
 * connect panel and reports the connected state to ParentMirrorForm. StartDeviceControl runs the
 * device's StartControl on a background task and hands the return code back through
 * SafeInvokeCallback to OnStartDeviceControlResult, which picks the panel for each failure code.
 * The owned white board and screenshot tip forms follow this form's bounds and TopMost. Derived
 * forms fill in the virtual hooks, such as SupportControl, OnDisconnect and GetContentWindowImage.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading.Tasks;
using System.Web.UI;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using Zenvitor.ZenbeVex.AusLib;
using Zenvitor.ZenbeVex.BaseForms;
using Zenvitor.ZenbeVex.Controls;
using Zenvitor.ZenbeVex.Controls.Connect;
using Zenvitor.ZenbeVex.Mirror;
using Zenvitor.ZenbeVex.WebConnect;
using Zenvitor.ZenbeVex.WPF;
using Zenvitor.CommUtilities;
using Zenvitor.Utils.Record;
using log4net;
using Control=System.Windows.Forms.Control;
using Screen=System.Windows.Forms.Screen;
using Size=System.Drawing.Size;
using Point=System.Drawing.Point;

#endregion

namespace Zenvitor.ZenbeVex
{
    public partial class MirrorContentForm : BaseForm
    {
        /// <summary>
        /// Only OnMirrorControlDeviceChanged uses this; while it is null, device changes are not
        /// passed on.
        /// </summary>
        public UsbConnectCtrl UsbConnectCtrl { get; set; }

        /// <summary>
        /// Created on the first ShowWhiteBoard call and set back to null when that form closes; the
        /// next ShowWhiteBoard then builds a new one.
        /// </summary>
        WhiteBoardForm whiteBoradForm;

        /// <summary>
        /// Created on the first ShowScreenshotTip call and set back to null when that form closes.
        /// </summary>
        ScreenshotTipForm screenshotTipForm;

        /// <summary>
        /// Stack of overlay panels (Setting, Gifts) in the order shown; the last entry is the
        /// frontmost. ShowExtPanel removes an index before adding it again, so each index appears
        /// at most once, and the count is copied into ExtPanelShowingStatus.
        /// </summary>
        List<PanelIndex> extPanels = new List<PanelIndex>();

        /// <summary>
        /// Filled by InitializePanels. Setting and Gifts are not in it, so ShowPanel never shows
        /// them; ShowExtPanel handles those two.
        /// </summary>
        Dictionary<PanelIndex, ContentPanel> normalPanels = new Dictionary<PanelIndex, ContentPanel>();

        /// <summary>
        /// The current's control device.
        /// </summary>
        protected DeviceInfo curControlDevice;

        /// <summary>
        /// Last device which control with this app.
        /// </summary>
        protected DeviceInfo lastControlDevice;

        /// <summary>
        /// Records whether the board is meant to be shown. ShowExtPanel can hide the board's window
        /// while this stays true, and it makes the window visible again once no overlay is left.
        /// </summary>
        bool whiteBoardShown;

        /// <summary>
        /// Starts as ConnectControl, the enum's zero value, even though InitializePanels hides
        /// every panel; OnLoad then calls ShowPanel to make a panel visible.
        /// </summary>
        PanelIndex showingPanelIndex;

        /// <summary>
        /// Number of overlay panels currently open; 0 means none.
        /// </summary>
        int extPanelShowingStatus;

        /// <summary>
        /// Indicate whether this form is recording the device display.
        /// </summary>
        protected bool recordingThis;

        /// <summary>
        /// Indicate the recording will be started automatically when this finished last recording.
        /// </summary>
        bool autoStartRecWhenStopped;

        bool playing;

        bool mirroring;

        /// <summary>
        /// Backing field for ViewRotate; every change swaps the width and height of ShowScreenSize
        /// while connected.
        /// </summary>
        int viewRotate;

        /// <summary>
        /// Starts at -1, the "not shown" state.
        /// </summary>
        int deviceWinStatus = -1;

        bool reverseControlConnected;

        bool isGameMode;

        /// <summary>
        /// Empty until a derived form sets a size; OnCloudHideMirroring resets it to empty.
        /// </summary>
        Size showScreenSize = Size.Empty;

        ILog log = LogManager.GetLogger(typeof(MirrorContentForm));

        /// <summary>
        /// Starts as None. It is changed only through MirroringType, so OnMirrorTypeChanged sees
        /// every change.
        /// </summary>
        MirrorType mirroringType;

        /// <summary>
        /// Created on the first AdbConflict result and reused for later ones.
        /// </summary>
        AdbConflictWindow adbWindow;

        public MirrorContentForm()
        {
            // Must run before InitializePanels, which puts the panel fields this call creates into
            // normalPanels.
            InitializeComponent();

            SetToolTipFormStyle();
            InitializePanels();

            // Lets the form see key events before the focused child panel does.
            KeyPreview = true;

            // Works together with OnFormClosing, which cancels any close that the user starts.
            DisableUserClose = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The guide is shown once: the setting is cleared as soon as the guide is chosen.
            if (AppSettings.ShowGuide)
            {
                AusServiceMgr.IsAcceptAusReportMsg = false;

                AppSettings.ShowGuide = false;
                ShowPanel(PanelIndex.MainGuide);
            }
            else
            {
                // ConnectStatus becomes the recorded panel first, so the next call really switches
                // away from it; ConnectControl opens at page 0 when WifiPrefered is true and at
                // page 1 otherwise.
                ShowPanel(PanelIndex.ConnectStatus);
                ShowPanel(PanelIndex.ConnectControl, WifiPrefered ? 0 : 1, 0);
            }

            // Removed again in OnFormClosing once a close goes ahead, so settings changes stop
            // reaching a closed form.
            AppSettings.PropertyChanged += OnPropertyChangedEventHandler;

            if (!DesignMode)
            {
                LanguageHelper.LanguageChanged += OnLanguageChanged;
            }
            // Sizes every panel to the client area now, and again on every later resize.
            UpdateLayout();

            SizeChanged += (a, d) => UpdateLayout();

            // Registered only when SupportControl is true; OnFormClosing unregisters under the
            // same condition.
            if (SupportControl)
            {
                connectingStatusPanel.RegisterControlProgressHandler();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Sets the native window title to the localized text for the "ScreenLiveForm" key.
            BaseForms.Win32.SetWindowText(Handle, Lang.Get("ScreenLiveForm"));
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // A close goes ahead only when UserClosingForm is set or Program.Exiting is true; in
            // every other case it is cancelled and the form stays open.
            if (!UserClosingForm && Program.Exiting != true)
            {
                e.Cancel = true;
            }

            // Cleanup runs only for a close that goes ahead: the form is hidden, the connection is
            // dropped and the event subscriptions are removed.
            if (!e.Cancel)
            {
                Hide();

                DisConnect();

                AppSettings.PropertyChanged -= OnPropertyChangedEventHandler;

                if (SupportControl)
                {
                    connectingStatusPanel.UnRegisterControlProgressHandler();
                }

                LanguageHelper.LanguageChanged -= OnLanguageChanged;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Every ContentPanel among the child controls is cleaned up, the settings and gifts
            // panels included, not only those in normalPanels.
            foreach (var item in Controls)
            {
                var panel = item as ContentPanel;
                if (panel != null)
                {
                    panel.ClearUp();
                }
            }

        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool handled = false;

            // Escape only leaves full screen on the parent form. Any other key returns false
            // without calling base.ProcessCmdKey.
            if (keyData == Keys.Escape && ParentMirrorForm != null && ParentMirrorForm.Fullscreened)
            {
                ParentMirrorForm.Fullscreened = false;
                handled = true;
            }
            return handled;
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            // Repaints the whole form after every move.
            Refresh();
        }

        /// <summary>
        /// Each event starts with an empty delegate, so it can be raised without a null check.
        /// </summary>
        public event EventHandler ReverseControlConnectedChanged = delegate { };
        public event EventHandler TopMostChanged = delegate { };
        public event EventHandler ShowingIndexChanged = delegate { };
        public event EventHandler ExtPanelShowingStatusChanged = delegate { };
        public event EventHandler WhiteBoardShownChanged = delegate { };
        public event Action IsGameModeChanged = delegate { };
        public event EventHandler ShowingConnectConfirm = delegate { };
        public event Action<bool> NotVIPMirroringChanged = delegate { };


        public DeviceInfo CurControlDevice => curControlDevice;

        public DeviceInfo LastControlDevice => lastControlDevice;

        /// <summary>
        /// 白板状态
        /// </summary>
        public bool WhiteBoardShown
        {
            get { return whiteBoardShown; }
            private set
            {
                // The event fires only on a real change, so setting the same value twice raises it
                // once.
                if (whiteBoardShown != value)
                {
                    whiteBoardShown = value;

                    WhiteBoardShownChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 窗口句柄
        /// </summary>
        public virtual IntPtr RenderWindowHandle
        {
            get
            {
                // Asks the mirror panel for its render window with type -1; returns IntPtr.Zero
                // when there is none.
                var renderWin = GetRenderWindow(-1);
                if (renderWin == null) return IntPtr.Zero;

                return renderWin.Handle;
            }
        }

        /// <summary>
        /// 白板窗口
        /// </summary>
        public WhiteBoardForm WhiteBoardForm
        {
            get { return whiteBoradForm; }
        }

        /// <summary>
        /// 小键盘窗口句柄
        /// </summary>
        public virtual KeyboardSettingWindow KeyboardSetWindow
        {
            // The base form has no keypad window. GetCurrentKeyboardOpacity and
            // OnIsGameModeChanged check for null and fall back to other behaviour.
            get { return null; }
        }
        public virtual EnterKeyWindow EnterKeySetWindow
        {
            get { return null; }
        }

        /// <summary>
        /// 控制空间页：显示主界面，镜像页，设置页
        /// </summary>
        /// <remarks>
        /// 目前该方法几乎只会窗口显示时更新
        /// </remarks>
        public PanelIndex ShowingPanelIndex
        {
            get { return showingPanelIndex; }
            set
            {
                // Only a real change calls OnShowingPanelIndexChanged, which raises
                // ShowingIndexChanged through SafeBeginInvokeCallback.
                if (showingPanelIndex != value)
                {
                    showingPanelIndex = value;
                    OnShowingPanelIndexChanged();
                }
            }
        }

        /// <summary>
        /// 控制空间页：仅指占用其他页的界面，包括镜像页和白板）
        /// </summary>
        public int ExtPanelShowingStatus
        {
            get { return extPanelShowingStatus; }
            set
            {
                // ShowExtPanel sets this to extPanels.Count, so it moves up or down by one for
                // each overlay opened or closed.
                if (extPanelShowingStatus != value)
                {
                    extPanelShowingStatus = value;
                    ExtPanelShowingStatusChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 置顶状态
        /// </summary>
        public new bool TopMost
        {
            get
            {
                return base.TopMost;
            }
            set
            {
                // The owned white board and screenshot tip forms follow the new value here; forms
                // created later copy TopMost when they are built.
                if (base.TopMost != value)
                {
                    base.TopMost = value;

                    if (whiteBoradForm != null)
                    {
                        whiteBoradForm.TopMost = value;
                    }

                    if (screenshotTipForm != null)
                    {
                        screenshotTipForm.TopMost = value;
                    }

                    TopMostChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 是否显示Wifi镜像页
        /// </summary>
        protected virtual bool WifiPrefered
        {
            // The base form always asks for page 0 of the connect panel on load; derived forms can
            // override this.
            get { return true; }
        }

        /// <summary>
        /// 屏幕结束后自动启动录制，用于修改录制参数后停止录制重新录制并获取修改后的参数
        /// </summary>
        protected bool AutoStartRecWhenStopped
        {
            get { return autoStartRecWhenStopped; }
            set { autoStartRecWhenStopped = value; }
        }

        /// <summary>
        /// 投屏接收状态（针对连接的一个连接，可能有多个）
        /// </summary>
        public bool Playing
        {
            get { return playing; }
            protected set
            {
                // Only a real change runs OnPlayingChanged, which picks the panel again through
                // UpdateConnectedStatus.
                if (playing != value)
                {
                    playing = value;
                    this.SafeInvokeCallback(() =>
                    {
                        OnPlayingChanged();
                    });
                }
            }
        }

        /// <summary>
        /// 开始Apple和安卓的投射
        /// </summary>
        public bool Mirroring
        {
            get { return mirroring; }
            protected set
            {
                if (mirroring != value)
                {
                    mirroring = value;

                    // Listeners get the new value at once, before OnMirroringChanged runs through
                    // SafeInvokeCallback.
                    NotVIPMirroringChanged?.Invoke(mirroring);

                    this.SafeInvokeCallback(() =>
                    {
                        OnMirroringChanged();
                    });
                }
            }
        }

        /// <summary>
        /// 控制空间的窗口位置状态
        /// </summary>
        /// <remarks>
        /// -1代表未显示，0代表正常位置，1代表最大化或最小化
        /// </remarks>
        protected int DeviceWinStatus
        {
            get { return deviceWinStatus; }
            set
            {
                // Unlike the other setters, this one calls OnDeviceWinStatusChanged on every
                // assignment, even when the value is unchanged.
                deviceWinStatus = value;
                OnDeviceWinStatusChanged();
            }
        }

        /// <summary>
        /// 显示内容画面的宽度和高度
        /// </summary>
        /// <remarks>
        /// 目前显示的分辨率，比如横手机，宽高要设置换过来
        /// </remarks>
        public Size ShowScreenSize
        {
            get { return showScreenSize; }
            protected set
            {
                // Only a real change is logged and passed to OnShowScreenSizeChanged, so resetting
                // to the same size does nothing.
                if (showScreenSize != value)
                {
                    showScreenSize = value;
                    log.InfoFormat("Show screen size:{0}.", showScreenSize.ToString());
                    OnShowScreenSizeChanged();
                }
            }
        }

        /// <summary>
        /// 显示的旋转角度
        /// </summary>
        public int ViewRotate
        {
            get { return viewRotate; }
            set
            {
                // Any change, not only a quarter turn, swaps the size in OnViewRotateChanged.
                // Going 0 to 90 turns 1080x1920 into 1920x1080, and going 0 to 180 swaps it the
                // same way.
                if (viewRotate != value)
                {
                    viewRotate = value;

                    OnViewRotateChanged();
                }
            }
        }

        /// <summary>
        /// 反控是否开启
        /// </summary>
        /// <remarks>
        /// 反控开启的判定可能依据系统类型不同而不同，比如ios通过是否获取到旋转信息，安卓通过广播
        /// </remarks>
        public bool ReverseControlConnected
        {
            get { return reverseControlConnected; }
            protected set
            {
                // OnReverseControlConnectedChanged runs only on a real change, but the public
                // event below fires on every assignment.
                if (reverseControlConnected != value)
                {
                    reverseControlConnected = value;
                    OnReverseControlConnectedChanged();
                }

                ReverseControlConnectedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 是否已经打开了反控服务
        /// </summary>
        /// <remarks>
        /// 反控开启的判定可能依据系统类型不同而不同，比如通过调用airplay的相关服务
        /// </remarks>
        public bool IsOpenReverseService { get; protected set; }

        public string DeviceName { get; protected set; }

        public virtual void ShowReverseControlTip()
        {
        }

        public MirrorForm ParentMirrorForm { get; set; }

        public virtual bool SupportControl => false;

        /// <summary>
        /// True only while the connect-status panel is the recorded panel and that panel has been
        /// marked as failed.
        /// </summary>
        public bool IsShowingConnectingFailed => ShowingPanelIndex == PanelIndex.ConnectStatus && connectingStatusPanel.Failed;

        public bool IsGameMode
        {
            get { return isGameMode; }
            protected set
            {
                if (isGameMode != value)
                {
                    isGameMode = value;
                    OnIsGameModeChanged();
                }
            }
        }

        protected MirrorType MirroringType
        {
            get { return mirroringType; }
            set
            {
                if (mirroringType != value)
                {
                    // The old value is kept so the hook gets both the old and the new type.
                    var oldType = mirroringType;

                    mirroringType = value;

                    OnMirrorTypeChanged(oldType, mirroringType);
                }
            }
        }

        protected virtual void OnMirrorTypeChanged(MirrorType oldValue, MirrorType newValue) { }

        /// <summary>
        /// 截图控制空间并弹出提示
        /// </summary>
        public void Screenshot()
        {
            // Nothing is captured when neither a mirror nor a stream is active.
            if (!Mirroring && !Playing)
            {
                return;
            }

            // The file path is worked out even when the image goes to the clipboard; in that case
            // it is not used.
            string path = ScreenshotHelper.GetOutputFilePath();
            // The bitmap is disposed at the end of this block, after it has been saved or copied.
            using (Bitmap screen = GetContentWindowImage(AppSettings.ScreenshotCutScreen))
            {
                if (screen == null)
                {
                    log.Error("Screen shot got null bitmap for window.");
                    return;
                }
                // The white board is drawn over the capture only when the setting asks for the
                // whole window, not a screen cut, and only while the board is visible. It is
                // stretched to the full bitmap size.
                if (!AppSettings.ScreenshotCutScreen)
                {
                    if (whiteBoradForm != null && whiteBoradForm.Visible)
                    {
                        using (Bitmap whiteBoardBm = whiteBoradForm.GetBufferedBitmap())
                        {
                            if (whiteBoardBm != null)
                            {
                                using (Graphics g = Graphics.FromImage(screen))
                                {
                                    g.DrawImage(whiteBoardBm, 0, 0, screen.Width, screen.Height);
                                }
                            }
                            else
                            {
                                log.Warn("Screen shot got null bitmap for white board.");
                            }
                        }
                    }
                }

                try
                {
                    // The output target and format come from settings as plain strings: anything
                    // other than "Clipboard" saves to a file, and any format other than "JPG" is
                    // written as PNG.
                    if (AppSettings.OutputImageTo == "Clipboard")
                    {
                        // The tip appears only when the clipboard helper reports success; a failed
                        // copy shows nothing.
                        if (ClipboardHelper.SetImageToClipboard(screen))
                        {
                            ShowScreenshotTip(true);
                        }
                    }
                    else
                    {
                        screen.Save(path, AppSettings.OutputImageFileFormat == "JPG" ? ImageFormat.Jpeg : ImageFormat.Png);
                        // The tip gets the saved path so it can refer to the file.
                        ShowScreenshotTip(false, path);
                    }
                }
                catch (Exception ex)
                {
                    // Errors from saving or copying are logged with their message only, and the
                    // user is not told.
                    log.ErrorFormat("Error in screen shot: {0}.", ex.Message);
                }
            }
        }

        /// <summary>
        /// 显示或隐藏水印
        /// </summary>
        public void SetwaterMarkVisible()
        {
            mirrorShowPanel.SetWaterMarkVisible();
        }

        /// <summary>
        /// 获取镜像类型
        /// </summary>
        /// <returns></returns>
        public MirrorType GetMirroringType()
        {
            return mirroringType;
        }

        /// <summary>
        /// 查看账号
        /// </summary>
        public void ShowAccount()
        {
            // The mask is turned on before AppMainForm.Instance.ShowAccount runs and turned off
            // after it returns.
            ShowDisableMask(true);
            AppMainForm.Instance.ShowAccount(this);
            ShowDisableMask(false);
        }

        /// <summary>
        /// 如果license刷新，则重新显示投屏页。不然投屏页可能会卡在倒计时页世界
        /// </summary>
        public void CheckIfLicenceUpdated()
        {
            // Leaves the screen-off panel for the mirror panel only when that panel is showing and
            // the ScreenOffTip operation is now authorised.
            if (ShowingPanelIndex == PanelIndex.ScreenOff && RegisterMgr.CheckOperAuthoried(AuthoriedOper.ScreenOffTip))
            {
                SwithShowingPanel(PanelIndex.ScreenOff, PanelIndex.MirrorShow);
            }
        }

        public virtual void OnChangedSize() {

        }

        public virtual void OnDlanConnectChanged(int isplay, ulong uid) {

        }
        /// <summary>
        /// 停止计时器
        /// </summary>
        public void MirroringStopDurations(bool IsStop = false)
        {
            // With IsStop set, the timer is stopped even while the mirror panel is hidden;
            // otherwise it is stopped only if that panel is visible.
            if (IsStop)
            {
                mirrorShowPanel.StopDurations();
                log.Info("MirroringStopDurations Stop=true");
                return;
            }

            if (mirrorShowPanel.Visible)
            {
                log.Info("MirroringStopDurations Stop=false");
                mirrorShowPanel.StopDurations();
            }
        }
        /// <summary>
        /// 显示等待不跳转投屏页页
        /// </summary>
        public void ShowWaitingConnect(string deviceName, int toType)
        {
            // The wait panel gets the name and type before it is shown. ShowingConnectConfirm is
            // raised after the panel switch.
            waitConnectPanel.SetDeviceName(deviceName, toType);
            waitConnectPanel.StartWaiting();

            ShowPanel(PanelIndex.WaitConnect);
            ShowingConnectConfirm(this, EventArgs.Empty);
        }
        /// <summary>
        /// 等待投屏成功
        /// </summary>
        public void AllowConnect()
        {
            // The prefix of the pending session id picks the channel. For "Amcast-123" the text
            // "AllowMirrorToPc" is sent to "123"; "AndroidVnc-" sends "AllowMirrorToPhone";
            // "AppleVnc-" goes to RemoteServiceMgr with true. Any other prefix does nothing.
            var from = ParentMirrorForm?.WaitSessionID;
            if (!string.IsNullOrEmpty(from))
            {
                if (from.StartsWith("Amcast-"))
                {
                    WebServiceMgr.SendChannelMessage(from.Substring("Amcast-".Length), "AllowMirrorToPc");
                }
                else if (from.StartsWith("AndroidVnc-"))
                {
                    WebServiceMgr.SendChannelMessage(from.Substring("AndroidVnc-".Length), "AllowMirrorToPhone");
                }
                else if (from.StartsWith("AppleVnc-"))
                {
                    RemoteServiceMgr.AllowOrRefuseSession(from.Substring("AppleVnc-".Length), true);
                }
            }
            else
            {
                // With no pending session, an AirPlay or ChromeCast mirror goes straight to the
                // mirror panel.
                if (MirroringType == MirrorType.ChromeCast || MirroringType == MirrorType.AirPlay)
                {
                    ShowPanel(PanelIndex.MirrorShow);
                }
            }
        }

        /// <summary>
        /// 拒绝镜像连接
        /// </summary>
        public void RefuseConnect()
        {
            var from = ParentMirrorForm?.WaitSessionID;
            if (string.IsNullOrEmpty(from))
            {
                // With no pending session, refusing an AirPlay or ChromeCast mirror drops the
                // connection.
                if (MirroringType == MirrorType.ChromeCast || MirroringType == MirrorType.AirPlay)
                {
                    DisConnect();
                }
                return;
            }
            // Uses the same prefix rules as AllowConnect, with the refuse texts, and false for
            // Apple sessions.
            if (from.StartsWith("Amcast-"))
            {
                WebServiceMgr.SendChannelMessage(from.Substring("Amcast-".Length), "RefuseMirrorToPc");
            }
            else if (from.StartsWith("AndroidVnc-"))
            {
                WebServiceMgr.SendChannelMessage(from.Substring("AndroidVnc-".Length), "RefuseMirrorToPhone");
            }
            else if (from.StartsWith("AppleVnc-"))
            {
                RemoteServiceMgr.AllowOrRefuseSession(from.Substring("AppleVnc-".Length), false);
            }
            // The pending session is cleared after any non-empty id, even one whose prefix matched
            // nothing.
            ParentMirrorForm.ClearWaitSession();
        }
        /// <summary>
        /// 显示白板（只有反控状态才有效）
        /// </summary>
        /// <param name="show"></param>
        public void ShowWhiteBoard(bool show)
        {
            // Built on demand, so the hide branch may create the board only to hide it.
            if (whiteBoradForm == null)
            {
                CreateWhiteBoardForm();
            }

            if (show)
            {
                // The board covers this form exactly; the handlers added in CreateWhiteBoardForm
                // keep it there when the form moves or resizes.
                whiteBoradForm.Bounds = Bounds;
                whiteBoradForm.Show();

                WhiteBoardShown = true;
            }
            else
            {
                if (whiteBoradForm.Visible)
                {
                    // Usage data is collected only from a visible board, before it is hidden, and
                    // recorded only when the collector returns a non-empty result.
                    var info = whiteBoradForm.DataCollector?.Invoke();
                    if (info != null && info.Count > 0)
                    {
                        BehaviorData.AddEvent("click_toolBar_whiteBoard", info);
                    }
                }

                // Hiding also removes every element and the undo and redo history, so the board
                // always opens empty the next time.
                whiteBoradForm.Hide();
                whiteBoradForm.RemoveAllElements(false);
                WhiteBoardForm.ClearUndoRedoState();

                WhiteBoardShown = false;
            }
        }

        /// <summary>
        /// 显示小键盘
        /// </summary>
        /// <param name="setting"></param>
        public virtual void ShowKeyboard(bool setting) { }

        public virtual void ShowEnterKeyWindow(bool setting, bool show = true) { }

        public virtual void RequestAdsStart() { }

        public virtual void OnAusMessage(STATE_CODE code) { }

        #region Cloud mode

        public virtual void GameKeyDown(KeyEventArgs e) { }

        public virtual void OnCloudShowMirroring()
        {
            // Setting Mirroring to true runs UpdateConnectedStatus and moves to the mirror panel.
            // In cloud mode the options button is turned off and recording is not offered.
            Playing = false;
            Mirroring = true;
            ParentMirrorForm.ToolbarForm.EnableButton(MirrorToolbarForm.ButtonIndexOptions, false);

            ParentMirrorForm.IsRecordSupported = false;

            ParentMirrorForm.CheckAutoFullscreen();
        }

        public void OnCloudHideMirroring()
        {
            // The flags are cleared before ViewRotate is reset, so OnViewRotateChanged finds
            // nothing connected and does not swap the size that was just emptied.
            Playing = false;
            Mirroring = false;

            ShowScreenSize = Size.Empty;
            ViewRotate = 0;

            ParentMirrorForm.IsRecordSupported = true;
            MirrorFormsMgr.ResetToFreeForm(ParentMirrorForm);

            // UpdateConnectedStatus has already shown the connect panel when Mirroring turned
            // false; this call moves it to page 0, sub-page 2.
            ShowPanel(PanelIndex.ConnectControl, 0, 2);
        }

        public virtual void OnCloudWindowDisplay(int width, int height) { }

        #endregion

        /// <summary>
        /// 获取当前（或当修设置值）小键盘透明度
        /// </summary>
        /// <returns>0~100</returns>
        public int GetCurrentKeyboardOpacity()
        {
            // The window holds the opacity as a fraction, which is scaled to a whole percent and
            // truncated: 0.755 becomes 75. Without a window, the stored setting is returned.
            if (KeyboardSetWindow != null)
            {
                return (int)(KeyboardSetWindow.KeyboardOpacity * 100);
            }
            else
            {
                return AppSettings.KeyboardOpacity;
            }
        }

        /// <summary>
        /// 清除白板
        /// </summary>
        public void ClearWhiteBoard()
        {
            // Does the same as ShowWhiteBoard(false) but records no usage data; it expects the
            // board form to already exist.
            whiteBoradForm.Hide();
            WhiteBoardShown = false;

            whiteBoradForm.RemoveAllElements(false);
            whiteBoradForm.ClearUndoRedoState();
        }

        /// <summary>
        /// 显示某一个index的panel
        /// </summary>
        /// <param name="index"></param>
        /// <param name="pageIndex">控件里边的page index</param>
        /// <param name="subIndex">控件里边的subpage index</param>
        public void ShowPanel(PanelIndex index, int pageIndex = -1, int subIndex = -1)
        {
            // Asking again for the panel already shown, with no page arguments, does nothing.
            // ShowPanel(ConnectControl) while on ConnectControl returns at once, while
            // ShowPanel(ConnectControl, 1, 0) runs again to switch pages.
            if (ShowingPanelIndex == index && pageIndex == -1 && subIndex == -1)
            {
                return;
            }

            log.DebugFormat("Show panel: form {0}, to {1}.", ShowingPanelIndex.ToString(), index.ToString());

            // The mirror panel cannot be shown while nothing is connected. UpdateConnectedStatus
            // then takes its disconnected branch and shows the connect panel instead.
            if (index == PanelIndex.MirrorShow && !Mirroring && !Playing)
            {
                UpdateConnectedStatus();
                return;
            }

            // The current panel is hidden only when switching to a different one, so a page change
            // on the same panel never makes it flicker off.
            var showing = normalPanels.ContainsKey(ShowingPanelIndex) ? normalPanels[ShowingPanelIndex] : null;
            if (showing != null && ShowingPanelIndex != index)
            {
                showing.Visible = false;
            }

            // For an index with no panel in the map, ShowingPanelIndex stays unchanged.
            var panel = normalPanels.ContainsKey(index) ? normalPanels[index] : null;
            if (panel != null)
            {
                panel.Visible = true;
                // The page is chosen before OnShownTo is called, so the panel knows its page when
                // it is told it was shown.
                panel.ShowPage(pageIndex, subIndex);
                panel.OnShownTo();

                ShowingPanelIndex = index;
            }

            // Every panel except the mirror panel closes the white board, and its content is
            // cleared with it.
            if (index != PanelIndex.MirrorShow)
            {
                ShowWhiteBoard(false);
            }

            Refresh();
        }

        /// <summary>
        /// 切换显示index的panel
        /// </summary>
        /// <param name="fromIndex"></param>
        /// <param name="toIndex"></param>
        public void SwithShowingPanel(PanelIndex fromIndex, PanelIndex toIndex)
        {
            // The switch happens only while the from panel is actually visible; otherwise the call
            // does nothing.
            var showing = normalPanels.ContainsKey(fromIndex) ? normalPanels[fromIndex] : null;
            if (showing != null && showing.Visible)
            {
                ShowPanel(toIndex);
            }
        }

        /// <summary>
        /// 查看是否显示某一个index的panel
        /// </summary>
        /// <param name="panelIndex"></param>
        public bool IsExtPanelShowing(PanelIndex panelIndex)
        {
            // Only Setting and Gifts count as overlays; every other index returns false.
            if (panelIndex == PanelIndex.Setting)
            {
                return settingPanel.Visible;
            }

            if (panelIndex == PanelIndex.Gifts)
            {
                return toolsPanel.Visible;
            }

            return false;
        }

        /// <summary>
        /// 隐藏当前状态栈最顶层的panel
        /// </summary>
        public bool HideFrontExtPanel()
        {
            // Closes the frontmost overlay, the last one in extPanels, and reports whether there
            // was one to close.
            if (extPanels.Count > 0)
            {
                ShowExtPanel(extPanels.Last(), false);

                return true;
            }

            return false;
        }

        /// <summary>
        /// 显示设置或工具页
        /// </summary>
        public void ShowExtPanel(PanelIndex panelIndex, bool show)
        {
            ContentPanel panel = null;
            if (panelIndex == PanelIndex.Setting)
            {
                panel = settingPanel;
            }
            else if (panelIndex == PanelIndex.Gifts)
            {
                panel = toolsPanel;
            }

            if (panel == null)
            {
                return;
            }

            // The index is removed first, so showing an overlay again moves it to the top. With
            // [Setting, Gifts], showing Setting gives [Gifts, Setting]; hiding Setting leaves
            // [Gifts].
            var indexOf = extPanels.IndexOf(panelIndex);
            if (indexOf >= 0 && indexOf < extPanels.Count)
            {
                extPanels.RemoveAt(indexOf);
            }

            if (show)
            {
                panel.Visible = true;
                panel.BringToFront();

                extPanels.Add(panelIndex);
            }
            else
            {
                panel.Visible = false;
            }

            ExtPanelShowingStatus = extPanels.Count;

            if (whiteBoradForm != null)
            {
                // The board's window is visible only while the board is marked as shown and no
                // overlay is open.
                whiteBoradForm.Visible = WhiteBoardShown && ExtPanelShowingStatus == 0;
            }
        }

        public void OnMirrorControlDeviceChanged()
        {
            if(UsbConnectCtrl != null)
            {
                UsbConnectCtrl.OnDevicesChanged();
            }
        }

        /// <summary>
        /// 开始设备的镜像通道，控制空间页需要先显示镜像页，并且需要先有镜像能力
        /// </summary>
        /// <param name="di"></param>
        public void StartDeviceControl(DeviceInfo di, bool checkDeviceState = true)
        {
            // Ignored for a null device, and on forms that do not support control.
            if (di == null || !SupportControl)
            {
                return;
            }

            this.SafeInvokeCallback(() =>
            {
                // The device becomes both the current and the last one, so RetryStartDeviceControl
                // and the ADB retry can reach it after a failure.
                curControlDevice = lastControlDevice = di;
            });

            var isUsb = di.IsUSB;
            // A USB device in a non-zero state goes to the USB debugging help panel instead of
            // starting. Retries pass false to skip this check.
            if (isUsb && checkDeviceState && di.DevState != 0)
            {
                SetUSBDebugHelpDevice(di);
                ShowPanel(PanelIndex.UsbDebuggingHelp);
                return;
            }

            if (isUsb)
            {
                // The failed mark is cleared first, so the status panel shows progress and not the
                // previous error while control starts.
                connectingStatusPanel.Failed = false;
                ShowPanel(PanelIndex.ConnectStatus);
            }

            // StartControl runs on a thread-pool task, and its code is handed back through
            // SafeInvokeCallback to OnStartDeviceControlResult.
            Task.Factory.StartNew(() =>
            {
                var ret = di.StartControl();
                log.InfoFormat("StartDeviceControl ret={0}", ret);
                // When DirectCollectVideo is 1, return code 5 is treated as success (0) and the
                // device is marked as Connected.
                if (ret == 5 && (AppSettings.DirectCollectVideo == 1))
                {
                    ret = 0;
                    di.ControlState = DeviceControlState.Connected;
                }

                this.SafeInvokeCallback(() =>
                {
                    OnStartDeviceControlResult(di.ID, ret, isUsb);
                });
            });
        }

        /// <summary>
        /// 重连上一个设备
        /// </summary>
        public void RetryStartDeviceControl()
        {
            // Retries the last device only if MirrorControl still lists it. Otherwise the connect
            // panel opens at page 2 when any device is present, and at page 0 when none is.
            if (MirrorControl.DeviceExist(lastControlDevice))
            {
                StartDeviceControl(lastControlDevice, false);
            }
            else
            {
                ShowPanel(PanelIndex.ConnectControl, MirrorControl.Devices.Count > 0 ? 2 : 0);
            }
        }

        /// <summary>
        /// 开始或停止录制
        /// </summary>
        public virtual void SetRecording(bool recording)
        {
            // The base form records nothing; it only shows the trial warning when recording is
            // asked for without the RecordLimit authorisation.
            if (recording && !RegisterMgr.CheckOperAuthoried(AuthoriedOper.RecordLimit))
            {
                RegisterMgr.WarnTrial(ParentMirrorForm, 3);
            }
        }

        /// <summary>
        /// 处理小键盘消息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="wParam"></param>
        public virtual void ProcKeyBoardMessage(int msg, int wParam)
        {

        }

        /// <summary>
        /// 发送键盘消息给手机，模拟上下左右返回等操作
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        public virtual void SendKeyBoardEvent(KeybdEventType type, int value)
        {

        }


        /// <summary>
        /// 锁屏屏幕解锁
        /// </summary>
        /// <param name="model"></param>
        public virtual void SendScreenOffEvent(int model)
        {

        }

        /// <summary>
        /// 断开连接（停止服务），并回到连接主页
        /// </summary>
        public void DisConnect()
        {
            // If the connect panel is already recorded, ShowPanel returns at once, but
            // OnDisconnect still runs.
            ShowPanel(PanelIndex.ConnectControl);

            OnDisconnect();
        }

        public override void ShowDisableMask(bool show)
        {
            if (ParentMirrorForm != null)
            {
                // While the mask is on, the parent stops checking whether the mouse is over it.
                ParentMirrorForm.SuspendCheckMouseOnSelf = show;
            }


            // The settings panel and the current main panel are masked; the gifts panel is not.
            settingPanel.ShowDisableMask(show);

            if (normalPanels.ContainsKey(ShowingPanelIndex))
            {
                normalPanels[ShowingPanelIndex].ShowDisableMask(show);
            }
        }

        /// <summary>
        /// 启动airplay服务
        /// </summary>
        /// <param name="retCode"></param>
        public virtual void NotifyServiceStartFailed(int retCode)
        {
            // Code 0 means success. Any other code shows an error dialog with the localized text
            // and the code on its second line.
            if (retCode != 0)
            {
                MessageBoxForm.Show(this, string.Format("{0}\n{1}", LangEx.Get("FailStartAirPlaySvr"), retCode), App.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void SetUSBDebugHelpDevice(DeviceInfo di)
        {
            usbDebuggingHelpPanel.RelatedDeviceInfo = di;
        }

        public void SendHotkeyActionToPhone(HotkeyAction action)
        {
            // Only the volume up and volume down hotkeys are sent, and only while reverse control
            // is connected to a current device. The key event is sent on a background task.
            if (ReverseControlConnected && curControlDevice != null)
            {
                if (action == HotkeyAction.AddVolume || action == HotkeyAction.ReduceVolume)
                {
                    Task.Factory.StartNew(() =>
                    {
                        MirrorLib.SendKeybdEventEx(curControlDevice.CtrlIdentify, action == HotkeyAction.AddVolume ? KeybdEventType.Volume_Up : KeybdEventType.Volume_Down, -1, 1);
                    });
                }
            }
        }

        protected virtual void OnDisconnect()
        {

        }

        protected virtual void OnIsGameModeChanged()
        {
            // Game mode is passed to the device only when it has a control identifier; the keypad
            // window is shown in game mode and hidden otherwise.
            if (curControlDevice?.CtrlIdentify != null)
            {
                MirrorLib.StartGameEx(curControlDevice.CtrlIdentify, IsGameMode ? 1 : 0);
            }

            if (KeyboardSetWindow != null)
            {
                KeyboardSetWindow.Visibility = IsGameMode ? Visibility.Visible : Visibility.Hidden;
            }

            // Listeners hear of the change after the device and the keypad window have been
            // updated.
            IsGameModeChanged();
        }

        protected void UpdateMirrorFormForShowSize(Size showSize)
        {
            if (ParentMirrorForm != null)
            {
                ParentMirrorForm.UpdateForShowSize(showSize);
            }
        }

        /// <summary>
        /// 开启或关闭(显示镜像页面)，以及放大窗口
        /// </summary>
        protected virtual void OnPlayingChanged()
        {
            // Playing and Mirroring share UpdateConnectedStatus, so either flag changing picks the
            // panel again.
            UpdateConnectedStatus();
        }

        /// <summary>
        /// 开启或关闭(显示镜像页面)，以及放大窗口
        /// </summary>
        protected virtual void OnMirroringChanged()
        {
            UpdateConnectedStatus();
        }

        protected virtual void OnShowScreenSizeChanged()
        {
        }

        protected virtual void OnViewRotateChanged()
        {
            // A rotation while connected swaps the shown width and height and closes the Apple
            // reverse-control tip.
            if (Mirroring || Playing)
            {
                ShowScreenSize = new Size(showScreenSize.Height, showScreenSize.Width);

                ParentMirrorForm.ToolbarForm.CloseAppleReverseTip();
            }
        }

        protected void ShowErrorMessage(enumErrorCode erroCode, string message)
        {
            if (erroCode == enumErrorCode.NotEnoughSpace)
            {
                // Only NotEnoughSpace shows a dialog. The "[#part#]" placeholder is replaced by
                // the first character of the message, so "D:\" becomes "D", and by nothing when
                // the message is empty.
                var displayMessage = LangEx.Get("NotEnoughSpace").Replace("[#part#]", string.IsNullOrEmpty(message) ? "" : message.Substring(0, 1));
                MessageBoxForm.Show(this, displayMessage, LangEx.Get("CommError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected virtual void OnDeviceWinStatusChanged()
        {

        }

        protected virtual void OnReverseControlConnectedChanged()
        {

        }

        /// <summary>
        /// 开始响应连接设置页面的控制回调结果
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="retCode"></param>
        /// <param name="usb">是否在控制USB</param>
        protected virtual bool OnStartDeviceControlResult(string deviceID, int retCode, bool usb)
        {
            var prefix = "Start device control result";
            // This one text is both logged and, for USB, stored as the status panel's error
            // message.
            var logInfo = $"{prefix}: {deviceID}, {MirrorLib.GetDeviceControlErrorCodeDesc(retCode)}, usb {usb.ToString()}. retCode={retCode}";
            log.Info(logInfo);

            var succeed = retCode == 0;
            // Applies to a success while more than one mirror form exists without the MirrorBoth
            // authorisation. The device is stopped, the connect panel returns, the trial warning
            // is queued, and false is returned; every other path returns true.
            if (succeed && !RegisterMgr.CheckOperAuthoried(AuthoriedOper.MirrorBoth) && MirrorFormsMgr.Count > 1)
            {
                //显示两路镜像，且这个方案没有授权
                curControlDevice?.StopControl();
                curControlDevice = null;

                ShowPanel(PanelIndex.ConnectControl);

                this.SafeBeginInvokeCallback(() =>
                {
                    RegisterMgr.WarnTrial(this, -1);
                });

                return false;
            }

            if (succeed)
            {
                // After a success the start-now tip is shown, unless the mirror panel or the tip
                // is already showing.
                if (ShowingPanelIndex != PanelIndex.MirrorShow && ShowingPanelIndex != PanelIndex.StartNowTip)
                {
                    ShowPanel(PanelIndex.StartNowTip);
                }
            }
            else
            {
                // A failure drops the current device, while lastControlDevice is kept so the user
                // can retry it.
                curControlDevice?.StopControl();
                curControlDevice = null;
            }

            // The error panels below are used only for USB. A failed non-USB start only stops the
            // device.
            if (usb)
            {
                connectingStatusPanel.Failed = !succeed;
                connectingStatusPanel.ErrorMessage = logInfo;

                if (!succeed)
                {
                    if (retCode == (int)ControlResult.NotExist || retCode == (int)ControlResult.NeedAccept)
                    {
                        // usb is always true inside this branch, so the connect panel opens at
                        // page 1, sub-page 1.
                        ShowPanel(PanelIndex.ConnectControl, usb ? 1 : 0, 1);
                    }
                    else if (retCode == (int)ControlResult.NoPermission)
                    {
                        // The help panel gets the last device only when its id matches the one
                        // that failed.
                        if (lastControlDevice != null && lastControlDevice.ID == deviceID)
                        {
                            SetUSBDebugHelpDevice(lastControlDevice);
                        }
                        ShowPanel(PanelIndex.UsbDebuggingHelp);
                    }
                    else if (retCode == (int)ControlResult.AuthenticateFailed)
                    {
                        needInstallPanel.RelatedDeviceInfo = lastControlDevice;
                        ShowPanel(PanelIndex.NeedInstall, 1, 0);
                    }
                    else if (retCode == (int)ControlResult.DeviceBusy)
                    {
                        commonTipPanel.RelatedDeviceInfo = lastControlDevice;
                        ShowPanel(PanelIndex.CommonTip, 1);
                    }
                    else if (retCode == (int)ControlResult.DeviceRepairing)
                    {
                        commonTipPanel.RelatedDeviceInfo = lastControlDevice;
                        ShowPanel(PanelIndex.CommonTip, 3);
                    }
                    else if (retCode == (int)ControlResult.NoFreeSpace)
                    {
                        commonTipPanel.RelatedDeviceInfo = lastControlDevice;
                        ShowPanel(PanelIndex.CommonTip, 2);
                    }
                    else if (retCode == (int)ControlResult.AdbConflict)
                    {
                        // The window and its three handlers are set up once. Close hides it, clear
                        // opens the FAQ page, and success hides it and retries the last device
                        // without the state check.
                        if (adbWindow == null)
                        {
                            adbWindow = new AdbConflictWindow();
                            adbWindow.CloseAdbConflictHandle += () =>
                            {
                                adbWindow.Hide();
                            };
                            adbWindow.ClearAdbConflictHandle += () =>
                            {
                                FileManager.OpenUrl(Urls.FAQAdbConflict);
                            };
                            adbWindow.ClearAdbSuccessHandle += (result) =>
                            {
                                adbWindow.Hide();
                                StartDeviceControl(lastControlDevice, false);
                            };

                            adbWindow.SetOwner(Handle);
                        }

                        // Keeps the conflict window over this form while it is visible and the
                        // form moves.
                        LocationChanged += (a, d) =>
                        {
                            if (adbWindow?.IsVisible == true)
                            {
                                adbWindow.SetBounds(Bounds);
                            }
                        };
                        adbWindow.InitAdbConflictData();
                        adbWindow.SetBounds(Bounds);

                        adbWindow.Show();
                    }
                    else if (retCode == (int)ControlResult.AccessDenied)
                    {
                        needInstallPanel.RelatedDeviceInfo = lastControlDevice;
                        ShowPanel(PanelIndex.NeedInstall, 0, 0);
                    }
                    else
                    {
                        // For any other code, the status panel, already marked as failed above, is
                        // shown while devices remain; with no devices, the connect panel opens
                        // instead.
                        if (MirrorControl.DeviceCount > 0)
                        {
                            ShowPanel(PanelIndex.ConnectStatus);
                        }
                        else
                        {
                            //直接显示usb连接界面
                            ShowPanel(PanelIndex.ConnectControl, usb ? 1 : 0, 0);
                        }
                    }
                }
            }

            return true;
        }

        protected virtual void OnShowingPanelIndexChanged()
        {
            // ShowingIndexChanged goes through SafeBeginInvokeCallback, while the other events
            // here are raised inline.
            this.SafeBeginInvokeCallback(() =>
            {
                ShowingIndexChanged(this, EventArgs.Empty);
            });
        }

        protected Control GetRenderWindow(int type)
        {
            // Every caller here passes -1 as the type.
            return mirrorShowPanel.GetImageRenderWindow(type);
        }

        private void OnPropertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            // Only ViewQuality changes are handled; every other setting change is ignored.
            if (e.PropertyName != "ViewQuality")
            {
                return;
            }

            this.SafeBeginInvokeCallback(() =>
            {
                if (Playing || Mirroring)
                {
                    // Asks only while connected. Yes calls OnDisconnect, not DisConnect, so no
                    // panel is switched here.
                    var result = MessageBoxForm.Show(this, LangEx.Get("DisplayQualityReconnect"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        OnDisconnect();
                    }
                }
            });
        }

        /// <summary>
        /// 获取当前播放窗口的截图
        /// </summary>
        /// <returns></returns>
        protected virtual Bitmap GetContentWindowImage(bool cutScreen)
        {
            // Returns null when the mirror panel has no render window; Screenshot then logs an
            // error and stops.
            var renderWin = GetRenderWindow(-1);
            if (renderWin == null)
            {
                return null;
            }

            return ScreenshotHelper.GetWindowImage(renderWin.Handle, cutScreen);
        }

        /// <summary>
        /// 初始化所有显示空间页下更小的显示页
        /// </summary>
        private void InitializePanels()
        {
            // Dictionary.Add throws on a repeated key, so each index maps to exactly one panel.
            // Note that MobileHelpCN maps to mobileHelpPanel2 and MobileHelpEN to mobileHelpPanel.
            normalPanels.Add(PanelIndex.ConnectControl, connectControlPanel);
            normalPanels.Add(PanelIndex.ConnectStatus, connectingStatusPanel);
            normalPanels.Add(PanelIndex.UsbDebuggingHelp, usbDebuggingHelpPanel);
            normalPanels.Add(PanelIndex.StartNowTip, startNowTipPanel);
            normalPanels.Add(PanelIndex.MirrorShow, mirrorShowPanel);
            normalPanels.Add(PanelIndex.ScreenOff, screenOffShowPanel);
            normalPanels.Add(PanelIndex.Remote, remotePanel);
            normalPanels.Add(PanelIndex.NeedInstall, needInstallPanel);
            normalPanels.Add(PanelIndex.PPT, pptPanel);
            normalPanels.Add(PanelIndex.CommonTip, commonTipPanel);
            normalPanels.Add(PanelIndex.MobileHelpCN, mobileHelpPanel2);
            normalPanels.Add(PanelIndex.MobileHelpEN, mobileHelpPanel);
            normalPanels.Add(PanelIndex.WaitConnect, waitConnectPanel);
            normalPanels.Add(PanelIndex.MainGuide, mainGuidePanel);
            normalPanels.Add(PanelIndex.AusBasePanel, ausBasePanel);
            normalPanels.Add(PanelIndex.CloudScreenPanel, cloudPanel);
            normalPanels.Add(PanelIndex.CloudLoginPanel, cloudLoginPanel);

            // Every main panel starts hidden and scales by DPI, including the guide, Aus, cloud
            // and login panels, which the designer leaves visible.
            foreach (var kv in normalPanels)
            {
                kv.Value.AutoScaleMode = AutoScaleMode.Dpi;
                kv.Value.Visible = false;
            }
        }

        private void CreateWhiteBoardForm()
        {
            // Owned by this form, and takes this form's TopMost value when created.
            whiteBoradForm = new WhiteBoardForm
            {
                Owner = this,
                TopMost = TopMost
            };

            // Clearing the field lets the next ShowWhiteBoard build a fresh board after this one
            // closes.
            whiteBoradForm.FormClosed += (o, e) =>
            {
                whiteBoradForm = null;
            };

            // Keeps the board over this form on every move or resize; once the board has closed,
            // the null check makes the handler do nothing.
            EventHandler a = (o, e) =>
            {
                if (whiteBoradForm != null)
                {
                    whiteBoradForm.Bounds = Bounds;
                }
            };

            LocationChanged += a;
            SizeChanged += a;
        }

        private void CreateScreenshotTipForm()
        {
            // Owned by this form, and takes this form's TopMost value when created.
            screenshotTipForm = new ScreenshotTipForm
            {
                Owner = this,
                TopMost = TopMost
            };

            // Clearing the field lets ShowScreenshotTip build a new tip after this one closes.
            screenshotTipForm.FormClosed += (o, e) =>
            {
                screenshotTipForm = null;
            };

            // The tip is placed again whenever this form moves or resizes, and whenever the tip
            // itself resizes.
            EventHandler a = (o, e) =>
            {
                UpdateScreenshotTipLocation();
            };

            LocationChanged += a;
            SizeChanged += a;

            screenshotTipForm.SizeChanged += (o, e) =>
            {
                UpdateScreenshotTipLocation();
            };
        }

        private void UpdateScreenshotTipLocation()
        {
            if (screenshotTipForm != null)
            {
                // Centres the tip across this form, 12 pixels below its top, with that offset
                // scaled through DpiHelper. With Left 100, Width 450 and a tip 250 wide, x is 100
                // + 100 = 200.
                screenshotTipForm.Location = new Point(Left + (Width - screenshotTipForm.Width) / 2, Top + DpiHelper.GetScaledValue(12, ScaleXY.Y));
            }
        }

        private void ShowScreenshotTip(bool toClipboard, string filePath = "")
        {
            if (screenshotTipForm == null)
            {
                CreateScreenshotTipForm();
            }

            // Placed before it is shown, so it never appears at a stale position.
            UpdateScreenshotTipLocation();

            // The target and path are set before Show, so the tip shows the result of this
            // capture.
            screenshotTipForm.ToClipboard = toClipboard;
            screenshotTipForm.FilePath = filePath;
            screenshotTipForm.Show();
        }

        private void UpdateConnectedStatus()
        {
            log.InfoFormat("Updaing connected status, Playing {0}, Mirroring {1}.", Playing.ToString(), Mirroring.ToString());

            // Either an incoming stream or an active mirror counts as connected.
            var connected = Playing || Mirroring;

            if (ParentMirrorForm != null)
            {
                ParentMirrorForm.MirrorConnected = connected;

                // Turns TopMost on when the setting is set; a cleared setting does not turn it off
                // here.
                if (AppSettings.Topmost)
                {
                    ParentMirrorForm.SetTopmost(true);
                }
            }

            if (connected)
            {
                // An open start-now tip is left in place. Otherwise the mirror panel is shown, and
                // when confirmation is turned on, an AirPlay or ChromeCast mirror moves on at once
                // to the waiting panel.
                if (ShowingPanelIndex != PanelIndex.StartNowTip)
                {
                    ShowPanel(PanelIndex.MirrorShow);

                    if (AppSettings.MirrorToPcConfirm)
                    {
                        if (MirroringType == MirrorType.AirPlay)
                        {
                            ShowWaitingConnect(DeviceName, 0);
                        }
                        else if (MirroringType == MirrorType.ChromeCast)
                        {
                            ShowWaitingConnect(LangEx.Get("AndroidDevice"), 0);
                        }
                    }
                }
            }
            else
            {
                var usbMode = lastControlDevice != null && lastControlDevice.IsUSB;
                // A USB last device opens page 1 with no sub-page. Otherwise page 0 opens, at
                // sub-page 0 when SupportControl is true and at sub-page 1 when it is not.
                ShowPanel(PanelIndex.ConnectControl, usbMode ? 1 : 0, usbMode ? -1 : (SupportControl ? 0 : 1));
                // Reverse control is marked as disconnected, which raises its event every time,
                // and the mirror timer is stopped even if its panel is hidden.
                ReverseControlConnected = false;
                MirroringStopDurations(true);
            }
        }

        private void UpdateLayout()
        {
            // Every main panel and both overlay panels are set to fill the whole client area
            // inside one suspended layout pass.
            SuspendLayout();

            foreach (var item in normalPanels)
            {
                item.Value.Bounds = ClientRectangle;
            }

            settingPanel.Bounds = toolsPanel.Bounds = ClientRectangle;

            ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            // Both the main panels and the two overlay panels get the new language.
            foreach (var item in normalPanels.Values)
            {
                item.UpdateLanguage();
            }

            settingPanel.UpdateLanguage();
            toolsPanel.UpdateLanguage();
        }

        /// <summary>
        /// ConnectControl is the zero value, so it is the panel index the form starts with.
        /// </summary>
        public enum PanelIndex
        {
            ConnectControl,
            ConnectStatus,
            UsbDebuggingHelp,
            StartNowTip,
            MirrorShow,
            ScreenOff,
            Setting,
            Gifts,
            Remote,
            NeedInstall,
            PPT,
            CommonTip,
            MobileHelpCN,
            MobileHelpEN,
            WaitConnect,
            MainGuide,
            AusBasePanel,
            CloudScreenPanel,
            CloudLoginPanel,
        }

        /// <summary>
        /// None is the zero value, so a new form starts with no mirror type.
        /// </summary>
        public enum MirrorType
        {
            None,
            ChromeCast,
            WebSocket,
            AirPlay
        }
    }
}
