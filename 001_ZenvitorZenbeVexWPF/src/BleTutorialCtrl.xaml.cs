/*
 * Shows a Bluetooth pairing tutorial: localized text naming this computer, a link, and an embedded
 * web page loaded from a given address. The normal layout keeps the browser at least 330 by 402,
 * while the zoomed layout takes the size it is given. Clicking the link reports an event and then
 * starts a process for the localized link target. OK raises CloseBleControlHandle.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// BleTutorialCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class BleTutorialCtrl : UserControl
    {
        public EventHandler CloseBleControlHandle;

        /// <summary>
        /// Minimum browser size used only by the normal layout.
        /// </summary>
        private Size borwserSize = new Size(330, 402);
        private Action<string> behaviorCallBack;

        public BleTutorialCtrl()
        {
            InitializeComponent();
        }

        public void UpdateLanguages(string langName, Action<string> callBack, string url)
        {
            // The #Computer# placeholder in the localized text is replaced with this machine's
            // name.
            tbBleTip.Text = L10N.Get(langName + "1").Replace("#Computer#", Environment.MachineName);
            hyTextBlock.ToolTip = hyTextBlock.Text = L10N.Get(langName + "2");
            hyTextBlock.Tag = L10N.Get(langName + "3");
            this.behaviorCallBack = callBack;
            webBrowser.Navigate(url);
        }

        public void UpdateUINomalLayout(double height, double width)
        {
            // Each side is raised to its minimum and truncated to a whole number; a height of 300
            // becomes 402, and a width of 400.7 becomes 400.
            webBrowser.Height = height < borwserSize.Height ? (int)borwserSize.Height : (int)height;
            webBrowser.Width = width < borwserSize.Width ? (int)borwserSize.Width : (int)width;

            tbBleTip.FontSize = btnOK.FontSize = label.FontSize = 14;
            tbBleTip.LineHeight = 25;
            brRoot.Margin = new Thickness(20,0,20,0);
            img.Height = img.Width = 30;
            img.Margin = new Thickness(0, 10, 0, 0);
            btnOK.Width = 180;
        }

        public void UpdateUIZoomLayout(double height, double width)
        {
            // No minimum applies here, so the browser can be smaller than in the normal layout.
            webBrowser.Height = (int)height;
            webBrowser.Width = (int)width;

            tbBleTip.LineHeight = 10;
            tbBleTip.FontSize = btnOK.FontSize = label.FontSize = 10;
            brRoot.Margin = new Thickness(10, 0, 10, 0);
            img.Height = img.Width = 20;
            img.Margin = new Thickness(0, 10, 0, 0);
            btnOK.Width = 120;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            CloseBleControlHandle?.Invoke(sender, e);
        }

        private void hyperlink_Click(object sender, RoutedEventArgs e)
        {
            var address = hyTextBlock.Tag.ToString();
            // The event is reported before the process starts, so it is logged even if the start
            // fails.
            behaviorCallBack?.Invoke("click_bluetoothPairTip_solution");
            ProcessStartInfo sInfo = new ProcessStartInfo(address);
            Process.Start(sInfo);
        }
    }
}
