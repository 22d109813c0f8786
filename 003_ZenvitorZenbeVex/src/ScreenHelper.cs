/*
 * Answers screen-geometry questions for Windows Forms code: the primary screen, the screen holding
 * a control, and the union of all monitors. GetAllScreenBounds computes that union and caches it
 * in allScreenBounds, and the AllScreenToClient and ClientToAllScreen overloads use it to shift
 * coordinates so the union's top-left corner becomes the origin and back.
 */
using log4net;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public static class ScreenHelper
    {
        static ILog log = LogManager.GetLogger(typeof(ScreenHelper));
        static int screenCount = 0;
        static Rectangle allScreenBounds = Rectangle.Empty;

        /// <summary>
        /// Runs once, on first use of the class, and logs each monitor's device name and bounds.
        /// </summary>
        static ScreenHelper()
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                log.DebugFormat("Screen: {0}, {1}.", screen.DeviceName, screen.Bounds.ToString());
            }
        }

        public static Rectangle DefaultBounds
        {
            get
            {
                return Screen.PrimaryScreen.Bounds;
            }
        }

        public static Rectangle GetAllScreenBounds()
        {
            // Reuses the cached union only when the stored screen count equals the current one and
            // a union has been cached.
            if (screenCount == Screen.AllScreens.Length && allScreenBounds != Rectangle.Empty)
                return allScreenBounds;

            // Starts from an empty rectangle at the origin and stretches each edge to cover every
            // screen, e.g. screens (0,0,1920,1080) and (-1280,0,1280,1024) give
            // (-1280,0,3200,1080); widening leftward or upward keeps the old right or bottom edge
            // fixed.
            Rectangle rect = Rectangle.Empty;
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.Bounds.Left < rect.Left)
                {
                    int right = rect.Right;
                    rect.X = screen.Bounds.Left;
                    rect.Width = right - rect.X;
                }

                if (screen.Bounds.Top < rect.Top)
                {
                    int bottom = rect.Bottom;
                    rect.Y = screen.Bounds.Top;
                    rect.Height = bottom - rect.Y;
                }

                if (rect.Right < screen.Bounds.Right)
                    rect.Width = screen.Bounds.Right - rect.Left;

                if (rect.Bottom < screen.Bounds.Bottom)
                    rect.Height = screen.Bounds.Bottom - rect.Top;
            }

            allScreenBounds = rect;
            return allScreenBounds;
        }

        public static Rectangle GetControlInsideScreenBounds(Control ctrl, bool client = false)
        {
            Rectangle rect;
            // Uses the primary screen when there is one monitor, no control, or no window handle
            // yet; client converts the result into union-relative coordinates.
            if (Screen.AllScreens.Length == 1 || ctrl == null || !ctrl.IsHandleCreated)
                rect = Screen.PrimaryScreen.Bounds;
            else
                rect = Screen.FromControl(ctrl).Bounds;

            return client ? AllScreenToClient(rect) : rect;
        }

        public static Rectangle GetControlInsideScreenWorkingArea(Control ctrl)
        {
            if (Screen.AllScreens.Length > 1 && ctrl != null && ctrl.IsHandleCreated)
                return Screen.FromControl(ctrl).WorkingArea;

            return Screen.PrimaryScreen.WorkingArea;
        }

        public static Screen GetScreenByDeviceName(string deviceName)
        {
            if (!string.IsNullOrEmpty(deviceName))
            {
                foreach (Screen screen in Screen.AllScreens)
                {
                    if (screen.DeviceName == deviceName)
                        return screen;
                }
            }
            return null;
        }

        public static Point AllScreenToClient(Point pt)
        {
            Rectangle rect = GetAllScreenBounds();

            // With the union above, the screen point (-1280,100) becomes (0,100);
            // ClientToAllScreen reverses the shift.
            pt.Offset(-rect.Left, -rect.Top);
            return pt;
        }

        public static Point ClientToAllScreen(Point pt)
        {
            Rectangle rect = GetAllScreenBounds();

            pt.Offset(rect.Left, rect.Top);
            return pt;
        }

        public static Rectangle AllScreenToClient(Rectangle rect)
        {
            Rectangle rectAll = GetAllScreenBounds();

            rect.Offset(-rectAll.Left, -rectAll.Top);
            return rect;
        }

        public static Rectangle ClientToAllScreen(Rectangle rect)
        {
            Rectangle rectAll = GetAllScreenBounds();

            rect.Offset(rectAll.Left, rectAll.Top);
            return rect;
        }
    }
}
