/*
 * A drawing surface where a left-button press creates a new element, a drag sizes it or moves an
 * existing one, and each committed change is recorded as a memento for undo and redo. On mouse
 * down CreateElement builds the element, which is added as an uncommitted preview. Mouse move
 * resizes it, and mouse up removes it and adds it again with an undo entry. While an element holds
 * the lock from SetElementLock, mouse events go to that element instead of this path.
 * DrawOnBitmapBuffer renders every element onto the bitmap it is given. Undo and Redo move
 * mementos between two stacks, and a flag stops restores from recording new entries.
 */
using log4net;
using Zenvitor.ZenbeVex.DrawingEdit;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;

namespace Zenvitor.ZenbeVex
{
    public class WhiteBoardForm : DirectDrawForm, IEditElementParent
    {
        #region Constructor
        public WhiteBoardForm()
            : base()
        {
            InitializeComponent();
            SetToolTipFormStyle();

            this.Text = "";
            this.DisableUserClose = false;
            // New boards start in brush mode with editing enabled.
            this.Cursor = CustomCursors.Brush;
            this.EnableEditOperation = true;
        }
        #endregion

        #region EditFrame specific definitins
        public bool EnableEditOperation { get; set; }
        /// <summary>
        /// Set and cleared together by SetElementLock and CancelElementLock; the mouse handlers
        /// need both a true flag and a non-null element before they route input to the lock.
        /// </summary>
        public bool ElementLock { get; private set; }
        public EditElement CurrentLockingElement { get; private set; }
        /// <summary>
        /// An empty delegate is attached up front so the event can be raised without a null check.
        /// </summary>
        public event EventHandler EditModeChanged = delegate { };

        public event EventHandler ElementsChanged = delegate { };

        public EditMode EditMode
        {
            get { return editMode; }
            set
            {
                // Assigning the current mode does nothing and raises no event.
                if (this.editMode != value)
                {
                    this.editMode = value;
                    OnEditModeChanged();
                }
            }
        }

        public EditConfig Config
        {
            get { return config; }
        }

        public System.Drawing.Rectangle EditRegion
        {
            get
            {
                return this.ClientRectangle;
            }
        }
        
        public System.Drawing.Rectangle ControlRegion
        {
            get
            {
                // An empty rectangle contains no point, so every click inside the client area
                // counts as drawing area.
                return Rectangle.Empty;
            }
        }

        public Func<Dictionary<string, string>> DataCollector { get; private set; }

        public void SetElementLock(EditElement lockingElement)
        {
            CurrentLockingElement = lockingElement;
            ElementLock = true;
        }

        public void CancelElementLock()
        {
            CurrentLockingElement = null;
            ElementLock = false;
        }

        public void UpdateShow()
        {
            UpdateWindowShow();
        }

        private ElementsList elements = new ElementsList();
        private System.Drawing.Point mouseStartPos = System.Drawing.Point.Empty;
        private System.Drawing.Point mouseLastPos = System.Drawing.Point.Empty;
        private EditMode editMode = EditMode.Brush;
        private EditConfig config = new EditConfig();
        ILog log = LogManager.GetLogger(typeof(WhiteBoardForm));
        public void SetDataCollector(Func<Dictionary<string, string>> callback)
        {
            DataCollector = callback;
        }
        #endregion

        #region DirectDrawForm Implementation
        protected override void DrawOnBitmapBuffer(Bitmap bitmap)
        {
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // The alpha of 1 leaves every pixel slightly opaque instead of fully clear before
                // the elements are drawn on top.
                g.Clear(Color.FromArgb(1, 255, 255, 255));
                elements.Draw(g, bitmap.Size);
            }
        }
        #endregion

        #region Mouse Operations
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Only mouse down checks for EditMode.None; move and up still run, so existing drags
            // and drawings can finish.
            if (!this.Visible || !this.EnableEditOperation || this.EditMode == EditMode.None)
            {
                return;
            }

            System.Drawing.Point mousePos = e.Location;
            // mouseStartPos anchors the size of a new element, and mouseLastPos is the base for
            // the move deltas in MoveElement.
            mouseStartPos = mouseLastPos = mousePos;

            if (e.Button == MouseButtons.Left)
            {
                // Recorded even while locked, so OnMouseMove can tell whether the locked element
                // itself was grabbed.
                mouseDownElement = elements.ClickableElementAt(mousePos.X, mousePos.Y);

                if (ElementLock && CurrentLockingElement != null)
                {
                    if (!this.ControlRegion.Contains(e.X, e.Y))
                    {
                        CurrentLockingElement.OnParentMouseLeftDown(mousePos.X, mousePos.Y);
                    }
                }
                else
                {
                    if (this.EditRegion.Contains(e.X, e.Y))
                    {
                        if (!this.ControlRegion.Contains(e.X, e.Y))
                            MouseDownInValidDrawingArea(mousePos);
                    }
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (!this.Visible || !this.EnableEditOperation)
            {
                return;
            }

            System.Drawing.Point mousePos = e.Location;

            if (ElementLock && CurrentLockingElement != null)
            {
                CurrentLockingElement.OnParentMouseMove(mousePos.X, mousePos.Y);
                // The locked element moves only when it was the one pressed and allows moving;
                // this path returns without calling UpdateShow.
                if (mouseDownElement == CurrentLockingElement && mouseDownElement.CanMove)
                {
                    MoveElement(mouseDownElement, mousePos);
                }
                return;
            }

            // Dragging an existing element takes precedence over sizing a new one.
            if (mouseDownElement != null && mouseDownElement.CanMove)
            {
                MoveElement(mouseDownElement, mousePos);
                UpdateShow();
                return;
            }

            if (drawingElement != null)
            {
                // The size is measured from the press point and can be negative: start (10,20) and
                // cursor (40,15) give Size(30,-5).
                drawingElement.Size = new Size(mousePos.X - mouseStartPos.X,
                    mousePos.Y - mouseStartPos.Y);
                drawingElement.HandleDrawingMouseMove(mousePos);

                UpdateShow();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (!this.Visible || !this.EnableEditOperation)
            {
                return;
            }

            System.Drawing.Point mousePos = e.Location;

            if (e.Button == MouseButtons.Left)
            {
                mouseDownElement = null;

                if (drawingElement != null)
                {
                    // The commit runs before the element's own mouse-up handling, and the field is
                    // cleared afterwards so later moves no longer resize it.
                    FinishDrawingNewElement();
                    drawingElement.HandleDrawingMouseUp(mousePos);

                    drawingElement = null;
                }

                if (ElementLock && CurrentLockingElement != null)
                {
                    CurrentLockingElement.OnParentMouseLeftUp(mousePos.X, mousePos.Y);
                }
                else
                {
                    elements.OnMouseLeftUp(e.X, e.Y);
                }
            }
            UpdateShow();
        }

        private EditElement drawingElement = null;
        private EditElement mouseDownElement = null;

        private bool MouseDownInValidDrawingArea(System.Drawing.Point mouseDownPos)
        {
            // CreateElement returns null for every mode except Brush, and then nothing is drawn.
            if ((drawingElement = CreateElement()) == null)
                return false;

            drawingElement.Location = mouseDownPos;
            drawingElement.HandleDrawingMouseDown(mouseDownPos);

            drawingElement.Selected = true;

            // Click-drawn elements are committed at once with an undo entry, and the field is
            // cleared so move and up skip the drawing path; the others stay in the list only as an
            // uncommitted preview.
            if (drawingElement.DrawOnClick)
            {
                AddElement(drawingElement, true);
                drawingElement.Show();
                drawingElement.OnAdded();

                drawingElement = null;
            }
            else
            {
                AddElement(drawingElement, false);
            }
            return true;
        }

        void FinishDrawingNewElement()
        {
            // The preview is removed without an undo entry or a redraw and then added again with
            // one, so each drawn element leaves a single AddElementMemto. This still raises
            // ElementsChanged.
            RemoveElement(drawingElement, false, false);

            // An element is dropped only when both sides are zero; Width 0 with Height 5 is kept.
            if (drawingElement.Width != 0 || drawingElement.Height != 0)
            {
                drawingElement.Selected = false;
                AddElement(drawingElement, true);
            }
        }
        #endregion

        #region Element Operations
        private EditElement CreateElement()
        {
            EditElement element = null;
            switch (editMode)
            {
                case EditMode.Brush:
                    element = new BrushElement(this);
                    element.CanvasSize = this.Size;
                    break;
            }

            if (element != null) element.Parent = this;
            return element;
        }

        private void DeSelectAllElements()
        {
            elements.DeSelect();
        }

        public void AddElement(EditElement element, bool canUndo)
        {
            elements.Add(element);

            // Preview adds (canUndo false) neither record a memento nor raise ElementsChanged.
            if (canUndo)
                this.MakeUndoable(new AddElementMemto(this, element));

            UpdateWindowShow();

            if (canUndo)
                ElementsChanged(this, EventArgs.Empty);
        }

        public void RemoveElement(EditElement element, bool canUndo)
        {
            RemoveElement(element, canUndo, true);
        }

        private void RemoveElement(EditElement element, bool canUndo, bool updateShow)
        {
            elements.Remove(element);

            if (canUndo)
                this.MakeUndoable(new DeleteElementMemto(this, element));

            if (updateShow)
                UpdateWindowShow();

            // Raised on every removal, whether or not it can be undone.
            ElementsChanged(this, EventArgs.Empty);
        }

        public void RemoveAllElements(bool canUndo)
        {
            // One DeleteElementMemto is pushed per element in list order, so each undo step
            // restores one element, last element first.
            foreach (EditElement element in elements)
            {
                element.Selected = false;

                if (canUndo)
                    this.MakeUndoable(new DeleteElementMemto(this, element));

                
            }
            elements.Clear();
            this.UpdateShow();
            
            ElementsChanged(this, EventArgs.Empty);
        }

        private void MoveElement(EditElement element, System.Drawing.Point mouseMovePos)
        {
            if (element == null)
                return;
            // The delta is taken from the previous mouse event, not from the press: last (100,100)
            // and now (103,98) give MoveBy(3,-2).
            int movedX = mouseMovePos.X - mouseLastPos.X;
            int movedY = mouseMovePos.Y - mouseLastPos.Y;
            mouseLastPos = mouseMovePos;

            element.MoveBy(movedX, movedY);
        }
        #endregion

        #region EditMode
        private void OnEditModeChanged()
        {
            // Deselecting and redrawing happen only when elements exist, but EditModeChanged is
            // always raised.
            if (elements.Count > 0)
            {

                DeSelectAllElements();

                UpdateWindowShow();
            }
            EditModeChanged(this, EventArgs.Empty);
        }
        #endregion

        #region Undo/Redo

        private Stack<IEditMemto> undoStack = new Stack<IEditMemto>();
        private Stack<IEditMemto> redoStack = new Stack<IEditMemto>();
        /// <summary>
        /// While true, MakeUndoable ignores new mementos, so the add and remove calls a Restore
        /// makes are not recorded again, and CanUndo and CanRedo report false.
        /// </summary>
        private bool isInUndoRedo = false;

        public bool CanUndo
        {
            get
            {
                return undoStack.Count > 0 && !isInUndoRedo;
            }
        }

        public bool CanRedo
        {
            get
            {
                return redoStack.Count > 0 && !isInUndoRedo;
            }
        }

        public int ElementsCount
        {
            get
            {
                return this.elements.Count;
            }
        }

        public void MakeUndoable(IEditMemto memto)
        {
            if (isInUndoRedo || memto == null)
                return;

            // A new recorded action discards the redo history.
            if (this.CanRedo)
                redoStack.Clear();

            undoStack.Push(memto);

        }

        public void ClearUndoRedoState()
        {
            // Waits for an undo or redo in progress to finish, pumping messages every 50 ms, then
            // holds the flag while both stacks are emptied.
            while (isInUndoRedo)
            {
                System.Threading.Thread.Sleep(50);
                System.Windows.Forms.Application.DoEvents();
            }
            isInUndoRedo = true;

            this.undoStack.Clear();
            this.redoStack.Clear();

            isInUndoRedo = false;
        }

        public void Undo()
        {
            if (!this.CanUndo)
                return;

            isInUndoRedo = true;
            try
            {
                IEditMemto undoMemto = undoStack.Pop();
                // Restore returns a memento, which goes on the redo stack. Redo does the same in
                // reverse, so repeated undo and redo move one entry back and forth. If Restore
                // throws, the popped memento is on neither stack.
                redoStack.Push(undoMemto.Restore());
            }
            catch
            {
            }
            isInUndoRedo = false;
        }

        public void Redo()
        {
            if (!this.CanRedo)
                return;

            isInUndoRedo = true;
            try
            {
                IEditMemto redoMemto = redoStack.Pop();
                undoStack.Push(redoMemto.Restore());
            }
            catch
            {
            }

            isInUndoRedo = false;
        }
        #endregion

        System.Drawing.Point IEditElementParent.PointToScreen(System.Drawing.Point pt)
        {
            return this.PointToScreen(pt);
        }

        #region Dispose & Component Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;

            ClientSize = new Size(284, 262);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MirrorWhiteBoardForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "MirrorWhiteBoardForm";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
