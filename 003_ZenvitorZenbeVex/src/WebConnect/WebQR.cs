/*
 * Runs a SuperSocket server on the first port from 15486 to 15495 that accepts it, and turns a
 * "startLink" JSON request into a web channel back to the client that sent it. StartService builds
 * the server once and raises ServiceReady after a port is bound. Each received request is parsed
 * in the session callback. Channel creation then runs on a task, and ChannelCreated is raised
 * before the channel is started, so subscribers see it first.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using log4net;
using SuperSocket.SocketBase;
using SuperSocket.SocketBase.Protocol;
using Newtonsoft.Json.Linq;

namespace Zenvitor.ZenbeVex.WebConnect
{
    static class WebQR
    {
        private static ILog log = LogManager.GetLogger(typeof(WebQR));
        /// <summary>
        /// A null server means the service is not running; IsServiceRunning reads only this field.
        /// </summary>
        private static AppServer appServer;
        private static object mutex = new object();

        /// <summary>
        /// The empty initial handlers let Invoke run even when nobody has subscribed.
        /// </summary>
        public static event Action ServiceReady = () => {};
        public static event Action<WebChannel> ChannelCreated = (WebChannel a) => {};

        /// <summary>
        /// Set only after a successful bind, so it keeps the last bound port.
        /// </summary>
        public static int Port { get; private set; }
        public static bool IsServiceRunning { get { return appServer != null; } }

        /// <summary>
        /// Start the web connect service.
        /// </summary>
        public static void StartService()
        {
            // The check is repeated inside the lock so that two callers racing past the first
            // check cannot both build a server.
            if (appServer == null) lock (mutex)
            if (appServer == null)
            {
                InterStartService();
            }
        }

        /// <summary>
        /// Stop the web connect service.
        /// </summary>
        public static void StopService()
        {
            appServer?.Stop();
            appServer?.Dispose();
            appServer = null;
        }

        private static void InterStartService()
        {
            int port = 15486;
            // Ten ports are tried in turn. Each attempt disposes the previous failed server and
            // wires a fresh one.
            for (; port < 15496; ++port)
            {
                appServer?.Dispose();
                appServer = new AppServer();
                appServer.NewSessionConnected += OnNewSessionConnected;
                appServer.NewRequestReceived += OnRequestReceived;
                appServer.SessionClosed += OnSessionClosed;

                try
                {
                    // Setup or Start returning false moves on to the next port, just as an
                    // exception does.
                    if (appServer.Setup(port) && appServer.Start())
                    {
                        break;
                    }
                }
                catch (Exception)
                {
                    log.ErrorFormat(" Failed to start port to  {0} ,", port);
                }
            }

            // Port only reaches 15496 when no attempt hit the break.
            if (port >= 15496)
            {
                log.ErrorFormat("Error while start server, port from 15486 to {0} might not be usable.", port);
                appServer.Dispose();
                appServer = null;
                return;
            }

            log.InfoFormat("Service started, {0}.", port);
            Port = port;
            ServiceReady.Invoke();
        }

        private static void OnSessionClosed(AppSession session, CloseReason value)
        {
            log.InfoFormat("Session closed, {0}.", session.ToString());
        }

        private static void OnNewSessionConnected(AppSession session)
        {
            log.InfoFormat("Session connected, {0}.", session.ToString());
        }

        private static void OnRequestReceived(AppSession session, StringRequestInfo requestInfo)
        {
            log.Info(requestInfo.Key ?? "");

            try
            {
                // The request key is parsed as JSON. A parse error is logged below and leaves the
                // session open.
                dynamic json = JsonConvert.DeserializeObject(requestInfo.Key);

                if (JsonHelper.GetJsonItemStrValue(json as JToken, "key") == "startLink")
                {
                    IPAddress ipAddr;
                    var strIp = JsonHelper.GetJsonItemStrValue(json as JToken, "ip");
                    int port = JsonHelper.GetJsonItemIntValue(json as JToken, "port");

                    // The channel goes back only to the phone that sent the request.
                    if (IPAddress.TryParse(strIp, out ipAddr) && ipAddr.Equals(session.RemoteEndPoint.Address) && port > 0)
                    {
                        // CreateWebChannel returns null when a channel for this ip:port already
                        // exists, and with linkType 1 it does not start the channel, so it is
                        // started here.
                        Task.Factory.StartNew(()=>
                        {
                            var channel = WebServiceMgr.CreateWebChannel(ipAddr, port, linkType: 1);
                            if (channel != null)
                            {
                                ChannelCreated?.Invoke(channel);
                                channel.Start();
                            }
                        });

                        // The session is closed only once a valid request is accepted; other
                        // requests leave it open.
                        session.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error while parsing request info: {0}.", ex.Message);
            }
        }
    }
}
