using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Newtonsoft.Json.Linq;
using Peers;
using Xunit;
using Zenvitor.ZenbeVex.WebConnect;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// The Wi-Fi web link with a stand-in phone (stubs/Peers) on 127.0.0.1: discovery, QR-code
    /// link, PPT remote and phone notifications. The PPT remote makes the laser dot form, so these
    /// run with the screen tests.
    /// </summary>
    [Collection(ScreenCollection.Name)]
    public class WebTests
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        [DllImport("libzv_ppt.so")]
        private static extern void zv_ppt_open(int count, int inWps);

        /// <summary>
        /// A phone announces itself on UDP 4486 and gets a channel; its request to mirror reaches
        /// the request event and the answer reaches the phone; its StartCast asks the new-cast
        /// gate, and a refused cast makes no cast session.
        /// </summary>
        [Fact]
        public void AnnouncedPhoneGetsChannelAndAsksToMirror()
        {
            var requests = new BlockingCollection<string>();
            WebRequestMirrorToHandler onRequest = (name, ipPort, cancel) =>
            {
                requests.Add(name + "|" + ipPort + "|" + cancel);
                // As AppMainForm answers when no confirmation is asked.
                WebServiceMgr.SendChannelMessage(ipPort, "AllowMirrorToPc");
            };
            var gateAsked = new ManualResetEventSlim();
            WebServiceMgr.RequestMirrorToPc += onRequest;
            WebServiceMgr.WebMiraNewCastAllowed = () =>
            {
                gateAsked.Set();
                return false;
            };
            WebServiceMgr.StartService();
            try
            {
                using (var phone = new Phone(18611))
                {
                    WebSocketConnection channel = null;
                    for (int i = 0; i < 20 && channel == null; i++)
                    {
                        phone.Announce(4486);
                        channel = phone.Accept("/channel.do", TimeSpan.FromMilliseconds(500));
                    }
                    Assert.NotNull(channel);
                    Assert.Contains("\"castType\":1,\"linkType\":0", channel.Query);
                    Assert.NotNull(channel.Receive(m => m.StartsWith("{\"Action\":\"NotifyCastServer\""), Wait));

                    channel.Send("{\"Action\":\"RequestMirrorToPc\",\"Name\":\"Pixel\"}");
                    Assert.True(requests.TryTake(out string request, Wait));
                    Assert.Equal("Pixel|127.0.0.1:18611|False", request);
                    Assert.NotNull(channel.Receive(m => m == "{\"Action\":\"AllowMirrorToPc\"}", Wait));

                    channel.Send("{\"Action\":\"StartCast\",\"IP\":\"127.0.0.1\",\"Port\":\"18611\",\"VersionCode\":\"1500\"}");
                    Assert.True(gateAsked.Wait(Wait));
                    // Under Mono a cast cannot open (WebMiraData.Start names AppMainForm), so the
                    // refusal shows as no cast session made.
                    var sessions = (ICollection)typeof(WebServiceMgr).GetField("webSessionDatas", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                    Assert.False(SpinWait.SpinUntil(() => sessions.Count > 0, 1000));
                }

                // Once stopped, the discovery listener answers no phone.
                WebServiceMgr.StopService();
                Thread.Sleep(300);
                using (var late = new Phone(18619))
                {
                    late.Announce(4486);
                    Assert.Null(late.Accept("/channel.do", TimeSpan.FromSeconds(2)));
                }
            }
            finally
            {
                WebServiceMgr.StopService();
                WebServiceMgr.RequestMirrorToPc -= onRequest;
                WebServiceMgr.WebMiraNewCastAllowed = null;
            }
        }

        /// <summary>
        /// A phone that scanned the QR code sends startLink to the QR service, which closes the
        /// request and opens a channel to the phone marked as a QR-code link.
        /// </summary>
        [Fact]
        public void QrCodeLinkOpensChannelToPhone()
        {
            WebQR.StartService();
            try
            {
                using (var phone = new Phone(18612))
                {
                    Assert.True(phone.LinkByQrCode(WebQR.Port));
                    WebSocketConnection channel = phone.Accept("/channel.do", Wait);
                    Assert.NotNull(channel);
                    Assert.Contains("\"linkType\":1", channel.Query);
                }
            }
            finally
            {
                WebQR.StopService();
            }
        }

        /// <summary>
        /// The phone's StartPPT opens ppt.do; its commands start, page and end the show in the PPT
        /// engine stand-in and move the laser dot, and each play state goes back to the phone.
        /// </summary>
        [Fact]
        public void PptRemoteDrivesSlideShowAndLaser()
        {
            var states = new BlockingCollection<string>();
            Action<bool, int> onState = (connected, type) => states.Add(connected + "," + type);
            WebServiceMgr.PPTConnectStateChanged += onState;
            zv_ppt_open(5, 0);
            try
            {
                using (var phone = new Phone(18613))
                {
                    Assert.NotNull(WebServiceMgr.CreateWebChannel(IPAddress.Loopback, phone.Port, 0));
                    WebSocketConnection channel = phone.Accept("/channel.do", Wait);
                    Assert.NotNull(channel);
                    channel.Send("{\"Action\":\"StartPPT\",\"IP\":\"127.0.0.1\",\"Port\":\"18613\"}");
                    Assert.NotNull(channel.Receive(m => m == "{\"Action\":\"PPTConnectResp\",\"State\":1}", Wait));
                    WebSocketConnection ppt = phone.Accept("/ppt.do", Wait);
                    Assert.NotNull(ppt);
                    Assert.True(states.TryTake(out string state, Wait));
                    Assert.Equal("True,3", state);

                    ppt.Send("{\"Action\":\"ReqPPTStart\"}");
                    Assert.NotNull(ppt.Receive(m => m == StateNotify(1, 1, 5), Wait));
                    ppt.Send("{\"Action\":\"ReqPPTJump\",\"Type\":1}");
                    Assert.NotNull(ppt.Receive(m => m == StateNotify(1, 2, 5), Wait));
                    ppt.Send("{\"Action\":\"ReqPPTJump\",\"Type\":0}");
                    Assert.NotNull(ppt.Receive(m => m == StateNotify(1, 1, 5), Wait));

                    ppt.Send("{\"Action\":\"MouseMove\",\"X\":300,\"Y\":200}");
                    ppt.Send("{\"Action\":\"GetMousePosition\"}");
                    string position = ppt.Receive(m => m.StartsWith("{\"Action\":\"MousePosition\""), Wait);
                    Assert.StartsWith("{\"Action\":\"MousePosition\",\"X\":300,\"Y\":200,", position);
                    Assert.Equal(new Point(300, 200), LaserLightForm.Instance.CursorPos);

                    ppt.Send("{\"Action\":\"ReqPPTEnd\"}");
                    Assert.NotNull(ppt.Receive(m => m == StateNotify(0, 0, 0), Wait));
                    ppt.Close();
                    Assert.True(states.TryTake(out state, Wait));
                    Assert.Equal("False,3", state);
                }
            }
            finally
            {
                WebServiceMgr.PPTConnectStateChanged -= onState;
                zv_ppt_open(0, 0);
            }
        }

        /// <summary>
        /// A notification reaching the phone comes over its channel to the channel's subscribers
        /// (the Android mirror window), which turn it into a phone message with its app logo.
        /// </summary>
        [Fact]
        public void PhoneNotificationOverChannelBecomesPhoneMessage()
        {
            string logo;
            using (var bitmap = new Bitmap(24, 16))
            using (var png = new MemoryStream())
            {
                bitmap.Save(png, ImageFormat.Png);
                logo = Convert.ToBase64String(png.ToArray());
            }
            using (var phone = new Phone(18614))
            {
                WebChannel webChannel = WebServiceMgr.CreateWebChannel(IPAddress.Loopback, phone.Port, 0);
                var messages = new BlockingCollection<string>();
                webChannel.ChannelMessage += (sender, message) => messages.Add(message);
                WebSocketConnection channel = phone.Accept("/channel.do", Wait);
                Assert.NotNull(channel);

                channel.Send("{\"Action\":\"ReceiveNotification\",\"Title\":\"Mail\",\"Message\":\"Lunch?\",\"Logo\":\"" + logo + "\"}");
                string text;
                do
                {
                    Assert.True(messages.TryTake(out text, Wait));
                }
                while (text == "Opened");
                WebPhoneMessage message = JsonHelper.JsonToWebPhoneMessage(JToken.Parse(text));
                Assert.True(WebPhoneMessage.IsWebPhoneMessage(message.Action));
                Assert.Equal(new[] { "Mail", "Lunch?" }, new[] { message.Title, message.Message });
                Assert.Equal(new Size(24, 16), message.LogoImage.Size);
            }
        }

        private static string StateNotify(int state, int index, int count)
        {
            return string.Format("{{\"Action\":\"PPTStateNotify\",\"State\":{0},\"Index\":{1},\"PageCount\":{2},\"ErrorCode\":0}}", state, index, count);
        }
    }
}
