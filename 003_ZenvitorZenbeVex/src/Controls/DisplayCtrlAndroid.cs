using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// The Android mirror picture. Frame data is rendered into its window by the native decoder;
    /// bitmap frames (JPEG over WebSocket) are set as Image and painted here, stretched to the
    /// control and turned by Rotate quarter turns.
    /// </summary>
    public class DisplayCtrlAndroid : IMEInputCtrl
    {
        private Image image;
        private int imageRotate;

        public DisplayCtrlAndroid()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            BackColor = Color.Black;
        }

        /// <summary>
        /// Each bitmap frame is a new image owned by this control: the one it replaces is disposed.
        /// </summary>
        public Image Image
        {
            get { return image; }
            set
            {
                if (!object.ReferenceEquals(image, value))
                {
                    var old = image;
                    image = value;
                    old?.Dispose();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// View rotation in quarter turns, 0 to 3, counter-clockwise.
        /// </summary>
        public int Rotate
        {
            get { return imageRotate; }
            set
            {
                if (imageRotate != value)
                {
                    imageRotate = value;
                    Invalidate();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (image == null)
            {
                return;
            }
            // Drawn about the centre; an odd turn swaps the picture's sides.
            e.Graphics.TranslateTransform(Width / 2f, Height / 2f);
            e.Graphics.RotateTransform(-90f * imageRotate);
            SizeF size = imageRotate % 2 == 0 ? new SizeF(Width, Height) : new SizeF(Height, Width);
            e.Graphics.DrawImage(image, -size.Width / 2, -size.Height / 2, size.Width, size.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Image = null;
            }
            base.Dispose(disposing);
        }
    }
}
