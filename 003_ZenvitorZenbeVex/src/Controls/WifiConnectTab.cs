/*
 * Draws a pill-shaped selector split into three equal thirds for Android, iOS and TV, and does all
 * of its own painting. Mouse movement maps the cursor's X to a third and stores it in HoverIndex.
 * A click copies HoverIndex into SelectedIndex, which raises SelectedIndexChanged. Both setters
 * repaint only when the value changes. OnPaint fills the rounded background first and then draws
 * each segment, filling a segment when it is hovered or selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Mirror;

namespace Zenvitor.ZenbeVex.Controls
{
    [DefaultEvent("SelectedIndexChanged")]
    public class WifiConnectTab : UserControl
    {
        public enum Index
        {
            /// <summary>
            /// The default value of both fields, so the control starts with nothing selected; also
            /// used for hover when the mouse leaves.
            /// </summary>
            None,
            Android,
            iOS,
            TV
        }
        
        private static readonly Pen boarderPen = new Pen(Color.FromArgb(153, 153, 153));
        private static readonly Brush hoverBrush = new SolidBrush(Color.FromArgb(102, 102, 102));
        private static readonly Brush selectedBrush = new SolidBrush(Color.FromArgb(68, 68, 68));

        private Index selectedIndex;
        private Index hoverIndex;
        private IContainer components;

        /// <summary>
        /// Equal values are ignored, so SelectedIndexChanged fires only on a real change, after the
        /// repaint is queued.
        /// </summary>
        public Index SelectedIndex
        {
            get => selectedIndex;
            set
            {
                if (selectedIndex != value)
                {
                    selectedIndex = value;
                    this.Invalidate();
                    SelectedIndexChanged();
                }
            }
        }

        public Index HoverIndex
        {
            get => hoverIndex;
            set
            {
                if (hoverIndex != value)
                {
                    hoverIndex = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Starts with an empty handler so raising the event needs no null check.
        /// </summary>
        public event Action SelectedIndexChanged = () =>
        {
        };

        public WifiConnectTab()
        {
            InitializeComponent();
            // All drawing happens in OnPaint with double buffering, so background and segments
            // appear in one step without flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // While the mouse is captured the control can report positions outside itself; those
            // moves leave the hover unchanged.
            if (e.Y < 0 || e.Y >= this.Height)
                return;

            // With width 266: X below 88 is Android, above 177 is TV, and 88 to 177 is iOS.
            if (e.X < this.Width / 3)
            {
                HoverIndex = Index.Android;
            }
            else if (e.X > this.Width * 2 / 3)
            {
                HoverIndex = Index.TV;
            }
            else
            {
                HoverIndex = Index.iOS;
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
            // A click after the mouse has left, with hover None, changes nothing.
            if (HoverIndex != Index.None)
            {
                SelectedIndex = HoverIndex;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Anti-aliasing smooths the arcs and ellipses of the rounded ends.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            //背景
            DrawBackgroud(e.Graphics);
            //安卓
            DrawAndroid(e.Graphics);
            //苹果
            DrawiOS(e.Graphics);
            DrawingTv(e.Graphics);
        }

        private void DrawBackgroud(Graphics graphics)
        {
            // 加边框
            int d = this.Height;
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddLine(d / 2, 0, this.Width - d / 2, 0);
                // Right end: a 180 degree sweep from the top (270) down to the bottom.
                path.AddArc(this.Width - d, 0, d - 1, d - 1, 270, 180);
                path.AddLine(this.Width - d / 2, this.Height - 1, d / 2, this.Height - 1);
                // Left end: a sweep from the bottom (90) round to the top, joining the start of
                // the top line.
                path.AddArc(0, 0, d - 1, d - 1, 90, 180);
                path.CloseAllFigures();
                using (Region region = new Region(path))
                {
                    graphics.FillRegion(Brushes.White, region);
                }

                graphics.DrawPath(boarderPen, path);
            }
        }

        /// <summary>
        /// 绘制Android选项
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawAndroid(Graphics graphics)
        {
            string str = AppSettings.Language.StartsWith("Chinese") ? "安卓" : "Android";
            Size sizeT = graphics.MeasureString(str, Fonts.Font12, 1000, StrFormat.BothCentered).ToSize();
            int iSpace = DpiHelper.GetScaledValue(4, ScaleXY.X);
            Size sizeI = DpiHelper.GetScaledSize(18, 18);
            int w = this.Width / 3;
            // Centres the icon, gap and text as one group inside the left third.
            int xPos = (w - (sizeT.Width + iSpace + sizeI.Width)) / 2;
            if (HoverIndex != Index.Android && SelectedIndex != Index.Android)
            {
                graphics.DrawImage(ResMgr.Table.TabIconAndroidNormal, new Rectangle(xPos, (this.Height - sizeI.Height) / 2, sizeI.Width, sizeI.Height));
                // The text box is twice the measured width so the string is not clipped; vertical
                // centring comes from the full height.
                graphics.DrawString(str, Fonts.Font12, hoverBrush, new Rectangle(xPos + sizeI.Width + iSpace, 0, sizeT.Width * 2, this.Height), StrFormat.VCenteredHLeft);
            }
            else
            {
                int d = this.Height;
                // Hover takes priority: a hovered segment uses the lighter brush even when it is
                // also selected.
                Brush b = HoverIndex == Index.Android ? hoverBrush : selectedBrush;
                // A rectangle from d/2 to the end of the third plus a full circle at the left
                // forms the rounded left end of the highlight.
                graphics.FillRectangle(b, d / 2, 0, w - d / 2, this.Height);
                graphics.FillEllipse(b, 0, 0, d - 1, d - 1);
                graphics.DrawImage(ResMgr.Table.TabIconAndroidHover, new Rectangle(xPos, (this.Height - sizeI.Height) / 2, sizeI.Width, sizeI.Height));
                graphics.DrawString(str, Fonts.Font12, Brushes.White, new Rectangle(xPos + sizeI.Width + iSpace, 0, sizeT.Width * 2, this.Height), StrFormat.VCenteredHLeft);
            }
        }

        /// <summary>
        /// 绘制iOS选项
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawiOS(Graphics graphics)
        {
            Size sizeT = graphics.MeasureString("iOS", Fonts.Font12, 1000, StrFormat.BothCentered).ToSize();
            int iSpace = DpiHelper.GetScaledValue(4, ScaleXY.X);
            Size sizeI = DpiHelper.GetScaledSize(18, 18);
            int w = this.Width / 3;
            // Same centring as Android, shifted by one third of the width.
            int xPos = this.Width / 3 + (w - (sizeT.Width + iSpace + sizeI.Width)) / 2;
            if (HoverIndex != Index.iOS && SelectedIndex != Index.iOS)
            {
                graphics.DrawImage(ResMgr.Table.TabIconiOSNormal, new Rectangle(xPos, (this.Height - sizeI.Height) / 2, sizeI.Width, sizeI.Height));
                graphics.DrawString("iOS", Fonts.Font12, hoverBrush, new Rectangle(xPos + sizeI.Width + iSpace, 0, sizeT.Width * 2, this.Height), StrFormat.VCenteredHLeft);
            }
            else
            {
                int m = DpiHelper.GetScaledValue(4, ScaleXY.X);
                Brush b = HoverIndex == Index.iOS ? hoverBrush : selectedBrush;
                // The fill extends m pixels past both third boundaries, overlapping the
                // neighbouring segments slightly.
                graphics.FillRectangle(b, this.Width / 3 - m, 0, w + m * 2, this.Height);
                graphics.DrawImage(ResMgr.Table.TabIconiOSHover, new Rectangle(xPos, (this.Height - sizeI.Height) / 2, sizeI.Width, sizeI.Height));
                graphics.DrawString("iOS", Fonts.Font12, Brushes.White, new Rectangle(xPos + sizeI.Width + iSpace, 0, sizeT.Width * 2, this.Height), StrFormat.VCenteredHLeft);
            }
        }

        /// <summary>
        /// 绘制TV选项
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawingTv(Graphics graphics)
        {
            Size sizeT = graphics.MeasureString("TV", Fonts.Font12, 1000, StrFormat.BothCentered).ToSize();
            int iSpace = DpiHelper.GetScaledValue(4, ScaleXY.X);
            Size sizeI = DpiHelper.GetScaledSize(18, 18);

            int w = this.Width / 3;
            // The right third starts at Width - w: with width 266 that is 178.
            int xPos = this.Width - w + (w - (sizeT.Width + iSpace + sizeI.Width)) / 2;
            if (HoverIndex != Index.TV && SelectedIndex != Index.TV)
            {
                graphics.DrawImage(ResMgr.Table.TabIconTvNormal, new Rectangle(xPos, (this.Height - sizeI.Height) / 2, sizeI.Width, sizeI.Height));
                graphics.DrawString("TV", Fonts.Font12, hoverBrush, new Rectangle(xPos + sizeI.Width + iSpace, 0, sizeT.Width * 2, this.Height), StrFormat.VCenteredHLeft);
            }
            else
            {
                int d = this.Height;
                Brush b = HoverIndex == Index.TV ? hoverBrush : selectedBrush;
                // The rectangle stops at Width - d/2 and the circle supplies the rounded right
                // end.
                graphics.FillRectangle(b, this.Width - w, 0, w - d / 2, this.Height);
                graphics.FillEllipse(b, this.Width - d, 0, d - 1, d - 1);
                graphics.DrawImage(ResMgr.Table.TabIconTvHover, new Rectangle(xPos, (this.Height - sizeI.Height) / 2, sizeI.Width, sizeI.Height));
                graphics.DrawString("TV", Fonts.Font12, Brushes.White, new Rectangle(xPos + sizeI.Width + iSpace, 0, sizeT.Width * 2, this.Height), StrFormat.VCenteredHLeft);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The design size is 266 by 28, so each third is 88 wide and the end arcs have diameter
        /// 28.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WifiConnectTab
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Transparent;
            this.Cursor = Cursors.Hand;
            this.Name = "WifiConnectTab";
            this.Size = new Size(266, 28);
            this.ResumeLayout(false);
        }
    }
}
