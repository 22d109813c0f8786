/*
 * Shows a fixed tip window, with localized text, at a screen point given in device pixels. The
 * caller gets clicks on its border through MouseDownHandle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DrawingPoint = System.Drawing.Point;

namespace Zenvitor.ZenbeVex.WPF
{
    public partial class AppleReverseTipWindow : Window
    {
        public EventHandler MouseDownHandle = null;
        public AppleReverseTipWindow()
        {
            InitializeComponent();
            tbOpacity.Text = L10N.Get("AppleReverseTip");
        }

        /// <summary>
        /// Converts the device-pixel point to device-independent units before placing the window.
        /// Spanish text gets a 140-high window, moved 15 units up, instead of the default 100.
        /// </summary>
        public void ShowAt(DrawingPoint dpt, string language)
        {
            Point miw = CoordinateHelper.ToDeviceIndependent(dpt);
            this.Left = miw.X;
            this.Top = miw.Y;

            this.Height = 100;
            if (language == "Spanish")
            {
                this.Height = 140;
                this.Top = miw.Y - 15;
            }
            this.Show();
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.MouseDownHandle?.Invoke(sender,e);
        }

    }
}
