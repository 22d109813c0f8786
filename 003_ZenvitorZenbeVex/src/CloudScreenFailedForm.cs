/*
 * Shows a popup telling the user that cloud mirroring failed: an icon, a bold heading, a
 * "solutions" header, two bulleted hints and one button. The constructor sets fonts, colours, the
 * icon and a wrap width for the hints. OnLoad fills in the localized text and stacks everything
 * down the centre, and it stacks them again on every resize. The button sets DialogResult, which
 * closes the form when it is shown with ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Controls;

namespace Zenvitor.ZenbeVex
{
    public partial class CloudScreenFailedForm : PopupForm
    {

        public CloudScreenFailedForm()
        {
            this.InitializeComponent();
            this.LoadVisualStyle();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.OnLanguageChanged();
            // Subscribed only after the first layout in OnLanguageChanged, and it stays attached
            // for the form's lifetime.
            this.SizeChanged += (o, args) => this.UpdateLayout();
        }
        private void btnYes_RegionClick(object sender, EventArgs e)
        {
            // A caller using ShowDialog gets Cancel back from this button.
            this.DialogResult = DialogResult.Cancel;
        }

        #region Private Methods.
        private void LoadVisualStyle()
        {
            lblScreenFailed.Font = lblSolutions.Font = Fonts.Font14Bold;
            lblSolutions1.Font = lblSolutions2.Font = Fonts.Font14;
            lblScreenFailed.ForeColor = lblSolutions.ForeColor = Color.Black;
            lblSolutions1.ForeColor = lblSolutions2.ForeColor = Color.FromArgb(0x66, 0x66, 0x66);

            this.pictureBox1.Image = ResMgr.Table.Prompt;
            // The wrap width is the form width minus the hint's left inset on both sides, so the
            // text wraps with equal margins; a height of 0 leaves the height unlimited. For
            // example, a width of 284 and a left of 25 give 234 before scaling. This is computed
            // once, so later resizes do not change it.
            lblSolutions1.MaximumSize = lblSolutions2.MaximumSize = DpiHelper.GetScaledSize(this.Width - this.lblSolutions1.Left * 2, 0);
        }

        /// <summary>
        /// Each Top is taken from the Bottom of the element above, so the assignments must run
        /// top-down. The labels size themselves, so wrapped text pushes everything below it down.
        /// The button takes a third of the width and is pinned 45 scaled pixels above the bottom.
        /// </summary>
        private void UpdateLayout()
        {
            this.SuspendLayout();
            pictureBox1.Left = (this.Width - this.pictureBox1.Width) / 2;
            lblScreenFailed.Left = (this.Width - this.lblScreenFailed.Width) / 2;
            lblScreenFailed.Top = pictureBox1.Bottom + DpiHelper.GetScaledValue(2, ScaleXY.Y);
            lblSolutions.Top = lblScreenFailed.Bottom + DpiHelper.GetScaledValue(8, ScaleXY.Y);
            lblSolutions1.Top = lblSolutions.Bottom + DpiHelper.GetScaledValue(8, ScaleXY.Y);
            lblSolutions2.Top = lblSolutions1.Bottom + DpiHelper.GetScaledValue(8, ScaleXY.Y);
            btnYes.Width = this.Width / 3;
            btnYes.Left = (this.Width - btnYes.Width) / 2;
            btnYes.Top = this.Height - DpiHelper.GetScaledValue(45, ScaleXY.Y);
            this.ResumeLayout();
        }

        /// <summary>
        /// A bullet is prepended in code to each hint, and the layout is redone because the new
        /// text changes the label sizes.
        /// </summary>
        private void OnLanguageChanged()
        {
            this.lblScreenFailed.Text = LangEx.Get("CloudScreenFailed");
            this.lblSolutions.Text = LangEx.Get("CloudSolutions");
            this.lblSolutions1.Text = "• " + LangEx.Get("CloudSolution1");

            this.lblSolutions2.Text = "• " + LangEx.Get("CloudSolution2");
            this.btnYes.TextStr = LangEx.Get("IGotIt");
            this.UpdateLayout();
        }
        #endregion

    }
}
