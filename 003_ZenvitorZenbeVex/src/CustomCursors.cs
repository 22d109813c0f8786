/*
 * Builds the application's custom mouse cursors from embedded bitmaps once, in the static
 * constructor, and exposes them as read-only static properties. Each cursor is made by turning a
 * bitmap into a native icon with a hotspot. A cursor that fails to build is logged and left null,
 * so callers may get null.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Zenvitor.WinAPI;

namespace Zenvitor.ZenbeVex
{
	/// <summary>
	/// Contains custom dot-net cursor objects for use
    /// throughout the application.
	/// </summary>
    internal static class CustomCursors
	{
        static log4net.ILog log = log4net.LogManager.GetLogger(typeof(CustomCursors));

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        static CustomCursors()
        {
            LoadCustomCursors();
        }

        private static void LoadCustomCursors()
        {
            HandNormal = CreateCursor(Properties.Resources.hand_normal, 3, 4);
            HandDown = CreateCursor(Properties.Resources.hand_down, 3, 4);
            Brush = CreateCursor(Properties.Resources.brush_cursor, 1, 37);
            None = CreateCursor(Properties.Resources.none_cursor, 1, 1);
            Game = CreateCursor(Properties.Resources.gameMouse, 7, 3);
        }

        /// <summary>
        /// The mask is a copy of the colour bitmap, and fIcon false makes the native object a
        /// cursor whose click point is the given hotspot, e.g. (1, 37) for the brush cursor.
        /// </summary>
        private static Cursor CreateCursor(Bitmap cursorBmp, Int32 xHotspot, Int32 yHotspot)
		{
			try
			{
                using (Bitmap mask = new Bitmap(cursorBmp))
                {
                    IconInfo tmp = new IconInfo();
                    tmp.xHotspot = xHotspot;
                    tmp.yHotspot = yHotspot;
                    tmp.fIcon = false;

                    tmp.hbmMask = mask.GetHbitmap();
                    tmp.hbmColor = cursorBmp.GetHbitmap();

                    IntPtr ptr = User32.CreateIconIndirect(ref tmp);
                    // The native icon keeps its own copies of the bitmaps, so the GDI handles from
                    // GetHbitmap are freed here.
                    DeleteObject(tmp.hbmMask);
                    DeleteObject(tmp.hbmColor);

                    return new Cursor(ptr);
                }
			}
			catch (Exception ex)
			{
                log.Warn("Failed to load custom cursor, " + ex.Message);
			    return null;
			}
		}

        public static Cursor HandNormal { get; private set; }

        public static Cursor HandDown { get; private set; }

        public static Cursor Brush { get; private set; }

        public static Cursor None { get; private set; }

        public static Cursor Game { get; private set; }
	}
}
