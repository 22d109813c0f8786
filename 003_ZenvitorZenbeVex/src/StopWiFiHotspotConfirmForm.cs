/*
 * A modal yes/no popup shown when the program exits. The constructor sets the icon, font, a wrap
 * width of 280 scaled pixels and the localised texts. OnLoad runs once the label has its wrapped
 * size: it centres the message, puts both buttons under it and fits the height. Each button sets
 * DialogResult, which ends the dialog with that answer.
 */
using System;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Asked at exit while this program's WiFi hotspot runs: Yes returns DialogResult.Yes (the
    /// caller stops the hotspot), No returns DialogResult.No and leaves it running.
    /// </summary>
    public class StopWiFiHotspotConfirmForm : PopupForm
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox picIcon;
        private Label lblMessage;
        private Zenvitor.ZenbeVex.Controls.RoundButton btnYes;
        private Zenvitor.ZenbeVex.Controls.RoundButton btnNo;

        public StopWiFiHotspotConfirmForm()
        {
            InitializeComponent();
            picIcon.Image = ResMgr.Table.MessageBoxQuestion;
            lblMessage.Font = Fonts.Font13;
            // A height of 0 leaves the label free to grow downward as it wraps.
            lblMessage.MaximumSize = DpiHelper.GetScaledSize(280, 0);
            lblMessage.Text = LangEx.Get("StopHotspotConfirm");
            btnYes.TextStr = LangEx.Get("Yes");
            btnNo.TextStr = LangEx.Get("No");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The message wraps, so the buttons and the height follow its bottom.
            lblMessage.Left = (Width - lblMessage.Width) / 2;
            btnYes.Top = btnNo.Top = lblMessage.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            // At 96 DPI, a message ending at 100 puts the buttons at 130 to 162 and gives a height
            // of 186.
            Height = btnYes.Bottom + DpiHelper.GetScaledValue(24, ScaleXY.Y);
        }

        private void btnYes_RegionClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
        }

        private void btnNo_RegionClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnYes = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.btnNo = new Zenvitor.ZenbeVex.Controls.RoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(129, 24);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(37, 36);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picIcon.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(105, 76);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnYes
            // 
            this.btnYes.AutoWidth = false;
            this.btnYes.BackColor = System.Drawing.Color.Transparent;
            this.btnYes.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.SolidBlue;
            this.btnYes.Location = new System.Drawing.Point(34, 130);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(100, 32);
            this.btnYes.RegionClick += new System.EventHandler(this.btnYes_RegionClick);
            // 
            // btnNo
            // 
            this.btnNo.AutoWidth = false;
            this.btnNo.BackColor = System.Drawing.Color.Transparent;
            this.btnNo.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.HollowedGray;
            this.btnNo.Location = new System.Drawing.Point(160, 130);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(100, 32);
            this.btnNo.RegionClick += new System.EventHandler(this.btnNo_RegionClick);
            // 
            // StopWiFiHotspotConfirmForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(294, 180);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.picIcon);
            this.Name = "StopWiFiHotspotConfirmForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
