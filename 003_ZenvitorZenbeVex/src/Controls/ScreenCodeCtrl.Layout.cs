/*
 * Stacks the controls top to bottom, taking each Top from the Bottom of the control above plus a
 * DPI-scaled gap, and centres most of them horizontally. A language change can alter the width of
 * auto-sized labels, so OnLanguageChanged updates the texts first and then lays out again.
 */
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class ScreenCodeCtrl : UserControl
    {
        private void UpdateLayout()
        {
            this.SuspendLayout();

            lblScreenCode.Left = (this.Width - this.lblScreenCode.Width) / 2;
            this.btnScreenTip.Left = this.lblScreenCode.Right + DpiHelper.GetScaledValue(5, ScaleXY.X);
            this.lblCode.Left = (this.Width - this.lblCode.Width) / 2;
            this.lblCode.Top = this.lblScreenCode.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y);
            // Placed a scaled 40 pixels to the right of the tip button, so it follows the title's
            // position.
            pictRefresh.Left = this.btnScreenTip.Left + DpiHelper.GetScaledValue(40, ScaleXY.X);
            pictRefresh.Top= this.lblCode.Top + DpiHelper.GetScaledValue(7, ScaleXY.X);

            this.lblScreenOthersDevice.Top = this.lblCode.Bottom + DpiHelper.GetScaledValue(32, ScaleXY.Y);
            this.lblScreenOthersDevice.Left = (this.Width - this.lblScreenOthersDevice.Width) / 2;

            this.roundScreenCtrl.Left = DpiHelper.GetScaledValue(32, ScaleXY.X);
            this.roundScreenCtrl.Top = this.lblScreenOthersDevice.Bottom + DpiHelper.GetScaledValue(16, ScaleXY.Y);
            // The scaled left offset is mirrored on the right, giving equal margins.
            this.roundScreenCtrl.Width = this.Width - this.roundScreenCtrl.Left * 2;

            this.lblInputCode.Left = (this.Width - this.lblInputCode.Width) / 2;
            this.lblInputCode.Top = this.roundScreenCtrl.Bottom + DpiHelper.GetScaledValue(10, ScaleXY.Y);

            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            this.lblInputCode.Text = LangEx.Get("InputRightCode");
            this.roundScreenCtrl.InitLoadRoundCtrl();
            UpdateLayout();
        }
    }
}
