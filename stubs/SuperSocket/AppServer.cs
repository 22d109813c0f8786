// Replaces the SuperSocket.SocketBase members WebConnect/WebQR.cs uses (the package is not served): a TCP server whose requests are text lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SuperSocket.SocketBase.Protocol;

namespace SuperSocket.SocketBase
{
    public delegate void SessionHandler<TAppSession>(TAppSession session);

    public delegate void SessionHandler<TAppSession, TParam>(TAppSession session, TParam value);

    public delegate void RequestHandler<TAppSession, TRequestInfo>(TAppSession session, TRequestInfo requestInfo);

    /// <summary>
    /// SuperSocket's CloseReason has more values, such as SocketError and TimeOut; here a read
    /// error and the client's own close both report ClientClosing unless Close or Stop set another
    /// reason first.
    /// </summary>
    public enum CloseReason
    {
        ServerShutdown,
        ClientClosing,
        ServerClosing,
    }

    /// <summary>
    /// One client connection.
    /// </summary>
    public class AppSession
    {
        private readonly TcpClient client;
        private CloseReason closeReason = CloseReason.ClientClosing;

        internal AppSession(TcpClient client)
        {
            this.client = client;
            RemoteEndPoint = (IPEndPoint)client.Client.RemoteEndPoint;
        }

        public IPEndPoint RemoteEndPoint { get; }

        internal CloseReason CloseReason => closeReason;

        public void Close()
        {
            Close(CloseReason.ServerClosing);
        }

        internal void Close(CloseReason reason)
        {
            closeReason = reason;
            client.Close();
        }

        internal TcpClient Client => client;

        public override string ToString()
        {
            return RemoteEndPoint.ToString();
        }
    }

    /// <summary>
    /// Listens on every address at the set-up port. Each line ("\r\n" or "\n" ended, UTF-8) a
    /// client sends is one request: its Key is the text before the first space.
    /// </summary>
    public class AppServer : IDisposable
    {
        private readonly List<AppSession> sessions = new List<AppSession>();
        private int port;
        private TcpListener listener;

        public event SessionHandler<AppSession> NewSessionConnected = delegate { };
        public event RequestHandler<AppSession, StringRequestInfo> NewRequestReceived = delegate { };
        public event SessionHandler<AppSession, CloseReason> SessionClosed = delegate { };

        public bool Setup(int port)
        {
            this.port = port;
            return true;
        }

        /// <summary>
        /// False when the port cannot be listened on.
        /// </summary>
        public bool Start()
        {
            var l = new TcpListener(IPAddress.Any, port);
            try
            {
                l.Start();
            }
            catch (SocketException)
            {
                return false;
            }
            listener = l;
            new Thread(() => Accept(l)) { IsBackground = true, Name = "AppServer " + port }.Start();
            return true;
        }

        public void Stop()
        {
            TcpListener l = listener;
            listener = null;
            l?.Stop();
            AppSession[] open;
            lock (sessions)
            {
                open = sessions.ToArray();
            }
            foreach (AppSession s in open)
            {
                s.Close(CloseReason.ServerShutdown);
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private void Accept(TcpListener l)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = l.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                var session = new AppSession(client);
                lock (sessions)
                {
                    sessions.Add(session);
                }
                new Thread(() => Receive(session)) { IsBackground = true }.Start();
            }
        }

        private void Receive(AppSession session)
        {
            NewSessionConnected(session);
            try
            {
                using (var reader = new StreamReader(session.Client.GetStream(), new UTF8Encoding(false)))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        int space = line.IndexOf(' ');
                        NewRequestReceived(session, new StringRequestInfo(space < 0 ? line : line.Substring(0, space)));
                    }
                }
            }
            catch (Exception)
            {
                // A socket closed by Close or Stop ends the read with an error.
            }
            session.Client.Close();
            lock (sessions)
            {
                sessions.Remove(session);
            }
            SessionClosed(session, session.CloseReason);
        }
    }
}

namespace SuperSocket.SocketBase.Protocol
{
    /// <summary>
    /// Only Key is kept, whereas SuperSocket's StringRequestInfo also gives the Body after the
    /// first space and the Parameters split from it.
    /// </summary>
    public class StringRequestInfo
    {
        public StringRequestInfo(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
