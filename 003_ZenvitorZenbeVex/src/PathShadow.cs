using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Zenvitor.ZenbeVex
{
    public static class PathShadow
    {
        /// <summary>
        /// Draws a fading shadow around the exterior of a path
        /// </summary>
        public static void DrawShadow(Graphics graphics, GraphicsPath borderPath, int shadowWidth)
        {
            if (graphics == null || borderPath == null)
            {
                return;
            }
            var rc = borderPath.GetBounds();
            // make a rectangle which can contain the entire drawing
            rc.Inflate(shadowWidth, shadowWidth);

            // in the math below, translate coords so corner of bounds is 0,0
            using (var mat = new Matrix())
            {
                mat.Translate(-rc.X, -rc.Y);
                // translate the corner of the border path to match the rendering corner
                using (var gpOrig = new GraphicsPath(borderPath.PathPoints, borderPath.PathTypes))
                {
                    gpOrig.Transform(mat);
                    mat.Reset();

                    // now scale it a tiny bit so its bigger than the original
                    mat.Scale(((rc.Width + 2) / (float)(rc.Width)), ((rc.Height + 2) / (float)(rc.Height)), System.Drawing.Drawing2D.MatrixOrder.Prepend);
                    mat.Translate(-1, -1, System.Drawing.Drawing2D.MatrixOrder.Append);

                    // the container restores the SmoothingMode afterwards
                    var state = graphics.BeginContainer();
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    // according to MSDN, GammaCorrected only effects SmoothingMode.Antialias
                    graphics.CompositingQuality = CompositingQuality.GammaCorrected;
                    try
                    {
                        using (var pen = new Pen(Color.Black))
                        {
                            // One outline is drawn per pixel of shadow width. Zero or negative
                            // width draws nothing.
                            for (int step = 1; step <= shadowWidth; step++)
                            {
                                // alpha fades logarithmically from 51 at the border to 0 at the outer edge
                                double fade = shadowWidth > 1 ? Math.Log10(step) / Math.Log10(shadowWidth) : 0d;
                                int alpha = (int)((1 - fade) * 51);
                                pen.Color = Color.FromArgb(alpha, Color.Black);

                                // The path is kept in local coordinates, so the graphics is
                                // shifted to the real position for each draw and then shifted
                                // back.
                                graphics.TranslateTransform(rc.X, rc.Y);
                                graphics.DrawPath(pen, gpOrig);
                                graphics.TranslateTransform(-rc.X, -rc.Y);
                                // Each step enlarges the path in place, so the next outline sits
                                // one pixel further out.
                                gpOrig.Transform(mat);
                            }
                        }
                    }
                    finally
                    {
                        graphics.EndContainer(state);
                    }
                }
            }
        }
    }
}
