using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// The Enter ("send") key placed over the mirrored phone. While enabled it can be dragged on
    /// its canvas and saved; positions are reported as the key's centre and its bounds in canvas
    /// units.
    /// </summary>
    public partial class EnterSetCtrl : UserControl
    {
        private bool isSelected;
        private bool capturingMouse;
        private bool moved;
        private Point movingStartPos;
        private Point movingStartLocation;

        /// <summary>
        /// Raised by the save button.
        /// </summary>
        public event Action<Point, Rect> SaveEnterHandle = (a, d) => { };

        /// <summary>
        /// Raised when the key is first laid out and after each drag.
        /// </summary>
        public event Action<Point, Rect> EnterKeyHandle = (a, d) => { };

        public Canvas CanvasParent { get; set; }

        /// <summary>
        /// Drag limits; 0 or less turns a limit off.
        /// </summary>
        public double MaxMoveRight { get; set; }
        public double MaxMoveBottom { get; set; }

        /// <summary>
        /// Location holds the key's centre at the time StretchContainerSize was recorded, the
        /// reference for Stretch.
        /// </summary>
        public Rect StretchSelfBounds { get; set; }
        public Size StretchContainerSize { get; set; }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                outterBorder.Visibility = isSelected ? Visibility.Visible : Visibility.Hidden;
            }
        }

        public EnterSetCtrl()
        {
            InitializeComponent();

            // The close button sits on the tip's top-right corner, whatever the text's length.
            enterBorTip.SizeChanged += (o, e) => Canvas.SetLeft(btnCloseTip, enterBorTip.ActualWidth - btnCloseTip.Width - 2);
            Loaded += (o, e) => EnterKeyHandle(GetCenter(), GetKeyRect());
            // The window that holds the key starts in setting mode.
            OnUpdateLanguages(true);
        }

        /// <summary>
        /// Setting mode shows the placing tip and the save button text; otherwise the tip tells how
        /// to edit the key again.
        /// </summary>
        public void OnUpdateLanguages(bool isSetting)
        {
            btnSave.Content = L10N.Get("Save");
            tbTip.Text = L10N.Get(isSetting ? "EnterKeySettingTip" : "EnterKeyEditTip");
        }

        /// <summary>
        /// Keeps the key's centre at the same fraction of the container: from 800x450 to 1600x900
        /// a centre at (400,300) moves to (800,600). The size does not change.
        /// </summary>
        public void Stretch(double containerCX, double containerCY)
        {
            if (StretchContainerSize.Width == containerCX && StretchContainerSize.Height == containerCY)
            {
                return;
            }
            if (StretchContainerSize.Width > 0 && StretchContainerSize.Height > 0)
            {
                var x = StretchSelfBounds.X * containerCX / StretchContainerSize.Width;
                var y = StretchSelfBounds.Y * containerCY / StretchContainerSize.Height;

                Canvas.SetLeft(this, x - Width / 2);
                Canvas.SetTop(this, y - Height / 2);

                StretchContainerSize = new Size(containerCX, containerCY);
                StretchSelfBounds = new Rect(x, y, Width, Height);

                EnterKeyHandle(GetCenter(), GetKeyRect());
            }
        }

        private Point GetCenter()
        {
            return new Point(Canvas.GetLeft(this) + Width / 2, Canvas.GetTop(this) + Height / 2);
        }

        private Rect GetKeyRect()
        {
            return new Rect(Canvas.GetLeft(this), Canvas.GetTop(this), border.Width, border.Height);
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            IsSelected = true;
            moved = false;
            movingStartPos = e.GetPosition(CanvasParent);
            movingStartLocation = new Point(Canvas.GetLeft(this), Canvas.GetTop(this));
            capturingMouse = border.CaptureMouse();
        }

        private void Border_MouseMove(object sender, MouseEventArgs e)
        {
            if (!capturingMouse || e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            // The key stays wholly inside the limits.
            Point pt = e.GetPosition(CanvasParent);
            double x = Math.Max(0, movingStartLocation.X + pt.X - movingStartPos.X);
            double y = Math.Max(0, movingStartLocation.Y + pt.Y - movingStartPos.Y);
            if (MaxMoveRight > 0 && x + Width > MaxMoveRight)
            {
                x = MaxMoveRight - Width;
            }
            if (MaxMoveBottom > 0 && y + Height > MaxMoveBottom)
            {
                y = MaxMoveBottom - Height;
            }

            Canvas.SetLeft(this, x);
            Canvas.SetTop(this, y);
            moved = true;
        }

        private void Border_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (capturingMouse)
            {
                border.ReleaseMouseCapture();
                capturingMouse = false;
            }

            if (moved)
            {
                // The new place becomes the reference for the next Stretch.
                var center = GetCenter();
                StretchSelfBounds = new Rect(center.X, center.Y, Width, Height);
                EnterKeyHandle(center, GetKeyRect());
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            SaveEnterHandle(GetCenter(), GetKeyRect());
        }

        private void btnCloseTip_Click(object sender, RoutedEventArgs e)
        {
            enterBorTip.Visibility = Visibility.Hidden;
            btnCloseTip.Visibility = Visibility.Hidden;
        }
    }
}
