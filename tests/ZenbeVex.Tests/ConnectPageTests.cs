using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Zenvitor.ZenbeVex.Controls;
using Zenvitor.ZenbeVex.WebConnect;
using Xunit;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// The Wi-Fi tab of the connect page, shown as the content form shows it: what it tells the
    /// user about this PC's network, the PIN a phone types in and the QR code a phone scans. The
    /// test run's network namespace has loopback only.
    /// </summary>
    [Collection(ScreenCollection.Name)]
    public class ConnectPageTests
    {
        private static void ChooseTab(WifiConnectModeTab tab, int x)
        {
            var e = new MouseEventArgs(MouseButtons.Left, 1, x, tab.Height / 2, 0);
            ScreenTests.Raise(tab, "OnMouseMove", e);
            ScreenTests.Raise(tab, "OnMouseClick", e);
        }

        /// <summary>
        /// The network panel shows this PC's name and address and, with loopback only, that it is
        /// not connected; the PIN tab then asks to connect to a network (from a LAN address the PIN
        /// is its bytes in hex, two of them for 192.168.x.y); the QR tab starts the QR service and
        /// shows a code that decodes to this PC's addresses and the port the service listens on.
        /// </summary>
        [Fact]
        public void WifiTabShowsNetworkPinAndQrCodeOfThisPc()
        {
            ScreenTests.UseProgramLanguage();
            NetInfoPanel.InitNetInfo();
            var panel = new ConnectControlPanel();
            using (ScreenTests.Host(panel))
            {
                var wifi = panel.Controls.OfType<WifiLANConnectCtrl>().Single();
                var net = ScreenTests.Find<NetWorkPanel>(wifi, "netPanel");
                Assert.Equal("127.0.0.1", ScreenTests.Find<Label>(net, "lblIpVal").Text);
                Assert.Equal(AirPlayHelper.AirPlaySvrName, ScreenTests.Find<Label>(net, "lblPcValue").Text);
                Assert.Equal(LangEx.Get("NotConnectNetWork"), ScreenTests.Find<Label>(net, "lblNetVal").Text);

                var tab = ScreenTests.Find<WifiConnectModeTab>(wifi, "wifiConnectMode");
                ChooseTab(tab, tab.Width / 2);
                var pin = ScreenTests.Find<ScreenCodeCtrl>(wifi, "screenCodeCtrl");
                var code = ScreenTests.Find<TextBox>(pin, "lblCode");
                ScreenTests.PumpUntil(() => code.Text == LangEx.Get("GoConnectNetWork"));
                Assert.True(pin.Visible);
                Assert.Equal(LangEx.Get("GoConnectNetWork"), code.Text);
                MethodInfo ipToPin = typeof(ScreenCodeCtrl).GetMethod("IpToPinCode", BindingFlags.Instance | BindingFlags.NonPublic);
                Assert.Equal("0123", ipToPin.Invoke(pin, new object[] { IPAddress.Parse("192.168.1.35") }));
                Assert.Equal("0A000105", ipToPin.Invoke(pin, new object[] { IPAddress.Parse("10.0.1.5") }));

                ChooseTab(tab, tab.Width - 5);
                var qr = ScreenTests.Find<PictureBox>(ScreenTests.Find<ScanCodeCtrl>(wifi, "scanCodeCtrl"), "picScanCode");
                try
                {
                    ScreenTests.PumpUntil(() => qr.Image != null);
                    var content = JObject.Parse(new ZXing.BarcodeReader().Decode((Bitmap)qr.Image).Text);
                    Assert.Equal("ZenbeVex", (string)content["id"]);
                    Assert.Equal(NetHelper.GetAddressIP().Select(ip => ip.ToString()), content["ip"].Select(ip => (string)ip));
                    Assert.Equal(WebQR.Port, (int)content["port"]);
                    using (var phone = new TcpClient())
                    {
                        phone.Connect(IPAddress.Loopback, (int)content["port"]);
                    }
                }
                finally
                {
                    WebQR.StopService();
                }
            }
        }
    }
}
