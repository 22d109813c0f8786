/*
 * Builds a closed GraphicsPath for a rectangle with some or all corners rounded, choosing the
 * corners from a RoundStyle value; any unmatched style falls back to a plain rectangle.
 */
namespace Zenvitor.ZenbeVex.BaseForms
{
    using System.Drawing;
    using System.Drawing.Drawing2D;

    internal static class GraphicsPathHelper
    {
        /// <summary>
        /// radius is used as both the width and the height of each arc's bounding square, so it is
        /// really the corner's diameter: radius 10 gives a quarter circle of radius 5. Segments are
        /// appended in order around the figure, and GraphicsPath joins each new segment to the
        /// previous end point with a straight line. Only the arcs, plus any edge that such a join
        /// would miss, need adding.
        /// </summary>
        public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction)
        {
            GraphicsPath path = new GraphicsPath();
            // With correction, the right and bottom edges move in by one pixel, so a one-pixel pen
            // tracing the outline stays inside rect. For rect (0,0,100,50) and radius 10, the
            // top-right arc box starts at x = 100 - 10 - 1 = 89.
            int offset = correction ? 1 : 0;
            switch (style)
            {
                case RoundStyle.All:
                    // Start angles 180, 270, 0 and 90, each with a 90-degree sweep, give the
                    // top-left, top-right, bottom-right and bottom-left corners, traced clockwise.
                    path.AddArc(rect.X, rect.Y, radius, radius, 180f, 90f);
                    path.AddArc((rect.Right - radius) - offset, rect.Y, radius, radius, 270f, 90f);
                    path.AddArc((rect.Right - radius) - offset, (rect.Bottom - radius) - offset, radius, radius, 0f, 90f);
                    path.AddArc(rect.X, (rect.Bottom - radius) - offset, radius, radius, 90f, 90f);
                    break;

                case RoundStyle.Left:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180f, 90f);
                    path.AddLine(rect.Right - offset, rect.Y, rect.Right - offset, rect.Bottom - offset);
                    path.AddArc(rect.X, (rect.Bottom - radius) - offset, radius, radius, 90f, 90f);
                    break;

                case RoundStyle.Right:
                    path.AddArc((rect.Right - radius) - offset, rect.Y, radius, radius, 270f, 90f);
                    path.AddArc((rect.Right - radius) - offset, (rect.Bottom - radius) - offset, radius, radius, 0f, 90f);
                    path.AddLine(rect.X, rect.Bottom - offset, rect.X, rect.Y);
                    break;

                case RoundStyle.Top:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180f, 90f);
                    path.AddArc((rect.Right - radius) - offset, rect.Y, radius, radius, 270f, 90f);
                    path.AddLine(rect.Right - offset, rect.Bottom - offset, rect.X, rect.Bottom - offset);
                    break;

                case RoundStyle.Bottom:
                    path.AddArc((rect.Right - radius) - offset, (rect.Bottom - radius) - offset, radius, radius, 0f, 90f);
                    path.AddArc(rect.X, (rect.Bottom - radius) - offset, radius, radius, 90f, 90f);
                    path.AddLine(rect.X, rect.Y, rect.Right - offset, rect.Y);
                    break;

                case RoundStyle.BottomLeft:
                    path.AddArc(rect.X, (rect.Bottom - radius) - offset, radius, radius, 90f, 90f);
                    path.AddLine(rect.X, rect.Y, rect.Right - offset, rect.Y);
                    path.AddLine(rect.Right - offset, rect.Y, rect.Right - offset, rect.Bottom - offset);
                    break;

                case RoundStyle.BottomRight:
                    path.AddArc((rect.Right - radius) - offset, (rect.Bottom - radius) - offset, radius, radius, 0f, 90f);
                    path.AddLine(rect.X, rect.Bottom - offset, rect.X, rect.Y);
                    path.AddLine(rect.X, rect.Y, rect.Right - offset, rect.Y);
                    break;

                default:
                    // AddRectangle takes rect as given, so correction has no effect here.
                    path.AddRectangle(rect);
                    break;
            }
            path.CloseFigure();
            return path;
        }
    }
}
