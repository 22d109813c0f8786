using System.ComponentModel;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    partial class SettingSubPanelDisplay
    {
        private IContainer components = null;
        private Panel pnlContent;
        private ImageButton ibtnDecodeTip;
        private ComboxBoxEx cboDecodeMode;
        private Label lblAirplayDecodeMode;
        private Controls.CustomCheckBox chkFullscreenStretch;
        private ComboxBoxEx cboMaxFps;
        private Label lblMaxFps;
        private ComboxBoxEx cboUIStyle;
        private Label lblUIStyle;
        private PictureBox piVIP;
        private LinkLabel lnkMoreDetails;
        private Label lblAndroidSoluDesc;
        private Label lblAndroidReso;
        private ComboxBoxEx cboRenderMode;
        private Label lblRenderMode;
        private Label lblBase;
        private Controls.CustomCheckBox chkFullscreen;
        private ComboxBoxEx cboAiplyReso;
        private Label lblAirplayReso;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlContent = new System.Windows.Forms.Panel();
            this.ibtnDecodeTip = new Zenvitor.ZenbeVex.Controls.ImageButton();
            this.cboDecodeMode = new Zenvitor.ZenbeVex.Controls.ComboxBoxEx();
            this.lblAirplayDecodeMode = new System.Windows.Forms.Label();
            this.chkFullscreenStretch = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.cboMaxFps = new Zenvitor.ZenbeVex.Controls.ComboxBoxEx();
            this.lblMaxFps = new System.Windows.Forms.Label();
            this.cboUIStyle = new Zenvitor.ZenbeVex.Controls.ComboxBoxEx();
            this.lblUIStyle = new System.Windows.Forms.Label();
            this.piVIP = new System.Windows.Forms.PictureBox();
            this.lnkMoreDetails = new System.Windows.Forms.LinkLabel();
            this.lblAndroidSoluDesc = new System.Windows.Forms.Label();
            this.lblAndroidReso = new System.Windows.Forms.Label();
            this.cboRenderMode = new Zenvitor.ZenbeVex.Controls.ComboxBoxEx();
            this.lblRenderMode = new System.Windows.Forms.Label();
            this.lblBase = new System.Windows.Forms.Label();
            this.chkFullscreen = new Zenvitor.ZenbeVex.Controls.CustomCheckBox();
            this.cboAiplyReso = new Zenvitor.ZenbeVex.Controls.ComboxBoxEx();
            this.lblAirplayReso = new System.Windows.Forms.Label();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.piVIP)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.AutoScroll = true;
            this.pnlContent.Controls.Add(this.ibtnDecodeTip);
            this.pnlContent.Controls.Add(this.cboDecodeMode);
            this.pnlContent.Controls.Add(this.lblAirplayDecodeMode);
            this.pnlContent.Controls.Add(this.chkFullscreenStretch);
            this.pnlContent.Controls.Add(this.cboMaxFps);
            this.pnlContent.Controls.Add(this.lblMaxFps);
            this.pnlContent.Controls.Add(this.cboUIStyle);
            this.pnlContent.Controls.Add(this.lblUIStyle);
            this.pnlContent.Controls.Add(this.piVIP);
            this.pnlContent.Controls.Add(this.lnkMoreDetails);
            this.pnlContent.Controls.Add(this.lblAndroidSoluDesc);
            this.pnlContent.Controls.Add(this.lblAndroidReso);
            this.pnlContent.Controls.Add(this.cboRenderMode);
            this.pnlContent.Controls.Add(this.lblRenderMode);
            this.pnlContent.Controls.Add(this.lblBase);
            this.pnlContent.Controls.Add(this.chkFullscreen);
            this.pnlContent.Controls.Add(this.cboAiplyReso);
            this.pnlContent.Controls.Add(this.lblAirplayReso);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 80);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(450, 670);
            this.pnlContent.TabIndex = 8;

            // 
            // ibtnDecodeTip
            // 
            this.ibtnDecodeTip.ImageDown = null;
            this.ibtnDecodeTip.ImageHover = null;
            this.ibtnDecodeTip.ImageNormal = null;
            this.ibtnDecodeTip.ImageSize = new System.Drawing.Size(48, 48);
            this.ibtnDecodeTip.Location = new System.Drawing.Point(193, 230);
            this.ibtnDecodeTip.Margin = new System.Windows.Forms.Padding(5);
            this.ibtnDecodeTip.Name = "ibtnDecodeTip";
            this.ibtnDecodeTip.Size = new System.Drawing.Size(25, 25);
            this.ibtnDecodeTip.TabIndex = 84;

            // 
            // cboDecodeMode
            // 
            this.cboDecodeMode.DisableMouseWheel = true;
            this.cboDecodeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDecodeMode.FormattingEnabled = true;
            this.cboDecodeMode.Location = new System.Drawing.Point(77, 267);
            this.cboDecodeMode.Margin = new System.Windows.Forms.Padding(4);
            this.cboDecodeMode.Name = "cboDecodeMode";
            this.cboDecodeMode.Size = new System.Drawing.Size(269, 23);
            this.cboDecodeMode.TabIndex = 83;
            this.cboDecodeMode.SelectedIndexChanged += new System.EventHandler(this.cboDecodeMode_SelectedIndexChanged);

            // 
            // lblAirplayDecodeMode
            // 
            this.lblAirplayDecodeMode.AutoSize = true;
            this.lblAirplayDecodeMode.Location = new System.Drawing.Point(36, 232);
            this.lblAirplayDecodeMode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAirplayDecodeMode.Name = "lblAirplayDecodeMode";
            this.lblAirplayDecodeMode.Size = new System.Drawing.Size(159, 15);
            this.lblAirplayDecodeMode.TabIndex = 82;
            this.lblAirplayDecodeMode.Text = "Airplay decode mode";
            this.lblAirplayDecodeMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // chkFullscreenStretch
            // 
            this.chkFullscreenStretch.AutoSize = true;
            this.chkFullscreenStretch.BackColor = System.Drawing.Color.Transparent;
            this.chkFullscreenStretch.Checked = false;
            this.chkFullscreenStretch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.chkFullscreenStretch.Location = new System.Drawing.Point(43, 104);
            this.chkFullscreenStretch.Margin = new System.Windows.Forms.Padding(8);
            this.chkFullscreenStretch.MaxWidth = 0;
            this.chkFullscreenStretch.Name = "chkFullscreenStretch";
            this.chkFullscreenStretch.Size = new System.Drawing.Size(255, 30);
            this.chkFullscreenStretch.TabIndex = 81;
            this.chkFullscreenStretch.TextStr = "Stretch in full-screen mode";
            this.chkFullscreenStretch.TooltipText = "Stretch in full-screen mode";
            this.chkFullscreenStretch.UseVisualStyleBackColor = true;
            this.chkFullscreenStretch.CheckedChanged += new System.EventHandler(this.chkFullscreenStretch_CheckedChanged);

            // 
            // cboMaxFps
            // 
            this.cboMaxFps.DisableMouseWheel = true;
            this.cboMaxFps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMaxFps.FormattingEnabled = true;
            this.cboMaxFps.Location = new System.Drawing.Point(77, 532);
            this.cboMaxFps.Margin = new System.Windows.Forms.Padding(4);
            this.cboMaxFps.Name = "cboMaxFps";
            this.cboMaxFps.Size = new System.Drawing.Size(269, 23);
            this.cboMaxFps.TabIndex = 80;
            this.cboMaxFps.Items.AddRange(new object[] {
            "30",
            "60"});
            this.cboMaxFps.SelectedIndexChanged += new System.EventHandler(this.cboMaxFps_SelectedIndexChanged);

            // 
            // lblMaxFps
            // 
            this.lblMaxFps.AutoSize = true;
            this.lblMaxFps.Location = new System.Drawing.Point(36, 497);
            this.lblMaxFps.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMaxFps.Name = "lblMaxFps";
            this.lblMaxFps.Size = new System.Drawing.Size(63, 15);
            this.lblMaxFps.TabIndex = 79;
            this.lblMaxFps.Text = "Max FPS";
            this.lblMaxFps.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // cboUIStyle
            // 
            this.cboUIStyle.DisableMouseWheel = true;
            this.cboUIStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUIStyle.FormattingEnabled = true;
            this.cboUIStyle.Location = new System.Drawing.Point(77, 620);
            this.cboUIStyle.Margin = new System.Windows.Forms.Padding(4);
            this.cboUIStyle.Name = "cboUIStyle";
            this.cboUIStyle.Size = new System.Drawing.Size(269, 23);
            this.cboUIStyle.TabIndex = 78;
            this.cboUIStyle.SelectedIndexChanged += new System.EventHandler(this.cboUIStyle_SelectedIndexChanged);

            // 
            // lblUIStyle
            // 
            this.lblUIStyle.AutoSize = true;
            this.lblUIStyle.Location = new System.Drawing.Point(36, 587);
            this.lblUIStyle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUIStyle.Name = "lblUIStyle";
            this.lblUIStyle.Size = new System.Drawing.Size(71, 15);
            this.lblUIStyle.TabIndex = 77;
            this.lblUIStyle.Text = "UI style";
            this.lblUIStyle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // piVIP
            // 
            this.piVIP.BackColor = System.Drawing.Color.Transparent;
            this.piVIP.Location = new System.Drawing.Point(345, 64);
            this.piVIP.Margin = new System.Windows.Forms.Padding(4);
            this.piVIP.Name = "piVIP";
            this.piVIP.Size = new System.Drawing.Size(30, 25);
            this.piVIP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.piVIP.TabIndex = 74;
            this.piVIP.TabStop = false;

            // 
            // lnkMoreDetails
            // 
            this.lnkMoreDetails.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkMoreDetails.AutoSize = true;
            this.lnkMoreDetails.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkMoreDetails.Location = new System.Drawing.Point(295, 372);
            this.lnkMoreDetails.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkMoreDetails.Name = "lnkMoreDetails";
            this.lnkMoreDetails.Size = new System.Drawing.Size(103, 15);
            this.lnkMoreDetails.TabIndex = 76;
            this.lnkMoreDetails.TabStop = true;
            this.lnkMoreDetails.Text = "More details";
            this.lnkMoreDetails.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkMoreDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMoreDetails_LinkClicked);
            this.lnkMoreDetails.MouseEnter += new System.EventHandler(this.lnkMoreDetails_MouseEnter);
            this.lnkMoreDetails.MouseLeave += new System.EventHandler(this.lnkMoreDetails_MouseLeave);

            // 
            // lblAndroidSoluDesc
            // 
            this.lblAndroidSoluDesc.AutoSize = true;
            this.lblAndroidSoluDesc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(146)))), ((int)(((byte)(40)))));
            this.lblAndroidSoluDesc.Location = new System.Drawing.Point(40, 344);
            this.lblAndroidSoluDesc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAndroidSoluDesc.Name = "lblAndroidSoluDesc";
            this.lblAndroidSoluDesc.Size = new System.Drawing.Size(375, 15);
            this.lblAndroidSoluDesc.TabIndex = 75;
            this.lblAndroidSoluDesc.Text = "Please set the resolution at ZenbeVex APP.";
            this.lblAndroidSoluDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // lblAndroidReso
            // 
            this.lblAndroidReso.AutoSize = true;
            this.lblAndroidReso.Location = new System.Drawing.Point(36, 314);
            this.lblAndroidReso.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAndroidReso.Name = "lblAndroidReso";
            this.lblAndroidReso.Size = new System.Drawing.Size(151, 15);
            this.lblAndroidReso.TabIndex = 73;
            this.lblAndroidReso.Text = "Android resolution";
            this.lblAndroidReso.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // cboRenderMode
            // 
            this.cboRenderMode.DisableMouseWheel = true;
            this.cboRenderMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRenderMode.FormattingEnabled = true;
            this.cboRenderMode.Location = new System.Drawing.Point(77, 442);
            this.cboRenderMode.Margin = new System.Windows.Forms.Padding(4);
            this.cboRenderMode.Name = "cboRenderMode";
            this.cboRenderMode.Size = new System.Drawing.Size(269, 23);
            this.cboRenderMode.TabIndex = 72;
            this.cboRenderMode.SelectedIndexChanged += new System.EventHandler(this.cboRenderMode_SelectedIndexChanged);

            // 
            // lblRenderMode
            // 
            this.lblRenderMode.AutoSize = true;
            this.lblRenderMode.Location = new System.Drawing.Point(36, 410);
            this.lblRenderMode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRenderMode.Name = "lblRenderMode";
            this.lblRenderMode.Size = new System.Drawing.Size(119, 15);
            this.lblRenderMode.TabIndex = 71;
            this.lblRenderMode.Text = "Rendering mode";
            this.lblRenderMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // lblBase
            // 
            this.lblBase.AutoSize = true;
            this.lblBase.Location = new System.Drawing.Point(36, 27);
            this.lblBase.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBase.Name = "lblBase";
            this.lblBase.Size = new System.Drawing.Size(39, 15);
            this.lblBase.TabIndex = 70;
            this.lblBase.Text = "Base";
            this.lblBase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // chkFullscreen
            // 
            this.chkFullscreen.AutoSize = true;
            this.chkFullscreen.BackColor = System.Drawing.Color.Transparent;
            this.chkFullscreen.Checked = false;
            this.chkFullscreen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.chkFullscreen.Location = new System.Drawing.Point(43, 60);
            this.chkFullscreen.Margin = new System.Windows.Forms.Padding(8);
            this.chkFullscreen.MaxWidth = 0;
            this.chkFullscreen.Name = "chkFullscreen";
            this.chkFullscreen.Size = new System.Drawing.Size(316, 30);
            this.chkFullscreen.TabIndex = 69;
            this.chkFullscreen.TextStr = "Display in full screen when connect";
            this.chkFullscreen.TooltipText = "";
            this.chkFullscreen.UseVisualStyleBackColor = true;
            this.chkFullscreen.CheckedChanged += new System.EventHandler(this.chkFullscreen_CheckedChanged);

            // 
            // cboAiplyReso
            // 
            this.cboAiplyReso.DisableMouseWheel = true;
            this.cboAiplyReso.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAiplyReso.FormattingEnabled = true;
            this.cboAiplyReso.Location = new System.Drawing.Point(77, 194);
            this.cboAiplyReso.Margin = new System.Windows.Forms.Padding(4);
            this.cboAiplyReso.Name = "cboAiplyReso";
            this.cboAiplyReso.Size = new System.Drawing.Size(269, 23);
            this.cboAiplyReso.TabIndex = 68;
            this.cboAiplyReso.SelectedIndexChanged += new System.EventHandler(this.cboAirplayReso_SelectedIndexChanged);

            // 
            // lblAirplayReso
            // 
            this.lblAirplayReso.AutoSize = true;
            this.lblAirplayReso.Location = new System.Drawing.Point(36, 161);
            this.lblAirplayReso.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAirplayReso.Name = "lblAirplayReso";
            this.lblAirplayReso.Size = new System.Drawing.Size(151, 15);
            this.lblAirplayReso.TabIndex = 67;
            this.lblAirplayReso.Text = "Airplay resolution";
            this.lblAirplayReso.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // SettingSubPanelDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlContent);
            this.Margin = new System.Windows.Forms.Padding(8);
            this.Name = "SettingSubPanelDisplay";
            this.Padding = new System.Windows.Forms.Padding(0, 80, 0, 0);
            this.Size = new System.Drawing.Size(450, 750);
            this.TitleText = "Display settings";
            this.Controls.SetChildIndex(this.pnlContent, 0);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.piVIP)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
