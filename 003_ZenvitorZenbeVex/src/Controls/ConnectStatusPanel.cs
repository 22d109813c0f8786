/*
 * Shows a device connection screen with a title, a picture area where a line and dot run from a
 * phone image to a computer image, a progress bar and a rotating tip, and, once it has failed,
 * retry and cancel buttons and a help link. Progress comes from the static
 * MirrorControl.DeviceControlProgressChanged event, which callers hook and unhook with
 * RegisterControlProgressHandler and UnRegisterControlProgressHandler. Setting Progress or Failed
 * goes through OnProgressChanged or OnFailedChanged. These push the value to the child bar, switch
 * which controls are visible, refresh the localized text, re-center the layout and repaint. OnLoad
 * runs both once, so the first display matches the starting values.
 */
using Zenvitor.ZenbeVex.Mirror;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public class ConnectStatusPanel : ContentPanel
    {
        #region Fields

        private string errorMessage = "";
        private bool failed;
        /// <summary>
        /// Static pens shared by all instances, used for the connecting line: a gray full track and
        /// a blue filled part, their width scaled by vertical DPI.
        /// </summary>
        private static readonly Pen progressBackPen = new Pen(Color.FromArgb(238, 238, 238), DpiHelper.GetScaledValue(1f, ScaleXY.Y));
        private static readonly Pen progressForePen = new Pen(Color.FromArgb(34, 170, 254), DpiHelper.GetScaledValue(1f, ScaleXY.Y));
        private int progress;

        #endregion Fields

        #region Properties

        public bool Failed
        {
            get { return failed; }
            set
            {
                // Only a real change runs OnFailedChanged, so setting the same value again causes
                // no relayout or repaint.
                if (failed != value)
                {
                    failed = value;
                    OnFailedChanged();
                }
            }
        }

        public int Progress
        {
            get { return progress; }
            set
            {
                // Clamps to 0–100, so 130 becomes 100 and -5 becomes 0, which keeps the line and
                // dot between the phone and computer images.
                int progress = value < 0 ? 0 : (value > 100 ? 100 : value);
                if (progress != this.progress)
                {
                    this.progress = progress;
                    OnProgressChanged();
                }
            }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set
            {
                errorMessage = value;
                // A null message shows as empty text; this setter does not change the label's
                // visibility.
                lblErrMsg.Text = String.IsNullOrEmpty(errorMessage) ? "" : errorMessage;
            }
        }

        #endregion Properties

        public void RegisterControlProgressHandler()
        {
            // The event is static, so until the handler is removed it keeps this panel reachable;
            // pair each register with an unregister.
            Zenvitor.ZenbeVex.Mirror.MirrorControl.DeviceControlProgressChanged += new MirrorControl.DeviceControlProgressChangedEventHandler(DeviceControlProgressChanged);
        }

        public void UnRegisterControlProgressHandler()
        {
            // Removing a new delegate instance works because delegates compare equal by target and
            // method.
            Zenvitor.ZenbeVex.Mirror.MirrorControl.DeviceControlProgressChanged -= new MirrorControl.DeviceControlProgressChangedEventHandler(DeviceControlProgressChanged);
        }

        public override void UpdateLanguage()
        {
            OnLanguageChanged();
        }

        #region Methods

        public ConnectStatusPanel()
        {
            this.InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            this.lblErrMsg.Visible = false;
            // A MaximumSize height of 0 means no height limit, so auto-sized labels wrap at these
            // widths: the title at the panel width minus 48 scaled pixels, tips and errors at 260
            // scaled pixels.
            this.lblTitle.MaximumSize = new Size(this.Width - DpiHelper.GetScaledValue(48, ScaleXY.X), 0);
            this.lblTips.MaximumSize = this.lblErrMsg.MaximumSize = new Size(DpiHelper.GetScaledValue(260, ScaleXY.X), 0);
            LoadVisaulStyles();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // On each resize the title and error labels are re-capped to the new width and
            // everything is re-centered.
            this.SizeChanged += (a, b) =>
                {
                    this.lblErrMsg.MaximumSize = this.lblTitle.MaximumSize = new Size(this.Width - DpiHelper.GetScaledValue(48, ScaleXY.X), 0);
                    UpdateLayout();
                };
            // Localized text loads only at run time; in the designer the labels keep their
            // designer text.
            if (!DesignMode)
            {
                OnLanguageChanged();
            }

            // The setters react only to changes, so these calls apply the current values once to
            // the child bar, visibility and layout.
            OnProgressChanged();
            OnFailedChanged();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible)
            {
                // A new tip is chosen each time the panel becomes visible.
                UpdateTipsText();
            }
        }

        private void DeviceControlProgressChanged(double progress, string deviceID)
        {
            // Progress is a fraction for any device; it is applied only when the panel sits on a
            // MirrorContentForm whose current device ID matches. For example, 0.42 becomes 42.
            MirrorContentForm f = this.FindForm() as MirrorContentForm;

            if (f != null && f.CurControlDevice != null && f.CurControlDevice.ID == deviceID)
            {
                this.Progress = (int)(progress * 100);
            }
        }

        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {
            // In the failed state the picture box shows only the disconnected image, stretched to
            // fill it.
            if (this.Failed)
            {
                e.Graphics.DrawImage(ResMgr.Table.USBUnConnected, this.pictureBox.ClientRectangle);
                return;
            }

            Size phoneSize = DpiHelper.GetScaledSize(36, 66);
            Size pcSize = DpiHelper.GetScaledSize(135, 77);
            // The line starts 2 scaled pixels inside the phone image and ends 15 inside the
            // computer image, so both images overlap its ends.
            int left = phoneSize.Width - DpiHelper.GetScaledValue(2, ScaleXY.X);

            int right = this.pictureBox.ClientSize.Width - 1 - pcSize.Width + DpiHelper.GetScaledValue(15, ScaleXY.X);
            int y = this.pictureBox.ClientSize.Height / 2;

            e.Graphics.DrawLine(ConnectStatusPanel.progressBackPen, left, y, right, y);
            // At unscaled sizes with a 261-pixel-wide box, left is 34 and right is 261-1-135+15 =
            // 140, so 50% gives x = 34 + 106*50/100 = 87.
            int x = left + (right - left) * this.Progress / 100;

            e.Graphics.DrawLine(ConnectStatusPanel.progressForePen, left, y, x, y);

            Size dotSize = DpiHelper.GetScaledSize(20, 20);
            // The dot is centered on the end of the blue line and drawn before the two images, so
            // they cover it at 0% and 100%.
            int pleft = x - dotSize.Width / 2;
            e.Graphics.DrawImage(ResMgr.Table.ConnectingFlashDot, pleft, y - dotSize.Height / 2, dotSize.Width, dotSize.Height);

            e.Graphics.DrawImage(ResMgr.Table.ConnectingPhone, 0, (this.pictureBox.ClientSize.Height - phoneSize.Height) / 2, phoneSize.Width, phoneSize.Height);

            e.Graphics.DrawImage(ResMgr.Table.ConnectingComputer, this.pictureBox.ClientSize.Width - 1 - pcSize.Width, (this.pictureBox.ClientSize.Height - pcSize.Height) / 2, pcSize.Width, pcSize.Height);
        }

        private void btnRetry_RegionClick(object sender, EventArgs e)
        {
            if (this.OwnerContentForm != null)
            {
                // Retry is handled by the owning content form; nothing happens if the panel has no
                // owner.
                this.OwnerContentForm.RetryStartDeviceControl();
            }
        }

        private void btnCancel_RegionClick(object sender, EventArgs e)
        {
            if (this.OwnerContentForm != null)
            {
                // Cancel switches the owning form back to its connect-control panel.
                this.OwnerContentForm.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, -1, -1);
            }
        }

        private void lnkHelpCenter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FileManager.OpenUrl(Urls.FAQ);
        }

        private void lnkForum_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FileManager.OpenUrl(Urls.Forum);
        }

        private void lnkSolutions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FileManager.OpenUrl(Urls.FAQAndroidConnectFailed);
        }

        #region Things To Update

        private void OnFailedChanged()
        {
            // The failed view swaps the bar and tips for retry, cancel and the help link. Only the
            // non-failed branch hides the error label.
            if (this.Failed)
            {
                this.btnRetry.Visible = this.btnCancel.Visible = this.lnkSolutions.Visible = true;
                this.progressBar.Visible = this.lblTips.Visible = false;
            }
            else
            {
                this.btnRetry.Visible = this.btnCancel.Visible = this.lnkSolutions.Visible = false;
                this.progressBar.Visible = this.lblTips.Visible = true;
                this.lblErrMsg.Visible = false;
            }

            // The text is set before layout because the title is auto-sized and centered by its
            // width.
            UpdateStatusText();
            UpdateLayout();
            this.pictureBox.Invalidate();
            this.Invalidate();
        }

        private void OnProgressChanged()
        {
            // The child bar clamps and repaints itself; the picture box is invalidated so the line
            // and dot move.
            this.progressBar.Progress = this.Progress;
            this.pictureBox.Invalidate();
        }

        #endregion Things To Update

        private void LoadVisaulStyles()
        {
            this.lblTitle.Font = Fonts.Font16;
            this.lnkSolutions.Font = Fonts.Font14;
            this.lblErrMsg.Font = Fonts.Font12;
            this.lblTips.Font = Fonts.Font12;
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();

            // Controls stack down from the title with scaled gaps and are centered horizontally,
            // so a wrapped, taller title pushes everything lower.
            this.lblTitle.Left = (this.ClientSize.Width - this.lblTitle.Width) / 2;

            this.pictureBox.Top = this.lblTitle.Bottom + DpiHelper.GetScaledValue(46, ScaleXY.Y);
            this.pictureBox.Left = (this.ClientSize.Width - this.pictureBox.Width) / 2;

            this.progressBar.Top = this.pictureBox.Bottom + DpiHelper.GetScaledValue(38, ScaleXY.Y);
            this.progressBar.Left = (this.ClientSize.Width - this.progressBar.Width) / 2;

            this.lblTips.Top = this.progressBar.Bottom + DpiHelper.GetScaledValue(56, ScaleXY.Y);
            this.lblTips.Left = (this.ClientSize.Width - this.lblTips.Width) / 2;

            this.btnRetry.Top = this.btnCancel.Top = this.pictureBox.Bottom + DpiHelper.GetScaledValue(50, ScaleXY.Y);
            // Cancel mirrors Retry, so its right gap equals Retry's left gap. With a width of 360,
            // Retry at 60 and Cancel 95 wide, Cancel.Left is 360-1-60-95 = 204.
            this.btnCancel.Left = this.ClientSize.Width - 1 - this.btnRetry.Left - this.btnCancel.Width;

            this.lnkSolutions.Top = this.btnRetry.Bottom + DpiHelper.GetScaledValue(50, ScaleXY.Y);
            this.lnkSolutions.Left = (this.ClientSize.Width - this.lnkSolutions.Width) / 2;

            this.ResumeLayout();
        }

        private void UpdateStatusText()
        {
            if (!DesignMode)
            {
                this.lblTitle.Text = this.Failed ? LangEx.Get("RevCtrlConnectFailed") : LangEx.Get("RevCtrlConnecting");
            }
        }

        private void UpdateTipsText()
        {
            // The tip index comes from the current second: sec % 14 + 1 gives 1–14, so second 27
            // gives 27 % 14 + 1 = 14, the key "Tips14".
            int sec = DateTime.Now.Second;
            sec = sec % 14 + 1;
            this.lblTips.Text = LangEx.Get("Tips" + sec);
            // The tips label is re-centered here because its width changes with the text and no
            // full layout follows when the panel is shown.
            this.lblTips.Left = (this.ClientSize.Width - this.lblTips.Width) / 2;
        }

        private void OnLanguageChanged()
        {
            // All localized text is refreshed before layout, since new text changes the label
            // widths used for centering.
            this.btnRetry.TextStr = LangEx.Get("Retry");
            this.btnCancel.TextStr = LangEx.Get("Cancel");
            this.lnkSolutions.Text = LangEx.Get("GoToForum");
            UpdateStatusText();
            UpdateTipsText();

            UpdateLayout();
        }

        #endregion Methods

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox pictureBox;
        private RoundButton btnRetry;
        private RoundButton btnCancel;
        private ConnectProgressBar progressBar;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.LinkLabel lnkSolutions;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.progressBar = new ConnectProgressBar();
            this.btnCancel = new RoundButton();
            this.btnRetry = new RoundButton();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.lblTips = new System.Windows.Forms.Label();
            this.lnkSolutions = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(78, 112);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(197, 12);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Connecting failed, please retry!";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(50, 148);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(261, 77);
            this.pictureBox.TabIndex = 1;
            this.pictureBox.TabStop = false;
            this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(24, 244);
            this.progressBar.Name = "progressBar";
            this.progressBar.Progress = 50;
            this.progressBar.Size = new System.Drawing.Size(312, 40);
            this.progressBar.TabIndex = 5;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidth = false;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.CustomFont = false;
            this.btnCancel.DownImage = null;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 10.5F);
            this.btnCancel.HoverImage = null;
            this.btnCancel.HPadding = 30;
            this.btnCancel.ImageSize = new System.Drawing.Size(0, 0);
            this.btnCancel.Location = new System.Drawing.Point(216, 342);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalImage = null;
            this.btnCancel.Size = new System.Drawing.Size(95, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.TextStr = "Cancel";
            this.btnCancel.RegionClick += new System.EventHandler(this.btnCancel_RegionClick);
            // 
            // btnRetry
            // 
            this.btnRetry.AutoWidth = false;
            this.btnRetry.BackColor = System.Drawing.Color.Transparent;
            this.btnRetry.CustomFont = false;
            this.btnRetry.DownImage = null;
            this.btnRetry.Font = new System.Drawing.Font("Arial", 10.5F);
            this.btnRetry.HoverImage = null;
            this.btnRetry.HPadding = 30;
            this.btnRetry.ImageSize = new System.Drawing.Size(0, 0);
            this.btnRetry.Location = new System.Drawing.Point(60, 342);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.NormalImage = null;
            this.btnRetry.Size = new System.Drawing.Size(95, 30);
            this.btnRetry.TabIndex = 2;
            this.btnRetry.TextStr = "Retry";
            this.btnRetry.RegionClick += new System.EventHandler(this.btnRetry_RegionClick);
            // 
            // lblErrMsg
            // 
            this.lblErrMsg.AutoSize = true;
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Location = new System.Drawing.Point(48, 465);
            this.lblErrMsg.Name = "lblErrMsg";
            this.lblErrMsg.Size = new System.Drawing.Size(59, 12);
            this.lblErrMsg.TabIndex = 6;
            this.lblErrMsg.Text = "ErrorMsg:";
            this.lblErrMsg.Visible = false;
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblTips.Location = new System.Drawing.Point(141, 318);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(29, 12);
            this.lblTips.TabIndex = 7;
            this.lblTips.Text = "tips";
            this.lblTips.Visible = false;
            // 
            // lnkSolutions
            // 
            this.lnkSolutions.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
            this.lnkSolutions.AutoSize = true;
            this.lnkSolutions.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
            this.lnkSolutions.Location = new System.Drawing.Point(152, 411);
            this.lnkSolutions.Name = "lnkSolutions";
            this.lnkSolutions.Size = new System.Drawing.Size(89, 12);
            this.lnkSolutions.TabIndex = 9;
            this.lnkSolutions.TabStop = true;
            this.lnkSolutions.Text = "Find solutions";
            this.lnkSolutions.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
            this.lnkSolutions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSolutions_LinkClicked);
            // 
            // ConnectStatusPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lnkSolutions);
            this.Controls.Add(this.lblTips);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRetry);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.lblTitle);
            this.Name = "ConnectStatusPanel";
            this.Size = new System.Drawing.Size(360, 500);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.pictureBox, 0);
            this.Controls.SetChildIndex(this.btnRetry, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.progressBar, 0);
            this.Controls.SetChildIndex(this.lblErrMsg, 0);
            this.Controls.SetChildIndex(this.lblTips, 0);
            this.Controls.SetChildIndex(this.lnkSolutions, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
