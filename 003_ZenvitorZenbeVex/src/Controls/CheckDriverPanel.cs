/*
 * Shows a "driver not found" screen with an image, a localized message, an install button and a
 * link to the Wi-Fi route. Clicking the button or the link passes a key to BehaviorData.AddCount
 * and then re-raises the click through InstallDriverEventHandle or WifiConnectEventHandle. The
 * install click also starts a timer-driven spinner drawn over the button, and the host ends it by
 * calling StopRotateImage. UpdateLayout stacks the controls top to bottom and runs again on load,
 * resize and visibility changes.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using log4net;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class CheckDriverPanel : UserControlEx
    {
        #region Private Fileds

        private ILog log = LogManager.GetLogger(typeof(CheckDriverPanel));
        /// <summary>
        /// Spinner rotation in degrees. rotateTimer_Tick advances it and picInstalling_Paint draws
        /// with it. It stays between 0 and 350 in steps of 10.
        /// </summary>
        private int angle = 0;

        #endregion

        #region Public Events

        public event EventHandler WifiConnectEventHandle; 

        public event EventHandler InstallDriverEventHandle;

        #endregion

        #region Public Methods

        public CheckDriverPanel()
        {
            InitializeComponent();
            LoadVisiualStyle();
        }

        /// <summary>
        /// Reverses StartRotateImage. The angle is not reset, so the next run starts from wherever
        /// the spinner stopped.
        /// </summary>
        public void StopRotateImage()
        {
            this.picInstalling.Visible = false;
            this.btnInstallDriver.TextStr = LangEx.Get("NowInstall");
            this.btnInstallDriver.Enabled = true;
            this.rotateTimer.Stop();
        }

        #endregion

        #region Events Methods

        /// <summary>
        /// OnLanguageChanged sets the texts and lays them out once before the resize and visibility
        /// handlers are attached. From then on those handlers keep the layout current.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            this.SizeChanged += (a, d) => { UpdateLayout(); };
            this.VisibleChanged += (a, d) => { UpdateLayout(); };
            this.picInstallDriver.Image = ResMgr.Table.AusInstall;
            this.picInstallDriver.SizeMode = PictureBoxSizeMode.Zoom;

            this.picInstalling.Size = DpiHelper.GetScaledSize(24, 24);
            this.picInstalling.Visible = false;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                // This runs on every change to visible, so each hide-and-show cycle makes one more
                // call with this key.
                BehaviorData.AddCount("expose_installDrive");
            }
        }

        #endregion

        #region Private Methods

        private void LoadVisiualStyle()
        {
            this.lblDriver.Font = Fonts.Font18Bold;
            this.btnInstallDriver.Font = this.lnkWifiConnect.Font = Fonts.Font14;
            // A MaximumSize height of 0 leaves the height unlimited, so the auto-sized label wraps
            // onto new lines instead of growing wider than the limit.
            this.lblDriver.MaximumSize = DpiHelper.GetScaledSize(this.Width - 30, 0);
            this.lnkWifiConnect.MaximumSize = DpiHelper.GetScaledSize(this.Width - 30, 0);
        }


        private void lnkWifiConnect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BehaviorData.AddCount("click_installDrive_notInstall");
            WifiConnectEventHandle?.Invoke(sender, e);
        }

        private void btnInstallDriver_RegionClick(object sender, EventArgs e)
        {
            BehaviorData.AddCount("click_installDrive_installNow");
            // The spinner starts before the event is raised, so a handler that calls
            // StopRotateImage at once still leaves the button restored.
            StartRotateImage();
            InstallDriverEventHandle?.Invoke(sender, e);
        }

        private void StartRotateImage()
        {
            this.picInstalling.Visible = true;
            this.btnInstallDriver.TextStr = "";
            this.btnInstallDriver.Enabled = false;
            this.rotateTimer.Enabled = true;
            this.rotateTimer.Start();
        }

        private void rotateTimer_Tick(object sender, EventArgs e)
        {
            // The angle turns 10 degrees per tick, so a full turn takes 36 ticks. Going from 350
            // to 360 wraps it back to 0.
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
            // Moving the origin to the centre, rotating, then moving it back makes the image spin
            // about the panel's centre rather than its top-left corner.
            g.TranslateTransform(b.Width / 2f, b.Height / 2f);
            g.RotateTransform(angle);
            g.TranslateTransform(-b.Width / 2f, -b.Height / 2f);
            g.DrawImage(ResMgr.Table.AusInstallLoading, b);
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();
            // For example, with a 338 by 500 panel and the scaled 30 staying 30, the image is 338
            // minus 60 = 278 wide and 500 / 3 = 166 high (integer division).
            this.picInstallDriver.Left = DpiHelper.GetScaledValue(30, ScaleXY.X);
            this.picInstallDriver.Width = this.Width - picInstallDriver.Left * 2;
            this.picInstallDriver.Height = this.Height / 3;
            this.lblDriver.Left = (this.Width - lblDriver.Width) / 2;
            this.lblDriver.Top = picInstallDriver.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            // Centring a label wider than the panel would give it a negative Left, so it is pinned
            // at a scaled 30 instead.
            if (this.lblDriver.Width > this.Width)
            {
                this.lblDriver.Left = DpiHelper.GetScaledValue(30, ScaleXY.X);
            }
            this.btnInstallDriver.Left = DpiHelper.GetScaledValue(40, ScaleXY.X);
            this.btnInstallDriver.Width = this.Width - btnInstallDriver.Left * 2;
            this.btnInstallDriver.Top = lblDriver.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);

            // Centres the spinner on the button. With a button Left of 40, a button width of 258
            // and a spinner width of 24, Left is 40 + 234 / 2 = 157.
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
            lblDriver.Text = LangEx.Get("NotCheckedDriver");
            btnInstallDriver.TextStr = LangEx.Get("NowInstall");
            lnkWifiConnect.Text = LangEx.Get("UseWifiConnect");
            UpdateLayout();
        }
        #endregion
    }

    partial class CheckDriverPanel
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
            // rotateTimer was created with components in InitializeComponent, so it is disposed
            // here as well.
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
            this.lblDriver = new System.Windows.Forms.Label();
            this.lnkWifiConnect = new System.Windows.Forms.LinkLabel();
            this.picInstallDriver = new System.Windows.Forms.PictureBox();
            this.btnInstallDriver = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.picInstalling = new System.Windows.Forms.Panel();
            this.rotateTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picInstallDriver)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDriver
            // 
            this.lblDriver.AutoSize = true;
            this.lblDriver.Location = new System.Drawing.Point(68, 357);
            this.lblDriver.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDriver.Name = "lblDriver";
            this.lblDriver.Size = new System.Drawing.Size(247, 15);
            this.lblDriver.TabIndex = 0;
            this.lblDriver.Text = "No Check Driver,Please Install";
            // 
            // lnkWifiConnect
            // 
            this.lnkWifiConnect.AutoSize = true;
            this.lnkWifiConnect.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkWifiConnect.Location = new System.Drawing.Point(70, 449);
            this.lnkWifiConnect.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkWifiConnect.Name = "lnkWifiConnect";
            this.lnkWifiConnect.Size = new System.Drawing.Size(231, 15);
            this.lnkWifiConnect.TabIndex = 2;
            this.lnkWifiConnect.TabStop = true;
            this.lnkWifiConnect.Text = "Not Install,Use Wifi Connect";
            this.lnkWifiConnect.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkWifiConnect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWifiConnect_LinkClicked);
            // 
            // picInstallDriver
            // 
            this.picInstallDriver.Location = new System.Drawing.Point(30, 64);
            this.picInstallDriver.Margin = new System.Windows.Forms.Padding(2);
            this.picInstallDriver.Name = "picInstallDriver";
            this.picInstallDriver.Size = new System.Drawing.Size(282, 249);
            this.picInstallDriver.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picInstallDriver.TabIndex = 3;
            this.picInstallDriver.TabStop = false;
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
            this.btnInstallDriver.Location = new System.Drawing.Point(122, 390);
            this.btnInstallDriver.Margin = new System.Windows.Forms.Padding(4);
            this.btnInstallDriver.Name = "btnInstallDriver";
            this.btnInstallDriver.NormalImage = null;
            this.btnInstallDriver.Size = new System.Drawing.Size(89, 40);
            this.btnInstallDriver.TabIndex = 4;
            this.btnInstallDriver.TextStr = "Now Install";
            this.btnInstallDriver.RegionClick += new System.EventHandler(this.btnInstallDriver_RegionClick);
            // 
            // picInstalling
            // 
            this.picInstalling.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(213)))), ((int)(((byte)(255)))));
            this.picInstalling.Location = new System.Drawing.Point(155, 394);
            this.picInstalling.Margin = new System.Windows.Forms.Padding(2);
            this.picInstalling.Name = "picInstalling";
            this.picInstalling.Size = new System.Drawing.Size(18, 19);
            this.picInstalling.TabIndex = 5;
            this.picInstalling.Paint += new System.Windows.Forms.PaintEventHandler(this.picInstalling_Paint);
            // 
            // rotateTimer
            // 
            this.rotateTimer.Tick += new System.EventHandler(this.rotateTimer_Tick);
            // 
            // CheckDriverPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.picInstalling);
            this.Controls.Add(this.btnInstallDriver);
            this.Controls.Add(this.picInstallDriver);
            this.Controls.Add(this.lnkWifiConnect);
            this.Controls.Add(this.lblDriver);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "CheckDriverPanel";
            this.Size = new System.Drawing.Size(338, 500);
            ((System.ComponentModel.ISupportInitialize)(this.picInstallDriver)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Private Fileds

        private Label lblDriver;
        private LinkLabel lnkWifiConnect;
        private PictureBox picInstallDriver;
        private RoundButton btnInstallDriver;
        private Panel picInstalling;
        private System.Windows.Forms.Timer rotateTimer;
        
        #endregion
    }
}
