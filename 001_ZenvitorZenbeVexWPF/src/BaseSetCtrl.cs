/*
 * Hosts one editing sub-control on a canvas and lets the user select, move and resize it, keeping
 * the width-to-height ratio it had when the drag began. SetFunction picks and creates the
 * sub-control. The forwarding methods, GetData and LoadData then talk to it through its concrete
 * type or optional interfaces. The mouse handlers share a snapshot taken on left-button down:
 * movingStartPos, movingStartBounds and mouseMoveDirection. MoveWithShift recomputes bounds from
 * that snapshot on every move. StretchSelfBounds and StretchContainerSize record the last
 * placement, so Stretch can rescale it proportionally when the surrounding container changes size.
 */
using Zenvitor.ZenbeVex.WPF.Controls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// BaseSetCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class BaseSetCtrl : UserControl, IKeyConflictShower
    {
        /// <summary>
        /// Decides which sub-control SetFunction creates and which data type GetData builds; None,
        /// the default until SetFunction runs, makes GetData return null.
        /// </summary>
        public enum Function
        {
            None,
            Rocker,
            Key,
            Aim,
            Fire
        };

        /// <summary>
        /// Smallest width and height in pixels that the resize paths allow.
        /// </summary>
        private static readonly double minw = 64;
        private static readonly double minh = 64;

        private bool isSelected;
        private bool capturingMouse;
        /// <summary>
        /// Canvas bounds and canvas-relative pointer position captured on left-button down. Each
        /// move is computed from these rather than incrementally, so rounding does not accumulate
        /// during a drag.
        /// </summary>
        private Rect movingStartBounds;
        private Point movingStartPos;
        private UIElement subCtrl;
        private IKeyCtrlParent kcParent;

        /// <summary>
        /// Initialised with empty delegates so they can be raised without a null check.
        /// </summary>
        public event EventHandler Selected = delegate { };
        public event EventHandler OnDelete = delegate { };

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    OnIsSelectedChanged();
                }
            }
        }
        /// <summary>
        /// -1 while no drag is in progress, 0 when the press landed outside every gripper
        /// (whole-control move), otherwise the gripper slot number from CheckMouseMoveDirection.
        /// </summary>
        public int mouseMoveDirection = -1;
        public Function Func { get; private set; }
        /// <summary>
        /// Right and bottom limits for moving and resizing, in canvas coordinates; a value of 0 or
        /// less turns the corresponding clamp off.
        /// </summary>
        public double MaxMoveRight { get; set; }
        public double MaxMoveBottom { get; set; }
        /// <summary>
        /// Last applied bounds and the container size they belong to; Stretch scales from this
        /// pair, and MoveWithShift refreshes the bounds after each accepted drag.
        /// </summary>
        public Rect StretchSelfBounds { get; set; }
        public Size StretchContainerSize { get; set; }
        public Canvas CanvasParent { get; set; }

        public BaseSetCtrl(IKeyCtrlParent kcParent)
        {
            InitializeComponent();
            this.kcParent = kcParent;

            gridHelp.Visibility = System.Windows.Visibility.Collapsed;
            tbHelp.Text = L10N.Get("KeySettingHelp");
            Loaded += OnLoaded;
        }

        /// <summary>
        /// The size handlers are attached only once the control is loaded, and the help bubble is
        /// laid out immediately with the text measured at that point.
        /// </summary>
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            gridRoot.SizeChanged += gridRoot_SizeChanged;
            tbHelp.SizeChanged += tbHelp_SizeChanged;

            UpdateHelpSize();
        }

        /// <summary>
        /// Creates at most one sub-control per call and adds it to contentRoot. Calling it twice
        /// adds a second child while subCtrl refers only to the newest one. Only Key and Aim get
        /// UnFocusHelpHandler, which moves focus onto btnClose; Fire gets no handlers.
        /// </summary>
        public void SetFunction(Function func)
        {
            Func = func;
            if (func == Function.Rocker)
            {
                this.subCtrl = new RockerSetCtrl(kcParent) {ShowHelpHandler = ShowHelp};
                this.contentRoot.Children.Add(this.subCtrl);
            }
            else if (func == Function.Key)
            {
                this.subCtrl = new KeySetCtrl(kcParent) {UnFocusHelpHandler = delegate() { this.btnClose.Focus(); }, ShowHelpHandler = ShowHelp };
                this.contentRoot.Children.Add(this.subCtrl);
            }
            else if (func == Function.Aim)
            {
                this.subCtrl = new AimSetCtrl(kcParent) { UnFocusHelpHandler = delegate() { this.btnClose.Focus(); }, ShowHelpHandler = ShowHelp };
                this.contentRoot.Children.Add(this.subCtrl);
            }
            else if (func == Function.Fire)
            {
                this.subCtrl = new FireSetCtrl();
                this.contentRoot.Children.Add(this.subCtrl);
            }
        }

        /// <summary>
        /// The forwarding methods silently do nothing when the sub-control does not implement the
        /// interface, including the Fire control or no function at all.
        /// </summary>
        public void CheckShowKeyConflict(int key, bool conflict)
        {
            (this.subCtrl as IKeyConflictShower)?.CheckShowKeyConflict(key, conflict);
        }

        public void OnAdded()
        {
            (this.subCtrl as ISetSubCtrl)?.OnAdded();
        }

        public void OnRemoving()
        {
            (this.subCtrl as ISetSubCtrl)?.OnRemoving();
        }

        /// <summary>
        /// Builds the data subclass that matches Func and lets the sub-control fill in its own
        /// fields. Fire yields a plain BaseData holding only geometry, and Func None yields null.
        /// </summary>
        public virtual KeyboardUIData.BaseData GetData()
        {
            KeyboardUIData.BaseData data = null;
            if (this.Func == Function.Rocker)
            {
                var d = new KeyboardUIData.RockerData();
                (this.subCtrl as RockerSetCtrl)?.GetData(d);
                data = d;
            }
            else if (this.Func == Function.Key)
            {
                var d = new KeyboardUIData.KeyData();
                (this.subCtrl as KeySetCtrl)?.GetData(d);
                data = d;
            }
            else if (this.Func == Function.Aim)
            {
                var d = new KeyboardUIData.AimData();
                (this.subCtrl as AimSetCtrl)?.GetData(d);
                data = d;
            }
            else if (this.Func == Function.Fire)
            {
                data = new KeyboardUIData.BaseData();
            }

            // Geometry comes from this host, not from the sub-control: the attached Canvas
            // position plus the explicit Width and Height set by dragging or stretching.
            if (data != null)
            {
                data.Left = Canvas.GetLeft(this);
                data.Top = Canvas.GetTop(this);
                data.Width = Width;
                data.Height = Height;
            }
            return data;
        }

        /// <summary>
        /// Passes only the sub-control's content and does not apply position or size. A data object
        /// of the wrong subclass reaches the sub-control as null through the as-cast, and Fire data
        /// is ignored.
        /// </summary>
        public void LoadData(KeyboardUIData.BaseData data)
        {
            if (data != null)
            {
                if (Func == Function.Rocker)
                {
                    (this.subCtrl as RockerSetCtrl)?.LoadData(data as KeyboardUIData.RockerData);
                }
                else if (Func == Function.Key)
                {
                    (this.subCtrl as KeySetCtrl)?.SetData(data as KeyboardUIData.KeyData);
                }
                else if (Func == Function.Aim)
                {
                    (this.subCtrl as AimSetCtrl)?.SetData(data as KeyboardUIData.AimData);
                }
            }
        }

        /// <summary>
        /// Inactive hides the border, close button and grippers with Hidden, so layout space is
        /// kept, and turns off hit testing so the control no longer reacts to the mouse.
        /// </summary>
        public void SetActive(bool active)
        {
            IsHitTestVisible = active;
            UIElement[] elements = { outterBorder, btnClose, gripper1, gripper3, gripper6, gripper8 };
            foreach (var element in elements)
            {
                element.Visibility = active ? Visibility.Visible : Visibility.Hidden;
            }

            (this.subCtrl as ISetSubCtrl)?.OnSetActive(active);
        }

        public void UpdateMoveDirection(Point pt)
        {
            mouseMoveDirection = CheckMouseMoveDirection(pt);
            this.Cursor = CheckMovingCursor();
        }

        /// <summary>
        /// Scales the stored bounds by the ratio of new to stored container size. For example,
        /// bounds (100,60,200,100) recorded for 800x600 become (200,90,400,150) when stretched to
        /// 1600x900.
        /// </summary>
        public void Stretch(double containerCX, double containerCY)
        {
            // An unchanged size returns early, so repeated calls with the same size do not touch
            // layout.
            if (StretchContainerSize.Width == containerCX && StretchContainerSize.Height == containerCY)
            {
                return;
            }
            // A zero stored container size would divide by zero, so nothing happens until
            // StretchContainerSize has been set to a real size.
            if (StretchContainerSize.Width > 0 && StretchContainerSize.Height > 0)
            {
                double scaleX = containerCX / StretchContainerSize.Width;
                double scaleY = containerCY / StretchContainerSize.Height;
                var x = StretchSelfBounds.X * scaleX;
                var y = StretchSelfBounds.Y * scaleY;
                var w = StretchSelfBounds.Width * scaleX;
                var h = StretchSelfBounds.Height * scaleY;

                Canvas.SetLeft(this, x);
                Canvas.SetTop(this, y);
                this.Width = w;
                this.Height = h;

                // Storing the new size and bounds makes the next call scale relative to this
                // result rather than the original placement.
                StretchContainerSize = new Size(containerCX, containerCY);
                StretchSelfBounds = new Rect(x, y, w, h);
            }
        }

        /// <summary>
        /// While the close button has focus, every key press is marked handled in the tunnelling
        /// phase, so the bubbling KeyDown that would normally follow does not reach the focused
        /// element; the sub-controls' UnFocusHelpHandler parks focus there.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            if (this.btnClose.IsFocused)
            {
                e.Handled = true;
            }
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            IsSelected = true;
        }

        /// <summary>
        /// Starts a drag: the gripper under the pointer fixes the mode and cursor, and the starting
        /// snapshot is taken in canvas coordinates.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            UpdateMoveDirection(e.GetPosition(this));

            movingStartPos = e.GetPosition(CanvasParent);
            movingStartBounds = new Rect(Canvas.GetLeft(this), Canvas.GetTop(this), ActualWidth, ActualHeight);

            // Capture keeps move and button-up events coming to this control when the pointer
            // leaves it. The result is remembered so release happens only if capture succeeded.
            capturingMouse = CaptureMouse();
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            // Resetting to -1 makes any later MoveWithShift call fall into its default branch and
            // do nothing.
            mouseMoveDirection = -1;

            if (capturingMouse)
            {
                ReleaseMouseCapture();
            }
            Cursor = Cursors.SizeAll;
        }

        void ShowHelp(bool show)
        {
            gridHelp.Visibility = show ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point pt = e.GetPosition(CanvasParent);
                MoveWithShift(pt);
            }
        }

        /// <summary>
        /// Selection shows the border and the four grippers. Selected is raised only on the change
        /// to true, not on deselection.
        /// </summary>
        void OnIsSelectedChanged()
        {
            outterBorder.Visibility = IsSelected ? Visibility.Visible : Visibility.Hidden;
            Rectangle[] rects = { gripper1, gripper3, gripper6, gripper8 };
            foreach (var rect in rects)
            {
                rect.Visibility = IsSelected ? Visibility.Visible : Visibility.Hidden;
            }

            if (IsSelected)
            {
                Selected(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Hit-tests the grippers in this control's coordinates and returns the array index plus
        /// one. gripper1, gripper3, gripper6 and gripper8 therefore map to 1, 3, 6 and 8, the null
        /// slots can never match, and 0 means no gripper was hit.
        /// </summary>
        int CheckMouseMoveDirection(Point point)
        {
            Rectangle[] rects = { gripper1, null, gripper3, null, null, gripper6, null, gripper8 };
            for (int i = 0; i < rects.Length; i++)
            {
                Rectangle rect = rects[i];
                if (rect != null)
                {
                    Point topLeft = rect.TransformToAncestor(this).Transform(new Point(0, 0));
                    Size size = new Size(rect.ActualWidth, rect.ActualHeight);
                    Rect rectBounds = new Rect(topLeft, size);
                    if (rectBounds.Contains(point))
                    {
                        return i + 1;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Maps a direction code to a resize cursor; 0 and -1 fall through to the move cursor.
        /// </summary>
        Cursor CheckMovingCursor()
        {
            switch (mouseMoveDirection)
            {
                case 1:
                case 8:
                    return Cursors.SizeNWSE;
                case 2:
                case 7:
                    return Cursors.SizeNS;
                case 3:
                case 6:
                    return Cursors.SizeNESW;
                case 4:
                case 5:
                    return Cursors.SizeWE;
                default:
                    break;
            }
            return Cursors.SizeAll;
        }

        /// <summary>
        /// Moves the left edge while keeping the starting right edge fixed. With start x=100 and
        /// width 200 (right 300), a drag of -150 clamps x to 0 and gives width 300. A drag of +250
        /// clamps x to 300-64=236 and gives width 64.
        /// </summary>
        void ResizeByX(Point pt, ref double x, ref double w)
        {
            x = movingStartBounds.X + (pt.X - movingStartPos.X);
            if (x < 0)
            {
                x = 0;
            }
            else if (x > movingStartBounds.Right - minw)
            {
                x = movingStartBounds.Right - minw;
            }
            // Width is derived from the clamped x, so the minimum width and the left limit of 0
            // both hold.
            w = movingStartBounds.Right - x;
        }

        void ResizeByY(Point pt, ref double y, ref double h)
        {
            y = movingStartBounds.Y + (pt.Y - movingStartPos.Y);
            if (y < 0)
            {
                y = 0;
            }
            else if (y > movingStartBounds.Bottom - minh)
            {
                y = movingStartBounds.Bottom - minh;
            }
            h = movingStartBounds.Bottom - y;
        }

        /// <summary>
        /// Moves the right edge from the fixed starting x: width is at least minw and, when
        /// MaxMoveRight is positive, no wider than the room left up to it.
        /// </summary>
        void ResizeByW(Point pt, ref double w)
        {
            double x = movingStartBounds.X;
            w = movingStartBounds.Width + (pt.X - movingStartPos.X);
            if (w < minw)
            {
                w = minw;
            }
            if (x + w > MaxMoveRight && MaxMoveRight > 0)
            {
                w = MaxMoveRight - x;
            }
        }

        /// <summary>
        /// Same as ResizeByW for the bottom edge; its height floor is minw, which equals minh.
        /// </summary>
        void ResizeByH(Point pt, ref double h)
        {
            double y = movingStartBounds.Y;
            h = movingStartBounds.Height + (pt.Y - movingStartPos.Y);
            if (h < minw)
            {
                h = minw;
            }
            if (y + h > MaxMoveBottom && MaxMoveBottom > 0)
            {
                h = MaxMoveBottom - y;
            }
        }

        /// <summary>
        /// Applies one drag step. Every candidate rectangle is computed from the starting snapshot
        /// and either applied whole or discarded when valid is false. A rejected step leaves the
        /// control where the last accepted step put it.
        /// </summary>
        void MoveWithShift(Point pt)
        {
            double x = movingStartBounds.X;
            double y = movingStartBounds.Y;
            double w = movingStartBounds.Width;
            double h = movingStartBounds.Height;
            // Starting width divided by height, e.g. 2.0 for 100x50. Resizing along one axis
            // derives the other from it, so a drag to width 120 gives height 60.
            double hwRatio = w / h;

            // Moving may push the control up to half of its current size past each edge. Width 100
            // lets x range from -50 up to MaxMoveRight + 50 - w.
            var minLeft = 0 - this.Width / 2;
            var minTop = 0 - this.Height / 2;
            var maxRight = MaxMoveRight + this.Width / 2;
            var maxBottom = MaxMoveBottom + this.Height / 2;

            bool valid = true;
            switch (mouseMoveDirection)
            {
                case 0://center
                    x = movingStartBounds.X + (pt.X - movingStartPos.X);
                    if (x < minLeft)
                    {
                        x = minLeft;
                    }
                    else if (MaxMoveRight > 0 && x + w > maxRight)
                    {
                        x = maxRight - w;
                    }
                    y = movingStartBounds.Y + (pt.Y - movingStartPos.Y);
                    if (y < minTop)
                    {
                        y = minTop;
                    }
                    else if (MaxMoveBottom > 0 && y + h > maxBottom)
                    {
                        y = maxBottom - h;
                    }
                    break;
                // The top-left gripper moves the left edge. The height follows the ratio and grows
                // upward from the fixed starting bottom edge; the step is rejected if the height
                // drops under minh or the top passes minTop.
                case 1://top left
                    {
                        ResizeByX(pt, ref x, ref w);

                        //keep width/height ratio
                        h = w / hwRatio;
                        y = movingStartBounds.Bottom - h;

                        if (h < minh || y < minTop)
                        {
                            valid = false;
                        }
                    }
                    break;
                case 2://top middle
                    {
                        ResizeByY(pt, ref y, ref h);

                        //keep width/height ratio
                        w = h * hwRatio;
                        x = movingStartBounds.Right - this.Width;

                        if (w < minw || x < minLeft)
                        {
                            valid = false;
                        }
                    }
                    break;
                case 3://top right
                    {
                        ResizeByW(pt, ref w);

                        //keep width/height ratio
                        h = w / hwRatio;
                        y = movingStartBounds.Bottom - h;

                        if (h < minh || y < minTop)
                        {
                            valid = false;
                        }
                    }
                    break;
                // The gripper6 code lands here: x and width follow the pointer, height follows the
                // ratio, and the top edge stays at the starting y.
                case 4:
                case 6://left
                    {
                        ResizeByX(pt, ref x, ref w);

                        //keep width/height ratio
                        h = w / hwRatio;

                        if (h < minh || (MaxMoveBottom > 0 && y + h > maxBottom))
                        {
                            valid = false;
                        }
                    }
                    break;
                // The gripper8 code lands here: the right edge follows the pointer, height follows
                // the ratio, and the control grows from its fixed starting top-left corner.
                case 5:
                case 8://right
                    {
                        ResizeByW(pt, ref w);

                        //keep width/height ratio
                        h = w / hwRatio;

                        if (h < minh || (MaxMoveBottom > 0 && y + h > maxBottom))
                        {
                            valid = false;
                        }
                    }
                    break;
                // Bottom-edge resize with the fixed starting top-left corner; width follows the
                // ratio and must stay within maxRight.
                case 7://bottom middle
                    {
                        ResizeByH(pt, ref h);

                        //keep width/height ratio
                        w = h * hwRatio;

                        if (w < minw || (MaxMoveRight > 0 && x + w > maxRight))
                        {
                            valid = false;
                        }
                    }
                    break;
                default:
                    return;
            }

            // Recording StretchSelfBounds here keeps a later Stretch call based on the dragged
            // placement instead of the old one.
            if (valid)
            {
                Canvas.SetLeft(this, x);
                Canvas.SetTop(this, y);
                Width = w;
                Height = h;

                StretchSelfBounds = new Rect(x, y, w, h);
            }
        }

        /// <summary>
        /// The sub-control is told it is being removed before listeners of OnDelete act on this
        /// control.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            OnRemoving();
            OnDelete(this, EventArgs.Empty);
        }

        void tbHelp_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateHelpSize();
        }

        void gridRoot_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateHelpLocation();
        }

        /// <summary>
        /// An explicit tbHelp Width of 0 skips the layout. Otherwise the bubble is sized to the
        /// measured text plus 12 of padding and 25 for the arrow.
        /// </summary>
        void UpdateHelpSize()
        {
            if (this.tbHelp.Width == 0)
            {
                return;
            }
            double pad = 12;
            double arrowWidth = 25;
            this.gridHelp.Width = this.tbHelp.ActualWidth + pad + arrowWidth;
            var w = this.gridHelp.Width;
            var h = this.gridHelp.Height;

            // Draws a speech-bubble outline inset by one pixel. The body runs from y=pad down to
            // h-1, and a notch rises to a point at (w/2, 0) on the top edge. For a width of 200
            // the notch spans x 88 to 100.
            plgHelp.Points = new PointCollection();
            plgHelp.Points.Add(new Point(1, pad));
            plgHelp.Points.Add(new Point(w / 2 - pad, pad));
            plgHelp.Points.Add(new Point(w / 2, 0));
            plgHelp.Points.Add(new Point(w / 2, pad));
            plgHelp.Points.Add(new Point(w - 1, pad));
            plgHelp.Points.Add(new Point(w - 1, h - 1));
            plgHelp.Points.Add(new Point(1, h - 1));

            UpdateHelpLocation();
        }

        /// <summary>
        /// Centres the bubble horizontally over this control; a control 200 wide with a bubble 150
        /// wide gives a left of 25.
        /// </summary>
        void UpdateHelpLocation()
        {
            Adorners.Adornment.SetLeft(this.gridHelp, (this.ActualWidth - this.gridHelp.Width) / 2);
        }
    }
}
