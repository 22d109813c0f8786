/*
 * Shows the cloud mirroring page: a network info panel, a rich-text hint, a mode tab that switches
 * between a pin-code view and a QR-code view, and a link back to local casting. Account state is
 * turned into the shared static CloudServiceMgr.UserLoginStatus, which with the selected tab
 * decides which code view is visible. Submitting a pin sends a checkCode message over the cloud
 * client and starts a one-second timer; the reply arrives through CheckPinCodeHandle, which stops
 * the timer and then either sends startShare or shows the failure dialog. Handlers for static
 * CloudServiceMgr and Account events are attached in OnLoad and detached in Dispose.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Mirror.CloudLib;
using Zenvitor.CommUtilities;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static Zenvitor.ZenbeVex.Mirror.CloudLib.CloudServiceMgr;

#endregion

namespace Zenvitor.ZenbeVex.Controls
{
    public class WifiCloudConnectCtrl : UserControlEx
    {
        private ILog log = LogManager.GetLogger(typeof(WifiCloudConnectCtrl));
        /// <summary>
        /// Counts timer ticks since a checkCode request was sent; it is reset to 0 on each
        /// submission and again when the timeout fires.
        /// </summary>
        private int timeTick;
        private IContainer components;
        private RtfLabel lblWifiSame;
        private LinkLabel lnkLANScreen;
        private WifiConnectModeTab wifiConnectMode;
        private ScanCodeCtrl scanCodeCtrl;
        private ScreenCodeCtrl screenCodeCtrl;
        private NetWorkPanel netPanel;
        private Timer timeOut;

        public WifiCloudConnectCtrl()
        {
            // InitializeComponent must run first because LoadVisualStyle sets fonts and sizes on
            // lblWifiSame and lnkLANScreen, which are null until created there.
            InitializeComponent();
            LoadVisualStyle();
        }

        /// <summary>
        /// Raised with the link label's own sender and arguments when the local cast link is
        /// clicked, so a host can switch away from the cloud page.
        /// </summary>
        public event EventHandler LANConnectEventHandle;

        public void UpdateLanguage()
        {
            OnLanguageChanged();
        }

        /// <summary>
        /// Called after every dialog and every checkCode outcome, so the pin view leaves its
        /// loading state.
        /// </summary>
        public void NotifyCancelLoading(bool validateVisible = false)
        {
            screenCodeCtrl.NotifyCancelLoading(validateVisible);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs once before the SizeChanged handler is attached, so the first layout comes from
            // the UpdateLayout call at the end of OnLanguageChanged.
            OnLanguageChanged();
            SizeChanged += (a, d) => { UpdateLayout(); };
            // Codes are regenerated only when the pin view becomes visible for a logged-in VIP
            // user, and the text and layout are then applied again.
            screenCodeCtrl.VisibleChanged += (a, d) =>
            {
                if (screenCodeCtrl.Visible && Account.IsLogged &&
                    CloudServiceMgr.UserLoginStatus == CloudServiceMgr.CloudLoginStatus.VIPStatus)
                {
                    screenCodeCtrl.GenerateCloudPinCode();
                    scanCodeCtrl.GenerateCloudQRCode();
                    OnLanguageChanged();
                }
            };
            lblWifiSame.SetDisable();
            netPanel.Height = DpiHelper.GetScaledValue(108, ScaleXY.Y);
            netPanel.ShowInfo();
            // Status is computed again here because the account may have changed since the
            // constructor's LoadVisualStyle call.
            GetCurrentLoginStatus();
            wifiConnectMode.SelectedIndex = WifiConnectModeTab.Index.CodeScreen;
            // Called directly so that the visibility of the code views matches the login state
            // right away.
            wifiConnectMode_SelectedIndexChanged();
            // These four subscriptions are on static publishers; Dispose removes exactly these
            // four.
            CloudServiceMgr.CheckPinCodeHandle += OnCheckPinCodeHandle;
            CloudServiceMgr.RequestAuthFailedHandle += OnRequestAuthFailedHandle;
            Account.RegisterStatusMightChanged += OnRegisterStatusMightChanged;
            Account.PassportLoginedStatusChanged += OnPassportLoginedStatusChanged;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                BehaviorData.AddCount("expose_cloudMirror", 1);
                wifiConnectMode.SelectedIndex = WifiConnectModeTab.Index.CodeScreen;
                wifiConnectMode_SelectedIndexChanged();
                // A fresh screen code is created whenever either the auth value or the code is
                // still an empty string.
                if (Account.CloudScreenAuth == "" || Account.CloudScreenCode == "")
                {
                    Account.InitCloudScreenCode();
                    screenCodeCtrl.GenerateCloudPinCode();
                    scanCodeCtrl.GenerateCloudQRCode();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The flag is cleared before ShowInfo, so one request reloads the panel during one
            // paint only.
            if (AppSettings.RefreshServiceName)
            {
                AppSettings.RefreshServiceName = false;
                netPanel.ShowInfo();
            }
        }

        private void LoadVisualStyle()
        {
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
            lblWifiSame.Font = Fonts.Font14;
            lnkLANScreen.Font = Fonts.Font14Bold;
            ForeColor = Color.FromArgb(102, 102, 102);
            // A height of 0 in MaximumSize leaves the height unlimited, so only the width is
            // capped, at the scaled control width minus 38.
            lblWifiSame.MaximumSize = DpiHelper.GetScaledSize(Width - 38, 0);
            GetCurrentLoginStatus();
        }

        /// <summary>
        /// Not logged in gives LoginStatus; logged in and either activated or license-registered
        /// gives VIPStatus; logged in without either gives BuyStatus.
        /// </summary>
        private void GetCurrentLoginStatus()
        {
            if (Account.IsLogged)
            {
                CloudServiceMgr.UserLoginStatus = (Account.IsActived || RegisterMgr.IsLicenseRegistered)
                    ? CloudServiceMgr.CloudLoginStatus.VIPStatus
                    : CloudServiceMgr.CloudLoginStatus.BuyStatus;
            }
            else
            {
                CloudServiceMgr.UserLoginStatus = CloudServiceMgr.CloudLoginStatus.LoginStatus;
            }
        }


        private void lnkLANScreen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LANConnectEventHandle?.Invoke(sender, e);
        }

        private void wifiConnectMode_SelectedIndexChanged()
        {
            // Both branches hide both views when the user is not logged in; otherwise exactly one
            // view is visible, chosen by the tab.
            if (wifiConnectMode.SelectedIndex == WifiConnectModeTab.Index.CodeScreen)
            {
                if (!Account.IsLogged)
                {
                    screenCodeCtrl.Visible = false;
                    scanCodeCtrl.Visible = false;
                    return;
                }
                screenCodeCtrl.Visible = true;
                scanCodeCtrl.Visible = false;
            }
            else
            {
                if (!Account.IsLogged)
                {
                    screenCodeCtrl.Visible = false;
                    scanCodeCtrl.Visible = false;
                    return;
                }
                screenCodeCtrl.Visible = false;
                scanCodeCtrl.Visible = true;
            }
        }

        private void screenCodeCtrl_CloudScreenShotHandle(object sender, EventArgs e)
        {
            // The pin text arrives as the sender's ToString value rather than in the event
            // arguments.
            var sPinCode = sender.ToString();
            if (string.IsNullOrEmpty(sPinCode)) return;
            // VIP info is refreshed from the server before the active and logged-in checks, so
            // those checks use current values; failing either check returns without any feedback.
            Account.RefreshVipInfoFromServer();
            if (!Account.IsActived || !Account.IsLogged)
            {
                return;
            }
            timeTick = 0;
            timeOut.Start();
            // Spaces are removed before comparing, so "123 456" is handled as "123456".
            sPinCode = sPinCode.Replace(" ", "");
            // A pin equal to this machine's own CloudScreenCode is not sent; the timer is stopped
            // and the failure dialog is shown.
            if (sPinCode.Equals(Account.CloudScreenCode))
            {
                timeOut.Stop();
                using (var form = new CloudScreenFailedForm())
                {
                    BehaviorData.AddCount("expose_mirrorFail", 1);
                    form.Height = DpiHelper.GetScaledValue(225, ScaleXY.Y);
                    form.ShowDialog(this);
                }

                NotifyCancelLoading();
            }
            else
            {
                // This only records two counters; the flow goes on to the durations check.
                if (!Account.HasBuyDurations)
                {
                    BehaviorData.AddCount("expose_experienceTips", 1);
                    BehaviorData.AddCount("click_experienceTips_experience", 1);
                }

                // With zero durations the request is not sent and the buy tip is shown instead;
                // any other value sends {"method":"checkCode","param":{"targetCode":"123456"}}
                // while the timer keeps running.
                if (Account.Durations == 0)
                {
                    timeOut.Stop();
                    BehaviorData.AddCount("expose_noTimeTips", 1);
                    using (var form = new CloudBuyTipFrom())
                    {
                        form.Height = DpiHelper.GetScaledValue(170, ScaleXY.Y);
                        form.ShowDialog(this);
                        NotifyCancelLoading();
                    }
                }
                else
                {
                    WXWSClientSendMessage(JsonConvert.SerializeObject(new
                    {
                        method = "checkCode",
                        param = new
                        {
                            targetCode = sPinCode
                        }
                    }));
                }
            }
        }

        private void timeOut_Tick(object sender, EventArgs e)
        {
            timeTick++;
            // At 1000 ms per tick the count first exceeds 10 on the eleventh tick, so the failure
            // dialog appears about 11 seconds after submission.
            if (timeTick > 10)
            {
                timeOut.Stop();
                timeTick = 0;
                ShowCloudScreenFailedForm();
            }
        }

        /// <summary>
        /// Builds a new account code and then redraws both views, passing true; any exception is
        /// logged at info level and not rethrown.
        /// </summary>
        private void screenCodeCtrl_RefreshCodeHandle(object sender, EventArgs e)
        {
            try
            {
                if (Account.IsLogged)
                {
                    Account.InitCloudScreenCode();
                    screenCodeCtrl.GenerateCloudPinCode(true);
                    scanCodeCtrl.GenerateCloudQRCode(true);
                }
            }
            catch (Exception ex)
            {
                log.InfoFormat("Request Refresh ScreenCode Exception , Message:{0}", ex.Message);
            }
        }


        private void OnRequestAuthFailedHandle()
        {
            try
            {
                // Loading is cancelled first so the pin view is released even if the reset below
                // throws.
                NotifyCancelLoading();
                if (Account.IsLogged)
                {
                    Account.InitCloudScreenCode();
                    screenCodeCtrl.GenerateCloudPinCode(true);
                    scanCodeCtrl.GenerateCloudQRCode(true);

                    log.Info("Start Call WXWSClientResetAuth  Method");
                    // Runs after InitCloudScreenCode so the reset uses the newly created
                    // CloudScreenAuth.
                    WXWSClientResetAuth(Account.CloudScreenAuth);
                }
            }
            catch (Exception ex)
            {
                log.InfoFormat("Request Reset Auth Exception , Message:{0}", ex.Message);
            }
        }

        /// <summary>
        ///     PinCode反馈
        /// </summary>
        private void OnCheckPinCodeHandle(object jsonData)
        {
            // The timer is stopped first so the timeout cannot show a second failure dialog for
            // the same request.
            timeOut.Stop();
            string strTargetCode = JsonHelper.GetJsonItemStrValue(jsonData as JToken, "target_code");
            string strTargetDevice =
                JsonHelper.GetJsonItemStrValue(jsonData as JToken, "target_device");
            string targetStatus = JsonHelper.GetJsonItemStrValue(jsonData as JToken, "target_status");
            string onlineStatus = JsonHelper.GetJsonItemStrValue(jsonData as JToken, "online_status");
            log.InfoFormat("Check Pin Code CallBack Start, Status={0},TargetDevice={1}", onlineStatus, targetStatus);
            // Any online_status other than "0" shows the failure dialog and returns before the
            // event is recorded.
            if (onlineStatus != "0")
            {
                ShowCloudScreenFailedForm();
                return;
            }
            // The event records one of two labels, chosen by whether target_device equals
            // "windows".
            var method = strTargetDevice == "windows" ? "电脑投电脑" : "电脑投手机";
            BehaviorData.AddEvent("click_cloudMirror_pinCode_project",
                new Dictionary<string, string> { { "method", method } });
            // The status handling is passed to SafeInvokeCallback, the same wrapper
            // ShowCloudScreenFailedForm uses for its dialog.
            this.SafeInvokeCallback(() =>
            {
                // "0" and "-1" show the failure dialog with the tip visible; "1" starts sharing;
                // "2" only ends loading; any other value changes nothing and leaves loading as it
                // is.
                switch (targetStatus)
                {
                    case "0":
                    case "-1":
                        log.InfoFormat("Check Pin Code CallBack Start, case 0 and -1, Status={0}, TargetDevice={1}",
                            onlineStatus, targetStatus);
                        ShowCloudScreenFailedForm(true);
                        break;
                    case "1":
                        log.InfoFormat("Check Pin Code CallBack Start, case 1 and targetStatus={0}", targetStatus);
                        var appId = (int)CommInfo.AppInfo.AppID;
                        // Sends {"method":"startShare","param":{"targetCode":...,"appId":N}},
                        // where appId is the numeric value of CommInfo.AppInfo.AppID.
                        WXWSClientSendMessage(JsonConvert.SerializeObject(new
                        {
                            method = "startShare",
                            param = new
                            {
                                targetCode = strTargetCode,
                                appId
                            }
                        }));
                        NotifyCancelLoading(false);
                        break;
                    case "2":
                        NotifyCancelLoading(false);
                        break;
                }
            });

            log.InfoFormat("Check Pin Code CallBack Complated, Status={0},TargetDevice={1}", onlineStatus,
                targetStatus);
        }

        /// <summary>
        /// The dialog is modal, so NotifyCancelLoading receives isVisibleTip only after the user
        /// closes it.
        /// </summary>
        private void ShowCloudScreenFailedForm(bool isVisibleTip = false)
        {
            this.SafeInvokeCallback(() =>
            {
                using (var form = new CloudScreenFailedForm())
                {
                    form.Height = DpiHelper.GetScaledValue(225, ScaleXY.Y);
                    BehaviorData.AddCount("expose_mirrorFail", 1);
                    form.ShowDialog(this);
                }

                NotifyCancelLoading(isVisibleTip);
            });
        }

        /// <summary>
        /// Unlike OnRegisterStatusMightChanged, this runs even while the control is hidden; the old
        /// client is destroyed before a new one is created with the auth value InitCloudScreenCode
        /// just produced.
        /// </summary>
        private void OnPassportLoginedStatusChanged(object sender, EventArgs e)
        {
            if (Account.IsActived || RegisterMgr.IsLicenseRegistered)
            {
                log.Info($"Call  OnPassportLoginedStatusChanged Vip=True");
                Account.InitCloudScreenCode();
                WXSocketClientDestory();
                WXWSClientCreate(Account.CloudScreenAuth);
                screenCodeCtrl.GenerateCloudPinCode(true);
                scanCodeCtrl.GenerateCloudQRCode(true);
            }
        }

        /// <summary>
        /// Ignored while hidden. For a VIP user it creates any missing codes, shows the view that
        /// matches the tab and sets VIPStatus; otherwise it sets BuyStatus or LoginStatus, asks the
        /// enclosing MirrorContentForm to show the cloud login panel and hides both views.
        /// </summary>
        private void OnRegisterStatusMightChanged(object sender, EventArgs e)
        {
            if (!Visible)
                return;
            if (Account.IsActived || RegisterMgr.IsLicenseRegistered)
            {
                if (Account.CloudScreenAuth == "" || Account.CloudScreenCode == "")
                {
                    Account.InitCloudScreenCode();
                    screenCodeCtrl.GenerateCloudPinCode();
                    scanCodeCtrl.GenerateCloudQRCode();
                }

                screenCodeCtrl.Visible = wifiConnectMode.SelectedIndex == WifiConnectModeTab.Index.CodeScreen;
                scanCodeCtrl.Visible = wifiConnectMode.SelectedIndex != WifiConnectModeTab.Index.CodeScreen;
                UserLoginStatus = CloudServiceMgr.CloudLoginStatus.VIPStatus;
            }
            else
            {
                if (Account.IsLogged)
                {
                    UserLoginStatus = CloudServiceMgr.CloudLoginStatus.BuyStatus;
                    // The MirrorContentForm is either the direct parent or the grandparent.
                    if (Parent is MirrorContentForm)
                        (Parent as MirrorContentForm).ShowPanel(MirrorContentForm.PanelIndex.CloudLoginPanel);
                    else
                        (Parent.Parent as MirrorContentForm).ShowPanel(MirrorContentForm.PanelIndex.CloudLoginPanel);
                }
                else
                {
                    UserLoginStatus = CloudServiceMgr.CloudLoginStatus.LoginStatus;
                    if (Parent is MirrorContentForm)
                        (Parent as MirrorContentForm).ShowPanel(MirrorContentForm.PanelIndex.CloudLoginPanel);
                    else
                        (Parent.Parent as MirrorContentForm).ShowPanel(MirrorContentForm.PanelIndex.CloudLoginPanel);
                }

                screenCodeCtrl.Visible = false;
                scanCodeCtrl.Visible = false;
            }
        }

        /// <summary>
        /// Stacks the children from the top down: the hint label, the network panel 10 below it and
        /// the tab 36 below that. The link sits 32 above the bottom, and the code views fill the
        /// space between. At unchanged scaling with Height 441 and a tab bottom of 216, the link
        /// Top is 409, the views' Top is 228 and their Height is 409 − 216 − 12 = 181.
        /// </summary>
        private void UpdateLayout()
        {
            SuspendLayout();
            lblWifiSame.Height = DpiHelper.GetScaledValue(38, ScaleXY.Y);
            lblWifiSame.Width = Width - lblWifiSame.Left;

            netPanel.Top = lblWifiSame.Bottom + DpiHelper.GetScaledValue(10, ScaleXY.Y);
            // Subtracting twice the left offset keeps equal margins on both sides.
            netPanel.Width = Width - netPanel.Left * 2;

            wifiConnectMode.Top = netPanel.Bottom + DpiHelper.GetScaledValue(36, ScaleXY.Y);
            wifiConnectMode.Left = DpiHelper.GetScaledValue(25, ScaleXY.X);
            wifiConnectMode.Width = Width - wifiConnectMode.Left * 2;

            lnkLANScreen.Top = Height - DpiHelper.GetScaledValue(32, ScaleXY.Y);
            lnkLANScreen.Left = DpiHelper.GetScaledValue(10, ScaleXY.X);

            // Both views share the same bounds, because only one of them is visible at a time.
            scanCodeCtrl.Top = screenCodeCtrl.Top = wifiConnectMode.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y) ;
            scanCodeCtrl.Height = screenCodeCtrl.Height = lnkLANScreen.Top - wifiConnectMode.Bottom -
                                                          DpiHelper.GetScaledValue(12, ScaleXY.Y) ;
            scanCodeCtrl.Width = screenCodeCtrl.Width = Width;
            ResumeLayout();
        }


        private void OnLanguageChanged()
        {
            // Texts are set before UpdateLayout because new text can change the label's size.
            SetWifiModeText();
            lnkLANScreen.Text = "<<" + LangEx.Get("LANScreen");
            scanCodeCtrl.UpdateLanguage("CloudScreenShotQR");
            screenCodeCtrl.UpdateLanguage("CloudScreenCode", "CloudscreenTip", "CloudScreenDevice");
            UpdateLayout();
        }

        /// <summary>
        /// The localized text marks a highlighted span with "$" and "%". For "Connect to $same
        /// Wi-Fi% first", "$" is found at 11 and removed, and "%" is then found at 21 in the
        /// shortened string and removed, so Select(11, 10) bolds "same Wi-Fi". A marker at index 0
        /// is neither removed nor used, and the span must be longer than one character.
        /// </summary>
        private void SetWifiModeText()
        {
            var ndex = -1; // 起始位置
            var ndex2 = -1; // 起始位置
            var newStr = LangEx.Get("PcConnectNet");
            ndex = newStr.IndexOf(Convert.ToChar("$"));
            if (ndex > 0)
                newStr = newStr.Remove(ndex, 1);
            ndex2 = newStr.IndexOf(Convert.ToChar("%"));
            if (ndex2 > 0)
                newStr = newStr.Remove(ndex2, 1);
            lblWifiSame.Text = newStr;
            if (ndex > 0 && ndex2 > 0 && ndex2 > ndex + 1)
            {
                lblWifiSame.Select(ndex, ndex2 - ndex);
                lblWifiSame.SelectionColor = Color.Black;
                lblWifiSame.SelectionFont = Fonts.Font15Bold;
                lblWifiSame.DeselectAll();
            }

            lblWifiSame.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
        }

        /// <summary>
        /// Static events hold references to their handlers, so detaching them here stops a disposed
        /// control from being kept alive and called back.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CloudServiceMgr.CheckPinCodeHandle -= OnCheckPinCodeHandle;
                CloudServiceMgr.RequestAuthFailedHandle -= OnRequestAuthFailedHandle;
                Account.RegisterStatusMightChanged -= OnRegisterStatusMightChanged;
                Account.PassportLoginedStatusChanged -= OnPassportLoginedStatusChanged;
            }
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the children and wires their events; the sizes and positions set here are
        /// replaced by UpdateLayout. The timer is owned by components, so it is disposed with them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            netPanel = new NetWorkPanel();
            screenCodeCtrl = new ScreenCodeCtrl();
            scanCodeCtrl = new ScanCodeCtrl();
            wifiConnectMode = new WifiConnectModeTab();
            lnkLANScreen = new LinkLabel();
            lblWifiSame = new RtfLabel();
            timeOut = new Timer(components);
            SuspendLayout();
            // netPanel
            netPanel.BackColor = Color.Transparent;
            netPanel.Font = new Font("Arial", 10.5F);
            netPanel.ForeColor = Color.FromArgb(102, 102, 102);
            netPanel.Location = new Point(32, 42);
            netPanel.Margin = new Padding(4, 4, 4, 4);
            netPanel.Name = "netPanel";
            netPanel.Size = new Size(235, 111);
            netPanel.TabIndex = 17;
            // screenCodeCtrl
            screenCodeCtrl.ForeColor = Color.FromArgb(102, 102, 102);
            screenCodeCtrl.Location = new Point(0, 299);
            screenCodeCtrl.Margin = new Padding(4);
            screenCodeCtrl.Name = "screenCodeCtrl";
            screenCodeCtrl.Size = new Size(230, 68);
            screenCodeCtrl.TabIndex = 16;
            screenCodeCtrl.CloudScreenShotHandle += screenCodeCtrl_CloudScreenShotHandle;
            screenCodeCtrl.RefreshCodeHandle += screenCodeCtrl_RefreshCodeHandle;
            // scanCodeCtrl
            scanCodeCtrl.Font = new Font("Arial", 10.5F);
            scanCodeCtrl.Location = new Point(12, 255);
            scanCodeCtrl.Margin = new Padding(4);
            scanCodeCtrl.Name = "scanCodeCtrl";
            scanCodeCtrl.Size = new Size(247, 95);
            scanCodeCtrl.TabIndex = 15;
            // wifiConnectMode
            wifiConnectMode.BackColor = Color.Transparent;
            wifiConnectMode.HoverIndex = WifiConnectModeTab.Index.CodeScreen;
            wifiConnectMode.Location = new Point(20, 180);
            wifiConnectMode.Margin = new Padding(0);
            wifiConnectMode.Name = "wifiConnectMode";
            wifiConnectMode.ScreenShotMode = WifiConnectModeTab.ScreenMode.CloudScreen;
            wifiConnectMode.SelectedIndex = WifiConnectModeTab.Index.CodeScreen;
            wifiConnectMode.Size = new Size(230, 36);
            wifiConnectMode.TabIndex = 14;
            wifiConnectMode.SelectedIndexChanged += wifiConnectMode_SelectedIndexChanged;
            // lnkLANScreen
            lnkLANScreen.ActiveLinkColor = Color.FromArgb(13, 132, 251);
            lnkLANScreen.AutoSize = true;
            lnkLANScreen.LinkBehavior = LinkBehavior.HoverUnderline;
            lnkLANScreen.LinkColor = Color.FromArgb(13, 132, 251);
            lnkLANScreen.Location = new Point(6, 397);
            lnkLANScreen.Name = "lnkLANScreen";
            lnkLANScreen.Size = new Size(175, 15);
            lnkLANScreen.TabIndex = 8;
            lnkLANScreen.TabStop = true;
            lnkLANScreen.Text = "Return to local cast ";
            lnkLANScreen.LinkClicked += lnkLANScreen_LinkClicked;
            // lblWifiSame
            lblWifiSame.AutoSize = true;
            lblWifiSame.BackColor = Color.White;
            lblWifiSame.BorderStyle = BorderStyle.None;
            lblWifiSame.Cursor = Cursors.Arrow;
            lblWifiSame.Enabled = false;
            lblWifiSame.ForeColor = Color.Black;
            lblWifiSame.Location = new Point(32, 14);
            lblWifiSame.Margin = new Padding(0);
            lblWifiSame.Name = "lblWifiSame";
            lblWifiSame.ReadOnly = true;
            lblWifiSame.ScrollBars = RichTextBoxScrollBars.None;
            lblWifiSame.Size = new Size(283, 36);
            lblWifiSame.TabIndex = 7;
            lblWifiSame.Text = "wifi same network ";
            // timeOut
            timeOut.Interval = 1000;
            timeOut.Tick += timeOut_Tick;
            // WifiCloudConnectCtrl
            AutoScaleDimensions = new SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            Controls.Add(netPanel);
            Controls.Add(screenCodeCtrl);
            Controls.Add(scanCodeCtrl);
            Controls.Add(wifiConnectMode);
            Controls.Add(lnkLANScreen);
            Controls.Add(lblWifiSame);
            Margin = new Padding(0);
            Name = "WifiCloudConnectCtrl";
            Size = new Size(317, 441);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
