using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// A picture box that spins its image about the centre, used as a busy indicator.
    /// </summary>
    public class CirclePictureBox : PictureBox
    {
        private readonly Timer timer = new Timer { Interval = 50 };
        private float angle;

        public CirclePictureBox()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            timer.Tick += (o, e) =>
            {
                angle = (angle + 30) % 360;
                Invalidate();
            };
        }

        /// <summary>
        /// Size the image is drawn at; an empty size draws it over the whole control.
        /// </summary>
        public Size ImageSize { get; set; }

        public void StartRotation()
        {
            timer.Start();
        }

        public void StopRotation()
        {
            timer.Stop();
        }

        /// <summary>
        /// Turns the image back to its upright rest position.
        /// </summary>
        public void ResetRotation()
        {
            angle = 0;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (Image == null)
            {
                base.OnPaint(pe);
                return;
            }

            Size size = ImageSize.IsEmpty ? ClientSize : ImageSize;
            pe.Graphics.TranslateTransform(Width / 2f, Height / 2f);
            pe.Graphics.RotateTransform(angle);
            pe.Graphics.DrawImage(Image, -size.Width / 2f, -size.Height / 2f, size.Width, size.Height);
            pe.Graphics.ResetTransform();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
