/*
 * Lays out the local-network connection panel: network-info text, the mode tab strip, three
 * content panels that share one area, and a bottom bar that leads to cloud mirroring. OnLoad wires
 * the handlers. The tab's SelectedIndexChanged leaves exactly one content panel visible, and each
 * panel's VisibleChanged records a usage count and refreshes its own content. OnLanguageChanged
 * reloads every text and ends with UpdateLayout, so it runs on load, on every resize and on
 * explicit UpdateLanguage calls. A click on the cloud button is passed on through
 * CloudConnectEventHandle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class WifiLANConnectCtrl : UserControlEx
    {
        public WifiLANConnectCtrl()
        {
            // InitializeComponent must run first, because LoadVisualStyle sets fonts on controls
            // it creates. The tooltip made here is the one the first OnLanguageChanged disposes.
            this.InitializeComponent();
            LoadVisualStyle();
            tip = new System.Windows.Forms.ToolTip();
            tip.ShowAlways = true;
            tip.IsBalloon = false;
        }

        public void UpdateLanguage()
        {
            OnLanguageChanged();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The cloud bar is hidden once, at load, when either flag is true. Layout still
            // positions the bar afterwards.
            if (App.IsVelreDex || Account.SamChannel)
            {
                cloudMirrorNavPnl.Visible = false;
            }
            OnLanguageChanged();
            // A resize re-runs the full text refresh, because the layout step lives at its end.
            this.SizeChanged += (object a, EventArgs d) =>
            {
                OnLanguageChanged();
            };

            quickScreenCtrl.VisibleChanged += (object a, EventArgs d) =>
            {
                if (quickScreenCtrl.Visible)
                {
                    BehaviorData.AddCount("click_wifiConnection_quick", 1);
                }
            };
            // Unlike the quick panel, the PIN panel regenerates its code and refreshes texts on
            // both show and hide.
            screenCodeCtrl.VisibleChanged += (object a, EventArgs d) =>
            {
                if (screenCodeCtrl.Visible)
                {
                    BehaviorData.AddCount("click_wifiConnection_pinCode", 1);
                }
                screenCodeCtrl.GenerateLANPinCode();
                OnLanguageChanged();
            };
            scanCodeCtrl.VisibleChanged += (object a, EventArgs d) =>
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
            // A radius of half the height gives rounded ends. The height it reads was already set
            // by UpdateLayout, which the OnLanguageChanged call above runs.
            btnCloudScreen.SetRadius(btnCloudScreen.Height / 2f);
            // The designer already set QuickScreen, so this setter raises no event. The direct
            // call below is what syncs panel visibility on load.
            wifiConnectMode.SelectedIndex = WifiConnectModeTab.Index.QuickScreen;
            wifiConnectMode_SelectedIndexChanged();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                // Counts every time the control becomes visible, not just the first time.
                BehaviorData.AddCount("expose_wifiConnection", 1);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // This is a one-shot flag: the first paint after it is set refreshes the network info
            // and clears it.
            if (AppSettings.RefreshServiceName)
            {
                AppSettings.RefreshServiceName = false;
                netPanel.ShowInfo();
            }
        }

        public event EventHandler CloudConnectEventHandle;

        private void btnCloudScreen_Click(object sender, EventArgs e)
        {
            // The button is passed as sender, not this control.
            CloudConnectEventHandle?.Invoke(sender, e);
        }

        private void wifiConnectMode_SelectedIndexChanged()
        {
            // Each value shows one panel. For None, all three are hidden.
            quickScreenCtrl.Visible = wifiConnectMode.SelectedIndex == WifiConnectModeTab.Index.QuickScreen;
            scanCodeCtrl.Visible = wifiConnectMode.SelectedIndex == WifiConnectModeTab.Index.QRCodeScreen;
            screenCodeCtrl.Visible = wifiConnectMode.SelectedIndex == WifiConnectModeTab.Index.CodeScreen;
        }

        private void LoadVisualStyle()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.OptimizedDoubleBuffer, true);
            lblConnectNet.Font = Fonts.Font14;
            btnCloudScreen.Font = Fonts.Font14;
            lblCloudMirrorTip.Font = Fonts.Font12;
            this.ForeColor = Color.FromArgb(102, 102, 102);
            // The limit uses Width as it is at construction and is not updated on resize.
            lblConnectNet.MaximumSize = DpiHelper.GetScaledSize(this.Width - 38, 0);
        }

        private void UpdateLayout()
        {
            // Stacks the controls top to bottom: label, network panel, tab strip, then the content
            // area that fills the space down to the bottom bar, which is pinned to the bottom
            // edge.
            this.SuspendLayout();
            //控件布局


            lblConnectNet.Height = DpiHelper.GetScaledValue(38, ScaleXY.Y);
            lblConnectNet.Width = this.Width - lblConnectNet.Left;

            netPanel.Top = lblConnectNet.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y);
            netPanel.Width = this.Width - netPanel.Left * 2;

            wifiConnectMode.Top = netPanel.Bottom + DpiHelper.GetScaledValue(36, ScaleXY.Y);
            wifiConnectMode.Left = DpiHelper.GetScaledValue(25, ScaleXY.X);
            wifiConnectMode.Width = this.Width - wifiConnectMode.Left * 2;

            cloudMirrorNavPnl.Height = DpiHelper.GetScaledValue(40, ScaleXY.Y); 
            cloudMirrorNavPnl.Top = this.Height - DpiHelper.GetScaledValue(40, ScaleXY.Y);
            cloudMirrorNavPnl.Width = this.Width;
            
            lblCloudMirrorTip.Top = (cloudMirrorNavPnl.Height - lblCloudMirrorTip.Height)/2;
            btnCloudScreen.Height = DpiHelper.GetScaledValue(30, ScaleXY.Y);
            btnCloudScreen.Left = this.Width - btnCloudScreen.Width - DpiHelper.GetScaledValue(10, ScaleXY.X);
            btnCloudScreen.Top = (cloudMirrorNavPnl.Height - btnCloudScreen.Height)/2;

            //QuickScreenCtrl
            quickScreenCtrl.Top = scanCodeCtrl.Top = screenCodeCtrl.Top = wifiConnectMode.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y);
            // All three content panels get the same bounds; only their visibility differs.
            quickScreenCtrl.Height = scanCodeCtrl.Height = screenCodeCtrl.Height = cloudMirrorNavPnl.Top - wifiConnectMode.Bottom - DpiHelper.GetScaledValue(12, ScaleXY.Y);
            quickScreenCtrl.Width = scanCodeCtrl.Width = screenCodeCtrl.Width = this.Width;


            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            SetNetWorkModeText();
            lblCloudMirrorTip.Text = LangEx.Get("CloudMirrorBenefit");
            tip?.Dispose();
            // Text longer than 30 characters is cut to 30 plus "...", so 42 characters become 33,
            // and the full text goes in a new tooltip. The old tooltip is disposed on every call,
            // and a new one is created only when the text is cut.
            if (lblCloudMirrorTip.Text.Length > 30)
            {
                tip = new System.Windows.Forms.ToolTip();
                tip.ShowAlways = true;
                tip.IsBalloon = false;
                tip?.SetToolTip(lblCloudMirrorTip, lblCloudMirrorTip.Text);
                lblCloudMirrorTip.Text = lblCloudMirrorTip.Text.Substring(0, 30) + "...";
            }
            btnCloudScreen.TextStr = LangEx.Get("CloudScreen");
            scanCodeCtrl.UpdateLanguage("LANScreenShotQR");
            screenCodeCtrl.UpdateLanguage("LANScreenCode", "LANscreenTip", "ScreenOthersDevice");
            quickScreenCtrl.UpdateLanguage();
            netPanel.UpdateLanguage();
            UpdateLayout();
        }

        private void SetNetWorkModeText()
        {
            int NetNameIndex1 = -1;
            int NetNameIndex2 = -1;
            string text = LangEx.Get("SecondStep");
            // '$' and '%' mark the start and end of a part to emphasise, and both are removed. The
            // '%' position is found after '$' is gone, so both indexes refer to the final text.
            // Example: "ab$cd%e" becomes "abcde", and the selection starts at 2 with length 2,
            // covering "cd".
            NetNameIndex1 = text.IndexOf('$');
            // A marker at position 0 is neither removed nor used.
            if(NetNameIndex1>0)
            {
                text = text.Remove(NetNameIndex1, 1);
            }
            NetNameIndex2 = text.IndexOf('%');
            if (NetNameIndex2 > 0)
            {
                text = text.Remove(NetNameIndex2, 1);
            }
            lblConnectNet.Text = text;
            // Styling needs both markers with at least two characters between them.
            if (NetNameIndex1 > 0 && NetNameIndex2 > 0 && NetNameIndex2 > NetNameIndex1+1)
            {
                lblConnectNet.Select(NetNameIndex1, NetNameIndex2 - NetNameIndex1);
                lblConnectNet.SelectionColor = Color.Black;
                lblConnectNet.SelectionFont = Fonts.Font15Bold;
                lblConnectNet.DeselectAll();
            }
            lblConnectNet.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
        }
    }
}
