/*
 * Keeps groups of custom check boxes, used as radio groups, in step with stored AppSettings values
 * and writes the user's choices back. Each group shares one Click handler, which checks only the
 * sender, and one CheckedChanged handler, which maps the box to a setting value and stores it.
 * When a mirror session is live, that handler also offers a restart or a disconnect.
 * OnAppSettingsPropertyChanged pushes outside changes back into the boxes, and
 * OnRegisterStatusMightChanged locks and resets premium choices whenever Account.IsActived is
 * false. Switching the Android connection mode may go through confirmation tip windows in
 * ChangDirectMode, and UpdateDirectCollectParam reshapes the panel to match the mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Chromecast;
using Zenvitor.ZenbeVex.WPF;
using Zenvitor.CommUtilities;
using log4net;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// Meant to be hosted inside a MirrorContentForm: most handlers look it up with FindForm and do
    /// nothing when it is absent, while a few cast the form directly and so require it.
    /// </summary>
    public class SettingSubPanelMobile : SettingSubPanel
    {
        /// <summary>
        /// Created on the first switch to direct mode that needs confirmation, then reused for
        /// every later switch; OnLoad keeps it sized to the host form.
        /// </summary>
        private DirectModeWindow directModeTipWindow;
        /// <summary>
        /// Counterpart of directModeTipWindow for switching back to app mode; it too is created
        /// once and reused.
        /// </summary>
        private AppModeWindow appModeTipWindow;
        /// <summary>
        /// InitializeComponent must run first, because LoadVisualStyle assigns fonts and images to
        /// the controls it creates.
        /// </summary>
        public SettingSubPanelMobile()
        {
            InitializeComponent();
            LoadVisualStyle();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Skipped in the designer so that AppSettings, Account and the host form are not
            // touched at design time.
            if (DesignMode)
                return;
            // LoadConfigs runs before the PropertyChanged subscription, so any settings writes
            // made while the boxes are first synced are not echoed back through
            // OnAppSettingsPropertyChanged.
            LoadConfigs();
            AppSettings.PropertyChanged += OnAppSettingsPropertyChanged;
            Account.RegisterStatusMightChanged += OnRegisterStatusMightChanged;
            this.SizeChanged += (a, d) =>
            {
                // Keeps the decoding-mode label 35 px narrower than the panel so long captions
                // wrap; for example, a width of 360 gives a maximum width of 325, with the height
                // capped at 1000.
                this.lblDecodMode.MaximumSize = new Size(this.Width - 35, 1000);
                UpdateLayout();
            };

            // The rest applies only when the host is a MirrorContentForm, the form that the tip
            // windows are laid over.
            var mirrorForm = FindForm() as MirrorContentForm;
            if (mirrorForm == null)
                return;

            // The tip windows are separate windows owned through a handle, so they do not follow
            // the form on their own; each visible one is given the form's bounds again whenever
            // the form moves.
            mirrorForm.LocationChanged += (a, d) =>
            {
                // The ?. with ?? false treats a window that has not been created yet as hidden.
                if (directModeTipWindow?.IsVisible ?? false)
                    directModeTipWindow.SetBounds(mirrorForm.Bounds);
                if (appModeTipWindow?.IsVisible ?? false)
                    appModeTipWindow.SetBounds(mirrorForm.Bounds);
            };
        }

        /// <summary>
        /// Applies fonts, VIP badge images and help-button images; icon sizes go through DpiHelper
        /// so the 17×17 and 20×20 icons scale with the display DPI.
        /// </summary>
        private void LoadVisualStyle()
        {
            this.Font = Fonts.Font12;
            this.lblPaintQuality.Font = this.lblDisplaySetting.Font = this.lblRenderMode.Font =  this.lblFullScreen.Font = this.lbllandscapeMode.Font = this.lblEnterSetting.Font = this.lblAndroidUSBMode.Font = this.lblQualitySetting.Font = Fonts.Font14;

            // All five badges share one image; UpdateLayout later places each badge just right of
            // the label or box it marks.
            picResolutionVip.Image = picPaintVip.Image = piclandVip.Image = picEnterVIP.Image = picQuatlityVip.Image = ResMgr.Table.VipTipImage;

            imgHelp.ImageSize = directHelp.ImageSize = DpiHelper.GetScaledSize(17, 17);
            btnEnterEdit.ImageSize = DpiHelper.GetScaledSize(20, 20);

            imgHelp.SetImages(ResMgr.Table.HelpTipNomalImage, ResMgr.Table.HelpTipHoverImage, ResMgr.Table.HelpTipDownImage);
            directHelp.SetImages(ResMgr.Table.HelpTipNomalImage, ResMgr.Table.HelpTipHoverImage, ResMgr.Table.HelpTipDownImage);
            btnEnterEdit.SetImages(ResMgr.Table.SetPositionNomal, ResMgr.Table.SetPositionHover, ResMgr.Table.SetPositionDown);

            // lblAppSetting is drawn in blue, and its maximum width leaves a 35 px margin scaled
            // by DpiHelper, so the text wraps.
            lblAppSetting.ForeColor = Color.FromArgb(13, 131, 251);
            lblAppSetting.MaximumSize = DpiHelper.GetScaledSize(this.Width - 35, 1000);
        }

        /// <summary>
        /// Checks each box whose value equals the stored setting; a stored value outside a group's
        /// set, such as a DirectFrameRate of 45, leaves every box in that group unchecked. Setting
        /// Checked here can raise the group's CheckedChanged handler, but that handler compares
        /// against the same stored values and so normally stores nothing.
        /// </summary>
        private void LoadConfigs()
        {
            rad720P.Checked = AppSettings.AirplayQuality == "720P";
            rad1080P.Checked = AppSettings.AirplayQuality == "1080P";
            rad2K.Checked = AppSettings.AirplayQuality == "2K";

            // FrameColor 0 is the bright colour and 1 is standard; radBrightColor_CheckedChanged
            // uses the same codes.
            radBrightColor.Checked = AppSettings.FrameColor == 0;
            radStandard.Checked = AppSettings.FrameColor == 1;

            // H264DecodeHwMode 1 is the quick mode and 0 is the compatible mode.
            radQuickMode.Checked = AppSettings.H264DecodeHwMode == 1;
            radCompMode.Checked = AppSettings.H264DecodeHwMode == 0;

            radFrame30.Checked = AppSettings.HighFPS == 0;
            radFrame60.Checked = AppSettings.HighFPS == 1;

            // RenderMode codes are 3 for D3DX, 0 for D3D and 1 for GDI, the same mapping that
            // radD3DX_CheckedChanged writes.
            radD3DX.Checked = AppSettings.RenderMode == 3;
            radD3D.Checked = AppSettings.RenderMode == 0;
            radGDI.Checked = AppSettings.RenderMode == 1;

            chkFullScreen.Checked = AppSettings.AutoFullscreen;
            chkFullStretch.Checked = AppSettings.FullscreenForceShow;

            chkEnable.Checked = AppSettings.LandScapeLiveMode;
            chkDisEnable.Checked = !AppSettings.LandScapeLiveMode;

            chkEnterEnable.Checked = AppSettings.EnterSendMessage;
            chkEnterDisable.Checked = !AppSettings.EnterSendMessage;
            // The enter-key position button and link are shown only while Enter-sends-message is
            // on.
            btnEnterEdit.Visible = lnkSetPosition.Visible = AppSettings.EnterSendMessage;

            // DirectCollectVideo 0 is the app connection mode and 1 is the direct mode; the rows
            // below matter only for mode 1.
            radAppMode.Checked = AppSettings.DirectCollectVideo == 0;
            radDirectMode.Checked = AppSettings.DirectCollectVideo == 1;

            radFluencyFirst.Checked = AppSettings.DirectRateMode == 1;
            radQualityFirst.Checked = AppSettings.DirectRateMode == 2;

            // Stored intervals 1, 5, 10 and 20 correspond to boxes 1 to 4; GetGameQuality holds
            // the reverse mapping.
            radGameQuality1.Checked = AppSettings.DirectFrameInterval == 1;
            radGameQuality2.Checked = AppSettings.DirectFrameInterval == 5;
            radGameQuality3.Checked = AppSettings.DirectFrameInterval == 10;
            radGameQuality4.Checked = AppSettings.DirectFrameInterval == 20;

            radDirect540.Checked = AppSettings.DirectDisplaySize == 540;
            radDirect720.Checked = AppSettings.DirectDisplaySize == 720;
            radDirect1080.Checked = AppSettings.DirectDisplaySize == 1080;

            // Frame rates 15, 30, 60 and 90 correspond to the four distinct boxes;
            // GetDirectDistinct holds the reverse mapping together with the paired bit rate.
            radDistinct.Checked = AppSettings.DirectFrameRate == 15;
            radDistinct2.Checked = AppSettings.DirectFrameRate == 30;
            radDistinct3.Checked = AppSettings.DirectFrameRate == 60;
            radDistinct4.Checked = AppSettings.DirectFrameRate == 90;
            // Shows or hides the direct-mode rows and resizes pnlPaint to fit the stored mode.
            UpdateDirectCollectParam(AppSettings.DirectCollectVideo == 1);

            lblLightVal.Text = AppSettings.LightValue.ToString();
            lblSaturVal.Text = AppSettings.SaturationValue.ToString();
            lblContrastVal.Text = AppSettings.ContrastValue.ToString();
            // The sliders take a double, so the stored integers are converted; InitializeComponent
            // limits the sliders to the range 0 to 100.
            lightSilder.Value = double.Parse(AppSettings.LightValue.ToString());
            saturSilder.Value = double.Parse(AppSettings.SaturationValue.ToString());
            contSilder.Value = double.Parse(AppSettings.ContrastValue.ToString());
            // 2K and both colour options can be selected only on an activated account; VIPEnable
            // gates the three picture sliders in the same way, and their value labels turn grey
            // (153,153,153) while locked.
            rad2K.Enabled = radBrightColor.Enabled = radStandard.Enabled = Account.IsActived;
            lightSilder.VIPEnable = saturSilder.VIPEnable = contSilder.VIPEnable = Account.IsActived;

            lblLightVal.ForeColor = lblSaturVal.ForeColor = lblContrastVal.ForeColor = Account.IsActived ? Color.Black : Color.FromArgb(0x99, 0x99, 0x99);
            // For an unactivated account, premium choices are downgraded on screen: 2K becomes
            // 1080P, the bright colour becomes standard, and landscape live mode and
            // Enter-sends-message are switched off. These Checked changes run through the
            // CheckedChanged handlers, which store the downgraded values wherever their own checks
            // allow it.
            if (!Account.IsActived)
            {
                if (rad2K.Checked)
                {
                    // rad720P is cleared as well, so that exactly one resolution box ends up
                    // checked.
                    rad2K.Checked = rad720P.Checked = false;
                    rad1080P.Checked = true;
                }
                if (radBrightColor.Checked)
                {
                    radBrightColor.Checked = false;
                    radStandard.Checked = true;
                }
                if (chkEnable.Checked)
                {
                    chkEnable.Checked = false;
                    chkDisEnable.Checked = true;
                }
                if (chkEnterEnable.Checked)
                {
                    chkEnterEnable.Checked = false;
                    chkEnterDisable.Checked = true;
                    this.btnEnterEdit.Visible = this.lnkSetPosition.Visible = false;
                }
            }
        }

        /// <summary>
        /// Resyncs one group whenever the named AppSettings property changes, so edits made
        /// elsewhere show up here. Property names are matched as plain strings, and any other name,
        /// including the three picture values, is ignored.
        /// </summary>
        private void OnAppSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "AirplayQuality":
                    rad2K.Checked = AppSettings.AirplayQuality == "2K";
                    rad1080P.Checked = AppSettings.AirplayQuality == "1080P";
                    rad720P.Checked = AppSettings.AirplayQuality == "720P";
                    break;
                case "FrameColor":
                    radBrightColor.Checked = AppSettings.FrameColor == 0;
                    radStandard.Checked = AppSettings.FrameColor == 1;
                    break;
                case "H264DecodeHwMode":
                    radQuickMode.Checked = AppSettings.H264DecodeHwMode == 1;
                    radCompMode.Checked = AppSettings.H264DecodeHwMode == 0;
                    break;
                case "HighFPS":
                    radFrame30.Checked = AppSettings.HighFPS == 0;
                    radFrame60.Checked = AppSettings.HighFPS == 1;
                    break;
                case "RenderMode":
                    radD3DX.Checked = AppSettings.RenderMode == 3;
                    radD3D.Checked = AppSettings.RenderMode == 0;
                    radGDI.Checked = AppSettings.RenderMode == 1;
                    break;
                case "LandScapeLiveMode":
                    chkEnable.Checked = AppSettings.LandScapeLiveMode;
                    chkDisEnable.Checked = !AppSettings.LandScapeLiveMode;
                    break;
                case "EnterSendMessage":
                    chkEnterEnable.Checked = AppSettings.EnterSendMessage;
                    chkEnterDisable.Checked = !AppSettings.EnterSendMessage;
                    break;
                case "FullscreenForceShow":
                    chkFullStretch.Checked = AppSettings.FullscreenForceShow;
                    break;
                case "AutoFullscreen":
                    chkFullScreen.Checked = AppSettings.AutoFullscreen;
                    break;
                // A change of connection mode also reshapes the panel, because the direct-mode
                // rows appear only for mode 1.
                case "DirectCollectVideo":
                    radAppMode.Checked = AppSettings.DirectCollectVideo == 0;
                    radDirectMode.Checked = AppSettings.DirectCollectVideo == 1;
                    UpdateDirectCollectParam(AppSettings.DirectCollectVideo == 1);
                    break;
                case "DirectRateMode":
                    radFluencyFirst.Checked = AppSettings.DirectRateMode == 1;
                    radQualityFirst.Checked = AppSettings.DirectRateMode == 2;
                    break;
                case "DirectFrameInterval":
                    radGameQuality1.Checked = AppSettings.DirectFrameInterval == 1;
                    radGameQuality2.Checked = AppSettings.DirectFrameInterval == 5;
                    radGameQuality3.Checked = AppSettings.DirectFrameInterval == 10;
                    radGameQuality4.Checked = AppSettings.DirectFrameInterval == 20;
                    break;
                case "DirectDisplaySize":
                    radDirect540.Checked = AppSettings.DirectDisplaySize == 540;
                    radDirect720.Checked = AppSettings.DirectDisplaySize == 720;
                    radDirect1080.Checked = AppSettings.DirectDisplaySize == 1080;
                    break;
                case "DirectFrameRate":
                    radDistinct.Checked = AppSettings.DirectFrameRate == 15;
                    radDistinct2.Checked = AppSettings.DirectFrameRate == 30;
                    radDistinct3.Checked = AppSettings.DirectFrameRate == 60;
                    radDistinct4.Checked = AppSettings.DirectFrameRate == 90;
                    break;
            }
        }

        /// <summary>
        /// Runs whenever activation may have changed. It reapplies the premium gating, and on an
        /// unactivated account it forces the free defaults, including resetting the three picture
        /// values to 50 both on screen and in AppSettings.
        /// </summary>
        private void OnRegisterStatusMightChanged(object sender, EventArgs e)
        {
            rad2K.Enabled = radBrightColor.Enabled = radStandard.Enabled = Account.IsActived;
            lightSilder.VIPEnable = saturSilder.VIPEnable = contSilder.VIPEnable = Account.IsActived;
            lblLightVal.ForeColor = lblSaturVal.ForeColor = lblContrastVal.ForeColor = Account.IsActived ? Color.Black : Color.FromArgb(0x99, 0x99, 0x99);

            if (!Account.IsActived)
            {
                // Each assignment goes through its group's CheckedChanged handler, which stores
                // the value unless it already matches the saved one, and which may prompt if a
                // session is live.
                rad1080P.Checked = true;
                radStandard.Checked = true;
                chkFullScreen.Checked = false;
                chkFullStretch.Checked = false;
                chkDisEnable.Checked = true;
                chkEnterDisable.Checked = true;
                lightSilder.Value = saturSilder.Value = contSilder.Value = 50;
                AppSettings.LightValue = AppSettings.SaturationValue = AppSettings.ContrastValue = 50;
                this.btnEnterEdit.Visible = this.lnkSetPosition.Visible = false;
                // With Enter-sends-message forced off, the host form's ShowEnterKeyWindow is
                // called with both flags false. This happens only while mirroring with reverse
                // control connected, the same condition the enable path checks.
                var mirrorForm = FindForm() as MirrorContentForm;
                if (mirrorForm != null && mirrorForm.Mirroring && mirrorForm.ReverseControlConnected)
                {
                    mirrorForm.ShowEnterKeyWindow(false, false);
                }
            }
        }

        /// <summary>
        /// Toggles the direct-mode rows (resolution, distinct, game quality and rate mode) and
        /// resizes pnlPaint to fit. With directFlag true the panel is 450 logical px tall with the
        /// app-setting label at 420; otherwise it is 180 px with the label at 150, all scaled on
        /// the Y axis. Because pnlPaint is docked to the top, the panels below it move up or down
        /// with it.
        /// </summary>
        private void UpdateDirectCollectParam(bool directFlag)
        {
            if (directFlag)
            {
                pnlPaint.Height = DpiHelper.GetScaledValue(450, ScaleXY.Y);
                lblAppSetting.Top = DpiHelper.GetScaledValue(420, ScaleXY.Y);
                imgHelp.Top = DpiHelper.GetScaledValue(418, ScaleXY.Y);
                // The caption follows the mode; lblAppSetting_MouseMove and OnLanguageChanged
                // choose the same key from DirectCollectVideo.
                lblAppSetting.Text = LangEx.Get("WifiZenviTorAppSetting");
            }
            else
            {
                pnlPaint.Height = DpiHelper.GetScaledValue(180, ScaleXY.Y);
                lblAppSetting.Top = DpiHelper.GetScaledValue(150, ScaleXY.Y);
                imgHelp.Top = DpiHelper.GetScaledValue(148, ScaleXY.Y);
                lblAppSetting.Text = LangEx.Get("ZenviTorAppSetting");
            }
            this.lblDirectMode.Visible = this.lblGameQuality.Visible = lblDirectDistinct.Visible = lblDirectResolution.Visible = directFlag;
            this.radDirect540.Visible = this.radDirect720.Visible = this.radDirect1080.Visible = directFlag;
            this.radGameQuality1.Visible = this.radGameQuality2.Visible = this.radGameQuality3.Visible = this.radGameQuality4.Visible = directFlag;
            this.radDistinct.Visible = this.radDistinct2.Visible = this.radDistinct3.Visible = this.radDistinct4.Visible = directFlag;
            this.radFluencyFirst.Visible = this.radQualityFirst.Visible = directFlag;
            // Visibility and heights have changed, so the badges and help icons are positioned
            // again.
            UpdateLayout();
        }

        /// <summary>
        /// Makes the three resolution boxes act as a radio group: the box whose Name matches the
        /// sender is checked and the others are cleared, in this fixed order. Each assignment may
        /// raise rad2K_CheckedChanged, whose guard turns a box back on while its value is still the
        /// stored one.
        /// </summary>
        private void rad2K_Click(object sender, EventArgs e)
        {
            CustomCheckBox item = sender as CustomCheckBox;
            rad2K.Checked = item.Name == rad2K.Name;
            rad1080P.Checked = item.Name == rad1080P.Name;
            rad720P.Checked = item.Name == rad720P.Name;
        }

        /// <summary>
        /// Same radio-group pattern for the colour pair; both assignments may raise
        /// radBrightColor_CheckedChanged.
        /// </summary>
        private void radBrightColor_Click(object sender, EventArgs e)
        {
            CustomCheckBox item = sender as CustomCheckBox;
            radStandard.Checked = item.Name == radStandard.Name;
            radBrightColor.Checked = item.Name == radBrightColor.Name;
        }

        /// <summary>
        /// Same radio-group pattern for the decoding pair, feeding radQuickMode_CheckedChanged.
        /// </summary>
        private void radQuickMode_Click(object sender, EventArgs e)
        {
            CustomCheckBox item = sender as CustomCheckBox;
            radQuickMode.Checked = item.Name == radQuickMode.Name;
            radCompMode.Checked = item.Name == radCompMode.Name;
        }

        /// <summary>
        /// Same radio-group pattern for the 30 and 60 fps pair, feeding radFrame60_CheckedChanged.
        /// </summary>
        private void radFrame60_Click(object sender, EventArgs e)
        {
            CustomCheckBox item = sender as CustomCheckBox;
            radFrame60.Checked = item.Name == radFrame60.Name;
            radFrame30.Checked = item.Name == radFrame30.Name;
        }

        /// <summary>
        /// Same radio-group pattern for the three render modes, feeding radD3DX_CheckedChanged.
        /// </summary>
        private void radD3DX_Click(object sender, EventArgs e)
        {
            CustomCheckBox item = sender as CustomCheckBox;
            radD3DX.Checked = item.Name == radD3DX.Name;
            radD3D.Checked = item.Name == radD3D.Name;
            radGDI.Checked = item.Name == radGDI.Name;
        }

        /// <summary>
        /// Landscape live mode is a premium option: on an unactivated account this handler changes
        /// neither box.
        /// </summary>
        private void chkEnable_Click(object sender, EventArgs e)
        {
            var mirrorForm = FindForm() as MirrorContentForm;
            if (!Account.IsActived)
                return;
            CustomCheckBox item = sender as CustomCheckBox;
            chkEnable.Checked = item.Name == chkEnable.Name;
            chkDisEnable.Checked = item.Name == chkDisEnable.Name;
        }


        /// <summary>
        /// Enter-sends-message can be changed only by an activated account while mirroring with
        /// reverse control connected; otherwise this handler changes nothing.
        /// </summary>
        private void chkEnterEnable_Click(object sender, EventArgs e)
        {
            var contentFrm = FindForm() as MirrorContentForm;
            if (!Account.IsActived)
                return;
            if (contentFrm == null || !contentFrm.Mirroring || contentFrm.ReverseControlConnected == false)
                return;
            CustomCheckBox item = sender as CustomCheckBox;
            if (item == null)
                return;
            chkEnterEnable.Checked = item.Name == chkEnterEnable.Name;
            chkEnterDisable.Checked = item.Name == chkEnterDisable.Name;
            // By this point chkEnterEnable_CheckedChanged has stored the new EnterSendMessage
            // value. Enabling logs the choice, queues a toggle of the host's setting side panel
            // followed by ChromecastLib.ChangeSize, and shows the enter-key window if the stored
            // flag is on.
            if (chkEnterEnable.Checked)
            {
                BehaviorData.AddEvent("click_phone_PCSetting_enter", new Dictionary<string, string>() { { "isOpen", "true" } });
                this.SafeBeginInvokeCallback(() =>
                {
                    contentFrm.ShowExtPanel(MirrorContentForm.PanelIndex.Setting, !contentFrm.IsExtPanelShowing(MirrorContentForm.PanelIndex.Setting));
                    ChromecastLib.ChangeSize();
                });
                if (AppSettings.EnterSendMessage)
                {
                    contentFrm?.ShowEnterKeyWindow(true, true);
                }
            }
            // Disabling logs the choice and calls ShowEnterKeyWindow with true and false.
            if (chkEnterDisable.Checked)
            {
                BehaviorData.AddEvent("click_phone_PCSetting_enter", new Dictionary<string, string>() { {"isOpen", "false" } });
                contentFrm?.ShowEnterKeyWindow(true, false);
            }
        }

        /// <summary>
        /// Same radio-group pattern for the app and direct connection modes, feeding
        /// radAppMode_CheckedChanged.
        /// </summary>
        private void radAppMode_Click(object sender, EventArgs e)
        {
            CustomCheckBox item = sender as CustomCheckBox;
            radAppMode.Checked = item.Name == radAppMode.Name;
            radDirectMode.Checked = item.Name == radDirectMode.Name;
        }

        /// <summary>
        /// Same radio-group pattern for the three direct display sizes.
        /// </summary>
        private void radDirect540_Click(object sender, EventArgs e)
        {
            CustomCheckBox item = sender as CustomCheckBox;
            radDirect540.Checked = item.Name == radDirect540.Name;
            radDirect720.Checked = item.Name == radDirect720.Name;
            radDirect1080.Checked = item.Name == radDirect1080.Name;
        }

        /// <summary>
        /// Same radio-group pattern for the four distinct boxes; each Checked change reaches
        /// radDistinct_CheckedChanged.
        /// </summary>
        private void radDistinct_Click(object sender, EventArgs e)
        {
            CustomCheckBox item = sender as CustomCheckBox;
            radDistinct.Checked = item.Name == radDistinct.Name;
            radDistinct2.Checked = item.Name == radDistinct2.Name;
            radDistinct3.Checked = item.Name == radDistinct3.Name;
            radDistinct4.Checked = item.Name == radDistinct4.Name;
        }

        /// <summary>
        /// Same radio-group pattern for the four game quality boxes.
        /// </summary>
        private void radGameQuality1_Click(object sender, EventArgs e)
        {
            CustomCheckBox item = sender as CustomCheckBox;
            radGameQuality1.Checked = item.Name == radGameQuality1.Name;
            radGameQuality2.Checked = item.Name == radGameQuality2.Name;
            radGameQuality3.Checked = item.Name == radGameQuality3.Name;
            radGameQuality4.Checked = item.Name == radGameQuality4.Name;
        }

        /// <summary>
        /// Same radio-group pattern for the quality-first and fluency-first pair.
        /// </summary>
        private void radQualityFirst_Click(object sender, EventArgs e)
        {
            CustomCheckBox item = sender as CustomCheckBox;
            radQualityFirst.Checked = item.Name == radQualityFirst.Name;
            radFluencyFirst.Checked = item.Name == radFluencyFirst.Name;
        }

        /// <summary>
        /// True only while lnkReset_LinkClicked switches back to the app mode, so that
        /// ChangDirectMode stores the mode directly instead of opening a tip window.
        /// </summary>
        private bool resetSetting = false;
        /// <summary>
        /// Restores the defaults: 1080P, standard colour, compatible decoding, 30 fps, D3DX, both
        /// full-screen options off, landscape and Enter off, app mode, quality first, game quality
        /// box 4 (interval 20), direct 1080, distinct box 2 (30 fps) and picture values of 50. Most
        /// values reach AppSettings through the boxes' CheckedChanged handlers; the picture values
        /// are written directly.
        /// </summary>
        private void lnkReset_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            resetSetting = true;
            rad1080P.Checked = true;
            radStandard.Checked = true;
            radCompMode.Checked = true;
            radFrame30.Checked = true;
            radD3DX.Checked = true;
            chkFullScreen.Checked = false;
            chkFullStretch.Checked = false;
            chkDisEnable.Checked = true;
            chkEnable.Checked = false;
            chkEnterDisable.Checked = true;
            this.btnEnterEdit.Visible = this.lnkSetPosition.Visible = false;

            // radAppMode_CheckedChanged reaches ChangDirectMode only outside a mirror session,
            // which is where resetSetting takes effect.
            radAppMode.Checked = true;
            radDirectMode.Checked = false;
            UpdateDirectCollectParam(false);
            resetSetting = false;
            radFluencyFirst.Checked = false;
            radQualityFirst.Checked = true;
            radGameQuality1.Checked = radGameQuality2.Checked = radGameQuality3.Checked = false;
            radGameQuality4.Checked = true;
            radDirect540.Checked = radDirect720.Checked = false;
            radDirect1080.Checked = true;
            radDistinct.Checked = radDistinct3.Checked = radDistinct4.Checked = false;
            radDistinct2.Checked = true;
            lightSilder.Value = saturSilder.Value = contSilder.Value = 50;
            AppSettings.ContrastValue = AppSettings.SaturationValue = AppSettings.LightValue = 50;

            var mirrorForm = FindForm() as MirrorContentForm;
            // Only a live mirror session needs a restart prompt; answering Yes restarts the whole
            // program through AppMainForm.
            if (mirrorForm == null || !mirrorForm.Mirroring) return;
            if (MessageBoxForm.Show(mirrorForm, LangEx.Get("VoiceNeedRestart"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                AppMainForm.Instance.RestartProgram();
        }
        /// <summary>
        /// Maps the sender to "2K" or "1080P", and any other box to "720P". The equality guard runs
        /// before the unchecked test, so a box whose value is still stored is forced back on. For
        /// example, with 1080P stored and the user clicking 720P, rad2K_Click clears rad1080P,
        /// which is re-checked here, then checks rad720P, which stores 720P.
        /// OnAppSettingsPropertyChanged, once that change is raised, then clears rad1080P.
        /// </summary>
        private void rad2K_CheckedChanged(object sender, EventArgs e)
        {
            CustomCheckBox item = sender as CustomCheckBox;
            var quality = item.Name == rad2K.Name ? "2K" : (item.Name == rad1080P.Name ? "1080P" : "720P");
            if (quality == AppSettings.AirplayQuality)
            {
                item.Checked = true;
                return;
            }
            if (!item.Checked) return;

            // With no host form, nothing is stored. While mirroring, the value is stored at once
            // and answering Yes disconnects the session.
            var mirrorForm = FindForm() as MirrorContentForm;
            if (mirrorForm == null)
                return;
            if (!mirrorForm.Mirroring)
            {
                AppSettings.AirplayQuality = quality;
            }
            else
            {
                AppSettings.AirplayQuality = quality;
                if (MessageBoxForm.Show(FindForm(), LangEx.Get("ResolutionNeedRestart"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    mirrorForm?.DisConnect();
            }
        }

        /// <summary>
        /// Only the newly checked box writes: 0 for the bright colour and 1 for standard. Neither a
        /// host form nor a mirror session is checked here.
        /// </summary>
        private void radBrightColor_CheckedChanged(object sender, EventArgs e)
        {
            CustomCheckBox item = sender as CustomCheckBox;
            if (!item.Checked) return;
            AppSettings.FrameColor = item.Name == radBrightColor.Name ? 0 : 1;
        }

        /// <summary>
        /// Stores decode mode 1 for quick or 0 for compatible, with the same guard as the
        /// resolution group. While mirroring, answering Yes restarts the program rather than
        /// disconnecting.
        /// </summary>
        private void radQuickMode_CheckedChanged(object sender, EventArgs e)
        {
            CustomCheckBox item = sender as CustomCheckBox;
            var num = item.Name == radQuickMode.Name ? 1 : 0;
            if (num == AppSettings.H264DecodeHwMode)
            {
                item.Checked = true;
                return;
            }
            if (!item.Checked) return;
            var mirrorForm = FindForm() as MirrorContentForm;
            if (mirrorForm == null)
                return;
            if (!mirrorForm.Mirroring)
            {
                AppSettings.H264DecodeHwMode = num;
            }
            else
            {
                AppSettings.H264DecodeHwMode = num;
                if (MessageBoxForm.Show(FindForm(), LangEx.Get("VoiceNeedRestart"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    AppMainForm.Instance.RestartProgram();
            }
        }

        /// <summary>
        /// Stores HighFPS 1 for 60 fps or 0 for 30 fps, with the same guard; while mirroring,
        /// answering Yes disconnects the session.
        /// </summary>
        private void radFrame60_CheckedChanged(object sender, EventArgs e)
        {
            CustomCheckBox item = sender as CustomCheckBox;
            var num = item.Name == radFrame60.Name ? 1 : 0;
            if (num == AppSettings.HighFPS)
            {
                item.Checked = true;
                return;
            }
            if (!item.Checked) return;
            var mirrorForm = FindForm() as MirrorContentForm;
            if (mirrorForm == null)
                return;
            if (!mirrorForm.Mirroring)
            {
                AppSettings.HighFPS = num;
            }
            else
            {
                AppSettings.HighFPS = num;
                if (MessageBoxForm.Show(FindForm(), LangEx.Get("FrameNeedRestart"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    mirrorForm?.DisConnect();
            }
        }

        /// <summary>
        /// Maps the checked box to render code 3 (D3DX), 0 (D3D) or 1 (GDI); any other sender falls
        /// through to 1.
        /// </summary>
        private void radD3DX_CheckedChanged(object sender, EventArgs e)
        {
            var item = (CustomCheckBox)sender;
            if (!item.Checked) return;
            AppSettings.RenderMode = item.Name == radD3DX.Name ? 3 : (item.Name == radD3D.Name ? 0 : 1);
        }

        /// <summary>
        /// Stored on every change, whether the box was checked or cleared, with no premium or
        /// session check.
        /// </summary>
        private void chkFullScreen_CheckedChanged(object sender, EventArgs e)
        {
            AppSettings.AutoFullscreen = chkFullScreen.Checked;
        }

        private void chkFullStretch_CheckedChanged(object sender, EventArgs e)
        {
            AppSettings.FullscreenForceShow = chkFullStretch.Checked;
        }

        /// <summary>
        /// Unlike the resolution handler, the unchecked test comes first, so the equality guard
        /// sees only the box being turned on. Outside a MirrorContentForm the choice is stored as
        /// when not mirroring.
        /// </summary>
        private void chkEnable_CheckedChanged(object sender, EventArgs e)
        {
            var item = (CustomCheckBox)sender;
            if (!item.Checked)
                return;
            var enableFlag = item.Name == chkEnable.Name;
            if (enableFlag == AppSettings.LandScapeLiveMode)
            {
                item.Checked = true;
                return;
            }
            if ((FindForm() as MirrorContentForm)?.Mirroring != true)
            {
                AppSettings.LandScapeLiveMode = enableFlag;
            }
            else
            {
                AppSettings.LandScapeLiveMode = enableFlag;
                if (MessageBoxForm.Show(FindForm(), LangEx.Get("VoiceNeedRestart"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    AppMainForm.Instance.RestartProgram();
            }
        }

        /// <summary>
        /// Every call first hides the position button and link. The cleared box of the pair returns
        /// after only hiding them, while the checked box stores EnterSendMessage and shows them
        /// again only during a live session with reverse control.
        /// </summary>
        private void chkEnterEnable_CheckedChanged(object sender, EventArgs e)
        {
            this.btnEnterEdit.Visible = this.lnkSetPosition.Visible = false;
            var item = (CustomCheckBox)sender;
            if (!item.Checked)
                return;
            AppSettings.EnterSendMessage = item.Name == chkEnterEnable.Name;
            var contentFrm = FindForm() as MirrorContentForm;
            if (contentFrm == null || !contentFrm.Mirroring || contentFrm.ReverseControlConnected == false)
                return;
            this.btnEnterEdit.Visible = this.lnkSetPosition.Visible = AppSettings.EnterSendMessage;
        }

        /// <summary>
        /// Connection mode is 0 for app and 1 for direct. Outside a mirror session the change goes
        /// through ChangDirectMode, which may ask for confirmation first. During a session the mode
        /// is stored at once and a restart is offered.
        /// </summary>
        private void radAppMode_CheckedChanged(object sender, EventArgs e)
        {
            var item = (CustomCheckBox)sender;
            if (!item.Checked) return;
            var connectMode = item.Name == radAppMode.Name ? 0 : 1;
            if (connectMode == AppSettings.DirectCollectVideo)
            {
                item.Checked = true;
                return;
            }
            var contentFrm = FindForm() as MirrorContentForm;
            if (contentFrm == null)
                return;
            if (contentFrm.Mirroring == false)
            {
                this.SafeInvokeCallback(() => ChangDirectMode(connectMode));
            }
            else
            {
                AppSettings.DirectCollectVideo = connectMode;
                if (MessageBoxForm.Show(FindForm(), LangEx.Get("VoiceNeedRestart"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    AppMainForm.Instance.RestartProgram();
            }
        }

        /// <summary>
        /// Applies a change of connection mode. With DirectAllowPrompt true the mode is stored at
        /// once, and during a reset it is stored silently. Otherwise a tip window laid over the
        /// host form lets the user confirm or cancel, and only the confirm path stores the new
        /// mode.
        /// </summary>
        private void ChangDirectMode(int directMode)
        {
            if (AppSettings.DirectAllowPrompt)
            {
                if (directMode == 1)
                {
                    radDirectMode.Checked = true;
                    BehaviorData.AddCount("click_phoneSetting_Direct", 1);
                }
                else
                {
                    radAppMode.Checked = true;
                }
                AppSettings.DirectCollectVideo = directMode;
                return;
            }
            if (resetSetting)
            {
                AppSettings.DirectCollectVideo = directMode;
                return;
            }
            // The host form is used here without a null check; this path relies on the host that
            // radAppMode_CheckedChanged has already cast.
            var contentFrm = FindForm() as MirrorContentForm;
            if (directMode == 1)
            {
                // The window and its handlers are created once and reused. The handlers capture
                // directMode from that first call, which on this path is always 1, so confirming
                // stores 1 and cancelling restores app mode 0.
                if (directModeTipWindow == null)
                {
                    directModeTipWindow = new DirectModeWindow();
                    directModeTipWindow.SetOwner(contentFrm.Handle);
                    directModeTipWindow.ChangedDirectModeHandle += (s, e) =>
                    {
                        directModeTipWindow.Hide();
                        radDirectMode.Checked = true;
                        AppSettings.DirectCollectVideo = directMode;
                        BehaviorData.AddCount("click_phoneSetting_Direct", 1);
                    };
                    directModeTipWindow.CancelDirectModeHandle += (s, e) =>
                    {
                        directModeTipWindow.Hide();
                        radAppMode.Checked = true;
                        radDirectMode.Checked = false;
                        AppSettings.DirectCollectVideo = 0;
                    };
                    // The window's prompt option writes DirectAllowPrompt; once it is true, later
                    // switches take the first branch and skip the window.
                    directModeTipWindow.DotPromptHandle += flag =>
                    {
                        AppSettings.DirectAllowPrompt = flag;
                    };
                }
                // The window is given the host form's bounds before each showing, and OnLoad keeps
                // it there when the form moves.
                directModeTipWindow.SetBounds(contentFrm.Bounds);
                directModeTipWindow.Show();
            }
            else
            {
                // Mirror of the direct-mode path: the captured directMode is always 0 here, so
                // confirming stores app mode 0 and cancelling restores direct mode 1.
                if (appModeTipWindow == null)
                {
                    appModeTipWindow = new AppModeWindow();
                    appModeTipWindow.SetOwner(contentFrm.Handle);
                    appModeTipWindow.ChangedAppModeHandle += (s, e) =>
                    {
                        appModeTipWindow.Hide();
                        radAppMode.Checked = true;
                        AppSettings.DirectCollectVideo = directMode;
                    };
                    appModeTipWindow.CancelAppModeHandle += (s, e) =>
                    {
                        appModeTipWindow.Hide();
                        radDirectMode.Checked = true;
                        radAppMode.Checked = false;
                        AppSettings.DirectCollectVideo = 1;
                    };
                    appModeTipWindow.DotPromptHandle += flag =>
                    {
                        AppSettings.DirectAllowPrompt = flag;
                    };
                }
                appModeTipWindow.SetBounds(contentFrm.Bounds);
                appModeTipWindow.Show();
            }
        }

        /// <summary>
        /// Direct display size is 540, 720, or 1080 for any other sender. It is stored without a
        /// prompt whether or not a session is live, but only when a host form exists.
        /// </summary>
        private void radDirect540_CheckedChanged(object sender, EventArgs e)
        {
            var item = (CustomCheckBox)sender;
            if (!item.Checked) return;
            var connParam = item.Name == radDirect540.Name ? 540 : (item.Name == radDirect720.Name ? 720 : 1080);
            if (connParam == AppSettings.DirectDisplaySize)
            {
                item.Checked = true;
                return;
            }
            if (!item.Checked) return;
            var contentFrm = FindForm() as MirrorContentForm;
            if (contentFrm == null)
                return;
            if (!contentFrm.Mirroring)
            {
                AppSettings.DirectDisplaySize = connParam;
            }
            else
            {
                AppSettings.DirectDisplaySize = connParam;
            }
        }

        /// <summary>
        /// GetDirectDistinct turns the box into a frame rate and bit rate pair, and both are stored
        /// together. The guard treats a match on either value as no change.
        /// </summary>
        private void radDistinct_CheckedChanged(object sender, EventArgs e)
        {
            var item = sender as CustomCheckBox;
            if (!item.Checked) return;

            int tempFreameRate;
            int tempBitRate = 0;
            GetDirectDistinct(item.Name, out tempFreameRate, out tempBitRate);
            if (tempFreameRate == AppSettings.DirectFrameRate || tempBitRate == AppSettings.DirectABitRate)
            {
                item.Checked = true;
                return;
            }
            if (!item.Checked) return;
            var contentFrm = FindForm() as MirrorContentForm;
            if (contentFrm == null)
                return;
            if (!contentFrm.Mirroring)
            {
                AppSettings.DirectFrameRate = tempFreameRate;
                AppSettings.DirectABitRate = tempBitRate;
            }
            else
            {
                AppSettings.DirectFrameRate = tempFreameRate;
                AppSettings.DirectABitRate = tempBitRate;
            }
        }

        /// <summary>
        /// Stores the frame interval from GetGameQuality without a prompt, provided a host form
        /// exists.
        /// </summary>
        private void radGameQuality1_CheckedChanged(object sender, EventArgs e)
        {
            var item = sender as CustomCheckBox;
            if (!item.Checked) return;
            int tempFrameInterval = GetGameQuality(item.Name);
            if (tempFrameInterval == AppSettings.DirectFrameInterval)
            {
                item.Checked = true;
                return;
            }
            if (!item.Checked) return;
            var contentFrm = FindForm() as MirrorContentForm;
            if (contentFrm == null)
                return;
            if (!contentFrm.Mirroring)
            {
                AppSettings.DirectFrameInterval = tempFrameInterval;
            }
            else
            {
                AppSettings.DirectFrameInterval = tempFrameInterval;
            }
        }

        /// <summary>
        /// Rate mode is 1 for fluency first, and 2 for any other sender; it is stored without a
        /// prompt.
        /// </summary>
        private void radQualityFirst_CheckedChanged(object sender, EventArgs e)
        {
            var item = (CustomCheckBox)sender;
            if (!item.Checked) return;
            var tempMode = item.Name == radFluencyFirst.Name ? 1 : 2;
            if (tempMode == AppSettings.DirectRateMode)
            {
                item.Checked = true;
                return;
            }
            if (!item.Checked) return;
            var contentFrm = FindForm() as MirrorContentForm;
            if (contentFrm == null)
                return;
            if (!contentFrm.Mirroring)
            {
                AppSettings.DirectRateMode = tempMode;
            }
            else
            {
                AppSettings.DirectRateMode = tempMode;
            }
        }

        /// <summary>
        /// Maps radDistinct to radDistinct4 onto 15, 30, 60 and 90 fps with bit rates 3790800,
        /// 7581600, 15163200 and 30326400, each twice the one before. Any name that does not match
        /// falls through to the 90 fps pair.
        /// </summary>
        private void GetDirectDistinct(string distinctName, out int tempFreameRate, out int tempBitRate)
        {
            if (distinctName == radDistinct.Name)
            {
                tempFreameRate = 15;
                tempBitRate = 3790800;
            }
            else if (distinctName == radDistinct2.Name)
            {
                tempFreameRate = 30;
                tempBitRate = 7581600;
            }
            else if (distinctName == radDistinct3.Name)
            {
                tempFreameRate = 60;
                tempBitRate = 15163200;
            }
            else
            {
                tempFreameRate = 90;
                tempBitRate = 30326400;
            }
        }

        /// <summary>
        /// Returns the frame interval 1, 5 or 10 for the first three boxes; any other name gives
        /// 20.
        /// </summary>
        private int GetGameQuality(string qualityName)
        {
            if (qualityName == radGameQuality1.Name)
            {
                return 1;
            }
            if (qualityName == radGameQuality2.Name)
            {
                return 5;
            }
            if (qualityName == radGameQuality3.Name)
            {
                return 10;
            }
            return 20;
        }

        /// <summary>
        /// Opens the display-quality FAQ through FileManager.
        /// </summary>
        private void imgHelp_Click(object sender, EventArgs e)
        {
            FileManager.OpenUrl(Urls.FAQDisplayQuality);
        }

        /// <summary>
        /// Tooltips are filled on mouse move, so they always read from LangEx in the current
        /// language.
        /// </summary>
        private void chkEnterEnable_MouseMove(object sender, MouseEventArgs e)
        {
            chkEnterEnable.TooltipText = LangEx.Get("EnterTip");
        }

        private void chkEnable_MouseMove(object sender, MouseEventArgs e)
        {
            chkEnable.TooltipText = LangEx.Get("LiveModeTip");
        }

        private void btnEnterEdit_MouseMove(object sender, MouseEventArgs e)
        {
            btnEnterEdit.SetToolTipText(LangEx.Get("EnterKeyEditTip"));
        }

        private void radQuickMode_MouseMove(object sender, MouseEventArgs e)
        {
            this.radQuickMode.TooltipText = LangEx.Get("FastModeTip");
        }

        private void radCompMode_MouseMove(object sender, MouseEventArgs e)
        {
            this.radCompMode.TooltipText = LangEx.Get("CompatibleModeTip");
        }

        private void lblDecodMode_MouseMove(object sender, MouseEventArgs e)
        {
            this.toolTip1.SetToolTip(this.lblDecodMode, LangEx.Get("DecodeModeTitle"));
        }

        private void directHelp_MouseMove(object sender, MouseEventArgs e)
        {
            this.toolTip1.SetToolTip(this.directHelp, LangEx.Get("DirConnectMode"));
        }

        /// <summary>
        /// Shows the label's full caption on hover, chosen by connection mode in the same way as
        /// the label itself.
        /// </summary>
        private void lblAppSetting_MouseMove(object sender, MouseEventArgs e)
        {
            this.toolTip1.SetToolTip(this.lblAppSetting,
                AppSettings.DirectCollectVideo == 1 ? LangEx.Get("WifiZenviTorAppSetting") : LangEx.Get("ZenviTorAppSetting"));
        }

        private void directHelp_Click(object sender, EventArgs e)
        {
            FileManager.OpenUrl(Urls.FAQDirectMode);
        }

        private void btnEnterEdit_Click(object sender, EventArgs e)
        {
            CallShowEnterKey();
        }
        private void lnkSetPosition_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CallShowEnterKey();
        }

        /// <summary>
        /// Counts the click. Then, only during a live session with reverse control, it queues a
        /// toggle of the host's setting side panel, calls ChromecastLib.ChangeSize and shows the
        /// enter-key window when EnterSendMessage is on. Unlike chkEnterEnable_Click, ChangeSize
        /// runs at once here instead of inside the queued callback.
        /// </summary>
        private void CallShowEnterKey()
        {
            BehaviorData.AddCount("click_phone_PCSetting_enterAdjust", 1);
            var contentFrm = FindForm() as MirrorContentForm;
            if (contentFrm != null && contentFrm.Mirroring && contentFrm.ReverseControlConnected)
            {
                this.SafeBeginInvokeCallback(() =>
                {
                    contentFrm.ShowExtPanel(MirrorContentForm.PanelIndex.Setting, !contentFrm.IsExtPanelShowing(MirrorContentForm.PanelIndex.Setting));
                });
                ChromecastLib.ChangeSize();
                if (AppSettings.EnterSendMessage)
                {
                    contentFrm?.ShowEnterKeyWindow(true, true);
                }
            }
        }

        /// <summary>
        /// ValueChanged only refreshes the number shown; the stored value changes only in
        /// AfterValueChanged.
        /// </summary>
        private void lightSilder_ValueChanged(object sender, EventArgs e)
        {
            this.lblLightVal.Text = lightSilder.Value.ToString();
        }

        private void lightSilder_AfterValueChanged(object sender, EventArgs e)
        {
            // The slider's double value is truncated to an int before it is stored, and each
            // adjustment is counted.
            AppSettings.LightValue = (int)lightSilder.Value;
            BehaviorData.AddCount("click_phoneMirrorSetting_Brightness", 1);
        }

        private void saturSilder_ValueChanged(object sender, EventArgs e)
        {
            this.lblSaturVal.Text = saturSilder.Value.ToString();
        }

        private void saturSilder_AfterValueChanged(object sender, EventArgs e)
        {
            AppSettings.SaturationValue = (int)saturSilder.Value;
            BehaviorData.AddCount("click_phoneMirrorSetting_Saturation", 1);
        }

        private void contSilder_ValueChanged(object sender, EventArgs e)
        {
            this.lblContrastVal.Text = contSilder.Value.ToString();
        }

        private void contSilder_AfterValueChanged(object sender, EventArgs e)
        {
            AppSettings.ContrastValue = (int)contSilder.Value;
            BehaviorData.AddCount("click_phoneMirrorSetting_Contrast", 1);
        }

        /// <summary>
        /// Does nothing until the panel sits inside a form. Lets the auto-width boxes re-measure
        /// their text, then places each VIP badge and each help or edit button just right of the
        /// control it belongs to. When App.IsChs is false, radCompMode and radD3D are moved to 5
        /// scaled px right of their neighbours, because the measured widths change with the text.
        /// </summary>
        private void UpdateLayout()
        {
            if (FindForm() == null)
                return;
            this.SuspendLayout();
            this.radDirectMode.UpdateWidth();
            this.chkFullScreen.UpdateWidth();
            this.chkFullStretch.UpdateWidth();
            this.radQuickMode.UpdateWidth();
            this.radCompMode.UpdateWidth();
            this.radD3DX.UpdateWidth();
            this.radD3D.UpdateWidth();

            this.picResolutionVip.Left = this.rad2K.Right;
            this.picPaintVip.Left = lblFrameColor.Right;
            this.piclandVip.Left = lbllandscapeMode.Right;
            this.picEnterVIP.Left = lblEnterSetting.Right;
            this.imgHelp.Left = lblAppSetting.Right;
            this.directHelp.Left = radDirectMode.Right;
            this.btnEnterEdit.Left = chkEnable.Right;
            this.lnkSetPosition.Left = btnEnterEdit.Right;
            this.picQuatlityVip.Left = lblQualitySetting.Right;

            if (!App.IsChs)
            {
                this.radCompMode.Left = this.radQuickMode.Right + DpiHelper.GetScaledValue(5, ScaleXY.X);
                this.radD3D.Left = this.radD3DX.Right + DpiHelper.GetScaledValue(5, ScaleXY.X);
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Reloads every caption from LangEx, then runs UpdateLayout again, because the new text
        /// changes control widths and badge positions.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            TitleText = LangEx.Get("MobileSetting");
            lblPaintQuality.Text = LangEx.Get("ScreenFrameSetting");
            lblAirPlay.Text = LangEx.Get("AirPlayScreenFrameSetting");
            lblResolution.Text = lblDirectResolution.Text = LangEx.Get("Resolution");
            lblAndroidPaint.Text = LangEx.Get("AndroidScreenFrameSetting");
            lblDisplaySetting.Text = LangEx.Get("DisplaySettings");
            lblFrameColor.Text = LangEx.Get("FrameColor");
            radBrightColor.TextStr = LangEx.Get("BrightColor");
            radStandard.TextStr = LangEx.Get("StandardColor");
            lblDecodMode.Text = LangEx.Get("DecodeModeTitle");
            radQuickMode.TextStr = LangEx.Get("Fast");
            radCompMode.TextStr = LangEx.Get("Compatible");
            lblMaxFramerate.Text = LangEx.Get("MaxFPS");
            lblRenderMode.Text = LangEx.Get("RenderMode");
            radD3DX.TextStr = LangEx.Get("D3DXRender");
            radD3D.TextStr = LangEx.Get("D3DRender");
            radGDI.TextStr = LangEx.Get("GDIRender");
            lblFullScreen.Text = LangEx.Get("FullSetting");
            chkFullScreen.TextStr = LangEx.Get("PhoneScreenFull");
            chkFullStretch.TextStr = LangEx.Get("FullStretch");
            lbllandscapeMode.Text = LangEx.Get("LiveMode");
            chkEnable.TextStr = chkEnterEnable.TextStr = LangEx.Get("Enabled");
            chkDisEnable.TextStr = chkEnterDisable.TextStr = LangEx.Get("Disabled");
            lnkReset.Text = LangEx.Get("RecoverDefaultSet");
            lblEnterSetting.Text = LangEx.Get("EnterSendMessage");
            lnkSetPosition.Text = LangEx.Get("SetPosition");
            lblAndroidUSBMode.Text = LangEx.Get("AndroidUSBMode");
            radAppMode.TextStr = LangEx.Get("AppConnectMode");
            radDirectMode.TextStr = LangEx.Get("DirConnectMode");
            lblQualitySetting.Text = LangEx.Get("QualitySetting");
            lblLight.Text = LangEx.Get("QualityLight");
            lblSaturation.Text = LangEx.Get("QualitySaturation");
            lblContrast.Text = LangEx.Get("QualityContrast");
            // The key is chosen from DirectCollectVideo, matching UpdateDirectCollectParam.
            lblAppSetting.Text = AppSettings.DirectCollectVideo == 1
                    ? LangEx.Get("WifiZenviTorAppSetting")
                    : LangEx.Get("ZenviTorAppSetting");
            lblDirectDistinct.Text = LangEx.Get("DirectDistinct");
            radDistinct.TextStr = LangEx.Get("DirectDistinct1");
            radDistinct2.TextStr = LangEx.Get("DirectDistinct2");
            radDistinct3.TextStr = LangEx.Get("DirectDistinct3");
            radDistinct4.TextStr = LangEx.Get("DirectDistinct4");
            lblGameQuality.Text = LangEx.Get("GameQuality");
            lblDirectMode.Text = LangEx.Get("DirectMode");
            radQualityFirst.TextStr = LangEx.Get("QualityFirst");
            radFluencyFirst.TextStr = LangEx.Get("FluencyFirst");
            UpdateLayout();
        }

        /// <summary>
        /// Holds toolTip1 and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Controls created by InitializeComponent; the six section panels are docked to the top of
        /// the auto-scrolling pnlMobile, so hiding rows or resizing one panel shifts the panels
        /// below it.
        /// </summary>
        private Panel pnlMobile;
        private Panel pnlPaint;
        private Label lblAppSetting;
        private Label lblAndroidPaint;
        private Label lblAirPlay;
        private Label lblPaintQuality;
        private Panel pnlDisplay;
        private Label lblDisplaySetting;
        private PictureBox picResolutionVip;
        private CustomCheckBox rad720P;
        private CustomCheckBox rad1080P;
        private CustomCheckBox rad2K;
        private Label lblResolution;
        private PictureBox picPaintVip;
        private CustomCheckBox radStandard;
        private CustomCheckBox radBrightColor;
        private Label lblFrameColor;
        private CustomCheckBox radCompMode;
        private CustomCheckBox radQuickMode;
        private Label lblDecodMode;
        private CustomCheckBox radFrame30;
        private CustomCheckBox radFrame60;
        private Label lblMaxFramerate;
        private Panel pnlRender;
        private CustomCheckBox radGDI;
        private CustomCheckBox radD3D;
        private CustomCheckBox radD3DX;
        private Label lblRenderMode;
        private ImageButton imgHelp;
        private ToolTip toolTip1;
        private CustomCheckBox radDirect540;
        private CustomCheckBox radDirect720;
        private CustomCheckBox radDirect1080;
        private Label lblDirectResolution;
        private Label lblDirectDistinct;
        private CustomCheckBox radDistinct4;
        private CustomCheckBox radDistinct3;
        private CustomCheckBox radDistinct2;
        private CustomCheckBox radDistinct;
        private Label lblGameQuality;
        private CustomCheckBox radGameQuality4;
        private CustomCheckBox radGameQuality3;
        private CustomCheckBox radGameQuality2;
        private CustomCheckBox radGameQuality1;
        private Label lblDirectMode;
        private CustomCheckBox radFluencyFirst;
        private CustomCheckBox radQualityFirst;
        private Panel pnlQuality;
        private Panel panel2;
        private Label lblQualitySetting;
        private Panel pnlControl;
        private ImageButton directHelp;
        private CustomCheckBox radAppMode;
        private CustomCheckBox radDirectMode;
        private Label lblAndroidUSBMode;
        private LinkLabel lnkSetPosition;
        private ImageButton btnEnterEdit;
        private CustomCheckBox chkEnterDisable;
        private CustomCheckBox chkEnterEnable;
        private PictureBox picEnterVIP;
        private Label lblEnterSetting;
        private CustomCheckBox chkDisEnable;
        private CustomCheckBox chkEnable;
        private PictureBox piclandVip;
        private Label lbllandscapeMode;
        private Panel pnlFull;
        private LinkLabel lnkReset;
        private CustomCheckBox chkFullStretch;
        private CustomCheckBox chkFullScreen;
        private Label lblFullScreen;
        private PictureBox picQuatlityVip;
        private Panel panel1;
        private Label lblLightVal;
        private CustomSlider lightSilder;
        private Label lblLight;
        private Panel panel3;
        private Label lblSaturVal;
        private CustomSlider saturSilder;
        private Label lblSaturation;
        private Panel panel4;
        private Label lblContrastVal;
        private CustomSlider contSilder;
        private Label lblContrast;

        /// <summary>
        /// Disposes the component container holding toolTip1, then lets the base class dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                AppSettings.PropertyChanged -= OnAppSettingsPropertyChanged;
                Account.RegisterStatusMightChanged -= OnRegisterStatusMightChanged;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the controls. Each option group shares one Click handler and one
        /// CheckedChanged handler named after one of its boxes, and the handlers tell the boxes
        /// apart by Name, so renaming a control changes its behaviour. Sizes are given at 96 DPI,
        /// and DPI scaling is applied later in code through DpiHelper.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlMobile = new Panel();
            this.pnlFull = new Panel();
            this.lnkReset = new LinkLabel();
            this.chkFullStretch = new CustomCheckBox();
            this.chkFullScreen = new CustomCheckBox();
            this.lblFullScreen = new Label();
            this.pnlControl = new Panel();
            this.directHelp = new ImageButton();
            this.radAppMode = new CustomCheckBox();
            this.radDirectMode = new CustomCheckBox();
            this.lblAndroidUSBMode = new Label();
            this.lnkSetPosition = new LinkLabel();
            this.btnEnterEdit = new ImageButton();
            this.chkEnterDisable = new CustomCheckBox();
            this.chkEnterEnable = new CustomCheckBox();
            this.picEnterVIP = new PictureBox();
            this.lblEnterSetting = new Label();
            this.chkDisEnable = new CustomCheckBox();
            this.chkEnable = new CustomCheckBox();
            this.piclandVip = new PictureBox();
            this.lbllandscapeMode = new Label();
            this.pnlQuality = new Panel();
            this.panel4 = new Panel();
            this.lblContrastVal = new Label();
            this.contSilder = new CustomSlider();
            this.lblContrast = new Label();
            this.panel3 = new Panel();
            this.lblSaturVal = new Label();
            this.saturSilder = new CustomSlider();
            this.lblSaturation = new Label();
            this.panel1 = new Panel();
            this.lblLightVal = new Label();
            this.lightSilder = new CustomSlider();
            this.lblLight = new Label();
            this.picQuatlityVip = new PictureBox();
            this.lblQualitySetting = new Label();
            this.pnlRender = new Panel();
            this.panel2 = new Panel();
            this.radGDI = new CustomCheckBox();
            this.radD3D = new CustomCheckBox();
            this.radD3DX = new CustomCheckBox();
            this.lblRenderMode = new Label();
            this.pnlDisplay = new Panel();
            this.radFrame30 = new CustomCheckBox();
            this.radFrame60 = new CustomCheckBox();
            this.lblMaxFramerate = new Label();
            this.radCompMode = new CustomCheckBox();
            this.radQuickMode = new CustomCheckBox();
            this.lblDecodMode = new Label();
            this.picPaintVip = new PictureBox();
            this.radStandard = new CustomCheckBox();
            this.radBrightColor = new CustomCheckBox();
            this.lblFrameColor = new Label();
            this.lblDisplaySetting = new Label();
            this.pnlPaint = new Panel();
            this.radFluencyFirst = new CustomCheckBox();
            this.radQualityFirst = new CustomCheckBox();
            this.lblDirectMode = new Label();
            this.radGameQuality4 = new CustomCheckBox();
            this.radGameQuality3 = new CustomCheckBox();
            this.radGameQuality2 = new CustomCheckBox();
            this.radGameQuality1 = new CustomCheckBox();
            this.lblGameQuality = new Label();
            this.radDistinct4 = new CustomCheckBox();
            this.radDistinct3 = new CustomCheckBox();
            this.radDistinct2 = new CustomCheckBox();
            this.radDistinct = new CustomCheckBox();
            this.lblDirectDistinct = new Label();
            this.radDirect540 = new CustomCheckBox();
            this.radDirect720 = new CustomCheckBox();
            this.radDirect1080 = new CustomCheckBox();
            this.lblDirectResolution = new Label();
            this.imgHelp = new ImageButton();
            this.picResolutionVip = new PictureBox();
            this.rad720P = new CustomCheckBox();
            this.rad1080P = new CustomCheckBox();
            this.rad2K = new CustomCheckBox();
            this.lblResolution = new Label();
            this.lblAppSetting = new Label();
            this.lblAndroidPaint = new Label();
            this.lblAirPlay = new Label();
            this.lblPaintQuality = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.pnlMobile.SuspendLayout();
            this.pnlFull.SuspendLayout();
            this.pnlControl.SuspendLayout();
            ((ISupportInitialize)this.picEnterVIP).BeginInit();
            ((ISupportInitialize)this.piclandVip).BeginInit();
            this.pnlQuality.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.picQuatlityVip).BeginInit();
            this.pnlRender.SuspendLayout();
            this.pnlDisplay.SuspendLayout();
            ((ISupportInitialize)this.picPaintVip).BeginInit();
            this.pnlPaint.SuspendLayout();
            ((ISupportInitialize)this.picResolutionVip).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMobile
            // 
            this.pnlMobile.AutoScroll = true;
            this.pnlMobile.Controls.Add(this.pnlFull);
            this.pnlMobile.Controls.Add(this.pnlControl);
            this.pnlMobile.Controls.Add(this.pnlQuality);
            this.pnlMobile.Controls.Add(this.pnlRender);
            this.pnlMobile.Controls.Add(this.pnlDisplay);
            this.pnlMobile.Controls.Add(this.pnlPaint);
            this.pnlMobile.Dock = DockStyle.Fill;
            this.pnlMobile.Location = new Point(0, 84);
            this.pnlMobile.Margin = new Padding(2);
            this.pnlMobile.Name = "pnlMobile";
            this.pnlMobile.Size = new Size(360, 806);
            this.pnlMobile.TabIndex = 8;
            // 
            // pnlFull
            // 
            this.pnlFull.Controls.Add(this.lnkReset);
            this.pnlFull.Controls.Add(this.chkFullStretch);
            this.pnlFull.Controls.Add(this.chkFullScreen);
            this.pnlFull.Controls.Add(this.lblFullScreen);
            this.pnlFull.Dock = DockStyle.Top;
            this.pnlFull.Location = new Point(0, 1200);
            this.pnlFull.Margin = new Padding(2, 2, 2, 2);
            this.pnlFull.Name = "pnlFull";
            this.pnlFull.Size = new Size(343, 168);
            this.pnlFull.TabIndex = 19;
            // 
            // lnkReset
            // 
            this.lnkReset.ActiveLinkColor = Color.Black;
            this.lnkReset.AutoSize = true;
            this.lnkReset.DisabledLinkColor = Color.FromArgb(153, 153, 153);
            this.lnkReset.LinkColor = Color.FromArgb(153, 153, 153);
            this.lnkReset.Location = new Point(14, 122);
            this.lnkReset.Margin = new Padding(2, 0, 2, 0);
            this.lnkReset.Name = "lnkReset";
            this.lnkReset.Size = new Size(131, 12);
            this.lnkReset.TabIndex = 90;
            this.lnkReset.TabStop = true;
            this.lnkReset.Text = "Reset dialog warnings";
            this.lnkReset.VisitedLinkColor = Color.FromArgb(153, 153, 153);
            this.lnkReset.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkReset_LinkClicked);
            // 
            // chkFullStretch
            // 
            this.chkFullStretch.BackColor = Color.Transparent;
            this.chkFullStretch.Checked = false;
            this.chkFullStretch.Location = new Point(38, 72);
            this.chkFullStretch.Margin = new Padding(4, 4, 4, 4);
            this.chkFullStretch.MaxWidth = 0;
            this.chkFullStretch.Name = "chkFullStretch";
            this.chkFullStretch.Size = new Size(280, 24);
            this.chkFullStretch.TabIndex = 89;
            this.chkFullStretch.TextStr = "Full screen stretch screen ";
            this.chkFullStretch.TooltipText = "";
            this.chkFullStretch.UseVisualStyleBackColor = false;
            this.chkFullStretch.CheckedChanged += new EventHandler(this.chkFullStretch_CheckedChanged);
            // 
            // chkFullScreen
            // 
            this.chkFullScreen.AutoSize = true;
            this.chkFullScreen.BackColor = Color.Transparent;
            this.chkFullScreen.Checked = false;
            this.chkFullScreen.Location = new Point(38, 37);
            this.chkFullScreen.Margin = new Padding(4, 4, 4, 4);
            this.chkFullScreen.MaxWidth = 0;
            this.chkFullScreen.Name = "chkFullScreen";
            this.chkFullScreen.Size = new Size(280, 24);
            this.chkFullScreen.TabIndex = 88;
            this.chkFullScreen.TextStr = "Full-screen stretch on mobile phone ";
            this.chkFullScreen.TooltipText = "";
            this.chkFullScreen.UseVisualStyleBackColor = true;
            this.chkFullScreen.CheckedChanged += new EventHandler(this.chkFullScreen_CheckedChanged);
            // 
            // lblFullScreen
            // 
            this.lblFullScreen.AutoSize = true;
            this.lblFullScreen.ForeColor = Color.FromArgb(153, 153, 153);
            this.lblFullScreen.Location = new Point(14, 11);
            this.lblFullScreen.Margin = new Padding(2, 0, 2, 0);
            this.lblFullScreen.Name = "lblFullScreen";
            this.lblFullScreen.Size = new Size(95, 12);
            this.lblFullScreen.TabIndex = 87;
            this.lblFullScreen.Text = "FullScreen Mode";
            // 
            // pnlControl
            // 
            this.pnlControl.Controls.Add(this.directHelp);
            this.pnlControl.Controls.Add(this.radAppMode);
            this.pnlControl.Controls.Add(this.radDirectMode);
            this.pnlControl.Controls.Add(this.lblAndroidUSBMode);
            this.pnlControl.Controls.Add(this.lnkSetPosition);
            this.pnlControl.Controls.Add(this.btnEnterEdit);
            this.pnlControl.Controls.Add(this.chkEnterDisable);
            this.pnlControl.Controls.Add(this.chkEnterEnable);
            this.pnlControl.Controls.Add(this.picEnterVIP);
            this.pnlControl.Controls.Add(this.lblEnterSetting);
            this.pnlControl.Controls.Add(this.chkDisEnable);
            this.pnlControl.Controls.Add(this.chkEnable);
            this.pnlControl.Controls.Add(this.piclandVip);
            this.pnlControl.Controls.Add(this.lbllandscapeMode);
            this.pnlControl.Dock = DockStyle.Top;
            this.pnlControl.Location = new Point(0, 978);
            this.pnlControl.Margin = new Padding(2, 2, 2, 2);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new Size(343, 222);
            this.pnlControl.TabIndex = 18;
            // 
            // directHelp
            // 
            this.directHelp.ImageDown = null;
            this.directHelp.ImageHover = null;
            this.directHelp.ImageNormal = null;
            this.directHelp.ImageSize = new Size(48, 48);
            this.directHelp.Location = new Point(268, 50);
            this.directHelp.Margin = new Padding(4, 4, 4, 4);
            this.directHelp.Name = "directHelp";
            this.directHelp.Size = new Size(20, 20);
            this.directHelp.TabIndex = 113;
            this.directHelp.Click += new EventHandler(this.directHelp_Click);
            this.directHelp.MouseMove += new MouseEventHandler(this.directHelp_MouseMove);
            // 
            // radAppMode
            // 
            this.radAppMode.BackColor = Color.Transparent;
            this.radAppMode.Checked = false;
            this.radAppMode.Location = new Point(25, 50);
            this.radAppMode.Margin = new Padding(4, 4, 4, 4);
            this.radAppMode.MaxWidth = 0;
            this.radAppMode.Name = "radAppMode";
            this.radAppMode.Size = new Size(120, 16);
            this.radAppMode.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radAppMode.TabIndex = 112;
            this.radAppMode.TextStr = "AppConnect";
            this.radAppMode.TooltipText = "AppConnect";
            this.radAppMode.UseVisualStyleBackColor = false;
            this.radAppMode.CheckedChanged += new EventHandler(this.radAppMode_CheckedChanged);
            this.radAppMode.Click += new EventHandler(this.radAppMode_Click);
            // 
            // radDirectMode
            // 
            this.radDirectMode.BackColor = Color.Transparent;
            this.radDirectMode.Checked = false;
            this.radDirectMode.Location = new Point(169, 50);
            this.radDirectMode.Margin = new Padding(4, 4, 4, 4);
            this.radDirectMode.MaxWidth = 0;
            this.radDirectMode.Name = "radDirectMode";
            this.radDirectMode.Size = new Size(120, 16);
            this.radDirectMode.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radDirectMode.TabIndex = 111;
            this.radDirectMode.TextStr = "DirectConnect";
            this.radDirectMode.TooltipText = "DirectConnect";
            this.radDirectMode.UseVisualStyleBackColor = false;
            this.radDirectMode.CheckedChanged += new EventHandler(this.radAppMode_CheckedChanged);
            this.radDirectMode.Click += new EventHandler(this.radAppMode_Click);
            // 
            // lblAndroidUSBMode
            // 
            this.lblAndroidUSBMode.AutoSize = true;
            this.lblAndroidUSBMode.ForeColor = Color.FromArgb(153, 153, 153);
            this.lblAndroidUSBMode.Location = new Point(14, 18);
            this.lblAndroidUSBMode.Margin = new Padding(2, 0, 2, 0);
            this.lblAndroidUSBMode.Name = "lblAndroidUSBMode";
            this.lblAndroidUSBMode.Size = new Size(101, 12);
            this.lblAndroidUSBMode.TabIndex = 110;
            this.lblAndroidUSBMode.Text = "Android USB Mode";
            // 
            // lnkSetPosition
            // 
            this.lnkSetPosition.AutoSize = true;
            this.lnkSetPosition.LinkColor = Color.FromArgb(133, 133, 133);
            this.lnkSetPosition.Location = new Point(275, 189);
            this.lnkSetPosition.Margin = new Padding(2, 0, 2, 0);
            this.lnkSetPosition.Name = "lnkSetPosition";
            this.lnkSetPosition.Size = new Size(53, 12);
            this.lnkSetPosition.TabIndex = 109;
            this.lnkSetPosition.TabStop = true;
            this.lnkSetPosition.Text = "Position";
            this.lnkSetPosition.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkSetPosition_LinkClicked);
            // 
            // btnEnterEdit
            // 
            this.btnEnterEdit.ImageDown = null;
            this.btnEnterEdit.ImageHover = null;
            this.btnEnterEdit.ImageNormal = null;
            this.btnEnterEdit.ImageSize = new Size(17, 17);
            this.btnEnterEdit.Location = new Point(244, 186);
            this.btnEnterEdit.Margin = new Padding(4, 4, 4, 4);
            this.btnEnterEdit.Name = "btnEnterEdit";
            this.btnEnterEdit.Size = new Size(20, 20);
            this.btnEnterEdit.TabIndex = 108;
            this.btnEnterEdit.Click += new EventHandler(this.btnEnterEdit_Click);
            this.btnEnterEdit.MouseMove += new MouseEventHandler(this.btnEnterEdit_MouseMove);
            // 
            // chkEnterDisable
            // 
            this.chkEnterDisable.BackColor = Color.Transparent;
            this.chkEnterDisable.Checked = false;
            this.chkEnterDisable.Location = new Point(25, 188);
            this.chkEnterDisable.Margin = new Padding(4, 4, 4, 4);
            this.chkEnterDisable.MaxWidth = 0;
            this.chkEnterDisable.Name = "chkEnterDisable";
            this.chkEnterDisable.Size = new Size(96, 16);
            this.chkEnterDisable.Style = CustomCheckBox.ImageStyle.Circle16;
            this.chkEnterDisable.TabIndex = 107;
            this.chkEnterDisable.TextStr = "Disable";
            this.chkEnterDisable.TooltipText = "Disable";
            this.chkEnterDisable.UseVisualStyleBackColor = false;
            this.chkEnterDisable.CheckedChanged += new EventHandler(this.chkEnterEnable_CheckedChanged);
            this.chkEnterDisable.Click += new EventHandler(this.chkEnterEnable_Click);
            // 
            // chkEnterEnable
            // 
            this.chkEnterEnable.BackColor = Color.Transparent;
            this.chkEnterEnable.Checked = false;
            this.chkEnterEnable.Location = new Point(169, 186);
            this.chkEnterEnable.Margin = new Padding(4, 4, 4, 4);
            this.chkEnterEnable.MaxWidth = 0;
            this.chkEnterEnable.Name = "chkEnterEnable";
            this.chkEnterEnable.Size = new Size(69, 16);
            this.chkEnterEnable.Style = CustomCheckBox.ImageStyle.Circle16;
            this.chkEnterEnable.TabIndex = 106;
            this.chkEnterEnable.TextStr = "Enable";
            this.chkEnterEnable.TooltipText = "Enable";
            this.chkEnterEnable.UseVisualStyleBackColor = false;
            this.chkEnterEnable.CheckedChanged += new EventHandler(this.chkEnterEnable_CheckedChanged);
            this.chkEnterEnable.Click += new EventHandler(this.chkEnterEnable_Click);
            this.chkEnterEnable.MouseMove += new MouseEventHandler(this.chkEnterEnable_MouseMove);
            // 
            // picEnterVIP
            // 
            this.picEnterVIP.Location = new Point(130, 159);
            this.picEnterVIP.Margin = new Padding(2);
            this.picEnterVIP.Name = "picEnterVIP";
            this.picEnterVIP.Size = new Size(26, 12);
            this.picEnterVIP.SizeMode = PictureBoxSizeMode.Zoom;
            this.picEnterVIP.TabIndex = 105;
            this.picEnterVIP.TabStop = false;
            // 
            // lblEnterSetting
            // 
            this.lblEnterSetting.AutoSize = true;
            this.lblEnterSetting.ForeColor = Color.FromArgb(153, 153, 153);
            this.lblEnterSetting.Location = new Point(14, 156);
            this.lblEnterSetting.Margin = new Padding(2, 0, 2, 0);
            this.lblEnterSetting.Name = "lblEnterSetting";
            this.lblEnterSetting.Size = new Size(107, 12);
            this.lblEnterSetting.TabIndex = 104;
            this.lblEnterSetting.Text = "Enter SendMessage";
            // 
            // chkDisEnable
            // 
            this.chkDisEnable.BackColor = Color.Transparent;
            this.chkDisEnable.Checked = false;
            this.chkDisEnable.Location = new Point(25, 117);
            this.chkDisEnable.Margin = new Padding(4, 4, 4, 4);
            this.chkDisEnable.MaxWidth = 0;
            this.chkDisEnable.Name = "chkDisEnable";
            this.chkDisEnable.Size = new Size(96, 16);
            this.chkDisEnable.Style = CustomCheckBox.ImageStyle.Circle16;
            this.chkDisEnable.TabIndex = 103;
            this.chkDisEnable.TextStr = "Disable";
            this.chkDisEnable.TooltipText = "Disable";
            this.chkDisEnable.UseVisualStyleBackColor = false;
            this.chkDisEnable.CheckedChanged += new EventHandler(this.chkEnable_CheckedChanged);
            this.chkDisEnable.Click += new EventHandler(this.chkEnable_Click);
            // 
            // chkEnable
            // 
            this.chkEnable.BackColor = Color.Transparent;
            this.chkEnable.Checked = false;
            this.chkEnable.Location = new Point(169, 117);
            this.chkEnable.Margin = new Padding(4, 4, 4, 4);
            this.chkEnable.MaxWidth = 0;
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new Size(69, 16);
            this.chkEnable.Style = CustomCheckBox.ImageStyle.Circle16;
            this.chkEnable.TabIndex = 102;
            this.chkEnable.TextStr = "Enable";
            this.chkEnable.TooltipText = "Enable";
            this.chkEnable.UseVisualStyleBackColor = false;
            this.chkEnable.CheckedChanged += new EventHandler(this.chkEnable_CheckedChanged);
            this.chkEnable.Click += new EventHandler(this.chkEnable_Click);
            this.chkEnable.MouseMove += new MouseEventHandler(this.chkEnable_MouseMove);
            // 
            // piclandVip
            // 
            this.piclandVip.Location = new Point(118, 88);
            this.piclandVip.Margin = new Padding(2);
            this.piclandVip.Name = "piclandVip";
            this.piclandVip.Size = new Size(26, 12);
            this.piclandVip.SizeMode = PictureBoxSizeMode.Zoom;
            this.piclandVip.TabIndex = 101;
            this.piclandVip.TabStop = false;
            // 
            // lbllandscapeMode
            // 
            this.lbllandscapeMode.AutoSize = true;
            this.lbllandscapeMode.ForeColor = Color.FromArgb(153, 153, 153);
            this.lbllandscapeMode.Location = new Point(14, 85);
            this.lbllandscapeMode.Margin = new Padding(2, 0, 2, 0);
            this.lbllandscapeMode.Name = "lbllandscapeMode";
            this.lbllandscapeMode.Size = new Size(89, 12);
            this.lbllandscapeMode.TabIndex = 100;
            this.lbllandscapeMode.Text = "Landscape Mode";
            // 
            // pnlQuality
            // 
            this.pnlQuality.Controls.Add(this.panel4);
            this.pnlQuality.Controls.Add(this.panel3);
            this.pnlQuality.Controls.Add(this.panel1);
            this.pnlQuality.Controls.Add(this.picQuatlityVip);
            this.pnlQuality.Controls.Add(this.lblQualitySetting);
            this.pnlQuality.Dock = DockStyle.Top;
            this.pnlQuality.Location = new Point(0, 767);
            this.pnlQuality.Margin = new Padding(2, 2, 2, 2);
            this.pnlQuality.Name = "pnlQuality";
            this.pnlQuality.Size = new Size(343, 211);
            this.pnlQuality.TabIndex = 17;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblContrastVal);
            this.panel4.Controls.Add(this.contSilder);
            this.panel4.Controls.Add(this.lblContrast);
            this.panel4.Location = new Point(10, 149);
            this.panel4.Margin = new Padding(2, 2, 2, 2);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(334, 58);
            this.panel4.TabIndex = 108;
            // 
            // lblContrastVal
            // 
            this.lblContrastVal.AutoSize = true;
            this.lblContrastVal.ForeColor = Color.Black;
            this.lblContrastVal.Location = new Point(268, 34);
            this.lblContrastVal.Margin = new Padding(2, 0, 2, 0);
            this.lblContrastVal.Name = "lblContrastVal";
            this.lblContrastVal.Size = new Size(35, 12);
            this.lblContrastVal.TabIndex = 108;
            this.lblContrastVal.Text = "Value";
            // 
            // contSilder
            // 
            this.contSilder.Location = new Point(24, 28);
            this.contSilder.Margin = new Padding(2, 2, 2, 2);
            this.contSilder.Maximum = 100;
            this.contSilder.Minimum = 0;
            this.contSilder.Name = "contSilder";
            this.contSilder.Size = new Size(252, 26);
            this.contSilder.TabIndex = 107;
            this.contSilder.TabStop = false;
            this.contSilder.Value = 50D;
            this.contSilder.VIPEnable = true;
            this.contSilder.ValueChanged += new EventHandler(this.contSilder_ValueChanged);
            this.contSilder.AfterValueChanged += new EventHandler(this.contSilder_AfterValueChanged);
            // 
            // lblContrast
            // 
            this.lblContrast.AutoSize = true;
            this.lblContrast.Location = new Point(18, 3);
            this.lblContrast.Margin = new Padding(2, 0, 2, 0);
            this.lblContrast.Name = "lblContrast";
            this.lblContrast.Size = new Size(53, 12);
            this.lblContrast.TabIndex = 106;
            this.lblContrast.Text = "Contrast";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblSaturVal);
            this.panel3.Controls.Add(this.saturSilder);
            this.panel3.Controls.Add(this.lblSaturation);
            this.panel3.Location = new Point(10, 90);
            this.panel3.Margin = new Padding(2, 2, 2, 2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(334, 58);
            this.panel3.TabIndex = 107;
            // 
            // lblSaturVal
            // 
            this.lblSaturVal.AutoSize = true;
            this.lblSaturVal.ForeColor = Color.Black;
            this.lblSaturVal.Location = new Point(270, 34);
            this.lblSaturVal.Margin = new Padding(2, 0, 2, 0);
            this.lblSaturVal.Name = "lblSaturVal";
            this.lblSaturVal.Size = new Size(35, 12);
            this.lblSaturVal.TabIndex = 107;
            this.lblSaturVal.Text = "Value";
            // 
            // saturSilder
            // 
            this.saturSilder.Location = new Point(24, 28);
            this.saturSilder.Margin = new Padding(2, 2, 2, 2);
            this.saturSilder.Maximum = 100;
            this.saturSilder.Minimum = 0;
            this.saturSilder.Name = "saturSilder";
            this.saturSilder.Size = new Size(252, 26);
            this.saturSilder.TabIndex = 106;
            this.saturSilder.TabStop = false;
            this.saturSilder.Value = 50D;
            this.saturSilder.VIPEnable = true;
            this.saturSilder.ValueChanged += new EventHandler(this.saturSilder_ValueChanged);
            this.saturSilder.AfterValueChanged += new EventHandler(this.saturSilder_AfterValueChanged);
            // 
            // lblSaturation
            // 
            this.lblSaturation.AutoSize = true;
            this.lblSaturation.Location = new Point(18, 3);
            this.lblSaturation.Margin = new Padding(2, 0, 2, 0);
            this.lblSaturation.Name = "lblSaturation";
            this.lblSaturation.Size = new Size(65, 12);
            this.lblSaturation.TabIndex = 105;
            this.lblSaturation.Text = "Saturation";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblLightVal);
            this.panel1.Controls.Add(this.lightSilder);
            this.panel1.Controls.Add(this.lblLight);
            this.panel1.Location = new Point(10, 30);
            this.panel1.Margin = new Padding(2, 2, 2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(331, 58);
            this.panel1.TabIndex = 106;
            // 
            // lblLightVal
            // 
            this.lblLightVal.AutoSize = true;
            this.lblLightVal.ForeColor = Color.Black;
            this.lblLightVal.Location = new Point(270, 31);
            this.lblLightVal.Margin = new Padding(2, 0, 2, 0);
            this.lblLightVal.Name = "lblLightVal";
            this.lblLightVal.Size = new Size(35, 12);
            this.lblLightVal.TabIndex = 106;
            this.lblLightVal.Text = "Value";
            // 
            // lightSilder
            // 
            this.lightSilder.Location = new Point(24, 26);
            this.lightSilder.Margin = new Padding(2, 2, 2, 2);
            this.lightSilder.Maximum = 100;
            this.lightSilder.Minimum = 0;
            this.lightSilder.Name = "lightSilder";
            this.lightSilder.Size = new Size(252, 26);
            this.lightSilder.TabIndex = 105;
            this.lightSilder.TabStop = false;
            this.lightSilder.Value = 50D;
            this.lightSilder.VIPEnable = true;
            this.lightSilder.ValueChanged += new EventHandler(this.lightSilder_ValueChanged);
            this.lightSilder.AfterValueChanged += new EventHandler(this.lightSilder_AfterValueChanged);
            // 
            // lblLight
            // 
            this.lblLight.AutoSize = true;
            this.lblLight.Location = new Point(18, 9);
            this.lblLight.Margin = new Padding(2, 0, 2, 0);
            this.lblLight.Name = "lblLight";
            this.lblLight.Size = new Size(35, 12);
            this.lblLight.TabIndex = 104;
            this.lblLight.Text = "Light";
            // 
            // picQuatlityVip
            // 
            this.picQuatlityVip.Location = new Point(128, 14);
            this.picQuatlityVip.Margin = new Padding(2);
            this.picQuatlityVip.Name = "picQuatlityVip";
            this.picQuatlityVip.Size = new Size(26, 12);
            this.picQuatlityVip.SizeMode = PictureBoxSizeMode.Zoom;
            this.picQuatlityVip.TabIndex = 102;
            this.picQuatlityVip.TabStop = false;
            // 
            // lblQualitySetting
            // 
            this.lblQualitySetting.AutoSize = true;
            this.lblQualitySetting.ForeColor = Color.FromArgb(153, 153, 153);
            this.lblQualitySetting.Location = new Point(14, 10);
            this.lblQualitySetting.Margin = new Padding(2, 0, 2, 0);
            this.lblQualitySetting.Name = "lblQualitySetting";
            this.lblQualitySetting.Size = new Size(95, 12);
            this.lblQualitySetting.TabIndex = 7;
            this.lblQualitySetting.Text = "QuatlitySetting";
            this.lblQualitySetting.Click += new EventHandler(this.chkEnterEnable_Click);
            // 
            // pnlRender
            // 
            this.pnlRender.Controls.Add(this.panel2);
            this.pnlRender.Controls.Add(this.radGDI);
            this.pnlRender.Controls.Add(this.radD3D);
            this.pnlRender.Controls.Add(this.radD3DX);
            this.pnlRender.Controls.Add(this.lblRenderMode);
            this.pnlRender.Dock = DockStyle.Top;
            this.pnlRender.Location = new Point(0, 665);
            this.pnlRender.Margin = new Padding(2);
            this.pnlRender.Name = "pnlRender";
            this.pnlRender.Size = new Size(343, 102);
            this.pnlRender.TabIndex = 13;
            // 
            // panel2
            // 
            this.panel2.Location = new Point(10, 106);
            this.panel2.Margin = new Padding(2, 2, 2, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(280, 87);
            this.panel2.TabIndex = 17;
            // 
            // radGDI
            // 
            this.radGDI.BackColor = Color.Transparent;
            this.radGDI.Checked = false;
            this.radGDI.Location = new Point(30, 71);
            this.radGDI.Margin = new Padding(4, 4, 4, 4);
            this.radGDI.MaxWidth = 0;
            this.radGDI.Name = "radGDI";
            this.radGDI.Size = new Size(120, 16);
            this.radGDI.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radGDI.TabIndex = 73;
            this.radGDI.TextStr = "GDI Render";
            this.radGDI.TooltipText = "GDI Render";
            this.radGDI.UseVisualStyleBackColor = false;
            this.radGDI.CheckedChanged += new EventHandler(this.radD3DX_CheckedChanged);
            this.radGDI.Click += new EventHandler(this.radD3DX_Click);
            // 
            // radD3D
            // 
            this.radD3D.BackColor = Color.Transparent;
            this.radD3D.Checked = false;
            this.radD3D.Location = new Point(174, 42);
            this.radD3D.Margin = new Padding(4, 4, 4, 4);
            this.radD3D.MaxWidth = 0;
            this.radD3D.Name = "radD3D";
            this.radD3D.Size = new Size(120, 16);
            this.radD3D.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radD3D.TabIndex = 72;
            this.radD3D.TextStr = "D3D Render";
            this.radD3D.TooltipText = "D3D Render";
            this.radD3D.UseVisualStyleBackColor = false;
            this.radD3D.CheckedChanged += new EventHandler(this.radD3DX_CheckedChanged);
            this.radD3D.Click += new EventHandler(this.radD3DX_Click);
            // 
            // radD3DX
            // 
            this.radD3DX.BackColor = Color.Transparent;
            this.radD3DX.Checked = false;
            this.radD3DX.Location = new Point(30, 42);
            this.radD3DX.Margin = new Padding(4, 4, 4, 4);
            this.radD3DX.MaxWidth = 0;
            this.radD3DX.Name = "radD3DX";
            this.radD3DX.Size = new Size(120, 16);
            this.radD3DX.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radD3DX.TabIndex = 71;
            this.radD3DX.TextStr = "D3DX Render";
            this.radD3DX.TooltipText = "D3DX Render";
            this.radD3DX.UseVisualStyleBackColor = false;
            this.radD3DX.CheckedChanged += new EventHandler(this.radD3DX_CheckedChanged);
            this.radD3DX.Click += new EventHandler(this.radD3DX_Click);
            // 
            // lblRenderMode
            // 
            this.lblRenderMode.AutoSize = true;
            this.lblRenderMode.ForeColor = Color.FromArgb(153, 153, 153);
            this.lblRenderMode.Location = new Point(14, 15);
            this.lblRenderMode.Margin = new Padding(2, 0, 2, 0);
            this.lblRenderMode.Name = "lblRenderMode";
            this.lblRenderMode.Size = new Size(71, 12);
            this.lblRenderMode.TabIndex = 67;
            this.lblRenderMode.Text = "Render Mode";
            // 
            // pnlDisplay
            // 
            this.pnlDisplay.Controls.Add(this.radFrame30);
            this.pnlDisplay.Controls.Add(this.radFrame60);
            this.pnlDisplay.Controls.Add(this.lblMaxFramerate);
            this.pnlDisplay.Controls.Add(this.radCompMode);
            this.pnlDisplay.Controls.Add(this.radQuickMode);
            this.pnlDisplay.Controls.Add(this.lblDecodMode);
            this.pnlDisplay.Controls.Add(this.picPaintVip);
            this.pnlDisplay.Controls.Add(this.radStandard);
            this.pnlDisplay.Controls.Add(this.radBrightColor);
            this.pnlDisplay.Controls.Add(this.lblFrameColor);
            this.pnlDisplay.Controls.Add(this.lblDisplaySetting);
            this.pnlDisplay.Dock = DockStyle.Top;
            this.pnlDisplay.Location = new Point(0, 452);
            this.pnlDisplay.Margin = new Padding(2);
            this.pnlDisplay.Name = "pnlDisplay";
            this.pnlDisplay.Size = new Size(343, 213);
            this.pnlDisplay.TabIndex = 12;
            // 
            // radFrame30
            // 
            this.radFrame30.BackColor = Color.Transparent;
            this.radFrame30.Checked = false;
            this.radFrame30.Location = new Point(174, 190);
            this.radFrame30.Margin = new Padding(4, 4, 4, 4);
            this.radFrame30.MaxWidth = 0;
            this.radFrame30.Name = "radFrame30";
            this.radFrame30.Size = new Size(96, 16);
            this.radFrame30.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radFrame30.TabIndex = 56;
            this.radFrame30.TextStr = "30";
            this.radFrame30.TooltipText = "30";
            this.radFrame30.UseVisualStyleBackColor = false;
            this.radFrame30.CheckedChanged += new EventHandler(this.radFrame60_CheckedChanged);
            this.radFrame30.Click += new EventHandler(this.radFrame60_Click);
            // 
            // radFrame60
            // 
            this.radFrame60.BackColor = Color.Transparent;
            this.radFrame60.Checked = false;
            this.radFrame60.Location = new Point(30, 190);
            this.radFrame60.Margin = new Padding(4, 4, 4, 4);
            this.radFrame60.MaxWidth = 0;
            this.radFrame60.Name = "radFrame60";
            this.radFrame60.Size = new Size(96, 16);
            this.radFrame60.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radFrame60.TabIndex = 55;
            this.radFrame60.TextStr = "60";
            this.radFrame60.TooltipText = "60";
            this.radFrame60.UseVisualStyleBackColor = false;
            this.radFrame60.CheckedChanged += new EventHandler(this.radFrame60_CheckedChanged);
            this.radFrame60.Click += new EventHandler(this.radFrame60_Click);
            // 
            // lblMaxFramerate
            // 
            this.lblMaxFramerate.AutoSize = true;
            this.lblMaxFramerate.Location = new Point(28, 164);
            this.lblMaxFramerate.Margin = new Padding(2, 0, 2, 0);
            this.lblMaxFramerate.Name = "lblMaxFramerate";
            this.lblMaxFramerate.Size = new Size(83, 12);
            this.lblMaxFramerate.TabIndex = 54;
            this.lblMaxFramerate.Text = "Max Framerate";
            // 
            // radCompMode
            // 
            this.radCompMode.BackColor = Color.Transparent;
            this.radCompMode.Checked = false;
            this.radCompMode.Location = new Point(174, 130);
            this.radCompMode.Margin = new Padding(4, 4, 4, 4);
            this.radCompMode.MaxWidth = 0;
            this.radCompMode.Name = "radCompMode";
            this.radCompMode.Size = new Size(96, 16);
            this.radCompMode.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radCompMode.TabIndex = 53;
            this.radCompMode.TextStr = "Compatibility Mode";
            this.radCompMode.TooltipText = "Compatibility Mode";
            this.radCompMode.UseVisualStyleBackColor = false;
            this.radCompMode.CheckedChanged += new EventHandler(this.radQuickMode_CheckedChanged);
            this.radCompMode.Click += new EventHandler(this.radQuickMode_Click);
            this.radCompMode.MouseMove += new MouseEventHandler(this.radCompMode_MouseMove);
            // 
            // radQuickMode
            // 
            this.radQuickMode.BackColor = Color.Transparent;
            this.radQuickMode.Checked = false;
            this.radQuickMode.Location = new Point(30, 130);
            this.radQuickMode.Margin = new Padding(4, 4, 4, 4);
            this.radQuickMode.MaxWidth = 0;
            this.radQuickMode.Name = "radQuickMode";
            this.radQuickMode.Size = new Size(96, 16);
            this.radQuickMode.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radQuickMode.TabIndex = 52;
            this.radQuickMode.TextStr = "Quick Mode";
            this.radQuickMode.TooltipText = "Quick Mode";
            this.radQuickMode.UseVisualStyleBackColor = false;
            this.radQuickMode.CheckedChanged += new EventHandler(this.radQuickMode_CheckedChanged);
            this.radQuickMode.Click += new EventHandler(this.radQuickMode_Click);
            this.radQuickMode.MouseMove += new MouseEventHandler(this.radQuickMode_MouseMove);
            // 
            // lblDecodMode
            // 
            this.lblDecodMode.AutoSize = true;
            this.lblDecodMode.Location = new Point(28, 100);
            this.lblDecodMode.Margin = new Padding(2, 0, 2, 0);
            this.lblDecodMode.Name = "lblDecodMode";
            this.lblDecodMode.Size = new Size(83, 12);
            this.lblDecodMode.TabIndex = 51;
            this.lblDecodMode.Text = "Decoding Mode";
            this.lblDecodMode.MouseMove += new MouseEventHandler(this.lblDecodMode_MouseMove);
            // 
            // picPaintVip
            // 
            this.picPaintVip.Location = new Point(106, 42);
            this.picPaintVip.Margin = new Padding(2);
            this.picPaintVip.Name = "picPaintVip";
            this.picPaintVip.Size = new Size(26, 12);
            this.picPaintVip.SizeMode = PictureBoxSizeMode.Zoom;
            this.picPaintVip.TabIndex = 50;
            this.picPaintVip.TabStop = false;
            // 
            // radStandard
            // 
            this.radStandard.BackColor = Color.Transparent;
            this.radStandard.Checked = false;
            this.radStandard.Location = new Point(174, 65);
            this.radStandard.Margin = new Padding(4, 4, 4, 4);
            this.radStandard.MaxWidth = 0;
            this.radStandard.Name = "radStandard";
            this.radStandard.Size = new Size(96, 16);
            this.radStandard.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radStandard.TabIndex = 49;
            this.radStandard.TextStr = "Standard";
            this.radStandard.TooltipText = "Standard";
            this.radStandard.UseVisualStyleBackColor = false;
            this.radStandard.CheckedChanged += new EventHandler(this.radBrightColor_CheckedChanged);
            this.radStandard.Click += new EventHandler(this.radBrightColor_Click);
            // 
            // radBrightColor
            // 
            this.radBrightColor.BackColor = Color.Transparent;
            this.radBrightColor.Checked = false;
            this.radBrightColor.Location = new Point(30, 65);
            this.radBrightColor.Margin = new Padding(4, 4, 4, 4);
            this.radBrightColor.MaxWidth = 0;
            this.radBrightColor.Name = "radBrightColor";
            this.radBrightColor.Size = new Size(96, 16);
            this.radBrightColor.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radBrightColor.TabIndex = 48;
            this.radBrightColor.TextStr = "BrightColor";
            this.radBrightColor.TooltipText = "BrightColor";
            this.radBrightColor.UseVisualStyleBackColor = false;
            this.radBrightColor.CheckedChanged += new EventHandler(this.radBrightColor_CheckedChanged);
            this.radBrightColor.Click += new EventHandler(this.radBrightColor_Click);
            // 
            // lblFrameColor
            // 
            this.lblFrameColor.AutoSize = true;
            this.lblFrameColor.Location = new Point(28, 40);
            this.lblFrameColor.Margin = new Padding(2, 0, 2, 0);
            this.lblFrameColor.Name = "lblFrameColor";
            this.lblFrameColor.Size = new Size(53, 12);
            this.lblFrameColor.TabIndex = 47;
            this.lblFrameColor.Text = "Painting";
            // 
            // lblDisplaySetting
            // 
            this.lblDisplaySetting.AutoSize = true;
            this.lblDisplaySetting.ForeColor = Color.FromArgb(153, 153, 153);
            this.lblDisplaySetting.Location = new Point(14, 11);
            this.lblDisplaySetting.Margin = new Padding(2, 0, 2, 0);
            this.lblDisplaySetting.Name = "lblDisplaySetting";
            this.lblDisplaySetting.Size = new Size(95, 12);
            this.lblDisplaySetting.TabIndex = 10;
            this.lblDisplaySetting.Text = "Display Setting";
            // 
            // pnlPaint
            // 
            this.pnlPaint.Controls.Add(this.radFluencyFirst);
            this.pnlPaint.Controls.Add(this.radQualityFirst);
            this.pnlPaint.Controls.Add(this.lblDirectMode);
            this.pnlPaint.Controls.Add(this.radGameQuality4);
            this.pnlPaint.Controls.Add(this.radGameQuality3);
            this.pnlPaint.Controls.Add(this.radGameQuality2);
            this.pnlPaint.Controls.Add(this.radGameQuality1);
            this.pnlPaint.Controls.Add(this.lblGameQuality);
            this.pnlPaint.Controls.Add(this.radDistinct4);
            this.pnlPaint.Controls.Add(this.radDistinct3);
            this.pnlPaint.Controls.Add(this.radDistinct2);
            this.pnlPaint.Controls.Add(this.radDistinct);
            this.pnlPaint.Controls.Add(this.lblDirectDistinct);
            this.pnlPaint.Controls.Add(this.radDirect540);
            this.pnlPaint.Controls.Add(this.radDirect720);
            this.pnlPaint.Controls.Add(this.radDirect1080);
            this.pnlPaint.Controls.Add(this.lblDirectResolution);
            this.pnlPaint.Controls.Add(this.imgHelp);
            this.pnlPaint.Controls.Add(this.picResolutionVip);
            this.pnlPaint.Controls.Add(this.rad720P);
            this.pnlPaint.Controls.Add(this.rad1080P);
            this.pnlPaint.Controls.Add(this.rad2K);
            this.pnlPaint.Controls.Add(this.lblResolution);
            this.pnlPaint.Controls.Add(this.lblAppSetting);
            this.pnlPaint.Controls.Add(this.lblAndroidPaint);
            this.pnlPaint.Controls.Add(this.lblAirPlay);
            this.pnlPaint.Controls.Add(this.lblPaintQuality);
            this.pnlPaint.Dock = DockStyle.Top;
            this.pnlPaint.Location = new Point(0, 0);
            this.pnlPaint.Margin = new Padding(2);
            this.pnlPaint.Name = "pnlPaint";
            this.pnlPaint.Size = new Size(343, 452);
            this.pnlPaint.TabIndex = 11;
            // 
            // radFluencyFirst
            // 
            this.radFluencyFirst.BackColor = Color.Transparent;
            this.radFluencyFirst.Checked = false;
            this.radFluencyFirst.Location = new Point(174, 385);
            this.radFluencyFirst.Margin = new Padding(4, 4, 4, 4);
            this.radFluencyFirst.MaxWidth = 0;
            this.radFluencyFirst.Name = "radFluencyFirst";
            this.radFluencyFirst.Size = new Size(106, 16);
            this.radFluencyFirst.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radFluencyFirst.TabIndex = 49;
            this.radFluencyFirst.TextStr = "FluencyFirst";
            this.radFluencyFirst.TooltipText = "FluencyFirst";
            this.radFluencyFirst.UseVisualStyleBackColor = false;
            this.radFluencyFirst.CheckedChanged += new EventHandler(this.radQualityFirst_CheckedChanged);
            this.radFluencyFirst.Click += new EventHandler(this.radQualityFirst_Click);
            // 
            // radQualityFirst
            // 
            this.radQualityFirst.BackColor = Color.Transparent;
            this.radQualityFirst.Checked = false;
            this.radQualityFirst.Location = new Point(30, 385);
            this.radQualityFirst.Margin = new Padding(4, 4, 4, 4);
            this.radQualityFirst.MaxWidth = 0;
            this.radQualityFirst.Name = "radQualityFirst";
            this.radQualityFirst.Size = new Size(110, 16);
            this.radQualityFirst.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radQualityFirst.TabIndex = 48;
            this.radQualityFirst.TextStr = "QualityFirst";
            this.radQualityFirst.TooltipText = "QualityFirst";
            this.radQualityFirst.UseVisualStyleBackColor = false;
            this.radQualityFirst.CheckedChanged += new EventHandler(this.radQualityFirst_CheckedChanged);
            this.radQualityFirst.Click += new EventHandler(this.radQualityFirst_Click);
            // 
            // lblDirectMode
            // 
            this.lblDirectMode.AutoSize = true;
            this.lblDirectMode.Location = new Point(29, 354);
            this.lblDirectMode.Margin = new Padding(2, 0, 2, 0);
            this.lblDirectMode.Name = "lblDirectMode";
            this.lblDirectMode.Size = new Size(71, 12);
            this.lblDirectMode.TabIndex = 47;
            this.lblDirectMode.Text = "Direct Mode";
            // 
            // radGameQuality4
            // 
            this.radGameQuality4.BackColor = Color.Transparent;
            this.radGameQuality4.Checked = false;
            this.radGameQuality4.Location = new Point(263, 316);
            this.radGameQuality4.Margin = new Padding(4, 4, 4, 4);
            this.radGameQuality4.MaxWidth = 0;
            this.radGameQuality4.Name = "radGameQuality4";
            this.radGameQuality4.Size = new Size(64, 16);
            this.radGameQuality4.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radGameQuality4.TabIndex = 46;
            this.radGameQuality4.TextStr = "4";
            this.radGameQuality4.TooltipText = "4";
            this.radGameQuality4.UseVisualStyleBackColor = false;
            this.radGameQuality4.CheckedChanged += new EventHandler(this.radGameQuality1_CheckedChanged);
            this.radGameQuality4.Click += new EventHandler(this.radGameQuality1_Click);
            // 
            // radGameQuality3
            // 
            this.radGameQuality3.BackColor = Color.Transparent;
            this.radGameQuality3.Checked = false;
            this.radGameQuality3.Location = new Point(184, 316);
            this.radGameQuality3.Margin = new Padding(4, 4, 4, 4);
            this.radGameQuality3.MaxWidth = 0;
            this.radGameQuality3.Name = "radGameQuality3";
            this.radGameQuality3.Size = new Size(64, 16);
            this.radGameQuality3.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radGameQuality3.TabIndex = 45;
            this.radGameQuality3.TextStr = "3";
            this.radGameQuality3.TooltipText = "3";
            this.radGameQuality3.UseVisualStyleBackColor = false;
            this.radGameQuality3.CheckedChanged += new EventHandler(this.radGameQuality1_CheckedChanged);
            this.radGameQuality3.Click += new EventHandler(this.radGameQuality1_Click);
            // 
            // radGameQuality2
            // 
            this.radGameQuality2.BackColor = Color.Transparent;
            this.radGameQuality2.Checked = false;
            this.radGameQuality2.Location = new Point(106, 316);
            this.radGameQuality2.Margin = new Padding(4, 4, 4, 4);
            this.radGameQuality2.MaxWidth = 0;
            this.radGameQuality2.Name = "radGameQuality2";
            this.radGameQuality2.Size = new Size(64, 16);
            this.radGameQuality2.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radGameQuality2.TabIndex = 44;
            this.radGameQuality2.TextStr = "2";
            this.radGameQuality2.TooltipText = "2";
            this.radGameQuality2.UseVisualStyleBackColor = false;
            this.radGameQuality2.CheckedChanged += new EventHandler(this.radGameQuality1_CheckedChanged);
            this.radGameQuality2.Click += new EventHandler(this.radGameQuality1_Click);
            // 
            // radGameQuality1
            // 
            this.radGameQuality1.BackColor = Color.Transparent;
            this.radGameQuality1.Checked = false;
            this.radGameQuality1.Location = new Point(30, 316);
            this.radGameQuality1.Margin = new Padding(4, 4, 4, 4);
            this.radGameQuality1.MaxWidth = 0;
            this.radGameQuality1.Name = "radGameQuality1";
            this.radGameQuality1.Size = new Size(64, 16);
            this.radGameQuality1.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radGameQuality1.TabIndex = 43;
            this.radGameQuality1.TextStr = "1";
            this.radGameQuality1.TooltipText = "1";
            this.radGameQuality1.UseVisualStyleBackColor = false;
            this.radGameQuality1.CheckedChanged += new EventHandler(this.radGameQuality1_CheckedChanged);
            this.radGameQuality1.Click += new EventHandler(this.radGameQuality1_Click);
            // 
            // lblGameQuality
            // 
            this.lblGameQuality.AutoSize = true;
            this.lblGameQuality.Location = new Point(28, 284);
            this.lblGameQuality.Margin = new Padding(2, 0, 2, 0);
            this.lblGameQuality.Name = "lblGameQuality";
            this.lblGameQuality.Size = new Size(83, 12);
            this.lblGameQuality.TabIndex = 42;
            this.lblGameQuality.Text = "Games Quality";
            // 
            // radDistinct4
            // 
            this.radDistinct4.BackColor = Color.Transparent;
            this.radDistinct4.Checked = false;
            this.radDistinct4.Location = new Point(263, 249);
            this.radDistinct4.Margin = new Padding(4, 4, 4, 4);
            this.radDistinct4.MaxWidth = 0;
            this.radDistinct4.Name = "radDistinct4";
            this.radDistinct4.Size = new Size(64, 16);
            this.radDistinct4.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radDistinct4.TabIndex = 41;
            this.radDistinct4.TextStr = "Distinct4";
            this.radDistinct4.TooltipText = "Distinct4";
            this.radDistinct4.UseVisualStyleBackColor = false;
            this.radDistinct4.CheckedChanged += new EventHandler(this.radDistinct_CheckedChanged);
            this.radDistinct4.Click += new EventHandler(this.radDistinct_Click);
            // 
            // radDistinct3
            // 
            this.radDistinct3.BackColor = Color.Transparent;
            this.radDistinct3.Checked = false;
            this.radDistinct3.Location = new Point(184, 249);
            this.radDistinct3.Margin = new Padding(4, 4, 4, 4);
            this.radDistinct3.MaxWidth = 0;
            this.radDistinct3.Name = "radDistinct3";
            this.radDistinct3.Size = new Size(64, 16);
            this.radDistinct3.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radDistinct3.TabIndex = 40;
            this.radDistinct3.TextStr = "Distinct3";
            this.radDistinct3.TooltipText = "Distinct3";
            this.radDistinct3.UseVisualStyleBackColor = false;
            this.radDistinct3.CheckedChanged += new EventHandler(this.radDistinct_CheckedChanged);
            this.radDistinct3.Click += new EventHandler(this.radDistinct_Click);
            // 
            // radDistinct2
            // 
            this.radDistinct2.BackColor = Color.Transparent;
            this.radDistinct2.Checked = false;
            this.radDistinct2.Location = new Point(106, 249);
            this.radDistinct2.Margin = new Padding(4, 4, 4, 4);
            this.radDistinct2.MaxWidth = 0;
            this.radDistinct2.Name = "radDistinct2";
            this.radDistinct2.Size = new Size(64, 16);
            this.radDistinct2.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radDistinct2.TabIndex = 39;
            this.radDistinct2.TextStr = "Distinct2";
            this.radDistinct2.TooltipText = "Distinct2";
            this.radDistinct2.UseVisualStyleBackColor = false;
            this.radDistinct2.CheckedChanged += new EventHandler(this.radDistinct_CheckedChanged);
            this.radDistinct2.Click += new EventHandler(this.radDistinct_Click);
            // 
            // radDistinct
            // 
            this.radDistinct.BackColor = Color.Transparent;
            this.radDistinct.Checked = false;
            this.radDistinct.Location = new Point(30, 249);
            this.radDistinct.Margin = new Padding(4, 4, 4, 4);
            this.radDistinct.MaxWidth = 0;
            this.radDistinct.Name = "radDistinct";
            this.radDistinct.Size = new Size(64, 16);
            this.radDistinct.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radDistinct.TabIndex = 38;
            this.radDistinct.TextStr = "Distinct1";
            this.radDistinct.TooltipText = "Distinct1";
            this.radDistinct.UseVisualStyleBackColor = false;
            this.radDistinct.CheckedChanged += new EventHandler(this.radDistinct_CheckedChanged);
            this.radDistinct.Click += new EventHandler(this.radDistinct_Click);
            // 
            // lblDirectDistinct
            // 
            this.lblDirectDistinct.AutoSize = true;
            this.lblDirectDistinct.Location = new Point(28, 221);
            this.lblDirectDistinct.Margin = new Padding(2, 0, 2, 0);
            this.lblDirectDistinct.Name = "lblDirectDistinct";
            this.lblDirectDistinct.Size = new Size(53, 12);
            this.lblDirectDistinct.TabIndex = 37;
            this.lblDirectDistinct.Text = "Distinct";
            // 
            // radDirect540
            // 
            this.radDirect540.BackColor = Color.Transparent;
            this.radDirect540.Checked = false;
            this.radDirect540.Location = new Point(30, 184);
            this.radDirect540.Margin = new Padding(4, 4, 4, 4);
            this.radDirect540.MaxWidth = 0;
            this.radDirect540.Name = "radDirect540";
            this.radDirect540.Size = new Size(64, 16);
            this.radDirect540.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radDirect540.TabIndex = 36;
            this.radDirect540.TextStr = "540P";
            this.radDirect540.TooltipText = "540P";
            this.radDirect540.UseVisualStyleBackColor = false;
            this.radDirect540.CheckedChanged += new EventHandler(this.radDirect540_CheckedChanged);
            this.radDirect540.Click += new EventHandler(this.radDirect540_Click);
            // 
            // radDirect720
            // 
            this.radDirect720.BackColor = Color.Transparent;
            this.radDirect720.Checked = false;
            this.radDirect720.Location = new Point(127, 184);
            this.radDirect720.Margin = new Padding(4, 4, 4, 4);
            this.radDirect720.MaxWidth = 0;
            this.radDirect720.Name = "radDirect720";
            this.radDirect720.Size = new Size(69, 16);
            this.radDirect720.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radDirect720.TabIndex = 35;
            this.radDirect720.TextStr = "720P";
            this.radDirect720.TooltipText = "720P";
            this.radDirect720.UseVisualStyleBackColor = false;
            this.radDirect720.CheckedChanged += new EventHandler(this.radDirect540_CheckedChanged);
            this.radDirect720.Click += new EventHandler(this.radDirect540_Click);
            // 
            // radDirect1080
            // 
            this.radDirect1080.BackColor = Color.Transparent;
            this.radDirect1080.Checked = false;
            this.radDirect1080.Location = new Point(221, 184);
            this.radDirect1080.Margin = new Padding(4, 4, 4, 4);
            this.radDirect1080.MaxWidth = 0;
            this.radDirect1080.Name = "radDirect1080";
            this.radDirect1080.Size = new Size(59, 16);
            this.radDirect1080.Style = CustomCheckBox.ImageStyle.Circle16;
            this.radDirect1080.TabIndex = 34;
            this.radDirect1080.TextStr = "1080P";
            this.radDirect1080.TooltipText = "1080P";
            this.radDirect1080.UseVisualStyleBackColor = false;
            this.radDirect1080.CheckedChanged += new EventHandler(this.radDirect540_CheckedChanged);
            this.radDirect1080.Click += new EventHandler(this.radDirect540_Click);
            // 
            // lblDirectResolution
            // 
            this.lblDirectResolution.AutoSize = true;
            this.lblDirectResolution.Location = new Point(28, 154);
            this.lblDirectResolution.Margin = new Padding(2, 0, 2, 0);
            this.lblDirectResolution.Name = "lblDirectResolution";
            this.lblDirectResolution.Size = new Size(65, 12);
            this.lblDirectResolution.TabIndex = 33;
            this.lblDirectResolution.Text = "Resolution";
            // 
            // imgHelp
            // 
            this.imgHelp.ImageDown = null;
            this.imgHelp.ImageHover = null;
            this.imgHelp.ImageNormal = null;
            this.imgHelp.ImageSize = new Size(48, 48);
            this.imgHelp.Location = new Point(295, 419);
            this.imgHelp.Margin = new Padding(4, 4, 4, 4);
            this.imgHelp.Name = "imgHelp";
            this.imgHelp.Size = new Size(20, 20);
            this.imgHelp.TabIndex = 32;
            this.imgHelp.Click += new EventHandler(this.imgHelp_Click);
            // 
            // picResolutionVip
            // 
            this.picResolutionVip.Location = new Point(269, 90);
            this.picResolutionVip.Margin = new Padding(2);
            this.picResolutionVip.Name = "picResolutionVip";
            this.picResolutionVip.Size = new Size(26, 12);
            this.picResolutionVip.SizeMode = PictureBoxSizeMode.Zoom;
            this.picResolutionVip.TabIndex = 31;
            this.picResolutionVip.TabStop = false;
            // 
            // rad720P
            // 
            this.rad720P.BackColor = Color.Transparent;
            this.rad720P.Checked = false;
            this.rad720P.Location = new Point(30, 89);
            this.rad720P.Margin = new Padding(4, 4, 4, 4);
            this.rad720P.MaxWidth = 0;
            this.rad720P.Name = "rad720P";
            this.rad720P.Size = new Size(64, 16);
            this.rad720P.Style = CustomCheckBox.ImageStyle.Circle16;
            this.rad720P.TabIndex = 30;
            this.rad720P.TextStr = "720P";
            this.rad720P.TooltipText = "720P";
            this.rad720P.UseVisualStyleBackColor = false;
            this.rad720P.CheckedChanged += new EventHandler(this.rad2K_CheckedChanged);
            this.rad720P.Click += new EventHandler(this.rad2K_Click);
            // 
            // rad1080P
            // 
            this.rad1080P.BackColor = Color.Transparent;
            this.rad1080P.Checked = false;
            this.rad1080P.Location = new Point(127, 89);
            this.rad1080P.Margin = new Padding(4, 4, 4, 4);
            this.rad1080P.MaxWidth = 0;
            this.rad1080P.Name = "rad1080P";
            this.rad1080P.Size = new Size(69, 16);
            this.rad1080P.Style = CustomCheckBox.ImageStyle.Circle16;
            this.rad1080P.TabIndex = 29;
            this.rad1080P.TextStr = "1080P";
            this.rad1080P.TooltipText = "1080P";
            this.rad1080P.UseVisualStyleBackColor = false;
            this.rad1080P.CheckedChanged += new EventHandler(this.rad2K_CheckedChanged);
            this.rad1080P.Click += new EventHandler(this.rad2K_Click);
            // 
            // rad2K
            // 
            this.rad2K.BackColor = Color.Transparent;
            this.rad2K.Checked = false;
            this.rad2K.Location = new Point(221, 89);
            this.rad2K.Margin = new Padding(4, 4, 4, 4);
            this.rad2K.MaxWidth = 0;
            this.rad2K.Name = "rad2K";
            this.rad2K.Size = new Size(42, 16);
            this.rad2K.Style = CustomCheckBox.ImageStyle.Circle16;
            this.rad2K.TabIndex = 28;
            this.rad2K.TextStr = "2K";
            this.rad2K.TooltipText = "";
            this.rad2K.UseVisualStyleBackColor = false;
            this.rad2K.CheckedChanged += new EventHandler(this.rad2K_CheckedChanged);
            this.rad2K.Click += new EventHandler(this.rad2K_Click);
            // 
            // lblResolution
            // 
            this.lblResolution.AutoSize = true;
            this.lblResolution.Location = new Point(28, 62);
            this.lblResolution.Margin = new Padding(2, 0, 2, 0);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new Size(65, 12);
            this.lblResolution.TabIndex = 27;
            this.lblResolution.Text = "Resolution";
            // 
            // lblAppSetting
            // 
            this.lblAppSetting.AutoSize = true;
            this.lblAppSetting.Location = new Point(28, 425);
            this.lblAppSetting.Margin = new Padding(2, 0, 2, 0);
            this.lblAppSetting.Name = "lblAppSetting";
            this.lblAppSetting.Size = new Size(245, 12);
            this.lblAppSetting.TabIndex = 15;
            this.lblAppSetting.Text = "AlvaRio App Setting Painting Quality";
            this.lblAppSetting.MouseMove += new MouseEventHandler(this.lblAppSetting_MouseMove);
            // 
            // lblAndroidPaint
            // 
            this.lblAndroidPaint.AutoSize = true;
            this.lblAndroidPaint.ForeColor = Color.FromArgb(153, 153, 153);
            this.lblAndroidPaint.Location = new Point(28, 126);
            this.lblAndroidPaint.Margin = new Padding(2, 0, 2, 0);
            this.lblAndroidPaint.Name = "lblAndroidPaint";
            this.lblAndroidPaint.Size = new Size(149, 12);
            this.lblAndroidPaint.TabIndex = 14;
            this.lblAndroidPaint.Text = "Android Painting Quality";
            // 
            // lblAirPlay
            // 
            this.lblAirPlay.AutoSize = true;
            this.lblAirPlay.ForeColor = Color.FromArgb(153, 153, 153);
            this.lblAirPlay.Location = new Point(28, 38);
            this.lblAirPlay.Margin = new Padding(2, 0, 2, 0);
            this.lblAirPlay.Name = "lblAirPlay";
            this.lblAirPlay.Size = new Size(149, 12);
            this.lblAirPlay.TabIndex = 10;
            this.lblAirPlay.Text = "AirPlay Painting Quality";
            // 
            // lblPaintQuality
            // 
            this.lblPaintQuality.AutoSize = true;
            this.lblPaintQuality.ForeColor = Color.FromArgb(153, 153, 153);
            this.lblPaintQuality.Location = new Point(14, 11);
            this.lblPaintQuality.Margin = new Padding(2, 0, 2, 0);
            this.lblPaintQuality.Name = "lblPaintQuality";
            this.lblPaintQuality.Size = new Size(149, 12);
            this.lblPaintQuality.TabIndex = 9;
            this.lblPaintQuality.Text = "Painting Quality Setting";
            // 
            // SettingSubPanelMobile
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.Controls.Add(this.pnlMobile);
            this.Margin = new Padding(2);
            this.Name = "SettingSubPanelMobile";
            this.Padding = new Padding(0, 84, 0, 0);
            this.Size = new Size(360, 890);
            this.Controls.SetChildIndex(this.pnlMobile, 0);
            this.pnlMobile.ResumeLayout(false);
            this.pnlFull.ResumeLayout(false);
            this.pnlFull.PerformLayout();
            this.pnlControl.ResumeLayout(false);
            this.pnlControl.PerformLayout();
            ((ISupportInitialize)this.picEnterVIP).EndInit();
            ((ISupportInitialize)this.piclandVip).EndInit();
            this.pnlQuality.ResumeLayout(false);
            this.pnlQuality.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)this.picQuatlityVip).EndInit();
            this.pnlRender.ResumeLayout(false);
            this.pnlRender.PerformLayout();
            this.pnlDisplay.ResumeLayout(false);
            this.pnlDisplay.PerformLayout();
            ((ISupportInitialize)this.picPaintVip).EndInit();
            this.pnlPaint.ResumeLayout(false);
            this.pnlPaint.PerformLayout();
            ((ISupportInitialize)this.picResolutionVip).EndInit();
            this.ResumeLayout(false);
        }
    }
}
