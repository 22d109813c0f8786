using System.Drawing;

namespace Zenvitor.ZenbeVex.DrawingEdit
{
    /// <summary>
    /// One drawn element of an edit surface, placed in the parent's client coordinates. Size is
    /// the signed offset from Location to the opposite corner, so it may be negative while the
    /// element is dragged out up or left.
    /// </summary>
    public abstract class EditElement
    {
        /// <summary>
        /// Set by the parent when it creates the element.
        /// </summary>
        public IEditElementParent Parent { get; set; }

        public Point Location { get; set; }

        public Size Size { get; set; }

        public int Width
        {
            get { return Size.Width; }
        }

        public int Height
        {
            get { return Size.Height; }
        }

        /// <summary>
        /// The area covered, with a negative Size turned into a normal rectangle.
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                return Rectangle.FromLTRB(
                    System.Math.Min(Location.X, Location.X + Width), System.Math.Min(Location.Y, Location.Y + Height),
                    System.Math.Max(Location.X, Location.X + Width), System.Math.Max(Location.Y, Location.Y + Height));
            }
        }

        /// <summary>
        /// Size of the surface the element was drawn on; ElementsList.Draw stretches the element
        /// when the surface has another size since. Empty means never stretched.
        /// </summary>
        public Size CanvasSize { get; set; }

        public bool Selected { get; set; }

        public bool CanMove { get; protected set; }

        /// <summary>
        /// An element that is complete with its first click, so the parent commits it on mouse
        /// down instead of dragging it out.
        /// </summary>
        public bool DrawOnClick { get; protected set; }

        /// <summary>
        /// Draws the element in the coordinates of CanvasSize.
        /// </summary>
        public abstract void Draw(Graphics g);

        public virtual void MoveBy(int x, int y)
        {
            Location = new Point(Location.X + x, Location.Y + y);
        }

        /// <summary>
        /// Called once a draw-on-click element is committed, to show any editing UI it has.
        /// </summary>
        public virtual void Show() { }

        public virtual void OnAdded() { }

        public virtual void HandleDrawingMouseDown(Point pt) { }
        public virtual void HandleDrawingMouseMove(Point pt) { }
        public virtual void HandleDrawingMouseUp(Point pt) { }

        /// <summary>
        /// Mouse events the parent forwards while this element holds the element lock.
        /// </summary>
        public virtual void OnParentMouseLeftDown(int x, int y) { }
        public virtual void OnParentMouseMove(int x, int y) { }
        public virtual void OnParentMouseLeftUp(int x, int y) { }
    }
}
