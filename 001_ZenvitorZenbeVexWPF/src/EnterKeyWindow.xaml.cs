/*
 * Hosts one movable, stretchable EnterSetCtrl on a canvas and switches the window between a
 * setting mode and a normal mode. InitEnterPosition creates the control once and wires its save
 * and rectangle events out to this window's events. Setting IsSetting runs OnIsSettingChanged,
 * which changes the background, opacity, control visibility and transparency, and then refreshes
 * the control's language text. A one-second timer hides the tip and its close button after five
 * ticks. Call InitEnterPosition before changing IsSetting or calling the position and visibility
 * methods, because those use myEnterCtrl without creating it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Rectangle = System.Windows.Shapes.Rectangle;
using WindowsFormsIntegration = System.Windows.Forms.Integration.ElementHost;
using System.Windows.Threading;
using log4net;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// EnterKeyWindow.xaml 的交互逻辑
    /// </summary>
    public partial class EnterKeyWindow : Window
    {
        readonly ILog log = LogManager.GetLogger(typeof(EnterKeyWindow));
        private static readonly Brush nosettingBkgBrush = Brushes.Transparent;
        private static readonly Brush settingBkgBrush = new SolidColorBrush(Color.FromArgb(63, 0, 0, 0));

        /// <summary>
        /// Each event starts with an empty handler, so invoking it with no subscribers does not
        /// throw. OnIsSettingChanged depends on this when it calls IsSettingChanged directly.
        /// </summary>
        public event Action IsSettingChanged = () => { };

        public event Action<Point,Rect> SaveEnterKeyHandle = (a, d) => { };

        public event Action CloseEnterKeyHandle = () => { };

        public event Action<Point, Rect> EnterKeyRectHandle = (a, d) => { };

        public EnterSetCtrl myEnterCtrl;

        /// <summary>
        /// Starts true, so the first change that has any effect is to false.
        /// </summary>
        private bool isSetting = true;

        /// <summary>
        /// Is setting model
        /// </summary>
        public bool IsSetting
        {
            get { return isSetting; }
            set
            {
                // Only a real change runs the mode switch and the language refresh, so assigning
                // the same value again does nothing.
                if(isSetting != value)
                {
                    isSetting = value;
                    OnIsSettingChanged();
                    OnLanguageChanged();
                }
            }
        }

        private double keyboardOpacity = 0.2;

        public double KeyboardOpacity
        {
            get { return keyboardOpacity; }
            set
            {
                // Clamps the value to the range 0 to 1, so 1.5 is stored as 1 and -0.3 as 0.
                double op = (value > 1) ? 1 : ((value < 0) ? 0 : value);
                keyboardOpacity = op;

                // In setting mode the border stays fully opaque. The stored value is applied when
                // the window leaves setting mode.
                if(IsSetting == false && myEnterCtrl != null)
                {
                    myEnterCtrl.border.Opacity = keyboardOpacity;
                }
            }
        }


        public EnterKeyWindow()
        {
            InitializeComponent();

            // Lets keyboard input reach this WPF window when it is opened modelessly from a
            // Windows Forms application.
            WindowsFormsIntegration.EnableModelessKeyboardInterop(this);

            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.Tick += timer1_Tick;
        }

        /// <summary>
        /// Does nothing outside setting mode. In setting mode it shows all the parts of the control
        /// and starts the timer that hides the tip later.
        /// </summary>
        public void SetControlVisible(bool isSetting)
        {
            if (!isSetting)
            {
                return;
            }

            myEnterCtrl.Visibility = Visibility.Visible;
            myEnterCtrl.border.Visibility = Visibility.Visible;
            myEnterCtrl.btnSave.Visibility = Visibility.Visible;
            myEnterCtrl.enterBorTip.Visibility = Visibility.Visible;
            myEnterCtrl.btnCloseTip.Visibility = Visibility.Visible;

            timer.Start();
        }

        public void OnLanguageChanged()
        {
            myEnterCtrl?.OnUpdateLanguages(IsSetting);
        }

        DispatcherTimer timer;
        private int timeOut;
        /// <summary>
        /// Ticks once a second. On the fifth tick it hides the tip and its close button, resets the
        /// counter and stops, so the tip stays visible for about five seconds.
        /// </summary>
        void timer1_Tick(object sender, EventArgs e)
        {
            timeOut++;
            if (timeOut == 5)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    myEnterCtrl.enterBorTip.Visibility = Visibility.Hidden;
                    myEnterCtrl.btnCloseTip.Visibility = Visibility.Hidden;
                }));
                timeOut = 0;

                timer.Stop();
            }
        }

        /// <summary>
        /// Puts the control's top-left corner 28 units left of and 14 units above the given point,
        /// so (100, 50) places it at (72, 36). The move is marshalled to the UI dispatcher.
        /// </summary>
        public void UpdatePosition(double x, double y)
        {
            log.InfoFormat("Coming UpdatePosition Method X={0} Y={1}", x, y);
            
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                Canvas.SetLeft(myEnterCtrl, x - 28);
                Canvas.SetTop(myEnterCtrl, y - 14);
            }));
        }

        /// <summary>
        /// Returns the control's current canvas position, which is the offset corner and not the
        /// point passed to UpdatePosition.
        /// </summary>
        public Point GetEnterCtrl()
        {
            return new Point(Canvas.GetLeft(myEnterCtrl), Canvas.GetTop(myEnterCtrl));
        }

        /// <summary>
        /// Runs only once. Later calls return without moving the control, so use UpdatePosition for
        /// that.
        /// </summary>
        public void InitEnterPosition(double x,double y)
        {
            if (myEnterCtrl == null)
            {
                myEnterCtrl = new EnterSetCtrl();
                // After the saved point and rectangle are forwarded, the window leaves setting
                // mode. Through the IsSetting setter this applies normal-mode styling and
                // refreshes the language text.
                myEnterCtrl.SaveEnterHandle += (point,rect) =>
                {
                    SaveEnterKeyHandle?.Invoke(point, rect);
                    myEnterCtrl.border.Visibility = Visibility.Visible;
                    IsSetting = false;
                };
                myEnterCtrl.EnterKeyHandle += (point, rect) =>
                {
                    EnterKeyRectHandle?.Invoke(point, rect);
                };
                myEnterCtrl.CanvasParent = canvas;

                Canvas.SetLeft(myEnterCtrl, x - 28);
                Canvas.SetTop(myEnterCtrl, y - 14);

                // Forces a layout pass so that the canvas ActualWidth and ActualHeight read below
                // are current and not zero.
                this.UpdateLayout();
                myEnterCtrl.Loaded += OnSetCtrlLoaded;
                
                myEnterCtrl.StretchContainerSize = new Size(canvas.ActualWidth, canvas.ActualHeight);
                myEnterCtrl.StretchSelfBounds = new Rect(x, y, myEnterCtrl.Width, myEnterCtrl.Height);
                myEnterCtrl.IsSelected = true;
                myEnterCtrl.MaxMoveRight = canvas.ActualWidth;
                myEnterCtrl.MaxMoveBottom = canvas.ActualHeight;
                SetCtrls(myEnterCtrl);
                canvas.Children.Add(myEnterCtrl);
            }
        }

        /// <summary>
        /// Limits how far the control can be dragged to the current canvas size.
        /// </summary>
        private void SetCtrls(EnterSetCtrl enterCtrl)
        {
            enterCtrl.MaxMoveRight = canvas.ActualWidth;
            enterCtrl.MaxMoveBottom = canvas.ActualHeight;
        }

        private void OnSetCtrlLoaded(object sender, EventArgs e)
        {
            (sender as EnterSetCtrl)?.UpdateLayout();
        }

        private void OnIsSettingChanged()
        {
            if (IsSetting)
            {
                // Setting mode uses a translucent dark background and forces the border, the tip
                // and the window to full opacity.
                gridRoot.Background = settingBkgBrush;
                double op;
                myEnterCtrl.border.Opacity = op =  myEnterCtrl.enterBorTip.Opacity =  1.0;
                this.Opacity = op;
                myEnterCtrl.IsEnabled = true;
                myEnterCtrl.border.Visibility = myEnterCtrl.btnSave.Visibility = myEnterCtrl.enterBorTip.Visibility = myEnterCtrl.btnCloseTip.Visibility = Visibility.Visible;
            }
            else
            {
                // Normal mode uses a transparent background, applies KeyboardOpacity to the border
                // only, hides the save button, disables the control and restarts the five-second
                // tip countdown from zero.
                gridRoot.Background = nosettingBkgBrush;
                myEnterCtrl.border.Opacity = this.KeyboardOpacity;
                myEnterCtrl.enterBorTip.Opacity = 1.0;
                myEnterCtrl.border.Visibility = myEnterCtrl.enterBorTip.Visibility = myEnterCtrl.btnCloseTip.Visibility = Visibility.Visible;
                myEnterCtrl.btnSave.Visibility = Visibility.Hidden;
                myEnterCtrl.IsEnabled = false;
                timeOut = 0;
                timer.Start();
            }

            //The result of this op is opposite to the "IsSetting" property
            WindowExt.SetTransparent(this, !IsSetting);

            IsSettingChanged();
        }

        /// <summary>
        /// When the canvas is resized, each EnterSetCtrl child gets new drag limits and is
        /// stretched to the new canvas size.
        /// </summary>
        private void canvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            foreach (object item in canvas.Children)
            {
                if (item is EnterSetCtrl ctrl)
                {
                    SetCtrls(ctrl);
                    ctrl.Stretch(canvas.ActualWidth, canvas.ActualHeight);
                }
            }
        }
    }
}
