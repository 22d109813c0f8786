using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using BLEService;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Xunit;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// The Bluetooth HID service for an iPhone. The adapter check needs a network interface named
    /// like "Bluetooth", so these tests add and remove one: run them as root in a network
    /// namespace of their own (unshare --net).
    /// </summary>
    public class BleTests
    {
        private static readonly string LogName = Path.Combine(Path.GetTempPath(), "Zenvitor.libwxbtc.log");

        /// <summary>
        /// Changes links only in a network namespace made for the test run, where loopback and
        /// these links are the only interfaces, never in the machine's own.
        /// </summary>
        internal static void Ip(string args)
        {
            Assert.True(NetworkInterface.GetAllNetworkInterfaces().All(i => i.Name == "lo" || i.Name == "Bluetooth0" || i.Name == "bt0peer"),
                "run the tests in their own network namespace: unshare --net");
            using (var p = Process.Start(new ProcessStartInfo("ip", args) { UseShellExecute = false }))
            {
                p.WaitForExit();
            }
        }

        /// <summary>
        /// Starts the service on a radio with a Bluetooth interface and lets an iPhone subscribe
        /// to the HID report characteristic.
        /// </summary>
        private static async Task<GattSubscribedClient> StartAndSubscribeAsync(VirtualHidService service)
        {
            Assert.Equal(0, await service.InitiliazeAsync(LogName));
            Assert.Equal(0, await service.Enable());
            var report = GattServiceProvider.Advertising.Last().Service.Characteristics
                .First(c => c.Uuid == GattCharacteristicUuids.Report);
            return report.AddSubscribedClient("iPhone-BLE-1");
        }

        [Fact]
        public async Task ActsAsHidKeyboardMouseAndTouchForIPhone()
        {
            Ip("link add Bluetooth0 type veth peer name bt0peer");
            var service = VirtualHidService.GetInstance();
            var iphone = await StartAndSubscribeAsync(service);

            service.SendKeybd(0, 1, 0x04, 0x02);
            service.SendKeybd(0, 0, 0x04, 0);
            service.SendButton(0, 1, 0);
            Assert.True(SpinWait.SpinUntil(() => iphone.NotifiedValues.Count == 4, 5000));
            service.SendMouse(0, 1, 810, 480, 1080, 1920, 1080, 1920, 0);
            service.SendTouch(0, 3, 300, 700, 1080, 1920, 1080, 1920, 0);

            Assert.Equal(new[]
            {
                new byte[] { 0x03, 0x02, 0x00, 0x04, 0x00, 0x00, 0x00, 0x00, 0x00 },
                new byte[] { 0x03, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 },
                new byte[] { 0x04, 0x10 },
                new byte[] { 0x04, 0x00 },
                new byte[] { 0x02, 0x01, 0x3F, 0xC1, 0x00 },
                new byte[] { 0x06, 0x03, 0x2C, 0x01, 0xBC, 0x02 },
            }, iphone.NotifiedValues);

            // A modifier sent alone as the key (Shift, as the iPhone display maps it) is set in the
            // modifier bitmap.
            service.SendKeybd(0, 1, 0xE1, 0);
            Assert.True(SpinWait.SpinUntil(() => iphone.NotifiedValues.Count == 7, 5000));
            Assert.Equal(new byte[] { 0x03, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }, iphone.NotifiedValues[6]);
        }

        [Fact]
        public async Task WithoutBluetoothInterfaceInitReportsMinus2AndStopsReports()
        {
            Ip("link add Bluetooth0 type veth peer name bt0peer");
            var service = VirtualHidService.GetInstance();
            var iphone = await StartAndSubscribeAsync(service);
            Ip("link del Bluetooth0");

            Assert.Equal(-2, await service.InitiliazeAsync(LogName));
            service.SendKeybd(0, 1, 0x04, 0);
            Assert.Empty(iphone.NotifiedValues);
        }
    }
}
