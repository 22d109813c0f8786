/*
 * Holds three tip panels and shows at most one of them, chosen by a type number. It passes
 * language text, a callback and a URL to the panels, and picks a normal or a zoomed layout from
 * the window width scaled by a DPI factor. That factor is stored so that later resizes use it
 * again. The close handler is attached to all three panels when the window loads and detached when
 * it closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.ComponentModel;

namespace Zenvitor.ZenbeVex.WPF
{
    public partial class ReverseControlWindow : Window
    {
        /// <summary>
        /// Assign this before the window loads. Loaded subscribes the delegate value it finds at
        /// that moment, and OnClosing can only remove that same value.
        /// </summary>
        public EventHandler CloseReverseWindowHandle = null;

        private double dpiValue = 1;

        public ReverseControlWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A type of 1, 2 or 3 shows the matching panel. Any other value leaves all three
        /// collapsed.
        /// </summary>
        public void OnUpdateLanguages(string langName, int type, Action<string> callback, string url = "", double dpi = 1)
        {
            this.bleControlTip.Visibility = System.Windows.Visibility.Collapsed;
            this.bleDeviceTip.Visibility = System.Windows.Visibility.Collapsed;
            this.bleTutorial.Visibility = System.Windows.Visibility.Collapsed;

            switch (type)
            {
                case 1:
                    this.bleControlTip.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 2:
                    this.bleDeviceTip.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 3:
                    this.bleTutorial.Visibility = System.Windows.Visibility.Visible;
                    break;
            }

            this.dpiValue = dpi;
            UpdateLanguages(langName,callback,url,dpi);
        }

        public void OnUpdateLayout()
        {
            UpdateUILayout(this.dpiValue);
        }

        /// <summary>
        /// Runs once the window has its native handle, which the glass-frame extension needs.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            GlassHelper.ExtendGlassFrame(this, new Thickness(-1));
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            this.bleControlTip.CloseBleControlHandle -= this.CloseReverseWindowHandle;
            this.bleDeviceTip.CloseBleControlHandle -= this.CloseReverseWindowHandle;
            this.bleTutorial.CloseBleControlHandle -= this.CloseReverseWindowHandle;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.SizeChanged += (a, d) =>
            {
                UpdateUILayout(this.dpiValue);
            };

            this.bleControlTip.CloseBleControlHandle += this.CloseReverseWindowHandle;
            this.bleDeviceTip.CloseBleControlHandle += this.CloseReverseWindowHandle;
            this.bleTutorial.CloseBleControlHandle += this.CloseReverseWindowHandle;
        }

        private void UpdateLanguages(string langName, Action<string> callBack,string url,double dpi)
        {
            this.bleControlTip.UpdateLanguages(langName, callBack);
            this.bleDeviceTip.UpdateLanguages(langName);
            this.bleTutorial.UpdateLanguages(langName, callBack, url);
            UpdateUILayout(dpi);
        }

        /// <summary>
        /// Uses the normal layout when the scaled width is above 340: a Width of 300 at dpi 1.25
        /// gives 375. The same width at dpi 1 gives 300, so the zoom layout is used. The tutorial
        /// panel also gets 48% of the scaled height and 70% of the scaled width, so Height 400 at
        /// 1.25 gives 240.
        /// </summary>
        private void UpdateUILayout(double dpi)
        {
            if (this.Width * dpi > 340)
            {
                this.bleControlTip.UpdateUINomalLayout();
                this.bleDeviceTip.UpdateUINomalLayout();
                this.bleTutorial.UpdateUINomalLayout(this.Height * dpi * 0.48, this.Width * dpi * 0.7);
            }
            else
            {
                this.bleControlTip.UpdateUIZoomLayout();
                this.bleDeviceTip.UpdateUIZoomLayout();
                this.bleTutorial.UpdateUIZoomLayout(this.Height * dpi * 0.48, this.Width * dpi * 0.7);
            }
        }
    }
}
