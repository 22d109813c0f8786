using System;
using System.Windows;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// Asks before the phone connection switches back to app mode; laid over the mirror window.
    /// DirectModeWindow asks the same for direct mode.
    /// </summary>
    public partial class AppModeWindow : Window
    {
        public event EventHandler ChangedAppModeHandle = delegate { };
        public event EventHandler CancelAppModeHandle = delegate { };

        /// <summary>
        /// Carries the "don't ask again" box each time it is ticked or cleared.
        /// </summary>
        public event Action<bool> DotPromptHandle = delegate { };

        public AppModeWindow()
            : this("AppConnectMode", "AppModeTip")
        {
        }

        protected AppModeWindow(string titleKey, string descKey)
        {
            InitializeComponent();
            tbTitle.Text = L10N.Get(titleKey);
            tbDesc.Text = L10N.Get(descKey);
            chkDontPrompt.Content = L10N.Get("DontPromptAgain");
            btnOK.Content = L10N.Get("OK");
            btnCancel.Content = L10N.Get("Cancel");
        }

        private void chkDontPrompt_Changed(object sender, RoutedEventArgs e)
        {
            DotPromptHandle(chkDontPrompt.IsChecked == true);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            ChangedAppModeHandle(this, EventArgs.Empty);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            CancelAppModeHandle(this, EventArgs.Empty);
        }
    }
}
