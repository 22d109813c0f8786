/*
 * Shows a QR code under a centred caption. The code comes either from the account's cloud screen
 * code or, when the control is hosted inside a WifiLANConnectCtrl, from a JSON payload of this
 * machine's IP addresses and the WebQR service port. QR images are built off the UI thread and are
 * assigned through SafeBeginInvokeCallback. The LAN code is drawn once per instance, guarded by
 * IsGenerateQRCode, when the control becomes visible; if the WebQR service is not yet running, it
 * is started first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.WebConnect;
using log4net;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class ScanCodeCtrl : UserControlEx
    {
        /// <summary>
        /// Set on the UI thread after the first LAN QR image is shown; once it is true,
        /// GenerateQRCode returns early.
        /// </summary>
        private bool IsGenerateQRCode = false;
        private bool IsLANScreen;

        public ScanCodeCtrl()
        {
            InitializeComponent();
            lblSCode.Font = Fonts.Font14;
            lblSCode.ForeColor = Color.FromArgb(102, 102, 102);
        }

        public void UpdateLanguage(string langStr)
        {
            lblSCode.Text = LangEx.Get(langStr);
            UpdateLayout();
        }

        public void GenerateCloudQRCode(bool isRefresh= false)
        {
            // isRefresh skips the account checks; otherwise UseAccount must be set and the cloud
            // screen code must be non-empty.
            if (isRefresh||(Account.UseAccount && Account.CloudScreenCode != ""))
            {
                Task.Factory.StartNew(() => {
                    var cloudImage = QRCodeHelper.GenerateQRCodeImage(Account.CloudScreenCode);
                    // The image is created on a worker thread, so the assignment and the
                    // completion flag are marshalled to the UI thread.
                    this.SafeBeginInvokeCallback(
                        () =>
                        {
                            picScanCode.Image = cloudImage;
                            Mirror.CloudLib.CloudServiceMgr.CloudScanCodeComplated = true;
                        });
                });
                
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.SizeChanged += (a, d) => { UpdateLayout(); };
            // The parent is checked only here, so the LAN or cloud decision is fixed at load time.
            IsLANScreen = this.Parent is WifiLANConnectCtrl;

            this.VisibleChanged += (a, d) =>
            {
                if (this.Visible && !DesignMode)
                {
                    // In cloud mode the image is drawn only through GenerateCloudQRCode.
                    if (!IsLANScreen)
                        return;
                    if (WebQR.IsServiceRunning)
                    {
                        GenerateQRCode();
                    }
                    else
                    {
                        // GenerateQRCode runs when the service signals readiness, and StartService
                        // runs on a worker so the UI is not blocked.
                        WebQR.ServiceReady += GenerateQRCode;
                        Task.Factory.StartNew(() =>
                        {
                            WebQR.StartService();
                        });
                    }
                }
            };
        }

        private void GenerateQRCode()
        {
            if (IsGenerateQRCode)
                return;
            StringBuilder builderStr = new StringBuilder();
            builderStr.Append("[");
            List<System.Net.IPAddress> ipAddress = NetHelper.GetAddressIP();
            for (int i = 0; i < ipAddress.Count; i++)
            {
                builderStr.Append("\"");
                builderStr.Append(ipAddress[i].ToString());
                builderStr.Append("\"");
                if (i < ipAddress.Count-1)
                {
                    builderStr.Append(",");
                }
            }
            builderStr.Append("]");
            string qrCodeContent = string.Format("{{\"id\":\"ZenbeVex\",\"ip\":{0},\"port\":{1}}}", builderStr.ToString(), WebQR.Port);
            this.SafeBeginInvokeCallback(
                () =>
                {
                    picScanCode.Image = QRCodeHelper.GenerateQRCodeImage(qrCodeContent);
                    IsGenerateQRCode = true;
                });
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();

            // Centres both children horizontally; their vertical positions stay as set in the
            // designer.
            lblSCode.Left = (this.Width - lblSCode.Width) / 2;
            picScanCode.Left = (this.Width - picScanCode.Width) / 2;

            this.ResumeLayout();
        }
    }
}
