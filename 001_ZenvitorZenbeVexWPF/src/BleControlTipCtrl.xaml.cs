/*
 * Shows a Bluetooth-related tip with a link and an OK button. UpdateLanguages fills the texts from
 * three localized entries sharing one prefix and remembers that prefix and a callback. Clicking
 * the link reports an event chosen by the prefix, then starts a process for the link target. OK
 * raises CloseBleControlHandle for the host to handle.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// BleControlTipCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class BleControlTipCtrl : UserControl
    {
        public EventHandler CloseBleControlHandle;

        /// <summary>
        /// Prefix passed to UpdateLanguages; hyLink_Click uses it to pick which event name to
        /// report.
        /// </summary>
        private string flagName = "";
        private Action<string> behaviorCallback;
        
        public BleControlTipCtrl()
        {
            InitializeComponent();
        }

        public void UpdateLanguages(string langName, Action<string> callBack)
        {
            richBleTip.Text = L10N.Get(langName + "1");
            hyTextBlock.ToolTip = hyTextBlock.Text = L10N.Get(langName + "2");
            // Entry 3 is the link target, kept in Tag and opened in hyLink_Click.
            hyTextBlock.Tag = L10N.Get(langName + "3");
            this.behaviorCallback = callBack;
            this.flagName = langName;
        }

        public void UpdateUINomalLayout()
        {
            richBleTip.FontSize = btnOK.FontSize = 14;
            richBleTip.LineHeight = 30;
            btnOK.Width = 180;

            gridContent.Margin = new Thickness(50, 0, 50, 0);
        }

        public void UpdateUIZoomLayout()
        {
            richBleTip.FontSize = btnOK.FontSize = 14;
            richBleTip.LineHeight = 20;
            btnOK.Width = 120;

            gridContent.Margin = new Thickness(25, 0, 25, 0);
        }

        private void hyLink_Click(object sender, RoutedEventArgs e)
        {
            // Only these two prefixes report an event; any other prefix opens the link without a
            // callback.
            if (flagName == "CheckSystemVersion")
            {   
                behaviorCallback?.Invoke("click_systemTip_solution");
            }
            else if (flagName == "CheckBleVersion")
            {
                behaviorCallback?.Invoke("click_computerBluetoothTip_solution");
            }


            // Relies on UpdateLanguages having filled Tag, since ToString is called on it
            // directly.
            ProcessStartInfo sInfo = new ProcessStartInfo(hyTextBlock.Tag.ToString());
            Process.Start(sInfo);
        }


        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            CloseBleControlHandle?.Invoke(sender, e);
        }
    }
}
