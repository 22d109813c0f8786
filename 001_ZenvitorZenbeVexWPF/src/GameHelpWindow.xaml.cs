using System.Windows;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// How to lay out and use the game keyboard; opened from the keyboard window's help button.
    /// </summary>
    public partial class GameHelpWindow : Window
    {
        public GameHelpWindow()
        {
            InitializeComponent();
            Title = L10N.Get("GameKeyboardHelp");
            tbDesc.Text = L10N.Get("GameKeyboardHelpDesc");
            btnOK.Content = L10N.Get("OK");
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
