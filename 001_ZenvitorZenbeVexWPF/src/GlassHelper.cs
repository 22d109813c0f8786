using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// Extends the DWM glass frame of a window into its client area.
    /// </summary>
    public static class GlassHelper
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct MARGINS
        {
            public int cxLeftWidth;
            public int cxRightWidth;
            public int cyTopHeight;
            public int cyBottomHeight;
        }

        [DllImport("dwmapi.dll", PreserveSig = false)]
        private static extern void DwmExtendFrameIntoClientArea(IntPtr hwnd, ref MARGINS margins);

        [DllImport("dwmapi.dll", PreserveSig = false)]
        private static extern bool DwmIsCompositionEnabled();

        /// <summary>
        /// A margin of -1 covers the whole client area. Needs the window handle, so call it from
        /// OnSourceInitialized or later; returns false when composition is off.
        /// </summary>
        public static bool ExtendGlassFrame(Window window, Thickness margin)
        {
            if (!DwmIsCompositionEnabled())
            {
                return false;
            }

            IntPtr hwnd = new WindowInteropHelper(window).Handle;
            if (hwnd == IntPtr.Zero)
            {
                return false;
            }

            // The glass shows through only where both the window and its HWND background are
            // transparent.
            window.Background = Brushes.Transparent;
            HwndSource.FromHwnd(hwnd).CompositionTarget.BackgroundColor = Colors.Transparent;

            var margins = new MARGINS
            {
                cxLeftWidth = (int)margin.Left,
                cxRightWidth = (int)margin.Right,
                cyTopHeight = (int)margin.Top,
                cyBottomHeight = (int)margin.Bottom
            };
            DwmExtendFrameIntoClientArea(hwnd, ref margins);
            return true;
        }
    }
}
