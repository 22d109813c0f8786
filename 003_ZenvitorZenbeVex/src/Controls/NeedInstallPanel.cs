/*
 * Shows a help page when a device cannot be used because a USB driver or a phone app is missing,
 * and offers reconnect and cancel actions. The owner form calls ShowPage, and the page index
 * becomes InstallType. A change of InstallType chooses between the driver picture and the embedded
 * browser, then refreshes texts and layout through UpdateLanguage and UpdateLayout. Reconnect
 * looks up RelatedDeviceInfo by HardID in MirrorControl.Devices. If no device matches, it returns
 * to the connect panel, as Cancel does.
 */
using System;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Mirror;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class NeedInstallPanel : ContentPanel
    {
        public DeviceInfo RelatedDeviceInfo { get; set; }

        /// <summary>
        /// 0 selects the driver texts and picture; any other value selects the app-install texts
        /// and the FAQ link for a failed Android connection.
        /// </summary>
        private int installType = 0;

        private int InstallType
        {
            get { return installType; }
            set
            {
                // The field starts at 0, so ShowPage(0) on a fresh panel triggers nothing. In that
                // case the driver texts come only from the UpdateLanguage call in OnLoad.
                if (installType != value)
                {
                    installType = value;

                    OnInstallTypeChanged();
                }
            }
        }

        public NeedInstallPanel()
        {
            InitializeComponent();

            // Eastern languages get a font one step larger for every label, link and button.
            var isEastern = LanguageHelper.IsEastern(AppSettings.Language);
            lblTitle.Font = isEastern ? Fonts.Font18 : Fonts.Font16;
            lblDesc.Font = isEastern ? Fonts.Font16 : Fonts.Font14;
            lnkCheckDetail.Font = lnkCancel.Font = btnReConnect.Font = isEastern ? Fonts.Font14 : Fonts.Font12;

            // A height of 0 in MaximumSize leaves the height unlimited. The auto-sized labels wrap
            // at the scaled 280 pixel width and grow downward.
            var size = DpiHelper.GetScaledSize(280, 0);
            lnkCancel.MaximumSize = lnkCheckDetail.MaximumSize = lblDesc.MaximumSize = lblTitle.MaximumSize = size;

            picDriver.Image = ResMgr.Table.InstallDriver;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Subscribing here rather than in the constructor means resizes before the first load
            // do not run the layout.
            SizeChanged += (a, d) => { UpdateLayout(); };

            if (!DesignMode)
            {
                UpdateLanguage();
            }
        }

        public override void ShowPage(int pageIndex, int subPageIndex)
        {
            InstallType = pageIndex;
        }

        public override void UpdateLanguage()
        {
            // The options page reloads only while the browser is shown (install type 1), so the
            // page follows the new language.
            if (browser.Visible)
            {
                browser.Navigate(Urls.GetWebUIUrl(this.GetOwnerFormType(), "options"));
            }

            lblTitle.Text = installType == 0 ? LangEx.Get("NoDriver") : LangEx.Get("AppInstallFailed");
            lblDesc.Text = installType == 0 ? LangEx.Get("PleaseInstallDriver") : LangEx.Get("PleaseInstallApp");
            lnkCheckDetail.Text = LangEx.Get("CheckDetails");
            btnReConnect.TextStr = installType == 0 ? LangEx.Get("DriverInstalled") : LangEx.Get("AppInstalled");
            lnkCancel.Text = LangEx.Get("Cancel");

            UpdateLayout();
        }

        private void UpdateLayout()
        {
            // With a width of 360, halfWidth is 180, and an 80-pixel title gets Left 140. Every
            // control below is centred the same way.
            int halfWidth = this.Width / 2;
            lblTitle.Left = halfWidth - lblTitle.Width / 2; ;

            if (installType == 0)
            {
                // The title is only pulled upward, to end at the picture's top edge, when its
                // wrapped height would overlap it.
                if (lblTitle.Bottom > picDriver.Top)
                {
                    lblTitle.Top = picDriver.Top - lblTitle.Height;
                }

                lblDesc.Location = new System.Drawing.Point(halfWidth - lblDesc.Width / 2,
                    picDriver.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y));
            }
            else
            {
                if (lblTitle.Bottom > browser.Top)
                {
                    lblTitle.Top = browser.Top - lblTitle.Height;
                }

                lblDesc.Location = new System.Drawing.Point(halfWidth - lblDesc.Width / 2,
                    browser.Bottom + DpiHelper.GetScaledValue(4, ScaleXY.Y));
            }

            lnkCheckDetail.Location = new System.Drawing.Point(halfWidth - lnkCheckDetail.Width / 2,
                lblDesc.Bottom + DpiHelper.GetScaledValue(4, ScaleXY.Y));

            picDriver.Left = halfWidth - picDriver.Width / 2;

            // The button is resized to its text before it is centred, because its new width feeds
            // the centring.
            btnReConnect.UpdateWidth(0);
            btnReConnect.Location = new System.Drawing.Point(halfWidth - btnReConnect.Width / 2,
                lnkCheckDetail.Bottom + DpiHelper.GetScaledValue(installType == 0 ? 100 : 80, ScaleXY.Y));

            lnkCancel.Location = new System.Drawing.Point(halfWidth - lnkCancel.Width / 2,
                btnReConnect.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y));

            browser.Width = this.Width;
            browser.Left = 0;
        }

        private void OnInstallTypeChanged()
        {
            // Any page index other than 0 and 1 hides both the picture and the browser.
            picDriver.Visible = InstallType == 0;
            browser.Visible = InstallType == 1;

            UpdateLanguage();
        }

        private void lnkCheckDetail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FileManager.OpenUrl(installType == 0 ? Urls.FAQUsbDriver : Urls.FAQAndroidConnectFailed);
        }

        private void btnReConnect_RegionClick(object sender, EventArgs e)
        {
            var devices = MirrorControl.Devices;
            // The first device whose HardID matches starts device control. No related info, an
            // empty HardID or no match all fall through to the connect panel.
            if (RelatedDeviceInfo != null && !string.IsNullOrEmpty(RelatedDeviceInfo.HardID))
            {
                foreach (var device in devices)
                {
                    if (device.HardID == RelatedDeviceInfo.HardID)
                    {
                        OwnerContentForm?.StartDeviceControl(device, false);
                        return;
                    }
                }
            }

            OwnerContentForm?.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 1, 0);
        }

        private void lnkCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OwnerContentForm?.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 1, 0);
        }
    }
}
