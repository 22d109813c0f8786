/*
 * Shows an online getting-started page inside the panel. The page is kept hidden until it has
 * loaded. The browser spans the full width and the middle three quarters of the height, and is
 * reloaded on each language change.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Mirror;

#endregion

namespace Zenvitor.ZenbeVex.Controls
{
    public class StartNowTipPanel : ContentPanel
    {
        private IContainer components;
        private WebBrowerEx browserOnline;

        public override void UpdateLanguage()
        {
            this.OnLanguageChanged();
        }

        public StartNowTipPanel()
        {
            this.InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.UpdateLayout();

            SizeChanged += (a, d) => { UpdateLayout(); };

            // Navigation is skipped in the designer.
            if (!DesignMode)
                this.OnLanguageChanged();
        }

        private void browserOnline_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The browser starts hidden, so a blank or partial page is never shown before the
            // first load completes.
            browserOnline.Visible = true;
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();
            this.browserOnline.Width = this.ClientRectangle.Width;
            this.browserOnline.Left = this.ClientRectangle.Left;
            // For a client height of 500, the height is 375 and Top is 62, leaving 63 below.
            this.browserOnline.Height = this.ClientRectangle.Height * 3 / 4;
            this.browserOnline.Top = this.ClientRectangle.Top + this.ClientRectangle.Height / 8;
            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            // The page is reloaded whenever the language changes. This is also the first
            // navigation, called from OnLoad.
            this.browserOnline.Navigate(Urls.GetWebUIUrl("android", "start"));
            this.UpdateLayout();
        }

        private void InitializeComponent()
        {
            browserOnline = new WebBrowerEx();
            SuspendLayout();
            // 
            // browserOnline
            // 
            browserOnline.IsWebBrowserContextMenuEnabled = false;
            browserOnline.Location = new Point(38, 41);
            browserOnline.MinimumSize = new Size(20, 20);
            browserOnline.Name = "browserOnline";
            browserOnline.ScriptErrorsSuppressed = true;
            browserOnline.ScrollBarsEnabled = false;
            browserOnline.Size = new Size(288, 456);
            browserOnline.TabIndex = 1;
            browserOnline.Visible = false;
            browserOnline.DocumentCompleted += browserOnline_DocumentCompleted;
            // 
            // StartNowTipPanel
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(browserOnline);
            Name = "StartNowTipPanel";
            Size = new Size(360, 500);
            Controls.SetChildIndex(browserOnline, 0);
            ResumeLayout(false);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
