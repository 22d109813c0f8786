/*
 * Keeps one WebSocket4Net client connection to a device's channel.do endpoint and turns its events
 * into ChannelMessage notifications. Start builds the URL through the overridable CreateUrl,
 * attaches handlers and opens the socket. The socket field is cleared only when the Closed event
 * fires, and a later Start then opens a new socket. Text messages and the literal strings "Opened"
 * and "Closed" all arrive on the same ChannelMessage event, so subscribers tell them apart by
 * content. Binary data is ignored.
 */
using System;
using System.Net;
using WebSocket4Net;
using SuperSocket.ClientEngine;

namespace Zenvitor.ZenbeVex.WebConnect
{
    public class WebChannel
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(WebChannel));

        public int LinkType { get; private set; }

        public WebDeviceInfo DeviceInfo { get; } = new WebDeviceInfo();

        /// <summary>
        /// Both events start with an empty delegate, so they can be raised without a null check.
        /// </summary>
        public event System.Action<WebChannel, String> ChannelMessage = delegate { };

        public event System.Action<bool> MiraConnectResult = delegate { };

        IPAddress ipAddr;

        int port;

        WebSocket4Net.WebSocket channelSocket;

        public String IP
        {
            get
            {
                // A null address yields an empty string, so IPPort then reads as ":port".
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

        /// <summary>
        /// TVChannel passes 0 for both port and linkType, because its URL uses neither.
        /// </summary>
        public WebChannel(IPAddress ip, int port, int linkType)
        {
            ipAddr = ip;
            this.port = port;
            LinkType = linkType;
        }

        public void RaiseMiraConnectResult(bool connected)
        {
            MiraConnectResult(connected); 
        }

        public bool Start()
        {
            // A second Start while a socket exists returns true without reopening. True means only
            // that Open was called; the result is reported later through the Opened, Error or
            // Closed handlers.
            if (null != channelSocket)
                return true;

            log.DebugFormat("Starting channel socket: {0}.", IPPort);
            try
            {
                channelSocket = new WebSocket4Net.WebSocket(CreateUrl());
                // This only matters for wss URLs; both CreateUrl versions build plain ws URLs.
                channelSocket.Security.AllowUnstrustedCertificate = false;

                channelSocket.Opened += OnSocketOpened;
                channelSocket.Error += OnSocketError;
                channelSocket.Closed += OnSocketClosed;
                channelSocket.MessageReceived += OnSocketMessageReceived;
                channelSocket.DataReceived += OnSocketDataReceived;
                channelSocket.Open();
                return true;
            }
            catch (Exception ex)
            {
                // The field is reset so a later Start can try again from scratch.
                channelSocket = null;
                log.ErrorFormat("Error in start channel socket: {0}, {1}.", IPPort, ex.Message);
            }

            return false;
        }

        public void Stop()
        {
            // Closing is requested here, but the field is cleared in OnSocketClosed, so Start
            // returns true until the close completes.
            if (null != channelSocket)
                channelSocket.Close();
        }

        public void SendMessage(String message)
        {
            try
            {
                if (null != channelSocket)
                    channelSocket.Send(message);
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error in sending message: {0}, {1}.", ex.Message, message);
            }
        }

        protected virtual String CreateUrl()
        {
            return String.Format("ws://{0}/channel.do?Key={{\"deviceName\":\"{1}\",\"version\":{2},\"castType\":1,\"linkType\":{3}}}", IPPort, AirPlayHelper.AirPlaySvrName, App.ShortVersion, this.LinkType);
        }

        protected virtual void OnSocketMessageReceived(object sender, MessageReceivedEventArgs e)
        {
            try
            {
                // An exception thrown by a subscriber is caught here and logged with the message
                // text.
                ChannelMessage(this, e.Message);
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Errored: {0}, {1}.", ex.Message, e.Message);
            }
        }

        void OnSocketDataReceived(object sender, DataReceivedEventArgs e)
        {
        }

        void OnSocketOpened(object sender, System.EventArgs e)
        {
            log.InfoFormat("ChannelSocket Opened: {0}.", IPPort);
            ChannelMessage(this, "Opened");
        }

        void OnSocketError(object sender, ErrorEventArgs e)
        {
            log.WarnFormat("channelSocket Errored: {0}  ,Message: {1}", IPPort,e.Exception.Message);
        }

        void OnSocketClosed(object sender, System.EventArgs e)
        {
            log.InfoFormat("channelSocket Closed: {0}.", IPPort);
            // The field is cleared before "Closed" is raised, so a subscriber that calls Start
            // from its handler gets a new socket.
            channelSocket = null;
            ChannelMessage(this, "Closed");
        }

        public class WebDeviceInfo
        {
            public String ID { get; set; }

            public String Name { get; set; }

            public String Manufacturer { get; set; }

            public String Brand { get; set; }

            public String Model { get; set; }
        }
    }
}
