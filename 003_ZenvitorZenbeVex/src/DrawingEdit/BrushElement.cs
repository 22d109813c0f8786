using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace Zenvitor.ZenbeVex.DrawingEdit
{
    /// <summary>
    /// Freehand stroke drawn as a smoothed curve through the sampled mouse points, in the pen
    /// colour the parent's config had when the stroke began.
    /// </summary>
    public class BrushElement : EditElement
    {
        private const float LineWidth = 3;

        /// <summary>
        /// Points closer than this to the last kept point are dropped, which thins the samples
        /// and keeps the curve from wobbling.
        /// </summary>
        private const double MinPointDistance = 4;

        private readonly Color lineColor;

        /// <summary>
        /// Sampled points, relative to Location so that moving the element moves the stroke.
        /// </summary>
        private readonly List<Point> points = new List<Point>();

        public BrushElement(IEditElementParent parent)
        {
            Parent = parent;
            lineColor = parent.Config.LineColor;
        }

        public override void HandleDrawingMouseDown(Point pt)
        {
            AddPoint(pt, true);
        }

        public override void HandleDrawingMouseMove(Point pt)
        {
            AddPoint(pt, false);
        }

        public override void HandleDrawingMouseUp(Point pt)
        {
            // The stroke ends where the button was released, however close that is.
            AddPoint(pt, true);
        }

        public override void Draw(Graphics g)
        {
            if (points.Count < 2)
            {
                return;
            }

            using (Pen pen = new Pen(lineColor, LineWidth))
            {
                pen.StartCap = LineCap.Round;
                pen.EndCap = LineCap.Round;
                pen.LineJoin = LineJoin.Round;
                g.DrawCurve(pen, points.Select(p => new Point(p.X + Location.X, p.Y + Location.Y)).ToArray());
            }
        }

        private void AddPoint(Point pt, bool always)
        {
            Point relative = new Point(pt.X - Location.X, pt.Y - Location.Y);
            double distance = double.MaxValue;
            if (points.Count > 0)
            {
                Point last = points[points.Count - 1];
                distance = Math.Sqrt(Math.Pow(relative.X - last.X, 2) + Math.Pow(relative.Y - last.Y, 2));
            }
            if (distance != 0 && (always || distance > MinPointDistance))
            {
                points.Add(relative);
            }
            // The size is the extent of the points, not the offset to the pointer that the form
            // sets before each move, so a loop that ends where it began keeps its size.
            Size = new Size(points.Max(p => p.X) - points.Min(p => p.X), points.Max(p => p.Y) - points.Min(p => p.Y));
        }
    }
}
