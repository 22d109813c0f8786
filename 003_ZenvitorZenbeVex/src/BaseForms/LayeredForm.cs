using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;

namespace Zenvitor.ZenbeVex.BaseForms
{
    /// <summary>
    /// A per-pixel alpha window (WS_EX_LAYERED). Windows shows nothing of it until
    /// UpdateLayeredWindow hands it a bitmap, so a layered form that never draws, like
    /// AppMainForm, stays invisible though it is shown.
    /// </summary>
    public class LayeredForm : BaseForm
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(LayeredForm));

        private const int WS_EX_LAYERED = 0x00080000;
        private const int WS_EX_TRANSPARENT = 0x00000020;

        private bool transparent;

        public LayeredForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With true, mouse input passes through the window to whatever lies below it.
        /// </summary>
        public void SetTransparent(bool transparent)
        {
            if (this.transparent != transparent)
            {
                this.transparent = transparent;
                if (IsHandleCreated)
                {
                    UpdateStyles();
                }
            }
        }

        /// <summary>
        /// Shows the form restored from minimized; moveIntoScreen pulls it inside the working area
        /// of its screen, activate brings it to the front with the focus.
        /// </summary>
        public void ShowOnScreen(bool activate, bool moveIntoScreen)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            if (moveIntoScreen)
            {
                Rectangle area = Screen.FromRectangle(Bounds).WorkingArea;
                int x = Math.Max(area.Left, Math.Min(Left, area.Right - Width));
                int y = Math.Max(area.Top, Math.Min(Top, area.Bottom - Height));
                Location = new Point(x, y);
            }

            Show();

            if (activate)
            {
                Activate();
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= WS_EX_LAYERED;
                if (transparent)
                {
                    cp.ExStyle |= WS_EX_TRANSPARENT;
                }
                return cp;
            }
        }

        /// <summary>
        /// Puts a 32-bit ARGB bitmap of the window's size on screen at the window's place, alpha
        /// per pixel.
        /// </summary>
        protected void UpdateLayeredWindow(Bitmap bitmap)
        {
            if (bitmap == null || !IsHandleCreated)
            {
                return;
            }

            IntPtr screenDc = Win32.GetDC(IntPtr.Zero);
            IntPtr memDc = Win32.CreateCompatibleDC(screenDc);
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr oldBitmap = IntPtr.Zero;
            try
            {
                hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                oldBitmap = Win32.SelectObject(memDc, hBitmap);

                var size = new Win32.SIZE(bitmap.Width, bitmap.Height);
                var source = new Win32.POINT(0, 0);
                var topLeft = new Win32.POINT(Left, Top);
                var blend = new Win32.BLENDFUNCTION
                {
                    BlendOp = Win32.AC_SRC_OVER,
                    BlendFlags = 0,
                    SourceConstantAlpha = 255,
                    AlphaFormat = Win32.AC_SRC_ALPHA
                };

                if (!Win32.UpdateLayeredWindow(Handle, screenDc, ref topLeft, ref size, memDc, ref source, 0, ref blend, Win32.ULW_ALPHA))
                {
                    log.WarnFormat("UpdateLayeredWindow failed: {0}.", System.Runtime.InteropServices.Marshal.GetLastWin32Error());
                }
            }
            finally
            {
                if (hBitmap != IntPtr.Zero)
                {
                    Win32.SelectObject(memDc, oldBitmap);
                    Win32.DeleteObject(hBitmap);
                }
                Win32.DeleteDC(memDc);
                Win32.ReleaseDC(IntPtr.Zero, screenDc);
            }
        }

        #region Designer stuff

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LayeredForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LayeredForm";
            this.Text = "LayeredForm";
            this.ResumeLayout(false);
        }

        #endregion Designer stuff
    }
}
