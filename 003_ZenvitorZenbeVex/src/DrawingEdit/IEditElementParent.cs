using System.Drawing;

namespace Zenvitor.ZenbeVex.DrawingEdit
{
    /// <summary>
    /// Host of edit elements: its pen settings, element membership and screen coordinates.
    /// </summary>
    public interface IEditElementParent
    {
        /// <summary>
        /// Pen settings that new elements start with.
        /// </summary>
        EditConfig Config { get; }
        /// <summary>
        /// canUndo chooses whether the change is recorded in the undo history.
        /// </summary>
        void AddElement(EditElement element, bool canUndo);
        void RemoveElement(EditElement element, bool canUndo);
        Point PointToScreen(Point pt);
    }

    public enum EditMode
    {
        None,
        Brush
    }
}
