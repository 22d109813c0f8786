/*
 * Declares what a drawing surface offers the elements it holds. It can add and remove them with or
 * without undo recording. It also exposes an element lock, undo and redo state, its edit and
 * control regions, and conversion of points to screen coordinates. It also lists the drawing
 * modes.
 */
using System;
using System.Windows;

namespace Zenvitor.ZenbeVex.WPF.Edit
{
    public interface IEditElementParent
    {
        event EventHandler EditModeChanged;
        bool ElementLock { get; }
        bool CanUndo { get; }
        bool CanRedo { get; }
        Rect EditRegion { get; }
        Rect ControlRegion { get; }
        void SetElementLock(EditElement lockingElement);
        void CancelElementLock();
        /// <summary>
        /// The memtos pass false here and hand back their own inverse, so replaying a step does not
        /// record it again.
        /// </summary>
        void AddElement(EditElement element,bool canUndo);
        void RemoveElement(EditElement element,bool canUndo);
        void RemoveAllElements(bool canUndo);
        void MakeUndoable(IEditMemto memto);
        void ClearUndoRedoState();
        Point PointToScreen(Point pt);
    }

    public enum EditMode
    {
        None,
        Line,
        Rectangle,
        Highlighter,
        Text,
        Brush,
        Arrow,
        Ellipse,
        /// <summary>
        /// Strokes drawn from outside input, such as a phone's remote drawing.
        /// </summary>
        Draw
    }
}
