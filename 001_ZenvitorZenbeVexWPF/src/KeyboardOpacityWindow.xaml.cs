using System;
using System.Windows;
using DrawingPoint = System.Drawing.Point;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// Popup with a 0..100 slider for the game keyboard overlay's opacity.
    /// </summary>
    public partial class KeyboardOpacityWindow : Window
    {
        private int opacityValue;

        /// <summary>
        /// Raised on every change of OpacityValue, by the slider or by code.
        /// </summary>
        public event Action OpacityValueChanged = () => { };

        /// <summary>
        /// 0..100; the slider keeps it in range.
        /// </summary>
        public int OpacityValue
        {
            get { return opacityValue; }
            set { slider.Value = value; }
        }

        /// <summary>
        /// When true the popup opens to the left of its anchor (toolbar at the screen's right
        /// edge), otherwise to the right.
        /// </summary>
        public bool AlignRight { get; set; }

        public KeyboardOpacityWindow()
        {
            InitializeComponent();
            tbTitle.Text = L10N.Get("KeyboardOpacity");
            tbValue.Text = "0%";
        }

        /// <summary>
        /// The anchor is in screen pixels; the popup's top is level with it.
        /// </summary>
        public void ShowAt(DrawingPoint anchor)
        {
            Point pt = CoordinateHelper.ToDeviceIndependent(anchor);
            Left = AlignRight ? pt.X - Width : pt.X;
            Top = pt.Y;
            Show();
            Activate();
        }

        private void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            int v = (int)Math.Round(slider.Value);
            if (v != opacityValue)
            {
                opacityValue = v;
                tbValue.Text = v + "%";
                OpacityValueChanged();
            }
        }
    }
}
