/*
 * Draws a custom tab strip offering three connection modes in LAN mode and two otherwise, and
 * tracks which mode the pointer is over and which is chosen. Mouse moves map the X position to a
 * column and set HoverIndex. A click copies a non-None HoverIndex into SelectedIndex, whose setter
 * repaints and raises SelectedIndexChanged only on a real change. OnPaint draws a light gray
 * baseline, then each label: blue when hovered or selected, black otherwise, with a small dot
 * under the selected one. ScreenShotMode decides both the hit-test columns and the label
 * positions.
 */
using Zenvitor.ZenbeVex;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    [DefaultEvent("SelectedIndexChanged")]
    public class WifiConnectModeTab : UserControl
    {
        /// <summary>
        /// Any value other than LANScreen, None included, gets the two-column layout without the
        /// QuickScreen label.
        /// </summary>
        public enum ScreenMode
        {
            None = 0,
            LANScreen,
            CloudScreen
        }

        /// <summary>
        /// None means nothing is hovered or selected.
        /// </summary>
        public enum Index
        {
            None = 0,
            QuickScreen,
            CodeScreen,
            QRCodeScreen
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Starts with an empty delegate, so the setter can invoke it without a null check when
        /// nothing is subscribed.
        /// </summary>
        [Description("Fires after the index of the selected button changes"), Category("Mouse")]
        public event Action SelectedIndexChanged = delegate { };

        private ScreenMode screenShotMode;
        /// <summary>
        /// Setting it neither repaints nor clears hover or selection; the new mode takes effect at
        /// the next paint and mouse move.
        /// </summary>
        public ScreenMode ScreenShotMode
        {
            get { return screenShotMode; }
            set { screenShotMode = value; }
        }

        private Index selectedIndex = Index.None;
        /// <summary>
        /// Assigning the current value is ignored, so clicking the already selected tab raises no
        /// event; a real change repaints before listeners run.
        /// </summary>
        public Index SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                if (selectedIndex != value)
                {
                    selectedIndex = value;
                    Invalidate();
                    SelectedIndexChanged();
                }
            }
        }

        private Index hoverIndex = Index.None;
        public Index HoverIndex
        {
            get
            {
                return hoverIndex;
            }
            set
            {
                if (hoverIndex != value)
                {
                    hoverIndex = value;
                    Invalidate();
                }
            }
        }

        private Brush hoverBrush = new SolidBrush(Color.FromArgb(13, 131, 251));
        private Brush nomalBrush = new SolidBrush(Color.Black);
        private Pen hoverPen = new Pen(Color.FromArgb(13, 131, 251), 3);
        private Font nomalFont = Fonts.Font14Bold;

        public WifiConnectModeTab()
        {
            InitializeComponent();
            // All drawing happens in OnPaint into a back buffer, so the Invalidate calls from
            // hover changes do not flicker.
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Moves outside the control's height are ignored and keep the last hover. With Width
            // 230 in LAN mode, X below 76 is QuickScreen, X above 153 (460/3) is QRCodeScreen, and
            // 76 to 153 inclusive is CodeScreen; in the other mode, X below 115 is CodeScreen.
            if (e.Y >= 0 && e.Y < Height)
            {
                if (screenShotMode == ScreenMode.LANScreen)
                {
                    if (e.X < Width / 3)
                    {
                        HoverIndex = Index.QuickScreen;
                    }
                    else if (e.X > Width * 2 / 3)
                    {
                        HoverIndex = Index.QRCodeScreen;
                    }
                    else
                    {
                        HoverIndex = Index.CodeScreen;
                    }
                }
                else
                {
                    if (e.X < Width / 2)
                    {
                        HoverIndex = Index.CodeScreen;
                    }
                    else
                    {
                        HoverIndex = Index.QRCodeScreen;
                    }
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            HoverIndex = Index.None;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // A click only counts when a column is hovered; the click's own coordinates are not
            // checked again.
            if (HoverIndex != Index.None)
            {
                SelectedIndex = HoverIndex;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // The baseline is drawn first, so the selection dot painted by the label methods lands
            // on top of it.
            DrawLine(graphics);

            if (screenShotMode == ScreenMode.LANScreen)
            {
                DrawQuickScreen(graphics);
            }

            DrawCodeScreen(graphics);

            DrawQRCodeScreen(graphics);
        }

        private void DrawQuickScreen(Graphics graphics)
        {
            string quickScreenText = LangEx.Get("QuickScreen");
            Size size = graphics.MeasureString(quickScreenText, nomalFont).ToSize();

            int posWidth = Width / 3;
            // Centres the text in the first third and clamps to 0 when the text is wider. With
            // Width 230 (column 76) and text 60 wide, left is 8 and the dot goes at 8 + 30 = 38;
            // when clamped, the dot falls back to the column middle.
            int left = (posWidth - size.Width) / 2;
            if (left < 0)
            {
                left = 0;
            }

            if (HoverIndex == Index.QuickScreen || SelectedIndex == Index.QuickScreen)
            {
                graphics.DrawString(quickScreenText, nomalFont, hoverBrush, new Rectangle(left, 0, posWidth, Height * 2));
                if (SelectedIndex == Index.QuickScreen)
                {
                    int lineX = left == 0 ? posWidth / 2 : left + size.Width / 2;
                    // A 3 by 3 circle at Height - 5 spans Height - 5 to Height - 2, so it
                    // straddles the baseline drawn at Height - 3.
                    graphics.DrawEllipse(hoverPen, lineX, ClientSize.Height - 5, 3, 3);
                }
            }
            else
            {
                graphics.DrawString(quickScreenText, nomalFont, nomalBrush, new Rectangle(left, 0, posWidth, Height * 2));
            }
        }

        private void DrawCodeScreen(Graphics graphics)
        {
            string codeScreenText = LangEx.Get("QCodeScreen");
            Size size = graphics.MeasureString(codeScreenText, nomalFont).ToSize();
            int posWidth = 0;
            int left = 0;
            int lineX = 0;
            if (screenShotMode == ScreenMode.LANScreen)
            {
                posWidth = Width / 3;
                // LAN mode: the text is centred in the middle third, with the dot shifted left by
                // a scaled 2. Text wider than the column starts a scaled 5 past Width/3, and the
                // dot moves to left + posWidth/2.
                left = posWidth + (posWidth - size.Width) / 2;
                lineX = left + size.Width / 2 - DpiHelper.GetScaledValue(2, ScaleXY.X);
                if (size.Width > posWidth)
                {
                    left = Width / 3 + DpiHelper.GetScaledValue(5, ScaleXY.X);
                    lineX = left + posWidth / 2;
                }
            }
            else
            {
                posWidth = Width / 2;
                left = (posWidth - size.Width) / 2;
                lineX = left + size.Width / 2 - DpiHelper.GetScaledValue(2, ScaleXY.X);
                if (left < 0)
                {
                    left = 0;
                }
            }

            if (HoverIndex == Index.CodeScreen || SelectedIndex == Index.CodeScreen)
            {
                graphics.DrawString(codeScreenText, nomalFont, hoverBrush, new Rectangle(left, 0, posWidth, Height * 2));
                if (SelectedIndex == Index.CodeScreen)
                {
                    graphics.DrawEllipse(hoverPen, lineX, ClientSize.Height - 5, 3, 3);
                }
            }
            else
            {
                graphics.DrawString(codeScreenText, nomalFont, nomalBrush, new Rectangle(left, 0, posWidth, Height * 2));
            }
        }

        private void DrawQRCodeScreen(Graphics graphics)
        {
            string qrScreenText = LangEx.Get("SCodeScreen");
            Size size = graphics.MeasureString(qrScreenText, nomalFont).ToSize();
            int posWidth = 0;
            int left = 0;
            int lineX = 0;
            if (screenShotMode == ScreenMode.LANScreen)
            {
                posWidth = Width / 3;
                // LAN mode: the third column starts at Width - posWidth, for example 154 when
                // Width is 230. The dot offset here is a plain 2 pixels, not scaled.
                left = Width - posWidth + (posWidth - size.Width) / 2;
                lineX = left + size.Width / 2 - 2;
                if (size.Width > posWidth)
                {
                    left = Width - posWidth + DpiHelper.GetScaledValue(5, ScaleXY.X);
                    lineX = left + posWidth / 2;
                }
            }
            else
            {
                posWidth = Width / 2;
                // Two-column mode: the text is centred in the right half; text wider than the half
                // starts a scaled 5 past Width - posWidth, with the dot at the column middle.
                left = posWidth + (posWidth - size.Width) / 2;
                lineX = left + size.Width / 2 - DpiHelper.GetScaledValue(2, ScaleXY.X);
                if (size.Width > posWidth)
                {
                    left = Width - posWidth + DpiHelper.GetScaledValue(5, ScaleXY.X);
                    lineX = left + posWidth / 2;
                }
            }

            if (HoverIndex == Index.QRCodeScreen || SelectedIndex == Index.QRCodeScreen)
            {
                graphics.DrawString(qrScreenText, nomalFont, hoverBrush, new Rectangle(left, 0, posWidth, Height * 2));
                if (SelectedIndex == Index.QRCodeScreen)
                {
                    graphics.DrawEllipse(hoverPen, lineX, ClientSize.Height - 5, 3, 3);
                }
            }
            else
            {
                graphics.DrawString(qrScreenText, nomalFont, nomalBrush, new Rectangle(left, 0, posWidth, Height * 2));
            }
        }

        private void DrawLine(Graphics graphics)
        {
            // The pen is created on each paint and released by the using block.
            using (Pen pen = new Pen(Color.LightGray, 1))
            graphics.DrawLine(pen, 0, ClientSize.Height - 3, ClientSize.Width, ClientSize.Height - 3);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // Only the brushes and pen this control created are released; nomalFont comes from
                // Fonts and is left alone.
                hoverBrush.Dispose();
                nomalBrush.Dispose();
                hoverPen.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WifiConnectModeTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "WifiConnectModeTab";
            this.Size = new System.Drawing.Size(266, 46);
            this.ResumeLayout(false);
        }
    }
}
