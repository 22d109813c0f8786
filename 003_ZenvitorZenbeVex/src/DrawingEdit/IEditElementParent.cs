using System;
using System.Drawing;

namespace Zenvitor.ZenbeVex.DrawingEdit
{
    /// <summary>
    /// Host of edit elements: owns element membership, the undo/redo history, the pen settings
    /// and the lock held by one element while drawing.
    /// </summary>
    public interface IEditElementParent
    {
        event EventHandler EditModeChanged;
        bool ElementLock { get; }
        bool CanUndo { get; }
        bool CanRedo { get; }
        Rectangle EditRegion { get; }
        Rectangle ControlRegion { get; }
        /// <summary>
        /// Pen settings that new elements start with.
        /// </summary>
        EditConfig Config { get; }
        void SetElementLock(EditElement lockingElement);
        void CancelElementLock();
        /// <summary>
        /// canUndo chooses whether the change is recorded in the undo history.
        /// </summary>
        void AddElement(EditElement element, bool canUndo);
        void RemoveElement(EditElement element, bool canUndo);
        void RemoveAllElements(bool canUndo);
        void MakeUndoable(IEditMemto memto);
        void ClearUndoRedoState();
        Point PointToScreen(Point pt);
    }

    public enum EditMode
    {
        None,
        Brush
    }
}
