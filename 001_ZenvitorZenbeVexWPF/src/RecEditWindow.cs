/*
 * Keeps one list of strokes and a visual host in step, so that what is drawn always matches that
 * list, and records each change as a memento on an undo stack. A stroke arrives as
 * BeginDrawElement, any number of DrawingElement calls, then EndDrawElement. The stroke being
 * drawn is also the locking element, and both are cleared together when it ends or is removed.
 * Undo and Redo move mementos between the two stacks, pushing whatever Restore returns onto the
 * opposite stack.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Zenvitor.ZenbeVex.WPF.Edit;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// Transparent, click-through layer over the primary screen that shows strokes drawn from
    /// outside (a phone's remote drawing), with undo and redo. Points are in device-independent
    /// units of the screen.
    /// </summary>
    public class RecEditWindow : Window, IEditElementParent
    {
        /// <summary>
        /// Hosts the elements' visuals.
        /// </summary>
        private class VisualHost : FrameworkElement
        {
            /// <summary>
            /// Created with this element as parent, so the visuals belong to the host's visual
            /// tree.
            /// </summary>
            private readonly VisualCollection children;

            public VisualHost()
            {
                children = new VisualCollection(this);
            }

            public void Add(Visual v) => children.Add(v);

            public void Remove(Visual v) => children.Remove(v);

            /// <summary>
            /// WPF renders and hit-tests only children reported through these two overrides, so
            /// visuals added without them would stay invisible.
            /// </summary>
            protected override int VisualChildrenCount => children.Count;

            protected override Visual GetVisualChild(int index) => children[index];
        }

        private readonly VisualHost host = new VisualHost();
        /// <summary>
        /// Strokes in the order they were added; AddElement and RemoveElement change this list and
        /// the host together.
        /// </summary>
        private readonly List<EditElement> elements = new List<EditElement>();
        private readonly Stack<IEditMemto> undoStack = new Stack<IEditMemto>();
        private readonly Stack<IEditMemto> redoStack = new Stack<IEditMemto>();
        private EditElement lockingElement;
        /// <summary>
        /// Non-null only between BeginDrawElement and EndDrawElement (or removal); DrawingElement
        /// and EndDrawElement do nothing while it is null.
        /// </summary>
        private EditElement drawingElement;
        private EditMode editMode;

        /// <summary>
        /// The empty delegate lets the event be raised without a null check when no handler is
        /// attached.
        /// </summary>
        public event EventHandler EditModeChanged = delegate { };

        /// <summary>
        /// Strokes are drawn only in Draw mode.
        /// </summary>
        public EditMode EditMode
        {
            get { return editMode; }
            set
            {
                // The event fires only on a real change, so setting the same mode twice raises
                // nothing.
                if (editMode != value)
                {
                    editMode = value;
                    EditModeChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool ElementLock => lockingElement != null;
        public bool CanUndo => undoStack.Count > 0;
        public bool CanRedo => redoStack.Count > 0;
        /// <summary>
        /// Built from ActualWidth and ActualHeight, so it is an empty rect until the window has
        /// been laid out.
        /// </summary>
        public Rect EditRegion => new Rect(0, 0, ActualWidth, ActualHeight);
        public Rect ControlRegion => EditRegion;

        public RecEditWindow()
        {
            WindowStyle = WindowStyle.None;
            AllowsTransparency = true;
            Background = Brushes.Transparent;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            Topmost = true;
            Left = 0;
            Top = 0;
            // Sized to the primary screen only, in device-independent units, which is why points
            // from outside use those units.
            Width = SystemParameters.PrimaryScreenWidth;
            Height = SystemParameters.PrimaryScreenHeight;
            Content = host;
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // Mouse input goes through to the windows underneath.
            this.SetTransparent(true);
        }

        /// <summary>
        /// Starts a stroke with the pen in EditConfig.
        /// </summary>
        public void BeginDrawElement(double x, double y)
        {
            if (EditMode != EditMode.Draw)
            {
                return;
            }

            drawingElement = new BrushElement();
            // Adding with canUndo true puts the stroke on the undo stack and empties the redo
            // stack before its first point is recorded.
            AddElement(drawingElement, true);
            SetElementLock(drawingElement);
            drawingElement.HandleDrawingMouseDown(new Point(x, y));
            drawingElement.Draw();
        }

        public void DrawingElement(double x, double y)
        {
            if (drawingElement == null)
            {
                return;
            }

            drawingElement.HandleDrawingMouseMove(new Point(x, y));
            drawingElement.Draw();
        }

        public void EndDrawElement(double x, double y)
        {
            if (drawingElement == null)
            {
                return;
            }

            var pt = new Point(x, y);
            // The final point goes through a move before the up, so the end position becomes part
            // of the stroke.
            drawingElement.HandleDrawingMouseMove(pt);
            drawingElement.HandleDrawingMouseUp(pt);
            drawingElement.Draw();
            drawingElement = null;
            CancelElementLock();
        }

        public void Undo()
        {
            if (CanUndo)
            {
                // Restore reverses the step and returns its counterpart; when it returns null, the
                // step is dropped and cannot be redone.
                var memto = undoStack.Pop().Restore();
                if (memto != null)
                {
                    redoStack.Push(memto);
                }
            }
        }

        public void Redo()
        {
            if (CanRedo)
            {
                var memto = redoStack.Pop().Restore();
                if (memto != null)
                {
                    undoStack.Push(memto);
                }
            }
        }

        public void SetElementLock(EditElement lockingElement)
        {
            this.lockingElement = lockingElement;
        }

        public void CancelElementLock()
        {
            lockingElement = null;
        }

        public void AddElement(EditElement element, bool canUndo)
        {
            element.Parent = this;
            elements.Add(element);
            host.Add(element.Visual);
            element.Draw();
            if (canUndo)
            {
                MakeUndoable(new AddElementMemto(this, element));
            }
        }

        public void RemoveElement(EditElement element, bool canUndo)
        {
            // Removing an element that is not in the list returns early, so a repeated removal
            // records no memento.
            if (!elements.Remove(element))
            {
                return;
            }

            host.Remove(element.Visual);
            // Undoing the stroke being drawn ends it.
            if (element == drawingElement)
            {
                drawingElement = null;
                CancelElementLock();
            }
            if (canUndo)
            {
                MakeUndoable(new DeleteElementMemto(this, element));
            }
        }

        public void RemoveAllElements(bool canUndo)
        {
            // Iterates over a copy, because RemoveElement changes the list during the loop; with
            // canUndo true, each stroke becomes its own undo step.
            foreach (var element in elements.ToArray())
            {
                RemoveElement(element, canUndo);
            }
        }

        /// <summary>
        /// A new step clears what could be redone.
        /// </summary>
        public void MakeUndoable(IEditMemto memto)
        {
            undoStack.Push(memto);
            redoStack.Clear();
        }

        public void ClearUndoRedoState()
        {
            // Only the history is cleared; strokes already shown stay on screen.
            undoStack.Clear();
            redoStack.Clear();
        }
    }
}
