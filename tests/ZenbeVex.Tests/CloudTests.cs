using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using Zenvitor.CommUtilities;
using Zenvitor.ZenbeVex.Controls;
using Zenvitor.ZenbeVex.Mirror.CloudLib;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// Cloud mirroring by screen code on the cloud page (WifiCloudConnectCtrl), over the cloud
    /// engine stand-in (stubs/native/agora.c): the test plays the gateway and the remote user and
    /// stands in for AppMainForm's cloud handlers. The account stand-in is signed out; only these
    /// tests set it to paid. They show the cloud page, so they run with the screen tests.
    /// </summary>
    [Collection(ScreenCollection.Name)]
    public class CloudTests
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);
        private const string OwnCode = "123456789";

        [DllImport("libzv_agora.so")]
        private static extern void zv_agora_gateway(string message);

        [DllImport("libzv_agora.so")]
        private static extern int zv_agora_sent(StringBuilder buffer, int size);

        [DllImport("libzv_agora.so")]
        private static extern void zv_agora_video(uint uid, int width, int height, int rotate);

        [DllImport("libzv_agora.so")]
        private static extern void zv_agora_offline(uint uid, int reason);

        /// <summary>
        /// Signed out, the cloud page asks for sign-in and offers no code to cast with.
        /// </summary>
        [Fact]
        public void SignedOutStopsAtSignIn()
        {
            using (var form = ShowCloudPage(out WifiCloudConnectCtrl page))
            {
                Assert.Equal(CloudServiceMgr.CloudLoginStatus.LoginStatus, CloudServiceMgr.UserLoginStatus);
                Assert.False(ScreenTests.Find<ScreenCodeCtrl>(page, "screenCodeCtrl").Visible);
                Assert.False(ScreenTests.Find<ScanCodeCtrl>(page, "scanCodeCtrl").Visible);
            }
        }

        /// <summary>
        /// With a paid account the code typed on the cloud page goes to the gateway; once the
        /// target accepts, this PC joins the Agora channel as the sender, and the remote user
        /// leaving ends the share.
        /// </summary>
        [Fact]
        public void PaidAccountCastsToTypedCode()
        {
            FieldInfo durations = typeof(Account).GetField("durations", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.True(durations != null, "The account stand-in has no cloud time to set (Account.durations).");
            var events = new BlockingCollection<string>();
            Action onSuccess = () => events.Add("success");
            Action onComplated = () => events.Add("complated");
            CloudServiceMgr.MirrorSuccessHandle += onSuccess;
            CloudServiceMgr.MirrorComplatedHandle += onComplated;
            CloudServiceMgr.GetRenderWindowHandle = (sender, receiver) => IntPtr.Zero;
            // As the program's start tells the shared library about the app (startShare sends its id).
            CommInfo.AppInfo = (CommAppInfo)typeof(App).Assembly.GetType("Zenvitor.ZenbeVex.Program")
                .GetMethod("GetCommAppInfo", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            SetPaidAccount(true);
            durations.SetValue(null, 3600);
            try
            {
                using (var form = ShowCloudPage(out WifiCloudConnectCtrl page))
                {
                    Assert.True(Pump(() => CloudServiceMgr.socketObject != IntPtr.Zero));
                    var code = ScreenTests.Find<RoundScreenCtrl>(page, "roundScreenCtrl");
                    code.SearchText = "987 654 321";
                    PressEnter(code.Controls.OfType<TextBox>().Single());
                    Assert.Equal("{\"method\":\"checkCode\",\"param\":{\"targetCode\":\"987654321\"}}", WaitSent("checkCode"));

                    Gateway("{\"status\":205,\"data\":{\"target_code\":\"987654321\",\"target_device\":\"android\",\"target_status\":\"1\",\"online_status\":\"0\"}}");
                    Assert.Equal("{\"method\":\"startShare\",\"param\":{\"targetCode\":\"987654321\",\"appId\":" + (int)App.ProductID + "}}", WaitSent("startShare"));

                    Gateway(AuthAccept(OwnCode, "windows", "987654321", "android"));
                    Assert.Contains("\"channel_name\":\"room7\"", WaitSent("joinSuccess"));
                    Assert.Equal("success", Next(events));
                    Assert.True(CloudServiceMgr.IsStartCloudScreen);

                    zv_agora_offline(987654321, 0);
                    Assert.Contains("\"channel_name\":\"room7\"", WaitSent("stopShare"));
                    string finished;
                    do
                    {
                        finished = Next(events);
                    }
                    while (finished == "success");
                    Assert.Equal("complated", finished);
                    Assert.False(CloudServiceMgr.IsStartCloudScreen);
                }
            }
            finally
            {
                SetPaidAccount(false);
                durations.SetValue(null, 0);
                CloudServiceMgr.MirrorSuccessHandle -= onSuccess;
                CloudServiceMgr.MirrorComplatedHandle -= onComplated;
                CloudServiceMgr.GetRenderWindowHandle = null;
            }
        }

        /// <summary>
        /// With a paid account a phone that typed this PC's code is accepted; the Agora channel
        /// shows its screen, the turned video size reaches the window and its leaving ends it.
        /// </summary>
        [Fact]
        public void PaidAccountReceivesCastToItsCode()
        {
            var events = new BlockingCollection<string>();
            Action onShow = () => events.Add("show");
            Action onHide = () => events.Add("hide");
            CloudServiceMgr.MirrorShowHandle += onShow;
            CloudServiceMgr.MirrorHideHandle += onHide;
            CloudServiceMgr.WXAgoraSizeChangedHandle = (w, h) => events.Add(w + "x" + h);
            CloudServiceMgr.GetRenderWindowHandle = (sender, receiver) =>
            {
                events.Add(sender + ">" + receiver);
                return IntPtr.Zero;
            };
            SetPaidAccount(true);
            try
            {
                using (var form = ShowCloudPage(out WifiCloudConnectCtrl page))
                {
                    Assert.True(Pump(() => CloudServiceMgr.socketObject != IntPtr.Zero));
                    // A gateway error page that is not JSON is logged and passed over.
                    Gateway("<html>502 Bad Gateway</html>");
                    Gateway("{\"status\":201,\"data\":{\"channel_name\":\"room8\"}}");
                    Assert.Contains("\"channel_name\":\"room8\"", WaitSent("acceptShare"));

                    Gateway(AuthAccept("555000111", "android", OwnCode, "windows"));
                    Assert.Equal("android>windows", Next(events));
                    Assert.Equal("show", Next(events));

                    zv_agora_video(555000111, 720, 1280, 90);
                    Assert.Equal("1280x720", Next(events));

                    zv_agora_offline(555000111, 1);
                    Assert.Equal("hide", Next(events));
                    Assert.Contains("\"channel_name\":\"room8\"", WaitSent("stopShare"));
                }
            }
            finally
            {
                SetPaidAccount(false);
                CloudServiceMgr.MirrorShowHandle -= onShow;
                CloudServiceMgr.MirrorHideHandle -= onHide;
                CloudServiceMgr.WXAgoraSizeChangedHandle = null;
                CloudServiceMgr.GetRenderWindowHandle = null;
            }
        }

        /// <summary>
        /// The gateway's 110 reply: the Agora token and channel for sender and receiver.
        /// </summary>
        private static string AuthAccept(string sender, string senderDevice, string receiver, string receiverDevice)
        {
            return "{\"status\":110,\"data\":{\"token\":\"tk\",\"channel_name\":\"" + (sender == OwnCode ? "room7" : "room8") +
                "\",\"sender\":\"" + sender + "\",\"sender_name\":\"S\",\"sender_device\":\"" + senderDevice +
                "\",\"receiver\":\"" + receiver + "\",\"receiver_device\":\"" + receiverDevice + "\",\"receiver_name\":\"R\"}}";
        }

        /// <summary>
        /// Signs the account stand-in in as paid, with this PC's screen code, or back out.
        /// </summary>
        private static void SetPaidAccount(bool paid)
        {
            const BindingFlags Static = BindingFlags.NonPublic | BindingFlags.Static;
            typeof(Account).GetField("actived", Static).SetValue(null, paid);
            typeof(Account).GetField("logged", Static).SetValue(null, paid);
            typeof(Account).GetProperty("CloudScreenCode").SetValue(null, paid ? OwnCode : "");
            typeof(Account).GetProperty("CloudScreenAuth").SetValue(null, paid ? "auth" : "");
        }

        private static Form ShowCloudPage(out WifiCloudConnectCtrl page)
        {
            var form = new Form { ClientSize = new Size(340, 460) };
            page = new WifiCloudConnectCtrl { Dock = DockStyle.Fill };
            form.Controls.Add(page);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// The Enter key in the code box, as the box raises it.
        /// </summary>
        private static void PressEnter(TextBox box)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        /// <summary>
        /// The gateway sends json; its handlers may wait for this (the UI) thread, so it is pumped
        /// meanwhile.
        /// </summary>
        private static void Gateway(string json)
        {
            Task sent = Task.Run(() => zv_agora_gateway(json));
            Assert.True(Pump(() => sent.IsCompleted));
        }

        /// <summary>
        /// The last message the PC sent to the gateway, once it is one holding text.
        /// </summary>
        private static string WaitSent(string text)
        {
            var buffer = new StringBuilder(4096);
            Assert.True(Pump(() => zv_agora_sent(buffer, buffer.Capacity) > 0 && buffer.ToString().Contains(text)));
            return buffer.ToString();
        }

        private static string Next(BlockingCollection<string> events)
        {
            string e = null;
            Assert.True(Pump(() => events.TryTake(out e)));
            return e;
        }

        private static bool Pump(Func<bool> done)
        {
            DateTime end = DateTime.UtcNow + Wait;
            while (!done())
            {
                if (DateTime.UtcNow > end)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }
    }
}
