/*
 * Paints a timed notice panel in two states. During a countdown it shows the remaining time and a
 * buy-membership button; after the countdown reaches zero it shows a message with close,
 * mirror-again and buy buttons. GetInstance hands out one lazily created form. InitDurations
 * starts a one-second timer, and timer_Tick counts down, switches state and raises
 * NotifyDisConnectHandle at zero. All drawing happens in DrawOnBitmapBuffer, and the button
 * rectangles that OnMouseMove and OnMouseClick hit-test are stored during that drawing. A side
 * button slides the panel right and back through AnimateDiff, which runs from 0 to 10 in 25 ms
 * steps.
 */
using Zenvitor.ZenbeVex.Controls;
using Zenvitor.Utils.ScreenRecorder.Imaging;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// 投屏结束提醒窗口
    /// </summary>
    public class NotVipMirrorTipForm : DirectDrawForm
    {
        #region 成员变量...
        /// <summary>
        /// Both events start with an empty handler, so raising them needs no subscriber.
        /// NotifyDisConnectHandle fires when the countdown ends; CloseMirrorTipHandle fires on the
        /// close and mirror-again buttons.
        /// </summary>
        public event Action NotifyDisConnectHandle = () => { };
        public event Action CloseMirrorTipHandle = () => { };

        private static readonly Brush headerBackBrush = new SolidBrush(Color.FromArgb(244, 251, 255));
        private static readonly Brush headerForeBrush = new SolidBrush(Color.FromArgb(51, 51, 51));
        private static readonly Brush contentForeBrush = new SolidBrush(Color.FromArgb(68, 68, 68));
        /// <summary>
        /// Inset of the rounded panel inside the window. The slide button is drawn at X 0, inside
        /// this left inset and outside the panel outline.
        /// </summary>
        private static readonly Padding contentMargin = DpiHelper.GetScaledPadding(22, 10, 10, 10);
        /// <summary>
        /// Scaled once, when the type is initialized.
        /// </summary>
        private static int headerHeight = DpiHelper.GetScaledValue(30, ScaleXY.Y);

        /// <summary>
        /// 悬浮按钮大小
        /// </summary>
        private static readonly Size mainButtonSize = DpiHelper.GetScaledSize(22, 28);
        private static readonly Size closeButtonSize = DpiHelper.GetScaledSize(16, 16);
        private static readonly Size closeConnectBtnSize = DpiHelper.GetScaledSize(24, 24);
        /// <summary>
        /// Created on first GetInstance access and kept; nothing in this class resets it.
        /// </summary>
        private static NotVipMirrorTipForm instance = null;
        /// <summary>
        /// Panel outline, built on the first paint from the size at that time and reused on every
        /// later paint.
        /// </summary>
        private GraphicsPath mainBorder;
        /// <summary>
        /// False while counting down, true once the countdown has reached zero. It selects which
        /// content, buttons and hover flags are active.
        /// </summary>
        private bool showMirrorComplated;

        /// <summary>
        /// These rectangles are written by DrawContent on every paint and read by the mouse
        /// handlers, so hit testing follows the last drawn layout.
        /// </summary>
        private Rectangle RectLinkVip; //连接会员按钮
        private Rectangle RectAgainMirror; //再次投屏
        private Rectangle RectBuyMirror; //购买会员按钮

        /// <summary>
        /// Each type passed to InitDurations, stored once.
        /// </summary>
        public List<MirrorTipType> TipFrmList = new List<MirrorTipType>();
        /// <summary>
        /// 剩余时长（秒）
        /// </summary>
        private int durations;

        /// <summary>
        /// Slide position from 0 (fully shown) to 10 (slid right); each step moves the drawing by a
        /// tenth of the panel width. The setter repaints only when the value changes.
        /// </summary>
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
        int animateDiff;

        /// <summary>
        /// Repaints only on change, so repeated mouse moves over the same spot do not redraw
        /// through this setter.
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
        bool mouseHoverClose;
        /// <summary>
        /// Unlike MouseHoverClose, these three setters store the value without repainting;
        /// OnMouseMove and OnMouseLeave call UpdateWindowShow after setting them.
        /// </summary>
        public bool MouseHoverLinkVIP
        {
            get => mouseHoverLinkVIP;
            set => mouseHoverLinkVIP = (mouseHoverLinkVIP != value) ? value : mouseHoverLinkVIP;
        }
        bool mouseHoverLinkVIP;
        public bool MouseHoverAgainMirror
        {
            get => mouseHoverAgainMirror; set => mouseHoverAgainMirror = mouseHoverAgainMirror != value ? value : mouseHoverAgainMirror;
        }
        bool mouseHoverAgainMirror;
        public bool MouseHoverBuyMirror
        {
            get => mouseHoverBuyMirror; set => mouseHoverBuyMirror = (mouseHoverBuyMirror != value) ? value : mouseHoverBuyMirror;
        }
        bool mouseHoverBuyMirror;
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
        bool mouseHoverMain;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Timer amTimer;
        #endregion

        #region 构造函数和初始化...
        /// <summary>
        /// 构造函数
        /// </summary>
        private NotVipMirrorTipForm()
        {
            InitializeComponent();
            DisableUserClose = true;
        }

        /// <summary>
        /// 获取实例
        /// </summary>
        public static NotVipMirrorTipForm GetInstance
        {
            // Creates the form on first access and returns that same form afterwards.
            get
            {
                if (instance == null)
                {
                    instance = new NotVipMirrorTipForm();
                }
                return instance;
            }
        }

        /// <summary>
        /// 初始化提示条的计时时长
        /// </summary>
        /// <param name="durParam">时长</param>
        /// <returns>如果已经开始计时，返回false</returns>
        public bool InitDurations(int durParam, MirrorTipType type)
        {
            if (!this.TipFrmList.Contains(type))
            {
                this.TipFrmList.Add(type);
            }
            // A running countdown is left untouched and false is returned, though the type is
            // still recorded above.
            if (durations > 0)
            {
                return false;
            }
            durations = durParam;
            // Returns to the countdown state, fully slid in; the AnimateDiff setter repaints only
            // if the value was not already 0.
            showMirrorComplated = false;
            AnimateDiff = 0;
            //行为统计
            BehaviorData.AddCount("expose_phone_PCSuccessPop_ups", 1);
            // Ticks every 1000 ms; see timer_Tick.
            timer.Start();

            return true;
        }

        /// <summary>
        /// 当前剩余时长
        /// </summary>
        /// <returns>剩余时长</returns>
        public int GetDurations()
        {
            return durations;
        }
        #endregion

        #region 对外事件...

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Hiding the form, or showing it after the countdown finished, zeroes durations so
            // that the next InitDurations call can start fresh.
            if (!Visible || showMirrorComplated)
            {
                durations = 0;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Close, mirror-again and buy react only in the completed state, and the link button
            // only during the countdown, so a click can match only buttons that are currently
            // drawn.
            MouseHoverClose = showMirrorComplated && GetCloseButtonRect().Contains(e.Location);
            MouseHoverLinkVIP = (!showMirrorComplated) && RectLinkVip.Contains(e.Location);
            MouseHoverBuyMirror = showMirrorComplated && RectBuyMirror.Contains(e.Location);
            MouseHoverAgainMirror = showMirrorComplated && RectAgainMirror.Contains(e.Location);

            this.Cursor = MouseHoverClose || MouseHoverLinkVIP || MouseHoverBuyMirror || MouseHoverAgainMirror
                ? Cursors.Hand : Cursors.Default;

            // The slide button is hit-tested only while counting down with AnimateDiff in 0..10.
            if (showMirrorComplated || AnimateDiff < 0 || AnimateDiff > 10)
            {
                MouseHoverMain = false;
            }
            else
            {
                var rect = GetMainButtonRect();
                // DrawOnBitmapBuffer translates the drawing by the same fraction, so the hit
                // rectangle moves to where the button appears. With Width 355, a horizontal margin
                // of 32 and AnimateDiff 5, the shift is 323 * 5 / 10 = 161 pixels.
                rect.X += (Width - contentMargin.Horizontal) * AnimateDiff / 10;
                MouseHoverMain = rect.Contains(e.Location);
            }
            UpdateWindowShow();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            MouseHoverBuyMirror = MouseHoverMain = MouseHoverAgainMirror = MouseHoverLinkVIP = MouseHoverClose = false;
            this.Cursor = Cursors.Default;
            UpdateWindowShow();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (MouseHoverLinkVIP && (!showMirrorComplated))
            {
                //投屏成功后引导开通会员
                BehaviorData.AddCount("cliick_phone_PCSuccess_upgradeVIP", 1);
                Account.PurchaseInSoftware(this.Owner, (int)AccountPage.CheckOut);
            }
            if (MouseHoverClose)
            {
                //close
                BehaviorData.AddCount("click_phone_PCDisconnect_close", 1);
                this.CloseMirrorTipHandle?.Invoke();
            }
            // Mirror-again closes the notice through the same event as close; only the logged
            // counter differs.
            if (MouseHoverAgainMirror)
            {
                //again MirrorTip
                BehaviorData.AddCount("click_phone_PCDisconnect_reMirror", 1);
                this.CloseMirrorTipHandle?.Invoke();
            }
            if (MouseHoverBuyMirror)
            {
                //buyVIP
                BehaviorData.AddCount("click_phone_PCDisconnect_upgradeVIP", 1);
                Account.PurchaseInSoftware(this.Owner, (int)AccountPage.CheckOut);
            }
            // Clicks on the slide button act only at the ends: at 10 the panel jumps straight back
            // to 0, and at 0 the slide-out starts. Clicks mid-slide are ignored.
            if (MouseHoverMain)
            {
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

        #region 对内事件...

        protected override void DrawOnBitmapBuffer(Bitmap bitmap)
        {
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.Transparent);
                // Shifts everything drawn afterwards to the right, sliding the whole panel.
                // Drawing runs background, buttons, then content, so the content lies on top.
                if (AnimateDiff > 0)
                {
                    graphics.TranslateTransform((Width - contentMargin.Horizontal) * AnimateDiff / 10f, 0);
                }

                DrawBackground(graphics);
                DrawButtons(graphics);
                DrawContent(graphics);
            }
        }

        /// <summary>
        /// 设置背景
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawBackground(Graphics graphics)
        {
            if (mainBorder == null)
            {
                mainBorder = RoundedRectangle.Create(contentMargin.Left, contentMargin.Top, Width - contentMargin.Horizontal - 1,
                    Height - contentMargin.Vertical - 1);
            }

            // The shadow is drawn before the clip is set, so it can fall outside the rounded
            // outline.
            PathShadow.DrawShadow(graphics, mainBorder, 10);

            // The clip to the rounded outline is set inside a graphics container so that
            // EndContainer removes it. Without that, the icon, title, buttons and content would
            // stay clipped, and the slide button, which lies outside the outline, would vanish.
            var state = graphics.BeginContainer();
            try
            {
                using (var path = new Region(mainBorder))
                {
                    graphics.SetClip(path, CombineMode.Replace);
                    graphics.FillRectangle(Brushes.White, contentMargin.Left, contentMargin.Top,
                        Width - contentMargin.Horizontal, Height - contentMargin.Vertical);
                    // Header band across the top of the panel, headerHeight tall, over the white
                    // body.
                    graphics.FillRectangle(headerBackBrush, contentMargin.Left, contentMargin.Top, Width - contentMargin.Horizontal, headerHeight);
                }
            }
            finally
            {
                graphics.EndContainer(state);
            }
            var imageSize = DpiHelper.GetScaledSize(22, 22);
            // The icon is 22 scaled pixels square, 6 from the panel's left edge and vertically
            // centered in the header; the title starts 12 after it.
            graphics.DrawImage(ResMgr.Table.RectPopupIcon, contentMargin.Left + DpiHelper.GetScaledValue(6, ScaleXY.X), contentMargin.Top + (headerHeight - imageSize.Height) / 2,
               imageSize.Width, imageSize.Height);
            var labelRect = new Rectangle(imageSize.Width + contentMargin.Left + DpiHelper.GetScaledValue(12, ScaleXY.X), contentMargin.Top, Width, headerHeight);
            graphics.DrawString(App.Name, Fonts.Font14Bold, headerForeBrush, labelRect, StrFormat.VCenteredHLeft);
        }

        private void DrawButtons(Graphics graphics)
        {
            if (showMirrorComplated)
            {
                graphics.DrawImage(MouseHoverClose ? ResMgr.Table.RemoteConnecterCloseHover : ResMgr.Table.RemoteConnecterCloseNormal,
                    GetCloseButtonRect());
            }
            else
            {

                // Below 10 the panel is at least partly shown and gets the hide image; at 10 it
                // gets the show image for sliding back.
                if (animateDiff < 10)
                {
                    graphics.DrawImage(MouseHoverMain ? ResMgr.Table.RemoteConnecterHideHover : ResMgr.Table.RemoteConnecterHideNormal,
                        GetMainButtonRect());
                }
                else
                {
                    graphics.DrawImage(MouseHoverMain ? ResMgr.Table.RemoteConnecterShowHover : ResMgr.Table.RemoteConnecterShowNormal,
                        GetMainButtonRect());
                }
            }
        }

        private Rectangle GetMainButtonRect()
        {
            return new Rectangle(0, (Height - mainButtonSize.Height) / 2, mainButtonSize.Width, mainButtonSize.Height);
        }

        private Rectangle GetCloseButtonRect()
        {
            // Right-aligned in the header, 4 scaled pixels inside the panel edge and vertically
            // centered.
            return new Rectangle(Width - contentMargin.Right - closeButtonSize.Width - DpiHelper.GetScaledValue(4, ScaleXY.X), contentMargin.Top + (headerHeight - closeButtonSize.Height) / 2,
                closeButtonSize.Width, closeButtonSize.Height);
        }

        /// <summary>
        /// 绘制内容
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawContent(Graphics graphics)
        {
            // Buttons are at least 90 scaled pixels wide; wider text gets its own width plus 5.
            int minWidth = DpiHelper.GetScaledValue(90, ScaleXY.X);
            if (showMirrorComplated)
            {
                //绘制投屏结束提示
                int leftMargin = DpiHelper.GetScaledValue(40, ScaleXY.X);
                int y = DpiHelper.GetScaledValue(52, ScaleXY.Y);
                int x = Width - leftMargin;
                var contentRect = new Rectangle(leftMargin, y, x - DpiHelper.GetScaledValue(2, ScaleXY.X), 1000);
                graphics.DrawString(LangEx.Get("BuyVIPTipShotScreen"), Fonts.Font12Bold, contentForeBrush, contentRect);
                y += DpiHelper.GetScaledValue(40, ScaleXY.Y);
                string opText1 = LangEx.Get("AgainMriior");
                var siz1d = graphics.MeasureString(opText1, Fonts.Font12);
                var siz1i = siz1d.ToSize();
                var opText2 = LangEx.Get("NowGradeVIP");
                var siz2d = graphics.MeasureString(opText2, Fonts.Font12);
                var siz2 = siz2d.ToSize();
                int siz1w = (siz1i.Width > minWidth) ? (siz1i.Width + DpiHelper.GetScaledValue(5, ScaleXY.X)) : minWidth;
                int siz2w = (siz2.Width > minWidth) ? (siz2.Width + DpiHelper.GetScaledValue(5, ScaleXY.X)) : minWidth;
                // The two buttons plus a 15-pixel gap are centered, then nudged 2 pixels right. At
                // unit scale, with widths 90 and 125 on a 355-wide form, confirmLeft is (355 -
                // 230) / 2 + 2 = 64.
                var confirmLeft = (Width - ((siz1w + siz2w) + DpiHelper.GetScaledValue(15, ScaleXY.X))) / 2 + DpiHelper.GetScaledValue(2, ScaleXY.X);
                var rect1 = new Rectangle(confirmLeft, y, siz1w, DpiHelper.GetScaledValue(30, ScaleXY.Y));
                RectAgainMirror = rect1;
                // Hover inverts the mirror-again button: a blue fill with white text, otherwise a
                // white fill with blue text.
                Brush FillBrush1 = this.MouseHoverAgainMirror ? new SolidBrush(Color.FromArgb(13, 131, 250)) : new SolidBrush(Color.White);
                Brush TextBrush1 = this.MouseHoverAgainMirror ? new SolidBrush(Color.White) : new SolidBrush(Color.FromArgb(13, 131, 250));
                var buttonPath1 = RoundRectangle.Create(confirmLeft, y, RectAgainMirror.Width, RectAgainMirror.Height, 6);
                // DrawAgainButton and DrawBuyButton dispose the fill brush they receive, so the
                // brush must not be used after the call.
                DrawAgainButton(graphics, FillBrush1, buttonPath1);
                buttonPath1.Dispose();
                var x1 = RectAgainMirror.Left + (RectAgainMirror.Width - siz1i.Width) / 2;
                var textRect1 = new Rectangle(x1 + DpiHelper.GetScaledValue(2, ScaleXY.X), RectAgainMirror.Top + DpiHelper.GetScaledValue(7, ScaleXY.Y), x, y);
                graphics.DrawString(opText1, Fonts.Font12, TextBrush1, textRect1);
                TextBrush1.Dispose();

                //会员支付按钮
                Brush FillBrush2 = this.MouseHoverBuyMirror ? new SolidBrush(Color.FromArgb(240, 106, 47)) : new SolidBrush(Color.FromArgb(240, 142, 47));
                // The buy button starts one gap to the right of the mirror-again button.
                confirmLeft += RectAgainMirror.Width + DpiHelper.GetScaledValue(15, ScaleXY.X);
                var rect2 = new Rectangle(confirmLeft, y, siz2w, DpiHelper.GetScaledValue(30, ScaleXY.Y));
                RectBuyMirror = rect2;
                var buttonPath2 = RoundRectangle.Create(confirmLeft, y, RectBuyMirror.Width, RectBuyMirror.Height, 6);
                DrawBuyButton(graphics, FillBrush2, buttonPath2);
                buttonPath2.Dispose();
                var x2 = RectBuyMirror.Left + (RectBuyMirror.Width - siz2.Width) / 2;
                var textRect2 = new Rectangle(x2, RectBuyMirror.Top + DpiHelper.GetScaledValue(7, ScaleXY.Y), x, y);
                graphics.DrawString(opText2, Fonts.Font12, Brushes.White, textRect2);
            }
            else
            {
                //设置提示试用
                string seconds = durations % 60 < 10 ? "0" + (durations % 60) : (durations % 60).ToString();
                // With the zero-padded seconds above, 125 seconds shows as 2:05; minutes are not
                // padded.
                string timeLag = string.Format("{0}:{1}", durations / 60, seconds);
                int TimeOutY = DpiHelper.GetScaledValue(45, ScaleXY.X);
                int contentTop = DpiHelper.GetScaledValue(58, ScaleXY.Y);
                int contentWidth = Width - TimeOutY * 2; //文本区域宽度

                string timeOutText = LangEx.Get("TimeOutDuration");
                var sizd1 = graphics.MeasureString(timeOutText, Fonts.Font12Bold);
                var sizd2 = graphics.MeasureString(timeLag, Fonts.Font14Bold);
                var size1 = sizd1.ToSize();
                var size2 = sizd2.ToSize();
                // The label and the time are centered together, and the time starts right after
                // the label's measured width.
                var allWidth = size1.Width + size2.Width;
                var contentXBegin = (Width - allWidth) / 2;
                graphics.DrawString(timeOutText, Fonts.Font12Bold, contentForeBrush,
                    new Rectangle(contentXBegin, contentTop, contentWidth, 1000));
                var brush = new SolidBrush(Color.FromArgb(13, 131, 250));
                var startX = contentXBegin + size1.Width;
                graphics.DrawString(timeLag, Fonts.Font16Bold, brush, startX, contentTop - DpiHelper.GetScaledValue(2, ScaleXY.Y));
                brush.Dispose();

                //购买会员
                contentTop += DpiHelper.GetScaledValue(35, ScaleXY.Y);
                string lackOfFieldTips = LangEx.Get("BuyVIPTip");
                var textSize = graphics.MeasureString(lackOfFieldTips, Fonts.Font12);
                var siz = textSize.ToSize();
                var startXBegin = (Width - siz.Width) / 2;
                // The button starts at the centered text position and takes at least the minimum
                // width.
                var btnWidth = siz.Width > minWidth ? siz.Width + DpiHelper.GetScaledValue(5, ScaleXY.X) : minWidth;
                var rect = new Rectangle(startXBegin, contentTop, btnWidth, DpiHelper.GetScaledValue(30, ScaleXY.Y));
                RectLinkVip = rect;

                Brush FillBrush = this.MouseHoverLinkVIP ? new SolidBrush(Color.FromArgb(240, 106, 47)) : new SolidBrush(Color.FromArgb(240, 142, 47));
                var buttonPath = RoundRectangle.Create(startXBegin, contentTop, RectLinkVip.Width, RectLinkVip.Height, 6);
                DrawBuyButton(graphics, FillBrush, buttonPath);
                buttonPath.Dispose();
                var x = RectLinkVip.Left + (RectLinkVip.Width - siz.Width) / 2;
                var textRect = new Rectangle(x + DpiHelper.GetScaledValue(1, ScaleXY.X), RectLinkVip.Top + DpiHelper.GetScaledValue(7, ScaleXY.Y), contentWidth, contentTop);
                graphics.DrawString(lackOfFieldTips, Fonts.Font12, Brushes.White, textRect);
            }
        }

        /// <summary>
        /// Fills the path with the caller's brush, disposing that brush, then outlines it in the
        /// mirror-again blue.
        /// </summary>
        private void DrawAgainButton(Graphics graphics, Brush FillBrush, GraphicsPath graphicsPath)
        {
            Brush BorderBrush = new SolidBrush(Color.FromArgb(13, 131, 250));
            using (Region region = new Region(graphicsPath))
            using (Brush brush = FillBrush)
            {
                graphics.FillRegion(brush, region);
            }
            using (BorderBrush)
            using (Pen pen = new Pen(BorderBrush))
            {
                graphics.DrawPath(pen, graphicsPath);
            }
        }

        /// <summary>
        /// Fills the path with the caller's brush, disposing that brush, then outlines it in white.
        /// </summary>
        private void DrawBuyButton(Graphics graphics, Brush FillBrush, GraphicsPath graphicsPath)
        {
            using (Region region = new Region(graphicsPath)) using (Brush brush = FillBrush)
                {
                    graphics.FillRegion(brush, region);
                }
            //绘制边框
            using (Pen pen = new Pen(Color.White))
            {
                graphics.DrawPath(pen, graphicsPath);
            }
        }
        #endregion

        #region 启动和停止动画流程...
        private void AnimateHide()
        {
            // The slide starts only from the fully shown position.
            if (AnimateDiff == 0)
            {
                amTimer.Start();
            }
        }
        #endregion

        private void amTimer_Tick(object sender, EventArgs e)
        {
            // Each 25 ms tick moves one step through the repainting setter; ten ticks, about 250
            // ms, reach fully slid out and stop the timer.
            AnimateDiff++;
            if (AnimateDiff >= 10)
            {
                amTimer.Stop();
            }
        }
        #region 粗事件处理...

        private void timer_Tick(object sender, EventArgs e)
        {
            // Counts down once per second. At zero it stops the timer, switches to the completed
            // state, raises NotifyDisConnectHandle and resets the slide so the completed panel is
            // drawn in place.
            durations--;
            if (durations == 0)
            {
                BehaviorData.AddCount("expose_phone_PCDisconnect", 1);
                timer.Stop();
                showMirrorComplated = true;
                NotifyDisConnectHandle?.Invoke();
                // Writes the field directly, skipping the setter's repaint; the UpdateWindowShow
                // below repaints anyway.
                this.animateDiff = 0;
            }
            // Repaints on every tick so that the shown time advances.
            UpdateWindowShow();
        }
        #endregion

        #region 释放资源
        protected override void Dispose(bool disposing)
        {
            // components owns both timers, so disposing it disposes them too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates both timers in the components container: timer at 1000 ms for the countdown and
        /// amTimer at 25 ms for slide steps.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.amTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            this.amTimer.Interval = 25;
            this.amTimer.Tick += new System.EventHandler(this.amTimer_Tick);
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(355, 180);
            this.Name = "NotVipMirrorTipForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "NotVipMirrorTipForm";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
