// Stand-in for the phone app of the Wi-Fi web link: it announces itself on UDP or sends the
// QR-code link request on TCP as the app does, and serves the app's WebSockets (channel.do,
// mirror.do, mirrorVoice.do, ppt.do) on 127.0.0.1; the test plays the app's side of each.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Peers
{
    public sealed class Phone : IDisposable
    {
        private readonly WebSocketServer server;

        /// <summary>
        /// A phone whose sockets listen on 127.0.0.1:port.
        /// </summary>
        public Phone(int port)
        {
            server = new WebSocketServer(port);
        }

        public int Port => server.Port;

        /// <summary>
        /// Sends one device discovery datagram to a PC listening on 127.0.0.1:pcPort.
        /// </summary>
        public void Announce(int pcPort)
        {
            byte[] data = Encoding.ASCII.GetBytes(string.Format("{{\"Key\":\"DeviceDiscovery\",\"IP\":\"127.0.0.1\",\"PORT\":\"{0}\"}}", Port));
            using (var udp = new UdpClient())
            {
                udp.Send(data, data.Length, new IPEndPoint(IPAddress.Loopback, pcPort));
            }
        }

        /// <summary>
        /// Sends the link request the app sends after scanning the PC's QR code to 127.0.0.1:pcPort,
        /// and waits up to 5 s for the PC to close the connection, as it does once it took the
        /// request. False if the PC kept it open.
        /// </summary>
        public bool LinkByQrCode(int pcPort)
        {
            using (var tcp = new TcpClient())
            {
                tcp.Connect(IPAddress.Loopback, pcPort);
                tcp.ReceiveTimeout = 5000;
                byte[] line = Encoding.UTF8.GetBytes(string.Format("{{\"key\":\"startLink\",\"ip\":\"127.0.0.1\",\"port\":{0}}}\r\n", Port));
                NetworkStream stream = tcp.GetStream();
                stream.Write(line, 0, line.Length);
                try
                {
                    return stream.ReadByte() < 0;
                }
                catch (System.IO.IOException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The PC's connection to one of the app's sockets, as "/channel.do"; null if it did not
        /// come within timeout.
        /// </summary>
        public WebSocketConnection Accept(string path, TimeSpan timeout)
        {
            return server.Accept(path, timeout);
        }

        public void Dispose()
        {
            server.Dispose();
        }
    }
}
