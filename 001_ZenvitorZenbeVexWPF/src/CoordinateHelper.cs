using System;
using System.Windows;
using DrawingPoint = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// Turns screen pixels from the WinForms side into WPF device-independent units at the system
    /// DPI: at 144 DPI (150%) pixel 300 is 200 units.
    /// </summary>
    public static class CoordinateHelper
    {
        private static readonly Lazy<Size> dpiScale = new Lazy<Size>(() =>
        {
            using (var g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                return new Size(g.DpiX / 96.0, g.DpiY / 96.0);
            }
        });

        public static Point ToDeviceIndependent(DrawingPoint pt)
        {
            return new Point(pt.X / dpiScale.Value.Width, pt.Y / dpiScale.Value.Height);
        }

        public static Rect ToDeviceIndependent(Rectangle rect)
        {
            var sx = dpiScale.Value.Width;
            var sy = dpiScale.Value.Height;
            return new Rect(rect.X / sx, rect.Y / sy, rect.Width / sx, rect.Height / sy);
        }
    }
}
