using System.Windows.Media;

namespace Zenvitor.ZenbeVex.WPF.Edit
{
    /// <summary>
    /// Freehand stroke drawn as a smoothed curve with the pen from the LineWidth and LineColor
    /// fields.
    /// </summary>
    public class BrushElement : PathElement
    {
        private Pen drawingPen;

        public BrushElement()
        {
            AddField("LineWidth", EditConfig.LineWidth);
            AddField("LineColor", EditConfig.LineColor);
            UpdateDrawingPen();
            BeSmooth = true;
        }

        public override void Draw()
        {
            using (DrawingContext dc = Visual.RenderOpen())
            {
                if (path != null)
                {
                    dc.DrawGeometry(null, drawingPen, path);
                }
            }
        }

        protected override void OnFieldValueChanged(string fieldName)
        {
            base.OnFieldValueChanged(fieldName);
            if (fieldName == "LineColor" || fieldName == "LineWidth")
            {
                UpdateDrawingPen();
            }
        }

        private void UpdateDrawingPen()
        {
            Color lColor = Colors.Red;
            GetFieldValueAs("LineColor", ref lColor);
            int lWidth = 2;
            GetFieldValueAs("LineWidth", ref lWidth);
            drawingPen = new Pen(new SolidColorBrush(lColor), lWidth)
            {
                StartLineCap = PenLineCap.Round,
                EndLineCap = PenLineCap.Round,
                LineJoin = PenLineJoin.Round
            };
        }
    }
}
