using System.Runtime.InteropServices;
using System.Threading;
using Xunit;
using Zenvitor.ZenbeVex.AirPlay;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// An iPhone casting over AirPlay, played by the engine stand-in (stubs/native).
    /// </summary>
    public class AirPlayTests
    {
        [DllImport("libzv_airplaywrapper.so", CharSet = CharSet.Unicode)]
        private static extern int zv_cast_connect(ulong id, string name, string ip);

        [Fact]
        public void PhoneConnectReachesConnectEvent()
        {
            var started = new ManualResetEventSlim();
            AirPlayServiceMgr.AirPlayStartResult += code => started.Set();
            string name = null;
            bool connected = false;
            AirPlayServiceMgr.AirplayReportConnectInfo = (ref ConnectStatusStruct css, ulong id) =>
            {
                name = css.wszDevName;
                connected = AirPlayServiceMgr.ConnectStatusStructIsConnect(css);
                return 1;
            };

            AirPlayServiceMgr.StartService();

            Assert.True(started.Wait(10000));
            Assert.Equal(0, AirPlayServiceMgr.ServiceStartResult);
            Assert.Equal(1, zv_cast_connect(7, "Test iPhone", "127.0.0.1"));
            Assert.Equal("Test iPhone", name);
            Assert.True(connected);
        }
    }
}
