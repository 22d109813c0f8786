/*
 * Declares the native structures and functions for drawing per-pixel alpha layered windows: a
 * caller gets the screen DC, makes a compatible memory DC, selects a bitmap into it, hands both
 * DCs with POINT, SIZE and BLENDFUNCTION values to UpdateLayeredWindow, then restores and frees
 * everything in reverse order. It also exposes a few window-message and window-text calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenvitor.ZenbeVex.BaseForms
{
    /// <summary>
    /// The user32 and gdi32 calls the base forms and their users make.
    /// </summary>
    public static class Win32
    {
        /// <summary>
        /// With ULW_ALPHA the call blends through BLENDFUNCTION, and AC_SRC_ALPHA tells it the
        /// source bitmap carries its own alpha per pixel; LayeredForm pairs this with a
        /// SourceConstantAlpha of 255, so only the pixel alpha counts.
        /// </summary>
        public const int ULW_ALPHA = 0x02;
        public const byte AC_SRC_OVER = 0x00;
        public const byte AC_SRC_ALPHA = 0x01;

        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;

            public POINT(int x, int y)
            {
                X = x;
                Y = y;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct SIZE
        {
            public int cx;
            public int cy;

            public SIZE(int cx, int cy)
            {
                this.cx = cx;
                this.cy = cy;
            }
        }

        /// <summary>
        /// Pack = 1 keeps the four bytes in a row, matching the native four-byte structure passed
        /// by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SendMessageW(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", EntryPoint = "SetWindowTextW", CharSet = CharSet.Unicode)]
        public static extern bool SetWindowText(IntPtr hWnd, string text);

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report why the call failed when it returns
        /// false.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref POINT pptDst, ref SIZE psize,
            IntPtr hdcSrc, ref POINT pptSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteDC(IntPtr hDC);
    }
}
