/*
 * Plays the device side of each mirroring service against the service managers. Each test hooks
 * collecting handlers onto a manager's static events or delegates and starts the service. It then
 * calls functions exported by the native libraries through P/Invoke to connect a phone, report a
 * picture size or press keys, and checks what reached the handlers. Handlers run on engine threads
 * and put their reports into BlockingCollections, which the test thread reads through Next. The
 * managers are static, so the TV tests remove their handlers in finally blocks; the other tests
 * leave theirs attached.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Peers;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Xunit;
using Zenvitor.ZenbeVex.AirPlay;
using Zenvitor.ZenbeVex.AusLib;
using Zenvitor.ZenbeVex.Chromecast;
using Zenvitor.ZenbeVex.Controls;
using Zenvitor.ZenbeVex.Mirror;
using Zenvitor.ZenbeVex.Mirror.BleLib;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// The mirroring services, started as AppMainForm.StartServices starts them, against their
    /// engine stand-ins (stubs/native) and a simulated device, down to the events and answers
    /// AppMainForm receives.
    /// </summary>
    public class ServiceTests
    {
        /// <summary>
        /// Upper bound for every wait on an engine report: a report that never comes fails the test
        /// after ten seconds rather than blocking the run.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        /// <summary>
        /// The AirPlay and Chromecast libraries export the same entry names, so each import is told
        /// apart only by the library named in its attribute.
        /// </summary>
        [DllImport("libzv_airplaywrapper.so", EntryPoint = "zv_cast_connect", CharSet = CharSet.Unicode)]
        internal static extern int AirPlayConnect(ulong id, string name, string ip);

        [DllImport("libzv_airplaywrapper.so", EntryPoint = "zv_cast_size")]
        internal static extern int AirPlaySize(ulong id, int w, int h, int ipad);

        [DllImport("libzv_chromecastwrapper.so", EntryPoint = "zv_cast_connect", CharSet = CharSet.Unicode)]
        private static extern int CastConnect(ulong id, string name, string ip);

        [DllImport("libzv_chromecastwrapper.so", EntryPoint = "zv_cast_size")]
        private static extern int CastSize(ulong id, int w, int h, int ipad);

        [DllImport("libzv_chromecastwrapper.so", EntryPoint = "zv_cast_disconnect")]
        private static extern int CastDisconnect(ulong id);

        /// <summary>
        /// Unlike the other string imports, the URL here is marshalled as a narrow ANSI string; uid
        /// identifies the push and totalMs is the media length in milliseconds.
        /// </summary>
        [DllImport("libzv_dlna.so", CharSet = CharSet.Ansi)]
        private static extern void zv_dlna_play(ulong uid, string url, ulong totalMs);

        /// <summary>
        /// The test reads a return of 1 as the engine having taken the device, and retries until it
        /// does.
        /// </summary>
        [DllImport("libzv_mirrorwrapper.so", CharSet = CharSet.Unicode)]
        internal static extern int zv_mirror_add(string serial, string model, string ip, int port, int state);

        [DllImport("libzv_mirrorwrapper.so", CharSet = CharSet.Unicode)]
        internal static extern int zv_mirror_remove(string serial);

        /// <summary>
        /// Makes the engine's next control attempt end with the given output code, so exactly one
        /// StartControl fails.
        /// </summary>
        [DllImport("libzv_mirrorwrapper.so")]
        private static extern void zv_mirror_fail_next(int code);

        /// <summary>
        /// Fills calls, up to size characters, with the calls the engine received for a device, one
        /// per line, and returns how many there were.
        /// </summary>
        [DllImport("libzv_mirrorwrapper.so", CharSet = CharSet.Unicode)]
        private static extern int zv_mirror_received(string id, StringBuilder calls, int size);

        /// <summary>
        /// Sets whether a virtual key reads as held (down 1) or released (0); the test holds Shift
        /// (0x10) this way.
        /// </summary>
        [DllImport("libzv_user32.so")]
        private static extern void zv_user32_key(int vk, int down);

        [DllImport("libzv_aus.so")]
        private static extern int zv_aus_msg(int code);

        [DllImport("libzv_aus.so")]
        private static extern int zv_aus_size(int w, int h);

        /// <summary>
        /// Returns 1 when the PC lets the phone in and 0 when it is refused, as the remote test
        /// expects.
        /// </summary>
        [DllImport("libzv_remote.so", CharSet = CharSet.Unicode)]
        private static extern int zv_remote_connect(string name, string device);

        [DllImport("libzv_remote.so")]
        private static extern void zv_remote_draw_status(int status);

        [DllImport("libzv_remote.so", CharSet = CharSet.Unicode)]
        private static extern void zv_remote_draw(string point);

        [DllImport("libzv_remote.so")]
        private static extern void zv_remote_undo();

        [DllImport("libzv_remote.so")]
        private static extern void zv_remote_redo();

        /// <summary>
        /// Takes the oldest queued report, so several reports of one kind are checked in the order
        /// they arrived.
        /// </summary>
        private static T Next<T>(BlockingCollection<T> events)
        {
            // TryTake with a timeout returns false when nothing comes; the assertion turns that
            // into a failure with a message.
            Assert.True(events.TryTake(out T item, Wait), "no event came");
            return item;
        }

        [Fact]
        public void IPhoneMirrorsOverAirPlay()
        {
            var started = new ManualResetEventSlim();
            AirPlayServiceMgr.AirPlayStartResult += code => started.Set();
            var connects = new BlockingCollection<Tuple<string, bool, ulong>>();
            // AppMainForm opens a mirror window for each phone and answers how many more may come.
            int windows = 0;
            // The engine asks this before taking a phone. The test expects four phones to fit, so
            // after the fourth connect nothing is left and the fifth is turned away.
            AirPlayServiceMgr.AirPlayGetMaxDevNum = () => MirrorFormsMgr.MAX_WINDOW_NUM - windows;
            AirPlayServiceMgr.AirplayReportConnectInfo = (ref ConnectStatusStruct css, ulong id) =>
            {
                bool connected = AirPlayServiceMgr.ConnectStatusStructIsConnect(css);
                // The count is changed on engine threads while the engine may be calling the limit
                // delegate, hence Interlocked.
                Interlocked.Add(ref windows, connected ? 1 : -1);
                connects.Add(Tuple.Create(css.wszDevName, connected, id));
                return 1;
            };
            var sizes = new BlockingCollection<WindowShowStruct>();
            AirPlayServiceMgr.AirplayReportWindowChange += (wss, id) => sizes.Add(wss);

            AirPlayServiceMgr.StartService();

            Assert.True(started.Wait(Wait));
            // 0 is the start result of a service that came up.
            Assert.Equal(0, AirPlayServiceMgr.ServiceStartResult);
            Assert.Equal(1, AirPlayConnect(7, "Test iPhone", "127.0.0.1"));
            Assert.Equal(Tuple.Create("Test iPhone", true, 7UL), Next(connects));

            // The zero size yields no window report: only the real size is expected next, and it
            // arrives as 1170 by 2532 with window status 1.
            AirPlaySize(7, 0, 0, 0);
            AirPlaySize(7, 1170, 2532, 0);
            WindowShowStruct size = Next(sizes);
            Assert.Equal(new[] { 1170, 2532, 1 }, new[] { size.iScreenW, size.iScreenH, size.eWindowStatus });

            // Three more phones get in, one window each; a fifth is turned away.
            for (ulong id = 8; id <= 10; id++)
            {
                Assert.Equal(1, AirPlayConnect(id, "iPhone " + id, "127.0.0.1"));
                Assert.Equal(id, Next(connects).Item3);
            }
            // A refused connect returns 0 and reports no connection, so the queue stays empty.
            Assert.Equal(0, AirPlayConnect(11, "iPhone 11", "127.0.0.1"));
            Assert.Empty(connects);

            for (ulong id = 7; id <= 10; id++)
                AirPlayServiceMgr.Disconnect(id, false);
            // gone is lazy, so the four Next calls run only when Assert.Equal enumerates it. The
            // disconnect reports may arrive in any order, so the ids are sorted before comparing.
            var gone = Enumerable.Range(0, 4).Select(i => Next(connects)).Where(c => !c.Item2).Select(c => c.Item3);
            Assert.Equal(new ulong[] { 7, 8, 9, 10 }, gone.OrderBy(id => id));
        }

        [Fact]
        public void AndroidCastsOverChromecast()
        {
            var started = new BlockingCollection<int>();
            ChromecastServiceMgr.ChromecastStartResult += code => started.Add(code);
            var connects = new BlockingCollection<Tuple<string, bool>>();
            ChromecastServiceMgr.ChromecastReportConnectInfo = (ref ConnectStatusStruct css, ulong id) =>
            {
                connects.Add(Tuple.Create(css.wszDevName, ChromecastServiceMgr.ConnectStatusStructIsConnect(css)));
                return 1;
            };
            var sizes = new BlockingCollection<WindowShowStruct>();
            ChromecastServiceMgr.ChromecastReportWindowChange += (wss, id) => sizes.Add(wss);

            ChromecastServiceMgr.StartService();

            // The start code comes through the event; 0 means the service started, and
            // ChromecastRunning is then expected to be true.
            Assert.Equal(0, Next(started));
            Assert.True(ChromecastServiceMgr.ChromecastRunning);
            Assert.Equal(1, CastConnect(3, "Pixel 7", "127.0.0.1"));
            Assert.Equal(Tuple.Create("Pixel 7", true), Next(connects));
            // The manager keeps the address of the phone that connected last.
            Assert.Equal("127.0.0.1", ChromecastServiceMgr.CurDeviceIP);

            CastSize(3, 1920, 1080, 0);
            WindowShowStruct size = Next(sizes);
            Assert.Equal(new[] { 1920, 1080, 0 }, new[] { size.iScreenW, size.iScreenH, size.eWindowStatus });

            // Here the phone leaves from its own side; the disconnect reaches the handler with the
            // name it connected under.
            Assert.Equal(1, CastDisconnect(3));
            Assert.Equal(Tuple.Create("Pixel 7", false), Next(connects));
        }

        [Fact]
        public void DlnaPushedMediaPlaysAndStops()
        {
            var statuses = new BlockingCollection<Tuple<int, ulong>>();
            DlnaServiceMgr.InitDlnaService();
            // The handler is assigned rather than added, so it replaces any earlier one; it is set
            // before the service starts and before any media is pushed.
            DlnaServiceMgr.DlnaOnPlayStatusHandle = (isplay, uid) => statuses.Add(Tuple.Create(isplay, uid));
            DlnaServiceMgr.StartDlnaService();

            zv_dlna_play(42, "http://127.0.0.1:8000/movie.mp4", 5400000);

            // A status of 1 with the uid of the push is expected, and the manager keeps that uid
            // for the later disconnect.
            Assert.Equal(Tuple.Create(1, 42UL), Next(statuses));
            Assert.Equal(42UL, DlnaServiceMgr.DlnaUid);

            // What closing the player window does.
            DlnaServiceMgr.DisconnectDlna(DlnaServiceMgr.DlnaUid);
            // Disconnecting by the kept uid reports status 0 for the same uid.
            Assert.Equal(Tuple.Create(0, 42UL), Next(statuses));
        }

        [Fact]
        public void AndroidOverUsbAppearsStartsControlAndGoes()
        {
            var changes = new BlockingCollection<Tuple<string, bool>>();
            var progress = new BlockingCollection<double>();
            // DevicesChanged reports each device's id with true when it arrives and false when it
            // leaves.
            MirrorControl.Initialize();
            MirrorControl.DevicesChanged += (id, ip, add) => changes.Add(Tuple.Create(id, add));
            MirrorControl.DeviceControlProgressChanged += (p, id) => progress.Add(p);

            // The engine starts on a task: plug the phone in until it reports it.
            Assert.True(SpinWait.SpinUntil(() => zv_mirror_add("R58M123", "SM-G973F", "127.0.0.1", 27183, 0) == 1
                && MirrorControl.DeviceCount == 1, Wait));
            Assert.Equal(Tuple.Create("R58M123", true), Next(changes));
            DeviceInfo device = MirrorControl.Devices.Single();
            Assert.Equal("SM-G973F", device.Model);

            // The forced install failure makes this StartControl return an error code, with
            // progress stopping at 0.5 and the state left at None.
            zv_mirror_fail_next((int)MirrorDllOutput.DEVICE_CONTROL_ADB_INSTALL_FAIL);
            int code = device.StartControl();
            Assert.Equal("InstallDemonFail(install apk fail)", MirrorLib.GetDeviceControlErrorCodeDesc(code));
            Assert.Equal(DeviceControlState.None, device.ControlState);
            Assert.Equal(new[] { 0, 0.5 }, new[] { Next(progress), Next(progress) });

            // The retry succeeds and reports 0, 0.5 and 1, in order.
            Assert.Equal(0, device.StartControl());
            Assert.Equal(DeviceControlState.Connected, device.ControlState);
            Assert.Equal("127.0.0.1:27183", device.IP + ":" + device.Port);
            Assert.Equal(new[] { 0, 0.5, 1 }, new[] { Next(progress), Next(progress), Next(progress) });

            // Keys typed into the mirror window (WM_KEYUP): End is the phone's back key, Insert its
            // power key; typed text goes through the phone's keyboard, a capital while Shift is held.
            KeyBoardHelper.KeyboardMsgToMirrorControl(device.CtrlIdentify, 257, 0x23, false);
            KeyBoardHelper.KeyboardMsgToMirrorControl(device.CtrlIdentify, 257, 0x2D, false);
            KeyBoardHelper.KeyboardMsgToMirrorControl(device.CtrlIdentify, 257, 0x41, true);
            // Shift is held only around the second A, so only that one goes out as a capital.
            zv_user32_key(0x10, 1);
            KeyBoardHelper.KeyboardMsgToMirrorControl(device.CtrlIdentify, 257, 0x41, true);
            zv_user32_key(0x10, 0);
            var received = new StringBuilder(1024);
            // Four calls are expected: one per special key, then the two letters as characters 97
            // and 65, the ASCII codes of a and A.
            Assert.Equal(4, zv_mirror_received("R58M123", received, received.Capacity));
            Assert.Equal("SendKeybdEventEx 11 -1 1\nSendKeybdEventEx 14 -1 1\nInputMirrorKeybdCharEx 97\nInputMirrorKeybdCharEx 65\n", received.ToString());

            // Removing the device from the engine reports its departure, empties the list and
            // resets the kept DeviceInfo's control state to None.
            Assert.Equal(1, zv_mirror_remove("R58M123"));
            Assert.Equal(Tuple.Create("R58M123", false), Next(changes));
            Assert.Empty(MirrorControl.Devices);
            Assert.Equal(DeviceControlState.None, device.ControlState);
        }

        [Fact]
        public void IPhoneOverUsbReportsStateAndWindow()
        {
            var messages = new BlockingCollection<Tuple<STATE_CODE, ulong>>();
            var windows = new BlockingCollection<Tuple<WindowStatus, ulong>>();
            AusServiceMgr.InitAusService();
            // Every id gets the same handle; the test checks only that window reports come back
            // under the device's id.
            AusServiceMgr.AusGetHwnd = id => 0x1234;
            AusServiceMgr.WindowStateEventHandle += (status, id) =>
            {
                windows.Add(Tuple.Create(status, id));
                return 1;
            };
            AusServiceMgr.ReportMsgEventHandle += (code, id) => messages.Add(Tuple.Create(code, id));
            AusServiceMgr.StartAusService();

            zv_aus_msg((int)STATE_CODE.DEVICE_PLUG_IN);
            // The repeated plug-in and the port error are both dropped: only one DEVICE_PLUG_IN
            // and one OK are queued.
            zv_aus_msg((int)STATE_CODE.DEVICE_PLUG_IN);
            zv_aus_msg((int)STATE_CODE.OK);
            // AirPlay holding the port while the USB cast runs is not reported.
            zv_aus_msg((int)STATE_CODE.ERROR_PORT_ALREADY_BIND);
            // The id that comes with the plug-in report is the one that later window reports
            // carry.
            Tuple<STATE_CODE, ulong> plugged = Next(messages);
            Assert.Equal(STATE_CODE.DEVICE_PLUG_IN, plugged.Item1);
            Assert.Equal(Tuple.Create(STATE_CODE.OK, plugged.Item2), Next(messages));
            Assert.Empty(messages);

            Assert.Equal(1, zv_aus_size(1170, 2532));
            Tuple<WindowStatus, ulong> window = Next(windows);
            Assert.Equal(new[] { 1170, 2532 }, new[] { window.Item1.iScreenW, window.Item1.iScreenH });
            Assert.Equal(plugged.Item2, window.Item2);

            // Unplugged and plugged in again: each step reaches the iOS window, and a new picture
            // starts a new cast.
            zv_aus_msg((int)STATE_CODE.DEVICE_PLUG_OUT);
            zv_aus_msg((int)STATE_CODE.DEVICE_PLUG_IN);
            zv_aus_msg((int)STATE_CODE.OK);
            // After unplugging and plugging in again, all three state reports arrive in order,
            // each under the device's id.
            Assert.Equal(new[] { STATE_CODE.DEVICE_PLUG_OUT, STATE_CODE.DEVICE_PLUG_IN, STATE_CODE.OK },
                new[] { Next(messages).Item1, Next(messages).Item1, Next(messages).Item1 });
            // A new picture after the replug gives a window report under the same id as before.
            Assert.Equal(1, zv_aus_size(1170, 2532));
            Assert.Equal(plugged.Item2, Next(windows).Item2);
        }

        [Fact]
        public void PhoneDrawsOnMirroredPc()
        {
            var connects = new BlockingCollection<Tuple<bool, int, string>>();
            var asked = new BlockingCollection<string>();
            var draws = new BlockingCollection<object>();
            // The request id is kept so the test can answer the same request a second time after
            // the disconnect.
            string askedId = null;
            RemoteServiceMgr.InitService();
            RemoteServiceMgr.DeviceConnect += (connected, type, name) => connects.Add(Tuple.Create(connected, type, name));
            RemoteServiceMgr.DrawStatus += status => draws.Add(status);
            RemoteServiceMgr.DrawData += data => draws.Add(data);
            RemoteServiceMgr.DrawUndoRedo += undo => draws.Add(undo);
            RemoteServiceMgr.AuthCallback = (name, id) =>
            {
                asked.Add(name);
                askedId = id;
                // The user answers later, from the wait session's Allow button.
                RemoteServiceMgr.AllowOrRefuseSession(id, true);
                return -1;
            };
            RemoteServiceMgr.StartService();

            Assert.Equal(1, zv_remote_connect("Pixel 7", "{\"NAME\":\"Pixel 7\",\"DEVICETYPE\":2,\"IP\":\"127.0.0.1\"}"));
            Assert.Equal("Pixel 7", Next(asked));
            Assert.Equal(Tuple.Create(true, 2, "Pixel 7"), Next(connects));

            zv_remote_draw_status(1);
            zv_remote_draw("{\"x\":0.25,\"y\":0.5,\"size\":3,\"mouseEvent\":1,\"color\":\"FF0000\"}");
            zv_remote_undo();
            zv_remote_redo();
            // Reports come in the order sent: draw status 1, the point, then true for undo and
            // false for redo.
            Assert.Equal(1, Next(draws));
            var point = (RemoteDrawData)Next(draws);
            // The colour text FF0000 is read as the number 0xFF0000; x and y stay the fractions
            // the phone sent.
            Assert.Equal(new[] { 0.25, 0.5, 3, 1, 0xFF0000 }, new[] { point.x, point.y, point.size, point.mouseEvent, point.ColorValue });
            Assert.Equal(true, Next(draws));
            Assert.Equal(false, Next(draws));

            RemoteServiceMgr.DisConnect();
            // The disconnect report carries false, type 0 and an empty name, and the service can
            // take a new phone afterwards.
            Assert.Equal(Tuple.Create(false, 0, ""), Next(connects));
            Assert.True(RemoteServiceMgr.CanConnect);

            // A second Allow for the request already answered does not let the next phone in
            // before the user refuses it.
            RemoteServiceMgr.AllowOrRefuseSession(askedId, true);
            RemoteServiceMgr.AuthCallback = (name, id) =>
            {
                // The refusal is sent 700 ms later from a pool task, while the connect call is
                // still under way.
                Task.Delay(700).ContinueWith(t => RemoteServiceMgr.AllowOrRefuseSession(id, false));
                return -1;
            };
            // Expecting 0 with no connect report shows that the second allow for the earlier
            // request did not carry over to this one.
            Assert.Equal(0, zv_remote_connect("Pixel 8", "{\"NAME\":\"Pixel 8\",\"DEVICETYPE\":2,\"IP\":\"127.0.0.1\"}"));
            Assert.Empty(connects);
        }

        [Fact]
        public void PcCastsToTvByPin()
        {
            var connected = new BlockingCollection<string>();
            var ended = new ManualResetEventSlim();
            // The handlers are kept in locals so the finally block can remove exactly these from
            // the static events.
            Action onConnected = () => connected.Add(TvServiceMgr.ConnectedDevice);
            Action onEnded = () => ended.Set();
            TvServiceMgr.TvConnected += onConnected;
            TvServiceMgr.TvConnectComplate += onEnded;
            try
            {
                using (new StandInTv("Living Room TV"))
                {
                    TvServiceMgr.ConnectTV("7F000001");
                    Assert.Equal("Living Room TV", Next(connected));
                    Assert.True(TvServiceMgr.IsConnected);

                    // The TV ends the link once told the PC stops casting.
                    TvServiceMgr.DisConnectTV();
                    Assert.False(TvServiceMgr.IsConnected);
                    // The end event may come later than the state change, so it is awaited.
                    Assert.True(ended.Wait(Wait));
                }
            }
            finally
            {
                TvServiceMgr.TvConnected -= onConnected;
                TvServiceMgr.TvConnectComplate -= onEnded;
            }
        }

        [Fact]
        public void TvPinWithoutTvFailsAfterTimer()
        {
            var failed = new ManualResetEventSlim();
            Action onFailed = () => failed.Set();
            TvServiceMgr.TvConnectFailed += onFailed;
            try
            {
                TvServiceMgr.ConnectTV("7F000001");
                // The failure must not come within three seconds but must come within the next
                // ten, so the timer fires somewhere between 3 and 13 seconds after ConnectTV.
                Assert.False(failed.Wait(TimeSpan.FromSeconds(3)));
                Assert.True(failed.Wait(Wait));
            }
            finally
            {
                TvServiceMgr.TvConnectFailed -= onFailed;
            }
        }
    }

    /// <summary>
    /// Reverse control of an iPhone: the iOS display's keys go through
    /// BleControlServiceMgr.BleControlService to the Bluetooth HID service of 002 (run as root in a
    /// network namespace of its own, like BleTests).
    /// </summary>
    public class BleControlTests
    {
        /// <summary>
        /// Gives the test access to the display's protected OnKeyDown, so keys can be pressed
        /// without a window or input devices.
        /// </summary>
        private sealed class IPhoneDisplay : DisplayCtrliOS
        {
            public void Press(Keys keys)
            {
                OnKeyDown(new KeyEventArgs(keys));
            }
        }

        [Fact]
        public async Task DisplayKeysReachSubscribedIPhone()
        {
            BleTests.Ip("link add Bluetooth0 type veth peer name bt0peer");
            // As AppleMirrorContentForm opens the reverse service.
            var service = BleControlServiceMgr.BleControlService;
            // Initialisation and enabling are awaited in order, and each is expected to return 0.
            Assert.Equal(0, await service.InitiliazeAsync(BleControlServiceMgr.logFilePath, AppleDeviceHelper.AppleVersion));
            Assert.Equal(0, await service.Enable());
            // A client subscribed to the Report characteristic of the last advertised service
            // records every notification in NotifiedValues.
            var iphone = GattServiceProvider.Advertising.Last().Service.Characteristics
                .First(c => c.Uuid == GattCharacteristicUuids.Report).AddSubscribedClient("iPhone-BLE-1");

            // The test's context is saved and put back in finally, so later tests run with it.
            SynchronizationContext context = SynchronizationContext.Current;
            try
            {
                using (var display = new IPhoneDisplay())
                {
                    // No message loop here: the service's awaits go on the thread pool.
                    SynchronizationContext.SetSynchronizationContext(null);
                    // Ctrl+3, the Home button, as AppleMirrorForm's HidCodeSymbol.HOME.
                    display.Press(Keys.Control | Keys.D3);
                    // The Home press must produce its two notifications before the next key, so
                    // the expected order of all four stays fixed.
                    Assert.True(SpinWait.SpinUntil(() => iphone.NotifiedValues.Count == 2, 5000));
                    // Shift with a key the iPhone has no code for sends nothing.
                    display.Press(Keys.Shift | Keys.F13);
                    display.Press(Keys.A);
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }

            // Four values in all: two five-byte reports from the Home press and two nine-byte
            // reports from A, with none from Shift+F13.
            Assert.Equal(new[]
            {
                new byte[] { 0x05, 0x01, 0x00, 0x00, 0x00 },
                new byte[] { 0x05, 0x00, 0x00, 0x00, 0x00 },
                new byte[] { 0x03, 0x00, 0x00, 0x04, 0x00, 0x00, 0x00, 0x00, 0x00 },
                new byte[] { 0x03, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 },
            }, iphone.NotifiedValues);
        }
    }
}
