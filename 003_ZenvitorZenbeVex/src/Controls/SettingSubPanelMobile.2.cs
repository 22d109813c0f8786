/*
 * Builds and drives a settings panel for phone mirroring, covering picture quality, display,
 * rendering, Android USB mode, the Enter-key option and full screen. Values move both ways between
 * the option boxes and AppSettings. OnLoad reads every setting into the boxes once. Each group's
 * CheckedChanged handler writes the user's choice back to AppSettings.
 * OnAppSettingsPropertyChanged copies later changes back into the boxes. Account activation state
 * limits the premium options, both at load time and whenever OnRegisterStatusMightChanged fires.
 * Some changes made while mirroring also ask the user to disconnect or restart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Chromecast;
using Zenvitor.ZenbeVex.WPF;
using Zenvitor.CommUtilities;
using Color = System.Drawing.Color;
using Size = System.Drawing.Size;

namespace Zenvitor.ZenbeVex.Controls
{
    public class SettingSubPanelMobile : SettingSubPanel
    {
        /// <summary>
        /// Confirmation window for switching to direct mode. It is created on first use in
        /// ChangDirectMode and then reused, so its handlers are attached only once.
        /// </summary>
        private DirectModeWindow directModeTipWindow;
        private AppModeWindow appModeTipWindow;
        /// <summary>
        /// Set by lnkReset_LinkClicked while it switches back to app mode, so ChangDirectMode can
        /// store the mode directly instead of opening a confirmation window.
        /// </summary>
        private bool resetSetting = false;
        /// <summary>
        /// Created in InitializeComponent inside the components container, so Dispose also disposes
        /// it.
        /// </summary>
        private ToolTip toolTip1;
        public SettingSubPanelMobile() : base()
        {
            // InitializeComponent has to run first, because LoadVisualStyle sets fonts, images and
            // sizes on controls that it creates.
            InitializeComponent();
            LoadVisualStyle();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Skipped in the designer, which has no real settings, account or host form to attach
            // to.
            if (!DesignMode)
            {
                LoadConfigs();
                // Subscribes only after LoadConfigs has filled the boxes, so that initial load is
                // not echoed back through the handler.
                AppSettings.PropertyChanged += OnAppSettingsPropertyChanged;

                Account.RegisterStatusMightChanged += OnRegisterStatusMightChanged;

                SizeChanged += (a, d) =>
                {
                    // Keeps the decode-mode label wrapping 35 units inside the panel width; for
                    // example, a 450-wide panel caps the label at 415 wide.
                    lblDecodMode.MaximumSize = new Size(Width - 35, 1000);
                    UpdateLayout();
                };

                // 同步窗口位置
                var contentFrm = FindForm() as MirrorContentForm;
                // Config loading and event subscriptions are already done at this point; without a
                // MirrorContentForm host, only the tip-window position sync is skipped.
                if (contentFrm == null)
                {
                    return;
                }
                // Moves any visible confirmation window along with the host form, so it stays over
                // the form's bounds when the form is dragged.
                contentFrm.LocationChanged += (a, d) =>
                {
                    if (directModeTipWindow?.IsVisible ?? false)
                    {
                        directModeTipWindow.SetBounds(contentFrm.Bounds);
                    }
                    if (appModeTipWindow?.IsVisible ?? false)
                    {
                        appModeTipWindow.SetBounds(contentFrm.Bounds);
                    }
                };
            }
        }

        /// <summary>
        /// Applies fonts, VIP badge images, help and edit button images, and scaled icon sizes; all
        /// of these come from shared resource tables rather than from the designer.
        /// </summary>
        private void LoadVisualStyle()
        {
            Font = Fonts.Font12;

            // Section headings get the larger Font14, while the rest of the panel uses Font12.
            lblPaintQuality.Font = lblDisplaySetting.Font = lblRenderMode.Font = lblFullScreen.Font = lbllandscapeMode.Font
                = lblEnterSetting.Font = lblAndroidUSBMode.Font = Fonts.Font14;

            picResolutionVip.Image = picPaintVip.Image = piclandVip.Image = picEnterVIP.Image = ResMgr.Table.VipTipImage;

            imgHelp.ImageSize = directHelp.ImageSize = DpiHelper.GetScaledSize(17, 17);
            btnEnterEdit.ImageSize = DpiHelper.GetScaledSize(20, 20);

            imgHelp.SetImages(ResMgr.Table.HelpTipNomalImage, ResMgr.Table.HelpTipHoverImage, ResMgr.Table.HelpTipDownImage);
            directHelp.SetImages(ResMgr.Table.HelpTipNomalImage, ResMgr.Table.HelpTipHoverImage, ResMgr.Table.HelpTipDownImage);
            btnEnterEdit.SetImages(ResMgr.Table.SetPositionNomal, ResMgr.Table.SetPositionHover, ResMgr.Table.SetPositionDown);

            lblAppSetting.ForeColor = Color.FromArgb(13, 131, 251);
            // Capping the width of an auto-sized label makes long text wrap instead of running
            // past the panel edge.
            lblAppSetting.MaximumSize = DpiHelper.GetScaledSize(Width - 35, 1000);
        }

        /// <summary>
        /// Fills every option group from AppSettings. Each box is checked only when the stored
        /// value equals its own value, so an unrecognised value leaves the whole group unchecked.
        /// For example, a DirectFrameInterval of 7 leaves all four game-quality boxes empty.
        /// </summary>
        private void LoadConfigs()
        {
            rad720P.Checked = AppSettings.AirplayQuality == "720P";
            rad1080P.Checked = AppSettings.AirplayQuality == "1080P";
            rad2K.Checked = AppSettings.AirplayQuality == "2K";

            radBrightColor.Checked = AppSettings.FrameColor == 0;
            radStandard.Checked = AppSettings.FrameColor == 1;

            radQuickMode.Checked = AppSettings.H264DecodeHwMode == 1;
            radCompMode.Checked = AppSettings.H264DecodeHwMode == 0;

            radFrame30.Checked = AppSettings.HighFPS == 0;
            radFrame60.Checked = AppSettings.HighFPS == 1;

            radD3DX.Checked = AppSettings.RenderMode == 3;
            radD3D.Checked = AppSettings.RenderMode == 0;
            radGDI.Checked = AppSettings.RenderMode == 1;

            chkFullScreen.Checked = AppSettings.AutoFullscreen;
            chkFullStretch.Checked = AppSettings.FullscreenForceShow;

            chkEnable.Checked = AppSettings.LandScapeLiveMode;
            chkDisEnable.Checked = !AppSettings.LandScapeLiveMode;

            chkEnterEnable.Checked = AppSettings.EnterSendMessage;
            chkEnterDisable.Checked = !AppSettings.EnterSendMessage;
            // The position edit button and link appear only while Enter-to-send is on.
            btnEnterEdit.Visible = lnkSetPosition.Visible = AppSettings.EnterSendMessage;

            radAppMode.Checked = AppSettings.DirectCollectVideo == 0;
            radDirectMode.Checked = AppSettings.DirectCollectVideo == 1;

            radFluencyFirst.Checked = AppSettings.DirectRateMode == 1;
            radQualityFirst.Checked = AppSettings.DirectRateMode == 2;

            radGameQuality1.Checked = AppSettings.DirectFrameInterval == 1;
            radGameQuality2.Checked = AppSettings.DirectFrameInterval == 5;
            radGameQuality3.Checked = AppSettings.DirectFrameInterval == 10;
            radGameQuality4.Checked = AppSettings.DirectFrameInterval == 20;

            radDirect540.Checked = AppSettings.DirectDisplaySize == 540;
            radDirect720.Checked = AppSettings.DirectDisplaySize == 720;
            radDirect1080.Checked = AppSettings.DirectDisplaySize == 1080;

            radDistinct.Checked = AppSettings.DirectFrameRate == 15;
            radDistinct2.Checked = AppSettings.DirectFrameRate == 30;
            radDistinct3.Checked = AppSettings.DirectFrameRate == 60;
            radDistinct4.Checked = AppSettings.DirectFrameRate == 90;

            // Shows or hides the direct-mode rows to match the stored capture mode before the
            // activation checks below run.
            UpdateDirectCollectParam(AppSettings.DirectCollectVideo == 1);

            // Without activation, the 2K resolution and both colour options are disabled.
            rad2K.Enabled = radBrightColor.Enabled = radStandard.Enabled = Account.IsActived;
            // For unactivated accounts, any premium choice read from settings is moved back to its
            // basic choice. These Checked assignments go through the CheckedChanged handlers, so
            // the downgrade may also be written back to AppSettings.
            if (!Account.IsActived)
            {
                if (rad2K.Checked)
                {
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
                    btnEnterEdit.Visible = lnkSetPosition.Visible = false;
                }
            }
        }

        /// <summary>
        /// Keeps the boxes in step with settings changed anywhere in the program. The property name
        /// is matched with nameof, so renaming a setting keeps this switch in sync at compile time.
        /// Names not listed fall through to the default case and change nothing.
        /// </summary>
        private void OnAppSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(AppSettings.AirplayQuality):
                    rad2K.Checked = AppSettings.AirplayQuality == "2K";
                    rad1080P.Checked = AppSettings.AirplayQuality == "1080P";
                    rad720P.Checked = AppSettings.AirplayQuality == "720P";
                    break;
                case nameof(AppSettings.FrameColor):
                    radBrightColor.Checked = AppSettings.FrameColor == 0;
                    radStandard.Checked = AppSettings.FrameColor == 1;
                    break;
                case nameof(AppSettings.H264DecodeHwMode):
                    radQuickMode.Checked = AppSettings.H264DecodeHwMode == 1;
                    radCompMode.Checked = AppSettings.H264DecodeHwMode == 0;
                    break;
                case nameof(AppSettings.HighFPS):
                    radFrame30.Checked = AppSettings.HighFPS == 0;
                    radFrame60.Checked = AppSettings.HighFPS == 1;
                    break;
                case nameof(AppSettings.RenderMode):
                    radD3DX.Checked = AppSettings.RenderMode == 3;
                    radD3D.Checked = AppSettings.RenderMode == 0;
                    radGDI.Checked = AppSettings.RenderMode == 1;
                    break;
                case nameof(AppSettings.LandScapeLiveMode):
                    chkEnable.Checked = AppSettings.LandScapeLiveMode;
                    chkDisEnable.Checked = !AppSettings.LandScapeLiveMode;
                    break;
                case nameof(AppSettings.EnterSendMessage):
                    chkEnterEnable.Checked = AppSettings.EnterSendMessage;
                    chkEnterDisable.Checked = !AppSettings.EnterSendMessage;
                    break;
                case nameof(AppSettings.FullscreenForceShow):
                    chkFullStretch.Checked = AppSettings.FullscreenForceShow;
                    break;
                case nameof(AppSettings.AutoFullscreen):
                    chkFullScreen.Checked = AppSettings.AutoFullscreen;
                    break;
                case nameof(AppSettings.DirectCollectVideo):
                    radAppMode.Checked = AppSettings.DirectCollectVideo == 0;
                    radDirectMode.Checked = AppSettings.DirectCollectVideo == 1;
                    // A change of capture mode also resizes the quality panel and shows or hides
                    // the direct-mode rows.
                    UpdateDirectCollectParam(AppSettings.DirectCollectVideo == 1);
                    break;
                case nameof(AppSettings.DirectRateMode):
                    radFluencyFirst.Checked = AppSettings.DirectRateMode == 1;
                    radQualityFirst.Checked = AppSettings.DirectRateMode == 2;
                    break;
                case nameof(AppSettings.DirectFrameInterval):
                    radGameQuality1.Checked = AppSettings.DirectFrameInterval == 1;
                    radGameQuality2.Checked = AppSettings.DirectFrameInterval == 5;
                    radGameQuality3.Checked = AppSettings.DirectFrameInterval == 10;
                    radGameQuality4.Checked = AppSettings.DirectFrameInterval == 20;
                    break;
                case nameof(AppSettings.DirectDisplaySize):
                    radDirect540.Checked = AppSettings.DirectDisplaySize == 540;
                    radDirect720.Checked = AppSettings.DirectDisplaySize == 720;
                    radDirect1080.Checked = AppSettings.DirectDisplaySize == 1080;
                    break;
                case nameof(AppSettings.DirectFrameRate):
                    radDistinct.Checked = AppSettings.DirectFrameRate == 15;
                    radDistinct2.Checked = AppSettings.DirectFrameRate == 30;
                    radDistinct3.Checked = AppSettings.DirectFrameRate == 60;
                    radDistinct4.Checked = AppSettings.DirectFrameRate == 90;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Runs whenever activation may have changed. The premium boxes are enabled only when
        /// activated. On losing activation, premium choices are forced back to their basic values,
        /// and full-screen options and Enter-to-send are turned off.
        /// </summary>
        private void OnRegisterStatusMightChanged(object sender, EventArgs e)
        {
            rad2K.Enabled = radBrightColor.Enabled = radStandard.Enabled = Account.IsActived;

            if (!Account.IsActived)
            {
                rad1080P.Checked = true;
                radStandard.Checked = true;
                chkFullScreen.Checked = false;
                chkFullStretch.Checked = false;
                chkDisEnable.Checked = true;
                chkEnterDisable.Checked = true;
                btnEnterEdit.Visible = lnkSetPosition.Visible = false;

                var frm = FindForm() as MirrorContentForm;
                // The Enter-key window is hidden only while a mirroring session with reverse
                // control is live.
                if (frm != null && frm.Mirroring && frm.ReverseControlConnected)
                {
                    frm.ShowEnterKeyWindow(false, false);
                }
            }
        }

        /// <summary>
        /// Switches the quality panel between its app-mode and direct-mode layouts. In direct mode
        /// the panel is 360 + 90 = 450 scaled units tall, with the app-setting label at 420.
        /// Otherwise the panel is 180 tall with the label at 150. The help icon always sits 2 units
        /// above the label.
        /// </summary>
        private void UpdateDirectCollectParam(bool directFlag)
        {
            if (directFlag)
            {
                pnlPaint.Height = DpiHelper.GetScaledValue(360 + 90, ScaleXY.Y);
                lblAppSetting.Top = DpiHelper.GetScaledValue(420, ScaleXY.Y);
                imgHelp.Top = DpiHelper.GetScaledValue(418, ScaleXY.Y);
                lblAppSetting.Text = LangEx.Get("WifiZenviTorAppSetting");
            }
            else
            {
                pnlPaint.Height = DpiHelper.GetScaledValue(180, ScaleXY.Y);
                lblAppSetting.Top = DpiHelper.GetScaledValue(150, ScaleXY.Y);
                imgHelp.Top = DpiHelper.GetScaledValue(148, ScaleXY.Y);
                lblAppSetting.Text = LangEx.Get("ZenviTorAppSetting");
            }
            // All 17 direct-only labels and boxes follow directFlag. UpdateLayout then repositions
            // the controls that sit next to them.
            lblGameQuality.Visible = lblDirectDistinct.Visible = lblDirectResolution.Visible = lblDirectMode.Visible =
            radDirect540.Visible = radDirect720.Visible = radDirect1080.Visible =
            radGameQuality1.Visible = radGameQuality2.Visible = radGameQuality3.Visible = radGameQuality4.Visible =
            radDistinct.Visible = radDistinct2.Visible = radDistinct3.Visible = radDistinct4.Visible =
            radQualityFirst.Visible = radFluencyFirst.Visible = directFlag;
            UpdateLayout();
        }

        /// <summary>
        /// Shared Click handler for the three AirPlay resolution boxes. It turns them into a radio
        /// group by checking only the box whose Name matches the sender.
        /// </summary>
        private void rad2K_Click(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            rad2K.Checked = (d.Name == rad2K.Name);
            rad1080P.Checked = (d.Name == rad1080P.Name);
            rad720P.Checked = (d.Name == rad720P.Name);
        }

        private void radBrightColor_Click(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            radStandard.Checked = (d.Name == radStandard.Name);
            radBrightColor.Checked = (d.Name == radBrightColor.Name);
        }

        private void radQuickMode_Click(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            radQuickMode.Checked = (d.Name == radQuickMode.Name);
            radCompMode.Checked = (d.Name == radCompMode.Name);
        }

        private void radFrame60_Click(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            radFrame60.Checked = (d.Name == radFrame60.Name);
            radFrame30.Checked = (d.Name == radFrame30.Name);
        }

        private void radD3DX_Click(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            radD3DX.Checked = (d.Name == radD3DX.Name);
            radD3D.Checked = (d.Name == radD3D.Name);
            radGDI.Checked = (d.Name == radGDI.Name);
        }

        /// <summary>
        /// Clicks are ignored without activation, so the live-mode boxes stay as they were. The
        /// FindForm result is not used.
        /// </summary>
        private void chkEnable_Click(object sender, EventArgs e)
        {
            FindForm();
            if (!Account.IsActived)
            {
                return;
            }
            var d = sender as CustomCheckBox;
            chkEnable.Checked = (d.Name == chkEnable.Name);
            chkDisEnable.Checked = (d.Name == chkDisEnable.Name);
        }

        /// <summary>
        /// Enter-to-send can only change during a live mirroring session with reverse control on an
        /// activated account; otherwise the click does nothing.
        /// </summary>
        private void chkEnterEnable_Click(object sender, EventArgs e)
        {
            var contentFrm = FindForm() as MirrorContentForm;
            if (!Account.IsActived || contentFrm == null || !contentFrm.Mirroring || !contentFrm.ReverseControlConnected)
            {
                return;
            }
            var d = sender as CustomCheckBox;
            // Setting Checked runs chkEnterEnable_CheckedChanged, which stores EnterSendMessage,
            // so the check below normally sees the value just chosen.
            chkEnterEnable.Checked = (d.Name == chkEnterEnable.Name);
            chkEnterDisable.Checked = (d.Name == chkEnterDisable.Name);

            if (chkEnterEnable.Checked)
            {
                var dict = new Dictionary<string, string>
                {
                    { "isOpen", "true" }
                };
                // Records the choice as a behaviour event, with isOpen set to "true" or "false".
                BehaviorData.AddEvent("click_phone_PCSetting_enter", dict);

                // The extension-panel toggle and ChromecastLib.ChangeSize are queued onto the UI
                // thread through SafeBeginInvokeCallback instead of running inside this click.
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
            if (chkEnterDisable.Checked)
            {
                var dict = new Dictionary<string, string>
                {
                    { "isOpen", "false" }
                };
                BehaviorData.AddEvent("click_phone_PCSetting_enter", dict);

                contentFrm?.ShowEnterKeyWindow(true, false);
            }
        }

        /// <summary>
        /// Shared Click handler for the app and direct capture-mode boxes; it checks only the
        /// sender.
        /// </summary>
        private void radAppMode_Click(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            radAppMode.Checked = (d.Name == radAppMode.Name);
            radDirectMode.Checked = (d.Name == radDirectMode.Name);
        }

        private void radDirect540_Click(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            radDirect540.Checked = (d.Name == radDirect540.Name);
            radDirect720.Checked = (d.Name == radDirect720.Name);
            radDirect1080.Checked = (d.Name == radDirect1080.Name);
        }

        private void radDistinct_Click(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            radDistinct.Checked = (d.Name == radDistinct.Name);
            radDistinct2.Checked = (d.Name == radDistinct2.Name);
            radDistinct3.Checked = (d.Name == radDistinct3.Name);
            radDistinct4.Checked = (d.Name == radDistinct4.Name);
        }

        private void radGameQuality1_Click(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            radGameQuality1.Checked = (d.Name == radGameQuality1.Name);
            radGameQuality2.Checked = (d.Name == radGameQuality2.Name);
            radGameQuality3.Checked = (d.Name == radGameQuality3.Name);
            radGameQuality4.Checked = (d.Name == radGameQuality4.Name);
        }

        private void radQualityFirst_Click(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            radQualityFirst.Checked = (d.Name == radQualityFirst.Name);
            radFluencyFirst.Checked = (d.Name == radFluencyFirst.Name);
        }
        /// <summary>
        /// Restores the default option in every group. resetSetting stays true only while the
        /// capture mode goes back to app mode, so that step cannot open a confirmation window.
        /// Defaults are 1080P, standard colour, compatible decode, 30 fps, D3DX rendering,
        /// full-screen options and live mode off, Enter-to-send off, quality-first, game quality
        /// 20, 1080 display size and 30 fps distinct level.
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
            btnEnterEdit.Visible = lnkSetPosition.Visible = false;

            radAppMode.Checked = true;
            radDirectMode.Checked = false;
            // Applied here directly, because the capture-mode handlers may return early and leave
            // the layout unchanged.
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


            var frm = FindForm() as MirrorContentForm;
            // The restart offer is made only while mirroring; otherwise the new defaults simply
            // take effect.
            if (frm == null || !frm.Mirroring)
            {
                return;
            }

            if (MessageBoxForm.Show(frm, LangEx.Get("VoiceNeedRestart"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                AppMainForm.Instance.RestartProgram();
            }

        }

        #region
        /// <summary>
        /// Shared CheckedChanged handler for the AirPlay resolution boxes. The sender's Name is
        /// mapped to "2K", "1080P" or "720P".
        /// </summary>
        private void rad2K_CheckedChanged(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            var quality = (d.Name == rad2K.Name ? "2K" : (d.Name == rad1080P.Name ? "1080P" : "720P"));
            // The box for the stored value is checked again even when this event reports it being
            // unchecked, so the saved choice stays visible. OnAppSettingsPropertyChanged clears it
            // once a new value has been saved.
            if (quality == AppSettings.AirplayQuality)
            {
                d.Checked = true;
                return;
            }

            // Only the box that became checked saves anything, so a sibling being unchecked does
            // not save its own value.
            if (!d.Checked)
            {
                return;
            }

            var frm = FindForm() as MirrorContentForm;
            // Nothing is saved when the panel is not hosted in a MirrorContentForm.
            if (frm == null)
            {
                return;
            }
            if (!frm.Mirroring)
            {
                AppSettings.AirplayQuality = quality;
                return;
            }

            // While mirroring, the new resolution is saved first. The user is then offered a
            // disconnect, since the running session keeps its old resolution.
            AppSettings.AirplayQuality = quality;

            if (MessageBoxForm.Show(FindForm(), LangEx.Get("ResolutionNeedRestart"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                frm?.DisConnect();
            }
        }

        /// <summary>
        /// Stores 0 for bright colour and 1 for standard, and only from the box that became
        /// checked.
        /// </summary>
        private void radBrightColor_CheckedChanged(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            if (!d.Checked)
            {
                return;
            }
            AppSettings.FrameColor = (d.Name == radBrightColor.Name ? 0 : 1);
        }

        /// <summary>
        /// Stores 1 for quick (hardware) decoding and 0 for compatible mode. A change made during
        /// mirroring is saved and then offers a program restart.
        /// </summary>
        private void radQuickMode_CheckedChanged(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            var mode = (d.Name == radQuickMode.Name ? 1 : 0);
            if (mode == AppSettings.H264DecodeHwMode)
            {
                d.Checked = true;
                return;
            }

            if (!d.Checked)
            {
                return;
            }

            var frm = FindForm() as MirrorContentForm;
            if (frm == null)
            {
                return;
            }
            if (!frm.Mirroring)
            {
                AppSettings.H264DecodeHwMode = mode;
                return;
            }

            AppSettings.H264DecodeHwMode = mode;

            if (MessageBoxForm.Show(FindForm(), LangEx.Get("VoiceNeedRestart"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                AppMainForm.Instance.RestartProgram();
            }
        }

        /// <summary>
        /// Stores 1 for 60 fps and 0 for 30 fps. A change made while mirroring offers a disconnect,
        /// like the resolution handler.
        /// </summary>
        private void radFrame60_CheckedChanged(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            var mode = (d.Name == radFrame60.Name ? 1 : 0);
            if (mode == AppSettings.HighFPS)
            {//用户之前选中了这个值,当前不做处理,将当前选中项选中
                d.Checked = true;
                return;
            }

            if (!d.Checked)
            {
                return;
            }

            var frm = FindForm() as MirrorContentForm;
            if (frm == null)
            {
                return;
            }
            if (!frm.Mirroring)
            {
                AppSettings.HighFPS = mode;
                return;
            }

            AppSettings.HighFPS = mode;

            if (MessageBoxForm.Show(FindForm(), LangEx.Get("FrameNeedRestart"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                frm?.DisConnect();
            }
        }

        private void radD3DX_CheckedChanged(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            if (!d.Checked)
            {
                return;
            }
            // Maps radD3DX to 3, radD3D to 0 and any other sender (radGDI) to 1, matching the
            // values LoadConfigs compares against.
            AppSettings.RenderMode = (d.Name == radD3DX.Name ? 3 : (d.Name == radD3D.Name ? 0 : 1));
        }

        private void chkFullScreen_CheckedChanged(object sender, EventArgs e)
        {
            AppSettings.AutoFullscreen = chkFullScreen.Checked;
        }

        private void chkFullStretch_CheckedChanged(object sender, EventArgs e)
        {
            AppSettings.FullscreenForceShow = chkFullStretch.Checked;
        }

        /// <summary>
        /// Unlike the resolution handler, this checks the sender's state first, so only a newly
        /// checked box is considered. Its value is true for chkEnable and false for chkDisEnable.
        /// </summary>
        private void chkEnable_CheckedChanged(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            if (!d.Checked)
            {
                return;
            }
            var value = d.Name == chkEnable.Name;
            if (value == AppSettings.LandScapeLiveMode)
            {//用户不做处理,将当前选中项选中
                d.Checked = true;
                return;
            }
            var frm = FindForm() as MirrorContentForm;

            // Without a host form, or when not mirroring, the value is only saved. While
            // mirroring, it is saved and a restart is offered.
            if (frm == null || !frm.Mirroring)
            {
                AppSettings.LandScapeLiveMode = value;
                return;
            }

            AppSettings.LandScapeLiveMode = value;

            if (MessageBoxForm.Show(FindForm(), LangEx.Get("VoiceNeedRestart"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                AppMainForm.Instance.RestartProgram();
            }
        }

        /// <summary>
        /// Hides the position controls first. They are shown again only when Enter-to-send is on
        /// during a live session with reverse control, so every other path leaves them hidden.
        /// </summary>
        private void chkEnterEnable_CheckedChanged(object sender, EventArgs e)
        {
            btnEnterEdit.Visible = lnkSetPosition.Visible = false;
            var d = sender as CustomCheckBox;
            if (!d.Checked)
            {
                return;
            }
            AppSettings.EnterSendMessage = (d.Name == chkEnterEnable.Name);
            var frm = FindForm() as MirrorContentForm;
            if (frm == null || !frm.Mirroring || !frm.ReverseControlConnected)
            {
                return;
            }

            btnEnterEdit.Visible = lnkSetPosition.Visible = AppSettings.EnterSendMessage;
        }

        /// <summary>
        /// Shared by the app and direct capture-mode boxes; it maps app mode to 0 and direct mode
        /// to 1.
        /// </summary>
        private void radAppMode_CheckedChanged(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            if (!d.Checked)
            {
                return;
            }
            var connectMode = (d.Name == radAppMode.Name ? 0 : 1);
            if (connectMode == AppSettings.DirectCollectVideo)
            {
                d.Checked = true;
                return;
            }

            var frm = FindForm() as MirrorContentForm;
            if (frm == null)
            {
                return;
            }
            // When not mirroring, the change goes through ChangDirectMode, which may ask for
            // confirmation. While mirroring, the value is saved immediately and a restart is
            // offered, with no confirmation window.
            if (!frm.Mirroring)
            {
                this.SafeInvokeCallback(() => ChangDirectMode(connectMode));
                return;
            }
            AppSettings.DirectCollectVideo = connectMode;
            if (MessageBoxForm.Show(FindForm(), LangEx.Get("VoiceNeedRestart"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                AppMainForm.Instance.RestartProgram();
            }
        }

        /// <summary>
        /// Applies a capture-mode change. If prompting has been turned off through
        /// DirectAllowPrompt, the mode is stored at once. During a reset it is stored silently.
        /// Otherwise a confirmation window is shown over the host form, and the window's confirm or
        /// cancel event decides what is stored.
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

            var frm = FindForm() as MirrorContentForm;
            if (directMode == 1)
            {
                // The handlers are attached only when the window is created. Their captured
                // directMode therefore comes from that first call, and in this branch it is always
                // 1.
                if (directModeTipWindow == null)
                {
                    directModeTipWindow = new DirectModeWindow();
                    directModeTipWindow.SetOwner(frm.Handle);
                    directModeTipWindow.ChangedDirectModeHandle += (s, e) =>
                    {
                        directModeTipWindow.Hide();
                        radDirectMode.Checked = true;
                        AppSettings.DirectCollectVideo = directMode;
                        BehaviorData.AddCount("click_phoneSetting_Direct", 1);
                    };
                    // Cancelling puts the boxes back to app mode and stores 0, undoing the box the
                    // user clicked.
                    directModeTipWindow.CancelDirectModeHandle += (s, e) =>
                    {
                        directModeTipWindow.Hide();
                        radAppMode.Checked = true;
                        radDirectMode.Checked = false;
                        AppSettings.DirectCollectVideo = 0;
                    };
                    // The window reports the state of its prompt option, which is stored as
                    // DirectAllowPrompt. When that value is true, later switches skip these
                    // windows.
                    directModeTipWindow.DotPromptHandle += (bool flag) =>
                    {
                        AppSettings.DirectAllowPrompt = flag;
                    };
                }
                // The window is re-placed over the host form's current bounds every time it is
                // shown, and OnLoad keeps it there while the form moves.
                directModeTipWindow.SetBounds(frm.Bounds);
                directModeTipWindow.Show();
            }
            else
            {
                if (appModeTipWindow == null)
                {
                    appModeTipWindow = new AppModeWindow();
                    appModeTipWindow.SetOwner(frm.Handle);
                    appModeTipWindow.ChangedAppModeHandle += (s, e) =>
                    {
                        appModeTipWindow.Hide();
                        radAppMode.Checked = true;
                        AppSettings.DirectCollectVideo = directMode;
                    };
                    // Cancelling here keeps direct mode by re-checking its box and storing 1.
                    appModeTipWindow.CancelAppModeHandle += (s, e) =>
                    {
                        appModeTipWindow.Hide();
                        radDirectMode.Checked = true;
                        radAppMode.Checked = false;
                        AppSettings.DirectCollectVideo = 1;
                    };
                    appModeTipWindow.DotPromptHandle += (bool flag) =>
                    {
                        AppSettings.DirectAllowPrompt = flag;
                    };
                }
                appModeTipWindow.SetBounds(frm.Bounds);
                appModeTipWindow.Show();
            }
        }

        /// <summary>
        /// Maps the display-size boxes to 540, 720 or 1080. No restart or disconnect is offered,
        /// and the same value is saved whether or not mirroring is active.
        /// </summary>
        private void radDirect540_CheckedChanged(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            if (!d.Checked)
            {
                return;
            }
            var displaySize = (d.Name == radDirect540.Name ? 540 : (d.Name == radDirect720.Name ? 720 : 1080));
            if (displaySize == AppSettings.DirectDisplaySize)
            {
                d.Checked = true;
                return;
            }

            if (!d.Checked)
            {
                return;
            }

            var frm = FindForm() as MirrorContentForm;
            if (frm == null)
            {
                return;
            }
            if (!frm.Mirroring)
            {
                AppSettings.DirectDisplaySize = displaySize;
                return;
            }

            AppSettings.DirectDisplaySize = displaySize;
        }

        /// <summary>
        /// Saves a frame rate and its bit rate as a pair, taken from GetDirectDistinct. The handler
        /// returns early when either value already matches what is stored.
        /// </summary>
        private void radDistinct_CheckedChanged(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            if (!d.Checked)
            {
                return;
            }
            int temp_freame_rate, temp_bit_rate;
            GetDirectDistinct(d.Name, out temp_freame_rate, out temp_bit_rate);

            if (temp_freame_rate == AppSettings.DirectFrameRate || temp_bit_rate == AppSettings.DirectABitRate)
            {
                d.Checked = true;
                return;
            }

            if (!d.Checked)
            {
                return;
            }

            var frm = FindForm() as MirrorContentForm;
            if (frm == null)
            {
                return;
            }
            if (!frm.Mirroring)
            {
                AppSettings.DirectFrameRate = temp_freame_rate;
                AppSettings.DirectABitRate = temp_bit_rate;
                return;
            }

            AppSettings.DirectFrameRate = temp_freame_rate;
            AppSettings.DirectABitRate = temp_bit_rate;
        }

        /// <summary>
        /// Saves the game-quality value from GetGameQuality without any restart prompt.
        /// </summary>
        private void radGameQuality1_CheckedChanged(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            if (!d.Checked)
            {
                return;
            }
            var game_quality = GetGameQuality(d.Name);
            if (game_quality == AppSettings.DirectFrameInterval)
            {
                d.Checked = true;
                return;
            }

            if (!d.Checked)
            {
                return;
            }

            var frm = FindForm() as MirrorContentForm;
            if (frm == null)
            {
                return;
            }
            if (!frm.Mirroring)
            {
                AppSettings.DirectFrameInterval = game_quality;
                return;
            }

            AppSettings.DirectFrameInterval = game_quality;
        }

        /// <summary>
        /// Stores 1 for fluency-first and 2 for quality-first.
        /// </summary>
        private void radQualityFirst_CheckedChanged(object sender, EventArgs e)
        {
            var d = sender as CustomCheckBox;
            if (!d.Checked)
            {
                return;
            }
            var quality_mode = (d.Name == radFluencyFirst.Name ? 1 : 2);
            if (quality_mode == AppSettings.DirectRateMode)
            {
                d.Checked = true;
                return;
            }

            if (!d.Checked)
            {
                return;
            }

            var frm = FindForm() as MirrorContentForm;
            if (frm == null)
            {
                return;
            }
            if (!frm.Mirroring)
            {
                AppSettings.DirectRateMode = quality_mode;
                return;
            }

            AppSettings.DirectRateMode = quality_mode;
        }

        /// <summary>
        /// Maps a distinct-level box name to a frame rate and bit rate: 15/3790800, 30/7581600,
        /// 60/15163200 and 90/30326400. The bit rate doubles at each step. Any name that is not
        /// recognised gets the last pair.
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
        /// Maps the four game-quality boxes to 1, 5, 10 and 20. Any name not matched returns 20.
        /// </summary>
        private int GetGameQuality(string qualityName)
        {
            if (qualityName == radGameQuality1.Name)
            {
                return 1;
            }
            else if (qualityName == radGameQuality2.Name)
            {
                return 5;
            }
            else if (qualityName == radGameQuality3.Name)
            {
                return 10;
            }
            else
            {
                return 20;
            }
        }

        #endregion

        private void imgHelp_Click(object sender, EventArgs e)
        {
            FileManager.OpenUrl(Urls.FAQDisplayQuality);
        }

        /// <summary>
        /// Tooltip text is set from LangEx on every mouse move, so it always follows the current
        /// language.
        /// </summary>
        private void chkEnterEnable_MouseMove(object sender, MouseEventArgs e)
        {
            ((CustomCheckBox)sender).TooltipText = LangEx.Get("EnterTip");
        }
        private void chkEnable_MouseMove(object sender, MouseEventArgs e)
        {
            ((CustomCheckBox)sender).TooltipText = LangEx.Get("LiveModeTip");
        }
        private void btnEnterEdit_MouseMove(object sender, MouseEventArgs e)
        {
            ((ImageButton)sender).SetToolTipText(LangEx.Get("EnterKeyEditTip"));
        }
        private void radQuickMode_MouseMove(object sender, MouseEventArgs e)
        {
            ((CustomCheckBox)sender).TooltipText = LangEx.Get("FastModeTip");
        }

        private void radCompMode_MouseMove(object sender, MouseEventArgs e)
        {
            ((CustomCheckBox)sender).TooltipText = LangEx.Get("CompatibleModeTip");
        }

        /// <summary>
        /// Uses the shared toolTip1 because Label has no TooltipText property of its own.
        /// </summary>
        private void lblDecodMode_MouseMove(object sender, MouseEventArgs e)
        {
            toolTip1.SetToolTip(((Label)sender), LangEx.Get("DecodeModeTitle"));
        }

        private void directHelp_MouseMove(object sender, MouseEventArgs e)
        {
            toolTip1.SetToolTip(((ImageButton)sender), LangEx.Get("DirConnectMode"));
        }

        /// <summary>
        /// Picks the same text as the label itself, so the tooltip matches the current capture
        /// mode.
        /// </summary>
        private void lblAppSetting_MouseMove(object sender, MouseEventArgs e)
        {
            if (AppSettings.DirectCollectVideo == 1)
            {
                toolTip1.SetToolTip(((Label)sender), LangEx.Get("WifiZenviTorAppSetting"));
            }
            else
            {
                toolTip1.SetToolTip(((Label)sender), LangEx.Get("ZenviTorAppSetting"));
            }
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
        /// Shared by the edit button and the position link. The click is counted before the session
        /// checks, so it is recorded even when nothing opens.
        /// </summary>
        private void CallShowEnterKey()
        {
            BehaviorData.AddCount("click_phone_PCSetting_enterAdjust", 1);
            var frm = FindForm() as MirrorContentForm;
            if (ReferenceEquals(frm, null) || !frm.Mirroring || !frm.ReverseControlConnected)
            {
                return;
            }
            // The panel toggle is queued, while ChromecastLib.ChangeSize below runs right away and
            // may therefore finish before the toggle.
            this.SafeBeginInvokeCallback(() =>
            {
                frm.ShowExtPanel(MirrorContentForm.PanelIndex.Setting,
                                                    !frm.IsExtPanelShowing(MirrorContentForm.PanelIndex.Setting));
            });

            ChromecastLib.ChangeSize();

            if (AppSettings.EnterSendMessage)
            {
                frm?.ShowEnterKeyWindow(true, true);
            }
        }

        /// <summary>
        /// Repositions controls whose place depends on the width of a neighbour. Auto-width boxes
        /// are measured first, then VIP badges, help icons and the position controls are placed at
        /// the right edge of their neighbours. It does nothing before the panel is on a form.
        /// </summary>
        private void UpdateLayout()
        {
            if (this.FindForm() == null)
            {
                return;
            }

            this.SuspendLayout();

            radDirectMode.UpdateWidth();
            chkFullScreen.UpdateWidth();
            chkFullStretch.UpdateWidth();
            radQuickMode.UpdateWidth();
            radCompMode.UpdateWidth();
            radD3DX.UpdateWidth();
            radD3D.UpdateWidth();

            picResolutionVip.Left = rad2K.Right;
            picPaintVip.Left = lblFrameColor.Right;
            piclandVip.Left = lbllandscapeMode.Right;
            picEnterVIP.Left = lblEnterSetting.Right;

            imgHelp.Left = lblAppSetting.Right;
            directHelp.Left = radDirectMode.Right;
            btnEnterEdit.Left = chkEnable.Right;
            lnkSetPosition.Left = btnEnterEdit.Right;

            // When the language is not Chinese, the right-hand box of each of these two pairs is
            // placed 5 scaled units after its left-hand partner, so that longer text does not
            // overlap.
            if (!App.IsChs)
            {
                radCompMode.Left = radQuickMode.Right + DpiHelper.GetScaledValue(5, ScaleXY.X);
                radD3D.Left = radD3DX.Right + DpiHelper.GetScaledValue(5, ScaleXY.X);
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Reloads every caption for the current language and then rearranges the layout, because
        /// text widths set where the badges and right-hand boxes go. The app-setting label text
        /// depends on the capture mode, matching UpdateDirectCollectParam.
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
            lblAppSetting.Text = AppSettings.DirectCollectVideo == 1 ? LangEx.Get("WifiZenviTorAppSetting") : LangEx.Get("ZenviTorAppSetting");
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
        /// Disposing components also disposes toolTip1, which was registered with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and lays them out. Five Top-docked sections fill the scrolling
        /// pnlMobile. They are added in reverse of their on-screen order, so pnlPaint, which is
        /// added last, sits at the top, followed by the display, render, USB/Enter and full-screen
        /// sections. Each option group's boxes share one CheckedChanged handler and one Click
        /// handler, which is why those handlers branch on the sender's Name. Captions set here are
        /// placeholders that OnLanguageChanged replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMobile = new System.Windows.Forms.Panel();
            this.pnlFull = new System.Windows.Forms.Panel();
            this.lnkReset = new System.Windows.Forms.LinkLabel();
            this.chkFullStretch = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.chkFullScreen = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.lblFullScreen = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.directHelp = new Zenvitor.ZenbeVex.Controls.ImageButton();
            this.radAppMode = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.radDirectMode = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.lblAndroidUSBMode = new System.Windows.Forms.Label();
            this.lnkSetPosition = new System.Windows.Forms.LinkLabel();
            this.btnEnterEdit = new Zenvitor.ZenbeVex.Controls.ImageButton();
            this.chkEnterDisable = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.chkEnterEnable = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.picEnterVIP = new System.Windows.Forms.PictureBox();
            this.lblEnterSetting = new System.Windows.Forms.Label();
            this.chkDisEnable = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.chkEnable = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.piclandVip = new System.Windows.Forms.PictureBox();
            this.lbllandscapeMode = new System.Windows.Forms.Label();
            this.pnlRender = new System.Windows.Forms.Panel();
            this.radGDI = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.radD3D = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.radD3DX = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.lblRenderMode = new System.Windows.Forms.Label();
            this.pnlDisplay = new System.Windows.Forms.Panel();
            this.radFrame30 = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.radFrame60 = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.lblMaxFramerate = new System.Windows.Forms.Label();
            this.radCompMode = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.radQuickMode = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.lblDecodMode = new System.Windows.Forms.Label();
            this.picPaintVip = new System.Windows.Forms.PictureBox();
            this.radStandard = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.radBrightColor = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.lblFrameColor = new System.Windows.Forms.Label();
            this.lblDisplaySetting = new System.Windows.Forms.Label();
            this.pnlPaint = new System.Windows.Forms.Panel();
            this.radFluencyFirst = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.radQualityFirst = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.lblDirectMode = new System.Windows.Forms.Label();
            this.radGameQuality4 = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.radGameQuality3 = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.radGameQuality2 = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.radGameQuality1 = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.lblGameQuality = new System.Windows.Forms.Label();
            this.radDistinct4 = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.radDistinct3 = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.radDistinct2 = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.radDistinct = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.lblDirectDistinct = new System.Windows.Forms.Label();
            this.radDirect540 = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.radDirect720 = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.radDirect1080 = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.lblDirectResolution = new System.Windows.Forms.Label();
            this.imgHelp = new Zenvitor.ZenbeVex.Controls.ImageButton();
            this.picResolutionVip = new System.Windows.Forms.PictureBox();
            this.rad720P = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.rad1080P = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.rad2K = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.lblResolution = new System.Windows.Forms.Label();
            this.lblAppSetting = new System.Windows.Forms.Label();
            this.lblAndroidPaint = new System.Windows.Forms.Label();
            this.lblAirPlay = new System.Windows.Forms.Label();
            this.lblPaintQuality = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMobile.SuspendLayout();
            this.pnlFull.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEnterVIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.piclandVip)).BeginInit();
            this.pnlRender.SuspendLayout();
            this.pnlDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPaintVip)).BeginInit();
            this.pnlPaint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picResolutionVip)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMobile
            // 
            this.pnlMobile.AutoScroll = true;
            this.pnlMobile.Controls.Add(this.pnlFull);
            this.pnlMobile.Controls.Add(this.panel1);
            this.pnlMobile.Controls.Add(this.pnlRender);
            this.pnlMobile.Controls.Add(this.pnlDisplay);
            this.pnlMobile.Controls.Add(this.pnlPaint);
            this.pnlMobile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMobile.Location = new System.Drawing.Point(0, 105);
            this.pnlMobile.Margin = new System.Windows.Forms.Padding(2);
            this.pnlMobile.Name = "pnlMobile";
            this.pnlMobile.Size = new System.Drawing.Size(450, 1007);
            this.pnlMobile.TabIndex = 8;
            // 
            // pnlFull
            // 
            this.pnlFull.Controls.Add(this.lnkReset);
            this.pnlFull.Controls.Add(this.chkFullStretch);
            this.pnlFull.Controls.Add(this.chkFullScreen);
            this.pnlFull.Controls.Add(this.lblFullScreen);
            this.pnlFull.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFull.Location = new System.Drawing.Point(0, 1230);
            this.pnlFull.Margin = new System.Windows.Forms.Padding(2);
            this.pnlFull.Name = "pnlFull";
            this.pnlFull.Size = new System.Drawing.Size(429, 225);
            this.pnlFull.TabIndex = 16;
            // 
            // lnkReset
            // 
            this.lnkReset.ActiveLinkColor = System.Drawing.Color.Black;
            this.lnkReset.AutoSize = true;
            this.lnkReset.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkReset.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkReset.Location = new System.Drawing.Point(20, 162);
            this.lnkReset.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkReset.Name = "lnkReset";
            this.lnkReset.Size = new System.Drawing.Size(175, 15);
            this.lnkReset.TabIndex = 86;
            this.lnkReset.TabStop = true;
            this.lnkReset.Text = "Reset dialog warnings";
            this.lnkReset.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkReset.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkReset_LinkClicked);
            // 
            // chkFullStretch
            // 
            this.chkFullStretch.BackColor = System.Drawing.Color.Transparent;
            this.chkFullStretch.Checked = false;
            this.chkFullStretch.Location = new System.Drawing.Point(38, 92);
            this.chkFullStretch.Margin = new System.Windows.Forms.Padding(5);
            this.chkFullStretch.MaxWidth = 0;
            this.chkFullStretch.Name = "chkFullStretch";
            this.chkFullStretch.Size = new System.Drawing.Size(350, 30);
            this.chkFullStretch.TabIndex = 78;
            this.chkFullStretch.TextStr = "Full screen stretch screen ";
            this.chkFullStretch.TooltipText = "";
            this.chkFullStretch.UseVisualStyleBackColor = false;
            this.chkFullStretch.CheckedChanged += new System.EventHandler(this.chkFullStretch_CheckedChanged);
            // 
            // chkFullScreen
            // 
            this.chkFullScreen.AutoSize = true;
            this.chkFullScreen.BackColor = System.Drawing.Color.Transparent;
            this.chkFullScreen.Checked = false;
            this.chkFullScreen.Location = new System.Drawing.Point(38, 48);
            this.chkFullScreen.Margin = new System.Windows.Forms.Padding(5);
            this.chkFullScreen.MaxWidth = 0;
            this.chkFullScreen.Name = "chkFullScreen";
            this.chkFullScreen.Size = new System.Drawing.Size(350, 30);
            this.chkFullScreen.TabIndex = 77;
            this.chkFullScreen.TextStr = "Full-screen stretch on mobile phone ";
            this.chkFullScreen.TooltipText = "";
            this.chkFullScreen.UseVisualStyleBackColor = true;
            this.chkFullScreen.CheckedChanged += new System.EventHandler(this.chkFullScreen_CheckedChanged);
            // 
            // lblFullScreen
            // 
            this.lblFullScreen.AutoSize = true;
            this.lblFullScreen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblFullScreen.Location = new System.Drawing.Point(20, 16);
            this.lblFullScreen.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblFullScreen.Name = "lblFullScreen";
            this.lblFullScreen.Size = new System.Drawing.Size(127, 15);
            this.lblFullScreen.TabIndex = 76;
            this.lblFullScreen.Text = "FullScreen Mode";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.directHelp);
            this.panel1.Controls.Add(this.radAppMode);
            this.panel1.Controls.Add(this.radDirectMode);
            this.panel1.Controls.Add(this.lblAndroidUSBMode);
            this.panel1.Controls.Add(this.lnkSetPosition);
            this.panel1.Controls.Add(this.btnEnterEdit);
            this.panel1.Controls.Add(this.chkEnterDisable);
            this.panel1.Controls.Add(this.chkEnterEnable);
            this.panel1.Controls.Add(this.picEnterVIP);
            this.panel1.Controls.Add(this.lblEnterSetting);
            this.panel1.Controls.Add(this.chkDisEnable);
            this.panel1.Controls.Add(this.chkEnable);
            this.panel1.Controls.Add(this.piclandVip);
            this.panel1.Controls.Add(this.lbllandscapeMode);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 959);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(429, 271);
            this.panel1.TabIndex = 15;
            // 
            // directHelp
            // 
            this.directHelp.ImageDown = null;
            this.directHelp.ImageHover = null;
            this.directHelp.ImageNormal = null;
            this.directHelp.ImageSize = new System.Drawing.Size(48, 48);
            this.directHelp.Location = new System.Drawing.Point(342, 58);
            this.directHelp.Margin = new System.Windows.Forms.Padding(5);
            this.directHelp.Name = "directHelp";
            this.directHelp.Size = new System.Drawing.Size(25, 25);
            this.directHelp.TabIndex = 99;
            this.directHelp.Click += new System.EventHandler(this.directHelp_Click);
            this.directHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.directHelp_MouseMove);
            // 
            // radAppMode
            // 
            this.radAppMode.BackColor = System.Drawing.Color.Transparent;
            this.radAppMode.Checked = false;
            this.radAppMode.Location = new System.Drawing.Point(38, 59);
            this.radAppMode.Margin = new System.Windows.Forms.Padding(5);
            this.radAppMode.MaxWidth = 0;
            this.radAppMode.Name = "radAppMode";
            this.radAppMode.Size = new System.Drawing.Size(150, 20);
            this.radAppMode.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radAppMode.TabIndex = 98;
            this.radAppMode.TextStr = "AppConnect";
            this.radAppMode.TooltipText = "AppConnect";
            this.radAppMode.UseVisualStyleBackColor = false;
            this.radAppMode.CheckedChanged += new System.EventHandler(this.radAppMode_CheckedChanged);
            this.radAppMode.Click += new System.EventHandler(this.radAppMode_Click);
            // 
            // radDirectMode
            // 
            this.radDirectMode.BackColor = System.Drawing.Color.Transparent;
            this.radDirectMode.Checked = false;
            this.radDirectMode.Location = new System.Drawing.Point(218, 59);
            this.radDirectMode.Margin = new System.Windows.Forms.Padding(5);
            this.radDirectMode.MaxWidth = 0;
            this.radDirectMode.Name = "radDirectMode";
            this.radDirectMode.Size = new System.Drawing.Size(150, 20);
            this.radDirectMode.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radDirectMode.TabIndex = 97;
            this.radDirectMode.TextStr = "DirectConnect";
            this.radDirectMode.TooltipText = "DirectConnect";
            this.radDirectMode.UseVisualStyleBackColor = false;
            this.radDirectMode.CheckedChanged += new System.EventHandler(this.radAppMode_CheckedChanged);
            this.radDirectMode.Click += new System.EventHandler(this.radAppMode_Click);
            // 
            // lblAndroidUSBMode
            // 
            this.lblAndroidUSBMode.AutoSize = true;
            this.lblAndroidUSBMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblAndroidUSBMode.Location = new System.Drawing.Point(20, 18);
            this.lblAndroidUSBMode.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAndroidUSBMode.Name = "lblAndroidUSBMode";
            this.lblAndroidUSBMode.Size = new System.Drawing.Size(135, 15);
            this.lblAndroidUSBMode.TabIndex = 96;
            this.lblAndroidUSBMode.Text = "Android USB Mode";
            // 
            // lnkSetPosition
            // 
            this.lnkSetPosition.AutoSize = true;
            this.lnkSetPosition.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(133)))));
            this.lnkSetPosition.Location = new System.Drawing.Point(351, 232);
            this.lnkSetPosition.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkSetPosition.Name = "lnkSetPosition";
            this.lnkSetPosition.Size = new System.Drawing.Size(71, 15);
            this.lnkSetPosition.TabIndex = 95;
            this.lnkSetPosition.TabStop = true;
            this.lnkSetPosition.Text = "Position";
            this.lnkSetPosition.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSetPosition_LinkClicked);
            // 
            // btnEnterEdit
            // 
            this.btnEnterEdit.ImageDown = null;
            this.btnEnterEdit.ImageHover = null;
            this.btnEnterEdit.ImageNormal = null;
            this.btnEnterEdit.ImageSize = new System.Drawing.Size(17, 17);
            this.btnEnterEdit.Location = new System.Drawing.Point(312, 229);
            this.btnEnterEdit.Margin = new System.Windows.Forms.Padding(5);
            this.btnEnterEdit.Name = "btnEnterEdit";
            this.btnEnterEdit.Size = new System.Drawing.Size(25, 25);
            this.btnEnterEdit.TabIndex = 94;
            this.btnEnterEdit.Click += new System.EventHandler(this.btnEnterEdit_Click);
            this.btnEnterEdit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnEnterEdit_MouseMove);
            // 
            // chkEnterDisable
            // 
            this.chkEnterDisable.BackColor = System.Drawing.Color.Transparent;
            this.chkEnterDisable.Checked = false;
            this.chkEnterDisable.Location = new System.Drawing.Point(38, 231);
            this.chkEnterDisable.Margin = new System.Windows.Forms.Padding(5);
            this.chkEnterDisable.MaxWidth = 0;
            this.chkEnterDisable.Name = "chkEnterDisable";
            this.chkEnterDisable.Size = new System.Drawing.Size(120, 20);
            this.chkEnterDisable.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.chkEnterDisable.TabIndex = 93;
            this.chkEnterDisable.TextStr = "Disable";
            this.chkEnterDisable.TooltipText = "Disable";
            this.chkEnterDisable.UseVisualStyleBackColor = false;
            this.chkEnterDisable.CheckedChanged += new System.EventHandler(this.chkEnterEnable_CheckedChanged);
            this.chkEnterDisable.Click += new System.EventHandler(this.chkEnterEnable_Click);
            // 
            // chkEnterEnable
            // 
            this.chkEnterEnable.BackColor = System.Drawing.Color.Transparent;
            this.chkEnterEnable.Checked = false;
            this.chkEnterEnable.Location = new System.Drawing.Point(218, 229);
            this.chkEnterEnable.Margin = new System.Windows.Forms.Padding(5);
            this.chkEnterEnable.MaxWidth = 0;
            this.chkEnterEnable.Name = "chkEnterEnable";
            this.chkEnterEnable.Size = new System.Drawing.Size(86, 20);
            this.chkEnterEnable.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.chkEnterEnable.TabIndex = 92;
            this.chkEnterEnable.TextStr = "Enable";
            this.chkEnterEnable.TooltipText = "Enable";
            this.chkEnterEnable.UseVisualStyleBackColor = false;
            this.chkEnterEnable.CheckedChanged += new System.EventHandler(this.chkEnterEnable_CheckedChanged);
            this.chkEnterEnable.Click += new System.EventHandler(this.chkEnterEnable_Click);
            this.chkEnterEnable.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chkEnterEnable_MouseMove);
            // 
            // picEnterVIP
            // 
            this.picEnterVIP.Location = new System.Drawing.Point(169, 195);
            this.picEnterVIP.Margin = new System.Windows.Forms.Padding(2);
            this.picEnterVIP.Name = "picEnterVIP";
            this.picEnterVIP.Size = new System.Drawing.Size(32, 15);
            this.picEnterVIP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picEnterVIP.TabIndex = 91;
            this.picEnterVIP.TabStop = false;
            // 
            // lblEnterSetting
            // 
            this.lblEnterSetting.AutoSize = true;
            this.lblEnterSetting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblEnterSetting.Location = new System.Drawing.Point(20, 191);
            this.lblEnterSetting.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEnterSetting.Name = "lblEnterSetting";
            this.lblEnterSetting.Size = new System.Drawing.Size(143, 15);
            this.lblEnterSetting.TabIndex = 90;
            this.lblEnterSetting.Text = "Enter SendMessage";
            // 
            // chkDisEnable
            // 
            this.chkDisEnable.BackColor = System.Drawing.Color.Transparent;
            this.chkDisEnable.Checked = false;
            this.chkDisEnable.Location = new System.Drawing.Point(38, 142);
            this.chkDisEnable.Margin = new System.Windows.Forms.Padding(5);
            this.chkDisEnable.MaxWidth = 0;
            this.chkDisEnable.Name = "chkDisEnable";
            this.chkDisEnable.Size = new System.Drawing.Size(120, 20);
            this.chkDisEnable.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.chkDisEnable.TabIndex = 89;
            this.chkDisEnable.TextStr = "Disable";
            this.chkDisEnable.TooltipText = "Disable";
            this.chkDisEnable.UseVisualStyleBackColor = false;
            this.chkDisEnable.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
            this.chkDisEnable.Click += new System.EventHandler(this.chkEnable_Click);
            // 
            // chkEnable
            // 
            this.chkEnable.BackColor = System.Drawing.Color.Transparent;
            this.chkEnable.Checked = false;
            this.chkEnable.Location = new System.Drawing.Point(218, 142);
            this.chkEnable.Margin = new System.Windows.Forms.Padding(5);
            this.chkEnable.MaxWidth = 0;
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new System.Drawing.Size(86, 20);
            this.chkEnable.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.chkEnable.TabIndex = 88;
            this.chkEnable.TextStr = "Enable";
            this.chkEnable.TooltipText = "Enable";
            this.chkEnable.UseVisualStyleBackColor = false;
            this.chkEnable.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
            this.chkEnable.Click += new System.EventHandler(this.chkEnable_Click);
            this.chkEnable.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chkEnable_MouseMove);
            // 
            // piclandVip
            // 
            this.piclandVip.Location = new System.Drawing.Point(155, 105);
            this.piclandVip.Margin = new System.Windows.Forms.Padding(2);
            this.piclandVip.Name = "piclandVip";
            this.piclandVip.Size = new System.Drawing.Size(32, 15);
            this.piclandVip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.piclandVip.TabIndex = 87;
            this.piclandVip.TabStop = false;
            // 
            // lbllandscapeMode
            // 
            this.lbllandscapeMode.AutoSize = true;
            this.lbllandscapeMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lbllandscapeMode.Location = new System.Drawing.Point(20, 102);
            this.lbllandscapeMode.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbllandscapeMode.Name = "lbllandscapeMode";
            this.lbllandscapeMode.Size = new System.Drawing.Size(119, 15);
            this.lbllandscapeMode.TabIndex = 86;
            this.lbllandscapeMode.Text = "Landscape Mode";
            // 
            // pnlRender
            // 
            this.pnlRender.Controls.Add(this.radGDI);
            this.pnlRender.Controls.Add(this.radD3D);
            this.pnlRender.Controls.Add(this.radD3DX);
            this.pnlRender.Controls.Add(this.lblRenderMode);
            this.pnlRender.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRender.Location = new System.Drawing.Point(0, 831);
            this.pnlRender.Margin = new System.Windows.Forms.Padding(2);
            this.pnlRender.Name = "pnlRender";
            this.pnlRender.Size = new System.Drawing.Size(429, 128);
            this.pnlRender.TabIndex = 13;
            // 
            // radGDI
            // 
            this.radGDI.BackColor = System.Drawing.Color.Transparent;
            this.radGDI.Checked = false;
            this.radGDI.Location = new System.Drawing.Point(38, 89);
            this.radGDI.Margin = new System.Windows.Forms.Padding(5);
            this.radGDI.MaxWidth = 0;
            this.radGDI.Name = "radGDI";
            this.radGDI.Size = new System.Drawing.Size(150, 20);
            this.radGDI.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radGDI.TabIndex = 73;
            this.radGDI.TextStr = "GDI Render";
            this.radGDI.TooltipText = "GDI Render";
            this.radGDI.UseVisualStyleBackColor = false;
            this.radGDI.CheckedChanged += new System.EventHandler(this.radD3DX_CheckedChanged);
            this.radGDI.Click += new System.EventHandler(this.radD3DX_Click);
            // 
            // radD3D
            // 
            this.radD3D.BackColor = System.Drawing.Color.Transparent;
            this.radD3D.Checked = false;
            this.radD3D.Location = new System.Drawing.Point(218, 52);
            this.radD3D.Margin = new System.Windows.Forms.Padding(5);
            this.radD3D.MaxWidth = 0;
            this.radD3D.Name = "radD3D";
            this.radD3D.Size = new System.Drawing.Size(150, 20);
            this.radD3D.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radD3D.TabIndex = 72;
            this.radD3D.TextStr = "D3D Render";
            this.radD3D.TooltipText = "D3D Render";
            this.radD3D.UseVisualStyleBackColor = false;
            this.radD3D.CheckedChanged += new System.EventHandler(this.radD3DX_CheckedChanged);
            this.radD3D.Click += new System.EventHandler(this.radD3DX_Click);
            // 
            // radD3DX
            // 
            this.radD3DX.BackColor = System.Drawing.Color.Transparent;
            this.radD3DX.Checked = false;
            this.radD3DX.Location = new System.Drawing.Point(38, 52);
            this.radD3DX.Margin = new System.Windows.Forms.Padding(5);
            this.radD3DX.MaxWidth = 0;
            this.radD3DX.Name = "radD3DX";
            this.radD3DX.Size = new System.Drawing.Size(150, 20);
            this.radD3DX.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radD3DX.TabIndex = 71;
            this.radD3DX.TextStr = "D3DX Render";
            this.radD3DX.TooltipText = "D3DX Render";
            this.radD3DX.UseVisualStyleBackColor = false;
            this.radD3DX.CheckedChanged += new System.EventHandler(this.radD3DX_CheckedChanged);
            this.radD3DX.Click += new System.EventHandler(this.radD3DX_Click);
            // 
            // lblRenderMode
            // 
            this.lblRenderMode.AutoSize = true;
            this.lblRenderMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblRenderMode.Location = new System.Drawing.Point(20, 19);
            this.lblRenderMode.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRenderMode.Name = "lblRenderMode";
            this.lblRenderMode.Size = new System.Drawing.Size(95, 15);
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
            this.pnlDisplay.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDisplay.Location = new System.Drawing.Point(0, 565);
            this.pnlDisplay.Margin = new System.Windows.Forms.Padding(2);
            this.pnlDisplay.Name = "pnlDisplay";
            this.pnlDisplay.Size = new System.Drawing.Size(429, 266);
            this.pnlDisplay.TabIndex = 12;
            // 
            // radFrame30
            // 
            this.radFrame30.BackColor = System.Drawing.Color.Transparent;
            this.radFrame30.Checked = false;
            this.radFrame30.Location = new System.Drawing.Point(218, 238);
            this.radFrame30.Margin = new System.Windows.Forms.Padding(5);
            this.radFrame30.MaxWidth = 0;
            this.radFrame30.Name = "radFrame30";
            this.radFrame30.Size = new System.Drawing.Size(120, 20);
            this.radFrame30.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radFrame30.TabIndex = 56;
            this.radFrame30.TextStr = "30";
            this.radFrame30.TooltipText = "30";
            this.radFrame30.UseVisualStyleBackColor = false;
            this.radFrame30.CheckedChanged += new System.EventHandler(this.radFrame60_CheckedChanged);
            this.radFrame30.Click += new System.EventHandler(this.radFrame60_Click);
            // 
            // radFrame60
            // 
            this.radFrame60.BackColor = System.Drawing.Color.Transparent;
            this.radFrame60.Checked = false;
            this.radFrame60.Location = new System.Drawing.Point(38, 238);
            this.radFrame60.Margin = new System.Windows.Forms.Padding(5);
            this.radFrame60.MaxWidth = 0;
            this.radFrame60.Name = "radFrame60";
            this.radFrame60.Size = new System.Drawing.Size(120, 20);
            this.radFrame60.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radFrame60.TabIndex = 55;
            this.radFrame60.TextStr = "60";
            this.radFrame60.TooltipText = "60";
            this.radFrame60.UseVisualStyleBackColor = false;
            this.radFrame60.CheckedChanged += new System.EventHandler(this.radFrame60_CheckedChanged);
            this.radFrame60.Click += new System.EventHandler(this.radFrame60_Click);
            // 
            // lblMaxFramerate
            // 
            this.lblMaxFramerate.AutoSize = true;
            this.lblMaxFramerate.Location = new System.Drawing.Point(35, 205);
            this.lblMaxFramerate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMaxFramerate.Name = "lblMaxFramerate";
            this.lblMaxFramerate.Size = new System.Drawing.Size(111, 15);
            this.lblMaxFramerate.TabIndex = 54;
            this.lblMaxFramerate.Text = "Max Framerate";
            // 
            // radCompMode
            // 
            this.radCompMode.BackColor = System.Drawing.Color.Transparent;
            this.radCompMode.Checked = false;
            this.radCompMode.Location = new System.Drawing.Point(218, 162);
            this.radCompMode.Margin = new System.Windows.Forms.Padding(5);
            this.radCompMode.MaxWidth = 0;
            this.radCompMode.Name = "radCompMode";
            this.radCompMode.Size = new System.Drawing.Size(120, 20);
            this.radCompMode.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radCompMode.TabIndex = 53;
            this.radCompMode.TextStr = "Compatibility Mode";
            this.radCompMode.TooltipText = "Compatibility Mode";
            this.radCompMode.UseVisualStyleBackColor = false;
            this.radCompMode.CheckedChanged += new System.EventHandler(this.radQuickMode_CheckedChanged);
            this.radCompMode.Click += new System.EventHandler(this.radQuickMode_Click);
            this.radCompMode.MouseMove += new System.Windows.Forms.MouseEventHandler(this.radCompMode_MouseMove);
            // 
            // radQuickMode
            // 
            this.radQuickMode.BackColor = System.Drawing.Color.Transparent;
            this.radQuickMode.Checked = false;
            this.radQuickMode.Location = new System.Drawing.Point(38, 162);
            this.radQuickMode.Margin = new System.Windows.Forms.Padding(5);
            this.radQuickMode.MaxWidth = 0;
            this.radQuickMode.Name = "radQuickMode";
            this.radQuickMode.Size = new System.Drawing.Size(120, 20);
            this.radQuickMode.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radQuickMode.TabIndex = 52;
            this.radQuickMode.TextStr = "Quick Mode";
            this.radQuickMode.TooltipText = "Quick Mode";
            this.radQuickMode.UseVisualStyleBackColor = false;
            this.radQuickMode.CheckedChanged += new System.EventHandler(this.radQuickMode_CheckedChanged);
            this.radQuickMode.Click += new System.EventHandler(this.radQuickMode_Click);
            this.radQuickMode.MouseMove += new System.Windows.Forms.MouseEventHandler(this.radQuickMode_MouseMove);
            // 
            // lblDecodMode
            // 
            this.lblDecodMode.AutoSize = true;
            this.lblDecodMode.Location = new System.Drawing.Point(35, 125);
            this.lblDecodMode.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDecodMode.Name = "lblDecodMode";
            this.lblDecodMode.Size = new System.Drawing.Size(111, 15);
            this.lblDecodMode.TabIndex = 51;
            this.lblDecodMode.Text = "Decoding Mode";
            this.lblDecodMode.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblDecodMode_MouseMove);
            // 
            // picPaintVip
            // 
            this.picPaintVip.Location = new System.Drawing.Point(132, 52);
            this.picPaintVip.Margin = new System.Windows.Forms.Padding(2);
            this.picPaintVip.Name = "picPaintVip";
            this.picPaintVip.Size = new System.Drawing.Size(32, 15);
            this.picPaintVip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPaintVip.TabIndex = 50;
            this.picPaintVip.TabStop = false;
            // 
            // radStandard
            // 
            this.radStandard.BackColor = System.Drawing.Color.Transparent;
            this.radStandard.Checked = false;
            this.radStandard.Location = new System.Drawing.Point(218, 81);
            this.radStandard.Margin = new System.Windows.Forms.Padding(5);
            this.radStandard.MaxWidth = 0;
            this.radStandard.Name = "radStandard";
            this.radStandard.Size = new System.Drawing.Size(120, 20);
            this.radStandard.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radStandard.TabIndex = 49;
            this.radStandard.TextStr = "Standard";
            this.radStandard.TooltipText = "Standard";
            this.radStandard.UseVisualStyleBackColor = false;
            this.radStandard.CheckedChanged += new System.EventHandler(this.radBrightColor_CheckedChanged);
            this.radStandard.Click += new System.EventHandler(this.radBrightColor_Click);
            // 
            // radBrightColor
            // 
            this.radBrightColor.BackColor = System.Drawing.Color.Transparent;
            this.radBrightColor.Checked = false;
            this.radBrightColor.Location = new System.Drawing.Point(38, 81);
            this.radBrightColor.Margin = new System.Windows.Forms.Padding(5);
            this.radBrightColor.MaxWidth = 0;
            this.radBrightColor.Name = "radBrightColor";
            this.radBrightColor.Size = new System.Drawing.Size(120, 20);
            this.radBrightColor.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radBrightColor.TabIndex = 48;
            this.radBrightColor.TextStr = "BrightColor";
            this.radBrightColor.TooltipText = "BrightColor";
            this.radBrightColor.UseVisualStyleBackColor = false;
            this.radBrightColor.CheckedChanged += new System.EventHandler(this.radBrightColor_CheckedChanged);
            this.radBrightColor.Click += new System.EventHandler(this.radBrightColor_Click);
            // 
            // lblFrameColor
            // 
            this.lblFrameColor.AutoSize = true;
            this.lblFrameColor.Location = new System.Drawing.Point(35, 50);
            this.lblFrameColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblFrameColor.Name = "lblFrameColor";
            this.lblFrameColor.Size = new System.Drawing.Size(71, 15);
            this.lblFrameColor.TabIndex = 47;
            this.lblFrameColor.Text = "Painting";
            // 
            // lblDisplaySetting
            // 
            this.lblDisplaySetting.AutoSize = true;
            this.lblDisplaySetting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblDisplaySetting.Location = new System.Drawing.Point(20, 14);
            this.lblDisplaySetting.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDisplaySetting.Name = "lblDisplaySetting";
            this.lblDisplaySetting.Size = new System.Drawing.Size(127, 15);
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
            this.pnlPaint.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPaint.Location = new System.Drawing.Point(0, 0);
            this.pnlPaint.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPaint.Name = "pnlPaint";
            this.pnlPaint.Size = new System.Drawing.Size(429, 565);
            this.pnlPaint.TabIndex = 11;
            // 
            // radFluencyFirst
            // 
            this.radFluencyFirst.BackColor = System.Drawing.Color.Transparent;
            this.radFluencyFirst.Checked = false;
            this.radFluencyFirst.Location = new System.Drawing.Point(218, 481);
            this.radFluencyFirst.Margin = new System.Windows.Forms.Padding(5);
            this.radFluencyFirst.MaxWidth = 0;
            this.radFluencyFirst.Name = "radFluencyFirst";
            this.radFluencyFirst.Size = new System.Drawing.Size(132, 20);
            this.radFluencyFirst.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radFluencyFirst.TabIndex = 49;
            this.radFluencyFirst.TextStr = "FluencyFirst";
            this.radFluencyFirst.TooltipText = "FluencyFirst";
            this.radFluencyFirst.UseVisualStyleBackColor = false;
            this.radFluencyFirst.CheckedChanged += new System.EventHandler(this.radQualityFirst_CheckedChanged);
            this.radFluencyFirst.Click += new System.EventHandler(this.radQualityFirst_Click);
            // 
            // radQualityFirst
            // 
            this.radQualityFirst.BackColor = System.Drawing.Color.Transparent;
            this.radQualityFirst.Checked = false;
            this.radQualityFirst.Location = new System.Drawing.Point(38, 481);
            this.radQualityFirst.Margin = new System.Windows.Forms.Padding(5);
            this.radQualityFirst.MaxWidth = 0;
            this.radQualityFirst.Name = "radQualityFirst";
            this.radQualityFirst.Size = new System.Drawing.Size(138, 20);
            this.radQualityFirst.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radQualityFirst.TabIndex = 48;
            this.radQualityFirst.TextStr = "QualityFirst";
            this.radQualityFirst.TooltipText = "QualityFirst";
            this.radQualityFirst.UseVisualStyleBackColor = false;
            this.radQualityFirst.CheckedChanged += new System.EventHandler(this.radQualityFirst_CheckedChanged);
            this.radQualityFirst.Click += new System.EventHandler(this.radQualityFirst_Click);
            // 
            // lblDirectMode
            // 
            this.lblDirectMode.AutoSize = true;
            this.lblDirectMode.Location = new System.Drawing.Point(36, 442);
            this.lblDirectMode.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDirectMode.Name = "lblDirectMode";
            this.lblDirectMode.Size = new System.Drawing.Size(95, 15);
            this.lblDirectMode.TabIndex = 47;
            this.lblDirectMode.Text = "Direct Mode";
            // 
            // radGameQuality4
            // 
            this.radGameQuality4.BackColor = System.Drawing.Color.Transparent;
            this.radGameQuality4.Checked = false;
            this.radGameQuality4.Location = new System.Drawing.Point(329, 395);
            this.radGameQuality4.Margin = new System.Windows.Forms.Padding(5);
            this.radGameQuality4.MaxWidth = 0;
            this.radGameQuality4.Name = "radGameQuality4";
            this.radGameQuality4.Size = new System.Drawing.Size(80, 20);
            this.radGameQuality4.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radGameQuality4.TabIndex = 46;
            this.radGameQuality4.TextStr = "4";
            this.radGameQuality4.TooltipText = "4";
            this.radGameQuality4.UseVisualStyleBackColor = false;
            this.radGameQuality4.CheckedChanged += new System.EventHandler(this.radGameQuality1_CheckedChanged);
            this.radGameQuality4.Click += new System.EventHandler(this.radGameQuality1_Click);
            // 
            // radGameQuality3
            // 
            this.radGameQuality3.BackColor = System.Drawing.Color.Transparent;
            this.radGameQuality3.Checked = false;
            this.radGameQuality3.Location = new System.Drawing.Point(230, 395);
            this.radGameQuality3.Margin = new System.Windows.Forms.Padding(5);
            this.radGameQuality3.MaxWidth = 0;
            this.radGameQuality3.Name = "radGameQuality3";
            this.radGameQuality3.Size = new System.Drawing.Size(80, 20);
            this.radGameQuality3.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radGameQuality3.TabIndex = 45;
            this.radGameQuality3.TextStr = "3";
            this.radGameQuality3.TooltipText = "3";
            this.radGameQuality3.UseVisualStyleBackColor = false;
            this.radGameQuality3.CheckedChanged += new System.EventHandler(this.radGameQuality1_CheckedChanged);
            this.radGameQuality3.Click += new System.EventHandler(this.radGameQuality1_Click);
            // 
            // radGameQuality2
            // 
            this.radGameQuality2.BackColor = System.Drawing.Color.Transparent;
            this.radGameQuality2.Checked = false;
            this.radGameQuality2.Location = new System.Drawing.Point(132, 395);
            this.radGameQuality2.Margin = new System.Windows.Forms.Padding(5);
            this.radGameQuality2.MaxWidth = 0;
            this.radGameQuality2.Name = "radGameQuality2";
            this.radGameQuality2.Size = new System.Drawing.Size(80, 20);
            this.radGameQuality2.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radGameQuality2.TabIndex = 44;
            this.radGameQuality2.TextStr = "2";
            this.radGameQuality2.TooltipText = "2";
            this.radGameQuality2.UseVisualStyleBackColor = false;
            this.radGameQuality2.CheckedChanged += new System.EventHandler(this.radGameQuality1_CheckedChanged);
            this.radGameQuality2.Click += new System.EventHandler(this.radGameQuality1_Click);
            // 
            // radGameQuality1
            // 
            this.radGameQuality1.BackColor = System.Drawing.Color.Transparent;
            this.radGameQuality1.Checked = false;
            this.radGameQuality1.Location = new System.Drawing.Point(38, 395);
            this.radGameQuality1.Margin = new System.Windows.Forms.Padding(5);
            this.radGameQuality1.MaxWidth = 0;
            this.radGameQuality1.Name = "radGameQuality1";
            this.radGameQuality1.Size = new System.Drawing.Size(80, 20);
            this.radGameQuality1.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radGameQuality1.TabIndex = 43;
            this.radGameQuality1.TextStr = "1";
            this.radGameQuality1.TooltipText = "1";
            this.radGameQuality1.UseVisualStyleBackColor = false;
            this.radGameQuality1.CheckedChanged += new System.EventHandler(this.radGameQuality1_CheckedChanged);
            this.radGameQuality1.Click += new System.EventHandler(this.radGameQuality1_Click);
            // 
            // lblGameQuality
            // 
            this.lblGameQuality.AutoSize = true;
            this.lblGameQuality.Location = new System.Drawing.Point(35, 355);
            this.lblGameQuality.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblGameQuality.Name = "lblGameQuality";
            this.lblGameQuality.Size = new System.Drawing.Size(111, 15);
            this.lblGameQuality.TabIndex = 42;
            this.lblGameQuality.Text = "Games Quality";
            // 
            // radDistinct4
            // 
            this.radDistinct4.BackColor = System.Drawing.Color.Transparent;
            this.radDistinct4.Checked = false;
            this.radDistinct4.Location = new System.Drawing.Point(329, 311);
            this.radDistinct4.Margin = new System.Windows.Forms.Padding(5);
            this.radDistinct4.MaxWidth = 0;
            this.radDistinct4.Name = "radDistinct4";
            this.radDistinct4.Size = new System.Drawing.Size(80, 20);
            this.radDistinct4.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radDistinct4.TabIndex = 41;
            this.radDistinct4.TextStr = "Distinct4";
            this.radDistinct4.TooltipText = "Distinct4";
            this.radDistinct4.UseVisualStyleBackColor = false;
            this.radDistinct4.CheckedChanged += new System.EventHandler(this.radDistinct_CheckedChanged);
            this.radDistinct4.Click += new System.EventHandler(this.radDistinct_Click);
            // 
            // radDistinct3
            // 
            this.radDistinct3.BackColor = System.Drawing.Color.Transparent;
            this.radDistinct3.Checked = false;
            this.radDistinct3.Location = new System.Drawing.Point(230, 311);
            this.radDistinct3.Margin = new System.Windows.Forms.Padding(5);
            this.radDistinct3.MaxWidth = 0;
            this.radDistinct3.Name = "radDistinct3";
            this.radDistinct3.Size = new System.Drawing.Size(80, 20);
            this.radDistinct3.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radDistinct3.TabIndex = 40;
            this.radDistinct3.TextStr = "Distinct3";
            this.radDistinct3.TooltipText = "Distinct3";
            this.radDistinct3.UseVisualStyleBackColor = false;
            this.radDistinct3.CheckedChanged += new System.EventHandler(this.radDistinct_CheckedChanged);
            this.radDistinct3.Click += new System.EventHandler(this.radDistinct_Click);
            // 
            // radDistinct2
            // 
            this.radDistinct2.BackColor = System.Drawing.Color.Transparent;
            this.radDistinct2.Checked = false;
            this.radDistinct2.Location = new System.Drawing.Point(132, 311);
            this.radDistinct2.Margin = new System.Windows.Forms.Padding(5);
            this.radDistinct2.MaxWidth = 0;
            this.radDistinct2.Name = "radDistinct2";
            this.radDistinct2.Size = new System.Drawing.Size(80, 20);
            this.radDistinct2.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radDistinct2.TabIndex = 39;
            this.radDistinct2.TextStr = "Distinct2";
            this.radDistinct2.TooltipText = "Distinct2";
            this.radDistinct2.UseVisualStyleBackColor = false;
            this.radDistinct2.CheckedChanged += new System.EventHandler(this.radDistinct_CheckedChanged);
            this.radDistinct2.Click += new System.EventHandler(this.radDistinct_Click);
            // 
            // radDistinct
            // 
            this.radDistinct.BackColor = System.Drawing.Color.Transparent;
            this.radDistinct.Checked = false;
            this.radDistinct.Location = new System.Drawing.Point(38, 311);
            this.radDistinct.Margin = new System.Windows.Forms.Padding(5);
            this.radDistinct.MaxWidth = 0;
            this.radDistinct.Name = "radDistinct";
            this.radDistinct.Size = new System.Drawing.Size(80, 20);
            this.radDistinct.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radDistinct.TabIndex = 38;
            this.radDistinct.TextStr = "Distinct1";
            this.radDistinct.TooltipText = "Distinct1";
            this.radDistinct.UseVisualStyleBackColor = false;
            this.radDistinct.CheckedChanged += new System.EventHandler(this.radDistinct_CheckedChanged);
            this.radDistinct.Click += new System.EventHandler(this.radDistinct_Click);
            // 
            // lblDirectDistinct
            // 
            this.lblDirectDistinct.AutoSize = true;
            this.lblDirectDistinct.Location = new System.Drawing.Point(35, 276);
            this.lblDirectDistinct.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDirectDistinct.Name = "lblDirectDistinct";
            this.lblDirectDistinct.Size = new System.Drawing.Size(71, 15);
            this.lblDirectDistinct.TabIndex = 37;
            this.lblDirectDistinct.Text = "Distinct";
            // 
            // radDirect540
            // 
            this.radDirect540.BackColor = System.Drawing.Color.Transparent;
            this.radDirect540.Checked = false;
            this.radDirect540.Location = new System.Drawing.Point(38, 230);
            this.radDirect540.Margin = new System.Windows.Forms.Padding(5);
            this.radDirect540.MaxWidth = 0;
            this.radDirect540.Name = "radDirect540";
            this.radDirect540.Size = new System.Drawing.Size(80, 20);
            this.radDirect540.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radDirect540.TabIndex = 36;
            this.radDirect540.TextStr = "540P";
            this.radDirect540.TooltipText = "540P";
            this.radDirect540.UseVisualStyleBackColor = false;
            this.radDirect540.CheckedChanged += new System.EventHandler(this.radDirect540_CheckedChanged);
            this.radDirect540.Click += new System.EventHandler(this.radDirect540_Click);
            // 
            // radDirect720
            // 
            this.radDirect720.BackColor = System.Drawing.Color.Transparent;
            this.radDirect720.Checked = false;
            this.radDirect720.Location = new System.Drawing.Point(159, 230);
            this.radDirect720.Margin = new System.Windows.Forms.Padding(5);
            this.radDirect720.MaxWidth = 0;
            this.radDirect720.Name = "radDirect720";
            this.radDirect720.Size = new System.Drawing.Size(86, 20);
            this.radDirect720.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radDirect720.TabIndex = 35;
            this.radDirect720.TextStr = "720P";
            this.radDirect720.TooltipText = "720P";
            this.radDirect720.UseVisualStyleBackColor = false;
            this.radDirect720.CheckedChanged += new System.EventHandler(this.radDirect540_CheckedChanged);
            this.radDirect720.Click += new System.EventHandler(this.radDirect540_Click);
            // 
            // radDirect1080
            // 
            this.radDirect1080.BackColor = System.Drawing.Color.Transparent;
            this.radDirect1080.Checked = false;
            this.radDirect1080.Location = new System.Drawing.Point(276, 230);
            this.radDirect1080.Margin = new System.Windows.Forms.Padding(5);
            this.radDirect1080.MaxWidth = 0;
            this.radDirect1080.Name = "radDirect1080";
            this.radDirect1080.Size = new System.Drawing.Size(74, 20);
            this.radDirect1080.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.radDirect1080.TabIndex = 34;
            this.radDirect1080.TextStr = "1080P";
            this.radDirect1080.TooltipText = "1080P";
            this.radDirect1080.UseVisualStyleBackColor = false;
            this.radDirect1080.CheckedChanged += new System.EventHandler(this.radDirect540_CheckedChanged);
            this.radDirect1080.Click += new System.EventHandler(this.radDirect540_Click);
            // 
            // lblDirectResolution
            // 
            this.lblDirectResolution.AutoSize = true;
            this.lblDirectResolution.Location = new System.Drawing.Point(35, 192);
            this.lblDirectResolution.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDirectResolution.Name = "lblDirectResolution";
            this.lblDirectResolution.Size = new System.Drawing.Size(87, 15);
            this.lblDirectResolution.TabIndex = 33;
            this.lblDirectResolution.Text = "Resolution";
            // 
            // imgHelp
            // 
            this.imgHelp.ImageDown = null;
            this.imgHelp.ImageHover = null;
            this.imgHelp.ImageNormal = null;
            this.imgHelp.ImageSize = new System.Drawing.Size(48, 48);
            this.imgHelp.Location = new System.Drawing.Point(369, 524);
            this.imgHelp.Margin = new System.Windows.Forms.Padding(5);
            this.imgHelp.Name = "imgHelp";
            this.imgHelp.Size = new System.Drawing.Size(25, 25);
            this.imgHelp.TabIndex = 32;
            this.imgHelp.Click += new System.EventHandler(this.imgHelp_Click);
            // 
            // picResolutionVip
            // 
            this.picResolutionVip.Location = new System.Drawing.Point(336, 112);
            this.picResolutionVip.Margin = new System.Windows.Forms.Padding(2);
            this.picResolutionVip.Name = "picResolutionVip";
            this.picResolutionVip.Size = new System.Drawing.Size(32, 15);
            this.picResolutionVip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picResolutionVip.TabIndex = 31;
            this.picResolutionVip.TabStop = false;
            // 
            // rad720P
            // 
            this.rad720P.BackColor = System.Drawing.Color.Transparent;
            this.rad720P.Checked = false;
            this.rad720P.Location = new System.Drawing.Point(38, 111);
            this.rad720P.Margin = new System.Windows.Forms.Padding(5);
            this.rad720P.MaxWidth = 0;
            this.rad720P.Name = "rad720P";
            this.rad720P.Size = new System.Drawing.Size(80, 20);
            this.rad720P.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.rad720P.TabIndex = 30;
            this.rad720P.TextStr = "720P";
            this.rad720P.TooltipText = "720P";
            this.rad720P.UseVisualStyleBackColor = false;
            this.rad720P.CheckedChanged += new System.EventHandler(this.rad2K_CheckedChanged);
            this.rad720P.Click += new System.EventHandler(this.rad2K_Click);
            // 
            // rad1080P
            // 
            this.rad1080P.BackColor = System.Drawing.Color.Transparent;
            this.rad1080P.Checked = false;
            this.rad1080P.Location = new System.Drawing.Point(159, 111);
            this.rad1080P.Margin = new System.Windows.Forms.Padding(5);
            this.rad1080P.MaxWidth = 0;
            this.rad1080P.Name = "rad1080P";
            this.rad1080P.Size = new System.Drawing.Size(86, 20);
            this.rad1080P.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.rad1080P.TabIndex = 29;
            this.rad1080P.TextStr = "1080P";
            this.rad1080P.TooltipText = "1080P";
            this.rad1080P.UseVisualStyleBackColor = false;
            this.rad1080P.CheckedChanged += new System.EventHandler(this.rad2K_CheckedChanged);
            this.rad1080P.Click += new System.EventHandler(this.rad2K_Click);
            // 
            // rad2K
            // 
            this.rad2K.BackColor = System.Drawing.Color.Transparent;
            this.rad2K.Checked = false;
            this.rad2K.Location = new System.Drawing.Point(276, 111);
            this.rad2K.Margin = new System.Windows.Forms.Padding(5);
            this.rad2K.MaxWidth = 0;
            this.rad2K.Name = "rad2K";
            this.rad2K.Size = new System.Drawing.Size(52, 20);
            this.rad2K.Style = Zenvitor.ZenbeVex.Controls.CustomCheckBox.ImageStyle.Circle16;
            this.rad2K.TabIndex = 28;
            this.rad2K.TextStr = "2K";
            this.rad2K.TooltipText = "";
            this.rad2K.UseVisualStyleBackColor = false;
            this.rad2K.CheckedChanged += new System.EventHandler(this.rad2K_CheckedChanged);
            this.rad2K.Click += new System.EventHandler(this.rad2K_Click);
            // 
            // lblResolution
            // 
            this.lblResolution.AutoSize = true;
            this.lblResolution.Location = new System.Drawing.Point(35, 78);
            this.lblResolution.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new System.Drawing.Size(87, 15);
            this.lblResolution.TabIndex = 27;
            this.lblResolution.Text = "Resolution";
            // 
            // lblAppSetting
            // 
            this.lblAppSetting.AutoSize = true;
            this.lblAppSetting.Location = new System.Drawing.Point(35, 531);
            this.lblAppSetting.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAppSetting.Name = "lblAppSetting";
            this.lblAppSetting.Size = new System.Drawing.Size(327, 15);
            this.lblAppSetting.TabIndex = 15;
            this.lblAppSetting.Text = "Fabrikam App Setting Painting Quality";
            this.lblAppSetting.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblAppSetting_MouseMove);
            // 
            // lblAndroidPaint
            // 
            this.lblAndroidPaint.AutoSize = true;
            this.lblAndroidPaint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblAndroidPaint.Location = new System.Drawing.Point(35, 158);
            this.lblAndroidPaint.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAndroidPaint.Name = "lblAndroidPaint";
            this.lblAndroidPaint.Size = new System.Drawing.Size(199, 15);
            this.lblAndroidPaint.TabIndex = 14;
            this.lblAndroidPaint.Text = "Android Painting Quality";
            // 
            // lblAirPlay
            // 
            this.lblAirPlay.AutoSize = true;
            this.lblAirPlay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblAirPlay.Location = new System.Drawing.Point(35, 48);
            this.lblAirPlay.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAirPlay.Name = "lblAirPlay";
            this.lblAirPlay.Size = new System.Drawing.Size(199, 15);
            this.lblAirPlay.TabIndex = 10;
            this.lblAirPlay.Text = "AirPlay Painting Quality";
            // 
            // lblPaintQuality
            // 
            this.lblPaintQuality.AutoSize = true;
            this.lblPaintQuality.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblPaintQuality.Location = new System.Drawing.Point(20, 14);
            this.lblPaintQuality.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPaintQuality.Name = "lblPaintQuality";
            this.lblPaintQuality.Size = new System.Drawing.Size(199, 15);
            this.lblPaintQuality.TabIndex = 9;
            this.lblPaintQuality.Text = "Painting Quality Setting";
            // 
            // SettingSubPanelMobile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.Controls.Add(this.pnlMobile);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "SettingSubPanelMobile";
            this.Padding = new System.Windows.Forms.Padding(0, 105, 0, 0);
            this.Size = new System.Drawing.Size(450, 1112);
            this.Controls.SetChildIndex(this.pnlMobile, 0);
            this.pnlMobile.ResumeLayout(false);
            this.pnlFull.ResumeLayout(false);
            this.pnlFull.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEnterVIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.piclandVip)).EndInit();
            this.pnlRender.ResumeLayout(false);
            this.pnlRender.PerformLayout();
            this.pnlDisplay.ResumeLayout(false);
            this.pnlDisplay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPaintVip)).EndInit();
            this.pnlPaint.ResumeLayout(false);
            this.pnlPaint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picResolutionVip)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Owns the components created with it, including toolTip1, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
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
        /// <summary>
        /// Holds the live-mode, Enter-to-send and Android USB capture-mode groups.
        /// </summary>
        private Panel panel1;
        private CustomCheckBox chkDisEnable;
        private CustomCheckBox chkEnable;
        private Label lbllandscapeMode;
        /// <summary>
        /// Help icon next to the app-setting label; UpdateDirectCollectParam moves it together with
        /// that label.
        /// </summary>
        private ImageButton imgHelp;
        private PictureBox piclandVip;
        private CustomCheckBox chkEnterDisable;
        private CustomCheckBox chkEnterEnable;
        private PictureBox picEnterVIP;
        private Label lblEnterSetting;
        private Panel pnlFull;
        private LinkLabel lnkReset;
        private CustomCheckBox chkFullStretch;
        private CustomCheckBox chkFullScreen;
        private Label lblFullScreen;
        private ImageButton btnEnterEdit;
        private LinkLabel lnkSetPosition;

        private Label lblAndroidUSBMode;
        private CustomCheckBox radAppMode;
        /// <summary>
        /// Shares radAppMode's Click and CheckedChanged handlers, which treat this box as value 1.
        /// </summary>
        private CustomCheckBox radDirectMode;
        private CustomCheckBox radDirect540;
        private CustomCheckBox radDirect720;
        private CustomCheckBox radDirect1080;
        private Label lblDirectResolution;
        private Label lblDirectDistinct;
        private CustomCheckBox radDistinct4;
        private CustomCheckBox radDistinct3;
        private CustomCheckBox radDistinct2;
        /// <summary>
        /// First distinct level, mapped by GetDirectDistinct to 15 fps; it has no numeric suffix,
        /// unlike radDistinct2 to radDistinct4.
        /// </summary>
        private CustomCheckBox radDistinct;
        private Label lblGameQuality;
        private CustomCheckBox radGameQuality4;
        private CustomCheckBox radGameQuality3;
        private CustomCheckBox radGameQuality2;
        private CustomCheckBox radGameQuality1;
        private Label lblDirectMode;
        private CustomCheckBox radFluencyFirst;
        private CustomCheckBox radQualityFirst;
        private ImageButton directHelp;
    }
}
