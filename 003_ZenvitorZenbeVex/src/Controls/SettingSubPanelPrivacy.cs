/*
 * Keeps the privacy controls and AppSettings in step in both directions. LoadConfigs copies the
 * settings into the controls when the panel loads, and the CheckedChanged and Leave handlers write
 * user edits back. OnAppSettingsPropertyChanged pushes changes made anywhere else back into the
 * controls. The two circle-style checkboxes act as an exclusive pair through a shared Click
 * handler. Toggling a confirmation option during active mirroring shows a restart notice, and
 * choosing an AirPlay state that differs from the running service offers a restart. The Click
 * handlers log a behavior event carrying the setting value read at click time.
 */
using Zenvitor.ZenbeVex.AirPlay;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public class SettingSubPanelPrivacy : SettingSubPanel
    {
        private IContainer components = null;
        private System.Windows.Forms.Panel pnlProvacy;
        private System.Windows.Forms.Label lblAuthorization;
        private CustomCheckBox chkComputerToPhone;
        private CustomCheckBox chkPhoneToComputer;
        private System.Windows.Forms.Label lblProtocol;
        private Label lblDeviceName;
        private TextBox txtDeviceName;
        private CustomCheckBox radDisable;
        private CustomCheckBox radEnable;
        private LinkLabel lnkResetWarnings;
        private Label lblAirPlay;

        public SettingSubPanelPrivacy()
        {
            InitializeComponent();

            LoadVisualStyle();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                LoadConfigs();

                // Changes made anywhere else, including by the reset link through the
                // CheckedChanged handlers, are mirrored back into the controls here.
                AppSettings.PropertyChanged += OnAppSettingsPropertyChanged;

                this.SizeChanged += (a, d) =>
                {
                    UpdateLayout();
                };
            }
        }

        /// <summary>
        /// Shared by radEnable and radDisable and matched by Name, so the clicked box becomes
        /// checked and the other unchecked; e.g. clicking radDisable leaves radEnable false and
        /// radDisable true.
        /// </summary>
        private void radEnable_Click(object sender, EventArgs e)
        {
            var ccb = sender as CustomCheckBox;
            radEnable.Checked = ccb.Name == radEnable.Name;
            radDisable.Checked = ccb.Name == radDisable.Name;
        }

        private void chkPhoneToComputer_Click(object sender, EventArgs e)
        {
            // The logged value is read from AppSettings, not from the checkbox.
            var dataBehavior = new Dictionary<string, string>
            {
                ["confirm"] = AppSettings.MirrorToPcConfirm ? "1" : "0"
            };
            BehaviorData.AddEvent("click_settings_general_mobileToPcNotify", dataBehavior);
        }

        private void chkComputerToPhone_Click(object sender, EventArgs e)
        {
            var dataBehavior = new Dictionary<string, string>
            {
                ["confirm"] = AppSettings.MirrorToPhoneConfirm ? "1" : "0"
            };
            BehaviorData.AddEvent("click_settings_general_pcToMobileNotify", dataBehavior);
        }

        /// <summary>
        /// Nothing is saved unless the panel sits in a MirrorContentForm. While mirroring, the
        /// setting is written and the notice shown only when the value really differs, so the
        /// programmatic sync from LoadConfigs or a settings change, which sets Checked to the
        /// stored value, raises no dialog. When not mirroring, the value is written every time.
        /// </summary>
        private void chkPhoneToComputer_CheckedChanged(object sender, EventArgs e)
        {
            bool value = chkPhoneToComputer.Checked;

            var mirrorForm = this.FindForm() as MirrorContentForm;
            if (mirrorForm == null)
            {
                return;
            }

            if (mirrorForm.Mirroring)
            {
                if(value != AppSettings.MirrorToPcConfirm)
                {
                    AppSettings.MirrorToPcConfirm = value;
                    MessageBoxForm.Show(this.FindForm(), LangEx.Get("AuthNeedRestart"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                AppSettings.MirrorToPcConfirm = value;
            }
        }

        /// <summary>
        /// Same rules as the phone-to-computer handler, applied to MirrorToPhoneConfirm.
        /// </summary>
        private void chkComputerToPhone_CheckedChanged(object sender, EventArgs e)
        {
            bool value = chkComputerToPhone.Checked;

            var mirrorForm = this.FindForm() as MirrorContentForm;
            if (mirrorForm == null)
            {
                return;
            }

            if (mirrorForm.Mirroring)
            {
                if (value != AppSettings.MirrorToPhoneConfirm)
                {
                    AppSettings.MirrorToPhoneConfirm = value;
                    MessageBoxForm.Show(this.FindForm(), LangEx.Get("AuthNeedRestart"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                AppSettings.MirrorToPhoneConfirm = value;
            }
        }

        /// <summary>
        /// Raised by both boxes, so one switch fires it twice: once for the box being unchecked and
        /// once for the box being checked. Only the checked box passes the ccb.Checked test, so the
        /// save and the prompt happen once.
        /// </summary>
        private void radEnable_CheckedChanged(object sender, EventArgs e)
        {
            var ccb = sender as CustomCheckBox;
            bool enabled = ccb.Name == radEnable.Name;
            // Acts only when the chosen state disagrees with whether the service is actually
            // running. Example: the service is running and Disable is picked, so enabled is false,
            // the setting becomes false and a restart is offered. Picking the state that matches
            // the running service writes nothing.
            if ((enabled && !AirPlayServiceMgr.ServiceRunning) || (!enabled && AirPlayServiceMgr.ServiceRunning))
            {
                if (ccb.Checked)
                {
                    AppSettings.AirplayEnabled = enabled;
                    if (MessageBoxForm.Show(this.FindForm(), LangEx.Get("AirPlayNeedRestart"), string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        AppMainForm.Instance.RestartProgram();
                    }
                }
            }
        }

        /// <summary>
        /// The name is saved only when focus leaves the box and the text differs, and
        /// RefreshServiceName is raised with it. Empty text is stored as-is.
        /// </summary>
        private void txtDeviceName_Leave(object sender, EventArgs e)
        {
            if (AppSettings.ServiceName != txtDeviceName.Text)
            {
                AppSettings.ServiceName = txtDeviceName.Text;
                AppSettings.RefreshServiceName = true;
            }
        }

        /// <summary>
        /// Setting Checked here runs the CheckedChanged handlers, which persist the values and may
        /// show their dialogs. The device name box is only refilled; ServiceName is written only
        /// when the box later loses focus.
        /// </summary>
        private void lnkResetWarnings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            chkPhoneToComputer.Checked = false;
            chkComputerToPhone.Checked = false;
            radEnable.Checked = true;
            radDisable.Checked = false;
            AppSettings.AirplayEnabled = true;

            txtDeviceName.Text = AirPlayHelper.DeviceName;

            MessageBoxForm.Show(this.FindForm(), LangEx.Get("WarningsReset"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Matched by property name strings, so renaming a setting property silently stops its
        /// control from updating. ServiceName shows AirPlayHelper.DeviceName rather than the raw
        /// setting.
        /// </summary>
        private void OnAppSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "MirrorToPcConfirm":
                    chkPhoneToComputer.Checked = AppSettings.MirrorToPcConfirm;
                    break;
                case "MirrorToPhoneConfirm":
                    chkComputerToPhone.Checked = AppSettings.MirrorToPhoneConfirm;
                    break;
                case "AirplayEnabled":
                    radEnable.Checked = AppSettings.AirplayEnabled;
                    radDisable.Checked = !AppSettings.AirplayEnabled;
                    break;
                case "ServiceName":
                    txtDeviceName.Text = AirPlayHelper.DeviceName;
                    break;
            }
        }

        private void LoadVisualStyle()
        {
            this.Font = Fonts.Font12;
            lblAuthorization.Font = lblProtocol.Font = lblDeviceName.Font = Fonts.Font14;
        }

        /// <summary>
        /// Both circle boxes are set explicitly so exactly one of them starts checked.
        /// </summary>
        private void LoadConfigs()
        {
            chkComputerToPhone.Checked = AppSettings.MirrorToPhoneConfirm;
            chkPhoneToComputer.Checked = AppSettings.MirrorToPcConfirm;

            radEnable.Checked = AppSettings.AirplayEnabled;
            radDisable.Checked = !AppSettings.AirplayEnabled;

            txtDeviceName.Text = AirPlayHelper.DeviceName;
        }

        /// <summary>
        /// Checkbox widths depend on their text and the panel size, so this runs on resize and
        /// after a language change.
        /// </summary>
        private void UpdateLayout()
        {
            this.SuspendLayout();

            chkComputerToPhone.UpdateWidth();
            chkPhoneToComputer.UpdateWidth();

            this.ResumeLayout();
        }

        /// <summary>
        /// UpdateLayout comes last because the new texts change the checkbox widths.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            TitleText = LangEx.Get("PrivacySetting");

            lblAuthorization.Text = LangEx.Get("ScreenAuthorization");
            chkPhoneToComputer.TextStr = LangEx.Get("ConfirmWhenPhone");
            chkComputerToPhone.TextStr = LangEx.Get("ConfirmWhenComputer");

            lblProtocol.Text = LangEx.Get("Protocol");
            radEnable.TextStr = LangEx.Get("Enabled");
            radDisable.TextStr = LangEx.Get("Disabled");

            lblDeviceName.Text = LangEx.Get("DeviceName");
            lnkResetWarnings.Text = LangEx.Get("RecoverDefaultSet");

            UpdateLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                AppSettings.PropertyChanged -= OnAppSettingsPropertyChanged;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlProvacy = new System.Windows.Forms.Panel();
            this.lblAirPlay = new System.Windows.Forms.Label();
            this.lnkResetWarnings = new System.Windows.Forms.LinkLabel();
            this.radDisable = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.radEnable = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.txtDeviceName = new System.Windows.Forms.TextBox();
            this.lblDeviceName = new System.Windows.Forms.Label();
            this.lblProtocol = new System.Windows.Forms.Label();
            this.chkComputerToPhone = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.chkPhoneToComputer = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.lblAuthorization = new System.Windows.Forms.Label();
            this.pnlProvacy.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlProvacy
            // 
            this.pnlProvacy.Controls.Add(this.lblAirPlay);
            this.pnlProvacy.Controls.Add(this.lnkResetWarnings);
            this.pnlProvacy.Controls.Add(this.radDisable);
            this.pnlProvacy.Controls.Add(this.radEnable);
            this.pnlProvacy.Controls.Add(this.txtDeviceName);
            this.pnlProvacy.Controls.Add(this.lblDeviceName);
            this.pnlProvacy.Controls.Add(this.lblProtocol);
            this.pnlProvacy.Controls.Add(this.chkComputerToPhone);
            this.pnlProvacy.Controls.Add(this.chkPhoneToComputer);
            this.pnlProvacy.Controls.Add(this.lblAuthorization);
            this.pnlProvacy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProvacy.Location = new System.Drawing.Point(0, 105);
            this.pnlProvacy.Name = "pnlProvacy";
            this.pnlProvacy.Size = new System.Drawing.Size(450, 520);
            this.pnlProvacy.TabIndex = 8;
            // 
            // lblAirPlay
            // 
            this.lblAirPlay.AutoSize = true;
            this.lblAirPlay.Location = new System.Drawing.Point(38, 192);
            this.lblAirPlay.Name = "lblAirPlay";
            this.lblAirPlay.Size = new System.Drawing.Size(63, 15);
            this.lblAirPlay.TabIndex = 65;
            this.lblAirPlay.Text = "AirPlay";
            // 
            // lnkResetWarnings
            // 
            this.lnkResetWarnings.ActiveLinkColor = System.Drawing.Color.Black;
            this.lnkResetWarnings.AutoSize = true;
            this.lnkResetWarnings.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkResetWarnings.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkResetWarnings.Location = new System.Drawing.Point(20, 369);
            this.lnkResetWarnings.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkResetWarnings.MaximumSize = new System.Drawing.Size(312, 0);
            this.lnkResetWarnings.Name = "lnkResetWarnings";
            this.lnkResetWarnings.Size = new System.Drawing.Size(175, 15);
            this.lnkResetWarnings.TabIndex = 64;
            this.lnkResetWarnings.TabStop = true;
            this.lnkResetWarnings.Text = "Reset dialog warnings";
            this.lnkResetWarnings.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkResetWarnings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkResetWarnings_LinkClicked);
            // 
            // radDisable
            // 
            this.radDisable.BackColor = System.Drawing.Color.Transparent;
            this.radDisable.Checked = false;
            this.radDisable.Location = new System.Drawing.Point(186, 230);
            this.radDisable.Margin = new System.Windows.Forms.Padding(4);
            this.radDisable.MaxWidth = 0;
            this.radDisable.Name = "radDisable";
            this.radDisable.Size = new System.Drawing.Size(120, 20);
            this.radDisable.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radDisable.TabIndex = 11;
            this.radDisable.TextStr = "Disable";
            this.radDisable.TooltipText = "Disable";
            this.radDisable.UseVisualStyleBackColor = false;
            this.radDisable.CheckedChanged += new System.EventHandler(this.radEnable_CheckedChanged);
            this.radDisable.Click += new System.EventHandler(this.radEnable_Click);
            // 
            // radEnable
            // 
            this.radEnable.BackColor = System.Drawing.Color.Transparent;
            this.radEnable.Checked = false;
            this.radEnable.Location = new System.Drawing.Point(38, 230);
            this.radEnable.Margin = new System.Windows.Forms.Padding(4);
            this.radEnable.MaxWidth = 0;
            this.radEnable.Name = "radEnable";
            this.radEnable.Size = new System.Drawing.Size(120, 20);
            this.radEnable.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radEnable.TabIndex = 10;
            this.radEnable.TextStr = "Enable";
            this.radEnable.TooltipText = "Enable";
            this.radEnable.UseVisualStyleBackColor = false;
            this.radEnable.CheckedChanged += new System.EventHandler(this.radEnable_CheckedChanged);
            this.radEnable.Click += new System.EventHandler(this.radEnable_Click);
            // 
            // txtDeviceName
            // 
            this.txtDeviceName.Location = new System.Drawing.Point(38, 314);
            this.txtDeviceName.Name = "txtDeviceName";
            this.txtDeviceName.Size = new System.Drawing.Size(386, 25);
            this.txtDeviceName.TabIndex = 8;
            this.txtDeviceName.Text = "Robin‘s PC";
            this.txtDeviceName.Leave += new System.EventHandler(this.txtDeviceName_Leave);
            // 
            // lblDeviceName
            // 
            this.lblDeviceName.AutoSize = true;
            this.lblDeviceName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblDeviceName.Location = new System.Drawing.Point(17, 274);
            this.lblDeviceName.Name = "lblDeviceName";
            this.lblDeviceName.Size = new System.Drawing.Size(95, 15);
            this.lblDeviceName.TabIndex = 7;
            this.lblDeviceName.Text = "Device Name";
            // 
            // lblProtocol
            // 
            this.lblProtocol.AutoSize = true;
            this.lblProtocol.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblProtocol.Location = new System.Drawing.Point(20, 157);
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.Size = new System.Drawing.Size(71, 15);
            this.lblProtocol.TabIndex = 3;
            this.lblProtocol.Text = "Protocol";
            // 
            // chkComputerToPhone
            // 
            this.chkComputerToPhone.BackColor = System.Drawing.Color.Transparent;
            this.chkComputerToPhone.Checked = false;
            this.chkComputerToPhone.Location = new System.Drawing.Point(38, 99);
            this.chkComputerToPhone.Margin = new System.Windows.Forms.Padding(4);
            this.chkComputerToPhone.MaxWidth = 0;
            this.chkComputerToPhone.Name = "chkComputerToPhone";
            this.chkComputerToPhone.Size = new System.Drawing.Size(350, 30);
            this.chkComputerToPhone.TabIndex = 2;
            this.chkComputerToPhone.TextStr = "Mobile phones need to be agreed ";
            this.chkComputerToPhone.TooltipText = "Mobile phones need to be agreed ";
            this.chkComputerToPhone.UseVisualStyleBackColor = false;
            this.chkComputerToPhone.CheckedChanged += new System.EventHandler(this.chkComputerToPhone_CheckedChanged);
            this.chkComputerToPhone.Click += new System.EventHandler(this.chkComputerToPhone_Click);
            // 
            // chkPhoneToComputer
            // 
            this.chkPhoneToComputer.BackColor = System.Drawing.Color.Transparent;
            this.chkPhoneToComputer.Checked = false;
            this.chkPhoneToComputer.Location = new System.Drawing.Point(38, 53);
            this.chkPhoneToComputer.Margin = new System.Windows.Forms.Padding(4);
            this.chkPhoneToComputer.MaxWidth = 0;
            this.chkPhoneToComputer.Name = "chkPhoneToComputer";
            this.chkPhoneToComputer.Size = new System.Drawing.Size(350, 30);
            this.chkPhoneToComputer.TabIndex = 1;
            this.chkPhoneToComputer.TextStr = "A mobile-phone screen-cast computer needs computer consen";
            this.chkPhoneToComputer.TooltipText = "A mobile-phone screen-cast computer needs computer consen";
            this.chkPhoneToComputer.UseVisualStyleBackColor = false;
            this.chkPhoneToComputer.CheckedChanged += new System.EventHandler(this.chkPhoneToComputer_CheckedChanged);
            this.chkPhoneToComputer.Click += new System.EventHandler(this.chkPhoneToComputer_Click);
            // 
            // lblAuthorization
            // 
            this.lblAuthorization.AutoSize = true;
            this.lblAuthorization.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblAuthorization.Location = new System.Drawing.Point(20, 20);
            this.lblAuthorization.Name = "lblAuthorization";
            this.lblAuthorization.Size = new System.Drawing.Size(167, 15);
            this.lblAuthorization.TabIndex = 0;
            this.lblAuthorization.Text = "Screen Authorization";
            // 
            // SettingSubPanelPrivacy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.Controls.Add(this.pnlProvacy);
            this.Name = "SettingSubPanelPrivacy";
            this.Padding = new System.Windows.Forms.Padding(0, 105, 0, 0);
            this.Controls.SetChildIndex(this.pnlProvacy, 0);
            this.pnlProvacy.ResumeLayout(false);
            this.pnlProvacy.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
