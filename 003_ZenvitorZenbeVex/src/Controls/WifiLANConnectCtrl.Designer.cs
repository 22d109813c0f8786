using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    partial class WifiLANConnectCtrl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.Windows.Forms.ToolTip tip;
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblConnectNet = new Zenvitor.ZenbeVex.Controls.RtfLabel();
            this.quickScreenCtrl = new Zenvitor.ZenbeVex.Controls.QuickScreenCtrl();
            this.scanCodeCtrl = new Zenvitor.ZenbeVex.Controls.ScanCodeCtrl();
            this.screenCodeCtrl = new Zenvitor.ZenbeVex.Controls.ScreenCodeCtrl();
            this.netPanel = new Zenvitor.ZenbeVex.Controls.NetWorkPanel();
            this.wifiConnectMode = new Zenvitor.ZenbeVex.Controls.WifiConnectModeTab();
            this.cloudMirrorNavPnl = new System.Windows.Forms.Panel();
            this.lblCloudMirrorTip = new System.Windows.Forms.Label();
            this.btnCloudScreen = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.cloudMirrorNavPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblConnectNet
            // 
            this.lblConnectNet.AutoSize = true;
            this.lblConnectNet.BackColor = System.Drawing.Color.White;
            this.lblConnectNet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblConnectNet.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblConnectNet.Enabled = false;
            this.lblConnectNet.ForeColor = System.Drawing.Color.Black;
            this.lblConnectNet.Location = new System.Drawing.Point(32, 14);
            this.lblConnectNet.Margin = new System.Windows.Forms.Padding(0);
            this.lblConnectNet.Name = "lblConnectNet";
            this.lblConnectNet.ReadOnly = true;
            this.lblConnectNet.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.lblConnectNet.Size = new System.Drawing.Size(283, 36);
            this.lblConnectNet.TabIndex = 10;
            this.lblConnectNet.Text = "Pc Connect NetWork";
            // 
            // quickScreenCtrl
            // 
            this.quickScreenCtrl.Font = new System.Drawing.Font("Arial", 10.5F);
            this.quickScreenCtrl.Location = new System.Drawing.Point(0, 194);
            this.quickScreenCtrl.Margin = new System.Windows.Forms.Padding(4);
            this.quickScreenCtrl.Name = "quickScreenCtrl";
            this.quickScreenCtrl.Size = new System.Drawing.Size(255, 131);
            this.quickScreenCtrl.TabIndex = 14;
            // 
            // scanCodeCtrl
            // 
            this.scanCodeCtrl.Font = new System.Drawing.Font("Arial", 10.5F);
            this.scanCodeCtrl.Location = new System.Drawing.Point(0, 255);
            this.scanCodeCtrl.Margin = new System.Windows.Forms.Padding(4);
            this.scanCodeCtrl.Name = "scanCodeCtrl";
            this.scanCodeCtrl.Size = new System.Drawing.Size(247, 95);
            this.scanCodeCtrl.TabIndex = 15;
            // 
            // screenCodeCtrl
            // 
            this.screenCodeCtrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.screenCodeCtrl.Location = new System.Drawing.Point(0, 299);
            this.screenCodeCtrl.Margin = new System.Windows.Forms.Padding(4);
            this.screenCodeCtrl.Name = "screenCodeCtrl";
            this.screenCodeCtrl.Size = new System.Drawing.Size(230, 68);
            this.screenCodeCtrl.TabIndex = 16;
            // 
            // netPanel
            // 
            this.netPanel.BackColor = System.Drawing.Color.Transparent;
            this.netPanel.Font = new System.Drawing.Font("Arial", 10.5F);
            this.netPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.netPanel.Location = new System.Drawing.Point(32, 42);
            this.netPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.netPanel.Name = "netPanel";
            this.netPanel.Size = new System.Drawing.Size(235, 111);
            this.netPanel.TabIndex = 17;
            // 
            // wifiConnectMode
            // 
            this.wifiConnectMode.BackColor = System.Drawing.Color.Transparent;
            this.wifiConnectMode.HoverIndex = Zenvitor.ZenbeVex.Controls.WifiConnectModeTab.Index.QuickScreen;
            this.wifiConnectMode.Location = new System.Drawing.Point(20, 180);
            this.wifiConnectMode.Margin = new System.Windows.Forms.Padding(0);
            this.wifiConnectMode.Name = "wifiConnectMode";
            this.wifiConnectMode.ScreenShotMode = Zenvitor.ZenbeVex.Controls.WifiConnectModeTab.ScreenMode.LANScreen;
            this.wifiConnectMode.SelectedIndex = Zenvitor.ZenbeVex.Controls.WifiConnectModeTab.Index.QuickScreen;
            this.wifiConnectMode.Size = new System.Drawing.Size(230, 36);
            this.wifiConnectMode.TabIndex = 18;
            this.wifiConnectMode.SelectedIndexChanged += new System.Action(this.wifiConnectMode_SelectedIndexChanged);
            // 
            // cloudMirrorNavPnl
            // 
            this.cloudMirrorNavPnl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.cloudMirrorNavPnl.Controls.Add(this.lblCloudMirrorTip);
            this.cloudMirrorNavPnl.Controls.Add(this.btnCloudScreen);
            this.cloudMirrorNavPnl.Location = new System.Drawing.Point(3, 389);
            this.cloudMirrorNavPnl.Name = "cloudMirrorNavPnl";
            this.cloudMirrorNavPnl.Size = new System.Drawing.Size(311, 40);
            this.cloudMirrorNavPnl.TabIndex = 19;
            // 
            // lblCloudMirrorTip
            // 
            this.lblCloudMirrorTip.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCloudMirrorTip.AutoEllipsis = true;
            this.lblCloudMirrorTip.AutoSize = true;
            this.lblCloudMirrorTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(131)))), ((int)(((byte)(251)))));
            this.lblCloudMirrorTip.Location = new System.Drawing.Point(3, 5);
            this.lblCloudMirrorTip.Name = "lblCloudMirrorTip";
            this.lblCloudMirrorTip.Size = new System.Drawing.Size(133, 13);
            this.lblCloudMirrorTip.TabIndex = 11;
            this.lblCloudMirrorTip.Text = "no net limited tip";
            // 
            // btnCloudScreen
            // 
            this.btnCloudScreen.AutoWidth = false;
            this.btnCloudScreen.BackColor = System.Drawing.Color.Transparent;
            this.btnCloudScreen.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.SolidLightBlue;
            this.btnCloudScreen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCloudScreen.CustomFont = false;
            this.btnCloudScreen.DownImage = null;
            this.btnCloudScreen.Font = new System.Drawing.Font("Arial", 9F);
            this.btnCloudScreen.HoverImage = null;
            this.btnCloudScreen.HPadding = 30;
            this.btnCloudScreen.ImageSize = new System.Drawing.Size(0, 0);
            this.btnCloudScreen.Location = new System.Drawing.Point(171, 5);
            this.btnCloudScreen.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btnCloudScreen.Name = "btnCloudScreen";
            this.btnCloudScreen.NormalImage = null;
            this.btnCloudScreen.Size = new System.Drawing.Size(137, 38);
            this.btnCloudScreen.TabIndex = 10;
            this.btnCloudScreen.TextStr = "into cloud mirror";
            this.btnCloudScreen.Click += new System.EventHandler(this.btnCloudScreen_Click);
            // 
            // WifiLANConnectCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cloudMirrorNavPnl);
            this.Controls.Add(this.wifiConnectMode);
            this.Controls.Add(this.netPanel);
            this.Controls.Add(this.screenCodeCtrl);
            this.Controls.Add(this.scanCodeCtrl);
            this.Controls.Add(this.quickScreenCtrl);
            this.Controls.Add(this.lblConnectNet);
            this.Name = "WifiLANConnectCtrl";
            this.Size = new System.Drawing.Size(317, 441);
            this.cloudMirrorNavPnl.ResumeLayout(false);
            this.cloudMirrorNavPnl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
       
        private RtfLabel lblConnectNet;
        private QuickScreenCtrl quickScreenCtrl;
        private ScanCodeCtrl scanCodeCtrl;
        private ScreenCodeCtrl screenCodeCtrl;
        private NetWorkPanel netPanel;
        private WifiConnectModeTab wifiConnectMode;
        private System.Windows.Forms.Panel cloudMirrorNavPnl;
        private RoundButton btnCloudScreen;
        private System.Windows.Forms.Label lblCloudMirrorTip;
    }
}
