/*
 * Draws and drives a toolbar whose whole look is painted into a bitmap in DrawOnBitmapBuffer;
 * every state change ends in UpdateWindowShow, or in UpdateLayout when positions change. Buttons
 * live in one ButtonData array indexed by the ButtonIndex constants. UpdateLayout stacks the
 * visible ones vertically (portrait or fullscreen) or horizontally (landscape) and writes their
 * Bounds, which the mouse handlers hit-test to set Hover and Down and to raise ToolButtonClick or
 * ToolButtonSelected. Clicking the gripper starts a 50 ms timer that grows or shrinks the window
 * by 20 scaled pixels per tick, between the default size and a 20-pixel stub. In fullscreen, two
 * more timers open the bar when the cursor nears its edge and close it after the cursor leaves.
 * Owned popups for whiteboard operation, keyboard opacity, a keyboard notice and a reverse-control
 * tip are created lazily, placed from button bounds, and closed with the toolbar.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using Zenvitor.ZenbeVex.WPF;
using Zenvitor.ZenbeVex.Operation;
using Zenvitor.ZenbeVex.BaseForms;
using log4net;

namespace Zenvitor.ZenbeVex
{
    public class MirrorToolbarForm : DirectDrawForm
    {
        #region 常量
        // 常用按钮的顺序，常用按钮显示在前面
        public const int ButtonIndexAccount = 0;
        /// <summary>
        /// Each index is both the ID and the array position of its button: OnButtonClick and the
        /// public setters index buttons by ID, so InitializeButtons must list buttons in exactly
        /// this order. The order is also the on-screen order, and a separator is drawn before the
        /// first visible button at ButtonIndexBack or later.
        /// </summary>
        public const int ButtonIndexFullscreen = 1;
        public const int ButtonIndexScreenshot = 2;
        public const int ButtonIndexRecord = 3;
        public const int ButtonIndexReverse = 4;
        // 不常用按钮
        public const int ButtonIndexEdit = 5;
        public const int ButtonIndexWhiteBoard = 6;
        public const int ButtonIndexGift = 7;
        public const int ButtonIndexKeyboard = 8;
        public const int ButtonIndexLightOff = 9;
        public const int ButtonIndexSimpleMode = 10;
        public const int ButtonIndexOptions = 11;
        public const int ButtonIndexOpenFolder = 12;
        public const int ButtonIndexRotate = 13;
        public const int ButtonIndexHelp = 14;
        public const int ButtonIndexPurchase = 15;
        public const int ButtonIndexBack = 16;
        public const int ButtonIndexHome = 17;
        public const int ButtonIndexRecent = 18;
        // 初始状态
        public static readonly Size DefaultSizePortrait = DpiHelper.GetScaledSize(84, 406);
        public static readonly Size DefaultSizeLandscape = DpiHelper.GetScaledSize(406, 84);
        public static readonly Size DefaultSizeFullscreened = DpiHelper.GetScaledSize(81, 489);
        // 隐藏收缩按钮时的状态
        // 竖放状态下收缩按钮的大小
        private static readonly Size gripperSizePortrait = DpiHelper.GetScaledSize(11, 74);
        // 横放状态下收缩按钮的大小
        private static readonly Size gripperSizeLandscape = DpiHelper.GetScaledSize(74, 11);
        // 全屏状态下收缩按钮的大小
        private static readonly Size gripperSizeFullscreened = DpiHelper.GetScaledSize(11, 72);
        // 竖放状态下主工具栏宽度
        private static readonly int mainBarWidthPortrait = DpiHelper.GetScaledValue(64, ScaleXY.X);
        // 横放状态下主工具栏高度
        private static readonly int mainBarHeightLandscape = DpiHelper.GetScaledValue(64, ScaleXY.Y);
        // 全屏工具栏宽度
        private static readonly int mainBarWidthFullscreened = DpiHelper.GetScaledValue(70, ScaleXY.X);
        // 收缩时最小长度
        private static readonly int minWidthPortrait = DpiHelper.GetScaledValue(20, ScaleXY.X);
        /// <summary>
        /// A gripper click starts opening a landscape bar only when its height is at or below this
        /// value; a closed portrait or fullscreen bar is clamped to minWidthPortrait.
        /// </summary>
        private static readonly int minHeightLandscape = DpiHelper.GetScaledValue(20, ScaleXY.X);
        /// <summary>
        /// Static pen shared by every instance, used for the one-pixel line between the main
        /// buttons and the back/home/recent group.
        /// </summary>
        private static readonly Pen buttonSeperatorPen = new Pen(Color.FromArgb(41, 41, 41)); // buttons分割线
        private static readonly log4net.ILog log = LogManager.GetLogger(typeof(MirrorToolbarForm));
        #endregion
        #region 关闭与打开
        /// <summary>
        /// closing and opening are true only while timer is animating the size. The mouse handlers
        /// return early while either one is set, and UpdateLayout leaves the animated dimension
        /// alone. closed is set when a closing animation reaches the stub and cleared when opening
        /// starts or the orientation changes; GripperRect and DrawGripper use it to place the
        /// gripper.
        /// </summary>
        private bool closing = false; // 是否收缩工具栏
        private bool opening = false; // 是否展开工具栏
        private bool closed = false; // 标记已经收缩好
        #endregion
        #region 按钮
        // 所有按钮
        private ButtonData[] buttons;
        // 按钮间分割线位置，无分割线时为-1
        private int buttonSeperatorXY = -1;
        #endregion
        #region 奇怪的录制状态
        /// <summary>
        /// Last recording state passed to SetRecordingStatus, kept so that repeated calls with the
        /// same values neither swap images nor repaint. recPercent is -1 until a percentage has
        /// been reported.
        /// </summary>
        private bool isRecording = false;
        private long recDuration = 0;
        private int recPercent = -1;
        #endregion
        #region 记录各个状态是否处于鼠标按下或鼠标悬浮状态
        /// <summary>
        /// Gripper interaction flags, from which GetGripperImage picks the Down, Hover or Normal
        /// image in that order of priority. Both stay false while the whiteboard button is
        /// selected, because the hit tests in OnMouseDown and CheckMouseHover exclude the gripper
        /// then.
        /// </summary>
        private bool mouseHoverGripper = false; // 鼠标是否悬浮在收缩按钮上
        private bool mouseDownGripper = false; // 鼠标是否按下收缩按钮
        #endregion
        #region 支持一些子窗体
        // 白板操作窗口
        private WhiteBoardOperForm whiteboardOperForm = null;
        // 外接键盘窗口
        private KeyboardDownloadedWindow keyboardDownloadedWindow = null;
        // 键盘透明度调整窗口
        private KeyboardOpacityWindow keyboardOpacityWindow = null;
        // 苹果反向控制提示
        private AppleReverseTipWindow appleReverseTipWindow = null;
        /// <summary>
        /// Set by ShowKeyboardOpacity and cleared when the popup first finishes rendering. While it
        /// is set, OnDeactivate leaves the opacity popup open, so a deactivation that happens while
        /// the popup is coming up does not dismiss it.
        /// </summary>
        private bool keyboardOpacityWindowBeginShowing = false;
        #endregion

        #region 外部属性\事件「注意：只能通过外部属性修改状态，不能在控件事件内诸如：MouseLeave等事件里直接通过字段修改状态」
        /// <summary>
        /// Backing fields for the public state. Change them only through FullscreenShow and
        /// IsLandscape, so that OnFullscreenShowChanged and OnIsLandscapeChanged run and the
        /// layout, images and timers stay in step.
        /// </summary>
        private bool fullscreenShow = false; // 全屏显示
        private bool isLandscape = false; // 横放
        // 鼠标是否悬浮于自动打开/关闭区域
        private bool mouseHoverAutoShowRegion = false;

        /// <summary>
        /// The mirror content this toolbar serves. Keyboard messages are forwarded to it, keyboard
        /// opacity is read from it, and its reverse-control state decides which buttons fullscreen
        /// shows. It must be set before the whiteboard button is selected or ShowAppleReverseTip is
        /// called, because those paths dereference it directly.
        /// </summary>
        public MirrorContentForm ContentForm { get; set; }

        /// <summary>
        /// Read only when entering fullscreen, where it decides whether the back, home and recent
        /// buttons are shown.
        /// </summary>
        public bool HasThreeButton { get; set; }

        /// <summary>
        /// Hides the base TopMost so that a change also reaches every open child window; the WPF
        /// popups use their own Topmost property. Setting the current value again does nothing.
        /// </summary>
        public bool TopMost {
            get => base.TopMost;
            set {
                if (base.TopMost != value) {
                    base.TopMost = value;
                    if (this.whiteboardOperForm != null) {
                        this.whiteboardOperForm.TopMost = value;
                    }
                    if (this.keyboardOpacityWindow != null) {
                        this.keyboardOpacityWindow.Topmost = value;
                    }
                    if (this.keyboardDownloadedWindow != null) {
                        this.keyboardDownloadedWindow.Topmost = value;
                    }
                    if (this.appleReverseTipWindow != null) {
                        this.appleReverseTipWindow.Topmost = value;
                    }
                }
            }
        }

        /// <summary>
        /// Only a real change calls SetTransparent. While true, OnMouseHoverAutoShowRegionChanged
        /// neither opens the bar on approach nor starts the auto-hide timer, although an
        /// autoHideTimer that is already running can still close it.
        /// </summary>
        public bool AutoShowDisabled {
            get => autoShowDisabled; set {
                if (autoShowDisabled != value) {
                    autoShowDisabled = value;
                    this.SetTransparent(autoShowDisabled);
                }
            }
        }

        /// <summary>
        /// The events start with empty handlers so they can be raised without a null check.
        /// ToolButtonClick fires for plain buttons, ToolButtonSelected fires for selectable buttons
        /// after their Selected flag has flipped, and KeyboardOpacityChanged carries the popup's
        /// new value.
        /// </summary>
        public event ToolButtonClickEventHandler ToolButtonClick = (a, d) => { };
        public event ToolButtonSelectedEventHandler ToolButtonSelected = (a, d, e) => { };
        public event Action<int> KeyboardOpacityChanged = (a) => { };
        public delegate void ToolButtonClickEventHandler(object sender, int buttonIndex);
        public delegate void ToolButtonSelectedEventHandler(object sender, int buttonIndex, bool selected);
        #endregion

        #region 属性
        private bool autoShowDisabled = false;
        /// <summary>
        /// No shadow in fullscreen. Otherwise true once the bar is thicker than its gripper across
        /// the short axis. With unscaled values, the closed portrait stub of width 20 gives 20 &gt;
        /// 11, so true; only a width of 11 or less gives false.
        /// </summary>
        public bool ShowShadow {
            get {
                if (FullscreenShow) {
                    return false;
                }
                if (IsLandscape) {
                    return this.Height > gripperSizeLandscape.Height;
                }
                else {
                    return this.Width > gripperSizePortrait.Width;
                }
            }
        }

        // 打开或收缩按钮大小
        public Size GripperSize {
            // Fullscreen is checked first, so a fullscreen bar always uses the upright fullscreen
            // gripper, whatever IsLandscape says.
            get {
                if (FullscreenShow) {
                    return gripperSizeFullscreened;
                }
                else if (IsLandscape) {
                    return gripperSizeLandscape;
                }
                else {
                    return gripperSizePortrait;
                }
            }
        }

        /// <summary>
        /// 主工具栏的宽或高度.
        /// </summary>
        private int MainBarWH {
            // Thickness of the button strip across the bar: a width in portrait and fullscreen, a
            // height in landscape. Layout centers the buttons on half of it, and
            // DrawOnBitmapBuffer drops the background once the bar has shrunk by this much below
            // its default size.
            get {
                if (FullscreenShow) {
                    return mainBarWidthFullscreened;
                }
                else if (IsLandscape) {
                    return mainBarHeightLandscape;
                }
                else {
                    return mainBarWidthPortrait;
                }
            }
        }

        /// <summary>
        /// 收缩/打开按钮的区域
        /// </summary>
        private Rectangle GripperRect {
            // In portrait the gripper sits just right of the button strip, at x = MainBarWH and a
            // fixed 47 scaled pixels down. Once closed, x drops to 0 because the window is only
            // the stub wide; DrawGripper adds MainBarWH back, and the left shift in
            // DrawOnBitmapBuffer cancels it. In fullscreen it sits at x = 0 and is centered
            // vertically: with unscaled values, (489 - 72) / 2 = 208. In landscape it is placed 47
            // right and 9 down, and DrawGripper rotates it.
            get {
                // 全屏放置下， IsLandscape不会被置为true
                if (FullscreenShow || !IsLandscape) {
                    int x = FullscreenShow ? 0 : this.MainBarWH;
                    if (closed) {
                        x = 0;
                    }
                    int y = FullscreenShow ? (Height - GripperSize.Height) / 2 : DpiHelper.GetScaledValue(47, ScaleXY.Y); // 放置在正中间
                    return new Rectangle(new Point(x, y), GripperSize);
                }
                else {
                    int x = DpiHelper.GetScaledValue(47, ScaleXY.X);
                    int y = DpiHelper.GetScaledValue(9, ScaleXY.X);
                    return new Rectangle(new Point(x, y), GripperSize);
                }
            }
        }

        /// <summary>
        /// Open size for the current mode; fullscreen takes priority over IsLandscape.
        /// </summary>
        private Size DefaultToolBarSize {
            get {
                // 全屏放置下， IsLandscape不会被置为true
                if (FullscreenShow) {
                    return DefaultSizeFullscreened;
                }
                else {
                    return IsLandscape ? DefaultSizeLandscape : DefaultSizePortrait;
                }
            }
        }

        /// <summary>
        /// Only a real change runs OnFullscreenShowChanged, which rearranges the buttons and starts
        /// or stops the auto-show timers.
        /// </summary>
        public bool FullscreenShow {
            get => fullscreenShow; set {
                if (fullscreenShow != value) {
                    fullscreenShow = value;
                    this.OnFullscreenShowChanged();
                }
            }
        }

        /// <summary>
        /// Only a real change runs OnIsLandscapeChanged, which resets closed and lays the bar out
        /// again.
        /// </summary>
        public bool IsLandscape {
            get => isLandscape;
            set {
                if (isLandscape != value) {
                    isLandscape = value;
                    this.OnIsLandscapeChanged();
                }
            }
        }

        // 鼠标是否悬浮于自动打开/关闭区域
        private bool MouseHoverAutoShowRegion {
            // Edge-triggered: mousePosTimer writes this value on every tick, but
            // OnMouseHoverAutoShowRegionChanged runs only when the cursor crosses the region
            // boundary. The bar therefore opens once per approach, not on every tick.
            get => mouseHoverAutoShowRegion;
            set {
                if (mouseHoverAutoShowRegion != value) {
                    mouseHoverAutoShowRegion = value;
                    this.OnMouseHoverAutoShowRegionChanged();
                }
            }
        }
        #endregion

        // 控制反向控制faq提示不再显示
        private bool isShowReverseTip = true;

        /// <summary>
        /// The buttons must exist before OnLanguageChanged sets their tooltips and before the
        /// badges are set. The current badge state is copied once here, and later changes arrive
        /// through the handlers. Button 7, the slot with a CornerMarkImage, carries the message
        /// badge. The static LanguageHelper and Account subscriptions made here are removed in
        /// OnClosed.
        /// </summary>
        public MirrorToolbarForm()
        {
            InitializeComponent();
            this.SetToolTipFormStyle();
            this.InitializeButtons();
            this.Text = "";
            KeyPreview = true;
            this.DisableUserClose = true;

            if (!this.DesignMode) {
                // Whiteboard windows
                this.CreateWhiboardOperForm();

                // Language
                this.OnLanguageChanged();
                LanguageHelper.LanguageChanged += this.OnLanguageChanged;
                #region 账户
                // VIP订阅过期提示
                buttons[0].ShowCornerMark = Account.PassportExpired;
                Account.PassportWillExpire += this.OnPassportWillExpire;
                // 新消息提示
                buttons[7].ShowCornerMark = Account.NewMessageCount > 0;
                Account.NewMessage += this.OnAccountNewMessage;
                Account.UserAvatarChanged += this.OnUserAvatarChanged;
                #endregion
            }
        }

        #region 功能实现相关
        /// <summary>
        /// Children are closed only when the close was not cancelled, so a vetoed close leaves them
        /// open. The whiteboard form is closed through its own DoClose; the Closed handlers of the
        /// keyboard popups clear their fields.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!e.Cancel) {
                this.whiteboardOperForm?.DoClose();
                this.keyboardOpacityWindow?.Close();
                this.keyboardDownloadedWindow?.Close();
                this.appleReverseTipWindow?.Close();
            }
        }

        /// <summary>
        /// Messages with IDs strictly between 0x100 and 0x108, inside the Win32 keyboard-message
        /// range, are passed to the content form after normal processing, with WParam as the key
        /// value. This lets the content form see keys typed while the toolbar has focus.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg > 0x100 && m.Msg < 0x108) {
                this.ContentForm?.ProcKeyBoardMessage(m.Msg, (int)m.WParam);
            }
        }

        /// <summary>
        /// Size and button bounds are first set here, from the mode current at load time; until
        /// then the designer ClientSize applies.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            #region 收缩
            this.Size = this.DefaultToolBarSize;
            this.UpdateLayout();
            #endregion
        }
        /// <summary>
        /// Sets the native window title through Win32 after the form is shown, using the localized
        /// text; the constructor leaves Text empty.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            Win32.SetWindowText(this.Handle, Zenvitor.CommUtilities.Lang.Get("ScreenFuncForm", false, false));
        }
        /// <summary>
        /// Removes the subscriptions to the static LanguageHelper and Account events made in the
        /// constructor. Without this, those static events would keep the closed form reachable and
        /// keep calling into it.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            LanguageHelper.LanguageChanged -= this.OnLanguageChanged;

            #region 账户
            Account.PassportWillExpire -= this.OnPassportWillExpire;
            Account.NewMessage -= this.OnAccountNewMessage;
            Account.UserAvatarChanged -= this.OnUserAvatarChanged;
            #endregion
        }

        /// <summary>
        /// Losing activation dismisses the keyboard popups, except the opacity popup while it is
        /// still coming up (see keyboardOpacityWindowBeginShowing).
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);

            #region 按键设置
            if (!keyboardOpacityWindowBeginShowing) {
                keyboardOpacityWindow?.Close();
            }
            keyboardDownloadedWindow?.Close();
            #endregion
        }

        /// <summary>
        /// Both keyboard popups are placed from button coordinates when they are shown and do not
        /// follow the toolbar, so any move or resize closes them. This includes every step of the
        /// open/close animation, which changes the size and, in fullscreen, the location.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            #region 按键设置
            keyboardOpacityWindow?.Close();
            keyboardDownloadedWindow?.Close();
            #endregion
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            #region 按键设置
            keyboardOpacityWindow?.Close();
            keyboardDownloadedWindow?.Close();
            #endregion
        }
        #region 鼠标悬浮、点击、拖动相关
        /// <summary>
        /// Raises the toolbar above sibling windows when the pointer enters, unless the toolbar is
        /// already topmost or the keyboard opacity popup is showing.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            #region 提升窗口层级
            if (!TopMost) {
                if (this.keyboardOpacityWindow?.IsVisible != true) {
                    this.BringToFront();
                }
            }
            #endregion
        }

        /// <summary>
        /// While the pointer is over the sub-arrow of an enabled, visible button, hover states are
        /// left as they are and the window is not raised. Anywhere else, hover is recomputed and
        /// the form is brought to the front on every move. Nothing is tracked during the open/close
        /// animation.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.closing || this.opening)
                return;

            #region 检测鼠标悬浮
            // 只检测箭头按钮，whiteboard_operForm操作面板状态下，不处理主工具栏鼠标悬浮效果。
            int subArrowHoverID = -1;
            foreach (ButtonData btnData in this.buttons) {
                if (!btnData.Disabled && !btnData.Hided) {
                    if (btnData.HasSubArrow && btnData.SubArrowRect.Contains(e.X, e.Y)) {
                        subArrowHoverID = btnData.ID;
                        break;
                    }
                }
            }
            this.CheckMouseHover(e.Location, false);
            if (subArrowHoverID == -1) {
                this.BringToFront();
            }
            #endregion
        }

        /// <summary>
        /// Passing knownFalse clears every hover flag without hit testing, since the point means
        /// nothing once the pointer has left.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            CheckMouseHover(Point.Empty, true);
        }

        /// <summary>
        /// The gripper takes precedence: when it is hit, no button is marked down. Otherwise only
        /// the first enabled button in array order whose Bounds contain the point becomes Down, and
        /// all the others are cleared. Layout gives hidden buttons empty Bounds, so they never
        /// match. The bar repaints only if a flag actually changed.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.closing || this.opening)
                return;

            bool anyButtonDownHandled = false;
            bool mouseDownStateChanged = false;
            //收缩按钮的拖动状态
            bool gripperMouseDown = this.GripperRect.Contains(e.X, e.Y) && !buttons[MirrorToolbarForm.ButtonIndexWhiteBoard].Selected;
            if (gripperMouseDown != this.mouseDownGripper) {
                this.mouseDownGripper = gripperMouseDown;
                mouseDownStateChanged = true;
            }
            if (mouseDownGripper) {
                anyButtonDownHandled = true;
            }

            //处理按钮的按下状态
            foreach (ButtonData btnData in this.buttons) {
                Rectangle rect = btnData.Bounds;

                bool thisBtnMouseDown = !anyButtonDownHandled && !btnData.Disabled && rect.Contains(e.X, e.Y);
                if (thisBtnMouseDown) {
                    anyButtonDownHandled = true;
                }

                if (thisBtnMouseDown != btnData.Down) {
                    btnData.Down = thisBtnMouseDown;
                    mouseDownStateChanged = true;
                }
            }

            if (mouseDownStateChanged) {
                this.UpdateWindowShow();
            }
        }

        /// <summary>
        /// Releasing the mouse clears every Down flag and the gripper press. The action itself is
        /// triggered by OnMouseClick, not here.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (this.closing || this.opening)
                return;

            bool needUpdate = false;

            //鼠标抬起时，立即清空gripper mouse down.只有当点击才会执行相应的操作等
            if (mouseDownGripper) {
                mouseDownGripper = false;
                needUpdate = true;
            }

            //处理按钮的按下状态
            foreach (ButtonData btnData in this.buttons) {
                if (btnData.Down) {
                    btnData.Down = false;
                    needUpdate = true;
                }
            }

            if (needUpdate) {
                this.UpdateWindowShow();
            }
        }

        /// <summary>
        /// The gripper wins unless the whiteboard button is selected; otherwise the first enabled,
        /// visible button whose body or sub-arrow contains the point is chosen. Any click other
        /// than one on the keyboard sub-arrow closes the opacity popup first, so a click on that
        /// arrow can toggle the popup in OnButtonSubArrowClick. The handler is queued through
        /// SafeBeginInvokeCallback. Hover is then recomputed from the live cursor, because the
        /// handler may hide buttons or rerun the layout under it.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (this.closing || this.opening)
                return;

            //注意，判断是否触发按钮事件时，要判断按钮的状态！
            if (GripperRect.Contains(e.X, e.Y) && !buttons[MirrorToolbarForm.ButtonIndexWhiteBoard].Selected/* 操作面板情况下强制点击不收缩 */) {
                this.OnGripperClick();
            }
            else {
                int clickedBtnID = -1, arrowClickedBtnID = -1;
                for (int i = 0; i < this.buttons.Length; i++) {
                    ButtonData btnData = buttons[i];
                    if (!btnData.Disabled && !btnData.Hided) {
                        if (btnData.Bounds.Contains(e.X, e.Y)) {
                            clickedBtnID = btnData.ID;
                            break;
                        }
                        else if (btnData.HasSubArrow) {
                            if (btnData.SubArrowRect.Contains(e.X, e.Y)) {
                                arrowClickedBtnID = btnData.ID;
                                break;
                            }
                        }
                    }
                }
                if (arrowClickedBtnID != ButtonIndexKeyboard) {
                    keyboardOpacityWindow?.Close();
                }
                if (clickedBtnID >= 0 || arrowClickedBtnID >= 0) {
                    this.SafeBeginInvokeCallback(new MethodInvoker(() => {
                        if (clickedBtnID >= 0) {
                            this.OnButtonClick(clickedBtnID);
                        }
                        else if (arrowClickedBtnID >= 0) {
                            this.OnButtonSubArrowClick(arrowClickedBtnID);
                        }

                        CheckMouseHover(PointToClient(Control.MousePosition), false);
                    }));
                }
            }
        }

        /// <summary>
        /// Escape leaves fullscreen on the owning MirrorForm and reports the key as handled. Every
        /// other key returns false without calling the base implementation.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool result = false;

            if (keyData == Keys.Escape) {
                MirrorForm mirrorForm = this.Owner as MirrorForm;
                if (mirrorForm != null && mirrorForm.Fullscreened) {
                    mirrorForm.Fullscreened = false;
                    result = true;
                }
            }

            return result;
        }
        #endregion
        // 根据各种情况，绘制工具栏bitmap
        #region 绘制bitmap
        protected override void DrawOnBitmapBuffer(Bitmap bitmap)
        {
            // Repaints the whole bar each time: clear to transparent, then the background, the
            // gripper and the buttons. In portrait, a bar narrower than its default is drawn
            // shifted left by the shortfall, so the right-hand part with the gripper stays in view
            // while the strip slides out. With unscaled values, width 44 gives a delta of -40. The
            // background is skipped once the delta reaches -MainBarWH (width 20, the stub),
            // leaving only the gripper.
            base.DrawOnBitmapBuffer(bitmap);

            using (Graphics graphics = Graphics.FromImage(bitmap)) {
                // 清空绘制区域，保证显示的正确
                graphics.Clear(Color.Transparent);

                #region 绘制底图及分割线
                if (this.FullscreenShow) {
                    // 绘制背景，底图不随动画而改变大小
                    DrawBackgroundPortrait(graphics);
                }
                else if (IsLandscape) {
                    int widthDelta = Height - DefaultToolBarSize.Height;

                    // Landscape is never shifted; the background is simply dropped once the height
                    // falls to the default minus the strip height.
                    if (widthDelta > -MainBarWH) {
                        DrawBackgroundLandscape(graphics);
                    }
                }
                else {
                    int widthDelta = Width - DefaultToolBarSize.Width;
                    if (widthDelta < 0) {
                        graphics.TranslateTransform(widthDelta, 0);
                    }

                    // 只有大于一个主工具栏宽的情况下才绘制背景，否则只绘制按钮收缩按钮
                    if (widthDelta > -MainBarWH) {
                        this.DrawBackgroundPortrait(graphics);
                    }
                }
                #endregion

                this.DrawGripper(graphics); // 绘制收缩按钮
                this.DrawButtons(graphics); // 绘制按钮
            }
        }

        /// <summary>
        /// Three-slice horizontal stretch: the left and right offset columns of the image are
        /// copied at their own width and the middle is stretched to fill, so the end caps keep
        /// their shape at any bar length. The separator here is vertical, at x = buttonSeperatorXY,
        /// running from just below the gripper to 10 scaled pixels from the bottom.
        /// </summary>
        private void DrawBackgroundLandscape(Graphics graphics)
        {
            Image image = ResMgr.Table.ToolbarBackLandscape;
            int imageWidth = image.Width;
            int imageHeight = image.Height;
            int width = Width;
            int height = Height;
            int offset = DpiHelper.GetScaledValue(116, ScaleXY.Y);
            int yLoc = 0;
            graphics.DrawImage(image, new Rectangle(0, yLoc, offset, height), new Rectangle(0, 0, offset, imageHeight), GraphicsUnit.Pixel);
            graphics.DrawImage(image, new Rectangle(offset, yLoc, width - offset * 2, height), new Rectangle(offset, 0, imageWidth - offset * 2, imageHeight), GraphicsUnit.Pixel);
            graphics.DrawImage(image, new Rectangle(width - offset, yLoc, offset, height), new Rectangle(imageWidth - offset, 0, offset, imageHeight), GraphicsUnit.Pixel);

            #region 按钮间分割线
            if (buttonSeperatorXY > 0 && buttonSeperatorXY < Height) {
                int offectX = DpiHelper.GetScaledValue(10, ScaleXY.X);
                graphics.DrawLine(buttonSeperatorPen,
                    buttonSeperatorXY, offectX + GripperSize.Height,
                    buttonSeperatorXY, Height - offectX);
            }
            #endregion
        }

        /// <summary>
        /// Three-slice vertical stretch: top and bottom caps of shadowOffset image pixels (248 when
        /// DpiHelper.Scaled, else 124) are drawn into bands 124 scaled pixels high, and the middle
        /// is stretched to fill the remaining height. In fullscreen the whole image is shifted
        /// right by the gripper width, so the gripper sits to its left. The separator is a
        /// horizontal line at y = buttonSeperatorXY, inset 10 scaled pixels from the strip edges.
        /// </summary>
        private void DrawBackgroundPortrait(Graphics graphics)
        {
            // 绘制底图，注意底图有阴影
            Image image = FullscreenShow ? ResMgr.Table.ToolbarBackFullscreened : ResMgr.Table.ToolbarBackPortrait;
            int imageWidth = image.Width;
            int imageHeight = image.Height;
            int width = Width;
            int height = Height;
            int offset = DpiHelper.GetScaledValue(124, ScaleXY.Y); // 图片不随图片大小做缩放
            int shadowOffset = DpiHelper.Scaled ? 2 * 124 : 124; // 阴影尺寸不随图片大小做缩放

            int xLoc = FullscreenShow ? GripperSize.Width : 0;
            graphics.DrawImage(image,
                new Rectangle(xLoc, 0, width, offset), // 上端
                new Rectangle(0, 0, imageWidth, shadowOffset),
                GraphicsUnit.Pixel);
            graphics.DrawImage(image,
                new Rectangle(xLoc, offset, width, height - offset * 2), // 中间
                new Rectangle(0, shadowOffset, imageWidth, imageHeight - shadowOffset * 2),
                GraphicsUnit.Pixel);
            graphics.DrawImage(image,
                new Rectangle(xLoc, height - offset, width, offset), // 下端
                new Rectangle(0, imageHeight - shadowOffset, imageWidth, shadowOffset),
                GraphicsUnit.Pixel);

            #region 按钮间分割线
            if (buttonSeperatorXY > 0 && buttonSeperatorXY < Height) {//画横线,非横线开关时为-1
                int xOffset = DpiHelper.GetScaledValue(10, ScaleXY.X);
                graphics.DrawLine(buttonSeperatorPen,
                    FullscreenShow ? GripperSize.Width + xOffset : xOffset, buttonSeperatorXY,
                    FullscreenShow ? Width - xOffset : Width - xOffset - GripperSize.Width, buttonSeperatorXY);
            }
            #endregion
        }

        /// <summary>
        /// Hidden buttons are skipped; disabled buttons are still drawn, using their disabled
        /// image.
        /// </summary>
        private void DrawButtons(Graphics graphics)
        {
            for (int i = 0; i < buttons.Length; i++) {
                ButtonData data = buttons[i];
                if (data.Hided) {
                    continue;
                }

                data.Draw(graphics);
            }
        }

        /// <summary>
        /// Portrait and fullscreen draw the gripper image unrotated, while landscape rotates the
        /// same image by -90 degrees into GripperRect. A closed portrait bar moves the gripper back
        /// out by MainBarWH, and the left shift in DrawOnBitmapBuffer cancels that, leaving it at x
        /// = 0 of the stub.
        /// </summary>
        private void DrawGripper(Graphics graphics)
        {
            Image image = GetGripperImage();
            if (image != null) {
                Rectangle rect = this.GripperRect;
                if (this.FullscreenShow || !IsLandscape) {
                    // 为了保证阴影不影响到收缩按钮
                    if (this.closed && !this.FullscreenShow) {
                        rect.X += this.MainBarWH;
                    }
                    graphics.DrawImage(image, rect);
                }
                else {
                    ImageHelper.DrawImageRotated(graphics, image, rect, -90);
                }
            }
        }

        /// <summary>
        /// 获得收缩按钮的图片
        /// </summary>
        /// <returns></returns>
        private Image GetGripperImage()
        {
            // The arrow shows the show-image while opening, or whenever the bar is shorter than
            // its default along the animated axis, and the hide-image only when fully open; during
            // closing it therefore flips after the first tick. Within each set, pressed takes
            // priority over hover, and hover over normal.
            if (this.FullscreenShow) {
                if (this.opening || Width < DefaultToolBarSize.Width) {
                    return this.mouseDownGripper ? ResMgr.Table.ShowToolbarFullscreenedDown :
                        mouseHoverGripper ? ResMgr.Table.ShowToolbarFullscreenedHover : ResMgr.Table.ShowToolbarFullscreenedNormal;
                }
                else {
                    return this.mouseDownGripper ? ResMgr.Table.HideToolbarFullscreenedDown :
                        mouseHoverGripper ? ResMgr.Table.HideToolbarFullscreenedHover : ResMgr.Table.HideToolbarFullscreenedNormal;
                }
            }
            else {
                if (this.opening || (IsLandscape && Height < DefaultToolBarSize.Height) || (!IsLandscape && Width < DefaultToolBarSize.Width)) {
                    return this.mouseDownGripper ? ResMgr.Table.ShowToolbarDown :
                        mouseHoverGripper ? ResMgr.Table.ShowToolbarHover : ResMgr.Table.ShowToolbarNormal;
                }
                else {
                    return this.mouseDownGripper ? ResMgr.Table.HideToolbarDown :
                        mouseHoverGripper ? ResMgr.Table.HideToolbarHover : ResMgr.Table.HideToolbarNormal;
                }
            }
        }
        #endregion

        // 收缩按钮点击事件
        private void OnGripperClick()
        {
            // Clears the gripper's pressed and hover flags first, so its image is not left
            // highlighted through the animation. A fully open bar starts closing and a bar at or
            // below the stub length starts opening; any length in between starts nothing. Both
            // cases only set a flag and start timer; timer_Tick does the work.
            this.mouseDownGripper = mouseHoverGripper = false;

            if (FullscreenShow || !IsLandscape) {
                if (this.Width >= DefaultToolBarSize.Width) {
                    this.closing = true;
                    this.timer.Start();
                }
                else if (this.Width <= minWidthPortrait) {
                    this.opening = true;
                    this.timer.Start();
                }
            }
            else {
                if (this.Height >= DefaultToolBarSize.Height) {
                    this.closing = true;
                    this.timer.Start();
                }
                else if (this.Height <= minHeightLandscape) {
                    this.opening = true;
                    this.timer.Start();
                }
            }
        }

        #region 按钮的点击/选择状态改变等触发的事件
        /// <summary>
        /// Three outcomes. A non-selectable button raises ToolButtonClick. The whiteboard button,
        /// while unselected and not authorized by RegisterMgr, also raises ToolButtonClick and
        /// stays unselected. Any other selectable button toggles Selected, updates the dependent UI
        /// in OnButtonSelected, then raises ToolButtonSelected with the new state.
        /// </summary>
        private void OnButtonClick(int btnID)
        {
            ButtonData btnData = this.buttons[btnID];

            // 是否可选择，如果不可选择，则需要调用事件（可选择的事件，在OnButtonSelected触发事件）
            if (!btnData.Selectable) {
                this.ToolButtonClick(this, btnID);
            }
            //白板开启时授权未完成也需要显示操作按钮
            else if (btnID == MirrorToolbarForm.ButtonIndexWhiteBoard &&
                     !RegisterMgr.CheckOperAuthoried(AuthoriedOper.WhiteBoard) && !btnData.Selected) {
                ToolButtonClick(this, btnID);
            }
            else {
                btnData.Selected = !btnData.Selected;
                this.OnButtonSelected(btnID);
                this.ToolButtonSelected(this, btnID, btnData.Selected);
            }
        }

        /// <summary>
        /// Only the keyboard button's arrow does anything: it toggles the opacity popup.
        /// OnMouseClick leaves the popup open for this click, so the visibility check here sees its
        /// real state.
        /// </summary>
        private void OnButtonSubArrowClick(int btnID)
        {
            if (btnID == ButtonIndexKeyboard) {
                if (keyboardOpacityWindow?.IsVisible == true) {
                    this.keyboardOpacityWindow.Close();
                } else {
                    this.ShowKeyboardOpacity();
                }
            }
        }

        /// <summary>
        /// Keeps the side windows in step with selection, whether it came from a click or from
        /// SelectButton. Selecting the whiteboard places and shows its operation form unless the
        /// parent mirror form is in simple mode, and deselecting hides the form. The keyboard
        /// sub-arrow exists only while the keyboard button is unselected.
        /// </summary>
        private void OnButtonSelected(int btnID)
        {
            if (btnID == MirrorToolbarForm.ButtonIndexWhiteBoard) {
                // 白板操作面板初始状态是隐藏的，这里关联按钮，显示或隐藏白板操作面板
                if (this.buttons[btnID].Selected) {
                    this.UpdateWhiteBoardOperLocation();
                    if (!this.ContentForm.ParentMirrorForm.SimpleModeEnable) {
                        this.whiteboardOperForm?.Show();
                    }
                }
                else {
                    this.whiteboardOperForm?.Hide();
                }
            } else if (btnID == ButtonIndexKeyboard) {
                if (buttons[btnID].Selected) {
                    // 外界调用设置此按钮选中状态，全屏切换也会设置选中状态
                    // 但是切换不触发android端操作面板状态变化消息【android端操作面板在全屏时不会显示】
                    buttons[btnID].HasSubArrow = false;
                }
                else {
                    buttons[btnID].HasSubArrow = true;
                }
            }

            this.UpdateWindowShow();
        }

        /// <summary>
        /// 鼠标悬浮改变状态
        /// </summary>
        /// <param name="mouseLocation">鼠标位置</param>
        /// <param name="knownFalse">鼠标已确定离开窗体</param>
        private void CheckMouseHover(Point mouseLocation, bool knownFalse)
        {
            // At most one element is hovered at a time. The gripper is tested first (ignored while
            // the whiteboard is selected), then the buttons in array order, then a button's
            // sub-arrow only when its body is not hovered. The hovered button's tooltip is its
            // text plus the hotkey in parentheses. The record button rebuilds its text first,
            // because UpdateRecButtonTip already appends the hotkey. Repainting and tooltip
            // clearing happen only when some flag changed.
            bool anyHover = false, anyChanged = false;

            bool gripperHover = !knownFalse && GripperRect.Contains(mouseLocation) && !buttons[MirrorToolbarForm.ButtonIndexWhiteBoard].Selected/* 操作面板情况下强制鼠标悬浮 */;
            if (gripperHover != mouseHoverGripper) {
                mouseHoverGripper = gripperHover;
                anyChanged = true;
            }
            if (mouseHoverGripper) {
                anyHover = true;
            }

            for (int i = 0; i < buttons.Length; i++) {
                ButtonData btnData = buttons[i];
                Rectangle rect = btnData.Bounds;
                bool btnHover = !knownFalse && !anyHover && !btnData.Disabled && !btnData.Hided && rect.Contains(mouseLocation);
                if (btnHover) {
                    anyHover = true;
                    if (btnData.HotKey == HotkeyAction.Recording) {
                        UpdateRecButtonTip();
                        toolTip.SetToolTip(this, btnData.ToolTipText);
                    }
                    else {
                        string hotKeyStr = HotkeyHelper.GetHotkeyStr(btnData.HotKey);
                        toolTip.SetToolTip(this, string.IsNullOrEmpty(hotKeyStr) ? btnData.ToolTipText : string.Format("{0} ({1})", btnData.ToolTipText, hotKeyStr));
                    }
                }

                if (btnHover != btnData.Hover) {
                    btnData.Hover = btnHover;
                    anyChanged = true;
                }

                // 箭头效果
                if (!btnHover && !knownFalse && !anyHover && !btnData.Disabled && !btnData.Hided && btnData.HasSubArrow) {
                    var arrowState = btnData.SubArrowRect.Contains(mouseLocation) ? ButtonData.SubArrowState.Hover : ButtonData.SubArrowState.Normal;
                    if (arrowState == ButtonData.SubArrowState.Hover) {
                        anyHover = true;
                    }
                    if (arrowState != btnData.ArrowState) {
                        btnData.ArrowState = arrowState;
                        anyChanged = true;
                    }
                }
            }

            if (anyChanged) {
                this.UpdateWindowShow();
                // 无点击或者鼠标在关闭过程中，工具tips有问题
                if (!anyHover || mouseHoverGripper) {
                    toolTip.SetToolTip(this, "");
                }
            }
        }
        #endregion

        #region 定时检测特定条件，决定是否自动打开/关闭工具箱（全屏窗口、横屏条件下，横屏下暂不支持）
        /// <summary>
        /// Runs only in fullscreen. The trigger strip is one default width wide, centered on the
        /// bar's right edge, so it reaches half a width past it; with unscaled values it runs from
        /// Right - 40 to Right + 41. Because AnimateWidth keeps a fullscreen bar flush with its
        /// screen's right edge, the strip covers that edge even when the bar is closed.
        /// </summary>
        private void mousePosTimer_Tick(object sender, EventArgs e)
        {
            if (this.FullscreenShow) {
                // 将右边超出的一半区域作为触发区域 ；横屏情况下暂不支持自动弹出功能
                Rectangle rect = new Rectangle(Right - DefaultToolBarSize.Width / 2, Top,
                    DefaultToolBarSize.Width, Height);
                this.MouseHoverAutoShowRegion = rect.Contains(Control.MousePosition);
            }
        }

        /// <summary>
        /// Once started, this checks every 3 s. If the cursor is outside the window when the timer
        /// fires, the timer stops and the bar starts closing; if the cursor is inside, it waits for
        /// the next tick. It is skipped during an animation, so it never interrupts one.
        /// </summary>
        private void autoHideTimer_Tick(object sender, EventArgs e)
        {
            if (FullscreenShow && !closing && !opening) {
                if (!(Bounds.Contains(Control.MousePosition))) {
                    autoHideTimer.Stop();
                    this.closing = true;
                    timer.Start();
                }
            }
        }
        #endregion

        #region 尺寸改变状态，绘制动画
        /// <summary>
        /// One animation step every 50 ms: portrait and fullscreen change the width, landscape
        /// changes the height. The step methods stop the timer and clear closing or opening
        /// themselves when the end size is reached.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (FullscreenShow || !IsLandscape) {
                AnimateWidth();
            }
            else {
                AnimateHeight();
            }

            this.UpdateWindowShow();
        }

        // 竖放或全屏情况下，修改宽度以达到动画效果
        private void AnimateWidth()
        {
            // Steps 20 scaled pixels per tick. Closing a portrait bar with unscaled values goes
            // 84, 64, 44, 24, then 4 is clamped to 20, the timer stops and closed is set. Opening
            // goes 20, 40, 60, 80, then 100 is clamped to 84. In fullscreen, Left is recomputed
            // from the right edge of the screen holding the bar, so the bar grows and shrinks
            // leftward from that edge.
            int screenRight = ScreenHelper.GetControlInsideScreenBounds(this, false).Right; // this.Right跨屏会使工具条闪动
            int delta = DpiHelper.GetScaledValue(20, ScaleXY.X);
            if (this.closing) {
                int newWidth = this.Width - delta;
                if (newWidth <= minWidthPortrait) {
                    newWidth = minWidthPortrait;
                    this.timer.Stop();
                    this.closing = false;
                    this.closed = true;
                }
                else {
                    this.closed = false;
                }

                this.Width = newWidth;

                if (FullscreenShow) {
                    // 运放左侧开始，实现初始状态切入右侧，动态隐藏
                    this.Left = screenRight - newWidth;
                }
            }
            else if (this.opening) {
                //如果是以打开工具栏的形式退出的全屏模式，则在退出全屏模式时执行一次打开工具栏的动作
                this.closed = false;
                int newWidth = Width + delta;
                if (newWidth >= DefaultToolBarSize.Width) {
                    newWidth = DefaultToolBarSize.Width;
                    timer.Stop();
                    opening = false;
                }

                Width = newWidth;

                if (this.FullscreenShow) {
                    Left = screenRight - newWidth;
                }
            }
        }

        // 高度动画效果显示
        private void AnimateHeight()
        {
            // Same 20-pixel stepping applied to the height, clamped to minWidthPortrait when
            // closing and to the default height when opening. Bottom is captured first and Top is
            // set last, so the bar collapses toward and expands from its bottom edge: closing from
            // 84 moves Top down by 20 each tick.
            int oldBottom = Bottom;
            int delta = DpiHelper.GetScaledValue(20, ScaleXY.X);
            if (this.closing) {
                int newHeight = Height - delta;
                if (newHeight <= minWidthPortrait) {
                    newHeight = minWidthPortrait;
                    this.timer.Stop();
                    this.closing = false;
                    this.closed = true;
                }
                else {
                    this.closed = false;
                }
                this.Height = newHeight;
            }
            else if (this.opening) {
                //如果是以打开工具栏的形式退出的全屏模式，则在退出全屏模式时执行一次打开工具栏的动作
                this.closed = false;
                int newHeight = Height + delta;
                if (newHeight >= DefaultToolBarSize.Height) {
                    newHeight = DefaultToolBarSize.Height;
                    timer.Stop();
                    opening = false;
                }

                this.Height = newHeight;
            }
            this.Top = oldBottom - this.Height;
        }
        #endregion
        #endregion

        /// <summary>
        /// Creates the whiteboard operation form once, owned by this form and hidden until the
        /// whiteboard button is selected. Its visibility triggers UpdateLayout, because the
        /// fullscreen layout leaves a gap for it. It follows this form's moves while visible and
        /// takes on this form's visibility while the whiteboard is selected. Closing it clears the
        /// field.
        /// </summary>
        private void CreateWhiboardOperForm()
        {
            this.whiteboardOperForm = new WhiteBoardOperForm {
                Owner = this,
                TopMost = TopMost,
                IsLandscape = IsLandscape
            };
            this.whiteboardOperForm.FormClosed += (o, e) => {
                this.whiteboardOperForm = null;
            };
            this.whiteboardOperForm.VisibleChanged += (o, e) => {
                this.UpdateLayout();
            };
            this.LocationChanged += (a, d) => {
                if (whiteboardOperForm != null && whiteboardOperForm.Visible) {
                    this.UpdateWhiteBoardOperLocation();
                }
            };
            this.VisibleChanged += (o, e) => {
                if (IsButtonSelected(MirrorToolbarForm.ButtonIndexWhiteBoard)) {
                    this.whiteboardOperForm.Visible = this.Visible;
                }
            };
        }

        /// <summary>
        /// In fullscreen the form is centered under the whiteboard button and converted to screen
        /// coordinates, landing in the 120-pixel gap that UpdateLayoutPortrait opens below that
        /// button. In landscape it sits above the strip, 24 scaled pixels left of the button. In
        /// portrait it sits right of the strip, 24 scaled pixels above the button's top.
        /// </summary>
        private void UpdateWhiteBoardOperLocation()
        {
            if (this.whiteboardOperForm != null) {
                Rectangle bounds = this.buttons[MirrorToolbarForm.ButtonIndexWhiteBoard].Bounds;
                if (this.FullscreenShow) {
                    this.whiteboardOperForm.Location = PointToScreen(new Point(
                        bounds.Left + (bounds.Width - this.whiteboardOperForm.Width) / 2, bounds.Bottom));
                }
                else if (this.IsLandscape) {
                    this.whiteboardOperForm.Location = new Point(
                        Left + bounds.Left - DpiHelper.GetScaledValue(24, ScaleXY.X), Bottom - MainBarWH - this.whiteboardOperForm.Height);
                }
                else {
                    this.whiteboardOperForm.Location = new Point(
                        Left + MainBarWH, Top + bounds.Top - DpiHelper.GetScaledValue(24, ScaleXY.Y));
                }
            }
        }

        /// <summary>
        /// Creates the popup lazily and then reuses it: deactivation only hides it, and the field
        /// is cleared only when the popup actually closes. A new popup starts from
        /// AppSettings.KeyboardOpacity and then takes the content form's current value when a
        /// content form exists. It is anchored at the horizontal center and top of the keyboard
        /// sub-arrow, as form Left/Top plus client coordinates, with AlignRight set in fullscreen.
        /// </summary>
        private void ShowKeyboardOpacity()
        {
            this.keyboardOpacityWindowBeginShowing = true;
            if (keyboardOpacityWindow == null) {
                keyboardOpacityWindow = new KeyboardOpacityWindow();
                keyboardOpacityWindow.OpacityValue = AppSettings.KeyboardOpacity;
                keyboardOpacityWindow.SetOwner(this.Handle);
                keyboardOpacityWindow.Closed += (o, e) => {
                    keyboardOpacityWindow = null;
                };
                keyboardOpacityWindow.ContentRendered += (o, e) => {
                    this.keyboardOpacityWindowBeginShowing = false;
                };
                keyboardOpacityWindow.OpacityValueChanged += () => {
                    KeyboardOpacityChanged(keyboardOpacityWindow.OpacityValue);
                };
                keyboardOpacityWindow.Deactivated += (o, e) => {
                    keyboardOpacityWindow.Hide();
                };
                if (ContentForm != null) {
                    keyboardOpacityWindow.OpacityValue = ContentForm.GetCurrentKeyboardOpacity();
                }
            }
            keyboardOpacityWindow.AlignRight = FullscreenShow;
            var rect = buttons[MirrorToolbarForm.ButtonIndexKeyboard].SubArrowRect;
            keyboardOpacityWindow.ShowAt(new Point(Left + rect.Left + rect.Width / 2, Top + rect.Top));
        }

        /// <summary>
        /// Created once and reused until closed. It is anchored below the center of the keyboard
        /// button and closed again by deactivation, moves and resizes of this form.
        /// </summary>
        public void ShowKeyboardDownloadedWindow()
        {
            if (keyboardDownloadedWindow == null) {
                keyboardDownloadedWindow = new KeyboardDownloadedWindow();
                keyboardDownloadedWindow.SetOwner(this.Handle);
                keyboardDownloadedWindow.Topmost = TopMost;
                keyboardDownloadedWindow.Closed += (o, e) => {
                    keyboardDownloadedWindow = null;
                };
            }
            var rect = buttons[MirrorToolbarForm.ButtonIndexKeyboard].Bounds;
            keyboardDownloadedWindow.ShowAt(new Point(Left + rect.Left + rect.Width / 2, Top + rect.Bottom), ContentForm);
        }

        /// <summary>
        /// Shows nothing for AndroidMirrorContentForm content, when not mirroring, when the reverse
        /// service is open, when the view is rotated, when reverse control is not connected, in
        /// simple mode, or after the user has clicked the tip once. Clicking the tip hides it and
        /// clears isShowReverseTip for the rest of this form's life. It is placed at Right minus
        /// the button width, one button height plus 10 pixels above the reverse button's top.
        /// </summary>
        public void ShowAppleReverseTip()
        {
            if (ContentForm is AndroidMirrorContentForm || !ContentForm.Mirroring || ContentForm.IsOpenReverseService
                || ContentForm.ViewRotate != 0 || !ContentForm.ReverseControlConnected || !isShowReverseTip
                || ContentForm.ParentMirrorForm.SimpleModeEnable) {
                return;
            }
            if (appleReverseTipWindow == null) {
                appleReverseTipWindow = new AppleReverseTipWindow();
                appleReverseTipWindow.SetOwner(this.Handle);
                appleReverseTipWindow.Closed += (o, e) => {
                    appleReverseTipWindow = null;
                };
                appleReverseTipWindow.MouseDownHandle += (o, e) => {
                    appleReverseTipWindow.Hide();
                    isShowReverseTip = false;
                };
            }
            var rect = buttons[MirrorToolbarForm.ButtonIndexReverse].Bounds;
            appleReverseTipWindow.ShowAt(new Point(Right - rect.Width, Top + rect.Top - rect.Height - 10), AppSettings.Language);
            // While simple mode is on and the tip has not been dismissed, the tip's WPF Visibility
            // follows this form's Visible.
            this.VisibleChanged += (o, e) => {
                if (appleReverseTipWindow != null && ContentForm.ParentMirrorForm.SimpleModeEnable && isShowReverseTip) {
                    appleReverseTipWindow.Visibility = this.Visible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                }
            };
        }

        /// <summary>
        /// Hides without closing, so the next ShowAppleReverseTip reuses the same window.
        /// </summary>
        public void CloseAppleReverseTip()
        {
            appleReverseTipWindow?.Hide();
        }

        /// <summary>
        /// Switches the button set and artwork between windowed and fullscreen, lays the bar out
        /// again, then starts the auto-show timers in fullscreen, or stops them and clears the
        /// hover flag outside it. Fullscreen hides account, help, options, simple mode and
        /// purchase, and shows open-folder and rotate. It shows back, home and recent only with
        /// HasThreeButton and enables them only for connected content that is not
        /// AppleMirrorContentForm. Windowed mode reverses this. The null check covers calls made
        /// before the buttons exist.
        /// </summary>
        private void OnFullscreenShowChanged()
        {
            // 全屏设置白板放置的位置
            if (this.whiteboardOperForm != null) {
                this.whiteboardOperForm.Fullscreened = this.FullscreenShow;
            }

            // 切换后，退出编辑模式
            if (this.keyboardOpacityWindow != null) {
                this.keyboardOpacityWindow.Close();
            }

            if (this.buttons != null) {
                // 更新按钮的显示状态
                if (this.FullscreenShow) {
                    if (ContentForm is AppleMirrorContentForm) {
                        this.CloseAppleReverseTip();
                    }
                    ButtonData accountData = buttons[ButtonIndexAccount];
                    ButtonData helpData = buttons[ButtonIndexHelp];
                    ButtonData optionsData = buttons[ButtonIndexOptions];
                    optionsData.Hided = helpData.Hided = accountData.Hided = buttons[ButtonIndexSimpleMode].Hided = buttons[ButtonIndexPurchase].Hided = true;
                    buttons[ButtonIndexOpenFolder].Hided = false;
                    buttons[ButtonIndexRotate].Hided = false;
                    // Light-off and keyboard stay hidden unless reverse control is connected and
                    // the content is not AppleMirrorContentForm; a null ContentForm counts as not
                    // connected.
                    buttons[ButtonIndexLightOff].Hided = ContentForm?.ReverseControlConnected != true || ContentForm is AppleMirrorContentForm;
                    buttons[ButtonIndexKeyboard].Hided = ContentForm?.ReverseControlConnected != true || ContentForm is AppleMirrorContentForm;
                    ButtonData homeData = buttons[ButtonIndexHome];
                    ButtonData backData = buttons[ButtonIndexBack];
                    buttons[ButtonIndexRecent].Hided = homeData.Hided = backData.Hided = !HasThreeButton;
                    
                    // 全屏设置工具栏功能按钮图片
                    buttons[1].SetImages(ResMgr.Table.ToolBtnOriginScreenNormal, ResMgr.Table.ToolBtnOriginScreenHover,
                        ResMgr.Table.ToolBtnOriginScreenDown, ResMgr.Table.ToolBtnOriginScreenDisabled);
                    buttons[ButtonIndexScreenshot].ImageNormal = ResMgr.Table.ToolBtnScreenshotFullscreenedNormal;
                    buttons[ButtonIndexRecord].ImageNormal = ResMgr.Table.ToolBtnRecordFullscreenedNormal;
                    buttons[ButtonIndexRecord].ImageDisabled = ResMgr.Table.ToolBtnRecordFullscreenedDisabled;

                    // 初始化工具栏功能按钮提示语
                    buttons[ButtonIndexFullscreen].ToolTipText = LangEx.Get("Restore");

                    // 设置白板按钮图片
                    buttons[ButtonIndexWhiteBoard].ImageNormal = ResMgr.Table.ToolBtnWhiteBoardFullscreenedNormal;
                    buttons[ButtonIndexWhiteBoard].ImageDisabled = ResMgr.Table.ToolBtnWhiteBoardFullscreenedDisabled;

                    // 设置键盘和关闭按钮图片
                    buttons[ButtonIndexKeyboard].ImageNormal = ResMgr.Table.ToolBtnKeyboardFullscreenedNormal;
                    buttons[ButtonIndexLightOff].ImageNormal = ResMgr.Table.ToolBtnFullScreenOff;

                    // 在简洁模式切换为全屏时关闭了简洁模式, 但是home, back, recent灰化被去掉了
                    buttons[ButtonIndexBack].Disabled = ContentForm?.ReverseControlConnected != true || ContentForm is AppleMirrorContentForm;
                    buttons[ButtonIndexHome].Disabled = ContentForm?.ReverseControlConnected != true || ContentForm is AppleMirrorContentForm;
                    buttons[ButtonIndexRecent].Disabled = ContentForm?.ReverseControlConnected != true || ContentForm is AppleMirrorContentForm;
                }
                else {
                    ButtonData accountData = buttons[ButtonIndexAccount];
                    // Windowed mode applies the same account visibility rule that
                    // InitializeButtons uses.
                    accountData.Hided = Program.StartedByUnlimited;
                    ButtonData helpData = buttons[ButtonIndexHelp];
                    ButtonData optionsData = buttons[ButtonIndexOptions];
                    optionsData.Hided = helpData.Hided = buttons[ButtonIndexPurchase].Hided = false;
                    buttons[ButtonIndexLightOff].Hided = ContentForm?.ReverseControlConnected != true || ContentForm is AppleMirrorContentForm;
                    buttons[ButtonIndexSimpleMode].Hided = false;
                    Console.WriteLine(buttons[ButtonIndexSimpleMode].Hided);
                    buttons[ButtonIndexKeyboard].Hided = ContentForm?.ReverseControlConnected != true || ContentForm is AppleMirrorContentForm;
                    // Open-folder, rotate and the phone navigation buttons exist only in
                    // fullscreen.
                    buttons[ButtonIndexOpenFolder].Hided = true;
                    buttons[ButtonIndexRotate].Hided = true;
                    ButtonData homeData = buttons[ButtonIndexHome];
                    ButtonData backData = buttons[ButtonIndexBack];
                    buttons[ButtonIndexRecent].Hided = homeData.Hided = backData.Hided = true;

                    // 全屏设置工具栏功能按钮图片
                    buttons[1].SetImages(ResMgr.Table.ToolBtnFullScreenNormal, ResMgr.Table.ToolBtnFullScreenHover,
                        ResMgr.Table.ToolBtnFullScreenDown, ResMgr.Table.ToolBtnFullScreenDisabled);
                    buttons[ButtonIndexScreenshot].ImageNormal = ResMgr.Table.ToolBtnScreenshotNormal;
                    buttons[ButtonIndexRecord].ImageNormal = ResMgr.Table.ToolBtnRecordNormal;
                    buttons[ButtonIndexRecord].ImageDisabled = ResMgr.Table.ToolBtnRecordDisabled;

                    // 初始化工具栏功能按钮提示语
                    buttons[ButtonIndexFullscreen].ToolTipText = LangEx.Get("FullScreen");

                    // 设置白板按钮图片
                    buttons[ButtonIndexWhiteBoard].ImageNormal = ResMgr.Table.ToolBtnWhiteBoardNormal;
                    buttons[ButtonIndexWhiteBoard].ImageDisabled = ResMgr.Table.ToolBtnWhiteBoardDisabled;
                    // 设置键盘和关闭按钮图片
                    buttons[ButtonIndexKeyboard].ImageNormal = ResMgr.Table.ToolBtnKeyboardNormal;
                    buttons[ButtonIndexLightOff].ImageNormal = ResMgr.Table.ToolBtnScreenOff;
                }
                this.UpdateLayout();
            }

            // 适当的时候启动自动打开/关闭检测
            if (this.FullscreenShow) {
                this.autoHideTimer.Start();
                this.mousePosTimer.Start();
            }
            else {
                this.autoHideTimer.Stop();
                this.mousePosTimer.Stop();
                this.MouseHoverAutoShowRegion = false;
            }

            this.UpdateWindowShow();
        }

        /// <summary>
        /// 横竖放发生变化时做出相应更改
        /// </summary>
        private void OnIsLandscapeChanged()
        {
            // Clears closed because the layout that follows resets the bar to its full default
            // thickness when no animation is running, and a stale closed flag would misplace the
            // gripper. The whiteboard form is given the new orientation, and the opacity popup is
            // closed because its anchor moves.
            this.closed = false;
            // 全屏设置白板放置的位置
            if (this.whiteboardOperForm != null) {
                this.whiteboardOperForm.IsLandscape = this.isLandscape;
            }

            // 切换后，退出编辑模式
            if (this.keyboardOpacityWindow != null) {
                this.keyboardOpacityWindow.Close();
            }
            this.UpdateLayout();
        }

        /// <summary>
        /// 鼠标悬浮于自动打开/关闭区域 变化状态
        /// </summary>
        private void OnMouseHoverAutoShowRegionChanged()
        {
            // Acts only in fullscreen, outside an animation, and when auto-show is enabled.
            // Entering the region starts opening. Leaving it does not close the bar at once; it
            // starts autoHideTimer, which closes the bar at a later tick if the cursor is outside
            // it then.
            if (this.FullscreenShow && !this.opening && !this.closing && !this.AutoShowDisabled) {
                if (this.MouseHoverAutoShowRegion) {
                    this.opening = true;
                    this.timer.Start();
                }
                else {
                    this.autoHideTimer.Start();
                }
            }
        }

        private void InitializeButtons()
        {
            // Builds the button table in index order, so each ID equals its position. Buttons
            // without an explicit Size use ButtonData's 28x28 default. Most start Disabled or
            // Hided and are switched on later through EnableButton, ShowButton and
            // OnFullscreenShowChanged. Options, help and purchase start enabled and visible, and
            // account is hidden when Program.StartedByUnlimited is set.
            this.buttons = new ButtonData[] {
                // 账户
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexAccount,
                    ImageNormal = ResMgr.Table.ToolBtnAccountNormal,
                    ImageHover = ResMgr.Table.ToolBtnAccountHover,
                    ImageDown = ResMgr.Table.ToolBtnAccountDown,
                    ImageDisabled = ResMgr.Table.ToolBtnAccountDisabled,
                    Size = DpiHelper.GetScaledSize(40, 40),
                    CornerMarkImage = ResMgr.Table.AccountAlert,
                    Hided = Program.StartedByUnlimited
                },
                // 全屏
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexFullscreen,
                    ImageNormal = ResMgr.Table.ToolBtnFullScreenNormal,
                    ImageHover = ResMgr.Table.ToolBtnFullScreenHover,
                    ImageDown = ResMgr.Table.ToolBtnFullScreenDown,
                    ImageDisabled = ResMgr.Table.ToolBtnFullScreenDisabled,
                    Disabled = true,
                    HotKey = HotkeyAction.FullScreen
                },
                // 截图
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexScreenshot,
                    ImageNormal = ResMgr.Table.ToolBtnScreenshotNormal,
                    ImageHover = ResMgr.Table.ToolBtnScreenshotHover,
                    ImageDown = ResMgr.Table.ToolBtnScreenshotDown,
                    ImageDisabled = ResMgr.Table.ToolBtnScreenshotDisabled,
                    Disabled = true,
                    HotKey = HotkeyAction.Screenshot,
                },
                // 录制
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexRecord,
                    ImageNormal = ResMgr.Table.ToolBtnRecordNormal,
                    ImageHover = ResMgr.Table.ToolBtnRecordHover,
                    ImageDown = ResMgr.Table.ToolBtnRecordDown,
                    ImageDisabled = ResMgr.Table.ToolBtnRecordDisabled,
                    Disabled = true,
                    HotKey = HotkeyAction.Recording
                },    
                // ios控制
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexReverse,
                    ImageNormal = ResMgr.Table.ToolBtnReverseNormal,
                    ImageHover = ResMgr.Table.ToolBtnReverseHover,
                    ImageDown = ResMgr.Table.ToolBtnReverseDown,
                    ImageDisabled = ResMgr.Table.ToolBtnReverseDisabled,
                    Hided = true,
                    Size = DpiHelper.GetScaledSize(38, 38)
                },                                
                // 编辑
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexEdit,
                    ImageNormal = ResMgr.Table.ToolBtnEditNormal,
                    ImageHover = ResMgr.Table.ToolBtnEditHover,
                    ImageDown = ResMgr.Table.ToolBtnEditDown,
                    ImageDisabled = ResMgr.Table.ToolBtnEditDisabled,
                    Hided = true
                },
                // 白板
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexWhiteBoard,
                    ImageNormal = ResMgr.Table.ToolBtnWhiteBoardNormal,
                    ImageHover = ResMgr.Table.ToolBtnWhiteBoardHover,
                    ImageDown = ResMgr.Table.ToolBtnWhiteBoardDown,
                    ImageDisabled = ResMgr.Table.ToolBtnWhiteBoardDisabled,
                    Selectable = true,
                    Disabled = true,
                    HotKey = HotkeyAction.WhiteBoard
                },
                // 礼物
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexGift,
                    ImageNormal = ResMgr.Table.ToolBtnGiftNormal,
                    ImageHover = ResMgr.Table.ToolBtnGiftHover,
                    ImageDown = ResMgr.Table.ToolBtnGiftDown,
                    ImageDisabled = ResMgr.Table.ToolBtnGiftDisabled,
                    Size = DpiHelper.GetScaledSize(34, 28),
                    CornerMarkImage = ResMgr.Table.GiftAlert,
                    CornerMarkSize = DpiHelper.GetScaledSize(6, 6),
                    Hided = true
                },
                // 键盘
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexKeyboard,
                    ImageNormal = ResMgr.Table.ToolBtnKeyboardNormal,
                    ImageHover = ResMgr.Table.ToolBtnKeyboardHover,
                    ImageDown = ResMgr.Table.ToolBtnKeyboardDown,
                    ImageDisabled = ResMgr.Table.ToolBtnKeyboardDisabled,
                    Size = DpiHelper.GetScaledSize(25, 27),
                    Selectable = true,
                    HasSubArrow = true,
                    Disabled = true
                },
                // 灭屏
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexLightOff,
                    ImageNormal = ResMgr.Table.ToolBtnScreenOff,
                    ImageHover = ResMgr.Table.ToolBtnScreenOffHover,
                    ImageDown = ResMgr.Table.ToolBtnScreenOffDown,
                    ImageDisabled = ResMgr.Table.ToolBtnScreenOffDisabled,
                    Size = DpiHelper.GetScaledSize(28, 28),
                    Hided = true,
                    HotKey = HotkeyAction.ScreenOff
                },
                // 简洁
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexSimpleMode,
                    ImageNormal = ResMgr.Table.SimpleModedNormal,
                    ImageHover = ResMgr.Table.SimpleModedDown,
                    ImageDown = ResMgr.Table.SimpleModedDown,
                    ImageDisabled = ResMgr.Table.SimpleModedNormal,
                    Hided = true,
                    HotKey = HotkeyAction.SimpleMode,
                    Size = DpiHelper.GetScaledSize(24, 29),
                },
                // 设置
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexOptions,
                    ImageNormal = ResMgr.Table.ToolBtnOptionsNormal,
                    ImageHover = ResMgr.Table.ToolBtnOptionsHover,
                    ImageDown = ResMgr.Table.ToolBtnOptionsDown,
                    ImageDisabled = ResMgr.Table.ToolBtnOptionsDisabled
                },
                // 打开文件夹
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexOpenFolder,
                    ImageNormal = ResMgr.Table.ToolBtnOpenFolderNormal,
                    ImageHover = ResMgr.Table.ToolBtnOpenFolderHover,
                    ImageDown = ResMgr.Table.ToolBtnOpenFolderDown,
                    ImageDisabled = ResMgr.Table.ToolBtnOpenFolderDisabled,
                    Hided = true
                },
                // 屏幕旋转
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexRotate,
                    ImageNormal = ResMgr.Table.ToolBtnRotateNormal,
                    ImageHover = ResMgr.Table.ToolBtnRotateHover,
                    ImageDown = ResMgr.Table.ToolBtnRotateDown,
                    ImageDisabled = ResMgr.Table.ToolBtnRotateDisabled,
                    Hided = true,
                    HotKey = HotkeyAction.Rotate
                },
                // 帮助与反馈
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexHelp,
                    ImageNormal = ResMgr.Table.CustomerNomal,
                    ImageHover = ResMgr.Table.CustomerHover,
                    ImageDown = ResMgr.Table.CustomerDown,
                    ImageDisabled = ResMgr.Table.CustomerNomal,
                },
                // 购买或续费
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexPurchase,
                    ImageNormal = ResMgr.Table.PurchaseNormal,
                    ImageHover = ResMgr.Table.PurchaseHover,
                    ImageDown = ResMgr.Table.PurchaseDown,
                    ImageDisabled = ResMgr.Table.PurchaseNormal,
                    Hided = false,
                    Disabled = false
                },
                // 手机返回键
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexBack,
                    ImageNormal = ResMgr.Table.ToolBtnBackNormal,
                    ImageHover = ResMgr.Table.ToolBtnBackHover,
                    ImageDown = ResMgr.Table.ToolBtnBackDown,
                    ImageDisabled = ResMgr.Table.ToolBtnBackDisabled,
                    Hided = true,
                    Disabled = true,
                    HotKey = HotkeyAction.Back
                },
                // 手机的主屏键
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexHome,
                    ImageNormal = ResMgr.Table.ToolBtnHomeNormal,
                    ImageHover = ResMgr.Table.ToolBtnHomeHover,
                    ImageDown = ResMgr.Table.ToolBtnHomeDown,
                    ImageDisabled = ResMgr.Table.ToolBtnHomeDisabled,
                    Hided = true,
                    Disabled = true,
                    HotKey = HotkeyAction.Home
                },
                // 手机的概览键
                new ButtonData {
                    ID = MirrorToolbarForm.ButtonIndexRecent,
                    ImageNormal = ResMgr.Table.ToolBtnRecentNormal,
                    ImageHover = ResMgr.Table.ToolBtnRecentHover,
                    ImageDown = ResMgr.Table.ToolBtnRecentDown,
                    ImageDisabled = ResMgr.Table.ToolBtnRecentDisabled,
                    Hided = true,
                    Disabled = true,
                    HotKey = HotkeyAction.Tasks
                }
            };
        }

        /// <summary>
        /// Chooses the layout with the same mode test as GripperRect, so fullscreen always uses the
        /// vertical layout. Each pass rewrites every button's Bounds and the separator position and
        /// resizes the window, so it must run after anything that changes visibility, size or mode.
        /// </summary>
        private void UpdateLayout()
        {
            this.SuspendLayout();

            if (this.FullscreenShow || !this.IsLandscape) {
                this.UpdateLayoutPortrait();
            }
            else {
                this.UpdateLayoutLandscape();
            }

            this.ResumeLayout();
        }

        private void UpdateLayoutLandscape()
        {
            buttonSeperatorXY = -1;
            int seperatorY = DpiHelper.GetScaledValue(20, ScaleXY.Y) + MainBarWH / 2;
            int offsetX = DpiHelper.GetScaledValue(24, ScaleXY.X);
            int buttonOffsetX = DpiHelper.GetScaledValue(32, ScaleXY.Y);
            for (int i = 0; i < this.buttons.Length; i++) {
                ButtonData data = this.buttons[i];
                if (data.Hided) {
                    data.Bounds = Rectangle.Empty;
                    continue;
                }

                // Same separator rule as in portrait, along x: the first visible button from back
                // onward leaves one pixel plus a gap for the vertical line.
                if (buttonSeperatorXY == -1 && i >= MirrorToolbarForm.ButtonIndexBack) {
                    buttonSeperatorXY = offsetX;
                    offsetX++;
                    offsetX += buttonOffsetX;
                }
                if (data.ID == ButtonIndexOpenFolder && FullscreenShow && whiteboardOperForm != null && whiteboardOperForm.Visible) {
                    offsetX += DpiHelper.GetScaledValue(120, ScaleXY.Y);
                }

                data.Bounds = new Rectangle(
                    offsetX, seperatorY - data.Size.Height / 2, data.Size.Width, data.Size.Height);
                offsetX += data.Size.Width;
                offsetX += buttonOffsetX;
            }

            if (!this.opening && !this.closing) {
                this.Height = DefaultToolBarSize.Height;
            }

            this.Width = offsetX - buttonOffsetX + DpiHelper.GetScaledValue(24, ScaleXY.Y);
        }

        /// <summary>
        /// Stacks the visible buttons top to bottom, centered on the strip (shifted past the
        /// gripper in fullscreen), starting 24 scaled pixels down with gaps of 32, or 36 in
        /// fullscreen. With unscaled values and only a 40-high and a 28-high button visible, they
        /// land at 24 and 96, offsetY ends at 156, and the height is 156 - 32 + 24 = 148. In
        /// fullscreen with the whiteboard form visible, the first visible button after the
        /// whiteboard moves down once by 120 pixels to make room for that form.
        /// </summary>
        private void UpdateLayoutPortrait()
        {
            buttonSeperatorXY = -1;
            int seperatorX = FullscreenShow ? (GripperSize.Width + this.MainBarWH / 2) : this.MainBarWH / 2;
            int offsetY = DpiHelper.GetScaledValue(24, ScaleXY.Y);
            int buttonOffsetY = DpiHelper.GetScaledValue(FullscreenShow ? 36 : 32, ScaleXY.Y);

            bool ignore = false;

            for (int i = 0; i < this.buttons.Length; i++) {
                ButtonData data = this.buttons[i];
                if (data.Hided) {
                    data.Bounds = Rectangle.Empty;
                    continue;
                }

                // The first visible button from back onward records the separator position and is
                // pushed down by one pixel plus a normal gap, giving the line its own space.
                if (buttonSeperatorXY == -1 && i >= MirrorToolbarForm.ButtonIndexBack) {
                    buttonSeperatorXY = offsetY;
                    offsetY++;
                    offsetY += buttonOffsetY;
                }
                // 为了全屏状态下白板为打开状态下图片可以显示完全，需要将下面的按钮下移
                if (!ignore && data.ID > 6 && FullscreenShow && whiteboardOperForm != null && whiteboardOperForm.Visible) {
                    offsetY += DpiHelper.GetScaledValue(120, ScaleXY.Y);
                    ignore = true; //stop: only increment  offsetY once.
                }

                data.Bounds = new Rectangle(
                    seperatorX - data.Size.Width / 2, offsetY, data.Size.Width, data.Size.Height);
                offsetY += data.Size.Height;
                offsetY += buttonOffsetY;
            }

            // The width snaps back to the default only when not animating, so a layout pass during
            // the open/close animation does not cut it short.
            if (!this.opening && !this.closing) {
                this.Width = this.DefaultToolBarSize.Width;
            }

            this.Height = offsetY - buttonOffsetY + DpiHelper.GetScaledValue(24, ScaleXY.Y);
        }

        /// <summary>
        /// Refreshes every tooltip from the current language. The fullscreen button's text depends
        /// on the current mode, and the record text is rebuilt with its hotkey. The constructor
        /// also calls this once.
        /// </summary>
        private void OnLanguageChanged()
        {
            if (this.buttons != null) {
                this.buttons[MirrorToolbarForm.ButtonIndexAccount].ToolTipText = App.IsGing ? LangEx.Get("Register") : LangEx.Get("Account");
                this.buttons[MirrorToolbarForm.ButtonIndexFullscreen].ToolTipText = this.FullscreenShow ? LangEx.Get("Restore") : LangEx.Get("FullScreen");
                this.buttons[MirrorToolbarForm.ButtonIndexReverse].ToolTipText = LangEx.Get("ReverseControl");
                this.buttons[MirrorToolbarForm.ButtonIndexEdit].ToolTipText = LangEx.Get("Edit");
                this.buttons[MirrorToolbarForm.ButtonIndexWhiteBoard].ToolTipText = LangEx.Get("WhiteBoard");
                this.buttons[MirrorToolbarForm.ButtonIndexGift].ToolTipText = LangEx.Get("Tools");
                this.buttons[MirrorToolbarForm.ButtonIndexKeyboard].ToolTipText = LangEx.Get("Keyboard");
                this.buttons[MirrorToolbarForm.ButtonIndexLightOff].ToolTipText = LangEx.Get("LightOff");
                this.buttons[MirrorToolbarForm.ButtonIndexSimpleMode].ToolTipText = LangEx.Get("HotkeySimpleMode");
                this.buttons[MirrorToolbarForm.ButtonIndexOptions].ToolTipText = LangEx.Get("Options");
                this.buttons[MirrorToolbarForm.ButtonIndexOpenFolder].ToolTipText = LangEx.Get("OpenFolder");
                this.buttons[MirrorToolbarForm.ButtonIndexHelp].ToolTipText = LangEx.Get("SmartCustomer");
                this.buttons[MirrorToolbarForm.ButtonIndexBack].ToolTipText = LangEx.Get("PhoneBack");
                this.buttons[MirrorToolbarForm.ButtonIndexHome].ToolTipText = LangEx.Get("PhoneHome");
                this.buttons[MirrorToolbarForm.ButtonIndexRecent].ToolTipText = LangEx.Get("PhoneOverview");
                this.buttons[MirrorToolbarForm.ButtonIndexScreenshot].ToolTipText = LangEx.Get("Screenshot");
                UpdateRecButtonTip();
            }
        }

        /// <summary>
        /// The record tooltip follows Recorder.Recording, giving the stop or start text, and
        /// appends the hotkey in parentheses when one is assigned; CheckMouseHover then shows it
        /// unchanged.
        /// </summary>
        private void UpdateRecButtonTip()
        {
            string hotkeyStr = HotkeyHelper.GetHotkeyStr(HotkeyAction.Recording);
            string str = Recorder.Recording ? LangEx.Get("StopRecording") : LangEx.Get("StartRecording");
            buttons[ButtonIndexRecord].ToolTipText = string.IsNullOrEmpty(hotkeyStr) ? str : string.Format("{0} ({1})", str, hotkeyStr);
        }

        #region set record infomation
        /// <summary>
        /// percent 只在安卓刷新时使用.
        /// </summary>
        /// <param name="recording"></param>
        /// <param name="duration"></param>
        /// <param name="percent"></param>
        public void SetRecordingStatus(bool recording, long duration, int percent = -1)
        {
            // Images and tooltip change only when the recording flag flips; stopping restores the
            // record images for the current mode. The text under the button comes from percent
            // when it is 0 or more (42 gives "42%"). Otherwise it comes from a changed duration
            // formatted by TimeHelper, and a duration of 0 or less clears it. Any non-negative
            // percent counts as a change and repaints.
            bool anyChange = false;
            // 是否属于在录制中
            if (recording != this.isRecording) {
                this.isRecording = recording;
                anyChange = true;
                if (this.isRecording) {
                    this.buttons[ButtonIndexRecord].SetImages(ResMgr.Table.ToolBtnRecordStopNormal, ResMgr.Table.ToolBtnRecordStopHover, ResMgr.Table.ToolBtnRecordStopDown, ResMgr.Table.ToolBtnRecordStopDisabled);
                }
                else {
                    this.buttons[ButtonIndexRecord].SetImages(
                        this.FullscreenShow ? ResMgr.Table.ToolBtnRecordFullscreenedNormal : ResMgr.Table.ToolBtnRecordNormal,
                        ResMgr.Table.ToolBtnRecordHover, ResMgr.Table.ToolBtnRecordDown,
                        this.FullscreenShow ? ResMgr.Table.ToolBtnRecordFullscreenedDisabled : ResMgr.Table.ToolBtnRecordDisabled);
                }

                UpdateRecButtonTip();
            }

            if (percent >= 0) {
                recPercent = percent;
                anyChange = true;
                //该处没必要判断，始终都需要动态
                this.buttons[ButtonIndexRecord].UnderText = string.Format("{0}%", percent);
            }
            else if (duration != this.recDuration) {
                this.recDuration = duration;
                anyChange = true;
                //该处没必要判断，始终都需要动态
                this.buttons[ButtonIndexRecord].UnderText = recDuration > 0 ? TimeHelper.SecondToFormattedTime(this.recDuration) : "";
            }

            if (anyChange) {
                this.UpdateWindowShow();
            }
        }
        #endregion

        /// <summary>
        /// Hands the whiteboard to the operation form after resetting its counts; does nothing once
        /// that form has been closed.
        /// </summary>
        public void SetWhiteBoard(WhiteBoardForm whiteBoard)
        {
            if (this.whiteboardOperForm != null) {
                this.whiteboardOperForm.ResetDataCount();
                this.whiteboardOperForm.WhiteBoard = whiteBoard;
            }
        }

        #region 状态管理（显示/隐藏/选中状态）
        /// <summary>
        /// Out-of-range indexes are ignored. Disabling also clears Selected, without running
        /// OnButtonSelected or raising ToolButtonSelected. Disabling the whiteboard or keyboard
        /// button hides the whiteboard form or closes the opacity popup even when the button was
        /// already disabled.
        /// </summary>
        public void EnableButton(int index, bool enable)
        {
            if (this.buttons == null) {
                return;
            }

            if (index >= 0 && index < this.buttons.Length && this.buttons[index].Disabled != !enable) {
                this.buttons[index].Disabled = !enable;
                if (!enable) {
                    this.buttons[index].Selected = false;
                }
                UpdateWindowShow();
            }

            if (index == ButtonIndexWhiteBoard && !enable) {
                whiteboardOperForm?.Hide();
            }

            if (index == ButtonIndexKeyboard && !enable) {
                keyboardOpacityWindow?.Close();
            }
        }

        /// <summary>
        /// Changes selection from outside without raising ToolButtonSelected, so the caller does
        /// not receive its own change back as an event. OnButtonSelected still updates the
        /// whiteboard form and the keyboard arrow.
        /// </summary>
        public void SelectButton(int index, bool selected)
        {
            if (this.buttons != null && index >= 0 && index < this.buttons.Length && this.buttons[index].Selected != selected) {
                this.buttons[index].Selected = selected;
                this.OnButtonSelected(index);
                this.UpdateWindowShow();
            }
        }

        public bool IsButtonSelected(int index)
        {
            return this.buttons != null && index >= 0 && index < this.buttons.Length && this.buttons[index].Selected;
        }

        /// <summary>
        /// Switches the button at index to the reverse-control artwork, using the enabled image
        /// when state is true, sets its size to 31x28, unhides it, lays the bar out again and
        /// repaints.
        /// </summary>
        public void ShowiOSReverseButton(int index, bool state)
        {
            if (this.buttons != null && index >= 0 && index < this.buttons.Length) {
                this.buttons[index].ImageDown = ResMgr.Table.IOSReverseEnable;
                this.buttons[index].ImageHover = ResMgr.Table.IOSReverseEnable;
                this.buttons[index].ImageNormal = state ? ResMgr.Table.IOSReverseEnable : ResMgr.Table.IOSReverseDisable;
                this.buttons[index].Size = DpiHelper.GetScaledSize(31, 28);
                this.buttons[index].Hided = false;
                this.UpdateLayout();
                this.UpdateWindowShow();
            }
        }

        /// <summary>
        /// Visibility changes the stack, so this reruns the full layout rather than only
        /// repainting; an unchanged value does nothing.
        /// </summary>
        public void ShowButton(int index, bool show)
        {
            if (this.buttons != null && index >= 0 && index < this.buttons.Length && this.buttons[index].Hided != !show) {
                this.buttons[index].Hided = !show;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// Repaints only on change; Draw shows the mark only for buttons that have a
        /// CornerMarkImage.
        /// </summary>
        public void ShowButtonCornerMark(int index, bool show)
        {
            if (this.buttons != null && index >= 0 && index < this.buttons.Length && this.buttons[index].ShowCornerMark != show) {
                this.buttons[index].ShowCornerMark = show;
                this.UpdateWindowShow();
            }
        }
        #endregion

        #region 账户相关
        /// <summary>
        /// Marshalled through SafeInvokeCallback. The bar repaints only when the expired badge
        /// actually changes, and the content form is then brought forward.
        /// </summary>
        private void OnPassportWillExpire(object sender, EventArgs e)
        {
            this.SafeInvokeCallback(new MethodInvoker(() => {
                if (this.buttons[0].ShowCornerMark != Account.PassportExpired) {
                    this.buttons[0].ShowCornerMark = Account.PassportExpired;
                    this.UpdateWindowShow();
                    ContentForm?.BringToFront();
                }
            }));
        }

        /// <summary>
        /// Same pattern for the message badge on the button at index 7, shown while NewMessageCount
        /// is above zero.
        /// </summary>
        private void OnAccountNewMessage(object sender, EventArgs e)
        {
            this.SafeInvokeCallback(new MethodInvoker(() => {
                if (this.buttons[7].ShowCornerMark != Account.NewMessageCount > 0) {
                    this.buttons[7].ShowCornerMark = Account.NewMessageCount > 0;
                    this.UpdateWindowShow();
                    ContentForm?.BringToFront();
                }
            }));
        }

        /// <summary>
        /// Both the repaint and BringToFront are queued to the UI thread.
        /// </summary>
        private void OnUserAvatarChanged(object sender, EventArgs e)
        {
            this.SafeBeginInvokeCallback(new MethodInvoker(() => {
                this.UpdateWindowShow();
                ContentForm?.BringToFront();
            }));
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// components owns the tooltip and all three timers, so disposing it in Dispose stops and
        /// releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Timer autoHideTimer;
        private System.Windows.Forms.Timer mousePosTimer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// timer drives the open/close animation every 50 ms, mousePosTimer samples the cursor for
        /// auto-show every 50 ms, and autoHideTimer waits 3 s before checking whether to close a
        /// fullscreen bar. None of them is started here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.autoHideTimer = new System.Windows.Forms.Timer(this.components);
            this.mousePosTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 50;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // autoHideTimer
            // 
            this.autoHideTimer.Interval = 3000;
            this.autoHideTimer.Tick += new System.EventHandler(this.autoHideTimer_Tick);
            // 
            // mousePosTimer
            // 
            this.mousePosTimer.Interval = 50;
            this.mousePosTimer.Tick += new System.EventHandler(this.mousePosTimer_Tick);
            // 
            // MirrorToolbarForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(65, 389);
            this.Name = "MirrorToolbarForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MainToolbarForm";
            this.ResumeLayout(false);
        }
        #endregion

        #region 按钮相关的成员类 - ButtonData
        /// <summary>
        /// Per-button state and painting. Layout writes Bounds, the mouse handlers set Hover, Down
        /// and ArrowState, and Draw reads them to pick what to paint. Size is the drawn size in
        /// pixels, already DPI-scaled.
        /// </summary>
        private class ButtonData
        {
            public enum SubArrowState
            {
                Normal,
                Hover,
                Down
            }

            /// <summary>
            /// Centers the text under a button without wrapping it.
            /// </summary>
            public static readonly StringFormat UnderTextFormat = new StringFormat(StringFormatFlags.NoWrap);
            private static readonly Size defaultSize = DpiHelper.GetScaledSize(28, 28);
            private static readonly Size defaultCornerMarkSize = DpiHelper.GetScaledSize(10, 10);
            private static readonly Size SubArrowSize = DpiHelper.GetScaledSize(7, 5);
            private static readonly Brush avatarBackBrush = new SolidBrush(Color.FromArgb(250, 250, 250));
            private static readonly Pen avatarBorderPen = new Pen(Color.FromArgb(222, 222, 222));

            static ButtonData()
            {
                UnderTextFormat.Alignment = StringAlignment.Center;
            }

            private Size size = defaultSize;
            private Size cornerMarkSize = defaultCornerMarkSize;

            public int ID { get; set; }
            public Image ImageNormal { get; set; }
            public Image ImageHover { get; set; }
            public Image ImageDown { get; set; }
            public Image ImageDisabled { get; set; }
            public Image ImageSlected { get; set; }
            public string ToolTipText { get; set; }
            public string UnderText { get; set; }
            public bool Hover { get; set; }
            public bool Down { get; set; }
            public bool Disabled { get; set; }
            public bool Hided { get; set; }
            public bool Selectable { get; set; }
            public bool Selected { get; set; }
            public bool ShowCornerMark { get; set; } = false;
            public Image CornerMarkImage { get; set; }
            public bool HasSubArrow { get; set; } = false;
            public HotkeyAction HotKey { get; set; }
            public SubArrowState ArrowState { get; set; } = SubArrowState.Normal;

            public Size Size {
                get => this.size;
                set => this.size = value;
            }

            public Size CornerMarkSize {
                get => this.cornerMarkSize;
                set => this.cornerMarkSize = value;
            }

            /// <summary>
            /// 按钮区域，在X方向左右，Y方向居中
            /// </summary>
            public Rectangle Bounds { get; set; }

            /// <summary>
            /// 竖屏状态下，当前应该显示的图片
            /// </summary>
            public Image ImageShow
            {
                get
                {
                    // The account button shows the user's avatar whenever one exists, whatever its
                    // state. Otherwise the priority is disabled, pressed, hover, selected, normal;
                    // a selected button without ImageSlected reuses its hover image.
                    Image image = null;
                    if (this.ID == ButtonIndexAccount) {
                        image = Account.UserAvatar;
                    }
                    return image ?? (Disabled ? ImageDisabled :
                        this.Down ? ImageDown :
                        this.Hover ? ImageHover :
                        this.Selected ? (ImageSlected ?? ImageHover) : ImageNormal);
                }
            }

            public Rectangle SubArrowRect {
                // Sits 4 scaled pixels right of the button, centered on it and 3 pixels low. With
                // unscaled values and Bounds (28, 300, 25, 27), the arrow is at (57, 314), 7 by 5.
                // It is empty when the button has no arrow, so hit tests never match.
                get {
                    if (!HasSubArrow) {
                        return Rectangle.Empty;
                    }
                    var rect = Bounds;
                    return new Rectangle(rect.Right + DpiHelper.GetScaledValue(4, ScaleXY.X),
                        rect.Top + (rect.Height - SubArrowSize.Height) / 2 + DpiHelper.GetScaledValue(3, ScaleXY.X),
                        SubArrowSize.Width, SubArrowSize.Height);
                }
            }

            /// <summary>
            /// Disabled takes priority over the arrow state; otherwise the pressed, hover or normal
            /// arrow image is used.
            /// </summary>
            public Image SubArrowShow {
                get {
                    if (!HasSubArrow) return null;
                    if (Disabled) {
                        return ResMgr.Table.ToolBtnSubArrowDisabled;
                    }
                    return ArrowState == SubArrowState.Down ? ResMgr.Table.ToolBtnSubArrowDown :
                        ArrowState == SubArrowState.Hover ? ResMgr.Table.ToolBtnSubArrowHover : ResMgr.Table.ToolBtnSubArrowNormal;
                }
            }

            /// <summary>
            /// Replaces all four state images at once; ImageSlected is left as it is.
            /// </summary>
            public void SetImages(Image imgNormal, Image imgHover, Image imgDown, Image imgDisabled)
            {
                this.ImageNormal = imgNormal;
                this.ImageHover = imgHover;
                this.ImageDown = imgDown;
                this.ImageDisabled = imgDisabled;
            }

            /// <summary>
            /// 绘图
            /// </summary>
            /// <param name="graphics"></param>
            public void Draw(Graphics graphics)
            {
                // Paints in layers. First comes the crown for a logged-in account button (gray
                // when expired), then the round avatar or the state image, the sub-arrow, red text
                // under the button, and the corner mark at the top right. The text box is 400 by
                // 100 and centered on the button, so the text is centered whatever its width; with
                // Bounds left 18 and width 28, the box starts at x = -168.
                var bounds = Bounds;
                #region 是否需要绘制vip皇冠（其实可以考虑分离）
                if (this.ID == ButtonIndexAccount && Account.IsLogged) {
                    var crownSize = DpiHelper.GetScaledSize(20, 21);
                    graphics.DrawImage(Account.IsExpired ? ResMgr.Table.VipCrownGray : ResMgr.Table.VipCrownNormal, bounds.Left + DpiHelper.GetScaledValue(28, ScaleXY.X), bounds.Top - DpiHelper.GetScaledValue(10, ScaleXY.Y), crownSize.Width, crownSize.Height);
                }
                #endregion
                Image imageShow = null;
                // 绘制账户头像
                if (ID != ButtonIndexAccount || !this.DrawAvatar(graphics)) {
                    // 绘制按钮，根据按钮当前状态判断应该以图片状态显示
                    imageShow = this.ImageShow;
                    if (imageShow != null) {
                        graphics.DrawImage(imageShow, Bounds);
                    }
                }

                if (HasSubArrow) {
                    var arrow = SubArrowShow;
                    if (arrow != null) {
                        graphics.DrawImage(arrow, SubArrowRect);
                    }
                }

                if (!string.IsNullOrEmpty(this.UnderText)) {
                    int underTextWidth = 400;
                    int underTextHeight = 100;
                    // 让文本在图片居中显示
                    Rectangle underTextRecxt = new Rectangle(
                        bounds.Left + bounds.Width / 2 - underTextWidth / 2, bounds.Bottom,
                        underTextWidth, underTextHeight);
                    graphics.DrawString(
                        this.UnderText, Fonts.Font11, Brushes.Red, underTextRecxt, UnderTextFormat);
                }

                #region 绘制右上角的标记
                if (ShowCornerMark && CornerMarkImage != null) {
                    var size = CornerMarkSize;
                    graphics.DrawImage(CornerMarkImage, bounds.Right - size.Width, bounds.Top, size.Width, size.Height);
                }
                #endregion
            }

            /// <summary>
            /// Clips to the ellipse inscribed in Bounds, fills it with a light background, draws
            /// the avatar and then a border. The graphics container restores the clip and smoothing
            /// mode afterwards, even when drawing fails. Returns false when there is no avatar or
            /// drawing throws, and Draw then falls back to ImageShow.
            /// </summary>
            private bool DrawAvatar(Graphics graphics)
            {
                Image image = Account.UserAvatar;
                if (image == null) {
                    return false;
                }

                GraphicsContainer container = graphics.BeginContainer();
                try {
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    using (GraphicsPath path = new GraphicsPath()) {
                        path.AddEllipse(Bounds);
                        graphics.SetClip(path);
                        graphics.FillRectangle(MirrorToolbarForm.ButtonData.avatarBackBrush, Bounds);
                        graphics.DrawImage(image, Bounds);
                        graphics.DrawPath(MirrorToolbarForm.ButtonData.avatarBorderPen, path);
                    }
                    return true;
                }
                catch {
                    return false;
                }
                finally {
                    graphics.EndContainer(container);
                }
            }
        }
        #endregion
    }
}
