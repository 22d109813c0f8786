/*
 * Shows a short-lived popup near a screen point, with its text split across two text blocks. The
 * popup closes as soon as it loses activation and then brings the calling Windows Forms form to
 * the front. OnLoaded fills the text once, from a localized string in which '*' marks the split.
 */
using log4net;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Forms;
using DrawingPoint = System.Drawing.Point;

namespace Zenvitor.ZenbeVex.WPF
{
    public partial class KeyboardDownloadedWindow : Window
    {
        public KeyboardDownloadedWindow()
        {
            InitializeComponent();
            this.Loaded += OnLoaded;
            this.Closing += (s, a) => this.isClosing = true;
        }

        /// <summary>
        /// Places the window 227 units left of the converted point, at the same height. It also
        /// keeps the caller form so it can be raised after this window closes.
        /// </summary>
        public void ShowAt(DrawingPoint dpt,Form caller)
        {
            this.callerForm = caller;
            Point miw = CoordinateHelper.ToDeviceIndependent(dpt);
            this.Left = miw.X - 227;
            this.Top = miw.Y;
            this.Show();

        }

        /// <summary>
        /// Closes the window whenever it loses activation, unless a close is already in progress.
        /// The isClosing flag, set in the Closing handler, prevents a second Close call.
        /// </summary>
        protected override void OnDeactivated(EventArgs e)
        {
            base.OnDeactivated(e);
            if (!this.isClosing)
                this.Close();
            this.callerForm?.BringToFront();
        }

        private Form callerForm = null;

        private bool isClosing = false;

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            UpdateText();
        }

        /// <summary>
        /// Splits the text at the first '*' and drops the star. "Click*to edit" gives tb1 "Click"
        /// and tb2 "to edit". A trailing star goes to the first branch that matches, so "*" alone
        /// gives two empty blocks.
        /// </summary>
        private void UpdateText()
        {
            string text = L10N.Get("ClickToEditKeys");

            int idx = text.IndexOf('*');
            if(-1 == idx)
            {
                this.tb1.Text = text;
                this.tb2.Text = "";
            }
            else if(idx == text.Length - 1)
            {
                this.tb1.Text = text.Substring(0, text.Length - 1);
                this.tb2.Text = "";
            }
            else if(0 == idx)
            {
                this.tb1.Text = "";
                this.tb2.Text = text.Substring(1);
            }
            else
            {
                this.tb1.Text = text.Substring(0, idx);
                this.tb2.Text = text.Substring(idx + 1);
            }

        }

    }
}
