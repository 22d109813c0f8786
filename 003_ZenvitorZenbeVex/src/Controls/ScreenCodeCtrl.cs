/*
 * Holds the state and public entry points of a pin-code panel that shows this machine's own code
 * and accepts another device's code. In cloud mode the code is the account's cloud screen code
 * split into three groups, and the first display also runs WXAgoraInit and creates the WebSocket
 * client on a worker thread. In LAN mode the code is derived from the most likely local IPv4
 * address, computed on a worker thread and drawn through SafeInvokeCallback. The mode follows
 * whether the parent is a WifiLANConnectCtrl and is rechecked on every visibility change.
 */
using Zenvitor.ZenbeVex.Mirror;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using log4net;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class ScreenCodeCtrl : UserControl
    {
        [DllImport("user32", EntryPoint = "HideCaret")]
        static extern bool HideCaret(IntPtr hWnd);
        public event EventHandler CloudScreenShotHandle;
        public event EventHandler RefreshCodeHandle;

        private Color nomalColor = Color.FromArgb(196, 196, 196);
        private Color hoverColor = Color.FromArgb(13, 131, 251);

        /// <summary>
        /// Defaults to LAN mode until the first VisibleChanged event reads the parent type.
        /// </summary>
        private bool IsLANScreenShot = true;
        private bool LANPinCodeComplated = false;
        private static string agoralogPath = Path.Combine(AppSettings.UserAppDataPath, "log\\Zenvitor.Agora.Svr.log");

        public ScreenCodeCtrl()
        {
            InitializeComponent();
            LoadVisualStyle();
        }

        public void UpdateLanguage(string langStr, string langStrTip, string langOtherDevice)
        {
            this.lblScreenCode.Text = LangEx.Get(langStr);
            this.btnScreenTip.SetToolTipText(LangEx.Get(langStrTip));
            this.lblScreenOthersDevice.Text = LangEx.Get(langOtherDevice);

            OnLanguageChanged();
        }

        public void GenerateCloudPinCode(bool isRefresh = false)
        {
            this.lblCode.Width = this.Width - DpiHelper.GetScaledValue(30, ScaleXY.X);
            // Requires a code of at least 6 characters, or Substring throws; "123456789" is shown
            // as "123 456 789".
            if (isRefresh ||(Account.CloudScreenCode != "" && Account.CloudScreenAuth != ""))
            {
                string str1 = Account.CloudScreenCode.Substring(0, 3);
                string str2 = Account.CloudScreenCode.Substring(3, 3);
                string str3 = Account.CloudScreenCode.Substring(6);
                lblCode.Text = str1 +" "+ str2 + " " + str3;
                this.lblCode.Left = (this.Width - this.lblCode.Width) / 2;
                lblCode.Font = Fonts.Font26Bold;
                // This static flag is set right after the task is queued, so later calls,
                // including refreshes, skip the initialisation.
                if (!Mirror.CloudLib.CloudServiceMgr.CloudPinCodeComplated)
                {
                    Task.Factory.StartNew(() =>
                    {
                        log.InfoFormat("Cloud Init WxAgoraInit() Start");
                        Mirror.CloudLib.CloudLib.WXAgoraInit(agoralogPath);
                        log.InfoFormat("Cloud Init WxAgoraInit() Complated");
                        log.InfoFormat("Request WebSocket Starting:{0}", DateTime.Now);
                        Mirror.CloudLib.CloudServiceMgr.WXWSClientCreate(Account.CloudScreenAuth);
                    });
                }
                Mirror.CloudLib.CloudServiceMgr.CloudPinCodeComplated = true;
            }
            // Shown only when logged out with no code and no auth, in a smaller font for the
            // longer message.
            if (!Account.IsLogged && Account.CloudScreenCode == "" && Account.CloudScreenAuth == "")
            {
                this.lblCode.Text = LangEx.Get("GoConnectNetWork");
                lblCode.Font = Fonts.Font18Bold;
                this.lblCode.Left = (this.Width - this.lblCode.Width) / 2;
            }
                
        }

        public void GenerateLANPinCode()
        {
            // The flag is set later on the UI thread inside GeneratePinCode, so each call made
            // before that callback runs queues another generation.
            if (LANPinCodeComplated)
                return;
            Task.Factory.StartNew(() => {

                GeneratePinCode();
            });
            
        }

        /// <summary>
        /// Clears the button's loading state; validateVisible decides whether the red hint is
        /// shown.
        /// </summary>
        public void NotifyCancelLoading(bool validateVisible)
        {
            this.roundScreenCtrl.ButtonLoading = false;

            lblInputCode.Visible = validateVisible;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.SizeChanged += (a, d) => { UpdateLayout(); };

            // Each visibility change resets the input control and re-reads the mode from the
            // current parent.
            this.VisibleChanged += (a, d) =>
            {
                this.roundScreenCtrl.InitLoadRoundCtrl();
                this.IsLANScreenShot = this.Parent is WifiLANConnectCtrl;
            };
        }

        private void GeneratePinCode()
        {
            log.InfoFormat("GeneratePinCode Start");
            List<IPAddress> ipAddress = NetHelper.GetAddressIP();
            IPAddress bestIp = NetHelper.MostLikelyUsingIP(ipAddress);

            this.SafeInvokeCallback(
                () =>
                {
                    this.lblCode.Width = this.Width - DpiHelper.GetScaledValue(30, ScaleXY.X);
                    // A loopback address together with the "not connected" network label means
                    // there is no usable network, so a prompt replaces the code.
                    if(bestIp.ToString()== "127.0.0.1" && NetInfoPanel.NetWorkName == LangEx.Get("NotConnectNetWork"))
                    {
                        lblCode.Text = LangEx.Get("GoConnectNetWork");
                        lblCode.Font = Fonts.Font18Bold;
                        this.lblCode.Left = (this.Width - this.lblCode.Width) / 2;
                    }
                    else
                    {
                        this.lblCode.Text = IpToPinCode(bestIp);
                        lblCode.Font = Fonts.Font26Bold;
                        this.lblCode.Left = (this.Width - this.lblCode.Width) / 2;
                    }
                    LANPinCodeComplated = true;

                });
        }

        private string IpToPinCode(IPAddress ip)
        {
            if (ip.AddressFamily != AddressFamily.InterNetwork)
            {
                return "";
            }
            log.InfoFormat("Pin code using ip {0}", ip.ToString());

            byte[] bytes = ip.GetAddressBytes();
            if (bytes[0] == 192 && bytes[1] == 168)
            {
                return String.Format("{0:X2}{1:X2}", bytes[2], bytes[3]);
            }

            return String.Format("{0:X2}{1:X2}{2:X2}{3:X2}", bytes[0], bytes[1], bytes[2], bytes[3]);
        }
    }
}
