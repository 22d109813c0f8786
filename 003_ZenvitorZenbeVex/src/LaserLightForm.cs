/*
 * A topmost shared form that draws a small red dot at CursorPos. Setting CursorPos stores the
 * point and, if it changed and the form is visible, calls UpdateWindowShow. DrawOnBitmapBuffer
 * clears the buffer to transparent and fills an anti-aliased circle around the point. Closing the
 * form clears the shared instance.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Zenvitor.ZenbeVex
{
    public partial class LaserLightForm : DirectDrawForm
    {
        private static readonly Size cursorSize = DpiHelper.GetScaledSize(6, 6);
        private static LaserLightForm instance;
        private static readonly object mutex = new object();
        private System.Drawing.Point cursorPos;

        /// <summary>
        /// Double-checked locking: the lock is taken only while no instance exists, and the null
        /// check is repeated inside it so only one form is created.
        /// </summary>
        public static LaserLightForm Instance
        {
            get
            {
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
            get
            {
                return this.cursorPos;
            }
            set
            {
                // Setting the same point again skips the redraw. While the form is hidden, only
                // the stored value changes.
                if (this.cursorPos != value)
                {
                    this.cursorPos = value;
                    if (this.Visible)
                        this.UpdateWindowShow();
                }
            }
        }

        private LaserLightForm()
        {
            this.InitializeComponent();
            this.DisableUserClose = true;
            this.TopMost = true;
        }

        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);

            instance = null;
        }

        protected override void DrawOnBitmapBuffer(Bitmap bitmap)
        {
            using (var graphics = Graphics.FromImage(bitmap))
            {
                // The buffer is cleared to transparent first so that only the new dot appears.
                graphics.Clear(Color.Transparent);
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // The circle is centred on cursorPos using half the dot's width. For example, a
                // position of (100, 50) and a 6x6 dot put the ellipse at (97, 47), 6 wide and 6
                // high.
                graphics.FillEllipse(Brushes.Red, this.cursorPos.X - LaserLightForm.cursorSize.Width / 2, this.cursorPos.Y - LaserLightForm.cursorSize.Width / 2, LaserLightForm.cursorSize.Width, LaserLightForm.cursorSize.Height);
            }
        }
    }
}
