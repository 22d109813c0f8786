/*
 * Draws a small borderless popup that shows which device is connected, with a close button and a
 * button that slides the panel sideways out of view and back. All painting goes through
 * DrawOnBitmapBuffer, which draws the background, buttons and text into a bitmap, shifted right by
 * a fraction of the content width set by AnimateDiff. AnimateDiff runs from 0 (fully shown) to 10
 * (slid out), and a 25 ms timer raises it one step per tick. The mouse handlers shift their hit
 * rectangles by the same offset, so hover and clicks follow the moved buttons.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Zenvitor.ZenbeVex.Resource;
using Zenvitor.Utils.ScreenRecorder.Imaging;
using System.Drawing.Drawing2D;

namespace Zenvitor.ZenbeVex
{
    public class RemoteConnecterForm : DirectDrawForm
    {
        static readonly Brush headerBackBrush = new SolidBrush(Color.FromArgb(244, 251, 255));
        static readonly Brush headerForeBrush = new SolidBrush(Color.FromArgb(51, 51, 51));
        static readonly Brush contentForeBrush = new SolidBrush(Color.FromArgb(68,68,68));

        /// <summary>
        /// The left margin is wider than the others, so the main button, placed at x = 0 with the
        /// same scaled width, sits just outside the panel's left edge.
        /// </summary>
        static readonly Padding contentMargin = DpiHelper.GetScaledPadding(22, 10, 10, 10);
        static int headerHeight = DpiHelper.GetScaledValue(30, ScaleXY.Y);

        static readonly Size mainButtonSize = DpiHelper.GetScaledSize(22, 28);
        static readonly Size closeButtonSize = DpiHelper.GetScaledSize(16, 16);

        /// <summary>
        /// Rounded outline of the panel. It is built on first draw from the size at that moment and
        /// reused afterwards.
        /// </summary>
        GraphicsPath mainBorder;

        System.ComponentModel.IContainer components;
        System.Windows.Forms.Timer timer;

        bool mouseHoverClose;
        /// <summary>
        /// Calls UpdateWindowShow only when the value actually changes, so mouse moves that keep
        /// the same hover state don't trigger it again.
        /// </summary>
        bool MouseHoverClose
        {
            get { return mouseHoverClose; }
            set
            {
                if (mouseHoverClose != value)
                {
                    mouseHoverClose = value;
                    UpdateWindowShow();
                }
            }
        }

        bool mouseHoverMain;
        bool MouseHoverMain
        {
            get { return mouseHoverMain; }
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
        /// Starts with an empty handler, so it can be raised without a null check.
        /// </summary>
        public event Action<RemoteConnecterForm> CloseClick = a => { };

        public string ConnectedDevice { get; set; }

        /// <summary>
        /// Slide step from 0 (shown) to 10 (slid right). The offset is (Width -
        /// contentMargin.Horizontal) * AnimateDiff / 10; for example, a width of 318 with a margin
        /// of 32 at 96 DPI gives 286 * 5 / 10 = 143 px at step 5.
        /// </summary>
        int animateDiff;
        int AnimateDiff
        {
            get { return animateDiff; }
            set
            {
                if (animateDiff != value)
                {
                    animateDiff = value;
                    UpdateWindowShow();
                }
            }
        }

        public RemoteConnecterForm()
        {
            InitializeComponent();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The close rectangle is computed unshifted, so the same slide offset the drawing uses
            // is added here before testing the pointer.
            var rect = GetCloseButtonRect();
            rect.X += (Width - contentMargin.Horizontal) * AnimateDiff / 10;
            MouseHoverClose = rect.Contains(e.Location);
            // The main button gets no hover while the close button has the pointer, or when the
            // step is outside 0..10.
            if (MouseHoverClose || AnimateDiff < 0 || AnimateDiff > 10)
            {
                MouseHoverMain = false;
                return;
            }
            rect = GetMainButtonRect();
            rect.X += (Width - contentMargin.Horizontal) * AnimateDiff / 10;
            MouseHoverMain = rect.Contains(e.Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the form clears both flags, so no button stays drawn in its hover image.
            MouseHoverMain = MouseHoverClose = false;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (MouseHoverClose)
            {
                CloseClick(this);
            }
            else if (MouseHoverMain)
            {
                // At step 10 the panel snaps straight back to step 0 with no animation. At step 0
                // the slide starts, and clicks during steps 1 to 9 do nothing.
                if (AnimateDiff == 10)
                {
                    AnimateDiff = 0;
                }
                else
                {
                    if (AnimateDiff == 0)
                    {
                        AnimateHide();
                    }
                }
            }
        }

        protected override void DrawOnBitmapBuffer(Bitmap bitmap)
        {
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);
                // Only a positive step shifts the drawing; at step 0 no transform is set.
                if (AnimateDiff > 0)
                {
                    g.TranslateTransform((Width - contentMargin.Horizontal) * AnimateDiff / 10f, 0);
                }
                DrawBackground(g);
                DrawButtons(g);
                DrawContent(g);
            }
        }

        void DrawBackground(Graphics g)
        {
            if (mainBorder == null)
            {
                mainBorder = RoundedRectangle.Create(contentMargin.Left, contentMargin.Top,
                    Width - contentMargin.Horizontal - 1, Height - contentMargin.Vertical - 1);
            }
            PathShadow.DrawShadow(g, mainBorder, 10);
            // Graphics.Clip returns a new Region copy, so that copy is disposed here.
            var oldClip = g.Clip;
            oldClip.Dispose();
            // The container restores the clip after the fills, so the icon and title below are
            // drawn unclipped.
            var state = g.BeginContainer();
            try
            {
                using (var clip = new System.Drawing.Region(mainBorder))
                {
                    g.SetClip(clip, CombineMode.Replace);
                    g.FillRectangle(Brushes.White, contentMargin.Left, contentMargin.Top,
                        Width - contentMargin.Horizontal, Height - contentMargin.Vertical);
                    // The header band is filled inside the rounded clip, so it takes the panel's
                    // rounded top corners.
                    g.FillRectangle(headerBackBrush, contentMargin.Left, contentMargin.Top,
                        Width - contentMargin.Horizontal, headerHeight);
                }
            }
            finally
            {
                g.EndContainer(state);
            }
            var iconSize = DpiHelper.GetScaledSize(22, 22);
            g.DrawImage(ResMgr.Table.RectPopupIcon, contentMargin.Left + DpiHelper.GetScaledValue(6, ScaleXY.X),
                contentMargin.Top + (headerHeight - iconSize.Height) / 2, iconSize.Width, iconSize.Height);
            var rect = new Rectangle(iconSize.Width + contentMargin.Left + DpiHelper.GetScaledValue(12, ScaleXY.X),
                contentMargin.Top, Width, headerHeight);
            g.DrawString(App.Name, Fonts.Font12, headerForeBrush, rect, Zenvitor.Utils.ScreenRecorder.Imaging.StrFormat.VCenteredHLeft);
        }

        void DrawButtons(Graphics g)
        {
            g.DrawImage(MouseHoverClose ? ResMgr.Table.RemoteConnecterCloseHover : ResMgr.Table.RemoteConnecterCloseNormal, GetCloseButtonRect());
            // At step 10 or more the panel is slid out, so the "Show" image is drawn; any lower
            // step draws the "Hide" image.
            if (animateDiff >= 10)
            {
                g.DrawImage(MouseHoverMain ? ResMgr.Table.RemoteConnecterShowHover : ResMgr.Table.RemoteConnecterShowNormal, GetMainButtonRect());
            }
            else
            {
                g.DrawImage(MouseHoverMain ? ResMgr.Table.RemoteConnecterHideHover : ResMgr.Table.RemoteConnecterHideNormal, GetMainButtonRect());
            }
        }

        void DrawContent(Graphics g)
        {
            var phoneSize = DpiHelper.GetScaledSize(14, 24);
            var x = contentMargin.Left + DpiHelper.GetScaledValue(24, ScaleXY.X);
            // The content area starts under the header, and the phone icon is centered vertically
            // between there and the bottom margin.
            var y = contentMargin.Top + headerHeight;
            g.DrawImage(ResMgr.Table.RemoteConnecterPhoneNormal, x,
                y + (Height - contentMargin.Bottom - y - phoneSize.Height) / 2, phoneSize.Width, phoneSize.Height);
            x += phoneSize.Width + DpiHelper.GetScaledValue(8, ScaleXY.X);

            StringFormat strFormat = new StringFormat();
            strFormat.LineAlignment = StringAlignment.Center;
            // With no device, a fixed localized text is shown; otherwise the "[#Device#]"
            // placeholder in the localized template is replaced by ConnectedDevice.
            g.DrawString(string.IsNullOrEmpty(ConnectedDevice) ? LangEx.Get("NoneConnected") : LangEx.Get("DeviceConnected").Replace("[#Device#]", ConnectedDevice),
                Fonts.Font14, contentForeBrush, new RectangleF(x, y, Width - contentMargin.Right - x, Height - contentMargin.Bottom - y), strFormat);
            strFormat.Dispose();
        }

        Rectangle GetMainButtonRect()
        {
            // Sits at x = 0 in the left margin, centered vertically on the whole form rather than
            // on the content area.
            return new Rectangle(0, (Height - mainButtonSize.Height) / 2, mainButtonSize.Width, mainButtonSize.Height);
        }

        Rectangle GetCloseButtonRect()
        {
            // Not offset by AnimateDiff here; the hit test adds the offset, and drawing goes
            // through the slide transform.
            return new Rectangle(Width - contentMargin.Right - closeButtonSize.Width - DpiHelper.GetScaledValue(4, ScaleXY.X),
                contentMargin.Top + (headerHeight - closeButtonSize.Height) / 2, closeButtonSize.Width, closeButtonSize.Height);
        }

        void AnimateHide()
        {
            // Starts the timer only from step 0, so a slide already in progress is not restarted.
            if (AnimateDiff == 0)
            {
                timer.Start();
            }
        }

        void timer_Tick(object sender, EventArgs e)
        {
            // Each tick advances one step. With the 25 ms interval, ten ticks take about 250 ms,
            // and the timer stops once the step reaches 10.
            if (++AnimateDiff >= 10)
            {
                timer.Stop();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns the timer, so disposing it also disposes the timer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 25;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // RemoteConnecterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(318, 114);
            this.Name = "RemoteConnecterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "RemoteConnecterForm";
            this.ResumeLayout(false);
        }
    }
}
