using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// Help for a phone that does not find this computer: the local help page on Wi-Fi
    /// connections and a link back to the Wi-Fi connect page.
    /// </summary>
    public class MobileHelpPanel : ContentPanel
    {
        private WebBrowerEx browser;
        private LinkLabel lnkBack;

        public MobileHelpPanel()
        {
            browser = new WebBrowerEx
            {
                IsWebBrowserContextMenuEnabled = false,
                WebBrowserShortcutsEnabled = false,
                AllowWebBrowserDrop = false,
                ScriptErrorsSuppressed = true,
            };
            lnkBack = new LinkLabel
            {
                AutoSize = true,
                Font = Fonts.Font14,
                LinkBehavior = LinkBehavior.HoverUnderline,
                LinkColor = Color.FromArgb(34, 171, 255),
                ActiveLinkColor = Color.FromArgb(34, 171, 255),
            };
            lnkBack.LinkClicked += (o, e) => OwnerContentForm?.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 0, 0);
            Controls.Add(browser);
            Controls.Add(lnkBack);
        }

        public override void ShowPage(int pageIndex, int subPageIndex)
        {
            browser.Navigate(Urls.GetWebUIUrl(this.GetOwnerFormType(), "wifi"));
        }

        public override void UpdateLanguage()
        {
            lnkBack.Text = LangEx.Get("Back");
            UpdateLayout();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateLanguage();
            SizeChanged += (o, d) => UpdateLayout();
        }

        private void UpdateLayout()
        {
            int margin = DpiHelper.GetScaledValue(20, ScaleXY.Y);
            lnkBack.Location = new Point(DpiHelper.GetScaledValue(28, ScaleXY.X), Height - margin - lnkBack.Height);
            browser.Bounds = new Rectangle(0, 0, Width, lnkBack.Top - margin);
        }
    }
}
