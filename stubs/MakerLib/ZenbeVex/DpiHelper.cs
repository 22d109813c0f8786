// Replaces the maker's DpiHelper: sizes designed at 96 DPI scaled to the screen's DPI.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public enum ScaleXY
    {
        X,
        Y,
    }

    public static class DpiHelper
    {
        static DpiHelper()
        {
            float dpiX = 96f, dpiY = 96f;
            try
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    dpiX = g.DpiX;
                    dpiY = g.DpiY;
                }
            }
            catch (Exception)
            {
            }
            DpiScaleFactorX = dpiX / 96f;
            DpiScaleFactorY = dpiY / 96f;
        }

        public static float DpiScaleFactorX { get; private set; }

        public static float DpiScaleFactorY { get; private set; }

        /// <summary>
        /// True above 100 %: the large (2x) images are used.
        /// </summary>
        public static bool Scaled => DpiScaleFactorX > 1f || DpiScaleFactorY > 1f;

        public static int GetScaledValue(int value, ScaleXY xy = ScaleXY.X)
        {
            return (int)Math.Round(value * Factor(xy));
        }

        public static float GetScaledValue(float value, ScaleXY xy = ScaleXY.X)
        {
            return value * Factor(xy);
        }

        public static Size GetScaledSize(int width, int height)
        {
            return new Size(GetScaledValue(width, ScaleXY.X), GetScaledValue(height, ScaleXY.Y));
        }

        public static Size GetScaledSize(Size size)
        {
            return GetScaledSize(size.Width, size.Height);
        }

        public static SizeF GetScaledSizeF(float width, float height)
        {
            return new SizeF(GetScaledValue(width, ScaleXY.X), GetScaledValue(height, ScaleXY.Y));
        }

        public static Point GetScaledPoint(int x, int y)
        {
            return new Point(GetScaledValue(x, ScaleXY.X), GetScaledValue(y, ScaleXY.Y));
        }

        public static Rectangle GetScaledRect(int x, int y, int width, int height)
        {
            return new Rectangle(GetScaledPoint(x, y), GetScaledSize(width, height));
        }

        public static RectangleF GetScaledRectF(float x, float y, float width, float height)
        {
            return new RectangleF(GetScaledValue(x, ScaleXY.X), GetScaledValue(y, ScaleXY.Y), GetScaledValue(width, ScaleXY.X), GetScaledValue(height, ScaleXY.Y));
        }

        public static Padding GetScaledPadding(int left, int top, int right, int bottom)
        {
            return new Padding(GetScaledValue(left, ScaleXY.X), GetScaledValue(top, ScaleXY.Y), GetScaledValue(right, ScaleXY.X), GetScaledValue(bottom, ScaleXY.Y));
        }

        private static float Factor(ScaleXY xy)
        {
            return xy == ScaleXY.X ? DpiScaleFactorX : DpiScaleFactorY;
        }
    }
}
