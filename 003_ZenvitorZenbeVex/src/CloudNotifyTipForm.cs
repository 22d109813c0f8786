/*
 * Draws a notification tip into a bitmap buffer: a shadowed rounded panel with a header, a "cloud
 * screen" title, a remaining-time countdown and three image buttons. Hover flags and the slide
 * step are wrapped in properties that redraw through UpdateWindowShow only when their value
 * changes, so mouse and timer handlers just assign state. Mouse moves work out hover from the
 * button rectangles, and clicks then act on those flags: either close button raises CloseClick,
 * and the side button slides the panel out over ten 25 ms ticks or snaps it back. While visible, a
 * one-second timer counts down from Account.Durations and, on reaching zero, reports, raises
 * CloseClick and NotifyBuyHandle.
 */
using Zenvitor.ZenbeVex.Mirror.CloudLib;
using Zenvitor.Utils.ScreenRecorder.Imaging;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public partial class CloudNotifyTipForm : DirectDrawForm
    {
        private static readonly Brush headerBackBrush = new SolidBrush(Color.FromArgb(244, 251, 255));
        private static readonly Brush headerForeBrush = new SolidBrush(Color.FromArgb(51, 51, 51));

        private static readonly Brush contentForeBrush = new SolidBrush(Color.FromArgb(68, 68, 68));

        /// <summary>
        /// Before scaling the horizontal total is 32 and the vertical total is 20; the panel is the
        /// form minus these margins, leaving room for the shadow.
        /// </summary>
        private static readonly Padding contentMargin = DpiHelper.GetScaledPadding(22, 10, 10, 10);

        /// <summary>
        /// 头部高度
        /// </summary>
        private static int headerHeight = DpiHelper.GetScaledValue(30, ScaleXY.Y);

        /// <summary>
        /// Before scaling its width equals contentMargin.Left, so the side button fills the left
        /// margin strip beside the panel.
        /// </summary>
        private static readonly Size mainButtonSize = DpiHelper.GetScaledSize(22, 28);

        /// <summary>
        /// 关闭按钮大小
        /// </summary>
        private static readonly Size closeButtonSize = DpiHelper.GetScaledSize(16, 16);
        /// <summary>
        /// Size of the icon button drawn in the panel's lower-right corner.
        /// </summary>
        private static readonly Size closeConnectBtnSize = DpiHelper.GetScaledSize(24, 24);

        /// <summary>
        /// Seconds left, reloaded from Account.Durations each time the form becomes visible and
        /// decremented by durationsTimer once per second.
        /// </summary>
        private int remainDuration;

        /// <summary>
        /// Built on the first draw from the size at that moment and reused by every later draw.
        /// </summary>
        private GraphicsPath mainBorder;

        #region 对界面重绘造成影响的属性

        private bool mouseHoverClose;

        /// <summary>
        /// Redraws only on an actual change, so repeated mouse moves over the same area do not
        /// redraw the window.
        /// </summary>
        private bool MouseHoverClose
        {
            get => mouseHoverClose;
            set
            {
                if (mouseHoverClose != value)
                {
                    mouseHoverClose = value;
                    UpdateWindowShow();
                }
            }
        }

        private bool mouseHoverConnClose;

        private bool MouseHoverConnClose
        {
            get => mouseHoverConnClose;
            set
            {
                if (mouseHoverConnClose != value)
                {
                    mouseHoverConnClose = value;
                    UpdateWindowShow();
                }
            }
        }

        private bool mouseHoverMain;

        private bool MouseHoverMain
        {
            get => mouseHoverMain;
            set
            {
                if (mouseHoverMain != value)
                {
                    mouseHoverMain = value;
                    UpdateWindowShow();
                }
            }
        }

        /// <summary>
        /// Slide progress from 0 (fully shown) to 10 (moved right by the whole panel width); each
        /// step is one tenth of Width minus the horizontal margins.
        /// </summary>
        private int animateDiff;

        private int AnimateDiff
        {
            get => animateDiff;
            set
            {
                if (animateDiff != value)
                {
                    animateDiff = value;
                    UpdateWindowShow();
                }
            }
        }

        #endregion

        /// <summary>
        /// 点击按钮时的回调
        /// </summary>
        public event Action<CloudNotifyTipForm> CloseClick = _ => { };

        /// <summary>
        /// 时长用完时的回调
        /// </summary>
        public event Action NotifyBuyHandle = () => { };
        public string ConnectedDevice { get; set; }

        public CloudNotifyTipForm()
        {
            InitializeComponent();

            // base.OnVisibleChanged raises this event, so the countdown is reset before the
            // exposure count below is added.
            VisibleChanged += (a, d) =>
            {
                if (Visible)
                {
                    remainDuration = Account.Durations;
                    durationsTimer.Start();
                }
                else
                {
                    durationsTimer.Stop();
                }
            };
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (Visible)
            {
                BehaviorData.AddCount("expose_statusBar", 1);
            }
        }

        #region 事件

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            var closeButtonRect = GetCloseButtonRect();
            MouseHoverClose = closeButtonRect.Contains(e.Location);

            closeButtonRect = GetCloseConnectRect();
            MouseHoverConnClose = closeButtonRect.Contains(e.Location);
            // The side button cannot be hovered while the header close button is.
            if (MouseHoverClose || AnimateDiff < 0 || AnimateDiff > 10)
            {
                MouseHoverMain = false;
            }
            else
            {
                var rect = GetMainButtonRect();
                // Shifts the hit area by the same offset the drawing uses, with integer division:
                // panel 343 wide at step 5 moves it 171 to the right.
                rect.X += (Width - contentMargin.Horizontal) * AnimateDiff / 10;
                MouseHoverMain = rect.Contains(e.Location);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            MouseHoverClose = MouseHoverConnClose = MouseHoverMain = false;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Returning here keeps a close click from also toggling the slide.
            if (MouseHoverClose || MouseHoverConnClose)
            {
                CloseClick(this);
                return;
            }

            if (MouseHoverMain)
            {
                // At 10 the panel snaps straight back with no animation; at 0 the slide-out
                // starts; during the slide, clicks are ignored.
                if (AnimateDiff == 10)
                {
                    AnimateDiff = 0;
                }
                else if (AnimateDiff == 0)
                {
                    AnimateHide();
                }
            }
        }

        #endregion

        /// <summary>
        /// Clearing to transparent lets the shadow and rounded corners show through; the float
        /// offset can differ from the hit-test offset by under a pixel (step 3 of 343 draws at
        /// 102.9, tests at 102).
        /// </summary>
        protected override void DrawOnBitmapBuffer(Bitmap bitmap)
        {
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.Transparent);

                if (AnimateDiff > 0)
                {
                    graphics.TranslateTransform((Width - contentMargin.Horizontal) * AnimateDiff / 10f, 0);
                }

                DrawBackground(graphics);

                DrawButtons(graphics);

                DrawContent(graphics);
            }
        }

        #region 绘制

        private void DrawBackground(Graphics graphics)
        {
            //绘制范围
            if (mainBorder == null)
            {
                mainBorder = RoundedRectangle.Create(contentMargin.Left, contentMargin.Top, Width - contentMargin.Horizontal - 1, Height - contentMargin.Vertical - 1);
            }

            // The shadow is drawn before clipping so it can fall outside the rounded border.
            PathShadow.DrawShadow(graphics, mainBorder, 10);

            Region oldClip = graphics.Clip;
            oldClip.Dispose();
            // The container scopes the clip to the fills, so EndContainer removes it before the
            // icon and title are drawn.
            GraphicsContainer container = graphics.BeginContainer();
            try
            {
                using (var region = new Region(mainBorder))
                {
                    graphics.SetClip(region, CombineMode.Replace);

                    graphics.FillRectangle(Brushes.White, contentMargin.Left, contentMargin.Top, Width - contentMargin.Horizontal, Height - contentMargin.Vertical);
                    // Drawn after the white body so the top headerHeight band gets the header
                    // colour.
                    graphics.FillRectangle(headerBackBrush, contentMargin.Left, contentMargin.Top, Width - contentMargin.Horizontal, headerHeight);
                }
            }
            finally
            {
                graphics.EndContainer(container);
            }

            //绘制头部
            Size iconSize = DpiHelper.GetScaledSize(22, 22);
            // Centres the icon in the header: before scaling (30 - 22) / 2 puts it 4 px below the
            // panel top.
            graphics.DrawImage(ResMgr.Table.RectPopupIcon, contentMargin.Left + DpiHelper.GetScaledValue(6, ScaleXY.X), contentMargin.Top + (headerHeight - iconSize.Height) / 2, iconSize.Width, iconSize.Height);

            // The title starts 12 px right of the icon; its width is the whole form, so
            // left-aligned text is bounded only by the form edge.
            var rect = new Rectangle(iconSize.Width + contentMargin.Left + DpiHelper.GetScaledValue(12, ScaleXY.X), contentMargin.Top, Width, headerHeight);
            graphics.DrawString(App.Name, Fonts.Font14Bold, headerForeBrush, rect, StrFormat.VCenteredHLeft);
        }

        private void DrawButtons(Graphics graphics)
        {
            // The side button shows the hide image until the slide reaches 10, then the show
            // image.
            graphics.DrawImage(MouseHoverClose ? ResMgr.Table.RemoteConnecterCloseHover : ResMgr.Table.RemoteConnecterCloseNormal, GetCloseButtonRect());
            if (animateDiff < 10)
            {
                graphics.DrawImage(MouseHoverMain ? ResMgr.Table.RemoteConnecterHideHover : ResMgr.Table.RemoteConnecterHideNormal, GetMainButtonRect());
            }
            else
            {
                graphics.DrawImage(MouseHoverMain ? ResMgr.Table.RemoteConnecterShowHover : ResMgr.Table.RemoteConnecterShowNormal, GetMainButtonRect());
            }
        }

        private void DrawContent(Graphics graphics)
        {
            var title = LangEx.Get("CloudScreenMode");
            var timeDesc = LangEx.Get("ScreenDuration");
            // Formats the time as minutes and zero-padded seconds: 125 gives "2:05", 3600 gives
            // "60:00"; minutes are not padded or wrapped into hours.
            var second = remainDuration % 60 < 10 ? "0" + remainDuration % 60 : (remainDuration % 60).ToString();
            var time = remainDuration / 60 + ":" + second;
            var left = DpiHelper.GetScaledValue(35, ScaleXY.X);
            var top = DpiHelper.GetScaledValue(52, ScaleXY.Y);
            graphics.DrawString(title, Fonts.Font12Bold, contentForeBrush, left, top);

            top += DpiHelper.GetScaledValue(25, ScaleXY.Y);
            // A new brush on each draw, disposed once the time is drawn.
            Brush blueBrush = new SolidBrush(Color.FromArgb(13, 131, 250));
            // The label width places the blue time value directly after it on the same line.
            var timeDescSize = graphics.MeasureString(timeDesc, Fonts.Font12Bold).ToSize();
            graphics.DrawString(timeDesc, Fonts.Font12Bold, contentForeBrush, left, top);
            graphics.DrawString(time, Fonts.Font12, blueBrush, left + timeDescSize.Width, top);
            blueBrush.Dispose();

            var img = MouseHoverConnClose ? ResMgr.Table.ToolBtnLightOffHover : ResMgr.Table.ToolBtnLightOffNormal;
            graphics.DrawImage(img, GetCloseConnectRect());
        }

        #endregion 绘制

        #region 组件相关

        private Rectangle GetMainButtonRect()
        {
            // Sits at the form's left edge, vertically centred.
            return new Rectangle(0, (Height - mainButtonSize.Height) / 2, mainButtonSize.Width, mainButtonSize.Height);
        }

        private Rectangle GetCloseButtonRect()
        {
            // Right-aligned inside the panel with a 4 px gap and centred in the header band.
            return new Rectangle(Width - contentMargin.Right - closeButtonSize.Width - DpiHelper.GetScaledValue(4, ScaleXY.X), contentMargin.Top + (headerHeight - closeButtonSize.Height) / 2, closeButtonSize.Width, closeButtonSize.Height);
        }

        private Rectangle GetCloseConnectRect()
        {
            // Anchored from the form's bottom-right corner, 60 px left and 50 px up before
            // scaling.
            return new Rectangle(Width - DpiHelper.GetScaledValue(60, ScaleXY.X), Height - DpiHelper.GetScaledValue(50, ScaleXY.Y), closeConnectBtnSize.Width, closeConnectBtnSize.Height);
        }

        private void AnimateHide()
        {
            // Starts only from the fully shown state, so a slide in progress is not restarted.
            if (AnimateDiff == 0)
            {
                timer.Start();
            }
        }

        /// <summary>
        /// Each 25 ms tick advances one step and redraws via the AnimateDiff setter; ten ticks make
        /// about a 250 ms slide.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            AnimateDiff++;
            if (AnimateDiff >= 10)
            {
                timer.Stop();
            }
        }

        #endregion

        private void durationsTimer_Tick(object sender, EventArgs e)
        {
            // The designer sets this timer to 1000 ms, so each tick is one second.
            remainDuration--;
            if (remainDuration == 0)
            {
                durationsTimer.Stop();
                // Reports elapsed seconds as Account.Durations minus remainDuration; with
                // remainDuration at 0 this is the full Account.Durations value.
                Zenvitor.ZenbeVex.Mirror.CloudLib.CloudServiceMgr.WXStopNotice((Account.Durations - remainDuration).ToString());
                // CloseClick is raised before NotifyBuyHandle, so close handlers run first.
                CloseClick(this);
                NotifyBuyHandle?.Invoke();
            }
            else
            {
                // Redraws so the new time is shown.
                UpdateWindowShow();
            }
        }
    }
}
