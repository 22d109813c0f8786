// Stand-in for the TV app of the cast-to-TV-by-PIN link: it serves the TV's channel socket on
// 127.0.0.1:15333, tells the PC its name and that its screen client started, and ends the link
// when the PC says it stops casting.
using System;
using System.Threading;

namespace Peers
{
    public sealed class StandInTv : IDisposable
    {
        /// <summary>
        /// The port the PC's TV channel connects to.
        /// </summary>
        private const int ChannelPort = 15333;

        private readonly WebSocketServer server;
        private readonly string name;
        private volatile bool disposed;

        /// <summary>
        /// A TV named name, waiting for PCs on 127.0.0.1:15333.
        /// </summary>
        public StandInTv(string name)
        {
            this.name = name;
            server = new WebSocketServer(ChannelPort);
            new Thread(AcceptLoop) { IsBackground = true, Name = "StandInTv" }.Start();
        }

        public void Dispose()
        {
            disposed = true;
            server.Dispose();
        }

        private void AcceptLoop()
        {
            while (!disposed)
            {
                WebSocketConnection pc = server.Accept("/channel.do", TimeSpan.FromMilliseconds(200));
                if (pc != null)
                {
                    new Thread(() => Serve(pc)) { IsBackground = true }.Start();
                }
            }
        }

        /// <summary>
        /// Announces the TV, starts its screen client and closes the link once the PC sends
        /// StopWindowsSocket.
        /// </summary>
        private void Serve(WebSocketConnection pc)
        {
            pc.Send("{\"Action\":\"NotifyDeviceInfo\",\"NAME\":\"" + name + "\"}");
            pc.Send("{\"Action\":\"StartSocketClient\"}");
            if (pc.Receive(m => m.Contains("\"StopWindowsSocket\""), TimeSpan.FromHours(1)) != null)
            {
                pc.Close();
            }
        }
    }
}
