using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Zenvitor.ZenbeVex.DrawingEdit
{
    /// <summary>
    /// The elements of an edit surface in drawing order, the last one on top.
    /// </summary>
    public class ElementsList : IEnumerable<EditElement>
    {
        private readonly List<EditElement> elements = new List<EditElement>();

        public int Count
        {
            get { return elements.Count; }
        }

        public void Add(EditElement element)
        {
            elements.Add(element);
        }

        public void Remove(EditElement element)
        {
            elements.Remove(element);
        }

        public void Clear()
        {
            elements.Clear();
        }

        /// <summary>
        /// Draws every element onto a surface of the given size. An element drawn on a surface of
        /// another size is stretched to this one, e.g. a stroke drawn at x 100 on a 400-wide
        /// window lands at x 200 once the window is 800 wide.
        /// </summary>
        public void Draw(Graphics g, Size size)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (EditElement element in elements)
            {
                GraphicsState state = g.Save();
                if (element.CanvasSize.Width > 0 && element.CanvasSize.Height > 0 && element.CanvasSize != size)
                {
                    g.ScaleTransform((float)size.Width / element.CanvasSize.Width,
                        (float)size.Height / element.CanvasSize.Height);
                }
                element.Draw(g);
                g.Restore(state);
            }
        }

        /// <summary>
        /// The topmost element whose bounds contain the point, or null.
        /// </summary>
        public EditElement ClickableElementAt(int x, int y)
        {
            for (int i = elements.Count - 1; i >= 0; i--)
            {
                if (elements[i].Bounds.Contains(x, y))
                {
                    return elements[i];
                }
            }
            return null;
        }

        /// <summary>
        /// A left click selects the element under it and deselects all others.
        /// </summary>
        public void OnMouseLeftUp(int x, int y)
        {
            EditElement clicked = ClickableElementAt(x, y);
            foreach (EditElement element in elements)
            {
                element.Selected = element == clicked;
            }
        }

        public void DeSelect()
        {
            foreach (EditElement element in elements)
            {
                element.Selected = false;
            }
        }

        public IEnumerator<EditElement> GetEnumerator()
        {
            return elements.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return elements.GetEnumerator();
        }
    }
}
