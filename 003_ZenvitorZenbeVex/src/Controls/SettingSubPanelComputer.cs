/*
 * Shows two computer-audio check boxes, keeps them in step with AppSettings and with the account's
 * activation state, and writes user changes back. OnLoad fills the boxes from the stored values.
 * It then subscribes to the static AppSettings and Account events, so changes made elsewhere
 * update the boxes. Each box's CheckedChanged handler saves at once when no mirroring is running.
 * During mirroring it saves only a real change and then asks whether to disconnect. The VIP badge
 * is moved after every size or language change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls {
    public class SettingSubPanelComputer : SettingSubPanel {
#region 组件

        private IContainer components;
        private Panel pnlVoiceSetting;
        private Label lblVoiceSetting;
        private CustomCheckBox chkShotVoice;
        private CustomCheckBox chkOtherVoice;
        private LinkLabel lnkResetWarnings;
        private PictureBox picVoiceVip;

#endregion

        /// <summary>
        /// Styling runs right after InitializeComponent because LoadVisualStyle touches the
        /// designer-created label and picture box.
        /// </summary>
        public SettingSubPanelComputer() {
            this.InitializeComponent();
            this.LoadVisualStyle();
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            // Settings, account hooks and the resize handler are wired only at run time, not when
            // the designer hosts the control.
            if (!this.DesignMode) {
                this.LoadConfigs();

                AppSettings.PropertyChanged += this.OnAppSettingsPropertyChanged;
                Account.RegisterStatusMightChanged += this.OnRegisterStatusMightChanged;

                this.SizeChanged += (a, d) => this.UpdateLayout();
            }
        }

        private void LoadConfigs() {
            this.chkOtherVoice.Checked = AppSettings.PutVoiceToPhone;
            this.chkShotVoice.Checked = AppSettings.PutVoiceMute;

            // For an inactive account the boxes are disabled and then cleared below, so a
            // non-member always sees both unchecked whatever is stored.
            this.chkOtherVoice.Enabled = this.chkShotVoice.Enabled = Account.IsActived;

            if (!Account.IsActived) {
                this.chkOtherVoice.Checked = this.chkShotVoice.Checked = false;
            }
        }

        /// <summary>
        /// Reflects changes to the two audio settings made elsewhere, and ignores every other
        /// property name; the case strings must match the AppSettings property names exactly.
        /// </summary>
        private void OnAppSettingsPropertyChanged(object sender, PropertyChangedEventArgs e) {
            var propertyName = e.PropertyName;

            switch (propertyName) {
                case "PutVoiceToPhone":
                    this.chkOtherVoice.Checked = AppSettings.PutVoiceToPhone;
                    break;

                case "PutVoiceMute":
                    this.chkShotVoice.Checked = AppSettings.PutVoiceMute;
                    break;
            }
        }

        /// <summary>
        /// Reruns the enable-and-clear rule of LoadConfigs whenever the account state may change.
        /// An account that becomes active again gets enabled boxes, but they stay unchecked until
        /// the user ticks them.
        /// </summary>
        private void OnRegisterStatusMightChanged(object sender, EventArgs e) {
            this.chkOtherVoice.Enabled = this.chkShotVoice.Enabled = Account.IsActived;

            if (!Account.IsActived) {
                this.chkOtherVoice.Checked = this.chkShotVoice.Checked = false;
            }
        }

        /// <summary>
        /// Decides how a change to chkOtherVoice is saved. Outside a MirrorContentForm nothing is
        /// stored. When not mirroring, or for an inactive account, the value is stored at once.
        /// Example: mirroring with an active account, the box is ticked while PutVoiceToPhone is
        /// false, so true is stored, then the user is asked and Yes disconnects.
        /// </summary>
        private void chkOtherVoice_CheckedChanged(object sender, EventArgs e) {
            var value = this.chkOtherVoice.Checked;

            var mirrorForm = this.FindForm() as MirrorContentForm;
            if (mirrorForm == null) {
                return;
            }

            if (!mirrorForm.Mirroring || !Account.IsActived) {
                AppSettings.PutVoiceToPhone = value;
                return;
            }

            // During mirroring, a value equal to the stored one returns here with no prompt, for
            // example one pushed back by OnAppSettingsPropertyChanged.
            if (value == AppSettings.PutVoiceToPhone) {
                return;
            }

            AppSettings.PutVoiceToPhone = value;

            // The new value is saved before asking; answering No keeps it stored and leaves the
            // current connection running.
            var result = MessageBoxForm.Show(this.FindForm(), LangEx.Get("VoiceNeedRestart"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes) {
                mirrorForm?.DisConnect();
            }
        }

        /// <summary>
        /// Applies the same order of checks and the same save-then-ask prompt as
        /// chkOtherVoice_CheckedChanged, but for PutVoiceMute.
        /// </summary>
        private void chkShotVoice_CheckedChanged(object sender, EventArgs e) {
            var value = this.chkShotVoice.Checked;

            var mirrorForm = this.FindForm() as MirrorContentForm;
            if (mirrorForm == null) {
                return;
            }

            if (!mirrorForm.Mirroring || !Account.IsActived) {
                AppSettings.PutVoiceMute = value;
                return;
            }

            if (value == AppSettings.PutVoiceMute) {
                return;
            }

            AppSettings.PutVoiceMute = value;

            var result = MessageBoxForm.Show(this.FindForm(), LangEx.Get("VoiceNeedRestart"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes) {
                mirrorForm?.DisConnect();
            }
        }

        /// <summary>
        /// Clears both boxes, then confirms with a message. Whether AppSettings changes depends on
        /// the boxes raising CheckedChanged for this programmatic change.
        /// </summary>
        private void lnkResetWarnings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            this.chkOtherVoice.Checked = this.chkShotVoice.Checked = false;
            MessageBoxForm.Show(this.FindForm(), LangEx.Get("WarningsReset"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void LoadVisualStyle() {
            this.Font = Fonts.Font12;
            this.lblVoiceSetting.Font = Fonts.Font14;
            this.picVoiceVip.Image = ResMgr.Table.VipTipImage;
        }

        /// <summary>
        /// Keeps the badge directly right of the label, whose AutoSize width changes with the font
        /// and the translated text.
        /// </summary>
        private void UpdateLayout() {
            this.SuspendLayout();

            this.picVoiceVip.Left = this.lblVoiceSetting.Right;

            this.ResumeLayout();
        }

        /// <summary>
        /// New texts can change the label width, so the badge is moved again afterwards.
        /// </summary>
        protected override void OnLanguageChanged() {
            this.TitleText = LangEx.Get("ComputerSetting");
            this.lblVoiceSetting.Text = LangEx.Get("VoiceSetting");
            this.chkOtherVoice.TextStr = LangEx.Get("PcShotOthersVioce");
            this.chkShotVoice.TextStr = LangEx.Get("ShotStopVoice");
            this.lnkResetWarnings.Text = LangEx.Get("RecoverDefaultSet");

            this.UpdateLayout();
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                AppSettings.PropertyChanged -= this.OnAppSettingsPropertyChanged;
                Account.RegisterStatusMightChanged -= this.OnRegisterStatusMightChanged;
            }
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.pnlVoiceSetting = new System.Windows.Forms.Panel();
            this.picVoiceVip = new System.Windows.Forms.PictureBox();
            this.lnkResetWarnings = new System.Windows.Forms.LinkLabel();
            this.chkShotVoice = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.chkOtherVoice = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.lblVoiceSetting = new System.Windows.Forms.Label();
            this.pnlVoiceSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVoiceVip)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlVoiceSetting
            // 
            this.pnlVoiceSetting.Controls.Add(this.picVoiceVip);
            this.pnlVoiceSetting.Controls.Add(this.lnkResetWarnings);
            this.pnlVoiceSetting.Controls.Add(this.chkShotVoice);
            this.pnlVoiceSetting.Controls.Add(this.chkOtherVoice);
            this.pnlVoiceSetting.Controls.Add(this.lblVoiceSetting);
            this.pnlVoiceSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVoiceSetting.Location = new System.Drawing.Point(0, 105);
            this.pnlVoiceSetting.Margin = new System.Windows.Forms.Padding(2);
            this.pnlVoiceSetting.Name = "pnlVoiceSetting";
            this.pnlVoiceSetting.Size = new System.Drawing.Size(450, 520);
            this.pnlVoiceSetting.TabIndex = 8;
            // 
            // picVoiceVip
            // 
            this.picVoiceVip.Location = new System.Drawing.Point(146, 32);
            this.picVoiceVip.Margin = new System.Windows.Forms.Padding(2);
            this.picVoiceVip.Name = "picVoiceVip";
            this.picVoiceVip.Size = new System.Drawing.Size(32, 15);
            this.picVoiceVip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picVoiceVip.TabIndex = 64;
            this.picVoiceVip.TabStop = false;
            // 
            // lnkResetWarnings
            // 
            this.lnkResetWarnings.ActiveLinkColor = System.Drawing.Color.Black;
            this.lnkResetWarnings.AutoSize = true;
            this.lnkResetWarnings.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkResetWarnings.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkResetWarnings.Location = new System.Drawing.Point(20, 194);
            this.lnkResetWarnings.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkResetWarnings.MaximumSize = new System.Drawing.Size(312, 0);
            this.lnkResetWarnings.Name = "lnkResetWarnings";
            this.lnkResetWarnings.Size = new System.Drawing.Size(175, 15);
            this.lnkResetWarnings.TabIndex = 63;
            this.lnkResetWarnings.TabStop = true;
            this.lnkResetWarnings.Text = "Reset dialog warnings";
            this.lnkResetWarnings.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkResetWarnings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkResetWarnings_LinkClicked);
            // 
            // chkShotVoice
            // 
            this.chkShotVoice.BackColor = System.Drawing.Color.Transparent;
            this.chkShotVoice.Checked = false;
            this.chkShotVoice.Location = new System.Drawing.Point(38, 119);
            this.chkShotVoice.Margin = new System.Windows.Forms.Padding(5);
            this.chkShotVoice.MaxWidth = 0;
            this.chkShotVoice.Name = "chkShotVoice";
            this.chkShotVoice.Size = new System.Drawing.Size(350, 30);
            this.chkShotVoice.TabIndex = 2;
            this.chkShotVoice.TextStr = "The computer mute when projecting sound ";
            this.chkShotVoice.TooltipText = "The computer mute when projecting sound ";
            this.chkShotVoice.UseVisualStyleBackColor = false;
            this.chkShotVoice.CheckedChanged += new System.EventHandler(this.chkShotVoice_CheckedChanged);
            // 
            // chkOtherVoice
            // 
            this.chkOtherVoice.BackColor = System.Drawing.Color.Transparent;
            this.chkOtherVoice.Checked = false;
            this.chkOtherVoice.Location = new System.Drawing.Point(38, 68);
            this.chkOtherVoice.Margin = new System.Windows.Forms.Padding(5);
            this.chkOtherVoice.MaxWidth = 0;
            this.chkOtherVoice.Name = "chkOtherVoice";
            this.chkOtherVoice.Size = new System.Drawing.Size(350, 30);
            this.chkOtherVoice.TabIndex = 1;
            this.chkOtherVoice.TextStr = "Sound when the computer screens other devices ";
            this.chkOtherVoice.TooltipText = "Sound when the computer screens other devices ";
            this.chkOtherVoice.UseVisualStyleBackColor = false;
            this.chkOtherVoice.CheckedChanged += new System.EventHandler(this.chkOtherVoice_CheckedChanged);
            // 
            // lblVoiceSetting
            // 
            this.lblVoiceSetting.AutoSize = true;
            this.lblVoiceSetting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblVoiceSetting.Location = new System.Drawing.Point(20, 28);
            this.lblVoiceSetting.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblVoiceSetting.Name = "lblVoiceSetting";
            this.lblVoiceSetting.Size = new System.Drawing.Size(111, 15);
            this.lblVoiceSetting.TabIndex = 0;
            this.lblVoiceSetting.Text = "Voice Setting";
            // 
            // SettingSubPanelComputer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.Controls.Add(this.pnlVoiceSetting);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "SettingSubPanelComputer";
            this.Padding = new System.Windows.Forms.Padding(0, 105, 0, 0);
            this.Controls.SetChildIndex(this.pnlVoiceSetting, 0);
            this.pnlVoiceSetting.ResumeLayout(false);
            this.pnlVoiceSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVoiceVip)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
