/*
 * Shows a localized title and body tip whose OK button raises CloseBleControlHandle for the host.
 * The two layout methods switch font size and line height between normal and zoomed display.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// BleDeviceTipCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class BleDeviceTipCtrl : UserControl
    {
        public EventHandler CloseBleControlHandle;

        public BleDeviceTipCtrl()
        {
            InitializeComponent();
        }
        
        public void UpdateLanguages(string langName)
        {
            // Entry 1 of the prefix is the title and entry 2 is the body.
            tbTitleTip.Text = L10N.Get(langName + "1");
            richContentTip.Text = L10N.Get(langName + "2");
        }

        public void UpdateUINomalLayout()
        {
            tbTitleTip.FontSize = richContentTip.FontSize = 14;
            richContentTip.LineHeight = 30;
        }

        public void UpdateUIZoomLayout()
        {
            tbTitleTip.FontSize = richContentTip.FontSize = 12;
            richContentTip.LineHeight = 20;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            CloseBleControlHandle?.Invoke(sender, e);
        }
    }
}
