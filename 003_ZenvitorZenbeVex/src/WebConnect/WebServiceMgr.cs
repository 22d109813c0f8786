/*
 * Keeps one WebChannel control link per "ip:port" and routes each channel's JSON actions into cast
 * and PPT sessions. Channels come from UDP device discovery, from a direct USB start, or from
 * callers of CreateWebChannel. When a channel opens it is told whether the cast server runs. A
 * StartCast action builds a WebMiraData, which is registered by numeric session ID for the mirror
 * callbacks. Its Opened and Closed messages then add it to or remove it from the map keyed by IP.
 * Three concurrent maps hold this shared state, and static events hand results to subscribers.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using log4net;
using Zenvitor.ZenbeVex.Mirror;

namespace Zenvitor.ZenbeVex.WebConnect
{
    public class WebImageReceivedEventArgs
    {
        public Image Image { get; set; }
        public IntPtr FramePtr { get; set; }
        public bool UpdateSize { get; set; }
        public Size NewSize { get; set; }
        public int FrameSize { get; set; }
        public bool IsDirectCollect { get; set; }
    }

    public static class WebServiceMgr
    {
        /// <summary>
        /// Every event starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public static event WebMiraMessageEventHanler WebMiraMessage = (a, d) => { };
        public static event WebMessageReceivedEventHandler WebMessageReceived = (a, d, e, f) => { };
        public static event WebImageReceivedEventHandler WebImageReceived = (a) => { };
        public static event WebPhoneMessageReceivedEventHandler WebPhoneMessageReceived = (a, d, e) => { };

        
        public static event Action<bool, int> PPTConnectStateChanged = (bool a, int d) => { };

        /// <summary>
        /// Arguments are the device name, the channel's ip:port and a cancel flag, which is true
        /// for Cancel actions.
        /// </summary>
        public static event WebRequestMirrorToHandler RequestMirrorToPc = (string a, string d, bool e) => { };
        public static event WebRequestMirrorToHandler RequestMirrorToPhone = (string a, string d, bool e) => { };
        /// <summary>
        /// A plain delegate field rather than an event. While it is null, NewCastAllowed lets every
        /// cast through.
        /// </summary>
        public static WebMiraNewCastAllowedHandler WebMiraNewCastAllowed = null;

        public const string UsbDebugingIP = "127.0.0.1";

        /// <summary>
        /// True while no listening loop is running. The loop sets it false and keeps going until
        /// StopService sets it true again.
        /// </summary>
        private static bool endListening = true;
        /// <summary>
        /// While true, the loop leaves incoming packets queued and just sleeps.
        /// </summary>
        private static bool suspendListening = false;
        /// <summary>
        /// The fallback 1500 is replaced by the static constructor's ini read. This value is used
        /// only for direct USB data sockets.
        /// </summary>
        private static int inlineAndroidAppVersion = 1500;
        /// <summary>
        /// Channels keyed by ip:port, mirror data keyed by IP only, and mirror data keyed by
        /// session ID for the callbacks.
        /// </summary>
        private static ConcurrentDictionary<string, WebChannel> webChannels = new ConcurrentDictionary<string, WebChannel>();
        private static ConcurrentDictionary<string, WebMiraData> webMiraDatas = new ConcurrentDictionary<string, WebMiraData>();
        private static ConcurrentDictionary<ulong, WebMiraData> webSessionDatas = new ConcurrentDictionary<ulong, WebMiraData>();
        private static ILog log = LogManager.GetLogger(typeof(WebServiceMgr));
        
        /// <summary>
        /// Starts at -1 so the first NotifyCastServerStarted call always differs from it and
        /// broadcasts.
        /// </summary>
        private static int castServerStatus = -1;

        static WebServiceMgr()
        {
            inlineAndroidAppVersion = ReadAndroidAppVersion();
        }

        #region public methods.
        /// <summary>
        /// 启动服务, 开始监听
        /// </summary>
        public static void StartService()
        {
            // Returns early while a listening loop is active.
            if (!endListening)
            {
                return;
            }

            Task.Factory.StartNew(() =>
            {
                try
                {
                    endListening = false;

                    // Tries UDP port 4486 and falls back to 14486. If both fail, the task logs a
                    // warning and returns.
                    using (var udpClient = CreateUdpClient(4486) ?? CreateUdpClient(14486))
                    {
                        if (udpClient == null)
                        {
                            log.Warn("UDP client not created, can not connect.");
                            return;
                        }

                        IPEndPoint receivePoint = new IPEndPoint(IPAddress.Any, 0);
                        while (!endListening)
                        {
                            // The loop polls Available every 50 ms instead of blocking in Receive,
                            // so setting endListening ends it within one sleep.
                            if (!suspendListening && udpClient.Available > 0)
                            {
                                try
                                {
                                    var data = udpClient.Receive(ref receivePoint);
                                    // The payload is read as ASCII JSON. The channel targets the
                                    // IP and PORT inside the payload, not the sender's address,
                                    // and linkType 0 starts it at once.
                                    if (CheckIfValidDeviceDiscoveryProto(Encoding.ASCII.GetString(data), out IPAddress ipAddr, out int port))
                                    {
                                        log.DebugFormat("Recevied valid device from: {0}:{1}.", receivePoint.Address.ToString(), receivePoint.Port);
                                        CreateWebChannel(ipAddr, port, 0);
                                    }
                                }
                                catch
                                {
                                    // ignored.
                                }
                            }
                            Thread.Sleep(50);
                        }
                        udpClient.Close();
                    }

                    log.Info("Listening stopped.");
                }
                catch (Exception ex)
                {
                    log.Error("Error in listening: " + ex.Message);                    
                }
            });
        }

        /// <summary>
        /// 结束服务,停止监听投屏设备
        /// </summary>
        public static void StopService()
        {
            endListening = true;
            PPTHelper.StopMonitoring();
            log.Info("Service stopped.");
        }

        public static void NotifyCastServerStarted(bool started)
        {
            // Broadcasts only on a real change, such as 0 to 1. The broadcast runs on a task over
            // a snapshot of the channels.
            int st = started ? 1 : 0;
            if (castServerStatus != st)
            {
                castServerStatus = st;
                Task.Factory.StartNew(() =>
                {
                    foreach (var channel in GetAllWebChannels())
                    {
                        NotifyCastServerStarted(channel);
                    }
                });
            }
        }

        #region Android USB.
        public static bool DirectStartConnectSocket(string ip, int port, int usb)
        {
            bool result = false;

            // This rejects an empty ip or a non-positive port before parsing.
            if (string.IsNullOrEmpty(ip) || port <= 0)
            {
                return false;
            }

            log.InfoFormat("Directly starting data socket, {0}, {1}.", ip, port);

            if (!IPAddress.TryParse(ip, out IPAddress ipAddr))
            {
                log.WarnFormat("Invalid ip str: {0}.", ip);
                return false;
            }

            // This skips CreateWebChannel's existence check. If a channel for ip:port is already
            // registered, InterCreateWebChannel returns null and the data socket is started with a
            // null channel.
            var channel = InterCreateWebChannel(ipAddr, port, 0, true);
            // Passing usb as 1 while AppSettings.DirectCollectVideo is 1 turns on direct collect
            // in StartDataSocket.
            if (StartDataSocket(ip, port.ToString(), inlineAndroidAppVersion, channel, usb))
            {
                log.InfoFormat("Directly started data socket, {0}, {1}.", ip, port);
                result = true;
            }
            else
            {
                log.InfoFormat("Failed to directly start data socket, {0}, {1}.", ip, port);
                result = false;
            }

            log.InfoFormat("DirectStartConnectSocket Result={0}", result);
            return result;
        }
        #endregion

        #region Send web channel message.
        public static void SendChannelMessage(string ipPort, string msg)
        {
            if (string.IsNullOrEmpty(ipPort) || string.IsNullOrEmpty(msg))
            {
                return;
            }
            var channel = GetWebChannel(ipPort);
            if (channel != null)
            {
                // These short commands are wrapped as JSON, so "AllowMirrorToPc" becomes
                // {"Action":"AllowMirrorToPc"}. Any other text is sent unchanged.
                if (msg == "AllowMirrorToPc" ||
                    msg == "RefuseMirrorToPc" ||
                    msg == "RefuseMorethenMirrorToPc" ||
                    msg == "AllowMirrorToPhone" ||
                    msg == "RefuseMirrorToPhone")
                {
                    msg = string.Format("{{\"Action\":\"{0}\"}}", msg);
                }

                channel.SendMessage(msg);
            }
        }

        public static void SendChannelMessage(string ip, string port, string msg)
        {
            if (string.IsNullOrEmpty(ip))
            {
                return;
            }

            // With a port the message goes to that one channel. Without one it goes, on a task, to
            // every channel whose IP matches.
            if (!string.IsNullOrEmpty(port))
            {
                var channel = GetWebChannel(string.Format("{0}:{1}", ip, port));
                channel?.SendMessage(msg);
                return;
            }

            Task.Factory.StartNew(() =>
            {
                foreach (var info in GetAllWebChannels())
                {
                    if (info != null && info.IP == ip)
                    {
                        info.SendMessage(msg);
                    }
                }
            });
        }
        #endregion

        public static bool ConnectionExists(string ip)
        {
            // True only after a mirror session on this IP has reported Opened.
            return !string.IsNullOrEmpty(ip) && webMiraDatas.ContainsKey(ip);
        }

        public static bool WebDeviceConnected(string webDeviceID)
        {
            if (!string.IsNullOrEmpty(webDeviceID))
            {
                // DeviceInfo.ID is filled by the channel's NotifyDeviceInfo action.
                foreach (var item in webMiraDatas)
                {
                    if (item.Value?.Channel?.DeviceInfo.ID == webDeviceID)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static WebChannel CreateWebChannel(IPAddress ipAddr, int port, int linkType)
        {
            // Returns null if the ip:port is already registered. Only linkType 0 starts the
            // channel here; any other link type is left for the caller to Start.
            return WebChannelExist(ipAddr, port) ? null :
                InterCreateWebChannel(ipAddr, port, linkType, linkType == 0);
        }

        public static void MirrorControl_GetMsgAndroidVideoHandle(string msg, DeviceInfo device)
        {
            // A SessionID of 0 means it has not been computed yet. It is derived from IP and port
            // and stored on the device, so later lookups in webSessionDatas skip this step.
            if (device.SessionID == 0)
            {
                device.SessionID = WebMiraData.IPAddressPortToUlong(device.IP, device.Port);
            }

            // The text message is forwarded only when the session collects video directly.
            if (webSessionDatas.TryGetValue(device.SessionID, out var miraData) && miraData != null && miraData.IsDirectCollectVideoMode)
            {
                miraData.OnMsgKawanMirData(msg, miraData);
            }
        }

        public static void MirrorControl_GetKaWanMiraDataHandle(IntPtr intPtr, int size, DeviceInfo device)
        {
            if (device.SessionID == 0)
            {
                device.SessionID = WebMiraData.IPAddressPortToUlong(device.IP, device.Port);
            }

            if (webSessionDatas.TryGetValue(device.SessionID, out var miraData) && miraData != null)
            {
                miraData.OnKaWanMirData(intPtr, size);
            }
        }

        public static void MirrorControl_GetRecastRequestHandle(DeviceInfo device)
        {
            if (device.SessionID == 0)
            {
                device.SessionID = WebMiraData.IPAddressPortToUlong(device.IP, device.Port);
            }

            if (webSessionDatas.TryGetValue(device.SessionID, out var miraData) && miraData != null)
            {
                miraData.OnRecastRequestData(device);
            }
        }
        #endregion

        private static void OnMiraMessage(WebMiraData sender, string message)
        {
            if (sender == null)
            {
                return; 
            }

            // TryAdd keeps the first session registered for an IP, so a later one on the same IP
            // does not replace it.
            if (message == "Opened")
            {
                webMiraDatas.TryAdd(sender.IP, sender);
                WebMiraMessage("Opened", sender);
            }
            else if (message == "Closed")
            {
                if (sender.IP == UsbDebugingIP)
                {
                    CloseWebChannel(string.Format("127.0.0.1:{0}", sender.Port));
                }
                
                // The session-ID binding is removed before the IP entry so that the callbacks stop
                // reaching this session.
                if (webMiraDatas.ContainsKey(sender.IP) && webMiraDatas[sender.IP] != null)
                {
                    DoKawanSessionDataObject(sender, false);
                }

                webMiraDatas.TryRemove(sender.IP, out var _);
                WebMiraMessage("Closed", sender);
            }
        }

        private static void OnChannelMessage(WebChannel sender, string message)
        {
            if (sender == null)
            {
                return;
            }
            else if (message == "Closed")
            {
                // A closed channel is removed from the map and stopped.
                CloseWebChannel(sender.IPPort);
            }
            else if (message == "Opened")
            {
                // A newly opened channel learns the current cast server state right away.
                NotifyCastServerStarted(sender);
            }
            else
            {
                try
                {
                    // Any other message must be JSON with an "Action" field. Parse errors and
                    // throws from handlers land in the catch below.
                    dynamic json = JsonConvert.DeserializeObject(message);
                    string action = JsonHelper.GetJsonItemStrValue(json as JToken, "Action");

                    if (action == "RequestMirrorToPc")
                    {
                        RequestMirrorToPc(JsonHelper.GetJsonItemStrValue(json as JToken, "Name"), sender.IPPort, false);
                    }
                    else if (action == "CancelMirrorToPc")
                    {
                        RequestMirrorToPc("", sender.IPPort, true);
                    }

                    // This chain is separate from the one above, but each action name matches at
                    // most one branch across both chains.
                    if (action == "RequestMirrorToPhone")
                    {
                        RequestMirrorToPhone(JsonHelper.GetJsonItemStrValue(json as JToken, "Name"), sender.IPPort, false);
                    }
                    else if (action == "CancelMirrorToPhone")
                    {
                        RequestMirrorToPhone("", sender.IPPort, true);
                    }
                    else if (action == "StartCast")
                    {
                        StartCast(sender, json);
                    }
                    else if (action == "StartPPT")
                    {
                        StartPPT(sender, json);
                    }
                    else if (action == "NotifyDeviceInfo")
                    {
                        // These fields make up the channel's device identity; StartCast and
                        // WebDeviceConnected compare the ID.
                        sender.DeviceInfo.ID = JsonHelper.GetJsonItemStrValue(json as JToken, "DEVICE_ID");
                        sender.DeviceInfo.Manufacturer = JsonHelper.GetJsonItemStrValue(json as JToken, "MANUFACTURER");
                        sender.DeviceInfo.Name = JsonHelper.GetJsonItemStrValue(json as JToken, "NAME");
                        sender.DeviceInfo.Brand = JsonHelper.GetJsonItemStrValue(json as JToken, "BRAND");
                        sender.DeviceInfo.Model = JsonHelper.GetJsonItemStrValue(json as JToken, "MODEL");
                    }
                }
                catch(Exception ex)
                {
                    log.ErrorFormat("Errored: {0}, {1}, {2}.", ex.Message, sender.IPPort, message);
                }
            }
        }

        #region Private methods.
        private static bool CheckIfValidDeviceDiscoveryProto(string data, out IPAddress ipAddr, out int port)
        {
            // On any failure the outputs stay at Any and 0. The port is parsed but not
            // range-checked.
            ipAddr = IPAddress.Any;
            port = 0;

            try
            {
                dynamic json = JsonConvert.DeserializeObject(data);

                if (JsonHelper.GetJsonItemStrValue(json as JToken, "Key") == "DeviceDiscovery")
                {
                    string addr = JsonHelper.GetJsonItemStrValue(json as JToken, "IP");
                    string strPort = JsonHelper.GetJsonItemStrValue(json as JToken, "PORT");
                    return IPAddress.TryParse(addr, out ipAddr) && Int32.TryParse(strPort, out port);
                }
            }
            catch (Exception ex)
            {
                log.Error("Error pasing: " + ex.Message);
            }

            return false;
        }

        private static int GetAndroidAppVersion(string versionStr)
        {
            int result = 0;
            if (!string.IsNullOrEmpty(versionStr))
            {
                // Empty, non-numeric or overflowing text yields 0.
                if (Int32.TryParse(versionStr, out result))
                {
                    return result;
                }
            }
            return 0;
        }
            
        private static UdpClient CreateUdpClient(int port)
        {
            try
            {
                // Binding fails when the port is taken, and then null is returned so the caller
                // can try another port.
                UdpClient udpClient = new UdpClient(port);
                log.InfoFormat("UPD client created on port {0}", port);
                return udpClient;
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Failed to create udp client: {0}, {1}.", port, ex.Message);
            }
            return null;
        }

        private static WebChannel GetWebChannel(string ipPort)
        {
            if (!string.IsNullOrEmpty(ipPort))
            {
                // Returns null for an unknown or empty key.
                return webChannels.ContainsKey(ipPort) ? webChannels[ipPort] : null;                
            }
            return null;
        }

        private static WebChannel[] GetAllWebChannels()
        {
            // The snapshot array lets broadcast loops run while channels are added or removed.
            return webChannels.Values.ToArray();
        }
         
        private static bool WebChannelExist(IPAddress ip, int port) => 
            ip != null && port > 0 && webChannels.ContainsKey(string.Format("{0}:{1}", ip.ToString(), port.ToString()));

        private static WebChannel InterCreateWebChannel(IPAddress ip, int port, int linkType, bool startNow = true)
        {
            // The channel is built first because its IPPort gives the map key.
            var newChannel = new WebChannel(ip, port, linkType);
            var ipPort = newChannel.IPPort;

            if (webChannels.ContainsKey(ipPort))
            {
                return null;
            }

            // TryAdd still fails if another thread added the same key after the check; then a
            // warning is logged and null is returned.
            if (webChannels.TryAdd(ipPort, newChannel))
            {
                // Subscribing before Start means the channel's Opened message is not missed.
                newChannel.ChannelMessage += OnChannelMessage;
                if (startNow)
                {
                    newChannel.Start();
                }
                return newChannel;
            }

            log.WarnFormat("Web channel can not be created for can't be add, {0}, {1}.", ip.ToString(), port);
            return null;
        }

        private static void CloseWebChannels(WebChannel exceptOne)
        {
            // Every channel except the kept one is unsubscribed and stopped. The map is then
            // cleared and only the kept one is re-added.
            foreach (var pair in webChannels)
            {
                if (exceptOne == pair.Value)
                {
                    continue;
                }
                pair.Value.ChannelMessage -= OnChannelMessage;
                pair.Value.Stop();
            }
            webChannels.Clear();

            if (exceptOne != null)
            {
                webChannels.TryAdd(exceptOne.IPPort, exceptOne);
            }
        }

        private static void CloseWebChannel(string ipPort)
        {
            // This removes and stops only a channel that is registered; otherwise it does nothing.
            if (webChannels.TryRemove(ipPort, out var instance))
            {
                instance.Stop();
            }
        }

        private static bool StartDataSocket(string ipStr, string portStr, int appVersion, WebChannel channel, int isUsb)
        {
            IPAddress ipAddr;
            int port = 0;
            // Direct collect needs both a USB link (1) and the DirectCollectVideo setting at 1.
            bool isDirectCollect = isUsb == 1 && AppSettings.DirectCollectVideo == 1;
            
            // Direct collect goes ahead even when parsing fails. In that case ipAddr may be null
            // and port 0.
            if (ParseIPPort(ipStr, portStr, out ipAddr, out port) || isDirectCollect)
            {
                WebMiraData miraData = new WebMiraData(ipAddr, port, isUsb) {
                    AndroidAppVersion = appVersion,
                    Channel = channel,
                };

                // The session ID is bound before Start so the mirror callbacks can find this
                // session as soon as data arrives.
                DoKawanSessionDataObject(miraData, true);

                miraData.MiraMessage += OnMiraMessage;
                return miraData.Start();
            }
            return false;
        }

        private static void DoKawanSessionDataObject(WebMiraData miraData, bool bind)
        {
            if (bind)
            {
                log.InfoFormat("DoKawanSessionDataObject AddSession SessionID={0}", miraData.SessionID);
                // TryAdd keeps an existing entry with the same session ID.
                webSessionDatas.TryAdd(miraData.SessionID, miraData);
            }
            else
            {
                log.InfoFormat("DoKawanSessionDataObject RemoveSession SessionID={0}", miraData.SessionID);
                webSessionDatas.TryRemove(miraData.SessionID, out var _);
            }
        }

        private static bool StartPPTSocket(string ipStr, string portStr, WebChannel channel)
        {
            // The reply is PPTConnectResp with State 1 when accepted. State 0 comes back on bad
            // input or when a WebPPTData already exists.
            if (ParseIPPort(ipStr, portStr, out IPAddress ipAddr, out int port))
            {
                if (!WebPPTData.Create(ipAddr, port, channel, OnPPTDataConnectStateChanged))
                {
                    log.InfoFormat("WebPPTData not created, already has one.");
                    channel.SendMessage(@"{""Action"":""PPTConnectResp"",""State"":0}");
                    return false;
                }

                channel.SendMessage(@"{""Action"":""PPTConnectResp"",""State"":1}");
                return WebPPTData.Instance.Start();
            }
            channel.SendMessage(@"{""Action"":""PPTConnectResp"",""State"":0}");
            return false;
        }

        private static void OnPPTDataConnectStateChanged(bool connected, int type)
        {
            // The incoming type is ignored; the Zenvitor web work type is always reported.
            PPTConnectStateChanged(connected, (int)CopyPPTHelper.WorkType.WorkType_Zenvitor_Web);
        }

        #region Private methods.
        private static bool ParseIPPort(string ipStr, string portStr, out IPAddress ipAddr, out int port)
        {
            port = 0;
            if (!IPAddress.TryParse(ipStr, out ipAddr))
            {
                log.ErrorFormat("Invalid ip str: {0}, will not start data socket.", ipStr);
                return false;
            }
            // The port must be between 1 and 65535.
            if (!Int32.TryParse(portStr, out port) || port <= 0 || port > 65535)
            {
                log.ErrorFormat("Invalid port: {0}, will not start data socket.", port);
                return false;
            }
            return true;
        }
        #endregion

        private static void StartCast(WebChannel sender, dynamic json)
        {
            // Refuses a second cast from a device whose ID is already linked to a mirror session.
            if (WebDeviceConnected(sender.DeviceInfo.ID))
            {
                log.InfoFormat("Web device {0} already connected.", sender.DeviceInfo.ID);
                return;
            }

            string ip = JsonHelper.GetJsonItemStrValue(json as JToken, "IP");
            string port = JsonHelper.GetJsonItemStrValue(json as JToken, "Port");
            string useH265 = JsonHelper.GetJsonItemStrValue(json as JToken, "UseH265");
            // bool.Parse throws on anything but true or false, and OnChannelMessage logs that.
            if (!string.IsNullOrWhiteSpace(useH265)) H265DecoderWrapper.UseH265 = bool.Parse(useH265);
            // A missing or non-numeric VersionCode gives version 0.
            int version = GetAndroidAppVersion(
                JsonHelper.GetJsonItemStrValue(json as JToken, "VersionCode"));

            log.InfoFormat("StartCast: {0}:{1}, version: {2}.", ip, port, version);
            if (NewCastAllowed())
            {
                // Casts started here always pass isUsb 0, so direct collect is off.
                StartDataSocket(ip, port, version, sender, 0);
            }
            else log.InfoFormat("New cast rejected, {0}, {1}.", ip, port);
        }

        private static void StartPPT(WebChannel sender, dynamic json)
        {
            // Only one PPT link may exist; a second request gets State 0 at once.
            if (WebPPTData.Instance != null)
            {
                sender.SendMessage(@"{""Action"":""PPTConnectResp"",""State"":0}");
                log.InfoFormat("PPT control {0} already connected.", sender.DeviceInfo.ID);
                return;
            }

            string ip = JsonHelper.GetJsonItemStrValue(json as JToken, "IP");
            string port = JsonHelper.GetJsonItemStrValue(json as JToken, "Port");
            log.InfoFormat("PPTCast: {0}:{1}.", ip, port);

            if (StartPPTSocket(ip, port, sender))
            {
                // Monitoring starts only when the PPT socket's Start succeeded.
                PPTHelper.StartMonitoring();
            }
        }

        private static bool NewCastAllowed()
        {
            // With no delegate set, every cast is allowed.
            return WebMiraNewCastAllowed == null ? true : WebMiraNewCastAllowed();
        }

        private static void NotifyCastServerStarted(WebChannel wc)
        {
            if (wc != null)
            {
                // For example, a status of 1 gives
                // {"Action":"NotifyCastServer","CastServerStarted":true}. A status of -1 or 0
                // reports false.
                string msg = string.Format(@"{{""Action"":""NotifyCastServer"",""CastServerStarted"":{0}}}",
                    (castServerStatus > 0) ? "true" : "false");
                wc.SendMessage(msg);
                log.InfoFormat("Notified cast server started to {0}: {1}.", wc.IPPort, castServerStatus);
            }
        }

        /// <summary>
        /// Read android ini version.
        /// </summary>
        private static int ReadAndroidAppVersion()
        {
            try
            {
                // 设置文件路径.
                string path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "android\\ZenbeVex.ini");
                Ini ini = new Ini()
                {
                    IniFilePath = path,
                };
                // Reads ApkVersion from section XPhone in android\ZenbeVex.ini next to the
                // executable, with 1500 as the default. Read errors also fall back to 1500.
                return ini.Get("XPhone", "ApkVersion", 1500);
            }
            catch (Exception ex)
            {
                log.Error("Error in read android ini version: " + ex.Message);
            }

            return 1500;
        }
        #endregion
    }
}
