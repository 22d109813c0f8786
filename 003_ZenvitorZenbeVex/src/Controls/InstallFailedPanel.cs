/*
 * Shows the screen that follows a failed driver install, offering a retry button and a link to the
 * Wi-Fi route. Retrying starts a rotating spinner over the button and raises
 * AgainInstallEventHandle. The host must call StopRotateImage to bring the button back with its
 * retry caption. Each click and each time the panel becomes visible, a key is passed to
 * BehaviorData.AddCount. UpdateLayout stacks the image, message, button and link and runs again on
 * resize and visibility changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class InstallFailedPanel : UserControlEx
    {
        #region Private Fileds

        /// <summary>
        /// The current spinner angle in degrees. The timer tick writes it and the Paint handler
        /// reads it.
        /// </summary>
        private int angle = 0;

        #endregion

        #region Public Events

        public event EventHandler WifiConnectEventHandle;

        /// <summary>
        /// Raised with the retry button as sender, only after the spinner has started.
        /// </summary>
        public event EventHandler AgainInstallEventHandle;

        #endregion

        #region Public Methods

        public InstallFailedPanel()
        {
            InitializeComponent();
            LoadVisualStyle();
        }

        /// <summary>
        /// Restores the retry caption, not the first-install one.
        /// </summary>
        public void StopRotateImage()
        {
            this.picInstalling.Visible = false;
            this.btnInstallDriver.TextStr = LangEx.Get("AgainInstall");
            this.btnInstallDriver.Enabled = true;
            this.rotateTimer.Stop();
        }

        #endregion

        #region Events Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            this.SizeChanged += (a, d) => { UpdateLayout(); };
            this.VisibleChanged += (a, d) => { UpdateLayout(); };
            this.picInstallFailed.Image = ResMgr.Table.AusInstallFailed;
            this.picInstallFailed.SizeMode = PictureBoxSizeMode.Zoom;
            // This 24 by 24 spinner size takes effect in the centring on the next resize or
            // visibility change, because the UpdateLayout just above used the older size.
            this.picInstalling.Size = DpiHelper.GetScaledSize(24, 24);
            this.picInstalling.Visible = false;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                BehaviorData.AddCount("expose_installFail");
            }
        }

        #endregion

        #region Private Methods

        private void LoadVisualStyle()
        {
            // The link label sets no font of its own, so it takes Font14 from the panel. The
            // button keeps the Arial font set in InitializeComponent.
            this.Font = Fonts.Font14;
            lblInstallFailed.Font = Fonts.Font18Bold;
            this.lblInstallFailed.MaximumSize = DpiHelper.GetScaledSize(this.Width - 30, 0);
            this.lnkWifiConnect.MaximumSize = DpiHelper.GetScaledSize(this.Width - 30, 0);
        }

        private void btnInstallDriver_RegionClick(object sender, EventArgs e)
        {
            BehaviorData.AddCount("click_installFail_reinstall");
            // The spinner starts before the event so that a handler finishing synchronously with
            // StopRotateImage ends with the button usable.
            StartRotateImage();
            AgainInstallEventHandle?.Invoke(sender, e);
        }

        private void lnkWifiConnect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BehaviorData.AddCount("click_installFail_notInstall");
            WifiConnectEventHandle?.Invoke(sender, e);
        }

        private void StartRotateImage()
        {
            this.picInstalling.Visible = true;
            this.btnInstallDriver.TextStr = "";
            // The caption is emptied and the button disabled, so only the spinner shows in the
            // button's place until StopRotateImage runs.
            this.btnInstallDriver.Enabled = false;
            this.rotateTimer.Enabled = true;
            this.rotateTimer.Start();
        }

        private void rotateTimer_Tick(object sender, EventArgs e)
        {
            // After 36 ticks of 10 degrees the angle reaches 360 and goes back to 0.
            angle += 10;
            if (angle >= 360)
            {
                angle = 0;
            }
            this.picInstalling.Refresh();
        }

        private void picInstalling_Paint(object sender, PaintEventArgs e)
        {
            Rectangle b = this.picInstalling.ClientRectangle;
            Graphics g = e.Graphics;

            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            // Translating to the centre, rotating and translating back turns the image about the
            // middle of the panel.
            g.TranslateTransform(b.Width / 2f, b.Height / 2f);
            g.RotateTransform(angle);
            g.TranslateTransform(-b.Width / 2f, -b.Height / 2f);
            g.DrawImage(ResMgr.Table.AusInstallLoading, b);
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();

            // Left is not set here, so the image keeps the Left from InitializeComponent (22
            // before auto-scaling), giving equal margins. At 338 wide, that is 338 minus 44 = 294.
            this.picInstallFailed.Width = this.Width - picInstallFailed.Left * 2;
            this.picInstallFailed.Height = this.Height / 3;
            this.lblInstallFailed.Left = (this.Width - lblInstallFailed.Width) / 2;
            this.lblInstallFailed.Top = picInstallFailed.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            // When centring would push the label's left edge off the panel, it starts at a scaled
            // 30 instead.
            if (this.lblInstallFailed.Width > this.Width)
            {
                this.lblInstallFailed.Left = DpiHelper.GetScaledValue(30, ScaleXY.X);
            }
            this.btnInstallDriver.Left = DpiHelper.GetScaledValue(40, ScaleXY.X);
            this.btnInstallDriver.Width = this.Width - btnInstallDriver.Left * 2;
            this.btnInstallDriver.Top = lblInstallFailed.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);

            // Centres the spinner both ways within the button's current bounds, so this must
            // follow the button's placement.
            this.picInstalling.Left = this.btnInstallDriver.Left + (this.btnInstallDriver.Width - this.picInstalling.Width) / 2;
            this.picInstalling.Top = this.btnInstallDriver.Top + (this.btnInstallDriver.Height - this.picInstalling.Height) / 2;

            this.lnkWifiConnect.Left = (this.Width - lnkWifiConnect.Width) / 2;
            this.lnkWifiConnect.Top = btnInstallDriver.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            if (this.lnkWifiConnect.Width > this.Width)
            {
                this.lnkWifiConnect.Left = DpiHelper.GetScaledValue(30, ScaleXY.X);
            }

            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            lblInstallFailed.Text = LangEx.Get("InstallFailed");
            btnInstallDriver.TextStr = LangEx.Get("AgainInstall");
            lnkWifiConnect.Text = LangEx.Get("UseWifiConnect");
            UpdateLayout();
        }
        #endregion
    }

    partial class InstallFailedPanel
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes rotateTimer, which was created in that container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要 
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picInstallFailed = new System.Windows.Forms.PictureBox();
            this.lnkWifiConnect = new System.Windows.Forms.LinkLabel();
            this.lblInstallFailed = new System.Windows.Forms.Label();
            this.btnInstallDriver = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.picInstalling = new System.Windows.Forms.Panel();
            this.rotateTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picInstallFailed)).BeginInit();
            this.SuspendLayout();
            // 
            // picInstallFailed
            // 
            this.picInstallFailed.Location = new System.Drawing.Point(22, 24);
            this.picInstallFailed.Margin = new System.Windows.Forms.Padding(2);
            this.picInstallFailed.Name = "picInstallFailed";
            this.picInstallFailed.Size = new System.Drawing.Size(282, 249);
            this.picInstallFailed.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picInstallFailed.TabIndex = 7;
            this.picInstallFailed.TabStop = false;
            // 
            // lnkWifiConnect
            // 
            this.lnkWifiConnect.AutoSize = true;
            this.lnkWifiConnect.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkWifiConnect.Location = new System.Drawing.Point(68, 434);
            this.lnkWifiConnect.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkWifiConnect.Name = "lnkWifiConnect";
            this.lnkWifiConnect.Size = new System.Drawing.Size(231, 15);
            this.lnkWifiConnect.TabIndex = 6;
            this.lnkWifiConnect.TabStop = true;
            this.lnkWifiConnect.Text = "Not Install,Use Wifi Connect";
            this.lnkWifiConnect.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkWifiConnect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWifiConnect_LinkClicked);
            // 
            // lblInstallFailed
            // 
            this.lblInstallFailed.AutoSize = true;
            this.lblInstallFailed.Location = new System.Drawing.Point(65, 342);
            this.lblInstallFailed.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblInstallFailed.Name = "lblInstallFailed";
            this.lblInstallFailed.Size = new System.Drawing.Size(351, 15);
            this.lblInstallFailed.TabIndex = 4;
            this.lblInstallFailed.Text = " Failed to install driver, please reinstall";
            // 
            // btnInstallDriver
            // 
            this.btnInstallDriver.AutoWidth = false;
            this.btnInstallDriver.BackColor = System.Drawing.Color.Transparent;
            this.btnInstallDriver.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.SolidLightBlue;
            this.btnInstallDriver.CustomFont = false;
            this.btnInstallDriver.DownImage = null;
            this.btnInstallDriver.Font = new System.Drawing.Font("Arial", 9F);
            this.btnInstallDriver.HoverImage = null;
            this.btnInstallDriver.HPadding = 37;
            this.btnInstallDriver.ImageSize = new System.Drawing.Size(0, 0);
            this.btnInstallDriver.Location = new System.Drawing.Point(118, 373);
            this.btnInstallDriver.Margin = new System.Windows.Forms.Padding(4);
            this.btnInstallDriver.Name = "btnInstallDriver";
            this.btnInstallDriver.NormalImage = null;
            this.btnInstallDriver.Size = new System.Drawing.Size(89, 40);
            this.btnInstallDriver.TabIndex = 8;
            this.btnInstallDriver.TextStr = "Again Install";
            this.btnInstallDriver.RegionClick += new System.EventHandler(this.btnInstallDriver_RegionClick);
            // 
            // picInstalling
            // 
            this.picInstalling.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(213)))), ((int)(((byte)(255)))));
            this.picInstalling.Location = new System.Drawing.Point(151, 378);
            this.picInstalling.Margin = new System.Windows.Forms.Padding(2);
            this.picInstalling.Name = "picInstalling";
            this.picInstalling.Size = new System.Drawing.Size(18, 19);
            this.picInstalling.TabIndex = 9;
            this.picInstalling.Paint += new System.Windows.Forms.PaintEventHandler(this.picInstalling_Paint);
            // 
            // rotateTimer
            // 
            this.rotateTimer.Tick += new System.EventHandler(this.rotateTimer_Tick);
            // 
            // InstallFailedPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.picInstalling);
            this.Controls.Add(this.btnInstallDriver);
            this.Controls.Add(this.picInstallFailed);
            this.Controls.Add(this.lnkWifiConnect);
            this.Controls.Add(this.lblInstallFailed);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "InstallFailedPanel";
            this.Size = new System.Drawing.Size(338, 496);
            ((System.ComponentModel.ISupportInitialize)(this.picInstallFailed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Private Fileds

        private System.Windows.Forms.PictureBox picInstallFailed;
        private System.Windows.Forms.LinkLabel lnkWifiConnect;
        private System.Windows.Forms.Label lblInstallFailed;
        private RoundButton btnInstallDriver;
        /// <summary>
        /// A Panel, not a PictureBox. Its Paint handler draws the rotating image itself.
        /// </summary>
        private System.Windows.Forms.Panel picInstalling;
        private System.Windows.Forms.Timer rotateTimer;

        #endregion
    }
}
