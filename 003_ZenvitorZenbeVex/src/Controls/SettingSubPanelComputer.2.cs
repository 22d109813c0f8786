/*
 * Settings panel page with two voice checkboxes kept in step, both ways, with
 * AppSettings.PutVoiceToPhone and AppSettings.PutVoiceMute, plus a link that unchecks both. On
 * load it copies the stored values into the boxes and then listens for settings changes and
 * account status changes. While the account is not active, both boxes are disabled and unchecked.
 * A user toggle writes the setting back, and while the hosting MirrorContentForm is mirroring it
 * also offers to disconnect. The VIP image is kept beside the voice heading whenever the language
 * or the size changes.
 */
using System;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class SettingSubPanelComputer : SettingSubPanel
    {

        public SettingSubPanelComputer()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it sets fonts and an image on controls that
            // method creates.
            LoadVisualStyle();
        }
        #region overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer, no settings are read and no handlers are attached.
            if (DesignMode) return;

            LoadConfigs();
            AppSettings.PropertyChanged += OnAppSettingsPropertyChanged;
            Account.RegisterStatusMightChanged += OnRegisterStatusMightChanged;
            SizeChanged += (a, d) => UpdateLayout();
        }

        protected override void OnLanguageChanged()
        {
            TitleText = LangEx.Get("ComputerSetting");
            lblVoiceSetting.Text = LangEx.Get("VoiceSetting");
            chkOtherVoice.TextStr = LangEx.Get("PcShotOthersVioce");
            chkShotVoice.TextStr = LangEx.Get("ShotStopVoice");
            lnkResetWarnings.Text = LangEx.Get("RecoverDefaultSet");

            // The heading is AutoSize, so its width changes with the translated text and the image
            // must be moved again.
            UpdateLayout();
        }
        #endregion

        private void LoadConfigs()
        {
            chkOtherVoice.Checked = AppSettings.PutVoiceToPhone;
            chkShotVoice.Checked = AppSettings.PutVoiceMute;
            // This account gating matches OnRegisterStatusMightChanged, so load time and later
            // status changes give the same result.
            chkOtherVoice.Enabled = chkShotVoice.Enabled = Account.IsActived;
            if (!Account.IsActived)
            {
                chkOtherVoice.Checked = chkShotVoice.Checked = false;
            }
        }
        private void OnAppSettingsPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Property names other than these two are ignored.
            switch (e.PropertyName)
            {
                case nameof(AppSettings.PutVoiceToPhone):
                    chkOtherVoice.Checked = AppSettings.PutVoiceToPhone;
                    break;
                case nameof(AppSettings.PutVoiceMute):
                    chkShotVoice.Checked = AppSettings.PutVoiceMute;
                    break;
            }

        }
        private void OnRegisterStatusMightChanged(object sender, EventArgs e)
        {
            chkOtherVoice.Enabled = chkShotVoice.Enabled = Account.IsActived;
            if (!Account.IsActived)
            {
                chkOtherVoice.Checked = chkShotVoice.Checked = false;
            }
        }

        private void chkOtherVoice_CheckedChanged(object sender, EventArgs e)
        {
            bool check = chkOtherVoice.Checked;
            var formInterface = FindForm() as MirrorContentForm;
            // Outside a MirrorContentForm, the toggle is not saved.
            if (formInterface == null)
                return;
            if (!formInterface.Mirroring || !Account.IsActived)
            {
                AppSettings.PutVoiceToPhone = check;
                return;
            }
            // Setting the box to the value already stored, for example from
            // OnAppSettingsPropertyChanged, returns here without a second prompt.
            if (check == AppSettings.PutVoiceToPhone)
                return;
            // The setting is saved before the prompt, so answering No keeps the new value but
            // leaves the current connection alone.
            AppSettings.PutVoiceToPhone = check;
            if (MessageBoxForm.Show(FindForm(), LangEx.Get("VoiceNeedRestart"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.Yes)
            {
                formInterface?.DisConnect();
            }
        }

        private void chkShotVoice_CheckedChanged(object sender, EventArgs e)
        {
            bool check = chkShotVoice.Checked;
            var formInterface = FindForm() as MirrorContentForm;
            if (formInterface == null)
                return;
            if (!formInterface.Mirroring || !Account.IsActived)
            {
                AppSettings.PutVoiceMute = check;
                return;
            }
            if (check == AppSettings.PutVoiceMute)
                return;
            AppSettings.PutVoiceMute = check;
            if (MessageBoxForm.Show(FindForm(), LangEx.Get("VoiceNeedRestart"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.Yes)
            {
                formInterface?.DisConnect();
            }
        }

        private void lnkResetWarnings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Unchecking goes through the same CheckedChanged handlers as a user click.
            chkOtherVoice.Checked = chkShotVoice.Checked = false;
            MessageBoxForm.Show(FindForm(), LangEx.Get("WarningsReset"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        private void LoadVisualStyle()
        {
            Font = Fonts.Font12;
            lblVoiceSetting.Font = Fonts.Font14;

            picVoiceVip.Image = ResMgr.Table.VipTipImage;
        }

        private void UpdateLayout()
        {
            SuspendLayout();
            // Places the image flush against the heading's right edge, for example at x = 131 if
            // the heading sits at x = 20 with width 111.
            picVoiceVip.Left = lblVoiceSetting.Right;
            ResumeLayout();
        }

    }
}
