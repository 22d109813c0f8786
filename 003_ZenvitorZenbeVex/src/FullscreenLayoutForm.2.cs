/*
 * Shows a borderless, dark form that splits its own screen area into 2 to 4 tiles, and computes
 * where child images of given sizes should sit so each keeps its aspect ratio. One lazily created
 * instance is shared through Instance; closing it clears the field, so the next call builds a
 * fresh form. GetChildrenBounds calls SeperateMe to cut the form's current screen rectangle into
 * tiles, then calls CalcSubBound to fit each size into its tile. The close button is shown only
 * while the pointer is near the top-right corner and is kept pinned there as the form resizes. The
 * close button, Escape and double-click all go through MirrorFormsMgr.ExitFullscreenLayout rather
 * than closing the form directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public class FullscreenLayoutForm : BaseForms.BaseForm
    {
        private static FullscreenLayoutForm instance;

        public static FullscreenLayoutForm Instance
        {
            // Creates the form on first access, even when it is never shown, so callers of
            // GetChildrenBounds get a live form to measure.
            get { return instance ?? (instance = new FullscreenLayoutForm()); }
        }

        public static void ShowForm()
        {
            Instance.Show();
        }

        public static void CloseForm()
        {
            // Uses the field rather than Instance, so closing never creates a form just to close
            // it.
            instance?.Close();
        }

        public static Rectangle[] GetChildrenBounds(Size[] sizes)
        {
            // Counts outside 2..4 return an empty array instead of reaching SeperateMe, whose tile
            // array would be too short for the index loop.
            if (sizes.Length >= 2 && sizes.Length  <= 4)
            {
                return Instance.InterGetChildrenBounds(sizes);
            }
            return new Rectangle[0];
        }

        private FullscreenLayoutForm()
        {
            InitializeComponent();

            DisableUserClose = true;

            btnClose.ImageSize = DpiHelper.GetScaledSize(26, 26);
            btnClose.SetImages(ResMgr.Table.PopWindowBtnCloseNormal, ResMgr.Table.PopWindowBtnCloseHover, ResMgr.Table.PopWindowBtnCloseDown);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Clearing the field lets Instance build a new form after this one closes.
            instance = null;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            UpdateLayout();

            // Subscribed after the first layout, so every later resize moves the close button back
            // to the right edge.
            SizeChanged += (a, d) => UpdateLayout();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // 防止太大的窗体超出屏幕范围
            if (Visible)
            {
                Bounds = ScreenHelper.GetControlInsideScreenBounds(this, false);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // The hot zone is twice the button's width and height at the top-right corner. For
            // example, with a 941-wide form and a 28-pixel button, x from 885 to 940 and y from 0
            // to 55 show it.
            btnClose.Visible = e.X >= Width - btnClose.Width * 2 && e.X < Width && e.Y >= 0 && e.Y < btnClose.Height * 2;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.Escape)
            {
                MirrorFormsMgr.ExitFullscreenLayout();
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            MirrorFormsMgr.ExitFullscreenLayout();
        }

        private Rectangle[] InterGetChildrenBounds(Size[] sizes)
        {
            // Tiles use the form's Left and Top, so the returned rectangles are in screen
            // coordinates rather than client coordinates.
            var bdRects = SeperateMe(sizes.Length);
            var rects = new List<Rectangle>();
            for (int i = 0; i < sizes.Length; i++)
            {
                // Pairs each size with the tile at the same index, so callers get results in their
                // input order.
                rects.Add(CalcSubBound(bdRects[i], sizes[i]));
            }
            return rects.ToArray();
        }

        private Rectangle[] SeperateMe(int n)
        {
            if (n == 2)
            {
                // Two tiles split the form left and right. With an odd width such as 941, each
                // tile is 470 wide and the last pixel column is left uncovered.
                return new Rectangle[]
                {
                    new Rectangle(Left, Top, Width / 2, Height),
                    new Rectangle(Left + Width /2, Top, Width / 2, Height)
                };
            }
            else if (n == 3)
            {
                // Three tiles put two quarters on the top row and one full-width tile across the
                // bottom half.
                return new Rectangle[]
                {
                    new Rectangle(Left, Top, Width / 2, Height / 2),
                    new Rectangle(Left + Width /2, Top, Width / 2, Height / 2),
                    new Rectangle(Left, Top + Height / 2, Width, Height / 2)
                };
            }
            else if (n == 4)
            {
                return new Rectangle[]
                {
                    new Rectangle(Left, Top, Width / 2, Height / 2),
                    new Rectangle(Left + Width /2, Top, Width / 2, Height / 2),
                    new Rectangle(Left, Top + Height / 2, Width / 2, Height / 2),
                    new Rectangle(Left + Width /2, Top + Height / 2, Width / 2, Height / 2)
                };
            }
            return new Rectangle[0];
        }

        private Rectangle CalcSubBound(Rectangle bounds, Size size)
        {
            // Compares aspect ratios by cross-multiplying, which avoids dividing. A content size
            // wider than the tile fills the width and is centred vertically; otherwise it fills
            // the height and is centred horizontally.
            if (size.Width * bounds.Height >= size.Height * bounds.Width)
            {
                // Example: a 400x300 tile with 1600x900 content gives 1600*300 >= 900*400. The
                // height is then 400*900/1600 = 225, and the top offset is (300-225)/2 = 37.
                int height = (int)(bounds.Width * (size.Height * 1d / size.Width));
                return new Rectangle(bounds.Left, bounds.Top + (bounds.Height - height) / 2, bounds.Width, height);
            }
            else
            {
                // Example: a 400x300 tile with 900x1600 content gives width 300*900/1600 = 168,
                // and the left offset is (400-168)/2 = 116.
                int width = (int)(bounds.Height * (size.Width * 1d / size.Height));
                return new Rectangle(bounds.Left + (bounds.Width - width) / 2, bounds.Top, width, bounds.Height);
            }
        }

        private void UpdateLayout()
        {
            // Anchors the button flush with the top-right corner, using the form's current width.
            btnClose.Location = new Point(Width - btnClose.Width, 0);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            MirrorFormsMgr.ExitFullscreenLayout();
        }

        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Controls.ImageButton btnClose;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new ZenbeVex.Controls.ImageButton();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.ImageDown = null;
            this.btnClose.ImageHover = null;
            this.btnClose.ImageNormal = null;
            this.btnClose.Location = new System.Drawing.Point(905, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(28, 28);
            this.btnClose.TabIndex = 0;
            this.btnClose.Visible = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FullscreenLayoutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.ClientSize = new System.Drawing.Size(941, 699);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form1";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
