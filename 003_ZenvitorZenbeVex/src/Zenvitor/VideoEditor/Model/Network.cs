/*
 * Estimates network quality by pinging a fixed host up to 100 times and stores the verdict in a
 * static flag. SetNetworkAvailable runs the check on a background task and writes IsNetworkGreat
 * only when it finishes, so readers see the previous value until then. JudgeNetworkAvailable
 * returns true only if all 100 pings finish within the 15-second budget and no more than 3% of
 * them fail. Any exception yields false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Net.NetworkInformation;

namespace Zenvitor.VideoEditor.Model
{
    class Network
    {
        /// <summary>
        /// Stays false until the first background check completes.
        /// </summary>
        internal static bool IsNetworkGreat { get; set; }
        public static void SetNetworkAvailable()
        {
            var task = new Task(() =>
            {
                IsNetworkGreat = JudgeNetworkAvailable();
            });
            // The task is fire-and-forget: this method returns at once, and callers cannot await
            // the result.
            task.Start();
        }
        public static bool JudgeNetworkAvailable()
        {
            try
            {
                var list = new List<long>();

                string hostName = "www.baidu.com";

                using (Ping pinger = new Ping())
                {

                //Create a new PingOption and forbid fragmentation of the packet.
                PingOptions pingOption = new PingOptions();
                pingOption.DontFragment = true;

                //Create Data that will be sent 
                string inertData = "test data abcabc";

                //Convert to Byte data
                byte[] byteData = Encoding.ASCII.GetBytes(inertData);

                int timeout = 2000; // Default is 5000 ms

                // The budget is checked only after each ping, so one 2-second timeout can push the
                // elapsed time past it before the loop stops.
                int timeoutTotal = 15000;

                // At most 3 of 100 failures are tolerated: 3/100 = 0.03 is not greater than
                // fraction, but 4/100 = 0.04 is.
                double fraction = 0.03d;

                int pingCount = 100;
                DateTime startTime = DateTime.Now;
                for (int i = 0; i < pingCount; i++)
                {
                    PingReply reply = pinger.Send(hostName, timeout, byteData, pingOption);

                    if (reply.Status == IPStatus.Success)
                    {
                        list.Add(reply.RoundtripTime);
                    }
                    else
                    {
                        // A failed ping is recorded as -1, so it counts toward the failure
                        // fraction.
                        list.Add(-1);
                    }
                    // Exceeding the budget fails the check even if every ping succeeded. For
                    // example, 100 replies averaging over 150 ms exceed 15000 ms.
                    if ((DateTime.Now - startTime).TotalMilliseconds > timeoutTotal)
                    {
                        return false;
                    }
                }

                if (list.Where(time => time < 0).Count() * 1d / pingCount > fraction)
                {
                    return false;
                }
                else
                {
                    return true;
                }
                }
            }
            catch (Exception)
            {
            }
            // Reached only when something throws, for example when Send cannot resolve the host,
            // because the empty catch turns that into false.
            return false;
        }
    }
}
