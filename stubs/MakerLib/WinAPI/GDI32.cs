// Replaces the maker's Zenvitor.WinAPI GDI wrappers (device contexts, DIB section, BitBlt) with System.Drawing screen copies, so they work where gdi32 is missing.
using Microsoft.Win32.SafeHandles;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zenvitor.WinAPI
{
    public struct BitmapInfoHeader
    {
        public int Width;
        public int Height;

        public BitmapInfoHeader(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    /// <summary>
    /// The pixels of the desktop or of a window, as they are on the screen.
    /// </summary>
    public sealed class SafeWindowDCHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        private IntPtr window;

        private SafeWindowDCHandle(IntPtr window, bool valid) : base(true)
        {
            this.window = window;
            SetHandle(valid ? new IntPtr(1) : IntPtr.Zero);
        }

        public static SafeWindowDCHandle FromDesktop()
        {
            return new SafeWindowDCHandle(IntPtr.Zero, true);
        }

        public static SafeWindowDCHandle FromWindow(IntPtr hWnd)
        {
            RECT r = new RECT();
            return new SafeWindowDCHandle(hWnd, hWnd != IntPtr.Zero && User32.GetWindowRect(hWnd, ref r));
        }

        /// <summary>
        /// Where this context's (0,0) is on the screen.
        /// </summary>
        internal Point Origin()
        {
            if (window == IntPtr.Zero)
            {
                return Point.Empty;
            }
            RECT r = new RECT();
            User32.GetWindowRect(window, ref r);
            return new Point(r.Left, r.Top);
        }

        protected override bool ReleaseHandle()
        {
            return true;
        }
    }

    /// <summary>
    /// A memory context: BitBlt draws into the DIB section selected into it.
    /// </summary>
    public sealed class SafeCompatibleDCHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        internal SafeCompatibleDCHandle() : base(true)
        {
            SetHandle(new IntPtr(1));
        }

        internal SafeDibSectionHandle Selected { get; private set; }

        /// <summary>
        /// Selects the section until the returned object is disposed.
        /// </summary>
        public IDisposable SelectObject(SafeDibSectionHandle section)
        {
            SafeDibSectionHandle previous = Selected;
            Selected = section;
            return new Selection(this, previous);
        }

        protected override bool ReleaseHandle()
        {
            Selected = null;
            return true;
        }

        private sealed class Selection : IDisposable
        {
            private readonly SafeCompatibleDCHandle dc;
            private readonly SafeDibSectionHandle previous;

            public Selection(SafeCompatibleDCHandle dc, SafeDibSectionHandle previous)
            {
                this.dc = dc;
                this.previous = previous;
            }

            public void Dispose()
            {
                dc.Selected = previous;
            }
        }
    }

    /// <summary>
    /// A 32-bit bitmap; its handle is an HBITMAP of the current pixels (for Image.FromHbitmap).
    /// </summary>
    public sealed class SafeDibSectionHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr obj);

        [DllImport("gdiplus.dll")]
        private static extern int GdipDisposeImage(IntPtr image);

        internal SafeDibSectionHandle(int width, int height) : base(true)
        {
            if (width > 0 && height > 0)
            {
                Bitmap = new Bitmap(width, height);
                SetHandle(Bitmap.GetHbitmap());
            }
        }

        internal Bitmap Bitmap { get; private set; }

        /// <summary>
        /// Gives the handle the pixels drawn since it was made.
        /// </summary>
        internal void Refresh()
        {
            IntPtr old = handle;
            SetHandle(Bitmap.GetHbitmap());
            Free(old);
        }

        protected override bool ReleaseHandle()
        {
            Free(handle);
            Bitmap?.Dispose();
            return true;
        }

        private static void Free(IntPtr hBitmap)
        {
            // Mono's HBITMAP is a GDI+ image.
            if (User32.IsWindows)
            {
                DeleteObject(hBitmap);
            }
            else
            {
                GdipDisposeImage(hBitmap);
            }
        }
    }

    public static class GDI32
    {
        public static SafeCompatibleDCHandle CreateCompatibleDC(SafeWindowDCHandle dc)
        {
            return new SafeCompatibleDCHandle();
        }

        public static SafeDibSectionHandle CreateDIBSection(SafeWindowDCHandle dc, ref BitmapInfoHeader header, uint usage, out IntPtr bits, IntPtr section, uint offset)
        {
            bits = IntPtr.Zero;
            return new SafeDibSectionHandle(header.Width, Math.Abs(header.Height));
        }

        /// <summary>
        /// Copies the w x h block at (srcX, srcY) of the source context to (x, y) of the section
        /// selected into dest.
        /// </summary>
        public static bool BitBlt(SafeCompatibleDCHandle dest, int x, int y, int w, int h, SafeWindowDCHandle src, int srcX, int srcY, CopyPixelOperation rop)
        {
            SafeDibSectionHandle section = dest.Selected;
            if (section == null || section.Bitmap == null)
            {
                return false;
            }
            Point origin = src.Origin();
            using (Graphics g = Graphics.FromImage(section.Bitmap))
            {
                ScreenCopy.Copy(g, new Rectangle(origin.X + srcX, origin.Y + srcY, w, h), new Point(x, y), rop & ~CopyPixelOperation.CaptureBlt);
            }
            section.Refresh();
            return true;
        }
    }

    internal static class ScreenCopy
    {
        /// <summary>
        /// Copies the part of screenRect that lies on the screens to dest (which stands for
        /// screenRect's top-left); the rest is left as it was.
        /// </summary>
        public static void Copy(Graphics g, Rectangle screenRect, Point dest, CopyPixelOperation rop = CopyPixelOperation.SourceCopy)
        {
            Rectangle visible = Rectangle.Intersect(screenRect, SystemInformation.VirtualScreen);
            if (visible.Width <= 0 || visible.Height <= 0)
            {
                return;
            }
            g.CopyFromScreen(visible.X, visible.Y, dest.X + visible.X - screenRect.X, dest.Y + visible.Y - screenRect.Y, visible.Size, rop);
        }
    }
}
