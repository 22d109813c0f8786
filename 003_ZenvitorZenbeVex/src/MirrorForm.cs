/*
 * Hosts a mirrored phone screen in a device-style frame window that owns two companion windows.
 * One is a content form, built from ContentFormType, that renders the screen inside the frame's
 * padding; the other is a toolbar form placed by GetToolbarLocation. Handlers attached when the
 * companions are created push the frame's moves, resizes and visibility changes to both of them,
 * so callers only ever move or size this form. Derived frames supply layout rectangles, images and
 * sizes through virtual members; with the base defaults every rectangle is empty, so nothing is
 * drawn or hit-tested. Toolbar clicks and hotkeys funnel into shared actions such as fullscreen,
 * screenshot, recording, rotate, simple mode and screen off, several behind a licence check. A
 * single static RecordingForm records which window owns the running recording.
 */
using Zenvitor.ZenbeVex.AusLib;
using Zenvitor.ZenbeVex.Mirror;
using Zenvitor.ZenbeVex.WPF;
using Zenvitor.CommUtilities;
using Zenvitor.Utils.Record;
using Zenvitor.Utils.ScreenRecorder.Imaging;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public partial class MirrorForm : DirectDrawForm
    {
        /// <summary>
        /// Shared by every mirror window. StartOrStopRecording sets it to the window that started
        /// recording. The recorder callbacks compare against it, so only that window shows progress
        /// and can stop the recording, while the other windows disable their record button.
        /// </summary>
        public static MirrorForm RecordingForm { get; private set; }

        #region Properties
        public MirrorToolbarForm ToolbarForm => toolbarForm;
        public MirrorContentForm ContentForm => contentForm;
        /// <summary>
        /// The IsRemote, IsCloud and IsPPT setters run their change handler only when the value
        /// really changes. Each handler switches the content form's panel and, when the flag turns
        /// on, makes the window visible and restores it from minimized.
        /// </summary>
        public bool IsRemote
        {
            get { return isRemote; }
            set
            {
                if (isRemote != value)
                {
                    isRemote = value;
                    OnIsRemoteChanged();
                }
            }
        }
        public bool IsCloud
        {
            get { return isCloud; }
            set
            {
                if (isCloud != value)
                {
                    isCloud = value;
                    OnCloudChanged();
                }
            }
        }
        public bool IsPPT
        {
            get { return isPPT; }
            set
            {
                if (isPPT != value)
                {
                    isPPT = value;
                    OnIsPPTChanged();
                }
            }
        }
        /// <summary>
        /// ClearWaitSession resets this to an empty string.
        /// </summary>
        public string WaitSessionID { get; set; }
        /// <summary>
        /// The constructor sets this to ulong.MaxValue; within this class it is only read for the
        /// closing log message.
        /// </summary>
        public UInt64 FormSessionID { get; set; }
        /// <summary>
        /// Environment.TickCount at construction, in milliseconds since system start. TickCount
        /// wraps after about 24.9 days of uptime, so the value can be negative.
        /// </summary>
        public int CreateTime { get; private set; }
        /// <summary>
        /// Guards OnFormClosing so its teardown runs only once. It is reset to false when a closing
        /// handler cancels the close.
        /// </summary>
        public bool IsClosing { get; protected set; }
        /// <summary>
        /// True only between BeginMouseDownMoving starting a gripper drag and EndMouseDownMoving.
        /// </summary>
        public bool ManualResizing => mouseDownResizing;
        /// <summary>
        /// Returns IntPtr.Zero before the content form exists or after it has closed and the field
        /// has been cleared.
        /// </summary>
        public IntPtr RenderWindow => ContentForm != null ? ContentForm.RenderWindowHandle : IntPtr.Zero;
        /// <summary>
        /// When true, timer_Tick stops copying mouseOnSelf into MouseIsHover and instead repaints
        /// once every 20 ticks.
        /// </summary>
        public bool SuspendCheckMouseOnSelf { get; set; }
        public virtual SizeF FrameImageActualSize => new SizeF(1000, 1000);
        /// <summary>
        /// Recording is offered only while the content form is mirroring or playing.
        /// EnableReverseControledButtons ANDs this into the record button's enabled state.
        /// </summary>
        protected virtual bool SupportRecording => contentForm != null && (contentForm.Mirroring || contentForm.Playing);
        /// <summary>
        /// The fallback size that CalcSizeForShow returns when no screen size is known: 100x100
        /// scaled for DPI, unless a derived frame overrides it.
        /// </summary>
        protected virtual Size WinDefaultSize => DpiHelper.GetScaledSize(100, 100);
        protected virtual int FrameMicrophoneTop => 0;
        protected virtual SizeF FrameMicrophoneSize => DpiHelper.GetScaledSizeF(100, 100);
        /// <summary>
        /// The lower bound that CalcSizeForShow applies last. At zero the check can never trigger,
        /// because a padded height is never negative.
        /// </summary>
        protected virtual int MinHeight => 0;
        #region Frame Layout
        /// <summary>
        /// Every frame layout member defaults to empty. The draw helpers require a positive width
        /// and height, so they skip empty rectangles, and the hit tests never match because an
        /// empty rectangle contains no point.
        /// </summary>
        protected virtual Image FrameImage => null;
        protected virtual Image FrameMicrophoneImage => null;
        protected virtual Padding FrameImgagePad => Padding.Empty;
        public virtual Padding FrameWindowPad => Padding.Empty;
        public virtual Padding FrameImgageV3Pad => Padding.Empty;
        protected virtual RectangleF IconRect => Rectangle.Empty;
        protected virtual RectangleF TitleRect => Rectangle.Empty;
        protected virtual Rectangle CloseButtonRect => Rectangle.Empty;
        protected virtual Rectangle MinButtonRect => Rectangle.Empty;
        protected virtual Rectangle RotateButtonRect => Rectangle.Empty;
        protected virtual Rectangle OnTopButtonRect => Rectangle.Empty;
        protected virtual Rectangle HeaderRect => Rectangle.Empty;
        protected virtual Rectangle SizingGripperRect => Rectangle.Empty;
        protected virtual Rectangle LUSizeGripperRect => Rectangle.Empty;
        protected virtual Rectangle LDSizeGripperRect => Rectangle.Empty;
        protected virtual Rectangle RUSizeGripperRect => Rectangle.Empty;
        protected virtual Rectangle RDSizeGripperRect => Rectangle.Empty;
        protected virtual Padding ContentPad => Padding.Empty;
        protected virtual Padding ContentV3Pad => Padding.Empty;
        #endregion
        /// <summary>
        /// CreateContentForm creates this type with Activator.CreateInstance. The type therefore
        /// needs a public parameterless constructor and must derive from MirrorContentForm, or the
        /// as-cast yields null.
        /// </summary>
        protected virtual Type ContentFormType => typeof(MirrorContentForm);
        /// <summary>
        /// Outside fullscreen, this chooses ContentV3Pad instead of ContentPad when
        /// ContentFormBounds places the content form.
        /// </summary>
        public virtual bool ShouldUseV3Stretch => false;
        protected virtual bool ShouldUseFullStretch => false;
        protected virtual string DeviceType => "";
        /// <summary>
        /// Landscape means the shown screen is wider than it is tall; equal sides, or no content
        /// form, count as portrait. The value drives the rotation of the icon, title and
        /// microphone, and the toolbar's orientation.
        /// </summary>
        public bool IsLandscape => contentForm != null ? (contentForm.ShowScreenSize.Width > contentForm.ShowScreenSize.Height) : false;
        public bool IsMeRecording => RecordingForm == this;
        protected virtual Image MinImageNomal => ResMgr.Table.MainWinMinBtnNormal;
        protected virtual Image RotateImageNomal => ResMgr.Table.MainWinRotateBtnNormal;
        /// <summary>
        /// The pin images follow the global AppSettings.Topmost flag rather than this form's
        /// TopMost property, so every mirror window shows the same state.
        /// </summary>
        protected virtual Image OnTopImageNomal => AppSettings.Topmost ? ResMgr.Table.FullTopNomalImage : ResMgr.Table.FullNoTopNomalImage;
        protected virtual Image OnTopImageHover => AppSettings.Topmost ? ResMgr.Table.FullTopHoverImage : ResMgr.Table.FullNoTopHoverImage;
        protected virtual Image CloseImageNomal => ResMgr.Table.MainWinCloseBtnNormal;
        /// <summary>
        /// Screen rectangle for the content form, read each time the frame moves or resizes and
        /// whenever content is resumed. Outside fullscreen it is the padded interior; in fullscreen
        /// it is the largest centred rectangle with the shown screen's aspect ratio.
        /// </summary>
        protected virtual Rectangle ContentFormBounds
        {
            get
            {
                if (contentForm == null)
                {
                    return Rectangle.Empty;
                }
                else
                {
                    Rectangle rect;
                    Padding pad;
                    Size showSize = contentForm.ShowScreenSize;
                    // The padded path is also used in fullscreen while either shown dimension is
                    // still zero, which avoids dividing by zero below.
                    if (!Fullscreened || showSize.Width == 0 || showSize.Height == 0)
                    {
                        pad = ShouldUseV3Stretch ? ContentV3Pad : ContentPad;
                        rect = new Rectangle(Left + pad.Left, Top + pad.Top, Width - pad.Horizontal, Height - pad.Vertical);
                        // Both sides are rounded down to even numbers. For example, a
                        // 401-pixel-wide frame with 20 pixels of horizontal padding gives 381,
                        // stored as 380.
                        rect.Width = rect.Width / 2 * 2;
                        rect.Height = rect.Height / 2 * 2;
                        return rect;
                    }
                    else
                    {
                        // With FullscreenForceShow the content covers the whole window bounds and
                        // the aspect ratio is ignored.
                        if (Fullscreened && AppSettings.FullscreenForceShow)
                        {
                            return Bounds;
                        }
                        rect = Bounds;
                        var actual = Size.Empty;
                        // Landscape or square sources first take the full width, and portrait
                        // sources the full height. For example, a 1080x1920 source in a 1920x1080
                        // window gets height 1080 and width 1080*1080/1920 = 607 after integer
                        // division, rounded to 606 and placed at x offset (1920-606)/2 = 657.
                        if (showSize.Width >= showSize.Height)
                        {
                            actual.Width = rect.Width;
                            actual.Height = showSize.Height * actual.Width / showSize.Width;
                            if (actual.Height > rect.Height)
                            {
                                // Overflow case: a 1920x1440 source in a 1280x800 window first
                                // gets 1280x960. Since 960 exceeds 800, the width becomes
                                // 1280*800/960 = 1066 and the height 800.
                                actual.Width = rect.Width * rect.Height / actual.Height;
                                actual.Height = rect.Height;
                            }
                        }
                        else
                        {
                            actual.Height = rect.Height;
                            actual.Width = showSize.Width * actual.Height / showSize.Height;
                            if (actual.Width > rect.Width)
                            {
                                actual.Height = rect.Height * rect.Width / actual.Width;
                                actual.Width = rect.Width;
                            }
                        }
                        actual.Width = actual.Width / 2 * 2;
                        actual.Height = actual.Height / 2 * 2;
                        return new Rectangle(rect.Left + (rect.Width - actual.Width) / 2,
                            rect.Top + (rect.Height - actual.Height) / 2, actual.Width, actual.Height);
                    }
                }
            }
        }
        /// <summary>
        /// When true, the icon, title and window buttons are drawn even without hover, so the
        /// microphone image is never drawn.
        /// </summary>
        protected virtual bool AlwaysShowTitle => false;
        public bool MirrorConnected
        {
            get { return mirrorConnected; }
            set
            {
                // OnMirrorConnectedChanged is queued on the UI thread on every assignment, even
                // when the value repeats. The timing statistic and the toolbar reset below run
                // only on a real change.
                bool changed = mirrorConnected != value;
                mirrorConnected = value;
                this.SafeInvokeCallback(() => { OnMirrorConnectedChanged(); });
                if (changed)
                {
                    StatisticConnectOrUnconnect();
                    if (!Fullscreened)
                    {
                        // Toolbar button 10, which OnToolButtonClick maps to simple mode, is shown
                        // only while connected. Leaving simple mode here also makes the toolbar
                        // visible again.
                        ToolbarForm.ShowButton(10, value);
                        ToolbarForm.Visible = true;
                        SimpleModeEnable = false;
                    }
                }
            }
        }
        /// <summary>
        /// Entering and leaving fullscreen, whether through ChangeFullScreen, Escape or a
        /// disconnect, all go through this setter. OnFullscreenedChanged runs only on a real
        /// change.
        /// </summary>
        public bool Fullscreened
        {
            get { return fullscreened; }
            set
            {
                if (fullscreened != value)
                {
                    fullscreened = value;
                    OnFullscreenedChanged();
                }
            }
        }
        /// <summary>
        /// A gripper drag sets this; UpdateForShowSize and ResizeForMaxWidth clear it whenever the
        /// size is recomputed from the screen size.
        /// </summary>
        public bool ManualResized { get; set; }
        /// <summary>
        /// ANDed into the record button's enabled state in EnableReverseControledButtons and in the
        /// whiteboard handler.
        /// </summary>
        public bool IsRecordSupported { get; set; } = true;
        /// <summary>
        /// Simple mode: the toolbar is hidden. Whoever changes the mode hides or shows the toolbar
        /// with it.
        /// </summary>
        public bool SimpleModeEnable { get; set; }
        #endregion

        #region Fields
        private ILog log = LogManager.GetLogger(typeof(MirrorForm));
        #region Buttons status
        /// <summary>
        /// Every hover and pressed setter below repaints through UpdateWindowShow only when its
        /// value actually changes. Assigning the same value repeatedly on each mouse move is
        /// therefore cheap.
        /// </summary>
        protected bool MouseIsHover { get { return mouseIsHover; } set { if (mouseIsHover != value) { mouseIsHover = value; UpdateWindowShow(); } } }
        protected bool MouseHoverBtnClose { get { return mouseHoverBtnClose; } set { if (mouseHoverBtnClose != value) { mouseHoverBtnClose = value; UpdateWindowShow(); } } }
        protected bool MouseDownBtnClose { get { return mouseDownBtnClose; } set { if (mouseDownBtnClose != value) { mouseDownBtnClose = value; UpdateWindowShow(); } } }
        protected bool MouseHoverBtnMin { get { return mouseHoverBtnMin; } set { if (mouseHoverBtnMin != value) { mouseHoverBtnMin = value; UpdateWindowShow(); } } }
        protected bool MouseDownBtnMin { get { return mouseDownBtnMin; } set { if (mouseDownBtnMin != value) { mouseDownBtnMin = value; UpdateWindowShow(); } } }
        protected bool MouseHoverBtnRotate { get { return mouseHoverBtnRotate; } set { if (mouseHoverBtnRotate != value) { mouseHoverBtnRotate = value; UpdateWindowShow(); } } }
        protected bool MouseDownBtnRotate { get { return mouseDownBtnRotate; } set { if (mouseDownBtnRotate != value) { mouseDownBtnRotate = value; UpdateWindowShow(); } } }
        protected bool MouseDownBtnOnTop { get { return mouseDownBtnOnTop; } set { if (mouseDownBtnOnTop != value) { mouseDownBtnOnTop = value; UpdateWindowShow(); } } }
        protected bool MouseHoverBtnOnTop { get { return mouseHoverBtnOnTop; } set { if (mouseHoverBtnOnTop != value) { mouseHoverBtnOnTop = value; UpdateWindowShow(); } } }
        protected bool MouseHoverBtnHome { get { return mouseHoverBtnHome; } set { if (mouseHoverBtnHome != value) { mouseHoverBtnHome = value; UpdateWindowShow(); } } }
        protected bool MouseDownBtnHome { get { return mouseDownBtnHome; } set { if (mouseDownBtnHome != value) { mouseDownBtnHome = value; UpdateWindowShow(); } } }
        /// <summary>
        /// The gripper hover setters also assign Cursor on every call. The sizing gripper picks its
        /// cursor from the new hover flag, the corner grippers from the flag as it stood before
        /// this assignment; each also from the pressed flag. OnMouseMove returns early after a
        /// corner hit, and sets the sizing cursor again last, so that a later setter does not reset
        /// the cursor to Default.
        /// </summary>
        protected bool MouseHoverSizingGripper { get { return mouseHoverSizingGripper; } set { Cursor = value || MouseDownSizingGripper ? Cursors.SizeNWSE : Cursors.Default ; if (mouseHoverSizingGripper != value) { mouseHoverSizingGripper = value; UpdateWindowShow(); } } }
        protected bool MouseDownSizingGripper { get { return mouseDownSizingGripper; } set { if (mouseDownSizingGripper != value) { mouseDownSizingGripper = value; UpdateWindowShow(); } } }
        protected bool MouseHoverLUGripper { get { return mouseHoverLUGripper; } set { Cursor = mouseHoverLUGripper || MouseDownLUGripper ? Cursors.SizeNWSE : Cursors.Default; if (mouseHoverLUGripper != value) { mouseHoverLUGripper = value; UpdateWindowShow(); } } }
        protected bool MouseDownLUGripper { get { return mouseDownLUGripper; } set { if (mouseDownLUGripper != value) { mouseDownLUGripper = value; UpdateWindowShow(); } } }
        protected bool MouseHoverLDGripper { get { return mouseHoverLDGripper; } set { Cursor = mouseHoverLDGripper || MouseDownLDGripper ? Cursors.SizeNESW : Cursors.Default; if (mouseHoverLDGripper != value) { mouseHoverLDGripper = value; UpdateWindowShow(); } } }
        protected bool MouseDownLDGripper { get { return mouseDownLDGripper; } set { if (mouseDownLDGripper != value) { mouseDownLDGripper = value; UpdateWindowShow(); } } }
        protected bool MouseHoverRUGripper { get { return mouseHoverRUGripper; } set { Cursor = mouseHoverRUGripper || MouseDownRUGripper ? Cursors.SizeNESW : Cursors.Default; if (mouseHoverRUGripper != value) { mouseHoverRUGripper = value; UpdateWindowShow(); } } }
        protected bool MouseDownRUGripper { get { return mouseDownRUGripper; } set { if (mouseDownRUGripper != value) { mouseDownRUGripper = value; UpdateWindowShow(); } } }
        protected bool MouseHoverRDGripper { get { return mouseHoverRDGripper; } set { Cursor = mouseHoverRDGripper || MouseDownRDGripper ? Cursors.SizeNWSE : Cursors.Default;  if (mouseHoverRDGripper != value) { mouseHoverRDGripper = value; UpdateWindowShow(); } } }
        protected bool MouseDownRDGripper { get { return mouseDownRDGripper; } set { if (mouseDownRDGripper != value) { mouseDownRDGripper = value; UpdateWindowShow(); } } }
        #endregion
        private MirrorToolbarForm toolbarForm;
        /// <summary>
        /// The simple-mode state saved when entering fullscreen, which forces simple mode off, and
        /// restored on leaving.
        /// </summary>
        private bool lastSimpleMode;
        private MirrorContentForm contentForm;
        private bool isRemote;
        private bool isCloud;
        private bool isPPT;
        /// <summary>
        /// True while the pointer is over HeaderRect. timer_Tick copies it into MouseIsHover, so
        /// the hover chrome appears on the timer rather than on each mouse move.
        /// </summary>
        private bool mouseOnSelf;
        /// <summary>
        /// A local toggle for ChangeScreenOff. It flips on every request and selects the type value
        /// sent to the device.
        /// </summary>
        private bool screenOffMode;
        private bool mouseIsHover;
        /// <summary>
        /// A snapshot taken by BeginMouseDownMoving. MoveWindow offsets the start location by the
        /// mouse delta, and ResizeWindow scales from the start content size while anchoring to the
        /// start rectangle.
        /// </summary>
        private Point movingStartWindowPos = Point.Empty;
        private Point movingStartMousePos = Point.Empty;
        private Rectangle movingStartRect = Rectangle.Empty;
        private Size movingStartContentSize = Size.Empty;
        private bool mouseHoverBtnClose;
        private bool mouseDownBtnClose;
        private bool mouseHoverBtnMin;
        private bool mouseDownBtnMin;
        private bool mouseHoverBtnRotate;
        private bool mouseDownBtnRotate;
        private bool mouseDownBtnOnTop;
        private bool mouseHoverBtnOnTop;
        private bool mouseHoverBtnHome ;
        private bool mouseDownBtnHome;
        private bool mouseHoverSizingGripper;
        private bool mouseDownSizingGripper ;
        private bool mouseHoverLUGripper;
        private bool mouseDownLUGripper;
        private bool mouseHoverLDGripper ;
        private bool mouseDownLDGripper ;
        private bool mouseHoverRUGripper;
        private bool mouseDownRUGripper;
        private bool mouseHoverRDGripper ;
        private bool mouseDownRDGripper;
        /// <summary>
        /// (-1,-1) means nothing is pending. UpdateForShowSize stores a size here while minimized,
        /// and OnSizeChanged applies it once the window is back to Normal.
        /// </summary>
        private Size delayUpdateForShowSize = new Size(-1, -1);
        private bool mirrorConnected;
        private bool fullscreened;
        private bool mouseDownMoving;
        private bool mouseDownResizing;
        /// <summary>
        /// Saved when entering fullscreen. On leaving, the old window size is restored only if the
        /// shown screen size is still the same; otherwise the size is recomputed.
        /// </summary>
        private Size sizeBeforeFullscreen;
        private Size showSizeBeforeFullscreen;
        /// <summary>
        /// A one-shot timer: its Tick handler stops it before minimizing. StartAutoMinimize arms
        /// it; a left mouse press and closing cancel it.
        /// </summary>
        private System.Windows.Forms.Timer autoMinTimer = new System.Windows.Forms.Timer();
        #endregion

        #region Events
        /// <summary>
        /// Each event is initialised with an empty handler, so the code can call Invoke without a
        /// null check.
        /// </summary>
        public event EventHandler ConnectedChanged = (_, __) => { };
        public event EventHandler FormClosingBegin = (_, __) => { };
        public event EventHandler SizeUpdatedForShow = (_, __) => { };
        #endregion

        #region Methods
        public MirrorForm()
        {
            InitializeComponent();
            DisableUserClose = true;
            FormSessionID = ulong.MaxValue;
            CreateTime = Environment.TickCount;
            // The tick handler is attached here, before StartAutoMinimize can start the timer, and
            // it stops the timer first so it fires only once.
            autoMinTimer.Tick += (o, e) =>
            {
                autoMinTimer.Stop();
                WindowState = FormWindowState.Minimized;
            };
        }

        /// <summary>
        /// The flags are ORed onto the parameters from the base class, so any style that class sets
        /// is kept. The minimize-box bit and the app-window bit give the window a minimize
        /// capability and its own taskbar button.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams handleParam = base.CreateParams;

                handleParam.Style |= 0x00020000; //WS_MINIMIZEBOX on
                handleParam.ExStyle |= 0x00040000; //WS_EX_APPWINDOW on

                return handleParam;
            }
        }

        /// <summary>
        /// The base handler runs first. Message codes strictly between 0x100 and 0x108, which lie
        /// in the Win32 keyboard message range, are then passed with their wParam to the content
        /// form.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg > 0x100 && m.Msg < 0x0108)
            {
                contentForm.ProcKeyBoardMessage(m.Msg, (int)m.WParam);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Size = WinDefaultSize;
            if (!DesignMode)
            {
                // The content form is created first because the toolbar receives it and
                // CreateToolbarForm reads ContentForm to decide whether to show button 8.
                CreateContentForm();
                CreateToolbarForm();
                toolbarForm.ContentForm = contentForm;
                // The recorder handlers bound here are unbound in OnClosed.
                BindRecEvents();
                OnLanguageChanged();
                LanguageHelper.LanguageChanged += OnLanguageChanged;
            }
            // This subscription sits outside the design-mode check; it repaints the frame and
            // brings it to the front when the account status may have changed.
            Account.RegisterStatusMightChanged += OnRegisterStatusMightChanged;
        }

        private void OnRegisterStatusMightChanged(object sender, EventArgs e)
        {
            UpdateWindowShow();
            this.BringToFront();
        }

        /// <summary>
        /// The companion windows are shown only after the frame is shown. The timer that drives
        /// hover repainting starts here too.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!DesignMode)
            {
                toolbarForm?.Show();
                contentForm?.Show();
                timer.Start();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // If any closing handler cancelled, IsClosing is reset so that a later close attempt
            // can run the teardown.
            if (e.Cancel == true)
            {
                IsClosing = false;
                return;
            }
            // The teardown runs once. It stops auto-minimize and hides the frame, then raises
            // FormClosingBegin, disconnects a remote session, and finally closes both companions.
            if (!IsClosing)
            {
                IsClosing = true;
                autoMinTimer.Stop();
                Hide();
                log.InfoFormat("Mirror form closing, session {0}.", FormSessionID);
                FormClosingBegin.Invoke(this, EventArgs.Empty);
                if (IsRemote)
                {
                    RemoteServiceMgr.DisConnect();
                    IsRemote = false;
                }
                if (IsCloud)
                {
                    IsCloud = false;
                }
                contentForm?.DoClose();
                toolbarForm?.DoClose();
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            UnBindRecEvents();
            Account.RegisterStatusMightChanged -= OnRegisterStatusMightChanged;
        }

        /// <summary>
        /// A restore from minimized raises SizeChanged. After a 100 ms pause on a worker task, a
        /// size stored while minimized is applied on the UI thread. If the mirror disconnected in
        /// the meantime, an empty size is applied, which makes CalcSizeForShow return
        /// WinDefaultSize.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(100);
                if (WindowState == FormWindowState.Normal && delayUpdateForShowSize.Width >= 0 && delayUpdateForShowSize.Height >= 0)
                {
                    Size showSize = MirrorConnected ? delayUpdateForShowSize : Size.Empty;
                    // The sentinel is reset before dispatching, so later size changes do not apply
                    // the same pending size again.
                    delayUpdateForShowSize = new Size(-1, -1);
                    this.SafeInvokeCallback(() => { UpdateForShowSize(showSize); });
                }
            });
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // KeyChar 27 is Escape. It only leaves fullscreen and returns focus to the content
            // form.
            if (e.KeyChar == 27 && Fullscreened)
            {
                Fullscreened = false;
                ContentForm.Focus();
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Alt together with key value 115 (Keys.F4) is marked handled and skipped. Every other
            // key goes to HandleFormKeyDown with this form as the sender, which lets game mode
            // forward it.
            if (e.Alt && e.KeyValue == 115)
            {
                e.Handled = true;
            }
            else
            {
                HandleFormKeyDown(this, e);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            UpdateWindowShow();
        }

        /// <summary>
        /// Clears the header flag and the button and gripper hover flags, so everything draws in
        /// its normal state, and clears the tooltip text.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouseOnSelf = false;
            MouseHoverBtnMin = MouseHoverBtnClose = MouseHoverBtnRotate = MouseHoverBtnOnTop = false;
            toolTip.SetToolTip(this, "");
            MouseHoverSizingGripper = false;
            MouseHoverLUGripper = MouseHoverLDGripper = MouseHoverRUGripper = MouseHoverRDGripper = false;
            UpdateWindowShow();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Mouse movement is ignored in fullscreen. While a drag is active, the position
            // converted to screen coordinates drives ResizeWindow or MoveWindow; otherwise hit
            // tests update the hover flags.
            if (!Fullscreened)
            {
                mouseOnSelf = !HeaderRect.IsEmpty && HeaderRect.Contains(e.Location);
                if (mouseDownResizing)
                {
                    ResizeWindow(PointToScreen(e.Location));
                    ManualResized = true;
                }
                else if (mouseDownMoving)
                {
                    MoveWindow(PointToScreen(e.Location));
                }
                else
                {
                    // Hover is exclusive and follows a priority order: close, minimize, rotate,
                    // on-top, sizing gripper, then the corner grippers LU, LD, RU and RD. Grippers
                    // count only while connected.
                    MouseHoverBtnClose = CloseButtonRect.Contains(e.X, e.Y);
                    MouseHoverBtnMin = !MouseHoverBtnClose && MinButtonRect.Contains(e.X, e.Y);
                    MouseHoverBtnRotate = !MouseHoverBtnClose && !MouseHoverBtnMin && RotateButtonRect.Contains(e.X, e.Y);
                    MouseHoverBtnOnTop = !MouseHoverBtnClose && !MouseHoverBtnMin && !MouseHoverBtnRotate && OnTopButtonRect.Contains(e.X, e.Y);
                    MouseHoverSizingGripper = !MouseHoverBtnClose && !MouseHoverBtnMin && !MouseHoverBtnRotate && MirrorConnected && SizingGripperRect.Contains(e.X, e.Y);
                    if (!SimpleModeEnable)
                    {
                        ShowToolTip();
                    }
                    MouseHoverLUGripper = !MouseHoverBtnClose && !MouseHoverBtnMin && !MouseHoverBtnRotate && !MouseHoverSizingGripper && MirrorConnected && LUSizeGripperRect.Contains(e.X, e.Y);
                    // Returning as soon as a corner gripper is hit keeps the later gripper setters
                    // from overwriting the cursor that this one chose.
                    if (MouseHoverLUGripper)
                    {
                        return;
                    }
                    MouseHoverLDGripper = !MouseHoverBtnClose && !MouseHoverBtnMin && !MouseHoverBtnRotate && !MouseHoverSizingGripper && MirrorConnected && LDSizeGripperRect.Contains(e.X, e.Y);
                    if (MouseHoverLDGripper)
                    {
                        return;
                    }
                    MouseHoverRUGripper = !MouseHoverBtnClose && !MouseHoverBtnMin && !MouseHoverBtnRotate && !MouseHoverSizingGripper && MirrorConnected && RUSizeGripperRect.Contains(e.X, e.Y);
                    if (MouseHoverRUGripper)
                    {
                        return;
                    }
                    MouseHoverRDGripper = !MouseHoverBtnClose && !MouseHoverBtnMin && !MouseHoverBtnRotate && !MouseHoverSizingGripper && !MouseHoverLUGripper && !MouseHoverLDGripper && !MouseHoverRUGripper && MirrorConnected && RDSizeGripperRect.Contains(e.X, e.Y);
                    if (MouseHoverSizingGripper)
                    {
                        Cursor = Cursors.SizeNWSE;
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Pressed flags use the same priority as the hover flags, and a left press cancels any
            // pending auto-minimize. No drag starts here; a derived form calls
            // BeginMouseDownMoving, which reads the gripper flags set here.
            if (!Fullscreened && e.Button == MouseButtons.Left)
            {
                autoMinTimer.Stop();
                MouseDownBtnClose = CloseButtonRect.Contains(e.X, e.Y);
                MouseDownBtnMin = !MouseDownBtnClose && MinButtonRect.Contains(e.X, e.Y);
                MouseDownBtnRotate = !MouseDownBtnClose && !MouseDownBtnMin && RotateButtonRect.Contains(e.X, e.Y);
                MouseDownBtnOnTop = !MouseDownBtnClose && !MouseDownBtnMin && !MouseDownBtnRotate && OnTopButtonRect.Contains(e.X, e.Y);
                MouseDownSizingGripper = !MouseDownBtnClose && !MouseDownBtnMin && !MouseDownBtnRotate && MirrorConnected && SizingGripperRect.Contains(e.X, e.Y);
                MouseDownLUGripper = !MouseDownBtnClose && !MouseDownBtnMin && !MouseDownBtnRotate && !MouseDownSizingGripper && MirrorConnected && LUSizeGripperRect.Contains(e.X, e.Y);
                MouseDownLDGripper = !MouseDownBtnClose && !MouseDownBtnMin && !MouseDownBtnRotate && !MouseDownSizingGripper && MirrorConnected && LDSizeGripperRect.Contains(e.X, e.Y);
                MouseDownRUGripper = !MouseDownBtnClose && !MouseDownBtnMin && !MouseDownBtnRotate && !MouseDownSizingGripper && MirrorConnected && RUSizeGripperRect.Contains(e.X, e.Y);
                MouseDownRDGripper = !MouseDownBtnClose && !MouseDownBtnMin && !MouseDownBtnRotate && !MouseDownSizingGripper && MirrorConnected && RDSizeGripperRect.Contains(e.X, e.Y);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Unless the form is closed, all pressed flags are cleared and any move or resize
            // ends, so a drag never outlives the button release.
            if (!IsClosed)
            {
                MouseDownBtnClose = MouseDownBtnMin = MouseDownBtnRotate = MouseDownBtnOnTop = false;
                MouseDownSizingGripper = false;
                MouseDownLUGripper = MouseDownLDGripper = MouseDownRUGripper = MouseDownRDGripper = false;
                EndMouseDownMoving();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Clicks act on the hover flags rather than the pressed flags, so the action belongs
            // to the button under the pointer at release. Nothing happens in fullscreen or simple
            // mode. Rotate is ignored in landscape live mode, which matches its disabled image in
            // DrawWindowButtons.
            if (!Fullscreened && !SimpleModeEnable)
            {
                if (MouseHoverBtnClose)
                {
                    OnClosebtnClicked();
                }
                else if (MouseHoverBtnMin)
                {
                    WindowState = FormWindowState.Minimized;
                }
                else if (MouseHoverBtnRotate && !AppSettings.LandScapeLiveMode)
                {
                    OnRotateButtonClick();
                }
                else if (MouseHoverBtnOnTop)
                {
                    OnTopButtonClick();
                }
                else if (MouseHoverBtnHome)
                {
                    OnHomeButtonClick();
                }
            }
        }

        /// <summary>
        /// While content is suspended, the bounds and visibility handlers leave the content form
        /// alone and UpdateForShowSize hands layout to MirrorFormsMgr.AutoLayout.
        /// </summary>
        public void SuspendContent()
        {
            contentSuspended = true;
        }

        public void ResumeContent()
        {
            // Clears the flag first so the handlers respond again, then places the content form at
            // once, because moves made while suspended were not passed on.
            contentSuspended = false;
            if (contentForm != null)
            {
                contentForm.Bounds = ContentFormBounds;
            }
        }

        /// <summary>
        /// Returns the DPI-scaled size for the current screen with no extra limit; the window
        /// itself is not resized.
        /// </summary>
        public Size CalcBestSize()
        {
            return CalcSizeForShow(contentForm != null ? contentForm.ShowScreenSize : Size.Empty, true, false, Size.Empty);
        }

        public void UpdateForShowSize()
        {
            if (contentForm != null)
            {
                UpdateForShowSize(contentForm.ShowScreenSize);
            }
        }

        /// <summary>
        /// Takes one of four paths. Suspended content defers to the manager's layout; a minimized
        /// window stores the size for OnSizeChanged; fullscreen only re-places the content form;
        /// otherwise the window is resized to fit.
        /// </summary>
        public void UpdateForShowSize(Size showSize)
        {
            if (contentSuspended)
            {
                MirrorFormsMgr.AutoLayout();
                return;
            }
            if (WindowState == FormWindowState.Minimized)
            {
                delayUpdateForShowSize = showSize;
            }
            else if (Fullscreened)
            {
                if (contentForm != null)
                {
                    contentForm.Bounds = ContentFormBounds;
                }
            }
            else
            {
                var oldRect = Bounds;
                log.DebugFormat("Calculating for show size: {0}.", showSize.ToString());
                var newSize = CalcSizeForShow(showSize, true, false, Size.Empty);
                log.DebugFormat("Calculated new size: {0}.", newSize.ToString());
                if (newSize != oldRect.Size)
                {
                    // Hiding first also hides the companions through their VisibleChanged
                    // handlers. The resize and the SizeUpdatedForShow listeners therefore run
                    // while all three windows are hidden, and everything reappears together.
                    Visible = false;
                    Size = newSize;
                    SizeUpdatedForShow.Invoke(this, EventArgs.Empty);
                    Visible = true;
                }
                ManualResized = false;
            }
        }

        public void CheckAutoFullscreen()
        {
            // At most one window enters fullscreen automatically: the call does nothing if any
            // mirror window is already fullscreen, or if the mirror is not connected.
            if (MirrorConnected && AppSettings.AutoFullscreen && !MirrorFormsMgr.AnyFullscreened)
            {
                Fullscreened = true;
            }
        }

        /// <summary>
        /// Both dimensions of maxSize can limit the result, each only when it is positive and
        /// smaller than the working-area limit.
        /// </summary>
        public void ResizeForMaxWidth(Size maxSize)
        {
            if (contentForm != null)
            {
                Size = CalcSizeForShow(contentForm.ShowScreenSize, true, false, maxSize);
                ManualResized = false;
            }
        }

        /// <summary>
        /// Applies the flag to the toolbar, the content form and the frame, so the three windows
        /// stay layered together.
        /// </summary>
        public void SetTopmost(bool topmost)
        {
            if (toolbarForm != null)
            {
                toolbarForm.TopMost = topmost;
            }
            if (contentForm != null)
            {
                contentForm.TopMost = topmost;
            }
            TopMost = topmost;
        }

        /// <summary>
        /// Deselects toolbar button 8, then re-evaluates the buttons that stay disabled while that
        /// button is selected.
        /// </summary>
        public void HideKeyboard()
        {
            toolbarForm?.SelectButton(8, false);
            EnableReverseControledButtons();
        }

        /// <summary>
        /// The delay is in seconds. A negative value only cancels, zero minimizes immediately, and
        /// a positive value arms the one-shot timer; for example, 5 gives a 5000 ms interval.
        /// </summary>
        public void StartAutoMinimize(int deley)
        {
            autoMinTimer.Stop();
            if (deley < 0)
            {
                return;
            }
            if (deley == 0)
            {
                WindowState = FormWindowState.Minimized;
                return;
            }
            autoMinTimer.Interval = deley * 1000;
            autoMinTimer.Start();
        }

        /// <summary>
        /// Any extra window closes. The only remaining window is kept instead: it shows its connect
        /// panel and is handed back to the manager as free.
        /// </summary>
        public void ClearWaitSession()
        {
            WaitSessionID = "";
            if (!MirrorFormsMgr.IsTheOnlyForm(this))
            {
                DoClose();
            }
            else
            {
                contentForm?.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl);
                MirrorFormsMgr.ResetToFreeForm(this);
            }
        }

        /// <summary>
        /// Turns report-message acceptance on in AusServiceMgr and shows the connect panel.
        /// </summary>
        public void GuideFormComplated()
        {
            AusServiceMgr.IsAcceptAusReportMsg = true;
            contentForm.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 0, 0);
        }
        

        /// <summary>
        /// Returns Point.Empty in the base class. UpdateToolbar reapplies this location on every
        /// move and resize of the frame.
        /// </summary>
        protected virtual Point GetToolbarLocation()
        {
            return Point.Empty;
        }

        protected virtual Point GetCenterPoint()
        {
            return new Point(Left + Width / 2, Top + Height / 2);
        }

        /// <summary>
        /// In fullscreen the buffer is painted black around the letterboxed content. Otherwise the
        /// layers are drawn in this order: the phone frame; then either the window chrome (on hover
        /// or with AlwaysShowTitle) or the microphone; then phone buttons while reverse control is
        /// connected; and the sizing gripper while connected.
        /// </summary>
        protected override void DrawOnBitmapBuffer(Bitmap bitmap)
        {
            if (Fullscreened)
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.Black);
                }
            }
            else
            {
                DrawPhoneFrame(bitmap);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    if (MouseIsHover || AlwaysShowTitle)
                    {
                        DrawIcon(g);
                        DrawTitle(g);
                        DrawWindowButtonsBackGround(g);
                        DrawWindowButtons(g);
                    }
                    else 
                    {
                        DrawMicrophone(g);
                    }
                    if (contentForm?.ReverseControlConnected ?? false)
                    {
                        DrawPhoneButtons(g);
                        if (AppSettings.EnterSendMessage)
                        {
                            ContentForm?.ShowEnterKeyWindow(false, true);
                        }
                    }
                    if (MirrorConnected)
                    {
                        DrawSizingGripper(g);
                    }
                }
                GC.Collect();
            }
        }

        /// <summary>
        /// Drawing hooks that do nothing in the base class; derived frames paint their device
        /// artwork here.
        /// </summary>
        protected virtual void DrawPhoneFrame(Bitmap bitmap) { }

        protected virtual void DrawPhoneButtons(Graphics graphics) { }

        protected virtual void DrawWindowButtonsBackGround(Graphics graphics) { }

        /// <summary>
        /// Decrements ViewRotate by one step and brings the content form to the front. Toolbar
        /// button 13 and the rotate hotkey apply the same decrement.
        /// </summary>
        protected void OnRotateButtonClick()
        {
            if (contentForm != null)
            {
                contentForm.ViewRotate--;
                contentForm.BringToFront();
            }
        }

        /// <summary>
        /// Flips the global Topmost setting, applies it to every mirror window through
        /// MirrorFormsMgr, and repaints so the pin image follows.
        /// </summary>
        protected void OnTopButtonClick()
        {
            AppSettings.Topmost = !AppSettings.Topmost;
            MirrorFormsMgr.SetTopmost(AppSettings.Topmost);
            UpdateWindowShow();
        }

        /// <summary>
        /// Returns true only if it hid the settings or gifts panel; otherwise it returns false, so
        /// an override can tell whether the click was already used.
        /// </summary>
        protected virtual bool OnHomeButtonClick()
        {
            if (contentForm != null)
            {
                if (this.contentForm.IsExtPanelShowing(MirrorContentForm.PanelIndex.Setting)
                    || this.contentForm.IsExtPanelShowing(MirrorContentForm.PanelIndex.Gifts))
                {
                    this.contentForm.ShowExtPanel(MirrorContentForm.PanelIndex.Setting, false);
                    this.contentForm.ShowExtPanel(MirrorContentForm.PanelIndex.Gifts, false);
                    return true;
                }
            }
            return false;
        }

        protected virtual void OnBackButtonClick() { }

        protected virtual void OnRecentButtonClick() { }

        protected virtual void OnFullscreenedChanged()
        {
            // Before the companion windows exist, the flag can change without any layout work.
            if (toolbarForm == null || contentForm == null)
            {
                return;
            }
            UpdateWindowShow();
            // The toolbar is hidden, and pending messages are processed, before its fullscreen
            // mode is switched.
            toolbarForm.Hide();
            Application.DoEvents();
            toolbarForm.FullscreenShow = Fullscreened;
            if (Fullscreened)
            {
                // Simple mode is turned off for fullscreen, and the earlier state is kept in
                // lastSimpleMode for the way back.
                lastSimpleMode = SimpleModeEnable;
                if (SimpleModeEnable)
                {
                    SimpleModeEnable = false;
                }
                sizeBeforeFullscreen = Size;
                showSizeBeforeFullscreen = contentForm.ShowScreenSize;
                // Topmost is cleared on every window and the frame takes the bounds given by
                // ScreenHelper; only the toolbar is then made topmost, so it stays above the
                // fullscreen frame.
                MirrorFormsMgr.SetTopmost(false);
                Bounds = ScreenHelper.GetControlInsideScreenBounds(this);
                UpdateToolbar();
                toolbarForm.TopMost = true;
            }
            else
            {
                // Restores the simple mode saved on entry. The toolbar is hidden first when the
                // mode changes back.
                if (SimpleModeEnable != lastSimpleMode)
                {
                    ToolbarForm.Visible = false;
                    SimpleModeEnable = lastSimpleMode;
                }
                MirrorFormsMgr.SetTopmost(AppSettings.Topmost);
                // If the phone rotated while in fullscreen, the size is recomputed from the new
                // screen size instead of restoring the saved one.
                if (showSizeBeforeFullscreen != contentForm.ShowScreenSize)
                {
                    UpdateForShowSize(contentForm.ShowScreenSize);
                }
                else
                {
                    Size = sizeBeforeFullscreen;
                    SizeUpdatedForShow.Invoke(this, EventArgs.Empty);
                }
            }
            // With several mirror windows open, a fullscreen window hides its toolbar and the
            // manager lays out all the windows.
            if (MirrorFormsMgr.Count > 1 && Fullscreened)
            {
                toolbarForm.Hide();
                MirrorFormsMgr.AutoLayout();
            }
            else
            {
                if (!SimpleModeEnable)
                {
                    toolbarForm.Show();
                }
                toolbarForm.BringToFront();
                contentForm.BringToFront();
            }
            fullscreenTipForm?.Close();
            // The fullscreen tip appears only once: the setting is cleared and saved right after
            // the tip is shown. Any tip still open is closed first.
            if (Fullscreened && AppSettings.ShowFullscreenTip)
            {
                fullscreenTipForm = new FullscreenTipForm();
                fullscreenTipForm.TopMost = true;
                fullscreenTipForm.Owner = this;
                fullscreenTipForm.StartPosition = FormStartPosition.CenterScreen;
                fullscreenTipForm.FormClosed += (o, e) =>
                {
                    this.BringToFront();
                    fullscreenTipForm = null;
                };
                fullscreenTipForm.Show();
                AppSettings.ShowFullscreenTip = false;
                AppSettings.Save();
            }
        }

        /// <summary>
        /// Computes a window size whose interior matches the screen aspect and fits the monitor.
        /// scaleSize applies DPI scaling; useCurSize keeps the current size when a limit is hit; a
        /// positive specifiedMaxSize can tighten the limits.
        /// </summary>
        protected virtual Size CalcSizeForShow(Size showSize, bool scaleSize, bool useCurSize, Size specifiedMaxSize)
        {
            if (showSize.IsEmpty)
            {
                return WinDefaultSize;
            }
            var pad = ContentPad;
            var padWidth = pad.Horizontal;
            var padHeight = pad.Vertical;
            Size matrix = scaleSize ? DpiHelper.GetScaledSize(showSize) : showSize;
            Size matrixWithPad = new Size(matrix.Width + padWidth, matrix.Height + padHeight);
            Size maxSize = Screen.FromHandle(Handle).WorkingArea.Size;
            // The width is capped at 19/20 of the working area, and the height at the working
            // area's full height.
            maxSize.Width = maxSize.Width * 19 / 20;
            maxSize.Height = maxSize.Height;
            if (specifiedMaxSize.Width > 0 && specifiedMaxSize.Width < maxSize.Width)
            {
                maxSize.Width = specifiedMaxSize.Width;
            }
            if (specifiedMaxSize.Height > 0 && specifiedMaxSize.Height < maxSize.Height)
            {
                maxSize.Height = specifiedMaxSize.Height;
            }
            // The clamps keep the raw show size's aspect and run in order: height, then width,
            // then MinHeight. Example: a 1920x1040 working area gives limits of 1824x1040. A
            // 1080x2340 screen with 40x120 padding needs 1120x2460, so the height becomes 1040 and
            // the width 1080*(1040-120)/2340 + 40 = 424 + 40 = 464.
            if (matrixWithPad.Height > maxSize.Height)
            {
                // With useCurSize, as during gripper drags, hitting any limit returns the current
                // size instead of clamping, so the drag simply stops growing.
                if (useCurSize)
                {
                    return Size;
                }
                int height = maxSize.Height;
                int width = (int)(showSize.Width * (height - padHeight) / showSize.Height) + padWidth;
                matrixWithPad = new Size(width, height);
            }
            if (matrixWithPad.Width > maxSize.Width)
            {
                if (useCurSize)
                {
                    return Size;
                }
                int width = maxSize.Width;
                int height = (int)(showSize.Height * (width - padWidth) / showSize.Width) + padHeight;
                matrixWithPad = new Size(width, height);
            }
            if (matrixWithPad.Height < MinHeight)
            {
                if (useCurSize)
                {
                    return Size;
                }
                int height = MinHeight;
                int width = (int)(showSize.Width * (height - padHeight) / showSize.Height) + padWidth;
                matrixWithPad = new Size(width, height);
            }
            return matrixWithPad;
        }

        /// <summary>
        /// Starts a drag from a screen mouse position. It must be called after OnMouseDown has set
        /// the gripper flags, because those flags decide between a resize and a move.
        /// </summary>
        protected void BeginMouseDownMoving(Point mousePos)
        {
            movingStartMousePos = mousePos;
            if (MouseDownSizingGripper || MouseDownLUGripper || MouseDownLDGripper || MouseDownRUGripper || MouseDownRDGripper)
            {
                movingStartContentSize = ContentForm.Size;
                movingStartRect = new Rectangle(Left, Top, Width, Height);
                mouseDownResizing = true;
            }
            else
            {
                movingStartWindowPos = Location;
                mouseDownMoving = true;
            }
        }

        /// <summary>
        /// Ends any drag. The start location is refreshed so that a later move starts from where
        /// the window now is.
        /// </summary>
        protected void EndMouseDownMoving()
        {
            mouseDownResizing = mouseDownMoving = false;
            movingStartWindowPos = Location;
        }

        /// <summary>
        /// Resizes while keeping the content aspect recorded at drag start; only the vertical mouse
        /// movement counts. Top grippers invert it, so dragging up grows the window.
        /// </summary>
        private void ResizeWindow(Point mousePos)
        {
            if (movingStartContentSize.Width <= 0 || movingStartContentSize.Height <= 0)
            {
                return;
            }
            int yDist = mousePos.Y - movingStartMousePos.Y;
            if (MouseDownLUGripper || MouseDownRUGripper)
            {
                yDist = -yDist;
            }
            // Example: a 400x800 start content with the RD gripper dragged down 100 pixels gives
            // height 900 and width 900*0.5 = 450.
            float ratio = (float)movingStartContentSize.Width / movingStartContentSize.Height;
            float contentHeight = movingStartContentSize.Height + yDist;
            float contentWidth = contentHeight * ratio;
            Size maxWorkingArea = Screen.FromHandle(Handle).WorkingArea.Size;
            if (contentWidth > 0 && contentHeight > 0)
            {
                Size newSize = new SizeF(contentWidth, contentHeight).ToSize();
                if (newSize != movingStartContentSize)
                {
                    Size newWinSize = CalcSizeForShow(newSize, false, true, Size.Empty);
                    // The working-area terms cancel, so newTop is the start bottom minus the new
                    // height and newLeft is the start right minus the new width; the opposite edge
                    // stays fixed. For example, Top 100, Height 900 and a new height of 1000 give
                    // newTop 0.
                    int newTop = maxWorkingArea.Height - (maxWorkingArea.Height - movingStartRect.Top - movingStartRect.Height) - newWinSize.Height;
                    int newLeft = maxWorkingArea.Width - (maxWorkingArea.Width - movingStartRect.Left - movingStartRect.Width) - newWinSize.Width;
                    // If the top would move above zero, only the size changes and the position
                    // stays where it is.
                    if (newTop < 0)
                    {
                        Size = newWinSize;
                        return;
                    }
                    // RU moves only the top, LD only the left, LU both; RD and the generic gripper
                    // keep the position and grow to the right and down.
                    if (MouseDownRUGripper)
                    {
                        Top = newTop;
                    }
                    if (MouseDownLDGripper)
                    {
                        Left = newLeft;
                    }
                    if (MouseDownLUGripper)
                    {
                        Left = newLeft;
                        Top = newTop;
                    }
                    Size = newWinSize;
                }
            }
        }

        /// <summary>
        /// Positions are absolute offsets from the drag start rather than increments, so no error
        /// builds up across many mouse moves.
        /// </summary>
        private void MoveWindow(Point mousePos)
        {
            int dx = mousePos.X - movingStartMousePos.X;
            int dy = mousePos.Y - movingStartMousePos.Y;
            Location = new Point(movingStartWindowPos.X + dx, movingStartWindowPos.Y + dy);
        }

        /// <summary>
        /// Sets the form's single tooltip to the hovered button's label. With nothing hovered, the
        /// previous text stays until OnMouseLeave clears it.
        /// </summary>
        private void ShowToolTip()
        {
            if (MouseHoverBtnClose)
            {
                toolTip.SetToolTip(this, LangEx.Get("Close"));
            }
            if (MouseHoverBtnMin)
            {
                toolTip.SetToolTip(this, LangEx.Get("ScreenMin"));
            }
            if (MouseHoverBtnRotate)
            {
                toolTip.SetToolTip(this, LangEx.Get("ScreenRotate"));
            }
            if (MouseHoverBtnOnTop)
            {
                toolTip.SetToolTip(this, LangEx.Get("Topmost"));
            }
        }

        private void DrawIcon(Graphics graphics)
        {
            RectangleF rect = IconRect;
            if (rect.Width > 0 && rect.Height > 0)
            {
                // In landscape the logo is drawn rotated by -90 degrees inside IconRect.
                if (IsLandscape)
                {
                    ImageHelper.DrawImageRotated(graphics, ResMgr.Table.MainWinLogo, rect, -90);
                }
                else
                {
                    graphics.DrawImage(ResMgr.Table.MainWinLogo, rect);
                }
            }
        }

        private void DrawTitle(Graphics graphics)
        {
            RectangleF rect = TitleRect;
            if (rect.Width > 0 && rect.Height > 0 && !string.IsNullOrEmpty(Text))
            {
                // In landscape the rectangle is rebuilt with its sides swapped and anchored at the
                // original bottom. The text is then drawn rotated 270 degrees about that
                // rectangle's midpoint; the graphics container restores the transform for later
                // drawing.
                if (IsLandscape)
                {
                    var stat = graphics.BeginContainer();
                    try
                    {
                        rect = new RectangleF(rect.X, rect.Bottom - rect.Width, rect.Height, rect.Width);
                        float rotateX = rect.Left + rect.Height / 2;
                        float rotateY = rect.Bottom - rect.Height / 2;
                        graphics.TranslateTransform(rotateX, rotateY);
                        graphics.RotateTransform(270);
                        graphics.TranslateTransform(-rotateX, -rotateY);
                        graphics.DrawString(Text, Fonts.Font14, Brushes.Black, rect, StrFormat.VCenteredHLeft);
                    }
                    finally
                    {
                        graphics.EndContainer(stat);
                    }
                }
                else
                {
                    graphics.DrawString(Text, Fonts.Font14, Brushes.Black, rect, StrFormat.VCenteredHLeft);
                }
            }
        }

        private void DrawMicrophone(Graphics graphics)
        {
            Image image = FrameMicrophoneImage;
            if (image != null)
            {
                SizeF size = FrameMicrophoneSize;
                // Portrait centres the image horizontally at FrameMicrophoneTop. Landscape uses
                // FrameMicrophoneTop as the x position, centres the image vertically and rotates
                // it by -90 degrees.
                if (IsLandscape)
                {
                    ImageHelper.DrawImageRotated(graphics, image, new RectangleF(FrameMicrophoneTop, (Height - size.Height) / 2, size.Width, size.Height), -90);
                }
                else
                {
                    graphics.DrawImage(image, (Width - size.Width) / 2, FrameMicrophoneTop, size.Width, size.Height);
                }
            }
        }

        private void DrawWindowButtons(Graphics graphics)
        {
            Rectangle rect;
            rect = CloseButtonRect;
            if (rect.Width > 0 && rect.Height > 0)
            {
                // Each button image is chosen in the order pressed, then hover, then the normal
                // image, which derived frames can override.
                Image image = MouseDownBtnClose ? ResMgr.Table.MainWinCloseBtnDown : MouseHoverBtnClose ? ResMgr.Table.MainWinCloseBtnHover : CloseImageNomal;
                graphics.DrawImage(image, rect);
            }

            rect = MinButtonRect;
            if (rect.Width > 0 && rect.Height > 0)
            {
                Image image = MouseDownBtnMin ? ResMgr.Table.MainWinMinBtnDown : MouseHoverBtnMin ? ResMgr.Table.MainWinMinBtnHover : MinImageNomal;
                graphics.DrawImage(image, rect);
            }

            rect = RotateButtonRect;
            if (rect.Width > 0 && rect.Height > 0)
            {
                // In landscape live mode the rotate button always shows the disabled image,
                // whatever the mouse state.
                if (AppSettings.LandScapeLiveMode)
                {
                    graphics.DrawImage(ResMgr.Table.RotateDisable, rect);
                }
                else
                {
                    Image image = MouseDownBtnRotate ? ResMgr.Table.MainWinRotateBtnDown : MouseHoverBtnRotate ? ResMgr.Table.MainWinRotateBtnHover : RotateImageNomal;
                    graphics.DrawImage(image, rect);
                }
            }

            rect = OnTopButtonRect;
            if (rect.Width > 0 && rect.Height > 0)
            {
                // The pin button has no separate pressed image; pressing shows the hover image.
                Image image = MouseDownBtnOnTop ? OnTopImageHover : MouseHoverBtnOnTop ? OnTopImageHover : OnTopImageNomal;
                graphics.DrawImage(image, rect);
            }
        }

        private void DrawSizingGripper(Graphics graphics)
        {
            Rectangle rect = SizingGripperRect;
            if (rect.Width > 0 && rect.Height > 0)
            {
                Image image = MouseDownSizingGripper ? ResMgr.Table.SizingGripperDown : MouseHoverSizingGripper ? ResMgr.Table.SizingGripperHover : ResMgr.Table.SizingGripperNormal;
                graphics.DrawImage(image, rect);
            }
        }

        private void OnToolButtonSelectedChanged(object sender, int buttonIndex, bool selected)
        {
            // Button 6 toggles the whiteboard. Button 8 toggles the game keyboard, but only with a
            // licence; otherwise ads are requested, the trial warning is shown, and the button is
            // deselected again.
            if (buttonIndex == 6)
            {
                contentForm.ShowWhiteBoard(selected);
            }
            else if (buttonIndex == 8)
            {
                BehaviorData.AddEvent("click_toolBar_gameKeyBoard", new Dictionary<string, string> { { "isVip", Account.IsActived ? "1" : "0" } });
                if (RegisterMgr.CheckOperAuthoried(AuthoriedOper.GameKeyboard))
                {
                    contentForm.ShowKeyboard(selected);
                    EnableReverseControledButtons();
                }
                else
                {
                    contentForm.RequestAdsStart();
                    RegisterMgr.WarnTrial(this, buttonIndex);
                    // The deselect is posted with BeginInvoke, so it runs after the current
                    // selection event has finished.
                    this.SafeBeginInvokeCallback(() => { toolbarForm?.SelectButton(8, false); });
                }
            }
        }

        private void OnToolKeyboardOpacityChanged(int opacityValue)
        {
            // Values outside 0..100 are ignored. A valid value is saved and converted to a
            // fraction for the keyboard window, so 75 becomes 0.75.
            if (opacityValue >= 0 && opacityValue <= 100)
            {
                AppSettings.KeyboardOpacity = opacityValue;
                var kbw = contentForm?.KeyboardSetWindow;
                if (kbw != null)
                {
                    kbw.KeyboardOpacity = (double)opacityValue / 100.0f;
                }
            }
        }

        private void OnToolButtonClick(object sender, int buttonIndex)
        {
            switch (buttonIndex)
            {
                default:
                    break;
                // Maps toolbar button indices to actions. Buttons 16 to 18 work only in
                // fullscreen, where the phone frame's own buttons are not drawn.
                case 0:
                    ShowTrialReminder();
                    break;
                case 1:
                    ChangeFullScreen();
                    break;
                case 2:
                    TakeScreenShot();
                    break;
                case 3:
                    StartOrStopRecording();
                    break;
                case 4:
                    // Button 4 shows the reverse-control tip;
                    // OnContentReverseControlConnectedChanged decides whether it is visible.
                    contentForm?.ShowReverseControlTip();
                    break;
                case 5:
                    FileManager.OpenUrl(Urls.VideoEditorProHome);
                    break;
                case 7:
                    if (App.IsGing)
                    {
                        FileManager.OpenUrl(Urls.Ging);
                    }
                    else if (contentForm != null)
                    {
                        contentForm.ShowExtPanel(MirrorContentForm.PanelIndex.Gifts, !contentForm.IsExtPanelShowing(MirrorContentForm.PanelIndex.Gifts));
                    }
                    break;
                case 10:
                    EnableSimpleMode();
                    break;
                case 11:
                    if (contentForm != null)
                    {
                        // When a file exists at the fixed path checked here, the button opens the
                        // USB debugging help panel instead of toggling settings.
                        if (System.IO.File.Exists("C:\\mirrordbg"))
                        {
                            contentForm.ShowPanel(MirrorContentForm.PanelIndex.UsbDebuggingHelp);
                        }
                        else
                        {
                            contentForm.ShowExtPanel(MirrorContentForm.PanelIndex.Setting, !contentForm.IsExtPanelShowing(MirrorContentForm.PanelIndex.Setting));
                        }
                    }
                    break;
                // The whiteboard itself is toggled through ToolButtonSelected. This click only
                // shows the trial warning when the feature is not authorised and the window is not
                // fullscreen.
                case 6:
                    var authResult = RegisterMgr.CheckOperAuthoried(AuthoriedOper.WhiteBoard);
                    if (Fullscreened || authResult)
                    {
                        break;
                    }
                    RegisterMgr.WarnTrial(this, buttonIndex);
                    BehaviorData.AddEvent("click_toolBar_whiteBoard", new Dictionary<string, string> { { "isVip", "0" } });
                    break;
                case 12:
                    FileDirectoryHelper.OpenDirectory(AppSettings.OutputDir);
                    break;
                case 13:
                    if (contentForm != null && MirrorConnected)
                    {
                        contentForm.ViewRotate--;
                    }
                    break;
                case 14:
                    FileManager.OpenUrl(Urls.SmartCustomer);
                    break;
                case 16:
                    if (Fullscreened)
                    {
                        OnBackButtonClick();
                    }
                    break;
                case 17:
                    if (Fullscreened)
                    {
                        OnHomeButtonClick();
                    }
                    break;
                case 18:
                    if (Fullscreened)
                    {
                        OnRecentButtonClick();
                    }
                    break;
                case 9:
                    ChangeScreenOff();
                    break;
                case 15:
                    {
                        // On the SamChannel path, activated accounts see the account view and
                        // other accounts see the trial warning. Otherwise the cloud panels open
                        // the purchase page with argument 2, and other panels use 0 for activated
                        // accounts.
                        if (Account.SamChannel)
                        {
                            if (Account.IsActived)
                            {
                                Account.DisplayAccount(1);
                            }
                            else
                            {
                                RegisterMgr.WarnTrial(this.FindForm());
                            }
                        }
                        else
                        {
                            if (contentForm.ShowingPanelIndex == MirrorContentForm.PanelIndex.CloudLoginPanel || contentForm.ShowingPanelIndex == MirrorContentForm.PanelIndex.CloudScreenPanel)
                            {
                                Account.PurchaseInSoftware(this.FindForm(), 2);
                            }
                            else
                            {
                                if (Account.IsActived)
                                {
                                    Account.PurchaseInSoftware(this.FindForm(), 0);
                                }
                                else
                                {
                                    RegisterMgr.WarnTrial(this.FindForm());
                                }
                            }
                        }
                    }
                    break;
            }
        }

        private void ShowTrialReminder()
        {
            // Outside the App.IsGing path, the corner mark on button 0 is cleared and the account
            // view is shown. Both paths then ask the content form to check for an updated licence.
            if (App.IsGing)
            {
                RegisterForm.ShowForm(this);
            }
            else
            {
                toolbarForm?.ShowButtonCornerMark(0, false);
                contentForm?.ShowAccount();
            }
            contentForm?.CheckIfLicenceUpdated();
        }

        private void CreateContentForm()
        {
            // Creates the content form from ContentFormType, owned by this frame, and sets its
            // bounds before the move, size and visibility handlers that keep it in place are
            // attached.
            contentForm = Activator.CreateInstance(ContentFormType) as MirrorContentForm;
            contentForm.Owner = this;
            contentForm.ParentMirrorForm = this;
            contentForm.Bounds = ContentFormBounds;
            this.SizeChanged += UpdateContentBoundsOnSizeChanged;
            LocationChanged += (a, d) =>
            {
                if (contentForm != null && !contentSuspended)
                {
                    contentForm.Bounds = ContentFormBounds;
                }
            };
            VisibleChanged += (a, d) =>
            {
                if (contentForm != null && !contentSuspended)
                {
                    contentForm.Visible = Visible;
                }
            };
            // The field is cleared when the content form closes; the other handlers check for null
            // before touching it.
            contentForm.FormClosed += (a, d) =>
            {
                contentForm = null;
            };
            // While the whiteboard is shown, the record button is disabled, the whiteboard is
            // handed to the toolbar and button 6 is marked as selected.
            contentForm.WhiteBoardShownChanged += (a, d) =>
            {
                toolbarForm?.EnableButton(3, IsRecordSupported && (MirrorConnected && !contentForm.WhiteBoardShown));
                toolbarForm?.SetWhiteBoard(contentForm.WhiteBoardShown ? contentForm.WhiteBoardForm : null);
                toolbarForm?.SelectButton(6, contentForm.WhiteBoardShown);
            };
            // The reverse-control handler is attached only when the content form supports control.
            if (contentForm.SupportControl)
            {
                contentForm.ReverseControlConnectedChanged += OnContentReverseControlConnectedChanged;
            }
            // Keys pressed in the content form are passed in with it as the sender, so
            // HandleFormKeyDown does not send them through the game keyboard again.
            contentForm.KeyDown += (sender, e) =>
            {
                HandleFormKeyDown(contentForm, e);
            };
        }

        private void OnContentReverseControlConnectedChanged(object sender, EventArgs e)
        {
            // Android content shows button 4 only while connected without reverse control, and
            // enables button 8 and shows button 9 once reverse control is up. Other devices hide
            // buttons 4 and 8 and show the tip once reverse control connects, and show button 8
            // otherwise.
            this.SafeInvokeCallback(() =>
            {
                if (toolbarForm != null && contentForm != null)
                {
                    if (contentForm is AndroidMirrorContentForm)
                    {
                        toolbarForm.ShowButton(4, contentForm.SupportControl && !contentForm.ReverseControlConnected && MirrorConnected);
                        toolbarForm.EnableButton(8, contentForm.ReverseControlConnected);
                        toolbarForm.ShowButton(9, contentForm.ReverseControlConnected);
                    }
                    else
                    {
                        if (contentForm.ReverseControlConnected && MirrorConnected)
                        {
                            toolbarForm.ShowiOSReverseButton(4, false);
                            toolbarForm.ShowButton(8, false);
                            toolbarForm.ShowAppleReverseTip();
                        }
                        else
                        {
                            toolbarForm.ShowButton(8, true);
                        }
                    }
                }
                UpdateWindowShow();
            });
        }

        private void CreateToolbarForm()
        {
            // The toolbar is owned by this frame. Its location and orientation follow every move
            // and resize, and its visibility follows the frame except in simple mode.
            toolbarForm = new MirrorToolbarForm();
            toolbarForm.Owner = this;
            toolbarForm.ToolButtonClick += new MirrorToolbarForm.ToolButtonClickEventHandler(OnToolButtonClick);
            toolbarForm.ToolButtonSelected += new MirrorToolbarForm.ToolButtonSelectedEventHandler(OnToolButtonSelectedChanged);
            toolbarForm.KeyboardOpacityChanged += OnToolKeyboardOpacityChanged;
            toolbarForm.Location = GetToolbarLocation();
            LocationChanged += (a, d) =>
            {
                if (toolbarForm != null)
                {
                    UpdateToolbar();
                    // In landscape the reverse-control tip is closed; in portrait it is shown
                    // again.
                    if (IsLandscape)
                    {
                        toolbarForm.CloseAppleReverseTip();
                    }
                    else
                    {
                        toolbarForm.ShowAppleReverseTip();
                    }
                }
            };
            SizeChanged += (a, d) =>
            {
                if (toolbarForm != null)
                {
                    UpdateToolbar();
                    if (IsLandscape)
                    {
                        toolbarForm.CloseAppleReverseTip();
                    }
                    else
                    {
                        toolbarForm.ShowAppleReverseTip();
                    }
                }
            };
            VisibleChanged += (a, d) =>
            {
                if (toolbarForm != null && !SimpleModeEnable)
                {
                    toolbarForm.Visible = Visible;
                }
            };
            // The field is cleared when the toolbar closes; every later use checks for null first.
            toolbarForm.FormClosed += (a, d) =>
            {
                toolbarForm = null;
            };
            toolbarForm.KeyDown += (sender, e) =>
            {
                HandleFormKeyDown(toolbarForm, e);
            };
            toolbarForm.ShowButton(8, ContentForm?.SupportControl ?? false);
        }

        /// <summary>
        /// Expects toolbarForm to exist; both callers check for it first.
        /// </summary>
        private void UpdateToolbar()
        {
            toolbarForm.IsLandscape = IsLandscape;
            toolbarForm.Location = GetToolbarLocation();
        }

        private void OnClosebtnClicked()
        {
            // With other mirror windows still open, this one simply closes. For the last window,
            // the optional confirmation dialog can cancel, and the saved close action then decides
            // between exiting the program and hiding.
            if (!MirrorFormsMgr.IsTheOnlyForm(this))
            {
                DoClose();
            }
            else
            {
                if (AppSettings.WindowCloseConfirm)
                {
                    using (var confirmForm = new CloseConfirmForm())
                    {
                        if (confirmForm.ShowDialog(this) != DialogResult.OK)
                        {
                            return;
                        }
                    }
                }
                // Close action 1 stops the mirroring durations before the whole program exits; any
                // other value hides the window, first making the watermark visible for accounts
                // that are not activated.
                if (AppSettings.WindowCloseAction == 1)
                {
                    if (ContentForm.Mirroring)
                    {
                        ContentForm.MirroringStopDurations(false);
                    }
                    AppMainForm.Instance.ExitProgram();
                }
                else
                {
                    if (!Account.IsActived)
                    {
                        ContentForm.SetwaterMarkVisible();
                    }
                    this.Hide();
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after every connection assignment. A disconnect leaves fullscreen,
        /// hides buttons 4 and 9 and clears the whiteboard before listeners are told.
        /// </summary>
        private void OnMirrorConnectedChanged()
        {
            EnableReverseControledButtons();
            if (!MirrorConnected)
            {
                Fullscreened = false;
                if (toolbarForm != null)
                {
                    toolbarForm.ShowButton(4, false);
                    toolbarForm.ShowButton(9, false);
                }
                contentForm?.ClearWhiteBoard();
                contentForm?.Refresh();
            }
            ConnectedChanged.Invoke(this, EventArgs.Empty);
            ContentForm?.Focus();
        }

        /// <summary>
        /// While the game keyboard (button 8) is selected, screenshot (2), record (3), fullscreen
        /// (1) and whiteboard (6) are disabled. All four also need a connection; record
        /// additionally needs recording support, and the whiteboard needs no recording in progress.
        /// </summary>
        private void EnableReverseControledButtons()
        {
            if (toolbarForm != null)
            {
                bool kbSelected = toolbarForm.IsButtonSelected(8);
                toolbarForm.EnableButton(2, !kbSelected && MirrorConnected);
                toolbarForm.EnableButton(3, IsRecordSupported && !kbSelected && MirrorConnected && SupportRecording);
                toolbarForm.EnableButton(1, !kbSelected && MirrorConnected);
                toolbarForm.EnableButton(6, !kbSelected && MirrorConnected && !Recorder.Recording);
            }
        }

        /// <summary>
        /// While any recording runs, only the window that started it can stop it; the call does
        /// nothing in other windows.
        /// </summary>
        private void StartOrStopRecording()
        {
            if (Recorder.Recording)
            {
                if (RecordingForm == this)
                {
                    contentForm?.SetRecording(false);
                    if (Recorder.LastStartTime.HasValue)
                    {
                        BehaviorData.AddEvent("click_toolBar_recordScreen_stop", new Dictionary<string, string>
                        {
                            { "timesec", TimeHelper.SecondFormStart.ToString() },
                            { "duration", ((int)(DateTime.Now - Recorder.LastStartTime.Value).TotalSeconds).ToString() }
                        });
                    }
                }
                return;
            }
            BehaviorData.AddEvent("click_toolBar_recordScreen_start", new Dictionary<string, string>
            {
                { "quality", AppSettings.RecVideoQuality },
                { "format", AppSettings.OutputVideoFileFormat },
                { "timesec", TimeHelper.SecondFormStart.ToString() },
                { "decode", AppSettings.RecHardCode ? "1" : "0" },
                { "voice", RecordEnv.UsingAudioInput.ToString() },
                { "isVip", Account.IsActived ? "1" : "0" },
            });
            // A recording starts only when connected and with no whiteboard shown. This window
            // then becomes RecordingForm before the content form starts recording.
            if (MirrorConnected && contentForm != null && !contentForm.WhiteBoardShown)
            {
                RecordingForm = this;
                contentForm.SetRecording(true);
            }
        }

        #region Recorder events
        /// <summary>
        /// Subscribes to the recorder callbacks. OnClosed removes exactly the same set of handlers.
        /// </summary>
        private void BindRecEvents()
        {
            Rec.onStart += OnRecStart;
            Rec.onRecording += OnRecRecording;
            Rec.onError += OnRecError;
            Rec.onStopping += OnRecStopping;
            Rec.onStopped += OnRecStopped;
            Rec.onProcessing += OnRecProcessing;
            Rec.onCompleted += OnRecCompleted;
            Recorder.RecordingChanged += OnRecorderRecordingChanged;
        }

        private void UnBindRecEvents()
        {
            Rec.onStart -= OnRecStart;
            Rec.onRecording -= OnRecRecording;
            Rec.onError -= OnRecError;
            Rec.onStopping -= OnRecStopping;
            Rec.onStopped -= OnRecStopped;
            Rec.onProcessing -= OnRecProcessing;
            Rec.onCompleted -= OnRecCompleted;
            Recorder.RecordingChanged -= OnRecorderRecordingChanged;
        }

        /// <summary>
        /// Each recorder callback is passed to the UI thread through SafeInvokeCallback before the
        /// toolbar is touched. While a recording starts, the whiteboard button is disabled until
        /// recording stops.
        /// </summary>
        private void OnRecStart(string sessionID)
        {
            this.SafeInvokeCallback(() => { toolbarForm?.EnableButton(6, false); });
        }

        private void OnRecStopped(string sessionID, enumRecStopType stopType, string outputFile)
        {
            this.SafeInvokeCallback(() => { toolbarForm?.EnableButton(6, MirrorConnected); });
        }

        /// <summary>
        /// Progress arrives in milliseconds and is shown in seconds, so 65400 shows as 65. Windows
        /// that are not recording disable their record button instead.
        /// </summary>
        private void OnRecRecording(string sessionID, long millisecond, long dataSize)
        {
            this.SafeInvokeCallback(() =>
            {
                if (RecordingForm == this)
                {
                    toolbarForm?.SetRecordingStatus(true, millisecond / 1000);
                }
                else
                {
                    toolbarForm?.EnableButton(3, false);
                }
            });
        }

        private void OnRecStopping(string sessionID, enumRecStopType stopType, string outputFile, long millisecond)
        {
            this.SafeInvokeCallback(() =>
            {
                if (RecordingForm == this)
                {
                    toolbarForm?.EnableButton(3, MirrorConnected);
                }
            });
        }

        private void OnRecError(string sessionID, enumErrorCode erroCode, string message)
        {
            this.SafeInvokeCallback(() =>
            {
                if (RecordingForm == this)
                {
                    toolbarForm?.EnableButton(3, MirrorConnected);
                }
            });
        }

        /// <summary>
        /// Shows processing percent with zero elapsed time. Completion clears the status and
        /// enables the record button again if still connected.
        /// </summary>
        private void OnRecProcessing(string sessionID, int percent, string videoFile, string audioFile, string outputFile)
        {
            this.SafeInvokeCallback(() =>
            {
                if (RecordingForm == this)
                {
                    toolbarForm?.SetRecordingStatus(true, 0, percent);
                }
            });
        }

        private void OnRecCompleted(string sessionID, MediaInfo mi)
        {
            this.SafeInvokeCallback(() =>
            {
                if (RecordingForm == this)
                {
                    toolbarForm?.SetRecordingStatus(false, 0);
                    toolbarForm?.EnableButton(3, MirrorConnected);
                }
            });
        }

        /// <summary>
        /// Windows that do not own the recording enable their record button only while no recording
        /// is running.
        /// </summary>
        private void OnRecorderRecordingChanged(object sender, EventArgs e)
        {
            this.SafeInvokeCallback(() => {
                if (RecordingForm != this)
                {
                    toolbarForm?.EnableButton(3, !Recorder.Recording);
                }
            });
        }
        #endregion

        #region Check mouse status for Texture mirror form
        /// <summary>
        /// Normally mirrors the header-hover flag into MouseIsHover, which repaints only on a
        /// change. When suspended, it instead repaints every 20th tick while the window is visible
        /// and not minimized.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (!SuspendCheckMouseOnSelf)
            {
                MouseIsHover = mouseOnSelf;
            }
            else
            {
                tickCount++;
                if (tickCount == 20)
                {
                    tickCount = 0;
                    if (Visible && WindowState != FormWindowState.Minimized)
                    {
                        UpdateWindowShow();
                    }
                }
            }
        }
        #endregion

        #region Key functions
        private void HandleFormKeyDown(Form sender, KeyEventArgs e)
        {
            // In game mode, keys from the frame or the toolbar go straight to the game keyboard
            // and are marked handled. Keys from the content form itself skip this step and go on
            // to hotkey matching.
            if ((ContentForm?.IsGameMode ?? false) && sender != ContentForm)
            {
                ContentForm.GameKeyDown(e);
                e.Handled = true;
                return;
            }
            var hotkeyAction = HotkeyHelper.CheckKey(e);
            log.Info(hotkeyAction);
            switch (hotkeyAction)
            {
                case HotkeyAction.Screenshot:
                    {
                        TakeScreenShot();
                    }
                    break;
                case HotkeyAction.Recording:
                    {
                        // The recording hotkey is blocked only when the content form is playing
                        // and the window is in cloud mode at the same time.
                        if (!ContentForm.Playing || !IsCloud)
                        {
                            StartOrStopRecording();
                        }
                    }
                    break;
                case HotkeyAction.WhiteBoard:
                    {
                        if (MirrorConnected)
                        {
                            contentForm.ShowWhiteBoard(!toolbarForm.IsButtonSelected(6));
                        }
                    }
                    break;
                case HotkeyAction.FullScreen:
                    {
                        ChangeFullScreen();
                        break;
                    }
                case HotkeyAction.Topmost:
                    {
                        if (MirrorConnected)
                        {
                            OnTopButtonClick();
                        }
                        break;
                    }
                case HotkeyAction.Rotate:
                    {
                        if (contentForm != null && MirrorConnected)
                        {
                            contentForm.ViewRotate--;
                        }
                        break;
                    }
                case HotkeyAction.SimpleMode:
                    {
                        EnableSimpleMode();
                        break;
                    }
                case HotkeyAction.Back:
                    {
                        OnBackButtonClick();
                        break;
                    }
                case HotkeyAction.Home:
                    {
                        OnHomeButtonClick();
                        break;
                    }
                case HotkeyAction.Tasks:
                    {
                        OnRecentButtonClick();
                        break;
                    }
                case HotkeyAction.ScreenOff:
                    {
                        ChangeScreenOff();
                        break;
                    }
                // The Boss action is matched but does nothing here.
                case HotkeyAction.Boss:
                    {
                        break;
                    }
                // Volume, send and newline hotkeys are passed to the phone instead of being
                // handled locally.
                case HotkeyAction.AddVolume:
                case HotkeyAction.ReduceVolume:
                case HotkeyAction.Send:
                case HotkeyAction.NewLine:
                    {
                        ContentForm?.SendHotkeyActionToPhone(hotkeyAction);
                    }
                    break;
                default:
                    {
                        break;
                    }
            }
        }

        private void TakeScreenShot()
        {
            // Needs a connection. Without a licence for screenshots, the trial warning is shown
            // with the content form as owner.
            if (MirrorConnected)
            {
                if (RegisterMgr.CheckOperAuthoried(AuthoriedOper.Screenshot))
                {
                    contentForm?.Screenshot();
                }
                else
                {
                    RegisterMgr.WarnTrial(contentForm);
                }
            }
        }

        private void ChangeFullScreen()
        {
            // The usage event is logged only when entering fullscreen. Fullscreen turns on only
            // while connected, and the toggle always turns it off; when not connected, the flag
            // stays false.
            if (!Fullscreened)
            {
                BehaviorData.AddEvent("click_toolBar_fullScreen", new Dictionary<string, string> { { "isVip", Account.IsActived ? "1" : "0" } });
            }
            Fullscreened = MirrorConnected && !Fullscreened;
            if (Fullscreened)
            {
                contentForm.OnChangedSize();
            }
        }

        /// <summary>
        /// For the Boss hotkey: enable enters simple mode as the toolbar button does (connected
        /// windows only); otherwise the window leaves it and its toolbar shows again.
        /// </summary>
        public void ChangeSimpleMode(bool enable)
        {
            if (enable)
            {
                if (MirrorConnected)
                {
                    EnableSimpleMode();
                }
            }
            else if (SimpleModeEnable)
            {
                SimpleModeEnable = false;
                if (toolbarForm != null)
                {
                    toolbarForm.Visible = Visible;
                }
            }
        }

        private void EnableSimpleMode()
        {
            // Entering simple mode needs a licence and is not possible in fullscreen. The old tip
            // form is disposed, a new topmost tip is shown at Left 200, and the toolbar is hidden
            // while focus goes to the content form.
            if (!Fullscreened && !SimpleModeEnable)
            {
                if (!RegisterMgr.CheckOperAuthoried(AuthoriedOper.SimpleMode))
                {
                    RegisterMgr.WarnTrial(this, 10);
                    return;
                }
                if (simpleModeTipForm != null)
                {
                    simpleModeTipForm.Dispose();
                    simpleModeTipForm = null;
                }
                simpleModeTipForm = new FullscreenTipForm("ExitSimpleModeTip");
                simpleModeTipForm.TopMost = true;
                simpleModeTipForm.Owner = this;
                simpleModeTipForm.Left = 200;
                SimpleModeEnable = true;
                toolbarForm.Visible = false;
                simpleModeTipForm.Show();
                ContentForm.Focus();
            }
        }

        private void ChangeScreenOff()
        {
            // Only acts while a control device exists. The local toggle selects type 2 when
            // turning the screen off and 0 when turning it back on.
            if (ContentForm?.CurControlDevice != null)
            {
                screenOffMode = !screenOffMode;
                int type = screenOffMode ? 2 : 0;
                ContentForm.SendScreenOffEvent(type);
            }
        }
        #endregion

        private void OnLanguageChanged()
        {
            // The window text becomes App.Name on every language change and is drawn by DrawTitle.
            Text = App.Name;
        }

        private void OnIsRemoteChanged()
        {
            contentForm?.ShowPanel(isRemote ? MirrorContentForm.PanelIndex.Remote : MirrorContentForm.PanelIndex.ConnectControl);
            if (IsRemote)
            {
                Visible = true;
                WindowState = FormWindowState.Normal;
            }
        }
        private void OnCloudChanged()
        {
            // Turning cloud mode on shows the cloud login panel; turning it off shows the cloud
            // screen panel.
            contentForm?.ShowPanel(isCloud ? MirrorContentForm.PanelIndex.CloudLoginPanel : MirrorContentForm.PanelIndex.CloudScreenPanel);
            if (IsCloud)
            {
                Visible = true;
                WindowState = FormWindowState.Normal;
            }
        }
        private void OnIsPPTChanged()
        {
            contentForm?.ShowPanel(isPPT ? MirrorContentForm.PanelIndex.PPT : MirrorContentForm.PanelIndex.ConnectControl);
            if (IsPPT)
            {
                Visible = true;
                WindowState = FormWindowState.Normal;
            }
        }

        /// <summary>
        /// Records the time a connection starts, and clears it when the mirror disconnects.
        /// </summary>
        private void StatisticConnectOrUnconnect()
        {
            if (mirrorConnected)
            {
                mirrorStartTime = DateTime.Now;
            }
            else
            {
                if (mirrorStartTime != null)
                {
                    mirrorStartTime = null;
                }
            }
        }
        #endregion

        #region Overrided methods
        /// <summary>
        /// Disposes the components container, which holds the hover timer and the tooltip, then
        /// lets the base class release the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
