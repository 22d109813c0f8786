/*
 * A two-segment rounded toggle that draws itself, with the left half standing for FullScreen and
 * the right half for Others. Moving the mouse sets HoverIndex from the half under the pointer,
 * leaving the control clears it, and a click copies the hovered value into SelectedIndex, which
 * raises SelectedIndexChanged. Both property setters repaint only when the value really changes.
 * OnPaint draws the white rounded outline first, then each half, filled or plain depending on
 * hover and selection. The two labels are localized strings, measured on every paint so each stays
 * roughly centered in its half.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    [DefaultEvent("SelectedIndexChanged")]
    public class AppleMirrorTab : UserControl
    {
        /// <summary>
        /// None means no half; it is the starting value of both selection and hover, and the value
        /// hover returns to when the pointer leaves.
        /// </summary>
        public enum Index
        {
            None,
            FullScreen,
            Others
        }

        /// <summary>
        /// These are static, so every instance shares them and Dispose never releases them; all
        /// three use the same color, so a hovered half and a selected half are drawn alike.
        /// </summary>
        private static readonly Pen boarderPen = new Pen(Color.FromArgb(11, 131, 251));
        private static readonly Brush hoverBrush = new SolidBrush(Color.FromArgb(11, 131, 251));
        private static readonly Brush selectedBrush = new SolidBrush(Color.FromArgb(11, 131, 251));

        #region Event

        /// <summary>
        /// It is raised after the new value is stored and a repaint is requested, so handlers that
        /// read SelectedIndex see the new value; the empty delegate lets it be invoked without a
        /// null check.
        /// </summary>
        [Description("Occurs when the index is changed")]
        public event Action SelectedIndexChanged = delegate { };

        #endregion

        #region Properties

        private Index selectedIndex = Index.None;

        [Category("Behavior")]
        [Description("Get or set current selected index")]
        public Index SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                // Assigning the current value does nothing: there is no repaint and no event.
                if (selectedIndex != value)
                {
                    selectedIndex = value;
                    Invalidate();

                    SelectedIndexChanged();
                }
            }
        }

        private Index hoverIndex = Index.None;

        /// <summary>
        /// It only drives painting and decides which half a click selects; unlike SelectedIndex it
        /// raises no event.
        /// </summary>
        public Index HoverIndex
        {
            get { return hoverIndex; }
            set
            {
                if (hoverIndex != value)
                {
                    hoverIndex = value;
                    Invalidate();
                }
            }
        }
        #endregion Properties

        public AppleMirrorTab()
        {
            InitializeComponent();

            // UserPaint, AllPaintingInWmPaint and double buffering let OnPaint draw the whole
            // surface itself, without flicker on each hover repaint.
            SetStyle(ControlStyles.UserPaint
                     | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Moves outside the vertical band are ignored and keep the previous hover value.
            if (e.Y < 0 || e.Y >= Height)
                return;

            // The split point is the integer half width, so with Width 332 an X of 0..165 hovers
            // FullScreen and 166 or more hovers Others.
            int harf = Width / 2;

            if (e.X < harf)
            {
                HoverIndex = Index.FullScreen;
            }
            else
            {
                HoverIndex = Index.Others;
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
            // A click with no hovered half, for example before any mouse move, changes nothing.
            if (HoverIndex != Index.None)
            {
                SelectedIndex = HoverIndex;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // The order matters: the background goes first and each half then paints its highlight
            // over it.
            DrawBackgroud(e.Graphics);

            DrawFullScreen(e.Graphics);

            DrawingOthers(e.Graphics);
        }

        private void DrawBackgroud(Graphics graphics)
        {
            int d = Height;
            using (GraphicsPath gp = new GraphicsPath())
            {
                // The path is the top edge between the end caps, the right semicircle, the bottom
                // edge and the left semicircle. With Height 35 the caps are 34 across (d - 1), so
                // the stroke stays inside the last pixel row and column.
                gp.AddLine(d / 2, 0, Width - d / 2, 0);
                gp.AddArc(Width - d, 0, d - 1, d - 1, 270, 180);
                gp.AddLine(Width - d / 2, Height - 1, d / 2, Height - 1);
                gp.AddArc(0, 0, d - 1, d - 1, 90, 180);
                gp.CloseAllFigures();

                using (Region rgn = new Region(gp))
                {
                    graphics.FillRegion(Brushes.White, rgn);
                }

                graphics.DrawPath(boarderPen, gp);
            }
        }

        private void DrawFullScreen(Graphics graphics)
        {
            string str = LangEx.Get("FullScreenApple");
            Size sfSize = graphics.MeasureString(str, Fonts.Font12, 1000, StrFormat.BothCentered).ToSize();
            int delta = DpiHelper.GetScaledValue(4, ScaleXY.X);
            int half = Width / 2;
            // x centers the text plus a delta gap inside the left half. With Width 332, text 100
            // wide and delta 4, x is (166 - 104) / 2 = 31 and the text starts at 35.
            int x = (half - (sfSize.Width + delta)) / 2;
            if (HoverIndex == Index.FullScreen || SelectedIndex == Index.FullScreen)
            {
                int d = Height;
                // Hover wins over selection when the brush is chosen.
                Brush brush = HoverIndex == Index.FullScreen ? hoverBrush : selectedBrush;

                // The rectangle runs from the middle of the left cap to the center line, and the
                // circle fills the cap, which together form half a pill.
                graphics.FillRectangle(brush, d / 2, 0, half - d / 2, Height);

                graphics.FillEllipse(brush, 0, 0, d - 1, d - 1);

                graphics.DrawString(str, Fonts.Font12
                    , Brushes.White
                    , new Rectangle(x + delta, 0, half, Height)
                    , StrFormat.VCenteredHLeft);
            }
            else
            {
                // When the half is neither hovered nor selected, its text is drawn in the accent
                // color on the white background instead of white on the fill.
                graphics.DrawString(str, Fonts.Font12
                    , hoverBrush, new Rectangle(x + delta, 0, half, Height)
                    , StrFormat.VCenteredHLeft);
            }
        }

        private void DrawingOthers(Graphics graphics)
        {
            string str = LangEx.Get("OthersApple");
            Size sfSize = graphics.MeasureString(str, Fonts.Font12, 1000, StrFormat.BothCentered).ToSize();
            int delta = DpiHelper.GetScaledValue(4, ScaleXY.X);
            int half = Width / 2;
            // This is the same centering as the left half, shifted right by Width - half.
            int x = Width - half + (half - (sfSize.Width + delta)) / 2;

            if (HoverIndex == Index.Others || SelectedIndex == Index.Others)
            {
                int d = Height;
                Brush brush = HoverIndex == Index.Others ? hoverBrush : selectedBrush;
                // This mirrors the left highlight, with a rectangle from the center line to the
                // middle of the right cap plus the right cap circle.
                graphics.FillRectangle(brush, Width - half, 0, half - d / 2, Height);
                graphics.FillEllipse(brush, Width - d, 0, d - 1, d - 1);

                graphics.DrawString(str, Fonts.Font12
                    , Brushes.White
                    , new Rectangle(x + delta, 0, half, Height)
                    , StrFormat.VCenteredHLeft);
            }
            else
            {
                graphics.DrawString(str, Fonts.Font12
                    , hoverBrush
                    , new Rectangle(x + delta, 0, half, Height)
                    , StrFormat.VCenteredHLeft);
            }
        }

        /// <summary>
        /// Only the designer container is disposed here; the static pen and brushes stay alive.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer-generated setup that uses 120-DPI auto-scaling, a transparent back color so the
        /// parent shows around the rounded outline, and a hand cursor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AppleMirrorTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "AppleMirrorTab";
            this.Size = new System.Drawing.Size(332, 35);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
