using System;
using System.Windows.Media;

namespace Zenvitor.ZenbeVex.WPF.Edit
{
    /// <summary>
    /// Pen that new elements start with.
    /// </summary>
    public static class EditConfig
    {
        public static int LineWidth { get; set; } = 2;

        public static Color LineColor { get; set; } = Colors.Red;

        /// <summary>
        /// color is 0xRRGGBB, e.g. 0xFF0000 is red; size is rounded to whole units.
        /// </summary>
        public static void SetColorWidth(int color, double size)
        {
            LineColor = Color.FromRgb((byte)(color >> 16), (byte)(color >> 8), (byte)color);
            LineWidth = (int)Math.Round(size);
        }
    }
}
