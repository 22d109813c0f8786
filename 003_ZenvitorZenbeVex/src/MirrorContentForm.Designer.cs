#region

using Zenvitor.ZenbeVex.Controls;
using Zenvitor.ZenbeVex.Controls.Connect;
using System.Windows.Forms;

#endregion

namespace Zenvitor.ZenbeVex
{
    partial class MirrorContentForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Controls.MobileHelpPanel mobileHelpPanel;
        private UsbDebugHelpPanel usbDebuggingHelpPanel;
        private ConnectControlPanel connectControlPanel;
        private ConnectStatusPanel connectingStatusPanel;
        private SettingPanel settingPanel;
        private StartNowTipPanel startNowTipPanel;
        private MirrorShowPanel mirrorShowPanel;
        private ScreenOffPanel screenOffShowPanel;
        private GiftsPanel toolsPanel;
        private RemotePanel remotePanel;
        private NeedInstallPanel needInstallPanel;
        private PPTPanel pptPanel;
        private CommonTipPanel commonTipPanel;
        private MobileHelpPanel2 mobileHelpPanel2;
        private WaitConnectPanel waitConnectPanel;
        private MainGuidePanel mainGuidePanel;
        private AusBasePanel ausBasePanel;
        private CloudPanel cloudPanel;
        private WifiCloudLoginCtrl cloudLoginPanel;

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
            usbDebuggingHelpPanel = new UsbDebugHelpPanel();
            connectControlPanel = new ConnectControlPanel();
            connectingStatusPanel = new ConnectStatusPanel();
            settingPanel = new SettingPanel();
            startNowTipPanel = new StartNowTipPanel();
            mirrorShowPanel = new MirrorShowPanel();
            screenOffShowPanel = new ScreenOffPanel();
            toolsPanel = new GiftsPanel();
            remotePanel = new RemotePanel();
            pptPanel = new PPTPanel();
            commonTipPanel = new CommonTipPanel();
            mobileHelpPanel = new MobileHelpPanel();
            needInstallPanel = new NeedInstallPanel();
            mobileHelpPanel2 = new MobileHelpPanel2();
            waitConnectPanel = new WaitConnectPanel();
            mainGuidePanel = new MainGuidePanel();
            ausBasePanel = new AusBasePanel();
            cloudPanel = new CloudPanel();
            cloudLoginPanel = new WifiCloudLoginCtrl();
            this.SuspendLayout();
            // 
            // usbDebuggingHelpPanel
            // 
            this.usbDebuggingHelpPanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.usbDebuggingHelpPanel.Location = new System.Drawing.Point(166, 44);
            this.usbDebuggingHelpPanel.Margin = new System.Windows.Forms.Padding(5);
            this.usbDebuggingHelpPanel.Name = "usbDebuggingHelpPanel";
            this.usbDebuggingHelpPanel.RelatedDeviceInfo = null;
            this.usbDebuggingHelpPanel.Size = new System.Drawing.Size(374, 581);
            this.usbDebuggingHelpPanel.TabIndex = 3;
            this.usbDebuggingHelpPanel.Visible = false;
            // 
            // connectControlPanel
            // 
            this.connectControlPanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.connectControlPanel.Location = new System.Drawing.Point(64, 34);
            this.connectControlPanel.Margin = new System.Windows.Forms.Padding(5);
            this.connectControlPanel.Name = "connectControlPanel";
			this.connectControlPanel.Padding = new System.Windows.Forms.Padding(0, 50, 0, 0);
			this.connectControlPanel.Size = new System.Drawing.Size(450, 625); 
            this.connectControlPanel.TabIndex = 2;
            this.connectControlPanel.Visible = false;
            // 
            // connectingStatusPanel
            // 
            this.connectingStatusPanel.BackColor = System.Drawing.Color.White;
            this.connectingStatusPanel.ErrorMessage = "";
            this.connectingStatusPanel.Failed = false;
            this.connectingStatusPanel.Location = new System.Drawing.Point(31, 15);
            this.connectingStatusPanel.Margin = new System.Windows.Forms.Padding(5);
            this.connectingStatusPanel.Name = "connectingStatusPanel";
            this.connectingStatusPanel.Progress = 0;
			this.connectingStatusPanel.Size = new System.Drawing.Size(450, 625);
			this.connectingStatusPanel.TabIndex = 1;
            this.connectingStatusPanel.Visible = false;
            // 
            // settingPanel
            // 
            this.settingPanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.settingPanel.Location = new System.Drawing.Point(0, 0);
            this.settingPanel.Margin = new System.Windows.Forms.Padding(0);
            this.settingPanel.Name = "settingPanel";
			this.settingPanel.Size = new System.Drawing.Size(450, 625);
			this.settingPanel.TabIndex = 0;
            this.settingPanel.TitleText = "Settings";
            this.settingPanel.Visible = false;
            // 
            // startNowTipPanel
            // 
            this.startNowTipPanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.startNowTipPanel.Location = new System.Drawing.Point(220, 128);
            this.startNowTipPanel.Margin = new System.Windows.Forms.Padding(5);
            this.startNowTipPanel.Name = "startNowTipPanel";
            this.startNowTipPanel.Size = new System.Drawing.Size(305, 486);
            this.startNowTipPanel.TabIndex = 4;
            this.startNowTipPanel.Visible = false;
            // 
            // mirrorShowPanel
            // 
            this.mirrorShowPanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.mirrorShowPanel.Location = new System.Drawing.Point(78, 82);
            this.mirrorShowPanel.Margin = new System.Windows.Forms.Padding(5);
            this.mirrorShowPanel.Name = "mirrorShowPanel";
            this.mirrorShowPanel.Size = new System.Drawing.Size(372, 542);
            this.mirrorShowPanel.TabIndex = 5;
            this.mirrorShowPanel.Visible = false;
            // 
            // screenOffShowPanel
            // 
            this.screenOffShowPanel.BackColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.screenOffShowPanel.Location = new System.Drawing.Point(90, 95);
            this.screenOffShowPanel.Margin = new System.Windows.Forms.Padding(5);
            this.screenOffShowPanel.Name = "screenOffShowPanel";
            this.screenOffShowPanel.Size = new System.Drawing.Size(372, 542);
            this.screenOffShowPanel.TabIndex = 6;
            this.screenOffShowPanel.Visible = false;
            // 
            // toolsPanel
            // 
            this.toolsPanel.BackColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.toolsPanel.Location = new System.Drawing.Point(108, 112);
            this.toolsPanel.Margin = new System.Windows.Forms.Padding(5);
            this.toolsPanel.Name = "toolsPanel";
            this.toolsPanel.Size = new System.Drawing.Size(372, 542);
            this.toolsPanel.TabIndex = 6;
            this.toolsPanel.Visible = false;
            // 
            // remotePanel
            // 
            this.remotePanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.remotePanel.Location = new System.Drawing.Point(125, 130);
            this.remotePanel.Margin = new System.Windows.Forms.Padding(5);
            this.remotePanel.Name = "remotePanel";
            this.remotePanel.Size = new System.Drawing.Size(372, 542);
            this.remotePanel.TabIndex = 7;
            this.remotePanel.Visible = false;
            // 
            // pptPanel
            // 
            this.pptPanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pptPanel.Location = new System.Drawing.Point(160, 165);
            this.pptPanel.Margin = new System.Windows.Forms.Padding(5);
            this.pptPanel.Name = "pptPanel";
            this.pptPanel.Size = new System.Drawing.Size(372, 542);
            this.pptPanel.TabIndex = 9;
            this.pptPanel.Visible = false;
            // 
            // commonTipPanel
            // 
            this.commonTipPanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.commonTipPanel.Location = new System.Drawing.Point(178, 182);
            this.commonTipPanel.Margin = new System.Windows.Forms.Padding(5);
            this.commonTipPanel.Name = "commonTipPanel";
            this.commonTipPanel.RelatedDeviceInfo = null;
            this.commonTipPanel.Size = new System.Drawing.Size(372, 542);
            this.commonTipPanel.TabIndex = 9;
            this.commonTipPanel.Visible = false;
            // 
            // mobileHelpPanel
            // 
            this.mobileHelpPanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.mobileHelpPanel.Font = new System.Drawing.Font("Arial", 10.5F);
            this.mobileHelpPanel.Location = new System.Drawing.Point(195, 200);
            this.mobileHelpPanel.Margin = new System.Windows.Forms.Padding(5);
            this.mobileHelpPanel.Name = "mobileHelpPanel";
            this.mobileHelpPanel.Size = new System.Drawing.Size(372, 542);
            this.mobileHelpPanel.TabIndex = 9;
            this.mobileHelpPanel.Visible = false;
            // 
            // needInstallPanel
            // 
            this.needInstallPanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.needInstallPanel.Location = new System.Drawing.Point(142, 148);
            this.needInstallPanel.Margin = new System.Windows.Forms.Padding(5);
            this.needInstallPanel.Name = "needInstallPanel";
            this.needInstallPanel.RelatedDeviceInfo = null;
            this.needInstallPanel.Size = new System.Drawing.Size(372, 542);
            this.needInstallPanel.TabIndex = 8;
            this.needInstallPanel.Visible = false;
            // 
            // mobileHelpPanel2
            // 
            this.mobileHelpPanel2.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.mobileHelpPanel2.Font = new System.Drawing.Font("Arial", 10.5F);
            this.mobileHelpPanel2.Location = new System.Drawing.Point(220, 225);
            this.mobileHelpPanel2.Margin = new System.Windows.Forms.Padding(5);
            this.mobileHelpPanel2.Name = "mobileHelpPanel2";
            this.mobileHelpPanel2.Size = new System.Drawing.Size(372, 542);
            this.mobileHelpPanel2.TabIndex = 10;
            this.mobileHelpPanel2.Visible = false;
            // 
            // waitConnectPanel
            // 
            this.waitConnectPanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.waitConnectPanel.Font = new System.Drawing.Font("Arial", 10.5F);
            this.waitConnectPanel.Location = new System.Drawing.Point(245, 250);
            this.waitConnectPanel.Margin = new System.Windows.Forms.Padding(5);
            this.waitConnectPanel.Name = "waitConnectPanel";
            this.waitConnectPanel.Size = new System.Drawing.Size(372, 542);
            this.waitConnectPanel.TabIndex = 11;
            this.waitConnectPanel.Visible = false;
            // 
            // mainGuidePanel
            // 
            this.mainGuidePanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.mainGuidePanel.Location = new System.Drawing.Point(0, 0);
            this.mainGuidePanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainGuidePanel.Name = "mainGuidePanel";
			this.mainGuidePanel.Size = new System.Drawing.Size(450, 625);
			this.mainGuidePanel.TabIndex = 12;
            // 
            // ausBasePanel
            // 
            this.ausBasePanel.AusBaseGuideType = Zenvitor.ZenbeVex.Controls.AusBasePanel.AusGuideType.None;
            this.ausBasePanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.ausBasePanel.Location = new System.Drawing.Point(12, 406);
            this.ausBasePanel.Margin = new System.Windows.Forms.Padding(2);
            this.ausBasePanel.Name = "ausBasePanel";
			this.ausBasePanel.Size = new System.Drawing.Size(450, 620);
			this.ausBasePanel.TabIndex = 13;
            // 
            // cloudPanel
            // 
            this.cloudPanel.BackColor = System.Drawing.Color.White;
            this.cloudPanel.Location = new System.Drawing.Point(260, 424);
            this.cloudPanel.Margin = new System.Windows.Forms.Padding(2);
            this.cloudPanel.Name = "cloudPanel";
			this.cloudPanel.Size = new System.Drawing.Size(460, 625);
			this.cloudPanel.TabIndex = 14;
            // 
            // cloudLoginPanel
            // 
            this.cloudLoginPanel.BackColor = System.Drawing.Color.White;
            this.cloudLoginPanel.Location = new System.Drawing.Point(-19, -19);
            this.cloudLoginPanel.Name = "cloudLoginPanel";
            this.cloudLoginPanel.Size = new System.Drawing.Size(317, 441);
            this.cloudLoginPanel.TabIndex = 15;
            // 
            // MirrorContentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(710, 845);
            this.Controls.Add(this.cloudLoginPanel);
            this.Controls.Add(this.cloudPanel);
            this.Controls.Add(this.ausBasePanel);
            this.Controls.Add(this.mainGuidePanel);
            this.Controls.Add(this.waitConnectPanel);
            this.Controls.Add(this.mobileHelpPanel2);
            this.Controls.Add(this.mobileHelpPanel);
            this.Controls.Add(this.commonTipPanel);
            this.Controls.Add(this.pptPanel);
            this.Controls.Add(this.needInstallPanel);
            this.Controls.Add(this.remotePanel);
            this.Controls.Add(this.toolsPanel);
            this.Controls.Add(this.screenOffShowPanel);
            this.Controls.Add(this.settingPanel);
            this.Controls.Add(this.startNowTipPanel);
            this.Controls.Add(this.usbDebuggingHelpPanel);
            this.Controls.Add(this.connectControlPanel);
            this.Controls.Add(this.connectingStatusPanel);
            this.Controls.Add(this.mirrorShowPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MirrorContentForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);

        }

        #endregion
    }

}
