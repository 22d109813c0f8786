/*
 * Builds the warning dialog from localized text and the shared warning icon, fits its height
 * around the wrapped message once loaded, and on the download button opens the setup page and ends
 * the dialog with OK.
 */
using System;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Shown when the bundled Bonjour installer is missing or fails: AirPlay needs the Bonjour
    /// service, so the user is sent to its download page (Urls.BonjourSetupDownload) to install
    /// it by hand.
    /// </summary>
    public class BonjourInstallForm : PopupForm
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox picIcon;
        private Label lblMessage;
        private Zenvitor.ZenbeVex.Controls.RoundButton btnDownload;

        public BonjourInstallForm()
        {
            InitializeComponent();
            picIcon.Image = ResMgr.Table.MessageBoxWarn;
            lblMessage.Font = Fonts.Font13;
            // A height of 0 leaves the height unbounded, so the auto-sized message wraps at 280
            // scaled pixels and grows downwards.
            lblMessage.MaximumSize = DpiHelper.GetScaledSize(280, 0);
            lblMessage.Text = LangEx.Get("BonjourInstallTip");
            btnDownload.TextStr = LangEx.Get("Download");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This runs on load, after the text has set the label's size. At 96 DPI, a label
            // ending at y 120 puts the button at 150, and the button's 32 px height then gives a
            // form height of 206.
            lblMessage.Left = (Width - lblMessage.Width) / 2;
            btnDownload.Top = lblMessage.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            Height = btnDownload.Bottom + DpiHelper.GetScaledValue(24, ScaleXY.Y);
        }

        private void btnDownload_RegionClick(object sender, EventArgs e)
        {
            FileManager.OpenUrl(Urls.BonjourSetupDownload);
            DialogResult = DialogResult.OK;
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
            this.btnDownload = new Zenvitor.ZenbeVex.Controls.RoundButton();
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
            // btnDownload
            // 
            this.btnDownload.AutoWidth = false;
            this.btnDownload.BackColor = System.Drawing.Color.Transparent;
            this.btnDownload.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.SolidBlue;
            this.btnDownload.Location = new System.Drawing.Point(87, 130);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(120, 32);
            this.btnDownload.RegionClick += new System.EventHandler(this.btnDownload_RegionClick);
            // 
            // BonjourInstallForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(294, 180);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.picIcon);
            this.Name = "BonjourInstallForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
