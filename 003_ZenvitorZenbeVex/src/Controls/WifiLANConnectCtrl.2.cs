/*
 * Hosts the LAN connection page: a styled instruction label, a network info panel, the mode tab
 * strip, three overlapping mode panels, and a link that raises CloudConnectEventHandle. Choosing a
 * tab makes at most one of the three panels visible. The panels' VisibleChanged handlers record
 * usage counts and refresh their texts. OnLanguageChanged reloads every text and then calls
 * UpdateLayout. It runs on load, on every resize, on each visibility change of the code panel, and
 * through UpdateLanguage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Zenvitor.Utils.Record;

namespace Zenvitor.ZenbeVex.Controls
{
    public class WifiLANConnectCtrl : UserControlEx
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.LinkLabel lnkCloudScreen;
        private RtfLabel lblConnectNet;
        private QuickScreenCtrl quickScreenCtrl;
        private ScanCodeCtrl scanCodeCtrl;
        private ScreenCodeCtrl screenCodeCtrl;
        private NetWorkPanel netPanel;
        private WifiConnectModeTab wifiConnectMode;

        #region Events

        public event EventHandler CloudConnectEventHandle;

        #endregion

        public WifiLANConnectCtrl()
        {
            InitializeComponent();
            LoadVisualStyle();
        }

        /// <summary>
        /// 更新语言
        /// </summary>
        public void UpdateLanguage()
        {
            OnLanguageChanged();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            // A resize re-runs the full text refresh, since UpdateLayout is only reached through
            // OnLanguageChanged.
            this.SizeChanged += (a, d) => { OnLanguageChanged(); };
            quickScreenCtrl.VisibleChanged += (a, d) => 
            {
                if (quickScreenCtrl.Visible)
                {
                    BehaviorData.AddCount("click_wifiConnection_quick", 1);
                }
            };
            screenCodeCtrl.VisibleChanged += (a, d) =>
            {
                if (screenCodeCtrl.Visible)
                {
                    BehaviorData.AddCount("click_wifiConnection_pinCode", 1);
                }
                // The PIN is regenerated on hide as well as on show, and the page is laid out
                // again afterwards.
                screenCodeCtrl.GenerateLANPinCode();
                OnLanguageChanged();
            };
            scanCodeCtrl.VisibleChanged += (a, d) =>
            {
                if (scanCodeCtrl.Visible)
                {
                    BehaviorData.AddCount("click_wifiConnection_qrCode", 1);
                }
                scanCodeCtrl.UpdateLanguage("LANScreenShotQR");
            };

            lblConnectNet.SetDisable();
            netPanel.Height = DpiHelper.GetScaledValue(108, ScaleXY.Y);
            netPanel.ShowInfo();

            // InitializeComponent already selected QuickScreen, so this assignment normally raises
            // no event. The direct handler call makes panel visibility match the selection either
            // way.
            wifiConnectMode.SelectedIndex = WifiConnectModeTab.Index.QuickScreen;
            wifiConnectMode_SelectedIndexChanged();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                BehaviorData.AddCount("expose_wifiConnection", 1);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // This is a one-shot flag, cleared before the refresh, so each request refreshes the
            // panel once, on this control's next paint.
            if (AppSettings.RefreshServiceName)
            {
                AppSettings.RefreshServiceName = false;
                netPanel.ShowInfo();
            }
        }

        #region Events control

        private void lnkCloudScreen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the link label and the click args through unchanged; with no subscriber the
            // click does nothing.
            CloudConnectEventHandle?.Invoke(sender, e);
        }

        private void wifiConnectMode_SelectedIndexChanged()
        {
            // Each panel compares against its own index, so None hides all three.
            quickScreenCtrl.Visible = wifiConnectMode.SelectedIndex == WifiConnectModeTab.Index.QuickScreen;
            scanCodeCtrl.Visible = wifiConnectMode.SelectedIndex == WifiConnectModeTab.Index.QRCodeScreen;
            screenCodeCtrl.Visible = wifiConnectMode.SelectedIndex == WifiConnectModeTab.Index.CodeScreen;
        }

        #endregion

        private void LoadVisualStyle()
        {
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            lblConnectNet.Font = Fonts.Font14;
            lnkCloudScreen.Font = Fonts.Font14Bold;

            this.ForeColor = Color.FromArgb(102, 102, 102);
            // This runs from the constructor, so Width is still the designer's 317 and the limit
            // starts from 279 before scaling. A height of 0 leaves the height unbounded.
            lblConnectNet.MaximumSize = DpiHelper.GetScaledSize(this.Width - 38, 0);
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();

            lblConnectNet.Height = DpiHelper.GetScaledValue(38, ScaleXY.Y);
            lblConnectNet.Width = this.Width - lblConnectNet.Left;
            
            netPanel.Top = lblConnectNet.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y);
            netPanel.Width = this.Width - netPanel.Left * 2;

            wifiConnectMode.Top = netPanel.Bottom + DpiHelper.GetScaledValue(36, ScaleXY.Y);
            wifiConnectMode.Left = DpiHelper.GetScaledValue(25, ScaleXY.X);
            wifiConnectMode.Width = this.Width - wifiConnectMode.Left * 2;

            lnkCloudScreen.Top = this.Height - DpiHelper.GetScaledValue(32, ScaleXY.Y);
            // The link is placed before the panels because the panels' height is measured up to
            // its Top.
            lnkCloudScreen.Left = this.Width - lnkCloudScreen.Width - DpiHelper.GetScaledValue(10, ScaleXY.X);

            quickScreenCtrl.Top = scanCodeCtrl.Top = screenCodeCtrl.Top = wifiConnectMode.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y);
            // The panels run from 12 below the tab strip down to the link's Top. If the scaled 12
            // and 32 stay 12 and 32, a tab Bottom of 200 and a Height of 441 give Top 212, link
            // Top 409 and Height 197.
            quickScreenCtrl.Height = scanCodeCtrl.Height = screenCodeCtrl.Height = lnkCloudScreen.Top - wifiConnectMode.Bottom - DpiHelper.GetScaledValue(12, ScaleXY.Y);
            quickScreenCtrl.Width = scanCodeCtrl.Width = screenCodeCtrl.Width = this.Width;

            this.ResumeLayout();
        }

        /// <summary>
        /// 更新语言
        /// </summary>
        private void OnLanguageChanged()
        {
            // UpdateLayout comes last because lnkCloudScreen is AutoSize, and its Width, which
            // sets its Left, follows the new text.
            SetNetWorkModeText();
            //update label text
            lnkCloudScreen.Text = LangEx.Get("CloudScreen") + ">>";
            scanCodeCtrl.UpdateLanguage("LANScreenShotQR");
            screenCodeCtrl.UpdateLanguage("LANScreenCode", "LANscreenTip", "ScreenOthersDevice");
            quickScreenCtrl.UpdateLanguage();
            netPanel.UpdateLanguage();
            UpdateLayout();
        }

        private void SetNetWorkModeText()
        {
            int startIndex = -1;
            int endIndex = -1;
            string networkLabel = LangEx.Get("SecondStep");
            // Only a '$' or '%' after index 0 counts as a marker. The '%' is searched after the
            // '$' is removed, so both indices refer to the final text. For example, "Connect
            // $Wi-Fi% now" becomes "Connect Wi-Fi now" with start 8 and end 13, and "Wi-Fi" gets
            // styled.
            startIndex = networkLabel.IndexOf('$');
            if (startIndex > 0)
            {
                networkLabel = networkLabel.Remove(startIndex, 1);
            }

            endIndex = networkLabel.IndexOf('%');
            if (endIndex > 0)
            {
                networkLabel = networkLabel.Remove(endIndex, 1);
            }

            lblConnectNet.Text = networkLabel;
            // Styling needs the '$' before the '%' with at least two characters between them;
            // otherwise the whole text keeps the plain style.
            if (startIndex > 0 
                && endIndex > 0
                && endIndex > startIndex + 1)
            {
                lblConnectNet.Select(startIndex, endIndex - startIndex);
                lblConnectNet.SelectionColor = Color.Black;
                lblConnectNet.SelectionFont = Fonts.Font15Bold;
                lblConnectNet.DeselectAll();
            }
            //发布的时候解决日语和韩语界面，一个标签内混合显示不同的字体大小和样式(大小写)时，底下那条线断掉的问题
            lblConnectNet.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tab strip handler is attached before SelectedIndex is set, so the first selection
        /// already toggles the panels during construction. UpdateLayout later replaces the
        /// positions and sizes set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.lnkCloudScreen = new System.Windows.Forms.LinkLabel();
            this.lblConnectNet = new RtfLabel();
            this.quickScreenCtrl = new QuickScreenCtrl();
            this.scanCodeCtrl = new ScanCodeCtrl();
            this.screenCodeCtrl = new ScreenCodeCtrl();
            this.netPanel = new NetWorkPanel();
            this.wifiConnectMode = new WifiConnectModeTab();
            this.SuspendLayout();
            // 
            // lnkCloudScreen
            // 
            this.lnkCloudScreen.ActiveLinkColor = System.Drawing.Color.FromArgb(13, 132, 251);
            this.lnkCloudScreen.AutoSize = true;
            this.lnkCloudScreen.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkCloudScreen.LinkColor = System.Drawing.Color.FromArgb(13, 132, 251);
            this.lnkCloudScreen.Location = new System.Drawing.Point(144, 398);
            this.lnkCloudScreen.Name = "lnkCloudScreen";
            this.lnkCloudScreen.Size = new System.Drawing.Size(137, 12);
            this.lnkCloudScreen.TabIndex = 9;
            this.lnkCloudScreen.TabStop = true;
            this.lnkCloudScreen.Text = "Into the cloud screen ";
            this.lnkCloudScreen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCloudScreen_LinkClicked);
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
            this.scanCodeCtrl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.scanCodeCtrl.Name = "scanCodeCtrl";
            this.scanCodeCtrl.Size = new System.Drawing.Size(247, 95);
            this.scanCodeCtrl.TabIndex = 15;
            // 
            // screenCodeCtrl
            // 
            this.screenCodeCtrl.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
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
            this.netPanel.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.netPanel.Location = new System.Drawing.Point(32, 42);
            this.netPanel.Margin = new System.Windows.Forms.Padding(4);
            this.netPanel.Name = "netPanel";
            this.netPanel.Size = new System.Drawing.Size(235, 111);
            this.netPanel.TabIndex = 17;
            // 
            // wifiConnectMode
            // 
            this.wifiConnectMode.BackColor = System.Drawing.Color.Transparent;
            this.wifiConnectMode.HoverIndex = WifiConnectModeTab.Index.QuickScreen;
            this.wifiConnectMode.Location = new System.Drawing.Point(20, 180);
            this.wifiConnectMode.Margin = new System.Windows.Forms.Padding(0);
            this.wifiConnectMode.Name = "wifiConnectMode";
            this.wifiConnectMode.ScreenShotMode = WifiConnectModeTab.ScreenMode.LANScreen;
            this.wifiConnectMode.Size = new System.Drawing.Size(230, 36);
            this.wifiConnectMode.TabIndex = 18;
            this.wifiConnectMode.SelectedIndexChanged += new System.Action(this.wifiConnectMode_SelectedIndexChanged);
            this.wifiConnectMode.SelectedIndex = WifiConnectModeTab.Index.QuickScreen;
            // 
            // WifiLANConnectCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.wifiConnectMode);
            this.Controls.Add(this.netPanel);
            this.Controls.Add(this.screenCodeCtrl);
            this.Controls.Add(this.scanCodeCtrl);
            this.Controls.Add(this.quickScreenCtrl);
            this.Controls.Add(this.lblConnectNet);
            this.Controls.Add(this.lnkCloudScreen);
            this.Name = "WifiLANConnectCtrl";
            this.Size = new System.Drawing.Size(317, 441);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
