/*
 * Judges whether the internet connection is usable by pinging a fixed public host name many times
 * and storing the verdict in a static flag. SetNetworkAvailable runs the check on a background
 * task and returns at once. IsNetworkGreat therefore keeps its previous value (false at start)
 * until that task finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Zenvitor.ZenbeVex
{
    class NetworkHelper
    {
        internal static bool IsNetworkGreat { get; set; }

        public static void SetNetworkAvailable()
        {
            Task TestNetwork = new Task(() => { IsNetworkGreat = JudgeNetworkAvailable(); });

            TestNetwork.Start();
        }

        public static bool JudgeNetworkAvailable()
        {
            System.Net.NetworkInformation.Ping ping = null;
            try
            {
                List<long> pingTime = new List<long>();
                string pingIP = "www.baidu.com";
                ping = new System.Net.NetworkInformation.Ping();
                var lPingOptions = new System.Net.NetworkInformation.PingOptions();
                lPingOptions.DontFragment = true;
                string pingData = "test data abcabc";
                byte[] buffer = Encoding.ASCII.GetBytes(pingData);
                // Sends up to 100 pings with a 2 s timeout each. The check gives up with false
                // once more than 15 s have passed, so a passing run must average under about 150
                // ms per ping.
                int lTimeout = 2000, num = 100, maxTotalWaitTime = 15000;
                double maxTolerance = 0.03;
                DateTime startTime = DateTime.Now;

                for (int i = 0; i < num; i++)
                {
                    var reply = ping.Send(pingIP, lTimeout, buffer, lPingOptions);

                    if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                    {
                        pingTime.Add(reply.RoundtripTime);
                    }
                    else
                    {
                        pingTime.Add(-1);
                    }

                    if ((DateTime.Now - startTime).TotalMilliseconds > maxTotalWaitTime)
                    {
                        return false;
                    }
                }

                // More than 3% lost pings fails the check: 3 lost out of 100 gives 0.03 and
                // passes, while 4 gives 0.04 and fails. Any exception, such as a failed name
                // lookup, also yields false.
                if (pingTime.Where(time => time < 0).Count() * 1.0 / num > maxTolerance)
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                ping?.Dispose();
            }
        }
    }
}
