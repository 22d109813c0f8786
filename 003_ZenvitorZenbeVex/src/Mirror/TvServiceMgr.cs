/*
 * Connects to a TV from a short hex pin code. The pin is decoded into an IPv4 address, a TVChannel
 * is opened to it, and the channel's text messages drive the connection state. tvChannel is set
 * only when a channel reports Opened. pendingIP records the latest attempt, and a one-second timer
 * gives up after five ticks if no channel for that IP has opened. A StartSocketClient message sets
 * IsConnected, which raises TvConnected and stops the timer on its next tick. Device names
 * reported by the current channel are cached by IP for ConnectedDevice.
 */
using System;
using System.Collections.Concurrent;
using System.Net;

using Zenvitor.ZenbeVex.WebConnect;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using log4net;

namespace Zenvitor.ZenbeVex.Mirror
{
    /// <summary>
    /// All state is static, so there is one TV connection per process.
    /// </summary>
    internal static class TvServiceMgr
    {
        static ILog log = LogManager.GetLogger(typeof(TvServiceMgr));
        /// <summary>
        /// channel关联的设备名
        /// </summary>
        static ConcurrentDictionary<string, string> tvDevices = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// 连接断开事件
        /// </summary>
        public static event Action TvConnected = () => { };
        /// <summary>
        /// Raised by the IsConnected setter whenever it is set to false.
        /// </summary>
        public static event Action TvDisConnected = () => { };
        /// <summary>
        /// Raised for an undecodable pin, for an error while creating the channel, or when the
        /// timer runs out without a channel for pendingIP.
        /// </summary>
        public static event Action TvConnectFailed = () => { };
        /// <summary>
        /// Raised each time any channel reports Closed, whether or not it was the current one.
        /// </summary>
        public static event Action TvConnectComplate = () => { };

        /// <summary>
        /// Timer ticks counted since StartConnectingTimer last reset it; five ticks end the wait.
        /// </summary>
        static int tickCount = 0;
        static bool isConnected = false;

        /// <summary>
        /// Returns the name cached by NotifyDeviceInfo for the current channel's IP, or "" when
        /// there is no channel or no name for it.
        /// </summary>
        public static string ConnectedDevice
        {
            get
            {
                var tempIP = tvChannel?.IP;
                if (!string.IsNullOrEmpty(tempIP) && tvDevices.ContainsKey(tempIP))
                {
                    tvDevices.TryGetValue(tempIP, out string name);
                    return name;
                }
                return "";
            }
        }
        /// <summary>
        /// 是否已连接
        /// </summary>
        public static bool IsConnected
        {
            get => isConnected;
            // The matching event fires on every set, even when the value does not change.
            set
            {
                isConnected = value;
                (isConnected ? TvConnected : TvDisConnected)?.Invoke();
            }
        }

        /// <summary>
        /// Assigned only on an Opened message, and cleared when a channel with the same IP reports
        /// Closed.
        /// </summary>
        static TVChannel tvChannel;
        static System.Timers.Timer timer;
        /// <summary>
        /// IP of the latest ConnectTV attempt. The timer compares it with tvChannel to decide
        /// whether the attempt failed.
        /// </summary>
        static string pendingIP;

        public static int ConnectTV(string pinCode)
        {
            // An empty pin returns at once and raises no event.
            if (string.IsNullOrEmpty(pinCode)) { return 0; }
            var ipA = GetIPAddrFromPin(pinCode);
            // The comparison is by reference. It works because GetIPAddrFromPin returns the static
            // IPAddress.None instance itself.
            if (ipA == IPAddress.None)
            {
                TvConnectFailed?.Invoke();
                return 0;
            }
            pendingIP = ipA.ToString();
            try
            {
                // A new channel is opened only when the current channel does not already point at
                // this IP. The new channel is not stored here; it becomes tvChannel later, through
                // its Opened message.
                if (tvChannel?.IP != ipA.ToString())
                {
                    var chTV = new TVChannel(ipA);
                    chTV.ChannelMessage += OnChannelMessage;
                    chTV.Start();
                }
            }
            catch (Exception t)
            {
                log.ErrorFormat("Error in creating socket for pin: {0}, {1}.", pinCode, t.Message);
                TvConnectFailed?.Invoke();
                return 0;
            }
            // Blocks the calling thread for one second before starting the timeout timer. The
            // method returns 0 on every path, so the outcome reaches callers only through the
            // events.
            System.Threading.Thread.Sleep(1000);
            StartConnectingTimer();
            return 0;
        }

        public static void DisConnectTV()
        {
            // The native disconnect runs first, then the stop message goes to the channel if one
            // exists. Setting IsConnected to false last raises TvDisConnected.
            RemoteLib.DisConnectServerByPin();
            tvChannel?.SendMessage("{\"Action\":\"StopWindowsSocket\"}");
            log.Info("Disconnect server by pin.");
            IsConnected = false;
        }

        /// <summary>
        /// Each pair of hex digits is one octet. An 8-character pin gives all four octets, so
        /// "C0A80A14" becomes 192.168.10.20. A 4-character pin gives only the last two, so "0A14"
        /// becomes 0.0.10.20. Any other length leaves all four octets at zero.
        /// </summary>
        static IPAddress GetIPAddrFromPin(string pinCode)
        {
            byte[] byteVal = new byte[4];
            if (pinCode.Length == 4)
            {
                byteVal[2] = HexStrToByte(pinCode.Substring(0, 2));
                byteVal[3] = HexStrToByte(pinCode.Substring(2, 2));
            }
            else if (pinCode.Length == 8)
            {
                byteVal[0] = HexStrToByte(pinCode.Substring(0, 2));
                byteVal[1] = HexStrToByte(pinCode.Substring(2, 2));
                byteVal[2] = HexStrToByte(pinCode.Substring(4, 2));
                byteVal[3] = HexStrToByte(pinCode.Substring(6, 2));
            }

            // The pin is rejected only when both the first and last octets are zero. A zero first
            // octet is replaced by 192.168, overwriting the second octet, so "000A0A14" and "0A14"
            // both become 192.168.10.20.
            if (byteVal[0] != 0 || byteVal[3] != 0)
            {
                if (byteVal[0] == 0)
                {
                    byteVal[0] = 192;
                    byteVal[1] = 168;
                }
                return new IPAddress(byteVal);
            }
            else
            {
                return IPAddress.None;
            }
        }

        static byte HexStrToByte(string str)
        {
            try
            {
                // Non-hex input such as "ZZ" makes Convert.ToByte throw, and the pair silently
                // becomes 0.
                byte temp = Convert.ToByte(str, 16);
                return temp;
            }
            catch
            {
                return 0;
            }
        }

        static void OnChannelMessage(WebChannel sender, string msg)
        {
            // "Opened" and "Closed" arrive as plain strings. Every other message is parsed as
            // JSON.
            if (msg == "Opened")
            {
                tvChannel = sender as TVChannel;
                return;
            }
            if (msg == "Closed")
            {
                if (tvChannel?.IP == sender.IP) { tvChannel = null; }                
                TvConnectComplate?.Invoke();
                return;
            }
            try
            {

                // Without a target type, DeserializeObject returns a JToken tree. Invalid JSON
                // throws and is logged together with the sender's IP.
                object a = JsonConvert.DeserializeObject(msg);
                string act = JsonHelper.GetJsonItemStrValue(a as JToken, "Action");
                if (act == "StartSocketClient")
                {
                    log.Debug("StartSocketClient");
                    BehaviorData.AddEvent("click_wifiConnection_pinCode_project", new System.Collections.Generic.Dictionary<string, string> { { "isSuccess", "true" } });
                    IsConnected = true;
                    return;
                }
                if (act == "StopSocketClient")
                {
                    log.Debug("StopSocketClient");
                    // A stop request only leads to a full DisConnectTV when a connection is
                    // active.
                    if (IsConnected) { DisConnectTV(); }
                    return;
                }
                // Names are accepted only from the current channel. TryAdd keeps the first name
                // recorded for an IP and ignores later ones.
                if (act == "NotifyDeviceInfo" && sender == tvChannel)
                {
                    string nm = JsonHelper.GetJsonItemStrValue(a as JToken, "NAME");
                    if (!string.IsNullOrEmpty(nm))
                    {
                        tvDevices.TryAdd(sender.IP, nm);
                    }
                }
            }
            catch (Exception t)
            {
                log.ErrorFormat("TV Errored: {0}, {1}.", t.Message, sender?.IP ?? "");
            }
        }

        static void StartConnectingTimer()
        {
            // The timer is created once, on first use, and reused for every later attempt.
            if (timer == null)
            {
                timer = new System.Timers.Timer() { Interval = 1000 };
                timer.Elapsed += OnTimerElapsed;
            }
            // When already connected, the timer is not restarted and tickCount keeps its old
            // value.
            if (!IsConnected)
            {
                tickCount = 0;
                timer.Start();
            }
        }

        static void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread once per second. A connection stops the timer, but the
            // tick count is still checked below.
            ++tickCount;
            if (IsConnected)
            {
                timer.Stop();
            }
            if (tickCount >= 5)
            {
                timer.Stop();
                // After five ticks, failure is reported only when no channel for the pending IP
                // has opened, even if IsConnected never became true.
                if (tvChannel == null || tvChannel.IP != pendingIP)
                {
                    TvConnectFailed?.Invoke();
                }
            }
        }
    }
}
