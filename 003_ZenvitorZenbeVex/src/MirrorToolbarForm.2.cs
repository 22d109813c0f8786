/*
 * Owner-drawn toolbar window for a mirror content form. Seventeen ButtonData entries, indexed by
 * the ButtonIndex constants, are laid out top to bottom in portrait and fullscreen, or left to
 * right in landscape. They are painted into a bitmap buffer in DrawOnBitmapBuffer and hit-tested
 * by hand in the mouse handlers. A click raises ToolButtonClick; on a selectable button it instead
 * flips Selected and raises ToolButtonSelected. The shared flags opening, closing and closed drive
 * a 50 ms timer that slides the bar shut or open. In fullscreen, two more timers hide the bar when
 * idle and reopen it when the pointer nears its right edge.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.BaseForms;
using Zenvitor.ZenbeVex.R.Zenvitor.ZenbeVex.R.Lang;
using Zenvitor.CommUtilities;
using log4net;
using Zenvitor.ZenbeVex.WPF;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// All painting goes through the DrawOnBitmapBuffer override below. Every state change that
    /// should become visible ends in a call to UpdateWindowShow.
    /// </summary>
    public class MirrorToolbarForm : DirectDrawForm
    {
        /// <summary>
        /// 按钮索引：头像
        /// </summary>
        public const int ButtonIndexAccount = 0;

        /// <summary>
        /// 按钮索引：全屏
        /// </summary>
        public const int ButtonIndexFullscreen = 1;

        /// <summary>
        /// 按钮索引：截图
        /// </summary>
        public const int ButtonIndexScreenshot = 2;

        /// <summary>
        /// 按钮索引：录频
        /// </summary>
        public const int ButtonIndexRecord = 3;

        /// <summary>
        /// 按钮索引：逆向控制
        /// </summary>
        public const int ButtonIndexReverse = 4;

        /// <summary>
        /// 按钮索引：编辑
        /// </summary>
        public const int ButtonIndexEdit = 5;

        /// <summary>
        /// 按钮索引：白板
        /// </summary>
        public const int ButtonIndexWhiteBoard = 6;

        /// <summary>
        /// 按钮索引：礼物
        /// </summary>
        public const int ButtonIndexGift = 7;

        /// <summary>
        /// 按钮索引：键盘
        /// </summary>
        public const int ButtonIndexKeyboard = 8;

        /// <summary>
        /// 按钮索引：屏幕开关
        /// </summary>
        public const int ButtonIndexLightOff = 9;

        /// <summary>
        /// 按钮索引：设置
        /// </summary>
        public const int ButtonIndexOptions = 10;

        /// <summary>
        /// 按钮索引：打开文件夹
        /// </summary>
        public const int ButtonIndexOpenFolder = 11;

        /// <summary>
        /// 按钮索引：旋转
        /// </summary>
        public const int ButtonIndexRotate = 12;

        /// <summary>
        /// 按钮索引：帮助
        /// </summary>
        public const int ButtonIndexHelp = 13;

        /// <summary>
        /// 按钮索引：手机返回
        /// </summary>
        public const int ButtonIndexBack = 14;

        /// <summary>
        /// 按钮索引：手机Home
        /// </summary>
        public const int ButtonIndexHome = 15;

        /// <summary>
        /// 按钮索引：手机任务管理
        /// </summary>
        public const int ButtonIndexRecent = 16;

        /// <summary>
        /// 竖着时的默认尺寸
        /// </summary>
        public static readonly Size DefaultSizePortrait = DpiHelper.GetScaledSize(84, 406);

        /// <summary>
        /// 横着时的默认尺寸
        /// </summary>
        public static readonly Size DefaultSizeLandscape = DpiHelper.GetScaledSize(406, 84);

        /// <summary>
        /// 全屏的默认尺寸
        /// </summary>
        public static readonly Size DefaultSizeFullscreened = DpiHelper.GetScaledSize(81, 489);

        #region 一些常量

        /// <summary>
        /// 工具栏手柄竖着时的大小
        /// </summary>
        private static readonly Size gripperSizePortrait = DpiHelper.GetScaledSize(11, 74);

        /// <summary>
        /// 工具栏手柄横着时的大小
        /// </summary>
        private static readonly Size gripperSizeLandscape = DpiHelper.GetScaledSize(74, 11);

        /// <summary>
        /// 工具栏手柄全屏时的大小
        /// </summary>
        private static readonly Size gripperSizeFullscreened = DpiHelper.GetScaledSize(11, 72);

        /// <summary>
        /// 竖着时工具栏主体的宽度
        /// </summary>
        private static readonly int mainBarWidthPortrait = DpiHelper.GetScaledValue(64, ScaleXY.X);

        /// <summary>
        /// 横着时工具栏主体的高度
        /// </summary>
        private static readonly int mainBarHeightLandscape = DpiHelper.GetScaledValue(64, ScaleXY.Y);

        /// <summary>
        /// 全屏时工具栏主体的宽度
        /// </summary>
        private static readonly int mainBarWidthFullscreened = DpiHelper.GetScaledValue(70, ScaleXY.X);

        /// <summary>
        /// 竖着时最小的宽度
        /// </summary>
        private static readonly int minWidthPortrait = DpiHelper.GetScaledValue(20, ScaleXY.X);

        /// <summary>
        /// 横着时最小的高度
        /// </summary>
        private static readonly int minHeightLandscape = DpiHelper.GetScaledValue(20, ScaleXY.X);


        #endregion

        /// <summary>
        /// 工具栏按钮数据类
        /// </summary>
        private class ButtonData
        {
            /// <summary>
            /// Shared by every button for the caption drawn under it. The static constructor adds
            /// centered alignment. NoWrap keeps a caption such as a recording time on one line
            /// inside the 400-wide box that Draw builds.
            /// </summary>
            public static readonly StringFormat UnderTextFormat = new StringFormat(StringFormatFlags.NoWrap);
            /// <summary>
            /// Size used by any button whose initializer in InitializeButtons does not set Size.
            /// The account, reverse, gift, keyboard and iOS reverse buttons override it.
            /// </summary>
            static readonly Size defaultSize = DpiHelper.GetScaledSize(28, 28);
            /// <summary>
            /// Default corner-mark size, anchored at the button's top-right corner in Draw. The
            /// gift button overrides it with a 6x6 scaled size.
            /// </summary>
            static readonly Size defaultCornerMarkSize = DpiHelper.GetScaledSize(10, 10);
            /// <summary>
            /// Size of the small arrow image that SubArrowRect places beside a button with
            /// HasSubArrow set.
            /// </summary>
            static readonly Size SubArrowSize = DpiHelper.GetScaledSize(7, 5);
            /// <summary>
            /// Used only by DrawAvatar: the light brush fills the ellipse behind the avatar
            /// picture, and the pen outlines it afterwards.
            /// </summary>
            static readonly Brush avatarBackBrush = new SolidBrush(Color.FromArgb(250, 250, 250));
            static readonly Pen avatarBorderPen = new Pen(Color.FromArgb(222, 222, 222));

            /// <summary>
            /// Runs once, before the first ButtonData is created, so UnderTextFormat is already
            /// centered when Draw first uses it.
            /// </summary>
            static ButtonData()
            {
                UnderTextFormat.Alignment = StringAlignment.Center;
            }

            /// <summary>
            /// Equals the entry's position in MirrorToolbarForm.buttons, because InitializeButtons
            /// lists the entries in ButtonIndex order. OnButtonClick and OnButtonSelected index the
            /// array with this value.
            /// </summary>
            public int ID { get; set; }

            public Image ImageNormal { get; set; }

            public Image ImageHover { get; set; }

            public Image ImageDown { get; set; }

            public Image ImageDisabled { get; set; }

            /// <summary>
            /// Read only by ImageShow for the selected state. When it is null, ImageHover is shown
            /// instead, so a selected button looks hovered.
            /// </summary>
            public Image ImageSlected { get; set; }

            public string ToolTipText { get; set; }

            /// <summary>
            /// Drawn in red below the button when non-empty. SetRecordingStatus writes a percentage
            /// or a formatted duration into it for the record button, and writes an empty string to
            /// remove the caption.
            /// </summary>
            public string UnderText { get; set; }

            /// <summary>
            /// Hover and Down are written only by the form's mouse handlers (CheckMouseHover,
            /// OnMouseDown, OnMouseUp). Disabled outranks both in ImageShow.
            /// </summary>
            public bool Hover { get; set; }

            public bool Down { get; set; }

            public bool Disabled { get; set; }

            /// <summary>
            /// A hidden button gets Rectangle.Empty bounds from layout. No point falls inside that,
            /// so it cannot be hovered or pressed, and DrawButtons skips it. Changing this flag
            /// only takes effect after UpdateLayout runs.
            /// </summary>
            public bool Hided { get; set; }

            /// <summary>
            /// When set, a click toggles Selected instead of raising ToolButtonClick (see
            /// OnButtonClick). InitializeButtons sets it only on the whiteboard and keyboard
            /// buttons.
            /// </summary>
            public bool Selectable { get; set; }

            public bool Selected { get; set; }

            /// <summary>
            /// The mark is drawn only when this flag is true and CornerMarkImage is non-null. The
            /// account and gift marks are driven by the Account events the form subscribes to.
            /// </summary>
            public bool ShowCornerMark { get; set; }

            public Image CornerMarkImage { get; set; }

            /// <summary>
            /// Adds a clickable arrow to the right of the button. OnButtonSelected removes it while
            /// the keyboard button is selected and restores it on deselection.
            /// </summary>
            public bool HasSubArrow { get; set; }

            /// <summary>
            /// Picks which arrow image SubArrowShow returns. It is independent of the button's own
            /// Hover and Down states.
            /// </summary>
            public enum SubArrowState
            {
                Normal,
                Hover,
                Down
            }

            /// <summary>
            /// Written by CheckMouseHover when the pointer enters or leaves SubArrowRect.
            /// </summary>
            public SubArrowState ArrowState { get; set; }

            /// <summary>
            /// Starts as the shared default. The object initializer or ShowiOSReverseButton may
            /// replace it; layout reads it to size Bounds.
            /// </summary>
            Size size = defaultSize;
            public Size Size
            {
                get { return size; }
                set { size = value; }
            }

            /// <summary>
            /// Starts at the 10x10 scaled default. Draw places it with its right edge on
            /// Bounds.Right and its top on Bounds.Top.
            /// </summary>
            Size cornerMarkSize = defaultCornerMarkSize;
            public Size CornerMarkSize
            {
                get { return cornerMarkSize; }
                set { cornerMarkSize = value; }
            }

            /// <summary>
            /// Client-area rectangle written by UpdateLayoutLandscape or UpdateLayoutPortrait. It
            /// is Rectangle.Empty while the button is hidden, and every hit test in the form uses
            /// it.
            /// </summary>
            public Rectangle Bounds { get; set; }

            /// <summary>
            /// Resolves the picture for the current state. For the account button a non-null
            /// Account.UserAvatar wins outright. Otherwise precedence is Disabled, Down, Hover,
            /// Selected, then Normal, so a button that is both selected and hovered shows
            /// ImageHover.
            /// </summary>
            public Image ImageShow
            {
                get
                {
                    Image ret = null;
                    if (ID == ButtonIndexAccount)
                    {//头像
                        ret = Account.UserAvatar;
                    }

                    // Reached for every button except an account button with an avatar. The chain
                    // below returns the first state that applies, even when that state's image is
                    // null.
                    if (ret == null)
                    {
                        if (Disabled)
                        {
                            ret = ImageDisabled;
                        }
                        else if (Down)
                        {
                            ret = ImageDown;
                        }
                        else if (Hover)
                        {
                            ret = ImageHover;
                        }
                        else if (Selected)
                        {
                            // Falls back to the hover picture when no selected picture was
                            // assigned. InitializeButtons assigns none, so selected buttons show
                            // ImageHover by default.
                            ret = ImageSlected ?? ImageHover;
                        }
                        else
                        {
                            ret = ImageNormal;
                        }
                    }

                    return ret;
                }
            }

            /// <summary>
            /// Empty when there is no arrow. Otherwise the arrow sits 4 scaled px right of Bounds,
            /// centred vertically and pushed 3 px down. If scaling leaves values unchanged and
            /// Bounds is (18,100,25,27): X = 43+4 = 47, Y = 100 + (27-5)/2 + 3 = 114, size 7x5.
            /// </summary>
            public Rectangle SubArrowRect
            {
                get
                {
                    if (!HasSubArrow)
                    {
                        return Rectangle.Empty;
                    }

                    Rectangle bounds = Bounds;
                    return new Rectangle(bounds.Right + DpiHelper.GetScaledValue(4, ScaleXY.X),
                                         bounds.Top + (bounds.Height - SubArrowSize.Height) / 2 +
                                         DpiHelper.GetScaledValue(3, ScaleXY.X), SubArrowSize.Width, SubArrowSize.Height);
                }
            }

            /// <summary>
            /// Null without an arrow. A disabled button always gets the disabled arrow; otherwise
            /// ArrowState chooses Down, Hover or Normal, checked in that order.
            /// </summary>
            public Image SubArrowShow
            {
                get
                {
                    if (!HasSubArrow)
                    {
                        return null;
                    }

                    return Disabled ? ResMgr.Table.ToolBtnSubArrowDisabled :
                        (ArrowState == SubArrowState.Down ? ResMgr.Table.ToolBtnSubArrowDown :
                        (ArrowState == SubArrowState.Hover ? ResMgr.Table.ToolBtnSubArrowHover :
                        ResMgr.Table.ToolBtnSubArrowNormal));
                }
            }

            /// <summary>
            /// Swaps the four state images in one call, as the record and fullscreen buttons do
            /// when their meaning changes. ImageSlected is not touched.
            /// </summary>
            public void SetImages(Image imgNormal, Image imgHover, Image imgDown, Image imgDisabled)
            {
                this.ImageNormal = imgNormal;
                this.ImageHover = imgHover;
                this.ImageDown = imgDown;
                this.ImageDisabled = imgDisabled;
            }

            /// <summary>
            /// Layers are painted in order, each over the previous one: crown, avatar or state
            /// image, sub-arrow, under-text and corner mark. The corner mark therefore sits on top
            /// of everything else.
            /// </summary>
            public void Draw(Graphics graphics)
            {
                Rectangle bounds = this.Bounds;
                // For a logged-in account, a 20x21 crown is drawn 28 px right of the button's left
                // edge and 10 px above its top, so it sticks out past Bounds. The gray crown marks
                // an expired account.
                if (ID == ButtonIndexAccount && Account.IsLogged)
                {
                    Size imageCrownSize = DpiHelper.GetScaledSize(20, 21);
                    graphics.DrawImage((Account.IsExpired ? ResMgr.Table.VipCrownGray : ResMgr.Table.VipCrownNormal), bounds.Left + DpiHelper.GetScaledValue(28, ScaleXY.X), bounds.Top - DpiHelper.GetScaledValue(10, ScaleXY.Y), imageCrownSize.Width, imageCrownSize.Height);
                }

                // The || short-circuits, so DrawAvatar runs only for the account button. When it
                // returns false (no avatar, or drawing threw), the plain ImageShow picture is
                // drawn instead.
                if (ID != ButtonIndexAccount || !DrawAvatar(graphics))
                {
                    Image image = ImageShow;
                    if (image != null)
                    {
                        graphics.DrawImage(image, bounds);
                    }
                }

                if (HasSubArrow)
                {
                    Image subArrow = SubArrowShow;
                    if (subArrow != null)
                    {
                        graphics.DrawImage(subArrow, SubArrowRect);
                    }
                }

                if (!String.IsNullOrEmpty(UnderText))
                {
                    // The caption box is far wider than any button and is centred on it. For
                    // Bounds.Left 20 and Width 28: X = 20 + 14 - 200 = -166, Y = Bounds.Bottom,
                    // size 400x100. Centred alignment then puts the text under the button's
                    // middle.
                    int underTextRectWidth = 400;
                    int underTextRectHeight = 100;
                    Rectangle rect = new Rectangle(bounds.Left + bounds.Width / 2 - underTextRectWidth / 2, bounds.Bottom, underTextRectWidth, underTextRectHeight);
                    graphics.DrawString(UnderText, Fonts.Font11, Brushes.Red, rect, UnderTextFormat);
                }

                // Both conditions are needed: a flag without an image draws nothing.
                if (ShowCornerMark && CornerMarkImage != null)
                {
                    Size markSize = CornerMarkSize;
                    graphics.DrawImage(CornerMarkImage, new Rectangle(bounds.Right - markSize.Width, bounds.Top, markSize.Width, markSize.Height));
                }
            }

            /// <summary>
            /// Draws the avatar clipped to the ellipse inscribed in Bounds. Returns false when
            /// there is no avatar or any drawing call throws, so Draw can fall back.
            /// </summary>
            private bool DrawAvatar(Graphics graphics)
            {
                Image img = Account.UserAvatar;
                if (img == null)
                {
                    return false;
                }

                // The container saves the Graphics state. EndContainer in finally restores the
                // antialias mode and clip on every path, so later buttons are not clipped to this
                // ellipse.
                GraphicsContainer gc = graphics.BeginContainer();
                try
                {
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;

                    using (GraphicsPath path = new GraphicsPath())
                    {
                        // Steps run in order: clip to the ellipse, fill it so transparent avatar
                        // pixels show a light background, draw the image, then stroke the outline
                        // over its edge.
                        path.AddEllipse(Bounds);
                        graphics.SetClip(path);
                        graphics.FillRectangle(avatarBackBrush, Bounds);
                        graphics.DrawImage(img, Bounds);
                        graphics.DrawPath(avatarBorderPen, path);
                    }

                    return true;
                }
                catch
                {
                    return false;
                }
                finally
                {
                    graphics.EndContainer(gc);
                }
            }
        }

        /// <summary>
        /// 按钮按下事件处理器
        /// </summary>
        public delegate void ToolButtonClickEventHandler(object sender, int buttonIndex);

        /// <summary>
        /// 按钮选中状态变更事件处理器
        /// </summary>
        public delegate void ToolButtonSelectedEventHandler(object sender, int buttonIndex, bool selected);

        ILog log = LogManager.GetLogger(typeof(MirrorToolbarForm));
        /// <summary>
        /// opening and closing mark a running slide animation handled by timer_Tick. Mouse handlers
        /// ignore input while either is set. closed becomes true when a closing slide reaches its
        /// minimum size; opening, or an orientation change, clears it. GripperRect and DrawGripper
        /// read it.
        /// </summary>
        private bool closing;
        private bool opening;
        private bool closed;

        /// <summary>
        /// Created once in InitializeButtons and never replaced. The position of each entry equals
        /// its ButtonIndex constant.
        /// </summary>
        private ButtonData[] buttons;
        /// <summary>
        /// Mirrors the last recording value given to SetRecordingStatus, so the record button
        /// images are swapped only on a real change.
        /// </summary>
        private bool isRecording;
        private long recDuration;
        /// <summary>
        /// The value -1 means no percentage has been reported. A percent argument of 0 or more
        /// takes priority over the duration when the record caption is built.
        /// </summary>
        private int recPercent = -1;

        /// <summary>
        /// Gripper hover and pressed flags. They pick among the Normal, Hover and Down gripper
        /// images in GetGripperImage.
        /// </summary>
        private bool mouseHoverGripper;
        private bool mouseDownGripper;

        /// <summary>
        /// Lives from the constructor until it raises FormClosed, which sets this field to null.
        /// Every use checks for null.
        /// </summary>
        private WhiteBoardOperForm whiteboardOperForm;
        private KeyboardDownloadedWindow keyboardDownloadedWindow = null;
        private KeyboardOpacityWindow keyboardOpacityWindow = null;
        private AppleReverseTipWindow appleReverseTipWindow = null;
        /// <summary>
        /// Set by ShowKeyboardOpacity and cleared on the window's first ContentRendered. While it
        /// is set, OnDeactivate leaves the opacity window open.
        /// </summary>
        private bool keyboardOpacityWindowBeginShowing = false;
        private bool fullscreenShow;
        private bool isLandscape;
        private bool mouseHoverAutoShowRegion;
        /// <summary>
        /// Cleared for good when the user clicks the tip, after which ShowAppleReverseTip returns
        /// at once for the rest of this form's life.
        /// </summary>
        private bool isShowReverseTip = true;

        /// <summary>
        /// The value -1 means there is no separator. Otherwise it holds the y (portrait and
        /// fullscreen) or x (landscape) coordinate of the line drawn before the first visible
        /// button whose index is ButtonIndexBack or later.
        /// </summary>
        private int buttonSeperatorXY = -1;
        /// <summary>
        /// Backing field for AutoShowDisabled. When true, OnMouseHoverAutoShowRegionChanged starts
        /// no auto-show or auto-hide work.
        /// </summary>
        private bool autoShowDisabled;

        private static readonly Pen buttonSeperatorPen = new Pen(Color.FromArgb(41, 41, 41));

        /// <summary>
        /// Order matters here. InitializeComponent creates the timers and tooltip used later.
        /// InitializeButtons must run before OnLanguageChanged and the corner-mark lines, which
        /// write into the buttons array. Each static event subscribed here is removed again in
        /// OnClosed.
        /// </summary>
        public MirrorToolbarForm()
        {
            InitializeComponent();
            SetToolTipFormStyle();
            InitializeButtons();
            this.Text = "";
            KeyPreview = true;
            DisableUserClose = true;
            // Design-time instances skip creating child windows and hooking application-wide
            // events.
            if (!this.DesignMode)
            {
                CreateWhiboardOperForm();
                OnLanguageChanged();
                LanguageHelper.LanguageChanged += OnLanguageChanged;
                // Corner marks are seeded from the current account state first. The matching
                // events then keep them current.
                buttons[ButtonIndexAccount].ShowCornerMark = Account.PassportExpired;
                Account.PassportWillExpire += OnPassportWillExpire;
                buttons[ButtonIndexGift].ShowCornerMark = Account.NewMessageCount > 0;
                Account.NewMessage += OnAccountNewMessage;
                Account.UserAvatarChanged += OnUserAvatarChanged;
            }
        }

        /// <summary>
        /// 工具栏关联的镜像窗体
        /// </summary>
        public MirrorContentForm ContentForm
        {
            // Set from outside. It receives forwarded keyboard messages and supplies the
            // reverse-control and rotation state that button visibility depends on.
            get; set;
        }

        /// <summary>
        /// 当前安卓手机有主按键和返回按键
        /// </summary>
        public bool HasThreeButton { get; set; }

        /// <summary>
        /// 是否将窗体置于最顶层
        /// </summary>
        public bool TopMost
        {
            // Declared without override, so it hides Form.TopMost and only runs for callers typed
            // as MirrorToolbarForm. A change is pushed to every child window that currently
            // exists; setting the same value does nothing.
            get { return base.TopMost; }
            set
            {
                if (base.TopMost != value)
                {
                    base.TopMost = value;
                    if (whiteboardOperForm != null)
                    {
                        whiteboardOperForm.TopMost = value;
                    }
                    if (keyboardOpacityWindow != null)
                    {
                        keyboardOpacityWindow.Topmost = value;
                    }

                    if (keyboardDownloadedWindow != null)
                    {
                        keyboardDownloadedWindow.Topmost = value;
                    }

                    if (appleReverseTipWindow != null)
                    {
                        appleReverseTipWindow.Topmost = value;
                    }
                }
            }
        }

        /// <summary>
        /// 是否显示阴影
        /// </summary>
        public bool ShowShadow
        {
            // Always false in fullscreen. Otherwise true while the bar is thicker than its gripper
            // across the layout axis. For example, a portrait width of 84 against a gripper width
            // of 11 gives true.
            get
            {
                if (FullscreenShow)
                {
                    return false;
                }

                if (IsLandscape)
                {
                    return this.Height > gripperSizeLandscape.Height;
                }

                return this.Width > gripperSizePortrait.Width;
            }
        }

        /// <summary>
        /// 工具栏收缩手柄的大小
        /// </summary>
        public Size GripperSize
        {
            // Chooses one of the three static gripper sizes. Fullscreen is checked first, so it
            // wins over IsLandscape.
            get
            {
                if (FullscreenShow)
                {
                    return gripperSizeFullscreened;
                }

                if (IsLandscape)
                {
                    return gripperSizeLandscape;
                }

                return gripperSizePortrait;
            }
        }

        /// <summary>
        /// 工具栏主体重要宽度或者高度
        /// </summary>
        private int MainBarWH
        {
            // Thickness of the button strip across the layout direction. GripperRect,
            // UpdateWhiteBoardOperLocation and the drawing code use it as an offset.
            get
            {
                if (FullscreenShow)
                {
                    return mainBarWidthFullscreened;
                }

                if (IsLandscape)
                {
                    return mainBarHeightLandscape;
                }

                return mainBarWidthPortrait;
            }
        }

        /// <summary>
        /// 工具栏手柄区域
        /// </summary>
        private Rectangle GripperRect
        {
            // Client rectangle used for gripper hit tests. In portrait it sits right of the strip
            // at y=47; in fullscreen it sits at x=0, centred vertically. For a fullscreen height
            // of 489 and gripper height 72, Y = (489 - 72) / 2 = 208. Landscape puts it at (47,
            // 9).
            get
            {
                if (FullscreenShow || !IsLandscape)
                {
                    int gripperX = FullscreenShow ? 0 : this.MainBarWH;
                    // When collapsed, the narrow window's gripper is hit-tested at x=0.
                    // DrawGripper adds MainBarWH back under the negative translation from
                    // DrawOnBitmapBuffer, so drawing and hit testing line up.
                    if (closed)
                    {
                        gripperX = 0;
                    }

                    int gripperY = FullscreenShow ? (Height - this.GripperSize.Height) / 2 : DpiHelper.GetScaledValue(47, ScaleXY.Y);
                    return new Rectangle(new Point(gripperX, gripperY), this.GripperSize);
                }

                int screenOffLeft = DpiHelper.GetScaledValue(47, ScaleXY.X);
                int offTop = DpiHelper.GetScaledValue(9, ScaleXY.X);
                return new Rectangle(new Point(screenOffLeft, offTop), this.GripperSize);
            }
        }

        /// <summary>
        /// 工具栏默认尺寸
        /// </summary>
        private Size DefaultToolBarSize
        {
            // The full, expanded size for the current mode. The slide animations grow toward it
            // and stop there, and OnGripperClick compares against it.
            get
            {
                if (this.FullscreenShow)
                {
                    return MirrorToolbarForm.DefaultSizeFullscreened;
                }

                if (this.IsLandscape)
                {
                    return MirrorToolbarForm.DefaultSizeLandscape;
                }

                return MirrorToolbarForm.DefaultSizePortrait;
            }
        }

        /// <summary>
        /// 当前镜像窗体是全屏状态
        /// </summary>
        public bool FullscreenShow
        {
            get
            {
                return fullscreenShow;
            }
            set
            {
                // Guarded so that OnFullscreenShowChanged, which reloads images, visibility,
                // layout and timers, runs only on a real change.
                if (fullscreenShow != value)
                {
                    fullscreenShow = value;
                    OnFullscreenShowChanged();
                }
            }
        }

        /// <summary>
        /// 竖着时横着
        /// </summary>
        public bool IsLandscape
        {
            get { return isLandscape; }
            set
            {
                // Guarded so that OnIsLandscapeChanged runs only on a real change.
                if (isLandscape != value)
                {
                    isLandscape = value;
                    OnIsLandscapeChanged();
                }
            }
        }

        /// <summary>
        /// 鼠标悬停在自动显示区域
        /// </summary>
        private bool MouseHoverAutoShowRegion
        {
            get { return mouseHoverAutoShowRegion; }
            set
            {
                // Written every 50 ms by mousePosTimer_Tick. The guard limits
                // OnMouseHoverAutoShowRegionChanged to entry and exit events.
                if (mouseHoverAutoShowRegion != value)
                {
                    mouseHoverAutoShowRegion = value;
                    OnMouseHoverAutoShowRegionChanged();
                }
            }
        }

        /// <summary>
        /// 永远不自动隐藏
        /// </summary>
        public bool AutoShowDisabled
        {
            get
            {
                return autoShowDisabled;
            }
            set
            {
                // On a change, the new value is passed to SetTransparent. The auto-show handler
                // also reads it to stop the fullscreen bar from sliding.
                if (autoShowDisabled != value)
                {
                    autoShowDisabled = value;
                    SetTransparent(autoShowDisabled);
                }
            }
        }

        /// <summary>
        /// 使能某个按钮
        /// </summary>
        /// <param name="index"></param>
        /// <param name="enable"></param>
        public void EnableButton(int index, bool enable)
        {
            // Disabled == enable means the requested state differs from the current one. For
            // example, enable=true with Disabled=true flips the flag. Disabling also clears
            // Selected directly, without OnButtonSelected or the ToolButtonSelected event.
            if (this.buttons != null)
            {
                if (index >= 0 && index < this.buttons.Length)
                {
                    if (this.buttons[index].Disabled == enable)
                    {
                        this.buttons[index].Disabled = !enable;
                        if (!enable)
                        {
                            this.buttons[index].Selected = false;
                        }

                        UpdateWindowShow();
                    }
                }

                // These side effects run even when the enabled state did not change. Disabling the
                // whiteboard hides its operation form, and disabling the keyboard closes the
                // opacity window.
                if (index == ButtonIndexWhiteBoard)//白板
                {
                    if (!enable)
                    {
                        if (whiteboardOperForm != null)
                        {
                            whiteboardOperForm.Hide();
                        }
                    }
                }
                else if (index == ButtonIndexKeyboard)//键盘
                {
                    if (!enable)
                    {
                        if (keyboardOpacityWindow != null)
                        {
                            keyboardOpacityWindow.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 选择某个按钮
        /// </summary>
        /// <param name="index"></param>
        /// <param name="selected"></param>
        public void SelectButton(int index, bool selected)
        {
            // A programmatic change: OnButtonSelected shows or hides the related child window, but
            // the ToolButtonSelected event is not raised.
            if (this.buttons != null && index >= 0 && index < this.buttons.Length && this.buttons[index].Selected != selected)
            {
                this.buttons[index].Selected = selected;
                OnButtonSelected(index);
                UpdateWindowShow();
            }
        }

        /// <summary>
        /// 判断某个按钮是否处于选中状态
        /// </summary>
        /// <param name="index"></param>
        public bool IsButtonSelected(int index)
        {
            // Returns false for a bad index or before buttons exists, rather than throwing.
            return (this.buttons != null && index >= 0 && index < this.buttons.Length && this.buttons[index].Selected);
        }

        /// <summary>
        /// 显示逆向按钮
        /// </summary>
        /// <param name="index"></param>
        /// <param name="state">开：true，关：false</param>
        public void ShowiOSReverseButton(int index, bool state)
        {
            // Works for whatever index is passed. Down and Hover both show the enabled image;
            // Normal shows enabled or disabled according to state. The button is resized to 31x28
            // and unhidden, so layout must run before the repaint.
            if (buttons != null && index >= 0 && index < buttons.Length)
            {
                buttons[index].ImageDown = ResMgr.Table.IOSReverseEnable;
                buttons[index].ImageHover = ResMgr.Table.IOSReverseEnable;
                buttons[index].ImageNormal = state ? ResMgr.Table.IOSReverseEnable : ResMgr.Table.IOSReverseDisable;
                buttons[index].Size = DpiHelper.GetScaledSize(31, 28);
                buttons[index].Hided = false;
                UpdateLayout();
                UpdateWindowShow();
            }
        }

        /// <summary>
        /// 显示/隐藏一个按键
        /// </summary>
        /// <param name="index">按键序</param>
        /// <param name="show">显示/隐藏</param>
        public void ShowButton(int index, bool show)
        {
            // Hided != !show is true only when the visibility really changes. Only UpdateLayout
            // runs here.
            if (buttons != null && index >= 0 && index < buttons.Length && buttons[index].Hided != !show)
            {
                buttons[index].Hided = !show;
                UpdateLayout();
            }
        }

        /// <summary>
        /// 显示按钮的角标
        /// </summary>
        /// <param name="index"></param>
        /// <param name="show"></param>
        public void ShowButtonCornerMark(int index, bool show)
        {
            // Repaints only when the mark's visibility actually changes.
            if (buttons != null && index >= 0 && index < buttons.Length && buttons[index].ShowCornerMark != show)
            {
                buttons[index].ShowCornerMark = show;
                UpdateWindowShow();
            }
        }

        /// <summary>
        /// 设置录制状态
        /// </summary>
        /// <param name="recording"></param>
        /// <param name="duration"></param>
        /// <param name="percent"></param>
        public void SetRecordingStatus(bool recording, long duration, int percent = -1)
        {
            // A change in recording swaps all four record images; when stopping, the fullscreen
            // variants are used if FullscreenShow is set. Then the caption is chosen: percent 45
            // gives "45%"; percent -1 with a new duration gives TimeHelper's formatted time, or
            // empty for 0. recDuration is not updated while percentages arrive.
            bool changed = false;
            if (recording != this.isRecording)
            {
                this.isRecording = recording;
                changed = true;

                if (isRecording)
                {
                    buttons[ButtonIndexRecord].SetImages(ResMgr.Table.ToolBtnRecordStopNormal, ResMgr.Table.ToolBtnRecordStopHover, ResMgr.Table.ToolBtnRecordStopDown, ResMgr.Table.ToolBtnRecordStopDisabled);
                }
                else
                {
                    buttons[ButtonIndexRecord].SetImages(FullscreenShow ? ResMgr.Table.ToolBtnRecordFullscreenedNormal : ResMgr.Table.ToolBtnRecordNormal, ResMgr.Table.ToolBtnRecordHover,
                        ResMgr.Table.ToolBtnRecordDown, FullscreenShow ? ResMgr.Table.ToolBtnRecordFullscreenedDisabled : ResMgr.Table.ToolBtnRecordDisabled);
                }

                // UpdateRecButtonTip reads Recorder.Recording, not the recording argument, to
                // choose between the start and stop text.
                UpdateRecButtonTip();
            }

            if (percent >= 0)
            {
                this.recPercent = percent;
                changed = true;
                buttons[ButtonIndexRecord].UnderText = String.Format("{0}%", percent);
            }
            else if (duration != recDuration)
            {
                recDuration = duration;
                changed = true;
                buttons[ButtonIndexRecord].UnderText = recDuration > 0 ? TimeHelper.SecondToFormattedTime(recDuration) : "";
            }

            if (changed)
            {
                UpdateWindowShow();
            }
        }

        /// <summary>
        /// 按钮按下事件
        /// </summary>
        public event ToolButtonClickEventHandler ToolButtonClick = (a, c) => { };

        /// <summary>
        /// 按钮选中状态变更事件
        /// </summary>
        public event ToolButtonSelectedEventHandler ToolButtonSelected = (a, c, d) => { };

        /// <summary>
        /// Does nothing after the operation form has closed and its field was cleared. Otherwise
        /// its data counter is reset before the new board is attached.
        /// </summary>
        public void SetWhiteBoard(WhiteBoardForm whiteBoard)
        {
            if (whiteboardOperForm != null)
            {
                whiteboardOperForm.ResetDataCount();
                whiteboardOperForm.WhiteBoard = whiteBoard;
            }
        }

        /// <summary>
        /// 显示已下载的键盘窗体
        /// </summary>
        public void ShowKeyboardDownloadedWindow()
        {
            // The window is created lazily and owned by this form's handle. Its Closed event
            // clears the field, so the next call builds a fresh one.
            if (keyboardDownloadedWindow == null)
            {
                keyboardDownloadedWindow = new KeyboardDownloadedWindow();
                keyboardDownloadedWindow.SetOwner(Handle);
                keyboardDownloadedWindow.Topmost = TopMost;
                keyboardDownloadedWindow.Closed += (o, e) =>
                {
                    keyboardDownloadedWindow = null;
                };
            }

            // The anchor is in screen coordinates: the keyboard button's horizontal centre at its
            // bottom edge. For Left 100, Top 50 and Bounds (20,300,25,27), the point is (132,
            // 377).
            Rectangle bounds = buttons[ButtonIndexKeyboard].Bounds;
            keyboardDownloadedWindow.ShowAt(new Point(Left + bounds.Left + bounds.Width / 2, Top + bounds.Bottom), ContentForm);
        }

        public void ShowAppleReverseTip()
        {
            // Returns without showing anything for an AndroidMirrorContentForm, when not
            // mirroring, when the reverse service is already open, when the view is rotated, or
            // when reverse control is not connected.
            if (ContentForm is AndroidMirrorContentForm || !ContentForm.Mirroring
                || ContentForm.IsOpenReverseService || ContentForm.ViewRotate != 0 || !ContentForm.ReverseControlConnected)
            {
                return;
            }

            if(!isShowReverseTip)
            {
                return;
            }   

            if (appleReverseTipWindow == null)
            {
                appleReverseTipWindow = new AppleReverseTipWindow();
                appleReverseTipWindow.SetOwner(Handle);
                // On Closed the field is cleared, so a later call creates a new window.
                appleReverseTipWindow.Closed += (o, e) =>
                {
                    appleReverseTipWindow = null;
                };

                // A mouse down on the tip hides it rather than closing it and turns off future
                // tips for this form.
                appleReverseTipWindow.MouseDownHandle += (o, e) =>
                {
                    appleReverseTipWindow.Hide();
                    isShowReverseTip = false;
                };
            }

            // The tip sits at the form's right edge minus one button width, one button height plus
            // 10 px above the reverse button. For Right 900, Top 50 and Bounds (18,200,38,38):
            // (862, 202).
            Rectangle bounds = buttons[ButtonIndexReverse].Bounds;
            appleReverseTipWindow.ShowAt(new Point(Right - bounds.Width, Top + bounds.Top - bounds.Height - 10), AppSettings.Language);
        }

        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check. It carries the
        /// new opacity from the keyboard opacity window.
        /// </summary>
        public event Action<int> KeyboardOpacityChanged = (a) => { };

        /// <summary>
        /// Hides only; the window object and its handlers stay alive for reuse by
        /// ShowAppleReverseTip.
        /// </summary>
        public void CloseAppleReverseTip()
        {
            if (appleReverseTipWindow != null)
            {
                appleReverseTipWindow.Hide();
            }
        }

        /// <summary>
        /// 初始化按钮
        /// </summary>
        private void InitializeButtons()
        {
            // Entries must stay in ButtonIndex order, because ID is used as an array index. Most
            // buttons start disabled or hidden. Outside callers enable them through EnableButton
            // and ShowButton, and OnFullscreenShowChanged also reveals some.
            buttons = new[] {
                new ButtonData
                {
                    ID = ButtonIndexAccount,
                    ImageNormal = ResMgr.Table.ToolBtnAccountNormal,
                    ImageHover = ResMgr.Table.ToolBtnAccountHover,
                    ImageDown = ResMgr.Table.ToolBtnAccountDown,
                    ImageDisabled = ResMgr.Table.ToolBtnAccountDisabled,
                    Size = DpiHelper.GetScaledSize(40, 40),
                    CornerMarkImage = ResMgr.Table.AccountAlert,
                    Hided = Program.StartedByUnlimited
                },
                new ButtonData
                {
                    ID = ButtonIndexFullscreen,
                    ImageNormal = ResMgr.Table.ToolBtnFullScreenNormal,
                    ImageHover = ResMgr.Table.ToolBtnFullScreenHover,
                    ImageDown = ResMgr.Table.ToolBtnFullScreenDown,
                    ImageDisabled = ResMgr.Table.ToolBtnFullScreenDisabled,
                    Disabled = true
                },
                new ButtonData
                {
                    ID = ButtonIndexScreenshot,
                    ImageNormal = ResMgr.Table.ToolBtnScreenshotNormal,
                    ImageHover = ResMgr.Table.ToolBtnScreenshotHover,
                    ImageDown = ResMgr.Table.ToolBtnScreenshotDown,
                    ImageDisabled = ResMgr.Table.ToolBtnScreenshotDisabled,
                    Disabled = true
                },
                new ButtonData
                {
                    ID = ButtonIndexRecord,
                    ImageNormal = ResMgr.Table.ToolBtnRecordNormal,
                    ImageHover = ResMgr.Table.ToolBtnRecordHover,
                    ImageDown = ResMgr.Table.ToolBtnRecordDown,
                    ImageDisabled = ResMgr.Table.ToolBtnRecordDisabled,
                    Disabled = true
                },
                new ButtonData
                {
                    ID = ButtonIndexReverse,
                    ImageNormal = ResMgr.Table.ToolBtnReverseNormal,
                    ImageHover = ResMgr.Table.ToolBtnReverseHover,
                    ImageDown = ResMgr.Table.ToolBtnReverseDown,
                    ImageDisabled = ResMgr.Table.ToolBtnReverseDisabled,
                    Hided = true,
                    Size = DpiHelper.GetScaledSize(38, 38)
                },
                new ButtonData
                {
                    ID = ButtonIndexEdit,
                    ImageNormal = ResMgr.Table.ToolBtnEditNormal,
                    ImageHover = ResMgr.Table.ToolBtnEditHover,
                    ImageDown = ResMgr.Table.ToolBtnEditDown,
                    ImageDisabled = ResMgr.Table.ToolBtnEditDisabled,
                    Hided = true
                },
                new ButtonData
                {
                    ID = ButtonIndexWhiteBoard,
                    ImageNormal = ResMgr.Table.ToolBtnWhiteBoardNormal,
                    ImageHover = ResMgr.Table.ToolBtnWhiteBoardHover,
                    ImageDown = ResMgr.Table.ToolBtnWhiteBoardDown,
                    ImageDisabled = ResMgr.Table.ToolBtnWhiteBoardDisabled,
                    Selectable = true,
                    Disabled = true
                },
                new ButtonData
                {
                    ID = ButtonIndexGift,
                    ImageNormal = ResMgr.Table.ToolBtnGiftNormal,
                    ImageHover = ResMgr.Table.ToolBtnGiftHover,
                    ImageDown = ResMgr.Table.ToolBtnGiftDown,
                    ImageDisabled = ResMgr.Table.ToolBtnGiftDisabled,
                    Size = DpiHelper.GetScaledSize(34, 28),
                    CornerMarkImage = ResMgr.Table.GiftAlert,
                    CornerMarkSize = DpiHelper.GetScaledSize(6, 6),
                    Hided = true
                },
                new ButtonData
                {
                    ID = ButtonIndexKeyboard,
                    ImageNormal = ResMgr.Table.ToolBtnKeyboardNormal,
                    ImageHover = ResMgr.Table.ToolBtnKeyboardHover,
                    ImageDown = ResMgr.Table.ToolBtnKeyboardDown,
                    ImageDisabled = ResMgr.Table.ToolBtnKeyboardDisabled,
                    Size = DpiHelper.GetScaledSize(25, 27),
                    Selectable = true,
                    HasSubArrow = true,
                    Disabled = true
                },
                new ButtonData
                {
                    ID = ButtonIndexLightOff,
                    ImageNormal = ResMgr.Table.ToolBtnScreenOff,
                    ImageHover = ResMgr.Table.ToolBtnScreenOffHover,
                    ImageDown = ResMgr.Table.ToolBtnScreenOffDown,
                    ImageDisabled = ResMgr.Table.ToolBtnScreenOffDisabled,
                    Size = DpiHelper.GetScaledSize(28, 28),
                    Hided = true
                },
                new ButtonData
                {
                    ID = ButtonIndexOptions,
                    ImageNormal = ResMgr.Table.ToolBtnOptionsNormal,
                    ImageHover = ResMgr.Table.ToolBtnOptionsHover,
                    ImageDown = ResMgr.Table.ToolBtnOptionsDown,
                    ImageDisabled = ResMgr.Table.ToolBtnOptionsDisabled
                },
                new ButtonData
                {
                    ID = ButtonIndexOpenFolder,
                    ImageNormal = ResMgr.Table.ToolBtnOpenFolderNormal,
                    ImageHover = ResMgr.Table.ToolBtnOpenFolderHover,
                    ImageDown = ResMgr.Table.ToolBtnOpenFolderDown,
                    ImageDisabled = ResMgr.Table.ToolBtnOpenFolderDisabled,
                    Hided = true
                },
                new ButtonData
                {
                    ID = ButtonIndexRotate,
                    ImageNormal = ResMgr.Table.ToolBtnRotateNormal,
                    ImageHover = ResMgr.Table.ToolBtnRotateHover,
                    ImageDown = ResMgr.Table.ToolBtnRotateDown,
                    ImageDisabled = ResMgr.Table.ToolBtnRotateDisabled,
                    Hided = true
                },
                new ButtonData
                {
                    ID = ButtonIndexHelp,
                    ImageNormal = ResMgr.Table.CustomerNomal,
                    ImageHover = ResMgr.Table.CustomerHover,
                    ImageDown = ResMgr.Table.CustomerDown,
                    ImageDisabled = ResMgr.Table.CustomerNomal
                },
                new ButtonData
                {
                    ID =ButtonIndexBack,
                    ImageNormal = ResMgr.Table.ToolBtnBackNormal,
                    ImageHover = ResMgr.Table.ToolBtnBackHover,
                    ImageDown = ResMgr.Table.ToolBtnBackDown,
                    ImageDisabled = ResMgr.Table.ToolBtnBackDisabled,
                    Hided = true,
                    Disabled=true
                },
                new ButtonData
                {
                    ID =ButtonIndexHome,
                    ImageNormal = ResMgr.Table.ToolBtnHomeNormal,
                    ImageHover = ResMgr.Table.ToolBtnHomeHover,
                    ImageDown = ResMgr.Table.ToolBtnHomeDown,
                    ImageDisabled = ResMgr.Table.ToolBtnHomeDisabled,
                    Hided=true,
                    Disabled=true
                },
                new ButtonData
                {
                    ID =ButtonIndexRecent,
                    ImageNormal = ResMgr.Table.ToolBtnRecentNormal,
                    ImageHover = ResMgr.Table.ToolBtnRecentHover,
                    ImageDown = ResMgr.Table.ToolBtnRecentDown,
                    ImageDisabled = ResMgr.Table.ToolBtnRecentDisabled,
                    Hided=true,
                    Disabled=true
                }
            };
        }

        /// <summary>
        /// Fullscreen uses the top-to-bottom layout even when IsLandscape is set. SuspendLayout and
        /// ResumeLayout group the size changes made by the layout methods.
        /// </summary>
        private void UpdateLayout()
        {
            SuspendLayout();
            if (FullscreenShow || !IsLandscape)
            {
                UpdateLayoutPortrait();
            }
            else
            {
                UpdateLayoutLandscape();
            }
            ResumeLayout();
        }

        private void UpdateLayoutLandscape()
        {
            //横着，自左向右布局
            this.buttonSeperatorXY = -1;

            // top is the horizontal centre line that each button is vertically centred on. With
            // unchanged scaling it is 20 + 64/2 = 52; the first button starts at x=24.
            var top = DpiHelper.GetScaledValue(20, ScaleXY.Y) + this.MainBarWH / 2;
            var left = DpiHelper.GetScaledValue(24, ScaleXY.X);
            int buttonGap = DpiHelper.GetScaledValue(32, ScaleXY.Y);
            for (int i = 0; i < this.buttons.Length; i++)
            {
                var btn = this.buttons[i];
                if (btn.Hided)
                {
                    btn.Bounds = Rectangle.Empty;
                    continue;
                }

                // Reached at the first visible button from ButtonIndexBack on. The separator takes
                // its current x, and the next button moves 1 px plus one gap further right.
                if (buttonSeperatorXY == -1 && i >= ButtonIndexBack)
                {
                    buttonSeperatorXY = left;
                    left++;
                    left += buttonGap;
                }

                if (btn.ID == ButtonIndexOpenFolder)
                {
                    if (FullscreenShow && whiteboardOperForm != null && whiteboardOperForm.Visible)
                    {
                        left += DpiHelper.GetScaledValue(120, ScaleXY.Y);
                    }
                }

                btn.Bounds = new Rectangle(left, top - btn.Size.Height / 2, btn.Size.Width, btn.Size.Height);
                left += btn.Size.Width;
                left += buttonGap;
            }

            // During a slide the animation owns the cross-axis size, so only the expanded height
            // is restored here.
            if (!this.opening && !this.closing)
            {
                this.Height = DefaultToolBarSize.Height;
            }

            // Width covers the last button's right edge plus a 24 px margin. For two buttons 28
            // and 40 wide with gap 32: 24..52, then 84..124, left becomes 156, and Width = 156 -
            // 32 + 24 = 148.
            this.Width = (left - buttonGap) + DpiHelper.GetScaledValue(24, ScaleXY.Y);
        }

        private void UpdateLayoutPortrait()
        {
            //竖着或者全屏，自上向下布局
            this.buttonSeperatorXY = -1;

            // In fullscreen the gripper sits at x=0, so the column centre moves right by its
            // width: 11 + 70/2 = 46 unscaled. In portrait the centre is 64/2 = 32.
            var left = FullscreenShow ? this.GripperSize.Width + this.MainBarWH / 2 : this.MainBarWH / 2;
            var top = DpiHelper.GetScaledValue(24, ScaleXY.Y);
            // Fullscreen spaces buttons 36 px apart instead of 32.
            int buttonGap = DpiHelper.GetScaledValue(FullscreenShow ? 36 : 32, ScaleXY.Y);
            bool whiteBoardOperFormVisible = false;
            for (int i = 0; i < this.buttons.Length; i++)
            {
                var btn = this.buttons[i];
                if (btn.Hided)
                {
                    btn.Bounds = Rectangle.Empty;
                    continue;
                }

                if (buttonSeperatorXY == -1 && i >= ButtonIndexBack)
                {
                    buttonSeperatorXY = top;
                    top++;
                    top += buttonGap;
                }

                // In fullscreen with the whiteboard operation form visible, 120 px are reserved
                // once, before the first visible button past the whiteboard button.
                // UpdateWhiteBoardOperLocation places that form directly under the whiteboard
                // button.
                if (!whiteBoardOperFormVisible && btn.ID > ButtonIndexWhiteBoard)
                {
                    if (FullscreenShow && whiteboardOperForm != null && whiteboardOperForm.Visible)
                    {
                        //额外的增加白板操作窗口的高度
                        top += DpiHelper.GetScaledValue(120, ScaleXY.Y);

                        //只加一次
                        whiteBoardOperFormVisible = true;
                    }
                }

                btn.Bounds = new Rectangle(left - btn.Size.Width / 2, top, btn.Size.Width, btn.Size.Height);
                top += btn.Size.Height;
                top += buttonGap;
            }

            // The expanded width is restored only when no slide is running. The height always
            // follows the content.
            if (!this.opening && !this.closing)
            {
                this.Width = DefaultToolBarSize.Width;
            }

            // Height is the last button's bottom edge plus a 24 px margin, computed the same way
            // as the landscape width.
            this.Height = (top - buttonGap) + DpiHelper.GetScaledValue(24, ScaleXY.Y);
        }

        /// <summary>
        /// Runs after the base handler, so a close cancelled there leaves every child window open.
        /// Otherwise each child that still exists is closed as well.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!e.Cancel)
            {
                if (whiteboardOperForm != null)
                {
                    whiteboardOperForm.DoClose();
                }
                if (keyboardOpacityWindow != null)
                {
                    keyboardOpacityWindow.Close();
                }
                if (keyboardDownloadedWindow != null)
                {
                    keyboardDownloadedWindow.Close();
                }

                if (appleReverseTipWindow != null)
                {
                    appleReverseTipWindow.Close();
                }
            }
        }

        /// <summary>
        /// After normal processing, message numbers from 0x101 to 0x107 are handed to the content
        /// form with their WParam. Keys typed while the toolbar has focus thus reach the mirror.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            if (m.Msg > 0x100 && m.Msg < 0x108)
            {
                if (ContentForm != null)
                {
                    ContentForm.ProcKeyBoardMessage(m.Msg, (int)m.WParam);
                }
            }
        }

        /// <summary>
        /// The expanded size is set first, because layout keeps the cross-axis size and recomputes
        /// only the length along the button axis.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Size = DefaultToolBarSize;
            UpdateLayout();
        }

        /// <summary>
        /// The constructor set Text to empty. Here the caption from Lang is written through
        /// Win32.SetWindowText once the handle is shown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            Win32.SetWindowText(Handle, Lang.Get("ScreenFuncForm", false, false));
        }

        /// <summary>
        /// Created hidden and owned by this form. Its VisibleChanged triggers a relayout because
        /// fullscreen layout reserves room for it. Its FormClosed clears the field, which is what
        /// the null checks around it rely on.
        /// </summary>
        private void CreateWhiboardOperForm()
        {
            whiteboardOperForm = new WhiteBoardOperForm
            {
                Owner = this,
                TopMost = TopMost,
                IsLandscape = IsLandscape
            };

            whiteboardOperForm.FormClosed += (o, e) =>
                {
                    whiteboardOperForm = null;
                };

            whiteboardOperForm.VisibleChanged += (o, e) =>
            {
                UpdateLayout();
            };

            // This handler is never removed. After the operation form has closed, the null check
            // makes it do nothing.
            LocationChanged += (a, b) =>
            {
                if (whiteboardOperForm != null && whiteboardOperForm.Visible)
                {
                    UpdateWhiteBoardOperLocation();
                }
            };
        }

        /// <summary>
        /// Removes every static event handler added in the constructor, so those events no longer
        /// call into this closed form.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            LanguageHelper.LanguageChanged -= OnLanguageChanged;
            Account.PassportWillExpire -= OnPassportWillExpire;
            Account.NewMessage -= OnAccountNewMessage;
            Account.UserAvatarChanged -= OnUserAvatarChanged;
        }

        /// <summary>
        /// Both keyboard popups close when the toolbar loses activation. The opacity window is kept
        /// open while it is still being shown.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (!keyboardOpacityWindowBeginShowing)
            {
                if (keyboardOpacityWindow != null)
                {
                    keyboardOpacityWindow.Close();
                }
            }

            if (keyboardDownloadedWindow != null)
            {
                keyboardDownloadedWindow.Close();
            }
        }

        /// <summary>
        /// Popups are placed once, in screen coordinates, when shown. They are closed rather than
        /// left behind when the toolbar moves.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            if (keyboardOpacityWindow != null)
            {
                keyboardOpacityWindow.Close();
            }

            if (keyboardDownloadedWindow != null)
            {
                keyboardDownloadedWindow.Close();
            }
        }

        /// <summary>
        /// Closed for the same reason as on a move: their screen position was computed from the old
        /// bounds.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (keyboardOpacityWindow != null)
            {
                keyboardOpacityWindow.Close();
            }

            if (keyboardDownloadedWindow != null)
            {
                keyboardDownloadedWindow.Close();
            }
        }

        /// <summary>
        /// In fullscreen the form is centred under the whiteboard button in the reserved gap. In
        /// landscape it sits above the strip, 24 px left of the button. In portrait it sits right
        /// of the strip, its top 24 px above the button.
        /// </summary>
        private void UpdateWhiteBoardOperLocation()
        {
            if (whiteboardOperForm != null)
            {
                Rectangle bounds = buttons[ButtonIndexWhiteBoard].Bounds;
                if (FullscreenShow)
                {
                    whiteboardOperForm.Location = PointToScreen(new Point(bounds.Left + (bounds.Width - whiteboardOperForm.Width) / 2, bounds.Bottom));
                }
                else if (IsLandscape)
                {
                    whiteboardOperForm.Location = new Point(Left + bounds.Left - DpiHelper.GetScaledValue(24, ScaleXY.X), Bottom - MainBarWH - whiteboardOperForm.Height);
                }
                else
                {
                    whiteboardOperForm.Location = new Point(Left + MainBarWH, Top + bounds.Top - DpiHelper.GetScaledValue(24, ScaleXY.Y));
                }
            }
        }

        /// <summary>
        /// The flag is raised before creation or reuse, so a deactivation during showing does not
        /// close the window. ContentRendered clears the flag the first time the window renders.
        /// </summary>
        private void ShowKeyboardOpacity()
        {
            keyboardOpacityWindowBeginShowing = true;
            if (keyboardOpacityWindow == null)
            {
                keyboardOpacityWindow = new KeyboardOpacityWindow();
                // The saved opacity setting is the starting value. It is replaced by the content
                // form's current opacity whenever a content form is attached.
                keyboardOpacityWindow.OpacityValue = AppSettings.KeyboardOpacity;
                keyboardOpacityWindow.SetOwner(Handle);
                keyboardOpacityWindow.Closed += (o, e) =>
                {
                    keyboardOpacityWindow = null;
                };

                keyboardOpacityWindow.ContentRendered += (o, e) =>
                {
                    keyboardOpacityWindowBeginShowing = false;
                };

                keyboardOpacityWindow.OpacityValueChanged += () =>
                {
                    KeyboardOpacityChanged(keyboardOpacityWindow.OpacityValue);
                };

                // Losing activation only hides the window, so the field stays set and
                // OnButtonSubArrowClick sees IsVisible false and shows it again.
                keyboardOpacityWindow.Deactivated += (o, e) =>
                {
                    keyboardOpacityWindow.Hide();
                };

                if (ContentForm != null)
                {
                    keyboardOpacityWindow.OpacityValue = ContentForm.GetCurrentKeyboardOpacity();
                }
            }

            // The window is anchored at the top centre of the keyboard arrow, in screen
            // coordinates, and aligned right in fullscreen.
            keyboardOpacityWindow.AlignRight = FullscreenShow;
            Rectangle bounds = buttons[ButtonIndexKeyboard].SubArrowRect;
            keyboardOpacityWindow.ShowAt(new Point(Left + bounds.Left + bounds.Width / 2, Top + bounds.Top));
        }

        /// <summary>
        /// 当前镜像窗体全屏状态变更
        /// </summary>
        private void OnFullscreenShowChanged()
        {
            // Propagates the mode to the child windows, closes the opacity popup, reconfigures the
            // button set and images for the mode, and relays them out. It then starts or stops the
            // auto-hide timers and repaints.
            if (whiteboardOperForm != null)
            {
                whiteboardOperForm.Fullscreened = FullscreenShow;
            }

            if (keyboardOpacityWindow != null)
            {
                keyboardOpacityWindow.Close();
            }

            if (buttons != null)
            {
                bool state;
                if (FullscreenShow)
                {
                    if (ContentForm is AppleMirrorContentForm)
                    {
                        CloseAppleReverseTip();
                    }

                    // Fullscreen hides the account, help and options buttons and shows open-folder
                    // and rotate.
                    buttons[ButtonIndexAccount].Hided = buttons[ButtonIndexHelp].Hided = buttons[ButtonIndexOptions].Hided = true;
                    buttons[ButtonIndexOpenFolder].Hided = false;
                    buttons[ButtonIndexRotate].Hided = false; //全屏时显示旋转按钮
                    // `!= true` also covers a null ContentForm: light-off and keyboard stay hidden
                    // unless reverse control is connected on a content form that is not an
                    // AppleMirrorContentForm.
                    buttons[ButtonIndexLightOff].Hided = ContentForm?.ReverseControlConnected != true || (ContentForm is AppleMirrorContentForm);
                    buttons[ButtonIndexKeyboard].Hided = ContentForm?.ReverseControlConnected != true || (ContentForm is AppleMirrorContentForm);
                    // The three phone navigation buttons appear only when HasThreeButton is set.
                    buttons[ButtonIndexHome].Hided = buttons[ButtonIndexBack].Hided = buttons[ButtonIndexRecent].Hided = !HasThreeButton;

                    buttons[ButtonIndexFullscreen].SetImages(
                        ResMgr.Table.ToolBtnOriginScreenNormal,
                        ResMgr.Table.ToolBtnOriginScreenHover,
                        ResMgr.Table.ToolBtnOriginScreenDown,
                        ResMgr.Table.ToolBtnOriginScreenDisabled);
                    buttons[ButtonIndexScreenshot].ImageNormal = ResMgr.Table.ToolBtnScreenshotFullscreenedNormal;
                    buttons[ButtonIndexRecord].ImageNormal = ResMgr.Table.ToolBtnRecordFullscreenedNormal;
                    buttons[ButtonIndexRecord].ImageDisabled = ResMgr.Table.ToolBtnRecordFullscreenedDisabled;
                    buttons[ButtonIndexFullscreen].ToolTipText = LangEx.Get("Restore");
                    buttons[ButtonIndexWhiteBoard].ImageNormal = ResMgr.Table.ToolBtnWhiteBoardFullscreenedNormal;
                    buttons[ButtonIndexWhiteBoard].ImageDisabled = ResMgr.Table.ToolBtnWhiteBoardFullscreenedDisabled;
                    buttons[ButtonIndexKeyboard].ImageNormal = ResMgr.Table.ToolBtnKeyboardFullscreenedNormal;
                    buttons[ButtonIndexLightOff].ImageNormal = ResMgr.Table.ToolBtnFullScreenOff;
                    // The navigation buttons are disabled under the same condition that hides the
                    // keyboard button.
                    buttons[ButtonIndexBack].Disabled = state = ContentForm?.ReverseControlConnected != true || (ContentForm is AppleMirrorContentForm);
                    buttons[ButtonIndexHome].Disabled = state;
                    buttons[ButtonIndexRecent].Disabled = state;
                }
                else
                {
                    // Leaving fullscreen restores the start-up visibility of the account button
                    // and re-hides open-folder, rotate and the navigation buttons.
                    buttons[ButtonIndexAccount].Hided = Program.StartedByUnlimited;
                    buttons[ButtonIndexHelp].Hided = buttons[ButtonIndexOptions].Hided = false;
                    buttons[ButtonIndexLightOff].Hided = ContentForm?.ReverseControlConnected != true || (ContentForm is AppleMirrorContentForm);
                    buttons[ButtonIndexKeyboard].Hided = ContentForm?.ReverseControlConnected != true || (ContentForm is AppleMirrorContentForm);
                    buttons[ButtonIndexOpenFolder].Hided = true;
                    buttons[ButtonIndexRotate].Hided = true;
                    buttons[ButtonIndexHome].Hided = buttons[ButtonIndexBack].Hided = buttons[ButtonIndexRecent].Hided = true;

                    buttons[ButtonIndexFullscreen].SetImages(
                        ResMgr.Table.ToolBtnFullScreenNormal,
                        ResMgr.Table.ToolBtnFullScreenHover,
                        ResMgr.Table.ToolBtnFullScreenDown,
                        ResMgr.Table.ToolBtnFullScreenDisabled);
                    buttons[ButtonIndexScreenshot].ImageNormal = ResMgr.Table.ToolBtnScreenshotNormal;
                    buttons[ButtonIndexRecord].ImageNormal = ResMgr.Table.ToolBtnRecordNormal;
                    buttons[ButtonIndexRecord].ImageDisabled = ResMgr.Table.ToolBtnRecordDisabled;
                    buttons[ButtonIndexFullscreen].ToolTipText = LangEx.Get("FullScreen");
                    buttons[ButtonIndexWhiteBoard].ImageNormal = ResMgr.Table.ToolBtnWhiteBoardNormal;
                    buttons[ButtonIndexWhiteBoard].ImageDisabled = ResMgr.Table.ToolBtnWhiteBoardDisabled;
                    buttons[ButtonIndexKeyboard].ImageNormal = ResMgr.Table.ToolBtnKeyboardNormal;
                    buttons[ButtonIndexLightOff].ImageNormal = ResMgr.Table.ToolBtnScreenOff;
                }

                // Must follow the Hided changes above, because layout reads them to assign Bounds.
                UpdateLayout();
            }

            if (FullscreenShow)
            {
                autoHideTimer.Start();
                mousePosTimer.Start();
            }
            else
            {
                autoHideTimer.Stop();
                mousePosTimer.Stop();
                // Outside fullscreen the hover flag is simply reset. Its change handler returns
                // early because FullscreenShow is already false.
                MouseHoverAutoShowRegion = false;
            }

            UpdateWindowShow();
        }

        /// <summary>
        ///  竖着时横着
        /// </summary>
        private void OnIsLandscapeChanged()
        {
            // A collapsed state does not carry over to the new orientation, so the gripper is
            // placed as for an open bar.
            closed = false;
            if (whiteboardOperForm != null)
            {
                whiteboardOperForm.IsLandscape = isLandscape;
            }

            if (keyboardOpacityWindow != null)
            {
                keyboardOpacityWindow.Close();
            }

            UpdateLayout();
        }

        /// <summary>
        /// 鼠标悬停在自动显示区域
        /// </summary>
        private void OnMouseHoverAutoShowRegionChanged()
        {
            // Only acts in fullscreen with no slide running and auto-show enabled. Entering the
            // region starts an opening slide, which stops on its first tick if the bar is already
            // full width. Leaving restarts the 3000 ms auto-hide countdown.
            if (FullscreenShow && !opening && !closing)
            {
                //自动隐藏相关
                if (!AutoShowDisabled)
                {
                    if (MouseHoverAutoShowRegion)
                    {
                        opening = true;
                        timer.Start();
                    }
                    else
                    {
                        autoHideTimer.Start();
                    }
                }
            }
        }

        /// <summary>
        /// A non-topmost toolbar is raised when the pointer enters, unless the keyboard opacity
        /// window is showing.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (TopMost == false)
            {
                if (keyboardOpacityWindow?.IsVisible != true)
                {
                    BringToFront();
                }
            }
        }

        /// <summary>
        /// Ignored during a slide. The form is raised on every move except over an enabled, visible
        /// sub-arrow, which finds the first such arrow under the pointer.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (closing || opening)
            {
                return;
            }

            int arrowHoverBtnID = -1;
            for (int i = 0; i < buttons.Length; i++)
            {
                ButtonData btn = buttons[i];
                if (!btn.Disabled && !btn.Hided && btn.HasSubArrow)
                {
                    if (btn.SubArrowRect.Contains(e.X, e.Y))
                    {
                        arrowHoverBtnID = btn.ID;
                        break;
                    }
                }
            }

            CheckMouseHover(e.Location, false);
            if (arrowHoverBtnID == -1)
            {
                BringToFront();
            }
        }

        /// <summary>
        /// knownFalse clears every hover and arrow state without hit testing.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            CheckMouseHover(new Point(), true);
        }

        /// <summary>
        /// The gripper is checked first and is disabled while the whiteboard is selected. When it
        /// is pressed, no button is. Otherwise only the first enabled button under the pointer
        /// becomes Down.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (closing || opening)
            {
                return;
            }

            bool hasHover = false;
            bool changed = false;
            bool oldState = mouseDownGripper;
            bool newState = (GripperRect.Contains(e.X, e.Y) && !buttons[ButtonIndexWhiteBoard].Selected);
            if (newState != oldState)
            {
                mouseDownGripper = newState;
                changed = true;
            }

            if (mouseDownGripper)
            {
                hasHover = true;
            }

            for (int i = 0; i < buttons.Length; i++)
            {
                ButtonData btn = buttons[i];
                Rectangle btnBounds = btn.Bounds;
                oldState = btn.Down;
                newState = (hasHover == false && btn.Disabled == false && btnBounds.Contains(e.X, e.Y));
                if (newState)
                {
                    hasHover = true;
                }

                if (newState != oldState)
                {
                    btn.Down = newState;
                    changed = true;
                }
            }

            if (changed)
            {
                UpdateWindowShow();
            }
        }

        /// <summary>
        /// Every pressed flag is cleared, wherever the pointer is released, and a repaint happens
        /// only if something was pressed.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (closing || opening)
            {
                return;
            }

            bool changed = false;
            if (mouseDownGripper)
            {
                mouseDownGripper = false;
                changed = true;
            }

            for (int i = 0; i < buttons.Length; i++)
            {
                ButtonData btn = buttons[i];
                if (btn.Down)
                {
                    btn.Down = false;
                    changed = true;
                }
            }

            if (changed)
            {
                UpdateWindowShow();
            }
        }

        /// <summary>
        /// The gripper takes the click unless the whiteboard is selected. Otherwise the first
        /// enabled, visible button whose body or sub-arrow contains the point is chosen. Any click
        /// other than on the keyboard arrow closes the opacity window.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (closing || opening)
            {
                return;
            }

            if (GripperRect.Contains(e.X, e.Y) && !buttons[ButtonIndexWhiteBoard].Selected)
            {
                OnGripperClick();
            }
            else
            {
                int clickedBtnID = -1;
                int arrowClickedBtnID = -1;
                for (int i = 0; i < buttons.Length; i++)
                {
                    ButtonData btn = buttons[i];
                    if (!btn.Disabled && !btn.Hided)
                    {
                        if (btn.Bounds.Contains(e.X, e.Y))
                        {
                            clickedBtnID = btn.ID;
                            break;
                        }
                        else if (btn.HasSubArrow)
                        {
                            if (btn.SubArrowRect.Contains(e.X, e.Y))
                            {
                                arrowClickedBtnID = btn.ID;
                                break;
                            }
                        }
                    }
                }

                if (arrowClickedBtnID != ButtonIndexKeyboard)
                {
                    if (keyboardOpacityWindow != null)
                    {
                        keyboardOpacityWindow.Close();
                    }
                }

                if (clickedBtnID >= 0 || arrowClickedBtnID >= 0)
                {
                    // The captured IDs are dispatched through SafeBeginInvokeCallback. Afterwards
                    // hover is rechecked at the live pointer position, because the handler can
                    // change button visibility or layout.
                    this.SafeBeginInvokeCallback(() =>
                    {
                        if (clickedBtnID >= 0)
                        {
                            OnButtonClick(clickedBtnID);
                        }
                        else if (arrowClickedBtnID >= 0)
                        {
                            OnButtonSubArrowClick(arrowClickedBtnID);
                        }

                        //抛给UI线程处理，必要时再检测鼠标位置来刷新hover状态
                        CheckMouseHover(PointToClient(Control.MousePosition), false);
                    });
                }
            }
        }

        /// <summary>
        /// Escape leaves fullscreen on an owning MirrorForm that is fullscreened. Every other key
        /// returns false without calling base.ProcessCmdKey.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool result = false;
            if (keyData == Keys.Escape)
            {
                MirrorForm mirrorForm = Owner as MirrorForm;
                if (mirrorForm != null && mirrorForm.Fullscreened)
                {
                    mirrorForm.Fullscreened = false;
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 按钮按下事件处理函数
        /// </summary>
        /// <param name="btnID"></param>
        private void OnButtonClick(int btnID)
        {
            // Indexes buttons by ID, relying on the ID-equals-position order. Selectable buttons
            // toggle and raise ToolButtonSelected; all other buttons raise ToolButtonClick.
            var btn = this.buttons[btnID];
            if (btn.Selectable)
            {
                // Selecting without authorization leaves the button unselected and raises
                // ToolButtonClick instead. Deselecting is not checked.
                if (btnID == ButtonIndexWhiteBoard)//白板
                {
                    //授权提示
                    if (!RegisterMgr.CheckOperAuthoried(AuthoriedOper.WhiteBoard) && !btn.Selected)
                    {
                        ToolButtonClick(this, btnID);
                        return;
                    }
                }

                btn.Selected = !btn.Selected;
                OnButtonSelected(btnID);
                ToolButtonSelected(this, btnID, btn.Selected);
            }
            else
            {
                ToolButtonClick(this, btnID);
            }
        }

        /// <summary>
        /// Only the keyboard arrow reacts, toggling the opacity window between closed and shown.
        /// </summary>
        private void OnButtonSubArrowClick(int btnID)
        {
            if (btnID == ButtonIndexKeyboard)
            {
                if (keyboardOpacityWindow?.IsVisible == true)
                {
                    keyboardOpacityWindow.Close();
                }
                else
                {
                    ShowKeyboardOpacity();
                }
            }
        }

        /// <summary>
        /// 按钮选中状态发生更改
        /// </summary>
        /// <param name="btnID"></param>
        private void OnButtonSelected(int btnID)
        {
            // The operation form is positioned before Show, because its VisibleChanged triggers a
            // relayout. A selected keyboard button loses its sub-arrow until it is deselected.
            if (btnID == ButtonIndexWhiteBoard)
            {
                if (buttons[btnID].Selected)
                {
                    UpdateWhiteBoardOperLocation();
                    if (whiteboardOperForm != null)
                    {
                        whiteboardOperForm.Show();
                    }
                }
                else
                {
                    if (whiteboardOperForm != null)
                    {
                        whiteboardOperForm.Hide();
                    }
                }
            }
            else if (btnID == ButtonIndexKeyboard)
            {
                if (buttons[btnID].Selected)
                {
                    buttons[btnID].HasSubArrow = false;
                }
                else
                {
                    buttons[btnID].HasSubArrow = true;
                }
            }

            UpdateWindowShow();
        }

        /// <summary>
        /// Sets hover on at most one target: the gripper first, then the first matching button,
        /// then the first sub-arrow found after no earlier button matched. The tooltip is cleared
        /// only when something changed and nothing, or the gripper, is hovered.
        /// </summary>
        private void CheckMouseHover(Point mouseLocation, bool knownFalse)
        {
            bool hasHover = false;
            bool changed = false;
            bool oldState = this.mouseHoverGripper;
            bool newState = (knownFalse == false && this.GripperRect.Contains(mouseLocation) && !buttons[ButtonIndexWhiteBoard].Selected);
            if (newState != oldState)
            {
                this.mouseHoverGripper = newState;
                changed = true;
            }

            if (this.mouseHoverGripper)
            {
                hasHover = true;
            }

            for (int i = 0; i < this.buttons.Length; i++)
            {
                var btn = this.buttons[i];
                Rectangle btnBounds = btn.Bounds;

                oldState = btn.Hover;
                newState = (hasHover == false && knownFalse == false && btn.Disabled == false && btn.Hided == false && btnBounds.Contains(mouseLocation));
                if (newState)
                {
                    hasHover = true;
                    // The tooltip text is set on every call while a button is hovered, not only
                    // when hover begins.
                    toolTip.SetToolTip(this, btn.ToolTipText);
                }

                if (newState != oldState)
                {
                    btn.Hover = newState;
                    changed = true;
                }

                // Arrow hover is evaluated only for buttons that are not hovered themselves and
                // only while nothing earlier has claimed the hover.
                if (!newState && knownFalse == false && hasHover == false && btn.Disabled == false && btn.Hided == false && btn.HasSubArrow)
                {
                    ButtonData.SubArrowState oldArrowState = btn.ArrowState;
                    ButtonData.SubArrowState newArrowState = (btn.SubArrowRect.Contains(mouseLocation) ? ButtonData.SubArrowState.Hover : ButtonData.SubArrowState.Normal);
                    if (newArrowState == ButtonData.SubArrowState.Hover)
                    {
                        hasHover = true;
                    }

                    if (newArrowState != oldArrowState)
                    {
                        btn.ArrowState = newArrowState;
                        changed = true;
                    }
                }
            }

            if (changed)
            {
                UpdateWindowShow();
                if (!hasHover || this.mouseHoverGripper)
                {
                    toolTip.SetToolTip(this, string.Empty);
                }
            }
        }

        /// <summary>
        /// 定时检查鼠标是否处于自动显示区域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mousePosTimer_Tick(object sender, EventArgs e)
        {
            // The region is one default width wide, starting half a default width left of the
            // form's right edge, over the form's full height. For Right 1920, width 81 and Top 0:
            // X from 1879 to 1960.
            if (FullscreenShow)
            {
                Rectangle region = new Rectangle(Right - DefaultToolBarSize.Width / 2, Top, DefaultToolBarSize.Width, Height);
                MouseHoverAutoShowRegion = region.Contains(MousePosition);
            }
        }

        /// <summary>
        /// 一定时间之后自动隐藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void autoHideTimer_Tick(object sender, EventArgs e)
        {
            // Fires every 3000 ms in fullscreen. If the pointer is outside the form, the timer
            // stops and a closing slide starts; otherwise it checks again on the next tick.
            if (FullscreenShow && !closing && !opening)
            {
                if (!Bounds.Contains(MousePosition))
                {
                    autoHideTimer.Stop();
                    closing = true;
                    timer.Start();
                }
            }
        }

        /// <summary>
        /// 动画定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Fullscreen and portrait slide along the width; landscape slides along the height.
            if (FullscreenShow || !IsLandscape)
            {
                AnimateWidth();
            }
            else
            {
                AnimateHeight();
            }

            UpdateWindowShow();
        }

        /// <summary>
        /// 动态调整宽度
        /// </summary>
        private void AnimateWidth()
        {
            // Each 50 ms tick moves the width 20 scaled px. Closing from 81 goes 61, 41, 21, then
            // clamps 1 up to 20 and sets closed. In fullscreen Left is recomputed so the right
            // edge stays on the screen-bounds value.
            int right = ScreenHelper.GetControlInsideScreenBounds(this, false).Right;
            int step = DpiHelper.GetScaledValue(20, ScaleXY.X);
            if (closing)
            {
                int toWidth = Width - step;
                if (toWidth <= minWidthPortrait)
                {
                    toWidth = minWidthPortrait;
                    timer.Stop();
                    closing = false;
                    closed = true;
                }
                else
                {
                    closed = false;
                }
                Width = toWidth;
                if (FullscreenShow)
                {
                    Left = right - toWidth;
                }
            }
            else if (opening)
            {
                // Opening clears closed at once and stops at the default width: 20, 40, 60, 80,
                // then 100 is clamped to 81.
                closed = false;
                int toWidth = Width + step;
                if (toWidth >= DefaultToolBarSize.Width)
                {
                    toWidth = DefaultToolBarSize.Width;
                    timer.Stop();
                    opening = false;
                }
                Width = toWidth;
                if (FullscreenShow)
                {
                    Left = right - toWidth;
                }
            }
        }

        /// <summary>
        /// 动态调整高度
        /// </summary>
        private void AnimateHeight()
        {
            // The bottom edge is read before resizing and restored at the end, so the bar grows
            // and shrinks upward from it. From 84: 64, 44, 24, then 4 is clamped to the lower
            // bound of 20.
            int bottom = Bottom;
            int step = DpiHelper.GetScaledValue(20, ScaleXY.X);
            if (closing)
            {
                int toHeight = Height - step;
                if (toHeight <= minWidthPortrait)
                {
                    toHeight = minWidthPortrait;
                    timer.Stop();
                    closing = false;
                    closed = true;
                }
                else
                {
                    closed = false;
                }
                Height = toHeight;
            }
            else if (opening)
            {
                closed = false;

                int toHeight = Height + step;
                if (toHeight >= DefaultToolBarSize.Height)
                {
                    toHeight = DefaultToolBarSize.Height;
                    timer.Stop();
                    opening = false;
                }
                Height = toHeight;
            }
            Top = bottom - Height;
        }

        /// <summary>
        /// The buffer is cleared to transparent, then the background, gripper and buttons are drawn
        /// in that order. In portrait a narrowed window shifts drawing left, so the gripper side
        /// stays visible. For width 40 and default 84, left = -44; for width 20, left = -64 and the
        /// background is skipped.
        /// </summary>
        protected override void DrawOnBitmapBuffer(Bitmap bitmap)
        {
            base.DrawOnBitmapBuffer(bitmap);

            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.Transparent);
                if (FullscreenShow)
                {
                    DrawBackgroundPortrait(graphics);
                }
                else
                {
                    if (IsLandscape)
                    {
                        // The background is drawn only while some of the strip is still showing.
                        // At height 20, 20 - 84 = -64 is not greater than -64, so it is skipped.
                        if (Height - DefaultToolBarSize.Height > -MainBarWH)
                        {
                            //至少1个像素
                            DrawBackgroundLandscape(graphics);
                        }
                    }
                    else
                    {
                        int left = this.Width - DefaultToolBarSize.Width;
                        if (left < 0)
                        {
                            graphics.TranslateTransform(left, 0);
                        }

                        if (left > -MainBarWH)
                        {
                            //至少1个像素
                            DrawBackgroundPortrait(graphics);
                        }
                    }
                }

                DrawGripper(graphics);
                DrawButtons(graphics);
            }
        }

        /// <summary>
        /// The image is stretched in three slices so its ends are not squeezed sideways. The left
        /// and right 116 px keep their width and stretch only vertically; the middle fills the
        /// rest. For width 406 that middle is 406 - 232 = 174 px.
        /// </summary>
        private void DrawBackgroundLandscape(Graphics graphics)
        {
            Image src = ResMgr.Table.ToolbarBackLandscape;
            int isw = src.Width;
            int ish = src.Height;

            int dw = this.Width;
            int dh = this.Height;

            int b = DpiHelper.GetScaledValue(116, ScaleXY.Y);
            int top = 0;
            graphics.DrawImage(src, new Rectangle(0, top, b, dh), new Rectangle(0, 0, b, ish), GraphicsUnit.Pixel);
            graphics.DrawImage(src, new Rectangle(b, top, dw - b * 2, dh), new Rectangle(b, 0, isw - b * 2, ish), GraphicsUnit.Pixel);
            graphics.DrawImage(src, new Rectangle(dw - b, top, b, dh), new Rectangle(isw - b, 0, b, ish), GraphicsUnit.Pixel);

            // A vertical separator line at x = buttonSeperatorXY, from just below the gripper to
            // 10 px above the bottom. The guard compares the x value against Height.
            if (buttonSeperatorXY > 0 && buttonSeperatorXY < this.Height)
            {
                int gap = DpiHelper.GetScaledValue(10, ScaleXY.X);
                graphics.DrawLine(MirrorToolbarForm.buttonSeperatorPen, buttonSeperatorXY, gap + GripperSize.Height, buttonSeperatorXY, Height - gap);
            }
        }

        /// <summary>
        /// Vertical three-slice: the top and bottom slices keep a 124-scaled height, and the middle
        /// stretches. The source slice is 248 px when DpiHelper.Scaled, else 124. For height 406
        /// unscaled: top 0..124, middle 124..282, bottom 282..406. In fullscreen drawing starts
        /// right of the gripper.
        /// </summary>
        private void DrawBackgroundPortrait(Graphics graphics)
        {
            Image src = FullscreenShow ? ResMgr.Table.ToolbarBackFullscreened : ResMgr.Table.ToolbarBackPortrait;
            int srcW = src.Width;
            int srcH = src.Height;

            int dw = this.Width;
            int dh = this.Height;

            int b = DpiHelper.GetScaledValue(124, ScaleXY.Y);
            int oneB = DpiHelper.Scaled ? 248 : 124;
            int left = FullscreenShow ? this.GripperSize.Width : 0;
            graphics.DrawImage(src, new Rectangle(left, 0, dw, b), new Rectangle(0, 0, srcW, oneB), GraphicsUnit.Pixel);
            graphics.DrawImage(src, new Rectangle(left, b, dw, dh - b * 2), new Rectangle(0, oneB, srcW, srcH - oneB * 2), GraphicsUnit.Pixel);
            graphics.DrawImage(src, new Rectangle(left, dh - b, dw, b), new Rectangle(0, srcH - oneB, srcW, oneB), GraphicsUnit.Pixel);

            if (buttonSeperatorXY > 0 && buttonSeperatorXY < this.Height)
            {
                int gap = DpiHelper.GetScaledValue(10, ScaleXY.X);
                // The horizontal separator leaves a 10 px gap at each end and stays clear of the
                // gripper, which is on the left in fullscreen and on the right in portrait.
                graphics.DrawLine(MirrorToolbarForm.buttonSeperatorPen, FullscreenShow ? this.GripperSize.Width + gap : gap, buttonSeperatorXY,
                                  FullscreenShow ? this.Width - gap : this.Width - gap - GripperSize.Width, buttonSeperatorXY);
            }
        }

        /// <summary>
        /// Buttons are drawn in array order, so a later button's crown, caption or mark can overlap
        /// an earlier one.
        /// </summary>
        private void DrawButtons(Graphics graphics)
        {
            for (int i = 0; i < this.buttons.Length; i++)
            {
                ButtonData btn = buttons[i];
                if (btn.Hided)
                {
                    continue;
                }

                btn.Draw(graphics);
            }
        }

        /// <summary>
        /// In landscape the gripper image is passed to ImageHelper.DrawImageRotated with -90.
        /// Otherwise it is drawn upright, shifted by MainBarWH when collapsed outside fullscreen.
        /// </summary>
        private void DrawGripper(Graphics graphics)
        {
            Image gripperImage = GetGripperImage();
            if (gripperImage != null)
            {
                var bounds = this.GripperRect;
                if (FullscreenShow || !IsLandscape)
                {
                    if (closed && !FullscreenShow)
                    {
                        bounds.X = bounds.X + MainBarWH;
                    }
                    graphics.DrawImage(gripperImage, bounds);
                }
                else
                {
                    ImageHelper.DrawImageRotated(graphics, gripperImage, bounds, -90);
                }
            }
        }

        /// <summary>
        /// Show-toolbar images appear while opening or while the bar is smaller than its default
        /// along the slide axis; hide-toolbar images appear when fully open. Within each set,
        /// pressed wins over hover, which wins over normal.
        /// </summary>
        private Image GetGripperImage()
        {
            if (FullscreenShow)
            {
                if (opening || this.Width < this.DefaultToolBarSize.Width)
                {
                    if (!this.mouseDownGripper)
                    {
                        if (!this.mouseHoverGripper)
                        {
                            return ResMgr.Table.ShowToolbarFullscreenedNormal;
                        }
                        else
                        {
                            return ResMgr.Table.ShowToolbarFullscreenedHover;
                        }
                    }
                    else
                    {
                        return ResMgr.Table.ShowToolbarFullscreenedDown;
                    }
                }
                else
                {
                    if (!this.mouseDownGripper)
                    {
                        if (!this.mouseHoverGripper)
                        {
                            return ResMgr.Table.HideToolbarFullscreenedNormal;
                        }
                        else
                        {
                            return ResMgr.Table.HideToolbarFullscreenedHover;
                        }
                    }
                    else
                    {
                        return ResMgr.Table.HideToolbarFullscreenedDown;
                    }
                }
            }
            else
            {
                if (opening || (this.IsLandscape && this.Height < this.DefaultToolBarSize.Height)
                    || (!this.IsLandscape && this.Width < this.DefaultToolBarSize.Width))
                {
                    if (!this.mouseDownGripper)
                    {
                        if (!this.mouseHoverGripper)
                        {
                            return ResMgr.Table.ShowToolbarNormal;
                        }
                        else
                        {
                            return ResMgr.Table.ShowToolbarHover;
                        }
                    }
                    else
                    {
                        return ResMgr.Table.ShowToolbarDown;
                    }
                }
                else
                {
                    if (!this.mouseDownGripper)
                    {
                        if (!this.mouseHoverGripper)
                        {
                            return ResMgr.Table.HideToolbarNormal;
                        }
                        else
                        {
                            return ResMgr.Table.HideToolbarHover;
                        }
                    }
                    else
                    {
                        return ResMgr.Table.HideToolbarDown;
                    }
                }
            }
        }

        /// <summary>
        /// 手柄被点击
        /// </summary>
        private void OnGripperClick()
        {
            // Clearing hover and press first keeps the gripper from staying highlighted while it
            // slides. A full-size bar starts closing, a bar at or below its minimum starts
            // opening, and any size between the two starts nothing.
            mouseDownGripper = false;
            mouseHoverGripper = false;
            if (FullscreenShow || !IsLandscape)
            {
                if (Width >= DefaultToolBarSize.Width)
                {
                    this.closing = true;
                    this.timer.Start();
                }
                else if (Width <= minWidthPortrait)
                {
                    this.opening = true;
                    this.timer.Start();
                }
            }
            else
            {
                if (Height >= DefaultToolBarSize.Height)
                {
                    this.closing = true;
                    this.timer.Start();
                }
                else if (Height <= minHeightLandscape)
                {
                    this.opening = true;
                    this.timer.Start();
                }
            }
        }

        /// <summary>
        /// 语言改变
        /// </summary>
        private void OnLanguageChanged()
        {
            // Fills every button tooltip from LangEx. The fullscreen tooltip depends on the
            // current mode, and the screenshot tip appends its hot key, e.g. "(F9)", when one is
            // set.
            if (buttons != null)
            {
                buttons[ButtonIndexAccount].ToolTipText = App.IsGing ? LangEx.Get("Register") : LangEx.Get("Account");
                buttons[ButtonIndexFullscreen].ToolTipText = FullscreenShow ? LangEx.Get("Restore") : LangEx.Get("FullScreen");
                buttons[ButtonIndexReverse].ToolTipText = LangEx.Get("ReverseControl");
                buttons[ButtonIndexEdit].ToolTipText = LangEx.Get("Edit");
                buttons[ButtonIndexWhiteBoard].ToolTipText = LangEx.Get("WhiteBoard");
                buttons[ButtonIndexGift].ToolTipText = LangEx.Get("Tools");
                buttons[ButtonIndexKeyboard].ToolTipText = LangEx.Get("Keyboard");
                buttons[ButtonIndexLightOff].ToolTipText = LangEx.Get("LightOff");
                buttons[ButtonIndexOptions].ToolTipText = LangEx.Get("Options");
                buttons[ButtonIndexOpenFolder].ToolTipText = LangEx.Get("OpenFolder");
                buttons[ButtonIndexHelp].ToolTipText = LangEx.Get("SmartCustomer");
                buttons[ButtonIndexBack].ToolTipText = LangEx.Get("PhoneBack");
                buttons[ButtonIndexHome].ToolTipText = LangEx.Get("PhoneHome");
                buttons[ButtonIndexRecent].ToolTipText = LangEx.Get("PhoneOverview");

                var hotKeyStr = HotkeyHelper.GetHotkeyStr(HotkeyAction.Screenshot);
                buttons[ButtonIndexScreenshot].ToolTipText = string.IsNullOrEmpty(hotKeyStr) ? LangEx.Get("Screenshot") : $"{LangEx.Get("Screenshot")} ({hotKeyStr})";
                UpdateRecButtonTip();
            }
        }

        /// <summary>
        /// Builds the record tooltip from Recorder.Recording and appends the recording hot key in
        /// parentheses when HotkeyHelper returns one.
        /// </summary>
        private void UpdateRecButtonTip()
        {
            var hotKeyStr = HotkeyHelper.GetHotkeyStr(HotkeyAction.Recording);
            var str = Recorder.Recording ? LangEx.Get("StopRecording") : LangEx.Get("StartRecording");

            buttons[ButtonIndexRecord].ToolTipText = string.IsNullOrEmpty(hotKeyStr) ? str : $"{str} ({hotKeyStr})";
        }

        /// <summary>
        /// 账户绑定的账户到期提醒
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPassportWillExpire(object sender, EventArgs e)
        {
            // Marshaled through SafeInvokeCallback. The account mark mirrors
            // Account.PassportExpired, and only a real change repaints and raises the content
            // form.
            this.SafeInvokeCallback(() =>
            {
                if (buttons[ButtonIndexAccount].ShowCornerMark != Account.PassportExpired)
                {
                    buttons[ButtonIndexAccount].ShowCornerMark = Account.PassportExpired;
                    UpdateWindowShow();
                    ContentForm?.BringToFront();
                }
            });
        }

        /// <summary>
        /// 账号消息通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAccountNewMessage(object sender, EventArgs e)
        {
            // The gift mark shows while Account.NewMessageCount is above zero. A count that stays
            // on the same side of zero changes nothing.
            this.SafeInvokeCallback(() =>
               {
                   if (buttons[ButtonIndexGift].ShowCornerMark != (Account.NewMessageCount > 0))
                   {
                       buttons[ButtonIndexGift].ShowCornerMark = Account.NewMessageCount > 0;
                       UpdateWindowShow();
                       ContentForm?.BringToFront();
                   }
               });
        }

        /// <summary>
        /// The avatar is read from Account.UserAvatar at paint time, so a repaint is all that is
        /// needed to show a new one.
        /// </summary>
        private void OnUserAvatarChanged(object sender, EventArgs e)
        {
            // The repaint and the bring-to-front are both queued to the UI thread.
            this.SafeBeginInvokeCallback(() =>
            {
                UpdateWindowShow();
                ContentForm?.BringToFront();
            });
        }

        /// <summary>
        /// The components container owns the tooltip and the three timers created in
        /// InitializeComponent, so disposing it stops and releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Slide animation timer (50 ms), run only while opening or closing is set.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        /// <summary>
        /// Fullscreen idle timer (3000 ms). It is started on entering fullscreen and when the
        /// pointer leaves the auto-show region.
        /// </summary>
        private System.Windows.Forms.Timer autoHideTimer;
        /// <summary>
        /// Fullscreen pointer poll (50 ms). It feeds MouseHoverAutoShowRegion.
        /// </summary>
        private System.Windows.Forms.Timer mousePosTimer;

        /// <summary>
        /// Creates the timers stopped and wires their Tick handlers. The ClientSize set here is
        /// replaced by DefaultToolBarSize in OnLoad, and Text is cleared by the constructor.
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
            // MainToolbarForm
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
    }
}
