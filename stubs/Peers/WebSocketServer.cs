// A WebSocket server (RFC 6455) on 127.0.0.1 for the stand-in peers: the opening handshake, masked
// client frames in, unmasked server frames out, text messages, ping and close.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Peers
{
    /// <summary>
    /// Listens on 127.0.0.1:port. Each client that completes the handshake waits until Accept
    /// asks for its path.
    /// </summary>
    public sealed class WebSocketServer : IDisposable
    {
        private const string AcceptGuid = "258EAFA5-E914-47DA-95CA-C5AB0DC85B11";
        private readonly TcpListener listener;
        private readonly List<WebSocketConnection> pending = new List<WebSocketConnection>();
        private readonly List<WebSocketConnection> all = new List<WebSocketConnection>();

        public WebSocketServer(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "WebSocketServer " + port }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        /// <summary>
        /// The next connection to path (as "/channel.do"), waiting up to timeout; null if none
        /// came.
        /// </summary>
        public WebSocketConnection Accept(string path, TimeSpan timeout)
        {
            DateTime end = DateTime.UtcNow + timeout;
            lock (pending)
            {
                while (true)
                {
                    WebSocketConnection connection = pending.Find(c => c.Path == path);
                    if (connection != null)
                    {
                        pending.Remove(connection);
                        return connection;
                    }
                    TimeSpan left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                    {
                        return null;
                    }
                    Monitor.Wait(pending, left);
                }
            }
        }

        /// <summary>
        /// Stops listening and drops every connection.
        /// </summary>
        public void Dispose()
        {
            listener.Stop();
            WebSocketConnection[] open;
            lock (pending)
            {
                open = all.ToArray();
            }
            foreach (WebSocketConnection connection in open)
            {
                connection.Abort();
            }
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Answers the handshake, then reads the client's frames on this thread until it closes.
        /// </summary>
        private void Serve(TcpClient client)
        {
            WebSocketConnection connection;
            try
            {
                NetworkStream stream = client.GetStream();
                string[] lines = ReadHead(stream).Split(new[] { "\r\n" }, StringSplitOptions.None);
                string[] request = lines[0].Split(' ');
                string key = null;
                foreach (string line in lines)
                {
                    int colon = line.IndexOf(':');
                    if (colon > 0 && string.Equals(line.Substring(0, colon).Trim(), "Sec-WebSocket-Key", StringComparison.OrdinalIgnoreCase))
                    {
                        key = line.Substring(colon + 1).Trim();
                    }
                }
                // Only the method and the Sec-WebSocket-Key are checked here, whereas RFC 6455
                // also has a server verify the Host, Upgrade and Connection headers and
                // Sec-WebSocket-Version 13, ending the handshake with an error such as 426 when
                // the version is wrong.
                if (request.Length < 3 || request[0] != "GET" || key == null)
                {
                    Write(stream, "HTTP/1.1 400 Bad Request\r\nConnection: close\r\n\r\n");
                    client.Close();
                    return;
                }
                string accept;
                using (SHA1 sha1 = SHA1.Create())
                {
                    accept = Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(key + AcceptGuid)));
                }
                Write(stream, "HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
                connection = new WebSocketConnection(client, request[1]);
            }
            catch (Exception)
            {
                client.Close();
                return;
            }
            lock (pending)
            {
                pending.Add(connection);
                all.Add(connection);
                Monitor.PulseAll(pending);
            }
            connection.ReadFrames();
        }

        /// <summary>
        /// The request line and headers, read byte by byte so that no frame byte is taken.
        /// </summary>
        private static string ReadHead(Stream stream)
        {
            var head = new StringBuilder();
            while (head.Length < 4 || head[head.Length - 1] != '\n' || head[head.Length - 3] != '\n')
            {
                int b = stream.ReadByte();
                if (b < 0)
                {
                    throw new EndOfStreamException();
                }
                head.Append((char)b);
            }
            return head.ToString();
        }

        private static void Write(Stream stream, string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            stream.Write(data, 0, data.Length);
        }
    }

    /// <summary>
    /// One client of a WebSocketServer: the text messages it sent, in order, and a way to answer.
    /// </summary>
    public sealed class WebSocketConnection
    {
        private readonly TcpClient client;
        private readonly Stream stream;
        private readonly Queue<string> received = new Queue<string>();
        private bool closed;
        private bool closeSent;

        internal WebSocketConnection(TcpClient client, string target)
        {
            this.client = client;
            stream = client.GetStream();
            int query = target.IndexOf('?');
            Path = query < 0 ? target : target.Substring(0, query);
            Query = query < 0 ? "" : Uri.UnescapeDataString(target.Substring(query + 1));
        }

        /// <summary>
        /// The requested path, as "/channel.do".
        /// </summary>
        public string Path { get; }

        /// <summary>
        /// The query string of the request, unescaped.
        /// </summary>
        public string Query { get; }

        public void Send(string text)
        {
            SendFrame(0x1, Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// Starts the closing handshake (status 1000); the connection ends when the client
        /// answers.
        /// </summary>
        public void Close()
        {
            closeSent = true;
            SendFrame(0x8, new byte[] { 0x03, 0xE8 });
        }

        /// <summary>
        /// The first text message from the client for which match is true, dropping the ones
        /// before it, waiting up to timeout; null if none came before the timeout or the close.
        /// </summary>
        public string Receive(Predicate<string> match, TimeSpan timeout)
        {
            DateTime end = DateTime.UtcNow + timeout;
            lock (received)
            {
                while (true)
                {
                    while (received.Count > 0)
                    {
                        string message = received.Dequeue();
                        if (match(message))
                        {
                            return message;
                        }
                    }
                    TimeSpan left = end - DateTime.UtcNow;
                    if (closed || left <= TimeSpan.Zero)
                    {
                        return null;
                    }
                    Monitor.Wait(received, left);
                }
            }
        }

        internal void Abort()
        {
            client.Close();
        }

        /// <summary>
        /// Reads frames until the client closes: unmasks them, joins fragments, queues text
        /// messages (binary ones are not kept), answers ping and close.
        /// </summary>
        internal void ReadFrames()
        {
            var message = new MemoryStream();
            int opcode = 0;
            try
            {
                while (true)
                {
                    byte[] head = ReadExactly(2);
                    bool fin = (head[0] & 0x80) != 0;
                    int op = head[0] & 0x0F;
                    long length = head[1] & 0x7F;
                    if (length == 126)
                    {
                        length = BigEndian(ReadExactly(2));
                    }
                    else if (length == 127)
                    {
                        length = BigEndian(ReadExactly(8));
                    }
                    // A client frame without the mask bit is taken as it is, whereas RFC 6455 has
                    // a server close the connection on any unmasked client frame.
                    byte[] mask = (head[1] & 0x80) != 0 ? ReadExactly(4) : null;
                    byte[] payload = ReadExactly((int)length);
                    for (int i = 0; mask != null && i < payload.Length; i++)
                    {
                        payload[i] ^= mask[i % 4];
                    }

                    if (op == 0x8)
                    {
                        if (!closeSent)
                        {
                            SendFrame(0x8, payload);
                        }
                        break;
                    }
                    // Ping and pong frames are not held to the RFC 6455 rules for control frames
                    // (at most 125 bytes, never fragmented), which make a server fail the
                    // connection otherwise.
                    if (op == 0x9)
                    {
                        SendFrame(0xA, payload);
                        continue;
                    }
                    if (op == 0xA)
                    {
                        continue;
                    }
                    // Set RSV bits and the opcodes RFC 6455 reserves (3 to 7 and 0xB to 0xF) go on
                    // as data here, whereas the RFC has the endpoint fail the connection.
                    if (op != 0)
                    {
                        opcode = op;
                    }
                    message.Write(payload, 0, payload.Length);
                    if (!fin)
                    {
                        continue;
                    }
                    // Binary messages (opcode 2) are dropped, and text is not checked as UTF-8:
                    // Encoding.UTF8 puts U+FFFD in place of bad bytes, whereas RFC 6455 fails the
                    // connection on invalid UTF-8.
                    if (opcode == 0x1)
                    {
                        lock (received)
                        {
                            received.Enqueue(Encoding.UTF8.GetString(message.ToArray()));
                            Monitor.PulseAll(received);
                        }
                    }
                    message.SetLength(0);
                }
            }
            catch (Exception)
            {
                // The client went away without a close frame.
            }
            client.Close();
            lock (received)
            {
                closed = true;
                Monitor.PulseAll(received);
            }
        }

        private void SendFrame(int opcode, byte[] payload)
        {
            var frame = new MemoryStream();
            frame.WriteByte((byte)(0x80 | opcode));
            if (payload.Length < 126)
            {
                frame.WriteByte((byte)payload.Length);
            }
            else if (payload.Length <= 0xFFFF)
            {
                frame.WriteByte(126);
                frame.WriteByte((byte)(payload.Length >> 8));
                frame.WriteByte((byte)payload.Length);
            }
            else
            {
                frame.WriteByte(127);
                for (int shift = 56; shift >= 0; shift -= 8)
                {
                    frame.WriteByte((byte)((long)payload.Length >> shift));
                }
            }
            frame.Write(payload, 0, payload.Length);
            lock (stream)
            {
                stream.Write(frame.GetBuffer(), 0, (int)frame.Length);
            }
        }

        private byte[] ReadExactly(int count)
        {
            byte[] data = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(data, read, count - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
                read += n;
            }
            return data;
        }

        private static long BigEndian(byte[] data)
        {
            long value = 0;
            foreach (byte b in data)
            {
                value = (value << 8) | b;
            }
            return value;
        }
    }
}
