using System;
using System.Windows;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// Asks before the phone connection switches to direct mode; laid over the mirror window.
    /// </summary>
    public partial class DirectModeWindow : Window
    {
        public event EventHandler ChangedDirectModeHandle = delegate { };
        public event EventHandler CancelDirectModeHandle = delegate { };

        /// <summary>
        /// Carries the "don't ask again" box each time it is ticked or cleared.
        /// </summary>
        public event Action<bool> DotPromptHandle = delegate { };

        public DirectModeWindow()
        {
            InitializeComponent();
            tbTitle.Text = L10N.Get("DirConnectMode");
            tbDesc.Text = L10N.Get("DirectModeTip");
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
            ChangedDirectModeHandle(this, EventArgs.Empty);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            CancelDirectModeHandle(this, EventArgs.Empty);
        }
    }
}
