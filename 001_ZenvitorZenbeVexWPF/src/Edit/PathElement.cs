/*
 * Builds a freehand stroke from mouse input. Mouse down and move collect points. A kept move
 * either appends one straight line to the geometry or rebuilds a smoothed Bezier curve through all
 * points, depending on BeSmooth. The result is held in the protected path field for subclasses to
 * draw. Mouse up sets Left, Top, Width and Height from the collected points.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Zenvitor.ZenbeVex.WPF.Edit
{
    public abstract class PathElement : EditElement
    {
        protected PathGeometry path = null;
        private List<Point> pathPoints = new List<Point>();
        protected bool BeSmooth { get; set; }
        public PathElement() {}
        public override void HandleDrawingMouseDown(Point pt)
        {
            pathPoints.Add(pt);
        }

        public override void HandleDrawingMouseMove(Point pt)
        {
            if(pathPoints.Count == 0)
            {
                pathPoints.Add(pt);
                return;
            }
            Point ptLst = pathPoints[pathPoints.Count - 1];
            // A point is kept only if it lies more than 4 units from the last kept point in smooth
            // mode, or 1 unit otherwise. With BeSmooth false, a move from (0,0) to (0.6,0.8) has
            // distance exactly 1, so it is dropped.
            if (Distance2D(ptLst.X, ptLst.Y, pt.X, pt.Y) > (BeSmooth? 4:1))
            {
                pathPoints.Add(pt);
                if (BeSmooth) {
                    // Smooth mode rebuilds the whole curve from every point on each kept move, so
                    // the work grows with stroke length.
                    CalcPathToBezier();
                }
                else
                {
                    if (path == null)
                    {
                        path = new PathGeometry();
                    }
                    path.AddGeometry(new LineGeometry(pt, ptLst));
                }
            }
        }

        public override void HandleDrawingMouseUp(Point pt)
        {
            double left = 0, top = 0;
            double right = 0, bottom = 0;
            foreach(Point point in pathPoints)
            {
                left = point.X < left ? point.X : left;
                right = point.X > right ? point.X : right;
                top = point.Y < top ? point.Y : top;
                bottom = point.Y > bottom ? point.Y : bottom;
            }
            Left = left;
            Top = top;
            Width = right - left;
            Height = bottom - top;
        }

        private static double Distance2D(double x1, double y1, double x2, double y2)
        {
            double dx = Math.Pow(x2 - x1, 2);
            double dy = Math.Pow(y2 - y1, 2);
            return Math.Sqrt(dx + dy);
        }

        private void CalcPathToBezier()
        {
            if (pathPoints.Count > 0)
            {
                List<Point> polyList = new List<Point>();
                foreach (Point pt in pathPoints)
                {
                    polyList.Add(pt);
                }

                PathFigure pf = new PathFigure();
                pf.StartPoint = polyList[0];
                List<Point> cs = new List<Point>();
                for (int i = 0; i < polyList.Count; i++)
                {
                    cs.AddRange(Control1(polyList, i));
                }
                // Segment i ends at point i. Its controls are the second control of point i-1
                // (cs[2i-1]) and the first control of point i (cs[2i]), since each point adds two
                // entries to cs.
                for (int i = 1; i < polyList.Count; i++)
                {
                    BezierSegment pas = new BezierSegment(cs[i * 2 - 1], cs[i * 2], polyList[i], true);
                    pas.IsSmoothJoin = true;
                    pf.Segments.Add(pas);
                }
                PathFigureCollection pfc = new PathFigureCollection();
                pfc.Add(pf);
                this.path = new PathGeometry(pfc);
            }
        }

        /// <summary>
        /// Gives the two control points around point n. It takes the midpoints to both neighbours
        /// (or the point itself at an end), shifts them so their middle lands on point n, then
        /// pulls them 40% toward n. For (0,0),(10,0),(10,10) and n=1, the midpoints (5,0),(10,5)
        /// shift by (2.5,-2.5) and end at (8.5,-1.5),(11.5,1.5).
        /// </summary>
        public List<Point> Control1(List<Point> list, int n)
        {
            List<Point> con = new List<Point>();
            con.Add(new Point());
            con.Add(new Point());
            if (n == 0)
            {
                con[0] = list[0];
            }
            else
            {
                con[0] = Average(list[n - 1], list[n]);
            }
            if (n == list.Count - 1)
            {
                con[1] = list[list.Count - 1];
            }
            else
            {
                con[1] = Average(list[n], list[n + 1]);
            }
            Point P0_ = Average(con[0], con[1]);
            Point D_P = Sub(list[n], P0_);
            con[0] = Mul(Add(con[0], D_P), list[n], 0.6);
            con[1] = Mul(Add(con[1], D_P), list[n], 0.6);
            return con;
        }

        public Point Average(Point x,Point y) {
            Point pt = new Point();
            pt.X =( x.X + y.X )/ 2;
            pt.Y = (x.Y + y.Y) / 2;
            return pt;
        }
        public Point Add(Point x, Point y)
        {
            Point pt = new Point();
            pt.X = x.X + y.X;
            pt.Y = x.Y + y.Y;
            return pt;
        }

        public Point Sub(Point x, Point y)
        {
            Point pt = new Point();
            pt.X = x.X - y.X;
            pt.Y = x.Y - y.Y;
            return pt;
        }

        /// <summary>
        /// Scales x about y and returns y + (x - y)·d, so d = 0.6 moves x 40% of the way to y.
        /// </summary>
        public Point Mul(Point x, Point y,double d)
        {
            Point pt = Sub(x, y);
            pt.X = pt.X * d;
            pt.Y = pt.Y * d;
            pt = Add(y, pt);
            return pt;
        }
    }
}
