/*
 * Binds the display-settings controls to AppSettings in both directions. Each control's change
 * handler writes its setting, and OnAppSettingsPropertyChanged pushes setting changes back into
 * the controls. OnLoad fills the controls through LoadConfigs before it subscribes to settings and
 * account events, and ClearUp removes those subscriptions. UpdateLayout restacks the controls
 * vertically after a resize or a language change, because their sizes depend on text and DPI.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;



namespace Zenvitor.ZenbeVex.Controls
{
    public partial class SettingSubPanelDisplay : SettingSubPanel
    {
        public SettingSubPanelDisplay()
            : base()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that its fonts, images and DPI-scaled sizes
            // replace the designer values.
            LoadVisualStyles();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer, AppSettings and Account must not be touched, so loading and event
            // wiring are skipped.
            if (DesignMode)
            {
                return;
            }

            // Controls are filled before the PropertyChanged subscription, so the settings
            // LoadConfigs writes back do not echo into OnAppSettingsPropertyChanged.
            LoadConfigs();

            AppSettings.PropertyChanged += new PropertyChangedEventHandler(OnAppSettingsPropertyChanged);
            Account.RegisterStatusMightChanged += OnRegisterStatusMightChanged;

            SizeChanged += (a, d) =>
            {
                UpdateLayout();
            };
        }

        public override void ClearUp()
        {
            // Removal works with a new delegate instance because delegates compare equal by target
            // and method.
            AppSettings.PropertyChanged -= new PropertyChangedEventHandler(OnAppSettingsPropertyChanged);
            Account.RegisterStatusMightChanged -= OnRegisterStatusMightChanged;
        }

        private void chkFullscreen_CheckedChanged(object sender, EventArgs e)
        {
            AppSettings.AutoFullscreen = chkFullscreen.Checked;
        }

        private void chkFullscreenStretch_CheckedChanged(object sender, EventArgs e)
        {
            AppSettings.FullscreenForceShow = chkFullscreenStretch.Checked;
        }

        private void cboAirplayReso_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = cboAiplyReso.SelectedIndex;
            // The index is bounds-checked against ViewQualities. The inequality check means the
            // round trip through OnAppSettingsPropertyChanged does not write the setting a second
            // time or prompt again.
            if (index >= 0 && index < AirPlayHelper.ViewQualities.Length
                && AppSettings.AirplayQuality != AirPlayHelper.ViewQualities[index])
            {
                AppSettings.AirplayQuality = AirPlayHelper.ViewQualities[index];

                // The reconnect prompt appears only when the hosting form is an
                // AppleMirrorContentForm that is mirroring or playing. Choosing No keeps the new
                // setting for the next connection.
                var frm = FindForm() as AppleMirrorContentForm;
                if (frm != null && (frm.Mirroring || frm.Playing))
                {
                    if (MessageBoxForm.Show(frm, LangEx.Get("DisplayQualityReconnect"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        frm?.DisConnect();
                    }
                }
            }
        }

        private void cboDecodeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboDecodeMode.SelectedIndex >= 0)
            {
                AppSettings.H264DecodeHwMode = cboDecodeMode.SelectedIndex;
            }
        }

        private void cboRenderMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null SelectedItem passes null to GetRenderModeByValue; only a result of 0 or more
            // is stored.
            int renderMode = AirPlayHelper.GetRenderModeByValue(cboRenderMode.SelectedItem?.ToString());
            if (renderMode >= 0 && AppSettings.RenderMode != renderMode)
            {
                AppSettings.RenderMode = renderMode;

                // This handler looks for a MirrorContentForm, not the AppleMirrorContentForm the
                // resolution handler uses.
                var frm = FindForm() as MirrorContentForm;
                if (frm != null && (frm.Mirroring || frm.Playing))
                {
                    if (MessageBoxForm.Show(frm, LangEx.Get("RenderModeReconnect"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        frm?.DisConnect();
                    }
                }
            }
        }

        private void lnkMoreDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FileManager.OpenUrl(Urls.FAQDisplayQuality);
        }

        private void lnkMoreDetails_MouseEnter(object sender, EventArgs e)
        {
            lnkMoreDetails.LinkColor = Color.FromArgb(34, 171, 255);
        }

        private void lnkMoreDetails_MouseLeave(object sender, EventArgs e)
        {
            lnkMoreDetails.LinkColor = Color.FromArgb(153, 153, 153);
        }

        private void cboUIStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboUIStyle.SelectedIndex >= 0)
            {
                AppSettings.UIStyle = cboUIStyle.SelectedIndex;
            }
        }

        private void cboMaxFps_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboMaxFps.SelectedIndex >= 0)
            {
                // The stored value is the item index: 0 for "30" and 1 for "60", which are the
                // designer's items.
                AppSettings.HighFPS = cboMaxFps.SelectedIndex;
            }
        }

        private void LoadConfigs()
        {
            // The checkbox keeps its stored value even while it is disabled for accounts where
            // IsActived is false.
            chkFullscreen.Checked = AppSettings.AutoFullscreen;
            chkFullscreen.Enabled = Account.IsActived;

            chkFullscreenStretch.Checked = AppSettings.FullscreenForceShow;

            var airplayResolutions = new string[]
            {
                string.Format("720p 1280*720 ({0})", LangEx.Get("Recommended")),
                "1080p 1920*1080",
                "iphone 6/6s/7 720*1280",
                "iPhone 6/6s/7 Plus 1080*1920",
                "2K 2560*1440"
            };
            // LoadItemsWithFix takes the ComboBox by ref, so the variable is reused for each
            // combo. Its return value is written back to the setting.
            ComboBox comboBox = cboAiplyReso;
            AppSettings.AirplayQuality = LoadItemsWithFix(ref comboBox,
                AirPlayHelper.ViewQualities, AppSettings.AirplayQuality, "720P", airplayResolutions, true);

            comboBox = cboRenderMode;
            AppSettings.RenderMode = LoadItemsWithFix(ref comboBox,
                AirPlayHelper.RenderModes.Keys.ToArray(), AppSettings.RenderMode, 3, AirPlayHelper.RenderModes.Values.ToArray(), true);

            comboBox = cboUIStyle;
            AppSettings.UIStyle = LoadItemsWithFix(ref comboBox, new int[] { 0, 1 },
                AppSettings.UIStyle, 0, new string[] { LangEx.Get("Light"), LangEx.Get("Dark") }, true);

            comboBox = cboDecodeMode;
            AppSettings.H264DecodeHwMode = LoadItemsWithFix(ref comboBox, new int[] { 0, 1 }, AppSettings.H264DecodeHwMode, 0, new string[] { LangEx.Get("Compatible"), LangEx.Get("Fast") }, true);

            // Any HighFPS above zero selects the "60" item. For example, 2 gives index 1, and 0 or
            // a negative value gives index 0.
            cboMaxFps.SelectedIndex = AppSettings.HighFPS > 0 ? 1 : 0;
        }

        private void OnRegisterStatusMightChanged(object sender, EventArgs e)
        {
            chkFullscreen.Enabled = Account.IsActived;
        }

        private void OnAppSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "AutoFullscreen":
                    chkFullscreen.Checked = AppSettings.AutoFullscreen;
                    break;
                case "FullscreenForceShow":
                    chkFullscreenStretch.Checked = AppSettings.FullscreenForceShow;
                    break;
                case "AirplayQuality":
                    // A quality not found in ViewQualities falls back to the first item when there
                    // are items, so the combo is not left empty.
                    cboAiplyReso.SelectedIndex = GetViewQualityIndex(AppSettings.AirplayQuality);
                    break;
                case "RenderMode":
                    // An unknown render mode gives -1, which clears the ComboBox selection.
                    cboRenderMode.SelectedIndex = GetRenderModeIndex(AppSettings.RenderMode);
                    break;
                case "UIStyle":
                    // Out-of-range UIStyle values leave the current selection unchanged instead of
                    // throwing from SelectedIndex.
                    if (AppSettings.UIStyle >= 0 && AppSettings.UIStyle < cboUIStyle.Items.Count)
                    {
                        cboUIStyle.SelectedIndex = AppSettings.UIStyle;
                    }
                    break;
                case "H264DecodeHwMode":
                    if (AppSettings.H264DecodeHwMode >= 0)
                    {
                        cboDecodeMode.SelectedIndex = AppSettings.H264DecodeHwMode;
                    }
                    break;
                case "HighFPS":
                    cboMaxFps.SelectedIndex = AppSettings.HighFPS > 0 ? 1 : 0;
                    break;
            }
        }

        /// <summary>
        /// Returns the position of quality in ViewQualities. If it is not found, it returns 0 when
        /// the combo has items, otherwise -1.
        /// </summary>
        private int GetViewQualityIndex(string quality)
        {
            for (int i = 0; i < AirPlayHelper.ViewQualities.Length; i++)
            {
                if (AirPlayHelper.ViewQualities[i] == quality)
                {
                    return i;
                }
            }
            if (cboAiplyReso.Items.Count > 0)
            {
                return 0;
            }
            return -1;
        }

        /// <summary>
        /// Searches the keys in RenderModes enumeration order, which matches the item order set in
        /// LoadConfigs. A value that is not found gives -1.
        /// </summary>
        private int GetRenderModeIndex(int renderMode)
        {
            int[] modes = AirPlayHelper.RenderModes.Keys.ToArray();
            for (int i = 0; i < modes.Length; i++)
            {
                if (renderMode == modes[i])
                {
                    return i;
                }
            }
            return -1;
        }

        private void LoadVisualStyles()
        {
            this.Font = Fonts.Font12;
            // Section and field labels share the larger font, while the checkbox and the rest of
            // the panel use Font12.
            lblBase.Font = lblAirplayReso.Font = lblAndroidReso.Font = lblRenderMode.Font = lblUIStyle.Font = lblAirplayDecodeMode.Font = lblMaxFps.Font = Fonts.Font14;
            chkFullscreen.Font = Fonts.Font12;

            piVIP.Image = ResMgr.Table.SmallVIP;

            ibtnDecodeTip.ImageSize = DpiHelper.GetScaledSize(20, 20);
            ibtnDecodeTip.SetImages(ResMgr.Table.ToolBtnHelpNormal, ResMgr.Table.ToolBtnHelpHover, ResMgr.Table.ToolBtnHelpHover);
            // A height of 0 in MaximumSize leaves height unlimited, so this AutoSize label wraps
            // at the scaled width of 284 and grows taller.
            lblAndroidSoluDesc.MaximumSize = DpiHelper.GetScaledSize(284, 0);
        }

        private void UpdateLayout()
        {
            SuspendLayout();

            // The checkbox width is updated first, because the VIP icon is placed from its right
            // edge.
            chkFullscreen.UpdateWidth();
            // Overlaps the icon 12 scaled pixels into the checkbox and puts its bottom at three
            // quarters of the checkbox height. With Top 60, Height 30 and an icon height of 25,
            // the icon Top is 60 + 22 - 25 = 57.
            piVIP.Location = new Point(chkFullscreen.Right - DpiHelper.GetScaledValue(12, ScaleXY.X), chkFullscreen.Top + chkFullscreen.Height * 3 / 4 - piVIP.Height);

            // Each combo sits 12 scaled pixels below its label, and each new group starts 24
            // pixels below the previous combo. Every Top is derived from the control above, so
            // moving one control shifts all later ones.
            cboAiplyReso.Top = lblAirplayReso.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y);

            lblAirplayDecodeMode.Top = cboAiplyReso.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y);
            cboDecodeMode.Top = lblAirplayDecodeMode.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y);
            // Centers the help button on the label line. A 15-pixel label and a 25-pixel button
            // give an offset of -5.
            ibtnDecodeTip.Top = lblAirplayDecodeMode.Top + (lblAirplayDecodeMode.Height - ibtnDecodeTip.Height) / 2;
            ibtnDecodeTip.Left = lblAirplayDecodeMode.Right + DpiHelper.GetScaledValue(5, ScaleXY.Y);

            lblAndroidReso.Top = cboDecodeMode.Bottom + DpiHelper.GetScaledValue(24, ScaleXY.Y);
            lblAndroidSoluDesc.Top = lblAndroidReso.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y);
            // Right-aligns the link with the wrapped description, which is why the description's
            // height and width are settled first.
            lnkMoreDetails.Left = lblAndroidSoluDesc.Right - lnkMoreDetails.Width;
            lnkMoreDetails.Top = lblAndroidSoluDesc.Bottom + DpiHelper.GetScaledValue(4, ScaleXY.Y);

            // Measured from the link's Top rather than its Bottom, so the 24-pixel gap includes
            // the link's own height.
            lblRenderMode.Top = lnkMoreDetails.Top + DpiHelper.GetScaledValue(24, ScaleXY.Y);
            cboRenderMode.Top = lblRenderMode.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y);

            lblMaxFps.Top = cboRenderMode.Bottom + DpiHelper.GetScaledValue(24, ScaleXY.Y);
            cboMaxFps.Top = lblMaxFps.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y);

            lblUIStyle.Top = cboMaxFps.Bottom + DpiHelper.GetScaledValue(24, ScaleXY.Y);
            cboUIStyle.Top = lblUIStyle.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y);

            ResumeLayout();
        }

        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            TitleText = LangEx.Get("DisplaySettings");
            lblBase.Text = LangEx.Get("Base");
            chkFullscreen.TextStr = LangEx.Get("FullscreenOnConnect");
            chkFullscreenStretch.TextStr = LangEx.Get("FullscreenStretch");
            lblAirplayReso.Text = LangEx.Get("AirplayResolution");
            lblAirplayDecodeMode.Text = LangEx.Get("AirplayDecodeMode");

            lblAndroidReso.Text = LangEx.Get("AndroidResolution");

            lblRenderMode.Text = LangEx.Get("RenderMode");
            lblAndroidSoluDesc.Text = LangEx.Get("AndroidResoDesc");
            lnkMoreDetails.Text = LangEx.Get("MoreDetails");
            lblUIStyle.Text = LangEx.Get("UIStyle");
            lblMaxFps.Text = LangEx.Get("MaxFPS");

            // The translated tip marks line breaks with a placeholder token, which is replaced
            // with real newlines for the tooltip.
            ibtnDecodeTip.SetToolTipText(LangEx.Get("DecodeModeTip").Replace("[#NewLine#]", "\n"));

            // Translated texts change the AutoSize widths and heights, so the stacked positions
            // must be recomputed.
            UpdateLayout();
        }
    }
}
