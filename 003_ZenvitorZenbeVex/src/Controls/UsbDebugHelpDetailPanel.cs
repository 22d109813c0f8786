/*
 * Shows a local HTML help page about USB debugging in an embedded browser. ShowHelp builds a file
 * path from a page type, a phone brand and a language suffix, all under the application's startup
 * folder. It replaces the browser with a fresh one only when that path differs from the one
 * already shown. ShowingBrand is updated on every call, even when the page is not reloaded.
 */
using System;
using System.Management;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace Zenvitor.ZenbeVex.Controls
{
    public class UsbDebugHelpDetailPanel : UserControlEx
    {
        private WebBrowerEx browser;
        private string showingUrl;
        private IContainer components = null;

        private MirrorContentForm OwnerContentForm
        {
            get { return this.FindForm() as MirrorContentForm; }
        }

        public string ShowingBrand { get; private set; }

        public void UpdateLanguage()
        {
            OnLanguageChanged();
        }

        /// <summary>
        /// showingUrl starts null, so the first call always builds a browser, even when the path is
        /// empty.
        /// </summary>
        public void ShowHelp(int type, string brand)
        {
            ShowingBrand = brand;
            var url = GetHelpUrl(type, brand);
            if (url != showingUrl)
            {
                // The old browser is removed and disposed, then a new one is created, instead of
                // navigating the existing instance.
                RemoveBrowser();
                CreateBrowser();

                showingUrl = url;
                browser.Navigate(showingUrl);
            }
        }

        public UsbDebugHelpDetailPanel()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                OnLanguageChanged();
            }

            this.SizeChanged += (a, d) =>
            {
                UpdateLayout();
            };
        }

        private void RemoveBrowser()
        {
            if (browser != null)
            {
                this.Controls.Remove(browser);
                browser.Dispose();
            }
        }

        private void CreateBrowser()
        {
            this.browser = new WebBrowerEx();
            this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browser.IsWebBrowserContextMenuEnabled = false;
            this.browser.Location = new System.Drawing.Point(0, 0);
            this.browser.MinimumSize = new System.Drawing.Size(20, 20);
            this.browser.ScriptErrorsSuppressed = true;
            this.browser.Size = new System.Drawing.Size(300, 460);
            this.Controls.Add(this.browser);
        }

        /// <summary>
        /// Returns an empty string when brand is null or empty, or when type is not 0, 1 or 2.
        /// Example with German: type 0 and brand "X" gives StartupPath\Help\UsbDebug\X-SUB-de.html.
        /// Type 1 and brand "X" gives X-de.html. Type 1 and brand "GENERAL" gives
        /// GENERAL-de.html#usb. Type 2 gives GENERAL-de.html#actually whatever the brand is.
        /// </summary>
        private string GetHelpUrl(int type, string brand)
        {
            if (!string.IsNullOrEmpty(brand))
            {
                var langid = GetFilePostfix(AppSettings.Language);
                if (type == 0)
                {
                    return Path.Combine(Application.StartupPath, string.Format("Help\\UsbDebug\\{0}-SUB-{1}.html", brand, langid));
                }
                else if (brand != "GENERAL" && type == 1)
                {
                    return Path.Combine(Application.StartupPath, string.Format("Help\\UsbDebug\\{0}-{1}.html", brand, langid));
                }
                else if (type == 1)
                {
                    return Path.Combine(Application.StartupPath, string.Format("Help\\UsbDebug\\GENERAL-{0}.html#usb", langid));
                }
                else if (type == 2)
                {
                    return Path.Combine(Application.StartupPath, string.Format("Help\\UsbDebug\\GENERAL-{0}.html#actually", langid));
                }
            }
            return "";
        }

        /// <summary>
        /// Any language name not listed, including null, falls back to "en".
        /// </summary>
        private string GetFilePostfix(string langName)
        {
            switch (langName)
            {
                case "ChineseSimplified":
                    return "zh";
                case "ChineseTraditional":
                    return "tw";
                case "German":
                    return "de";
                case "French":
                    return "fr";
                case "Japanese":
                    return "jp";
                case "Spanish":
                    return "es";
                case "Portuguese":
                    return "pt";
                default:
                    return "en";
            }
        }

        /// <summary>
        /// Nothing runs between suspend and resume; ResumeLayout() only forces a layout pass on
        /// resize and on a language change.
        /// </summary>
        private void UpdateLayout()
        {
            this.SuspendLayout();

            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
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
            this.SuspendLayout();
            // 
            // UsbDebugHelpDetailPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "UsbDebugHelpDetailPanel";
            this.Size = new System.Drawing.Size(300, 460);
            this.ResumeLayout(false);

        }
    }
}
