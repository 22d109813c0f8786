/*
 * Shows the screen that follows a successful driver install. It has an image, a localized message,
 * a Wi-Fi link and a Continue link. Continue passes a key to BehaviorData.AddCount and raises
 * InstallSuccessEventHandle, while the Wi-Fi link only raises WifiConnectEventHandle. UpdateLayout
 * stacks the image, message and Wi-Fi link and pins Continue to the bottom-right corner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class InstallSuccessPanel : UserControlEx
    {
        #region Public Events

        public event EventHandler WifiConnectEventHandle;

        /// <summary>
        /// Raised by the Continue link, with the link as sender.
        /// </summary>
        public event EventHandler InstallSuccessEventHandle;

        #endregion

        #region Public Methods

        public InstallSuccessPanel()
        {
            InitializeComponent();
            LoadVisualStyle();
        }

        #endregion

        #region Event Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            // Only size changes trigger a relayout here. Becoming visible does not.
            this.SizeChanged += (a, d) => { UpdateLayout(); };
            this.picInstallSuccess.Image = ResMgr.Table.AusInstallSuccess;
            this.picInstallSuccess.SizeMode = PictureBoxSizeMode.Zoom;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                BehaviorData.AddCount("expose_installSuccess");
            }
        }

        #endregion

        #region Private Methods

        private void LoadVisualStyle()
        {
            this.lblInstallSuccess.Font = Fonts.Font18Bold;
            this.lnkContinue.Font = this.lnkWifiConnect.Font = Fonts.Font14;
            // The wrap limit is the panel width less a scaled 30, passed again through
            // GetScaledSize. A height of 0 means no height limit.
            this.lblInstallSuccess.MaximumSize = DpiHelper.GetScaledSize(this.Width - DpiHelper.GetScaledValue(30, ScaleXY.X), 0);
            this.lnkWifiConnect.MaximumSize = DpiHelper.GetScaledSize(this.Width - DpiHelper.GetScaledValue(30, ScaleXY.X), 0);
        }


        /// <summary>
        /// This link raises its event without any BehaviorData call.
        /// </summary>
        private void lnkWifiConnect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WifiConnectEventHandle?.Invoke(sender, e);
        }

        private void lnkContinue_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BehaviorData.AddCount("click_installSuccess_nextStep");
            InstallSuccessEventHandle?.Invoke(sender, e);
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();

            // Keeps equal side margins from the image's existing Left. For a panel 496 high, the
            // height is 496 / 3 = 165.
            this.picInstallSuccess.Width = this.Width - picInstallSuccess.Left * 2;
            this.picInstallSuccess.Height = this.Height / 3;

            this.lblInstallSuccess.Left = (this.Width - lblInstallSuccess.Width) / 2;
            this.lblInstallSuccess.Top = picInstallSuccess.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            if (this.lblInstallSuccess.Width > this.Width)
            {
                this.lblInstallSuccess.Left = DpiHelper.GetScaledValue(30, ScaleXY.X);
            }

            this.lnkWifiConnect.Left = (this.Width - lnkWifiConnect.Width) / 2;
            this.lnkWifiConnect.Top = lblInstallSuccess.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            if(this.lnkWifiConnect.Width > this.Width)
            {
                this.lnkWifiConnect.Left = DpiHelper.GetScaledValue(30, ScaleXY.X);
            }
            // Anchors Continue to the bottom-right corner. Unscaled, at 338 by 496 with a link
            // width of 53, Left is 338 - 53 - 10 = 275 and Top is 496 - 32 = 464.
            this.lnkContinue.Left = this.Width - lnkContinue.Width - DpiHelper.GetScaledValue(10, ScaleXY.X);
            this.lnkContinue.Top = this.Height - DpiHelper.GetScaledValue(32, ScaleXY.Y);

            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            lblInstallSuccess.Text = LangEx.Get("Installsuccess");
            lnkContinue.Text = LangEx.Get("NextStep");
            lnkWifiConnect.Text = LangEx.Get("UseWifiConnect");
            UpdateLayout();
        }
        #endregion
    }


    partial class InstallSuccessPanel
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
            // InitializeComponent never assigns components here, so it stays null and only
            // base.Dispose runs.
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
            this.picInstallSuccess = new System.Windows.Forms.PictureBox();
            this.lnkWifiConnect = new System.Windows.Forms.LinkLabel();
            this.lblInstallSuccess = new System.Windows.Forms.Label();
            this.lnkContinue = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picInstallSuccess)).BeginInit();
            this.SuspendLayout();
            // 
            // picInstallSuccess
            // 
            this.picInstallSuccess.Location = new System.Drawing.Point(22, 24);
            this.picInstallSuccess.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.picInstallSuccess.Name = "picInstallSuccess";
            this.picInstallSuccess.Size = new System.Drawing.Size(282, 249);
            this.picInstallSuccess.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picInstallSuccess.TabIndex = 7;
            this.picInstallSuccess.TabStop = false;
            // 
            // lnkWifiConnect
            // 
            this.lnkWifiConnect.AutoSize = true;
            this.lnkWifiConnect.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkWifiConnect.Location = new System.Drawing.Point(80, 380);
            this.lnkWifiConnect.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkWifiConnect.Name = "lnkWifiConnect";
            this.lnkWifiConnect.Size = new System.Drawing.Size(173, 12);
            this.lnkWifiConnect.TabIndex = 6;
            this.lnkWifiConnect.TabStop = true;
            this.lnkWifiConnect.Text = "Not Install,Use Wifi Connect";
            this.lnkWifiConnect.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkWifiConnect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWifiConnect_LinkClicked);
            // 
            // lblInstallSuccess
            // 
            this.lblInstallSuccess.AutoSize = true;
            this.lblInstallSuccess.Location = new System.Drawing.Point(24, 336);
            this.lblInstallSuccess.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblInstallSuccess.Name = "lblInstallSuccess";
            this.lblInstallSuccess.Size = new System.Drawing.Size(311, 12);
            this.lblInstallSuccess.TabIndex = 4;
            this.lblInstallSuccess.Text = " Install the driver successfully, please click next";
            // 
            // lnkContinue
            // 
            this.lnkContinue.AutoSize = true;
            this.lnkContinue.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkContinue.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkContinue.Location = new System.Drawing.Point(256, 455);
            this.lnkContinue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkContinue.Name = "lnkContinue";
            this.lnkContinue.Size = new System.Drawing.Size(53, 12);
            this.lnkContinue.TabIndex = 8;
            this.lnkContinue.TabStop = true;
            this.lnkContinue.Text = "Continue";
            this.lnkContinue.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkContinue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkContinue_LinkClicked);
            // 
            // InstallSuccessPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lnkContinue);
            this.Controls.Add(this.picInstallSuccess);
            this.Controls.Add(this.lnkWifiConnect);
            this.Controls.Add(this.lblInstallSuccess);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "InstallSuccessPanel";
            this.Size = new System.Drawing.Size(338, 496);
            ((System.ComponentModel.ISupportInitialize)(this.picInstallSuccess)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Private Fileds

        private System.Windows.Forms.PictureBox picInstallSuccess;
        private System.Windows.Forms.LinkLabel lnkWifiConnect;
        private System.Windows.Forms.Label lblInstallSuccess;
        private System.Windows.Forms.LinkLabel lnkContinue;
        #endregion
    }
}
