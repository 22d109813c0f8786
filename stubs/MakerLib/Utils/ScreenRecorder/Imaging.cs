// Replaces the maker's Zenvitor.Utils.ScreenRecorder.Imaging drawing helpers (string formats, rounded outlines, theme ids).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Zenvitor.Utils.ScreenRecorder.Imaging
{
    public enum ThemeId
    {
        black = 1,
    }

    public static class StrFormat
    {
        public static StringFormat BothCentered { get; } = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

        public static StringFormat VCenteredHLeft { get; } = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center };
    }

    public static class RoundedRectangle
    {
        /// <summary>
        /// A closed outline of the rectangle with corners of the given radius (0: square corners).
        /// </summary>
        public static GraphicsPath Create(int x, int y, int width, int height, int radius = 6)
        {
            var path = new GraphicsPath();
            if (radius <= 0)
            {
                path.AddRectangle(new Rectangle(x, y, width, height));
                return path;
            }
            int d = radius * 2;
            path.AddArc(x, y, d, d, 180, 90);
            path.AddArc(x + width - d, y, d, d, 270, 90);
            path.AddArc(x + width - d, y + height - d, d, d, 0, 90);
            path.AddArc(x, y + height - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// As Create, with the radius cut down to fit the rectangle.
        /// </summary>
        public static GraphicsPath Create2(int x, int y, int width, int height, int radius)
        {
            return Create(x, y, width, height, Math.Min(radius, Math.Min(width, height) / 2));
        }
    }
}
