/*
 * Shows a start-tips web page in an embedded browser that stays hidden until the page finishes
 * loading. Loading the panel and each language update navigate the browser again. Each resize
 * keeps the browser full width, three quarters of the panel's height and vertically centred.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public class StartNowTipPanel : ContentPanel
    {
        private System.ComponentModel.IContainer components;
        private WebBrowerEx browserOnline;

        public override void UpdateLanguage()
        {
            OnLanguageChanged();
        }

        public StartNowTipPanel()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            UpdateLayout();
            // The handler is attached once per load, so every later resize re-runs the layout.
            SizeChanged += (a, d) => { UpdateLayout(); };

            if (!DesignMode)
            {
                OnLanguageChanged();
            }
        }

        private void browserOnline_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // InitializeComponent starts the browser hidden, so a blank or partly loaded page is
            // never shown.
            browserOnline.Visible = true;
        }

        private void UpdateLayout()
        {
            SuspendLayout();

            browserOnline.Width = ClientRectangle.Width;
            browserOnline.Left = ClientRectangle.Left;

            // For a 500-pixel-high panel, integer division gives a height of 375 and a top of 62.
            browserOnline.Height = ClientRectangle.Height * 3 / 4;
            browserOnline.Top = ClientRectangle.Top + ClientRectangle.Height / 8;

            ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            // Each call navigates again and reloads the page, even though the arguments passed
            // here stay the same.
            browserOnline.Navigate(Urls.GetWebUIUrl("android", "start"));

            UpdateLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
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
            browserOnline.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(browserOnline_DocumentCompleted);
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
    }
}
