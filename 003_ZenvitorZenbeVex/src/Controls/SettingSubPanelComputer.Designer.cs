namespace Zenvitor.ZenbeVex.Controls {
    public partial class SettingSubPanelComputer {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            pnlVoiceSetting = new System.Windows.Forms.Panel();
            picVoiceVip = new System.Windows.Forms.PictureBox();
            lnkResetWarnings = new System.Windows.Forms.LinkLabel();
            chkShotVoice = new CustomCheckBox();
            chkOtherVoice = new CustomCheckBox();
            lblVoiceSetting = new System.Windows.Forms.Label();
            pnlVoiceSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picVoiceVip).BeginInit();
            SuspendLayout();
            // 
            // pnlVoiceSetting
            // 
            pnlVoiceSetting.Controls.Add(picVoiceVip);
            pnlVoiceSetting.Controls.Add(lnkResetWarnings);
            pnlVoiceSetting.Controls.Add(chkShotVoice);
            pnlVoiceSetting.Controls.Add(chkOtherVoice);
            pnlVoiceSetting.Controls.Add(lblVoiceSetting);
            pnlVoiceSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlVoiceSetting.Location = new System.Drawing.Point(0, 105);
            pnlVoiceSetting.Margin = new System.Windows.Forms.Padding(2);
            pnlVoiceSetting.Name = "pnlVoiceSetting";
            pnlVoiceSetting.Size = new System.Drawing.Size(450, 520);
            pnlVoiceSetting.TabIndex = 8;
            // 
            // picVoiceVip
            // 
            picVoiceVip.Location = new System.Drawing.Point(146, 32);
            picVoiceVip.Margin = new System.Windows.Forms.Padding(2);
            picVoiceVip.Name = "picVoiceVip";
            picVoiceVip.Size = new System.Drawing.Size(32, 15);
            picVoiceVip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            picVoiceVip.TabIndex = 64;
            picVoiceVip.TabStop = false;
            // 
            // lnkResetWarnings
            // 
            lnkResetWarnings.ActiveLinkColor = System.Drawing.Color.Black;
            lnkResetWarnings.AutoSize = true;
            lnkResetWarnings.DisabledLinkColor = System.Drawing.Color.FromArgb(153, 153, 153);
            lnkResetWarnings.LinkColor = System.Drawing.Color.FromArgb(153, 153, 153);
            lnkResetWarnings.Location = new System.Drawing.Point(20, 194);
            lnkResetWarnings.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lnkResetWarnings.MaximumSize = new System.Drawing.Size(312, 0);
            lnkResetWarnings.Name = "lnkResetWarnings";
            lnkResetWarnings.Size = new System.Drawing.Size(175, 15);
            lnkResetWarnings.TabIndex = 63;
            lnkResetWarnings.TabStop = true;
            lnkResetWarnings.Text = "Reset dialog warnings";
            lnkResetWarnings.VisitedLinkColor = System.Drawing.Color.FromArgb(153, 153, 153);
            lnkResetWarnings.LinkClicked += lnkResetWarnings_LinkClicked;
            // 
            // chkShotVoice
            // 
            chkShotVoice.BackColor = System.Drawing.Color.Transparent;
            chkShotVoice.Checked = false;
            chkShotVoice.Location = new System.Drawing.Point(38, 119);
            chkShotVoice.Margin = new System.Windows.Forms.Padding(5);
            chkShotVoice.MaxWidth = 0;
            chkShotVoice.Name = "chkShotVoice";
            chkShotVoice.Size = new System.Drawing.Size(350, 30);
            chkShotVoice.TabIndex = 2;
            chkShotVoice.TextStr = "The computer mute when projecting sound ";
            chkShotVoice.TooltipText = "The computer mute when projecting sound ";
            chkShotVoice.UseVisualStyleBackColor = false;
            chkShotVoice.CheckedChanged += chkShotVoice_CheckedChanged;
            // 
            // chkOtherVoice
            // 
            chkOtherVoice.BackColor = System.Drawing.Color.Transparent;
            chkOtherVoice.Checked = false;
            chkOtherVoice.Location = new System.Drawing.Point(38, 68);
            chkOtherVoice.Margin = new System.Windows.Forms.Padding(5);
            chkOtherVoice.MaxWidth = 0;
            chkOtherVoice.Name = "chkOtherVoice";
            chkOtherVoice.Size = new System.Drawing.Size(350, 30);
            chkOtherVoice.TabIndex = 1;
            chkOtherVoice.TextStr = "Sound when the computer screens other devices ";
            chkOtherVoice.TooltipText = "Sound when the computer screens other devices ";
            chkOtherVoice.UseVisualStyleBackColor = false;
            chkOtherVoice.CheckedChanged += chkOtherVoice_CheckedChanged;
            // 
            // lblVoiceSetting
            // 
            lblVoiceSetting.AutoSize = true;
            lblVoiceSetting.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            lblVoiceSetting.Location = new System.Drawing.Point(20, 28);
            lblVoiceSetting.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblVoiceSetting.Name = "lblVoiceSetting";
            lblVoiceSetting.Size = new System.Drawing.Size(111, 15);
            lblVoiceSetting.TabIndex = 0;
            lblVoiceSetting.Text = "Voice Setting";
            // 
            // SettingSubPanelComputer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            Controls.Add(pnlVoiceSetting);
            Margin = new System.Windows.Forms.Padding(2);
            Name = "SettingSubPanelComputer";
            Padding = new System.Windows.Forms.Padding(0, 105, 0, 0);
            Controls.SetChildIndex(pnlVoiceSetting, 0);
            pnlVoiceSetting.ResumeLayout(false);
            pnlVoiceSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picVoiceVip).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlVoiceSetting;
        private System.Windows.Forms.Label lblVoiceSetting;
        private CustomCheckBox chkShotVoice;
        private CustomCheckBox chkOtherVoice;
        private System.Windows.Forms.LinkLabel lnkResetWarnings;
        private System.Windows.Forms.PictureBox picVoiceVip;
    }
}
