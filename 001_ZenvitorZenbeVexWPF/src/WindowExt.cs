/*
 * Extension methods let WPF windows be handled through Win32 (handle lookup, owner assignment and
 * toggling one extended-style bit via user32) alongside reading and writing bounds in WPF units.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using Rectangle = System.Drawing.Rectangle;

namespace Zenvitor.ZenbeVex.WPF
{
    public static class WindowExt
    {
        // winuser.h  
        private const int WS_EX_TRANSPARENT = 0x00000020;
        private const int GWL_EXSTYLE = (-20);

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hwnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hwnd, int nIndex, int dwNewLong);

        public static IntPtr GetHandle(this Window win)
        {
            // Handle is IntPtr.Zero until the window's native window exists, so calls relying on
            // it should come after that point.
            return new WindowInteropHelper(win).Handle;
        }

        public static Rect GetBounds(this Window win)
        {
            return new Rect(win.Left, win.Top, win.Width, win.Height);
        }

        public static void SetBounds(this Window win, Rect newBounds)
        {
            win.Left = newBounds.Left;
            win.Top = newBounds.Top;
            win.Width = newBounds.Width;
            win.Height = newBounds.Height;
        }

        public static void SetBounds(this Window win, Rectangle newBounds)
        {
            // The System.Drawing rectangle is passed through CoordinateHelper.ToDeviceIndependent
            // before the Rect overload assigns it.
            win.SetBounds(CoordinateHelper.ToDeviceIndependent(newBounds));
        }

        public static void SetOwner(this Window win, IntPtr ownerHandle)
        {
            var wih = new WindowInteropHelper(win);
            wih.Owner = ownerHandle;
        }

        public static void SetTransparent(this Window win, bool transparent)
        {
            IntPtr hwnd = win.GetHandle();

            // Reading the current style first keeps every other extended-style bit intact; for
            // example, 0x100 becomes 0x120 when set and returns to 0x100 when cleared.
            int exStyle = GetWindowLong(hwnd, GWL_EXSTYLE);
            if (transparent)
            {
                SetWindowLong(hwnd, GWL_EXSTYLE, exStyle | WS_EX_TRANSPARENT);
            }
            else
            {
                SetWindowLong(hwnd, GWL_EXSTYLE, exStyle & (~WS_EX_TRANSPARENT));
            }
        }
    }
}
