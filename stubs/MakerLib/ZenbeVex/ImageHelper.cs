// Replaces the maker's ImageHelper: nine-slice and three-slice stretching, rotated drawing, bitmaps from memory.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public static class ImageHelper
    {
        /// <summary>
        /// Nine-slice ("jiu gong") draw of src over the whole of dst: the srcPad borders of src land
        /// on the dstPad borders of dst (corners unstretched when the paddings are equal), edges
        /// stretch along, the centre stretches both ways.
        /// </summary>
        public static void JiuGongTransform(Image src, Padding srcPad, Bitmap dst, Padding dstPad)
        {
            if (src == null || dst == null)
            {
                return;
            }
            using (Graphics g = Graphics.FromImage(dst))
            {
                JiuGongTransform(src, srcPad, new Rectangle(Point.Empty, dst.Size), dstPad, g);
            }
        }

        public static void JiuGongTransform(Image src, Padding srcPad, Rectangle dstRect, Padding dstPad, Graphics g)
        {
            if (src == null)
            {
                return;
            }
            int[] sx = { 0, srcPad.Left, src.Width - srcPad.Right, src.Width };
            int[] sy = { 0, srcPad.Top, src.Height - srcPad.Bottom, src.Height };
            int[] dx = { dstRect.Left, dstRect.Left + dstPad.Left, dstRect.Right - dstPad.Right, dstRect.Right };
            int[] dy = { dstRect.Top, dstRect.Top + dstPad.Top, dstRect.Bottom - dstPad.Bottom, dstRect.Bottom };
            DrawGrid(g, src, sx, sy, dx, dy);
        }

        /// <summary>
        /// Three horizontal bands: top and bottom (srcPad.Top/Bottom onto dstPad.Top/Bottom) and a
        /// middle that stretches; each band spans the full width.
        /// </summary>
        public static void V3Stretch(Image src, Padding srcPad, Bitmap dst, Padding dstPad)
        {
            if (src == null || dst == null)
            {
                return;
            }
            using (Graphics g = Graphics.FromImage(dst))
            {
                DrawGrid(g, src, new[] { 0, src.Width }, new[] { 0, srcPad.Top, src.Height - srcPad.Bottom, src.Height },
                    new[] { 0, dst.Width }, new[] { 0, dstPad.Top, dst.Height - dstPad.Bottom, dst.Height });
            }
        }

        /// <summary>
        /// Three vertical bands: left and right (srcPad.Left/Right onto dstPad.Left/Right) and a
        /// middle that stretches; each band spans the full height.
        /// </summary>
        public static void H3Stretch(Image src, Padding srcPad, Bitmap dst, Padding dstPad)
        {
            if (src == null || dst == null)
            {
                return;
            }
            using (Graphics g = Graphics.FromImage(dst))
            {
                DrawGrid(g, src, new[] { 0, srcPad.Left, src.Width - srcPad.Right, src.Width }, new[] { 0, src.Height },
                    new[] { 0, dstPad.Left, dst.Width - dstPad.Right, dst.Width }, new[] { 0, dst.Height });
            }
        }

        public static void FullStretch(Image src, Bitmap dst)
        {
            if (src == null || dst == null)
            {
                return;
            }
            using (Graphics g = Graphics.FromImage(dst))
            {
                DrawGrid(g, src, new[] { 0, src.Width }, new[] { 0, src.Height }, new[] { 0, dst.Width }, new[] { 0, dst.Height });
            }
        }

        /// <summary>
        /// Draws image turned by angle degrees (clockwise) so that the turned image fills rect.
        /// </summary>
        public static void DrawImageRotated(Graphics g, Image image, RectangleF rect, float angle)
        {
            if (image == null)
            {
                return;
            }
            GraphicsState state = g.Save();
            g.TranslateTransform(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
            g.RotateTransform(angle);
            bool quarter = Math.Abs(angle % 180) == 90;
            float w = quarter ? rect.Height : rect.Width;
            float h = quarter ? rect.Width : rect.Height;
            g.DrawImage(image, -w / 2, -h / 2, w, h);
            g.Restore(state);
        }

        /// <summary>
        /// A bitmap from an image file (BMP, PNG, JPEG) held in memory; null when the data is not one.
        /// </summary>
        public static Bitmap BitmapFromDataPtr(IntPtr data, int length)
        {
            if (data == IntPtr.Zero || length <= 0)
            {
                return null;
            }
            byte[] bytes = new byte[length];
            Marshal.Copy(data, bytes, 0, length);
            try
            {
                using (var ms = new MemoryStream(bytes))
                using (var img = Image.FromStream(ms))
                {
                    return new Bitmap(img);
                }
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        private static void DrawGrid(Graphics g, Image src, int[] sx, int[] sy, int[] dx, int[] dy)
        {
            using (var attributes = new ImageAttributes())
            {
                // Keeps stretched pieces from fading at their edges.
                attributes.SetWrapMode(WrapMode.TileFlipXY);
                for (int i = 0; i + 1 < sx.Length; i++)
                {
                    for (int j = 0; j + 1 < sy.Length; j++)
                    {
                        int sw = sx[i + 1] - sx[i], sh = sy[j + 1] - sy[j];
                        int dw = dx[i + 1] - dx[i], dh = dy[j + 1] - dy[j];
                        if (sw > 0 && sh > 0 && dw > 0 && dh > 0)
                        {
                            g.DrawImage(src, new Rectangle(dx[i], dy[j], dw, dh), sx[i], sy[j], sw, sh, GraphicsUnit.Pixel, attributes);
                        }
                    }
                }
            }
        }
    }
}
