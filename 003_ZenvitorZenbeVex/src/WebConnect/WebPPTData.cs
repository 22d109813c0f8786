/*
 * Runs a single WebSocket session to a device's ppt.do endpoint that lets the remote side drive a
 * slide show through PPTHelper and receive its state. Create builds the one instance under a lock,
 * and a separate Start call opens the socket. Incoming JSON messages are dispatched on their
 * "Action" value to PPTHelper calls. The static constructor subscribes to
 * PPTHelper.PPTPlayStateChanged, so play-state changes are sent back as PPTStateNotify messages.
 * When the socket closes, the static instance is cleared so Create can succeed again, and
 * connectStateCallback is told the connection is up or down.
 */
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using WebSocket4Net;

namespace Zenvitor.ZenbeVex.WebConnect
{
    public class WebPPTData
    {
        ILog log = LogManager.GetLogger(typeof(WebPPTData));

        /// <summary>
        /// Guards only the creation check in Create.
        /// </summary>
        static object mutex;

        WebSocket4Net.WebSocket dataSocket;

        static WebPPTData instance;

        WebChannel channel;

        System.Action<bool, int> connectStateCallback;

        /// <summary>
        /// Runs once per process. The subscription is never removed and forwards to whatever
        /// instance is current when the event fires.
        /// </summary>
        static WebPPTData()
        {
            mutex = new object();

            PPTHelper.PPTPlayStateChanged += OnPPTPlayStateChanged;
        }

        private WebPPTData()
        {
        }

        private WebPPTData(IPAddress ip, int port)
            : this()
        {
            ipAddr = ip;
            this.port = port;
        }

        /// <summary>
        /// Returns false when an instance already exists. The unlocked check is a fast path, and
        /// the check inside the lock stops two concurrent callers from both creating one. The
        /// socket is not opened here; call Start on Instance.
        /// </summary>
        public static bool Create(IPAddress ipAddr, int port, WebChannel channel, Action<bool, int> connectStateCallback)
        {
            if (null != instance)
                return false;

            lock (mutex)
            {
                if (null == instance)
                {
                    instance = new WebPPTData(ipAddr, port);
                    instance.channel = channel;
                    instance.connectStateCallback = connectStateCallback;
                    return true;
                }
            }

            return false;
        }

        public bool Start()
        {
            // Returns true without reopening if a socket exists. As with WebChannel, true means
            // only that Open was called.
            if (null != dataSocket)
                return true;

            try
            {
                // Unlike WebChannel, this URL carries no query string.
                dataSocket = new WebSocket4Net.WebSocket(string.Format("ws://{0}/ppt.do", IPPort));
                dataSocket.Security.AllowUnstrustedCertificate = false;
                dataSocket.Opened += dataSocket_Opened;
                dataSocket.Error += dataSocket_Error;
                dataSocket.Closed += dataSocket_Closed;
                dataSocket.MessageReceived += dataSocket_MessageReceived;
                dataSocket.DataReceived += dataSocket_DataReceived;
                dataSocket.Open();
                return true;
            }
            catch (Exception ex)
            {
                log.Error("Error: " + ex.Message);
                dataSocket = null;
            }
            return false;
        }

        public void Stop()
        {
            if (null != dataSocket)
                dataSocket.Close();
        }

        public void SendMessage(String msg)
        {
            if (string.IsNullOrEmpty(msg))
                return;
            // Null or empty messages, or a call before Start, are dropped silently.
            if (null != dataSocket)
                dataSocket.Send(msg);
        }

        private static void OnPPTPlayStateChanged(int state, int index, int pageCount, int errorCode)
        {
            // The static field is read once into a local, so a close that nulls it midway cannot
            // change which object is used.
            WebPPTData current = instance;
            if (null != current)
            {
                // State 1, index 2, 10 pages and error 0 produce
                // {"Action":"PPTStateNotify","State":1,"Index":2,"PageCount":10,"ErrorCode":0}.
                string jsonStr = string.Format(@"{{""Action"":""PPTStateNotify"",""State"":{0},""Index"":{1},""PageCount"":{2},""ErrorCode"":{3}}}", state, index, pageCount, errorCode);
                if (null != current.dataSocket)
                {
                    current.dataSocket.Send(jsonStr);
                }
            }
        }

        void dataSocket_Opened(object sender, EventArgs e)
        {
            log.Info("dataSocket Opened");

            if (null != connectStateCallback)
                connectStateCallback(true, 3);
        }

        void dataSocket_Error(object sender, SuperSocket.ClientEngine.ErrorEventArgs e)
        {
            log.Error("dataSocket Error: " + e.Exception.Message);
        }

        void dataSocket_Closed(object sender, EventArgs e)
        {
            log.Info("dataSocket Closed");
            // Clearing the singleton lets a later Create build a new object; this instance's
            // dataSocket field is left as it is.
            WebPPTData.instance = null;

            if (null != connectStateCallback)
                connectStateCallback(false, 3);
        }

        void dataSocket_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            log.DebugFormat("Data message: {0}.", e.Message);

            object jo;
            try
            {
                // Text that is not valid JSON is logged and dropped; only JsonException is caught
                // here.
                jo = JsonConvert.DeserializeObject(e.Message);
            }
            catch (JsonException ex)
            {
                log.WarnFormat("Error while parsing data message: {0}, {1}.", e.Message, ex.Message);
                return;
            }
            // Actions that match none of the branches below are ignored.
            string action = JsonHelper.GetJsonItemStrValue(jo as JToken, "Action");

            if ("ReqPPTStart" == action)
            {
                PPTHelper.StartPlay();
            }
            else if ("ReqPPTEnd" == action)
            {
                PPTHelper.StopPlay();
            }
            else if ("ReqPPTJump" == action)
            {
                int nType = JsonHelper.GetJsonItemIntValue(jo as JToken, "Type");

                // Type 0 moves back one slide, 1 moves forward, and any other value does nothing.
                if (0 == nType)
                {
                    PPTHelper.PreviousSlide();
                }
                else if (1 == nType)
                {
                    PPTHelper.NextSlide();
                }
            }
            else if ("ReqPPTLight" == action)
            {
                string isopen = JsonHelper.GetJsonItemStrValue(jo as JToken, "IsOpen");
                // Lower-casing makes the match case-insensitive, so "True" and "TRUE" both turn
                // the light on.
                PPTHelper.ShowLight(isopen.ToLower() == "true");
            }
            else if ("GetMousePosition" == action)
            {
                int left;
                int top;
                int width;
                int height;

                // A reply is sent only when GetLightPos succeeds; left 5, top 8, width 100 and
                // height 50 give {"Action":"MousePosition","X":5,"Y":8,"Width":100,"Height":50}.
                if (PPTHelper.GetLightPos(out left, out top, out width, out height))
                {
                    if (null != dataSocket)
                        dataSocket.Send(string.Format(@"{{""Action"":""MousePosition"",""X"":{0},""Y"":{1},""Width"":{2},""Height"":{3}}}", left, top, width, height));
                }
            }
            else if ("MouseMove" == action)
            {
                int x = JsonHelper.GetJsonItemIntValue(jo as JToken, "X");
                int y = JsonHelper.GetJsonItemIntValue(jo as JToken, "Y");
                PPTHelper.MoveLight(x, y);
            }
            else if ("RespPhoneInfo" == action)
            {
                // The raw message text is passed on and parsed a second time there.
                OnPhoneInfoRespond(e.Message);
            }
        }

        void dataSocket_DataReceived(object sender, DataReceivedEventArgs e)
        {
        }

        void OnPhoneInfoRespond(String str)
        {
            try
            {
                object jo = JsonConvert.DeserializeObject(str);
                // DeviceName takes the "ShowName" field; a parse error leaves the previous value.
                DeviceName = JsonHelper.GetJsonItemStrValue(jo as JToken, "ShowName");
            }
            catch (Exception ex)
            {
                log.WarnFormat("Error while parsing brand and model: {0}, {1}.", str, ex.Message);
            }
        }

        public String IP
        {
            get
            {
                if (null == ipAddr)
                    return "";

                return ipAddr.ToString();
            }
        }

        public String Port
        {
            get { return port.ToString(); }
        }

        public string IPPort
        {
            get { return string.Format("{0}:{1}", IP, port); }
        }

        public String DeviceName { get; private set; }

        IPAddress ipAddr;
        int port;

        /// <summary>
        /// Null before the first Create and again after the data socket closes.
        /// </summary>
        public static WebPPTData Instance
        {
            get
            {
                return WebPPTData.instance;
            }
        }

    }
}
