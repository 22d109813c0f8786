/*
 * Binds the capture settings page to the shared AppSettings store in both directions: clicks and
 * selections write values into AppSettings, and AppSettings.PropertyChanged pushes outside changes
 * back into the controls. Groups of CustomCheckBox controls act as radio groups. They stay
 * exclusive through the Click handlers and through the settings round trip, in which storing a
 * value raises PropertyChanged and unchecks the siblings. Construction order matters:
 * InitializeComponent builds the controls, LoadVisualStyle applies fonts, images and the
 * registration lock, and only OnLoad outside the designer reads saved values and subscribes to
 * events. Quality and frame-rate changes made while the owning MirrorContentForm is mirroring ask
 * the user whether to disconnect.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.Utils.Record;
using System.IO;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// Settings page whose quality and frame-rate choices are enabled only while Account.IsActived
    /// is true; otherwise the page moves them to Standard and 30 frames per second.
    /// </summary>
    public class SettingSubPanelCapture1 : SettingSubPanel
    {
        /// <summary>
        /// Stored audio input values, evaluated once per process: two values on XP or older,
        /// otherwise the RecordEnv list. Combo box index i maps to element i here, so the displayed
        /// labels must be loaded in the same order.
        /// </summary>
        private static readonly string[] validAudioInputs = SystemOperation.IsXPorOlder() ? new[] { "None", "Microphone" } : RecordEnv.AudioInputs;
        private IContainer components;
        private Panel pnlCapture;
        private Label lblOutput;
        private TextBox txtOutputFolder;
        private CustomCheckBox chkPerformance;

        private LinkLabel lnkResetWarnings;
        private ComboBox cboVideoFormat;
        private Label lblVideoFormat;
        private Label lblAudioInput;
        private ComboBox cboAudioInput;

        private CustomCheckBox radJPG;
        private CustomCheckBox radPNG;
        private Label lblImageFormat;
        private CustomCheckBox radClipboard;
        private CustomCheckBox radComputer;
        private Label lblImageSaveMode;
        private CustomCheckBox radLow;
        private CustomCheckBox radStandard;
        private CustomCheckBox radHeigh;
        private Label lblQuality;
        private CustomCheckBox rad30;
        private CustomCheckBox rad60;
        private Label lblRecoreRate;
        private ImageButton btnOpenFolder;
        private ImageButton btnSelectFolder;
        private PictureBox picVideoVIP;
        private PictureBox picFrameVIP;

        public SettingSubPanelCapture1()
        {
            // The controls must exist before LoadVisualStyle sets their fonts and images.
            InitializeComponent();
            LoadVisualStyle();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer no settings are read and no events are hooked, so the page renders
            // without application state.
            if (!DesignMode)
            {
                LoadConfigs();
                // Subscribed after LoadConfigs, so values written during loading do not come back
                // through OnAppSettingsPropertyChanged.
                AppSettings.PropertyChanged += OnAppSettingsPropertyChanged;
                Account.RegisterStatusMightChanged += OnRegisterStatusMightChanged;
                // UpdateLayout positions badges and combo boxes from label sizes, so it runs on
                // every resize.
                SizeChanged += (a, d) =>
                {
                    UpdateLayout();
                };
            }
        }

        private void LoadConfigs()
        {
            // When FileDirectoryHelper.DriveOfPathExist rejects the saved folder, the default
            // directory is stored back into AppSettings before being shown.
            if (!FileDirectoryHelper.DriveOfPathExist(AppSettings.OutputDir))
            {
                AppSettings.OutputDir = FileDirectoryHelper.DefaultOutputDirectory;
            }
            txtOutputFolder.Text = AppSettings.OutputDir;
            chkPerformance.Checked = AppSettings.RecHardCode;
            // Setting Checked raises the CheckedChanged handlers, which for stored values either
            // write nothing or write back the same value. If a stored string matches none of the
            // literals, every box in that group stays unchecked.
            radPNG.Checked = AppSettings.OutputImageFileFormat == "PNG";
            radJPG.Checked = AppSettings.OutputImageFileFormat == "JPG";
            radComputer.Checked = AppSettings.OutputImageTo == "Computer";
            radClipboard.Checked = AppSettings.OutputImageTo == "Clipboard";
            radStandard.Checked = AppSettings.RecVideoQuality == "Standard";
            radHeigh.Checked = AppSettings.RecVideoQuality == "High";
            radLow.Checked = AppSettings.RecVideoQuality == "Low";
            rad30.Checked = AppSettings.RecHighFPS == 30;
            rad60.Checked = AppSettings.RecHighFPS == 60;
            rad30.Enabled = radLow.Enabled = radStandard.Enabled = radHeigh.Enabled = rad60.Enabled = Account.IsActived;
            // The combo boxes are filled last because their item texts depend on the current
            // language.
            LoadConfigsItemsWithLang();
        }

        /// <summary>
        /// Re-evaluates the lock when registration may have changed and, for accounts that are not
        /// activated, moves the selection to Standard and 30.
        /// </summary>
        private void OnRegisterStatusMightChanged(object sender, EventArgs e)
        {
            rad30.Enabled = radLow.Enabled = radStandard.Enabled = radHeigh.Enabled = rad60.Enabled = Account.IsActived;

            if (!Account.IsActived)
            {
                // The quality handler re-checks any box whose value equals the stored one, so a
                // stored High stays checked until radStandard's handler stores Standard and the
                // PropertyChanged round trip unchecks High. That round trip happens only when the
                // page sits on a MirrorContentForm that is not mirroring.
                rad60.Checked = radHeigh.Checked = radLow.Checked = false;
                rad30.Checked = radStandard.Checked = true;
            }
        }

        /// <summary>
        /// Copies a change made anywhere in AppSettings into the matching controls; each case label
        /// must equal the property name AppSettings raises. Assigning Checked here fires the
        /// CheckedChanged handlers, which either ignore the unchecked box or accept the value just
        /// stored.
        /// </summary>
        private void OnAppSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var pn = e.PropertyName;
            switch (pn)
            {
                case "OutputImageFileFormat":
                    {
                        radPNG.Checked = AppSettings.OutputImageFileFormat == "PNG";
                        radJPG.Checked = AppSettings.OutputImageFileFormat == "JPG";
                        break;
                    }
                case "OutputImageTo":
                    {
                        radComputer.Checked = AppSettings.OutputImageTo == "Computer";
                        radClipboard.Checked = AppSettings.OutputImageTo == "Clipboard";
                        break;
                    }
                case "OutputVideoFileFormat":
                    {
                        // GetIndex falls back to the first item for an unknown format; if that
                        // changes the selection, SelectedIndexChanged stores that first format.
                        cboVideoFormat.SelectedIndex = GetIndex(RecordEnv.VideoFileFormats, AppSettings.OutputVideoFileFormat);
                        break;
                    }
                case "RecHighFPS":
                    {
                        rad30.Checked = AppSettings.RecHighFPS == 30;
                        rad60.Checked = AppSettings.RecHighFPS == 60;
                        break;
                    }
                case "RecVideoQuality":
                    {
                        radStandard.Checked = AppSettings.RecVideoQuality == "Standard";
                        radHeigh.Checked = AppSettings.RecVideoQuality == "High";
                        radLow.Checked = AppSettings.RecVideoQuality == "Low";
                        break;
                    }
                case "RecAudioInput":
                    {
                        // Looked up in validAudioInputs, the same array that
                        // cboAudioInput_SelectedIndexChanged indexes.
                        cboAudioInput.SelectedIndex = GetIndex(validAudioInputs, AppSettings.RecAudioInput);
                        break;
                    }
                case "OutputDir":
                    {
                        txtOutputFolder.Text = AppSettings.OutputDir;
                        break;
                    }
                case "Language":
                    {
                        LoadConfigsItemsWithLang();
                        break;
                    }
                case "RecHardCode":
                    {
                        chkPerformance.Checked = AppSettings.RecHardCode;
                        break;
                    }
            }
        }

        /// <summary>
        /// Finds the position of item in items by ordinal string equality. An unknown value maps to
        /// 0 rather than -1, so a combo box keeps a selection; only an empty list yields -1.
        /// Example: with items {"A","B"}, "B" gives 1 and both "C" and null give 0.
        /// </summary>
        private int GetIndex(string[] items, string item)
        {
            for (int i = 0; i < items.Length; i++)
            {
                if (item == items[i])
                {
                    return i;
                }
            }
            if (items.Length == 0)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Applies fonts, button images and the registration lock before any saved value is read.
        /// </summary>
        private void LoadVisualStyle()
        {
            Font = Fonts.Font12;

            lblImageFormat.Font =
                lblImageSaveMode.Font =
                lblOutput.Font =
              lblQuality.Font =
              lblRecoreRate.Font =
              lblAudioInput.Font =
              lblVideoFormat.Font = Fonts.Font14;
            radHeigh.Enabled =
            radStandard.Enabled =
            radLow.Enabled = rad30.Enabled
                = rad60.Enabled = Account.IsActived;
            // 加载图片

            btnSelectFolder.SetImages(
                ResMgr.Table.BtnSelectFolderNormal,
                ResMgr.Table.BtnSelectFolderHover,
                ResMgr.Table.BtnSelectFolderDown);
            btnOpenFolder.SetImages(
                ResMgr.Table.BtnOpenFolderNormal,
                ResMgr.Table.BtnOpenFolderHover,
                ResMgr.Table.BtnOpenFolderDown);
            picFrameVIP.Image = picVideoVIP.Image = ResMgr.Table.VipTipImage;

            // At construction the page has no parent form, so FindForm returns null and the
            // CheckedChanged handlers store nothing in AppSettings.
            if (!Account.IsActived)
            {
                radStandard.Checked = rad30.Checked = true;
            }
        }

        /// <summary>
        /// Fills the video format and audio input combo boxes and saves whatever LoadItemsWithFix
        /// returns. Each call passes the stored value and a fallback: "MP4", "None" or the default
        /// recorder input.
        /// </summary>
        private void LoadConfigsItemsWithLang()
        {
            AppSettings.OutputVideoFileFormat = LoadItemsWithFix(ref cboVideoFormat,
                RecordEnv.VideoFileFormats,
                AppSettings.OutputVideoFileFormat,
                "MP4",
                null, true);

            // Display labels are translated through LangEx. Their order must follow the value list
            // passed with them, because a selection index goes straight into validAudioInputs.
            string[] validList;
            if (SystemOperation.IsXPorOlder())
            {
                validList = new[] {
                LangEx.Get("None"),
                LangEx.Get("Microphone")
            };

                // On XP or older, the two-element validAudioInputs pairs with the two labels
                // above.
                AppSettings.RecAudioInput = LoadItemsWithFix(ref cboAudioInput,
                validAudioInputs,
                AppSettings.RecAudioInput,
                "None",
                validList, true);
            }
            else
            {
                validList = new[] {
                LangEx.Get("None"),
                LangEx.Get("SystemSound"),
                LangEx.Get("Microphone"),
                LangEx.Get("SysSoundAndMicrophone")
            };

                // On newer systems validAudioInputs holds this same RecordEnv.AudioInputs array.
                AppSettings.RecAudioInput = LoadItemsWithFix(ref cboAudioInput,
                RecordEnv.AudioInputs,
                AppSettings.RecAudioInput,
                RecAudio.DefaultOptions.Input.ToString(),
                validList, true);
            }
        }

        /// <summary>
        /// Checks the clicked box and unchecks its sibling by comparing control names, so the pair
        /// behaves as a radio group. The other three Click handlers do the same for their groups.
        /// </summary>
        private void radPNG_Click(object sender, EventArgs e)
        {
            var rad = sender as CustomCheckBox;
            radPNG.Checked = rad.Name == radPNG.Name;
            radJPG.Checked = rad.Name == radJPG.Name;
        }

        private void radComputer_Click(object sender, EventArgs e)
        {
            var rad = sender as CustomCheckBox;
            radComputer.Checked = rad.Name == radComputer.Name;
            radClipboard.Checked = rad.Name == radClipboard.Name;
        }

        private void radHeigh_Click(object sender, EventArgs e)
        {
            var rad = sender as CustomCheckBox;
            radHeigh.Checked = rad.Name == radHeigh.Name;
            radStandard.Checked = rad.Name == radStandard.Name;
            radLow.Checked = rad.Name == radLow.Name;
        }

        private void rad60_Click(object sender, EventArgs e)
        {
            var rad = sender as CustomCheckBox;
            rad60.Checked = rad.Name == rad60.Name;
            rad30.Checked = rad.Name == rad30.Name;
        }

        /// <summary>
        /// Restores defaults by checking the default box in each group and leaves the siblings to
        /// the PropertyChanged round trip. The Standard and 30 defaults pass through the mirroring
        /// prompt like a user choice.
        /// </summary>
        private void lnkResetWarnings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            radPNG.Checked = true;
            radComputer.Checked = true;
            radStandard.Checked = true;
            rad30.Checked = true;
            chkPerformance.Checked = false;
            // These are fixed indexes: the first video format and the second audio entry, which on
            // XP or older is "Microphone".
            cboVideoFormat.SelectedIndex = (0);
            cboAudioInput.SelectedIndex = (1);
            MessageBoxForm.Show(this.FindForm(), LangEx.Get("WarningsReset"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Only the box that becomes checked writes, so one switch stores one value; any name other
        /// than radPNG's means JPG.
        /// </summary>
        private void radPNG_CheckedChanged(object sender, EventArgs e)
        {
            var rad = sender as CustomCheckBox;
            if (!rad.Checked) return;
            AppSettings.OutputImageFileFormat = rad.Name == radPNG.Name ? "PNG" : "JPG";
        }

        /// <summary>
        /// Follows the radPNG_CheckedChanged pattern for the screenshot destination.
        /// </summary>
        private void radComputer_CheckedChanged(object sender, EventArgs e)
        {
            var rad = sender as CustomCheckBox;
            if (!rad.Checked) return;
            AppSettings.OutputImageTo = rad.Name == radComputer.Name ? "Computer" : "Clipboard";
        }

        /// <summary>
        /// Shared by the three quality boxes. A box whose value equals the stored quality is forced
        /// to stay checked, so the stored choice is left only by storing another. Example: with
        /// "Low" stored and radStandard checked on a form that is not mirroring, state "Standard"
        /// differs, the box is checked, and RecVideoQuality becomes "Standard".
        /// </summary>
        private void radHeigh_CheckedChanged(object sender, EventArgs e)
        {
            var rad = sender as CustomCheckBox;
            var state = rad.Name == radHeigh.Name ? "High" :
                        rad.Name == radStandard.Name ? "Standard" : "Low";
            if (state == AppSettings.RecVideoQuality)
            {
                rad.Checked = true;
                return;
            }
            if (!rad.Checked) return;
            // Outside a MirrorContentForm the choice is not stored.
            if (!(FindForm() is MirrorContentForm frm))
            {
                return;
            }

            if (!frm.Mirroring)
            {
                AppSettings.RecVideoQuality = state;
                return;
            }
            // While mirroring, the choice goes to AirplayQuality and RecVideoQuality keeps its old
            // value. Answering Yes to the restart prompt disconnects the session.
            AppSettings.AirplayQuality = state;

            if (MessageBoxForm.Show(this.FindForm(), LangEx.Get("VideoNeedRestart"), "",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                frm?.DisConnect();
            }
        }

        /// <summary>
        /// Follows the same flow as radHeigh_CheckedChanged for 30 and 60, except that RecHighFPS
        /// is written whether or not mirroring; the mirroring branch adds only the restart prompt.
        /// </summary>
        private void rad60_CheckedChanged(object sender, EventArgs e)
        {
            var rad = sender as CustomCheckBox;
            var state = rad.Name == rad60.Name ? 60 : 30;
            if (state == AppSettings.RecHighFPS)
            {
                rad.Checked = true;
                return;
            }
            if (!rad.Checked) return;
            if (!(FindForm() is MirrorContentForm frm))
            {
                return;
            }
            if (!frm.Mirroring)
            {
                AppSettings.RecHighFPS = state;
                return;
            }
            AppSettings.RecHighFPS = state;
            if (MessageBoxForm.Show(this.FindForm(), LangEx.Get("RecNeedRestart"), "",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                frm?.DisConnect();
            }
        }

        /// <summary>
        /// The dialog starts at the current folder when it exists. A confirmed, non-empty choice
        /// updates the text box and AppSettings, whose PropertyChanged then sets the same text
        /// again.
        /// </summary>
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            var fd = new FolderBrowserDialog();
            fd.Description = LangEx.Get("SelectFolder");
            fd.ShowNewFolderButton = true;
            fd.RootFolder = Environment.SpecialFolder.Desktop;
            if (Directory.Exists(txtOutputFolder.Text))
            {
                fd.SelectedPath = txtOutputFolder.Text;
            }
            if (fd.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(fd.SelectedPath))
                {
                    txtOutputFolder.Text = fd.SelectedPath;
                    AppSettings.OutputDir = fd.SelectedPath;
                }
            }
        }

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            // An empty box opens nothing, and the path is passed without an existence check here.
            if (!string.IsNullOrEmpty(txtOutputFolder.Text))
            {
                FileDirectoryHelper.OpenDirectory(txtOutputFolder.Text, "");
            }
        }

        private void chkPerformance_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every change, including when LoadConfigs or the PropertyChanged handler sets
            // the box.
            AppSettings.RecHardCode = chkPerformance.Checked;
        }

        private void cboVideoFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            var index = cboVideoFormat.SelectedIndex;
            // The range check skips -1, which the combo box reports when nothing is selected or
            // GetIndex got an empty list.
            if (index >= 0 && index < RecordEnv.VideoFileFormats.Length)
            {
                AppSettings.OutputVideoFileFormat = RecordEnv.VideoFileFormats[index];
            }
        }

        private void cboAudioInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            var index = cboAudioInput.SelectedIndex;
            // Index i stores validAudioInputs[i], so the visible labels must follow that array's
            // order.
            if (index >= 0 && index < validAudioInputs.Length)
            {
                AppSettings.RecAudioInput = validAudioInputs[index];
            }
        }

        /// <summary>
        /// Moves each VIP badge to its label's right edge and lines both combo boxes up after the
        /// wider label plus a 12-unit gap scaled for horizontal DPI. Example: labels at Left 20
        /// with widths 132 and 117 put both boxes at 20 + 132 + the scaled gap. SuspendLayout and
        /// ResumeLayout batch the moves into one layout pass.
        /// </summary>
        private void UpdateLayout()
        {
            SuspendLayout();
            picVideoVIP.Left = lblQuality.Right;
            picFrameVIP.Left = lblRecoreRate.Right;
            cboAudioInput.Left = cboVideoFormat.Left = lblVideoFormat.Left + Math.Max(lblVideoFormat.Width, lblAudioInput.Width) + DpiHelper.GetScaledValue(12, ScaleXY.X);
            ResumeLayout();
        }

        /// <summary>
        /// The labels are translated before UpdateLayout because it measures their widths, and the
        /// auto-sized quality and frame-rate labels change width with their text.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            TitleText = LangEx.Get("CaptureSettings");
            lblImageFormat.Text = LangEx.Get("ScreenshotFormat");
            lblImageSaveMode.Text = LangEx.Get("ScreenshotSaveTo");
            radComputer.TextStr = LangEx.Get("LocalComputer");
            radClipboard.TextStr = LangEx.Get("Clipboard");
            lblQuality.Text = LangEx.Get("VideoQuality");
            radHeigh.TextStr = LangEx.Get("High");
            radStandard.TextStr = LangEx.Get("Standard");
            radLow.TextStr = LangEx.Get("Low");
            lblRecoreRate.Text = LangEx.Get("RecoreFrameRate");
            lblOutput.Text = LangEx.Get("OutputDir");
            chkPerformance.TextStr = LangEx.Get("UseHardCoding");
            lblVideoFormat.Text = LangEx.Get("VideoFormat");
            lblAudioInput.Text = LangEx.Get("AudioInput");
            lnkResetWarnings.Text = LangEx.Get("RecoverDefaultSet");
            UpdateLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                AppSettings.PropertyChanged -= OnAppSettingsPropertyChanged;
                Account.RegisterStatusMightChanged -= OnRegisterStatusMightChanged;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            pnlCapture = new System.Windows.Forms.Panel();
            picVideoVIP = new System.Windows.Forms.PictureBox();
            picFrameVIP = new System.Windows.Forms.PictureBox();
            btnOpenFolder = new ImageButton();
            btnSelectFolder = new ImageButton();
            rad30 = new CustomCheckBox();
            rad60 = new CustomCheckBox();
            lblRecoreRate = new System.Windows.Forms.Label();
            radLow = new CustomCheckBox();
            radStandard = new CustomCheckBox();
            radHeigh = new CustomCheckBox();
            lblQuality = new System.Windows.Forms.Label();
            radClipboard = new CustomCheckBox();
            radComputer = new CustomCheckBox();
            lblImageSaveMode = new System.Windows.Forms.Label();
            radJPG = new CustomCheckBox();
            radPNG = new CustomCheckBox();
            lblImageFormat = new System.Windows.Forms.Label();

            lblAudioInput = new System.Windows.Forms.Label();
            cboAudioInput = new System.Windows.Forms.ComboBox();

            cboVideoFormat = new System.Windows.Forms.ComboBox();
            lblVideoFormat = new System.Windows.Forms.Label();

            lnkResetWarnings = new System.Windows.Forms.LinkLabel();

            chkPerformance = new CustomCheckBox();

            txtOutputFolder = new System.Windows.Forms.TextBox();
            lblOutput = new System.Windows.Forms.Label();
            pnlCapture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picVideoVIP).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picFrameVIP).BeginInit();
            SuspendLayout();
            // 
            // pnlCapture
            // 
            pnlCapture.AutoScroll = true;
            pnlCapture.Controls.Add(picVideoVIP);
            pnlCapture.Controls.Add(picFrameVIP);
            pnlCapture.Controls.Add(btnOpenFolder);
            pnlCapture.Controls.Add(btnSelectFolder);
            pnlCapture.Controls.Add(rad30);
            pnlCapture.Controls.Add(rad60);
            pnlCapture.Controls.Add(lblRecoreRate);
            pnlCapture.Controls.Add(radLow);
            pnlCapture.Controls.Add(radStandard);
            pnlCapture.Controls.Add(radHeigh);
            pnlCapture.Controls.Add(lblQuality);
            pnlCapture.Controls.Add(radClipboard);
            pnlCapture.Controls.Add(radComputer);
            pnlCapture.Controls.Add(lblImageSaveMode);
            pnlCapture.Controls.Add(radJPG);
            pnlCapture.Controls.Add(radPNG);
            pnlCapture.Controls.Add(lblImageFormat);

            pnlCapture.Controls.Add(lblAudioInput);
            pnlCapture.Controls.Add(cboAudioInput);
            pnlCapture.Controls.Add(cboVideoFormat);
            pnlCapture.Controls.Add(lblVideoFormat);

            pnlCapture.Controls.Add(lnkResetWarnings);

            pnlCapture.Controls.Add(chkPerformance);

            pnlCapture.Controls.Add(txtOutputFolder);
            pnlCapture.Controls.Add(lblOutput);
            pnlCapture.Dock = DockStyle.Fill;
            pnlCapture.Location = new Point(0, 105);
            pnlCapture.Margin = new Padding(2);
            pnlCapture.Name = "pnlCapture";
            pnlCapture.Size = new Size(450, 677);
            pnlCapture.TabIndex = 8;
            // 
            // picVideoVIP
            // 
            picVideoVIP.Location = new Point(139, 178);
            picVideoVIP.Margin = new Padding(2);
            picVideoVIP.Name = "picVideoVIP";
            picVideoVIP.Size = new Size(32, 15);
            picVideoVIP.SizeMode = PictureBoxSizeMode.Zoom;
            picVideoVIP.TabIndex = 85;
            picVideoVIP.TabStop = false;
            // 
            // picFrameVIP
            // 
            picFrameVIP.Location = new Point(174, 264);
            picFrameVIP.Margin = new Padding(2);
            picFrameVIP.Name = "picFrameVIP";
            picFrameVIP.Size = new Size(32, 15);
            picFrameVIP.SizeMode = PictureBoxSizeMode.Zoom;
            picFrameVIP.TabIndex = 84;
            picFrameVIP.TabStop = false;
            // 
            // btnOpenFolder
            // 
            btnOpenFolder.ImageDown = null;
            btnOpenFolder.ImageHover = null;
            btnOpenFolder.ImageNormal = null;
            btnOpenFolder.ImageSize = new Size(30, 30);
            btnOpenFolder.Location = new Point(381, 382);
            btnOpenFolder.Margin = new Padding(5);
            btnOpenFolder.Name = "btnOpenFolder";
            btnOpenFolder.Size = new Size(30, 30);
            btnOpenFolder.TabIndex = 83;
            btnOpenFolder.Click += btnOpenFolder_Click;
            // 
            // btnSelectFolder
            // 
            btnSelectFolder.ImageDown = null;
            btnSelectFolder.ImageHover = null;
            btnSelectFolder.ImageNormal = null;
            btnSelectFolder.ImageSize = new Size(30, 30);
            btnSelectFolder.Location = new Point(341, 382);
            btnSelectFolder.Margin = new Padding(5);
            btnSelectFolder.Name = "btnSelectFolder";
            btnSelectFolder.Size = new Size(30, 30);
            btnSelectFolder.TabIndex = 82;
            btnSelectFolder.Click += btnSelectFolder_Click;
            // 
            // rad30
            // 
            rad30.BackColor = Color.Transparent;
            rad30.Checked = false;
            rad30.Location = new Point(135, 296);
            rad30.Margin = new Padding(5);
            rad30.MaxWidth = 0;
            rad30.Name = "rad30";
            rad30.Size = new Size(80, 20);
            rad30.Style = CustomCheckBox.ImageStyle.Circle16;
            rad30.TabIndex = 81;
            rad30.TextStr = "30";
            rad30.TooltipText = "30";
            rad30.UseVisualStyleBackColor = false;
            rad30.CheckedChanged += rad60_CheckedChanged;
            rad30.Click += rad60_Click;
            // 
            // rad60
            // 
            rad60.BackColor = Color.Transparent;
            rad60.Checked = false;
            rad60.Location = new Point(38, 296);
            rad60.Margin = new Padding(5);
            rad60.MaxWidth = 0;
            rad60.Name = "rad60";
            rad60.Size = new Size(80, 20);
            rad60.Style = CustomCheckBox.ImageStyle.Circle16;
            rad60.TabIndex = 80;
            rad60.TextStr = "60";
            rad60.TooltipText = "60";
            rad60.UseVisualStyleBackColor = false;
            rad60.CheckedChanged += rad60_CheckedChanged;
            rad60.Click += rad60_Click;
            // 
            // lblRecoreRate
            // 
            lblRecoreRate.AutoSize = true;
            lblRecoreRate.ForeColor = Color.FromArgb(153, 153, 153);
            lblRecoreRate.Location = new Point(18, 260);
            lblRecoreRate.Margin = new Padding(2, 0, 2, 0);
            lblRecoreRate.Name = "lblRecoreRate";
            lblRecoreRate.Size = new Size(151, 15);
            lblRecoreRate.TabIndex = 79;
            lblRecoreRate.Text = "Recover Frame Rate";
            // 
            // radLow
            // 
            radLow.BackColor = Color.Transparent;
            radLow.Checked = false;
            radLow.Location = new Point(256, 210);
            radLow.Margin = new Padding(5);
            radLow.MaxWidth = 0;
            radLow.Name = "radLow";
            radLow.Size = new Size(150, 20);
            radLow.Style = CustomCheckBox.ImageStyle.Circle16;
            radLow.TabIndex = 78;
            radLow.TextStr = "Low";
            radLow.TooltipText = "Low";
            radLow.UseVisualStyleBackColor = false;
            radLow.CheckedChanged += radHeigh_CheckedChanged;
            radLow.Click += radHeigh_Click;
            // 
            // radStandard
            // 
            radStandard.BackColor = Color.Transparent;
            radStandard.Checked = false;
            radStandard.Location = new Point(135, 210);
            radStandard.Margin = new Padding(5);
            radStandard.MaxWidth = 0;
            radStandard.Name = "radStandard";
            radStandard.Size = new Size(108, 20);
            radStandard.Style = CustomCheckBox.ImageStyle.Circle16;
            radStandard.TabIndex = 77;
            radStandard.TextStr = "Standard";
            radStandard.TooltipText = "Standard";
            radStandard.UseVisualStyleBackColor = false;
            radStandard.CheckedChanged += radHeigh_CheckedChanged;
            radStandard.Click += radHeigh_Click;
            // 
            // radHeigh
            // 
            radHeigh.BackColor = Color.Transparent;
            radHeigh.Checked = false;
            radHeigh.Location = new Point(38, 210);
            radHeigh.Margin = new Padding(5);
            radHeigh.MaxWidth = 0;
            radHeigh.Name = "radHeigh";
            radHeigh.Size = new Size(80, 20);
            radHeigh.Style = CustomCheckBox.ImageStyle.Circle16;
            radHeigh.TabIndex = 76;
            radHeigh.TextStr = "High";
            radHeigh.TooltipText = "High";
            radHeigh.UseVisualStyleBackColor = false;
            radHeigh.CheckedChanged += radHeigh_CheckedChanged;
            radHeigh.Click += radHeigh_Click;
            // 
            // lblQuality
            // 
            lblQuality.AutoSize = true;
            lblQuality.ForeColor = Color.FromArgb(153, 153, 153);
            lblQuality.Location = new Point(18, 174);
            lblQuality.Margin = new Padding(2, 0, 2, 0);
            lblQuality.Name = "lblQuality";
            lblQuality.Size = new Size(119, 15);
            lblQuality.TabIndex = 75;
            lblQuality.Text = "Video Quality ";
            // 
            // radClipboard
            // 
            radClipboard.BackColor = Color.Transparent;
            radClipboard.Checked = false;
            radClipboard.Location = new Point(193, 128);
            radClipboard.Margin = new Padding(5);
            radClipboard.MaxWidth = 0;
            radClipboard.Name = "radClipboard";
            radClipboard.Size = new Size(150, 20);
            radClipboard.Style = CustomCheckBox.ImageStyle.Circle16;
            radClipboard.TabIndex = 74;
            radClipboard.TextStr = "Clipboard";
            radClipboard.TooltipText = "Clipboard";
            radClipboard.UseVisualStyleBackColor = false;
            radClipboard.CheckedChanged += radComputer_CheckedChanged;
            radClipboard.Click += radComputer_Click;
            // 
            // radComputer
            // 
            radComputer.BackColor = Color.Transparent;
            radComputer.Checked = false;
            radComputer.Location = new Point(38, 128);
            radComputer.Margin = new Padding(5);
            radComputer.MaxWidth = 0;
            radComputer.Name = "radComputer";
            radComputer.Size = new Size(150, 20);
            radComputer.Style = CustomCheckBox.ImageStyle.Circle16;
            radComputer.TabIndex = 73;
            radComputer.TextStr = "Local Computer";
            radComputer.TooltipText = "Local Computer";
            radComputer.UseVisualStyleBackColor = false;
            radComputer.CheckedChanged += radComputer_CheckedChanged;
            radComputer.Click += radComputer_Click;
            // 
            // lblImageSaveMode
            // 
            lblImageSaveMode.AutoSize = true;
            lblImageSaveMode.ForeColor = Color.FromArgb(153, 153, 153);
            lblImageSaveMode.Location = new Point(20, 92);
            lblImageSaveMode.Margin = new Padding(2, 0, 2, 0);
            lblImageSaveMode.Name = "lblImageSaveMode";
            lblImageSaveMode.Size = new Size(167, 15);
            lblImageSaveMode.TabIndex = 72;
            lblImageSaveMode.Text = "Screen Shot SaveMode";
            // 
            // radJPG
            // 
            radJPG.BackColor = Color.Transparent;
            radJPG.Checked = false;
            radJPG.Location = new Point(139, 49);
            radJPG.Margin = new Padding(5);
            radJPG.MaxWidth = 0;
            radJPG.Name = "radJPG";
            radJPG.Size = new Size(80, 20);
            radJPG.Style = CustomCheckBox.ImageStyle.Circle16;
            radJPG.TabIndex = 71;
            radJPG.TextStr = "JPG";
            radJPG.TooltipText = "JPG";
            radJPG.UseVisualStyleBackColor = false;
            radJPG.CheckedChanged += radPNG_CheckedChanged;
            radJPG.Click += radPNG_Click;
            // 
            // radPNG
            // 
            radPNG.BackColor = Color.Transparent;
            radPNG.Checked = false;
            radPNG.Location = new Point(38, 49);
            radPNG.Margin = new Padding(5);
            radPNG.MaxWidth = 0;
            radPNG.Name = "radPNG";
            radPNG.Size = new Size(80, 20);
            radPNG.Style = CustomCheckBox.ImageStyle.Circle16;
            radPNG.TabIndex = 70;
            radPNG.TextStr = "PNG";
            radPNG.TooltipText = "PNG";
            radPNG.UseVisualStyleBackColor = false;
            radPNG.CheckedChanged += radPNG_CheckedChanged;
            radPNG.Click += radPNG_Click;
            // 
            // lblImageFormat
            // 
            lblImageFormat.AutoSize = true;
            lblImageFormat.ForeColor = Color.FromArgb(153, 153, 153);
            lblImageFormat.Location = new Point(20, 15);
            lblImageFormat.Margin = new Padding(2, 0, 2, 0);
            lblImageFormat.Name = "lblImageFormat";
            lblImageFormat.Size = new Size(151, 15);
            lblImageFormat.TabIndex = 69;
            lblImageFormat.Text = "Screen Shot Format";
            // 
            // lblAudioInput
            // 
            lblAudioInput.ForeColor = Color.FromArgb(153, 153, 153);
            lblAudioInput.Location = new Point(20, 544);
            lblAudioInput.Margin = new Padding(4, 0, 4, 0);
            lblAudioInput.Name = "lblAudioInput";
            lblAudioInput.Size = new Size(117, 30);
            lblAudioInput.TabIndex = 68;
            lblAudioInput.Text = "Audio input:";
            lblAudioInput.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cboAudioInput
            // 
            cboAudioInput.DropDownStyle = ComboBoxStyle.DropDownList;
            cboAudioInput.ForeColor = Color.FromArgb(68, 68, 68);
            cboAudioInput.FormattingEnabled = true;
            cboAudioInput.Location = new Point(160, 548);
            cboAudioInput.Margin = new Padding(4);
            cboAudioInput.Name = "cboAudioInput";
            cboAudioInput.Size = new Size(210, 23);
            cboAudioInput.TabIndex = 67;
            cboAudioInput.SelectedIndexChanged += cboAudioInput_SelectedIndexChanged;
            // 
            // cboVideoFormat
            // 
            cboVideoFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            cboVideoFormat.ForeColor = Color.FromArgb(68, 68, 68);
            cboVideoFormat.FormattingEnabled = true;
            cboVideoFormat.Location = new Point(160, 490);
            cboVideoFormat.Margin = new Padding(4);
            cboVideoFormat.Name = "cboVideoFormat";
            cboVideoFormat.Size = new Size(210, 23);
            cboVideoFormat.TabIndex = 66;
            cboVideoFormat.SelectedIndexChanged += cboVideoFormat_SelectedIndexChanged;
            // 
            // lblVideoFormat
            // 
            lblVideoFormat.ForeColor = Color.FromArgb(153, 153, 153);
            lblVideoFormat.Location = new Point(20, 486);
            lblVideoFormat.Margin = new Padding(4, 0, 4, 0);
            lblVideoFormat.Name = "lblVideoFormat";
            lblVideoFormat.Size = new Size(132, 30);
            lblVideoFormat.TabIndex = 65;
            lblVideoFormat.Text = "Video format:";
            lblVideoFormat.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lnkResetWarnings
            // 
            lnkResetWarnings.ActiveLinkColor = Color.Black;
            lnkResetWarnings.AutoSize = true;
            lnkResetWarnings.DisabledLinkColor = Color.FromArgb(153, 153, 153);
            lnkResetWarnings.LinkColor = Color.FromArgb(153, 153, 153);
            lnkResetWarnings.Location = new Point(20, 600);
            lnkResetWarnings.Margin = new Padding(4, 0, 4, 0);
            lnkResetWarnings.MaximumSize = new Size(312, 0);
            lnkResetWarnings.Name = "lnkResetWarnings";
            lnkResetWarnings.Size = new Size(175, 15);
            lnkResetWarnings.TabIndex = 64;
            lnkResetWarnings.TabStop = true;
            lnkResetWarnings.Text = "Reset dialog warnings";
            lnkResetWarnings.VisitedLinkColor = Color.FromArgb(153, 153, 153);
            lnkResetWarnings.LinkClicked += lnkResetWarnings_LinkClicked;
            // 
            // chkPerformance
            // 
            chkPerformance.BackColor = Color.Transparent;
            chkPerformance.Checked = false;
            chkPerformance.Location = new Point(38, 427);
            chkPerformance.Margin = new Padding(5);
            chkPerformance.MaxWidth = 0;
            chkPerformance.Name = "chkPerformance";
            chkPerformance.Size = new Size(350, 30);
            chkPerformance.TabIndex = 47;
            chkPerformance.TextStr = "Improved performance using hard coding ";
            chkPerformance.TooltipText = "Improved performance using hard coding ";
            chkPerformance.UseVisualStyleBackColor = false;
            chkPerformance.CheckedChanged += chkPerformance_CheckedChanged;
            // 
            // txtOutputFolder
            // 
            txtOutputFolder.Location = new Point(38, 385);
            txtOutputFolder.Margin = new Padding(2);
            txtOutputFolder.Name = "txtOutputFolder";
            txtOutputFolder.Size = new Size(296, 25);
            txtOutputFolder.TabIndex = 46;
            // 
            // lblOutput
            // 
            lblOutput.AutoSize = true;
            lblOutput.ForeColor = Color.FromArgb(153, 153, 153);
            lblOutput.Location = new Point(20, 351);
            lblOutput.Margin = new Padding(2, 0, 2, 0);
            lblOutput.Name = "lblOutput";
            lblOutput.Size = new Size(135, 15);
            lblOutput.TabIndex = 45;
            lblOutput.Text = "Output Directory";
            // 
            // SettingSubPanelCapture1
            // 
            AutoScaleDimensions = new SizeF(120F, 120F);
            Controls.Add(pnlCapture);
            Margin = new Padding(2);
            Name = "SettingSubPanelCapture1";
            Padding = new Padding(0, 105, 0, 0);
            Size = new Size(450, 782);
            Controls.SetChildIndex(pnlCapture, 0);
            pnlCapture.ResumeLayout(false);
            pnlCapture.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picVideoVIP).EndInit();
            ((System.ComponentModel.ISupportInitialize)picFrameVIP).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
