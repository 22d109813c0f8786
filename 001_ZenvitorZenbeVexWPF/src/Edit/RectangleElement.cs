/*
 * Draws a movable rectangle outline over DrawingBounds with a cached pen built from the LineWidth
 * and LineColor fields. The pen is rebuilt whenever either field changes, so Draw just reuses it.
 */
using System.Windows;
using System.Windows.Media;

namespace Zenvitor.ZenbeVex.WPF.Edit
{
    public class RectangleElement : EditElement
    {
        protected Pen drawingPen;
        public RectangleElement()
        {
            AddField("LineWidth", EditConfig.LineWidth);
            AddField("LineColor", EditConfig.LineColor);
            UpdateDrawingPen();
            this.CanMove = true;
        }

        public override void Draw()
        {
            using (DrawingContext dc = Visual.RenderOpen())
            {
                dc.DrawRectangle(null, drawingPen, DrawingBounds);
            }
        }

        protected override void OnFieldValueChanged(string fieldName)
        {
            base.OnFieldValueChanged(fieldName);
            if (fieldName == "LineColor" | fieldName == "LineWidth")
            {
                UpdateDrawingPen();
            }
        }

        /// <summary>
        /// Falls back to red and width 2 when a field is missing or holds another type. For
        /// example, a LineWidth stored as a boxed double fails the int cast and gives width 2.
        /// </summary>
        private void UpdateDrawingPen()
        {
            Color lColor = Colors.Red;
            this.GetFieldValueAs<Color>("LineColor", ref lColor);
            int lWidth = 2;
            this.GetFieldValueAs<int>("LineWidth", ref lWidth);
            this.drawingPen = new Pen(new SolidColorBrush(lColor), lWidth);
        }

    }
}
