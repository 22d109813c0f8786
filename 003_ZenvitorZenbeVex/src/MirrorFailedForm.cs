/*
 * Shows a popup that explains a failed cast and gives a checklist: same Wi-Fi, correct code and AP
 * isolation off. It also has a help icon and a close button. The constructor sets fonts, wrap
 * widths and the help images. OnLoad fills in the localized text and then lays the checklist out,
 * setting the form's height to fit its content. The button closes the form through DoClose, and
 * the help icon opens the URL held in Urls.ApIsolationHelp.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Controls;

namespace Zenvitor.ZenbeVex
{
    public partial class MirrorFailedForm : PopupForm
    {

        public MirrorFailedForm()
        {
            this.InitializeComponent();
            this.UpdateVisualStyles();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.OnLanguageChanged();
        }

        private void btnOK_RegionClick(object sender, EventArgs e)
        {
            this.DoClose();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            FileManager.OpenUrl(Urls.ApIsolationHelp);
        }


        #region Private Methods.

        private void UpdateVisualStyles()
        {
            this.Font = Fonts.Font12;

            this.lblCast.Font = Fonts.Font14;
            // A MaximumSize height of 0 leaves the height unlimited, so long translations wrap
            // downward within 208 (heading) or 200 (checklist) scaled pixels.
            this.lblCast.MaximumSize = lblMakeSure.MaximumSize = DpiHelper.GetScaledSize(208, 0);
            this.lblSameWIFI.MaximumSize = lblCodeIsRight.MaximumSize = lblAPIsolation.MaximumSize = DpiHelper.GetScaledSize(200, 0);

            this.btnHelp.ImageSize = DpiHelper.GetScaledSize(16, 16);
            this.btnHelp.SetImages(ResMgr.Table.ToolBtnHelpNormal, ResMgr.Table.ToolBtnHelpHover, ResMgr.Table.ToolBtnHelpDown);
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();
            this.lblCast.Left = (this.Width - this.lblCast.Width) / 2;
            // Each item is chained below the previous item's Bottom, so wrapped lines push later
            // items down.
            this.lblMakeSure.Top = this.lblCast.Bottom + DpiHelper.GetScaledValue(24, ScaleXY.Y);
            this.lblSameWIFI.Top = this.lblMakeSure.Bottom + DpiHelper.GetScaledValue(20, ScaleXY.Y);
            this.lblCodeIsRight.Top = this.lblSameWIFI.Bottom + DpiHelper.GetScaledValue(20, ScaleXY.Y);
            this.lblAPIsolation.Top = this.lblCodeIsRight.Bottom + DpiHelper.GetScaledValue(20, ScaleXY.Y);
            // The help icon is placed right after the end of the AP-isolation text, so it follows
            // that text's width.
            this.btnHelp.Location = new Point(lblAPIsolation.Right, lblAPIsolation.Top);
            // The width is updated before centring because it depends on the localized text.
            btnOK.UpdateWidth();
            this.btnOK.Location = new Point((this.Width - this.btnOK.Width) / 2, lblAPIsolation.Bottom + DpiHelper.GetScaledValue(60, ScaleXY.Y));

            // The form height follows the content: the button's bottom plus 40 scaled pixels.
            this.Height = this.btnOK.Bottom + DpiHelper.GetScaledValue(40, ScaleXY.Y);
            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            this.lblCast.Text = LangEx.Get("CastFailed");
            this.lblMakeSure.Text = LangEx.Get("PleaseMakeSure");
            this.lblSameWIFI.Text = LangEx.Get("DeviceInSameWifi");
            this.lblCodeIsRight.Text = LangEx.Get("CastCodeIsRight");
            this.lblAPIsolation.Text = LangEx.Get("IsolationIsOff");
            this.btnOK.TextStr = LangEx.Get("IGotIt");

            this.UpdateLayout();
        }
        #endregion
    }
}
