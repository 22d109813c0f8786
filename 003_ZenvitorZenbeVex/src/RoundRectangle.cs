/*
 * Builds a closed GraphicsPath outlining a rectangle with rounded corners, for callers to fill,
 * draw or clip with.
 */
using System.Drawing.Drawing2D;  
using System.Drawing;  

namespace Zenvitor.ZenbeVex
{
    class RoundRectangle
    {
        public static GraphicsPath Create(float x, float y, float width, float height, float radius)
        {
            GraphicsPath roundedRect = new GraphicsPath();
            // A zero radius gives a plain rectangle; otherwise edges and quarter arcs of diameter
            // 2 * radius are added clockwise from the top-left, and CloseFigure joins the last arc
            // back to the start.
            if (radius == 0)
            {
                roundedRect.AddRectangle(new RectangleF(x, y, width, height));
            }
            else
            {
                roundedRect.AddLine(x + radius, y, x + width - (radius * 2), y);
                roundedRect.AddArc(x + width - (radius * 2), y, radius * 2, radius * 2, 270, 90);
                roundedRect.AddArc(x + width - (radius * 2), y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
                roundedRect.AddLine(x + width - (radius * 2), y + height, x + radius, y + height);
                roundedRect.AddArc(x, y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
                roundedRect.AddArc(x, y, radius * 2, radius * 2, 180, 90);
                roundedRect.CloseFigure();
            }
            return roundedRect;
        }
    }
}
