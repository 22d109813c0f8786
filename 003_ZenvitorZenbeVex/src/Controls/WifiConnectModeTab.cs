/*
 * Paints a tab strip of text labels and tracks which one is hovered and which is selected. In
 * LANScreen mode there are three columns: quick connect, PIN code and QR code. In any other mode
 * there are only the last two. Mouse moves map the X position to HoverIndex, a click copies
 * HoverIndex into SelectedIndex, and both setters invalidate so OnPaint redraws. OnPaint splits
 * the width the same way the hit-test does, colours the hovered or selected label, and puts a dot
 * under the selected one. ScreenShotMode should be set before the control is used, because the
 * hit-test and painting both read it and setting it does not repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// Makes SelectedIndexChanged the event the Windows Forms designer wires up when the control is
    /// double-clicked.
    /// </summary>
    [DefaultEvent("SelectedIndexChanged")]
    public class WifiConnectModeTab : UserControl
    {
        /// <summary>
        /// One colour serves the hovered label, the selected label and the selection dot. These
        /// objects are kept for the control's lifetime and are not recreated on each paint.
        /// </summary>
        Brush hoverBrush = new SolidBrush(Color.FromArgb(13,131,251));
        Brush nomalBrush = new SolidBrush(Color.Black);
        Pen hoverPen = new Pen(Color.FromArgb(13, 131, 251),3);
        Font nomalFont = Fonts.Font14Bold;

        /// <summary>
        /// Starts with an empty handler, so the setter can invoke it without a null check even when
        /// nothing has subscribed.
        /// </summary>
        public event Action SelectedIndexChanged = () => { };

        public WifiConnectModeTab()
        {
            this.InitializeComponent();
            // Double buffering stops flicker from the many repaints that mouse movement triggers
            // through the HoverIndex setter.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.OptimizedDoubleBuffer, true);
        }

        private ScreenMode screenShotMode = ScreenMode.None;
        /// <summary>
        /// LANScreen gives three columns. None and CloudScreen both give two. The setter does not
        /// invalidate, so a change only shows on the next repaint.
        /// </summary>
        public ScreenMode ScreenShotMode
        {
            get
            {
                return screenShotMode;
            }
            set
            {
                screenShotMode = value;
            }
        }

        public enum ScreenMode
        {
            None,
            LANScreen,//局域网投屏
            CloudScreen,//云投屏
        }

        Index selectedIndex = Index.None;
        public Index SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                // Setting the current value again does nothing, so clicking the tab that is
                // already selected raises no event.
                if (selectedIndex != value)
                {
                    selectedIndex = value;
                    this.Invalidate();
                    // The event fires after the field is updated, so handlers that read
                    // SelectedIndex see the new tab.
                    SelectedIndexChanged();
                }
            }
        }

        Index hoverIndex = Index.None;
        public Index HoverIndex
        {
            get
            {
                return hoverIndex;
            }
            set
            {
                // The guard skips a repaint while the pointer stays inside the same column.
                if (hoverIndex != value)
                {
                    hoverIndex = value;
                    this.Invalidate();
                }
            }
        }

        public enum Index
        {
            None,
            QuickScreen,
            CodeScreen,
            QRCodeScreen
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Only the vertical range is tested. The column comes from X alone.
            if (e.Y >= 0 && e.Y < Height)
            {
                if (screenShotMode == ScreenMode.LANScreen)
                {
                    // With Width 230, Width/3 is 76 and Width*2/3 is 153. So X 0–75 is quick
                    // connect, X 76–153 is PIN code, and X 154 and above is QR code.
                    if (e.X < Width / 3)
                    {
                        HoverIndex = Index.QuickScreen;
                    }
                    else if (e.X > Width*2 / 3)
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
                    // With Width 230, X below 115 is PIN code and everything else is QR code.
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
            // Clearing the hover removes the highlight and makes a later click with no fresh mouse
            // move do nothing.
            HoverIndex = Index.None;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // A click only counts when a move has already set a hover column.
            if (HoverIndex != Index.None)
            {
                SelectedIndex = HoverIndex;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // The baseline is drawn first so the labels and the selection dot paint over it.
            DrawLine(e.Graphics);
            if (screenShotMode == ScreenMode.LANScreen)
            {
                DrawQuickScreen(e.Graphics);
            }
            DrawCodeScreen(e.Graphics);
            DrawQRCodeScreen(e.Graphics);
        }

        private void DrawQuickScreen(Graphics graphics)
        {
            // Centres the label in the left third and clamps the left edge to 0 when the text is
            // wider than the column. Example: Width 230 and text width 50 give itemwidth 76,
            // itemleft 13 and a dot centre of 38. If clamped, the dot centre is itemwidth/2
            // instead.
            string text = LangEx.Get("QuickScreen");
            Size strSize = graphics.MeasureString(text, nomalFont).ToSize();

            int itemwidth = Width / 3;
            int itemleft = (itemwidth - strSize.Width) / 2;
            if (itemleft < 0)
            {
                itemleft = 0;
            }

            if ((HoverIndex == Index.QuickScreen || SelectedIndex == Index.QuickScreen))
            {
                graphics.DrawString(text, nomalFont, hoverBrush, new Rectangle(itemleft, 0, itemwidth, Height * 2));
                if (SelectedIndex == Index.QuickScreen)
                {
                    int itemcenter = itemleft == 0 ? itemwidth / 2 : itemleft + strSize.Width / 2;
                    // The 3×3 ellipse starts 5 pixels above the bottom, so it overlaps the
                    // baseline drawn 3 pixels above the bottom.
                    graphics.DrawEllipse(hoverPen, itemcenter, this.ClientSize.Height - 5, 3, 3);
                }
            }
            else
            {
                graphics.DrawString(text, nomalFont, nomalBrush, new Rectangle(itemleft, 0, itemwidth, Height * 2));
            }

        }

        private void DrawCodeScreen(Graphics graphics)
        {
            // Uses the same label and colour logic as the quick tab, but the column depends on the
            // mode: the middle third in LANScreen mode, the left half otherwise.
            string text = LangEx.Get("QCodeScreen");
            Size strSize = graphics.MeasureString(text, nomalFont).ToSize();
            
            int itemwidth = 0;
            int itemleft = 0;
            int center = 0;
            if (screenShotMode == ScreenMode.LANScreen)
            {
                itemwidth = Width / 3;
                itemleft = itemwidth +(itemwidth - strSize.Width) / 2;
                center = itemleft + strSize.Width / 2 - DpiHelper.GetScaledValue(2, ScaleXY.X);
                // Text wider than the column is placed at a fixed offset from the column start,
                // and the dot moves to the column's middle.
                if (strSize.Width > itemwidth)
                {
                    itemleft = Width / 3 + DpiHelper.GetScaledValue(5, ScaleXY.X);
                    center = itemleft + itemwidth / 2;
                }
            }
            else
            {
                // In two-column mode this label centres in the left half. Only the left edge is
                // clamped at 0; the dot centre is computed before that clamp.
                itemwidth = Width / 2;
                itemleft = (itemwidth - strSize.Width) / 2;
                center = itemleft + strSize.Width / 2 - DpiHelper.GetScaledValue(2, ScaleXY.X);
                if (itemleft < 0)
                {
                    itemleft = 0;
                }
            }
            if ((HoverIndex == Index.CodeScreen || SelectedIndex == Index.CodeScreen))
            {
                graphics.DrawString(text, nomalFont, hoverBrush, new Rectangle(itemleft, 0, itemwidth, Height * 2));
                if (SelectedIndex == Index.CodeScreen)
                {
                    graphics.DrawEllipse(hoverPen, center, this.ClientSize.Height - 5, 3, 3);
                }
            }
            else
            {
                graphics.DrawString(text, nomalFont, nomalBrush, new Rectangle(itemleft, 0, itemwidth, Height * 2));
            }
        }

        private void DrawQRCodeScreen(Graphics graphics)
        {
            // Uses the right-hand column: the last third in LANScreen mode, the right half
            // otherwise. Width - itemwidth is the column start.
            string text = LangEx.Get("SCodeScreen");
            Size strSize = graphics.MeasureString(text, nomalFont).ToSize();
            
            int itemwidth = 0;
            int itemleft = 0;
            int center = 0;            
            if (screenShotMode == ScreenMode.LANScreen)
            {
                 itemwidth = Width / 3;
                itemleft = Width - itemwidth + (itemwidth - strSize.Width) / 2;
                center = itemleft + strSize.Width / 2 - 2;
                if (strSize.Width > itemwidth)
                {
                    itemleft = Width - itemwidth + DpiHelper.GetScaledValue(5, ScaleXY.X);                    
                    center = itemleft + itemwidth / 2;
                }                
            }
            else
            {
                itemwidth = Width / 2;
                // With Width 230, itemwidth is 115. Text 60 wide gives itemleft 115 + 27 = 142.
                itemleft = itemwidth + (itemwidth - strSize.Width) / 2;
                center = itemleft + strSize.Width / 2 - DpiHelper.GetScaledValue(2, ScaleXY.X);
                // Text wider than the half is moved to a fixed offset from the column start, and
                // the dot goes to the column's middle.
                if(strSize.Width > itemwidth)
                {
                    itemleft = Width - itemwidth + DpiHelper.GetScaledValue(5, ScaleXY.X);                    
                    center = itemleft + itemwidth / 2;
                }
            }

            if ((HoverIndex == Index.QRCodeScreen || SelectedIndex == Index.QRCodeScreen))
            {
                graphics.DrawString(text, nomalFont, hoverBrush, new Rectangle(itemleft, 0, itemwidth, Height * 2));
                if (SelectedIndex == Index.QRCodeScreen)
                {                    
                    graphics.DrawEllipse(hoverPen, center, this.ClientSize.Height - 5, 3, 3);
                }
            }
            else
            {
                graphics.DrawString(text, nomalFont, nomalBrush, new Rectangle(itemleft, 0, itemwidth, Height * 2));
            }
        }


        private void DrawLine(Graphics graphics)
        {
            using (Pen pen = new Pen(Color.LightGray, 1))
            {
                // The light grey baseline runs the full client width, 3 pixels above the bottom edge.
                graphics.DrawLine(pen, 0, this.ClientSize.Height - 3, this.ClientSize.Width, this.ClientSize.Height - 3);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container and the drawing objects held in fields are disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                hoverBrush.Dispose();
                nomalBrush.Dispose();
                hoverPen.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Sets a transparent background and a default size of 266×46, which the host overrides in
        /// its own layout.
        /// </summary>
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
        #endregion
    }
}
