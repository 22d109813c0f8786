using System;
using System.Windows;
using System.Windows.Interop;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// Modal question box with a yes and a no button.
    /// </summary>
    public partial class MessageBoxWindow : Window
    {
        public enum MessageIcon
        {
            Question
        }

        private bool? result;

        private MessageBoxWindow(string text, string yes, string no)
        {
            InitializeComponent();
            tbText.Text = text;
            // Without its own text a button shows the plain Yes/No word.
            btnYes.Content = yes ?? L10N.Get("Yes");
            btnNo.Content = no ?? L10N.Get("No");
        }

        /// <summary>
        /// Returns true for yes, false for no, and null when the box is closed without an answer.
        /// The question mark, the one icon there is, always shows.
        /// </summary>
        public static bool? Show(Window owner, string text, string yes, string no, MessageIcon icon)
        {
            var w = new MessageBoxWindow(text, yes, no) { Owner = owner };
            w.ShowDialog();
            return w.result;
        }

        /// <summary>
        /// The same for a WinForms owner given by its window handle.
        /// </summary>
        public static bool? Show(IntPtr owner, string text, string yes, string no)
        {
            var w = new MessageBoxWindow(text, yes, no);
            new WindowInteropHelper(w).Owner = owner;
            w.ShowDialog();
            return w.result;
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            result = true;
            Close();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            result = false;
            Close();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
