// Replaces the maker's Zenvitor.WinAPI.User32 (window rectangle, cursor from bitmaps): user32 on Windows, WinForms elsewhere.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zenvitor.WinAPI
{
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public int X => Left;

        public int Y => Top;

        public Size Size => new Size(Right - Left, Bottom - Top);
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct IconInfo
    {
        public bool fIcon;
        public int xHotspot;
        public int yHotspot;
        public IntPtr hbmMask;
        public IntPtr hbmColor;
    }

    public static class User32
    {
        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        private static extern bool NativeGetWindowRect(IntPtr hWnd, ref RECT rect);

        [DllImport("user32.dll", EntryPoint = "CreateIconIndirect")]
        private static extern IntPtr NativeCreateIconIndirect(ref IconInfo info);

        internal static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        /// <summary>
        /// The window's bounds in screen coordinates. Outside Windows only this program's own
        /// windows are known.
        /// </summary>
        public static bool GetWindowRect(IntPtr hWnd, ref RECT rect)
        {
            if (IsWindows)
            {
                return NativeGetWindowRect(hWnd, ref rect);
            }
            Control c = Control.FromHandle(hWnd);
            if (c == null)
            {
                return false;
            }
            Rectangle r = c.Parent == null ? c.Bounds : c.Parent.RectangleToScreen(c.Bounds);
            rect.Left = r.Left;
            rect.Top = r.Top;
            rect.Right = r.Right;
            rect.Bottom = r.Bottom;
            return true;
        }

        /// <summary>
        /// A cursor or icon handle made from the bitmaps. Outside Windows there is none
        /// (IntPtr.Zero): a cursor made from it is the default one.
        /// </summary>
        public static IntPtr CreateIconIndirect(ref IconInfo info)
        {
            return IsWindows ? NativeCreateIconIndirect(ref info) : IntPtr.Zero;
        }
    }
}
