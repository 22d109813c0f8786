/*
 * Shows a topmost overlay, built as a single lazily created instance, that paints a small red dot
 * at CursorPos into the bitmap buffer supplied by DirectDrawForm. Setting CursorPos while the form
 * is visible calls the base UpdateWindowShow. Closing the form clears the shared field so a later
 * access builds a new one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public partial class LaserLightForm : DirectDrawForm
    {
        private static LaserLightForm instance;
        private static readonly object mutex = new object();
        /// <summary>
        /// Scaled once, when the type is first used, so later changes to the DPI scale do not
        /// resize the dot.
        /// </summary>
        private static readonly Size cursorSize = DpiHelper.GetScaledSize(6, 6);
        private Point cursorPos = new Point();

        public static LaserLightForm Instance
        {
            get
            {
                // Checks the field again under the lock, so two threads racing on the first access
                // still create only one form.
                if (instance == null)
                {
                    lock (mutex)
                    {
                        if (instance == null)
                        {
                            instance = new LaserLightForm();
                        }
                    }
                }
                return instance;
            }
        }

        public Point CursorPos
        {
            get { return cursorPos; }
            set
            {
                // Skips updating when the position is unchanged.
                if (cursorPos != value)
                {
                    cursorPos = value;

                    // A hidden form only stores the position. The new value is drawn the next time
                    // a redraw happens.
                    if (Visible)
                    {
                        UpdateWindowShow();
                    }
                }
            }
        }

        private LaserLightForm()
        {
            InitializeComponent();

            DisableUserClose = true;
            TopMost = true;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            instance = null;
        }

        protected override void DrawOnBitmapBuffer(Bitmap bitmap)
        {
            using (var g = Graphics.FromImage(bitmap))
            {
                // Clears to transparent so the previous dot is erased and only the current one
                // remains on the overlay.
                g.Clear(Color.Transparent);

                g.SmoothingMode = SmoothingMode.AntiAlias;

                // Centres the dot on cursorPos. At 100% scaling, the 6x6 dot starts 3 pixels left
                // of and above the point.
                g.FillEllipse(Brushes.Red, cursorPos.X - cursorSize.Width / 2, cursorPos.Y - cursorSize.Width / 2, cursorSize.Width, cursorSize.Height);
            }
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LaserLightForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.DisableUserClose = true;
            this.Name = "LaserLightForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
