using log4net;
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;
using System.ServiceProcess;
using log4net.Repository.Hierarchy;
using log4net.Appender;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using WebSocket4Net;
using Zenvitor;
using Zenvitor.Utils;
using Zenvitor.Utils.ScreenRecorder;
using Zenvitor.WinApi.VideoWall;
using Zenvitor.CommUtilities;
using Zenvitor.Utils.ScreenRecorder.Imaging;
using Zenvitor.Utils.IO;
using Newtonsoft.Json;


namespace Zenvitor.ZenbeVex
{
    public static class H264DecoderWrapper
    {
        static ILog log = LogManager.GetLogger(typeof(H264DecoderWrapper));

        [DllImport("H264Decoder.dll", EntryPoint = "Initialize", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Initialize();

        [DllImport("H264Decoder.dll", EntryPoint = "UnInitialize", CallingConvention = CallingConvention.Cdecl)]
        public static extern void UnInitialize();

        [DllImport("H264Decoder.dll", EntryPoint = "DecodeToBmpData", CallingConvention = CallingConvention.Cdecl)]
        private static extern int DecodeToBmpData(IntPtr pInData, int iInlen, out IntPtr pOutData, out int iOutLen);

        [DllImport("H264Decoder.dll", EntryPoint = "DecodeToFrameData", CallingConvention = CallingConvention.Cdecl)]
        private static extern int DecodeToFrameData(IntPtr pInData, int iInlen, out IntPtr pOutData, out int iWidth, out int iHeight);

        [DllImport("H264Decoder.dll", EntryPoint = "ReleaseBmpData", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ReleaseBmpData(IntPtr pData);

        [DllImport("H264Decoder.dll", EntryPoint = "ReleaseFrameData", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ReleaseFrameData(IntPtr pData);

        public static Image DecodeDataAsBitmap(byte[] data)
        {
            // data must hold at least one byte, since data[0] is read before the try; a null or
            // empty array throws to the caller instead of being logged. For bytes SizeOf is 1, so
            // a 4096-byte frame gives size 4096.
            var size = Marshal.SizeOf(data[0]) * data.Length;
            IntPtr pData = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(data, 0, pData, data.Length);

                IntPtr outData;
                outData = IntPtr.Zero;
                int ulOutLen = 0;

                // The return code is not checked; success is judged only by a non-null buffer with
                // a positive length.
                DecodeToBmpData(pData, size, out outData, out ulOutLen);

                if (outData != IntPtr.Zero && ulOutLen > 0)
                {
                    byte[] bytes = new byte[ulOutLen];
                    // The native bitmap bytes are copied into managed memory first, so the native
                    // buffer can be released while the Image is still in use.
                    Marshal.Copy(outData, bytes, 0, ulOutLen);

                    try
                    {
                        using (MemoryStream ms = new MemoryStream(bytes))
                        {
                            return Image.FromStream(ms);
                        }
                    }
                    finally
                    {
                        // Runs whether or not the bytes parse as an image, so the decoder's buffer
                        // is always handed back once it was returned.
                        ReleaseBmpData(outData);
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
            }
            finally
            {
                Marshal.FreeHGlobal(pData);
            }
            // Null means the decoder produced nothing or an exception was logged.
            return null;
        }

        /// <summary>
        /// On success the returned pointer belongs to the native decoder, and the caller must pass
        /// it to ReleaseFrameData when done. On failure it is IntPtr.Zero, and width and height
        /// stay 0 if the decode threw before setting them.
        /// </summary>
        public static IntPtr DecodeDataAsAVFrame(byte[] data, out int width, out int height)
        {
            width = height = 0;

            var size = Marshal.SizeOf(data[0]) * data.Length;
            IntPtr pData = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(data, 0, pData, data.Length);

                IntPtr outData;
                outData = IntPtr.Zero;
             
                DecodeToFrameData(pData, size, out outData, out width, out height);
                return outData;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
            }
            finally
            {
                // Only the input copy is freed here; the frame buffer is left to the caller.
                Marshal.FreeHGlobal(pData);
            }
            return IntPtr.Zero;
        }

    }

    public class WebChannel
    {
        private ILog log = LogManager.GetLogger(typeof(WebChannel));

        private IPAddress ipAddr;

        public string IP
        {
            get { return ipAddr == null ? "" : ipAddr.ToString(); }
        }

        private int port; 
        public string Port
        {
            get { return port.ToString(); }
        }

        public string IPPort
        {
            get { return string.Format("{0}:{1}", IP, port); }
        }

        public WebChannel(IPAddress ip, int port)
        {
            ipAddr = ip;
            this.port = port;
        }

        WebSocket channelSocket;

        public delegate void ChannelMessageHanlder(WebChannel sender, string message);

        /// <summary>
        /// The empty default handler lets the event be raised without a null check.
        /// </summary>
        public event ChannelMessageHanlder ChannelMessage = delegate { };

        public bool Start()
        {
            // An existing socket counts as started. It is cleared only by the Closed handler, so
            // Start can connect again after a close.
            if (channelSocket != null)
                return true;

            log.DebugFormat("Starting channel socket: {0}.", IPPort);

            try
            {
                // Doubled braces produce literal JSON braces, giving
                // Key={"deviceName":"name","version":N,"castType":M}. version and castType are
                // written unquoted, so they go out as JSON numbers.
                var url = string.Format("ws://{0}/channel.do?Key={{\"deviceName\":\"{1}\",\"version\":{2},\"castType\":{3}}}", IPPort, AirPlayHelper.AirPlaySvrName, App.ShortVersion, GetWebCastType());

                channelSocket = new WebSocket(url);
                channelSocket.Opened += new EventHandler(channelSocket_Opened);
                channelSocket.Error += new EventHandler<SuperSocket.ClientEngine.ErrorEventArgs>(channelSocket_Error);
                channelSocket.Closed += new EventHandler(channelSocket_Closed);
                channelSocket.MessageReceived += new EventHandler<MessageReceivedEventArgs>(channelSocket_MessageReceived);
                // Open does not wait for the connection, so a true result means the attempt began;
                // the outcome arrives through Opened or Closed.
                channelSocket.Open();

                return true;
            }
            catch (Exception e)
            {
                channelSocket = null;
                log.ErrorFormat("Error in start channel socket: {0}, {1}.", IPPort, e.Message);
            }

            return false;
        }

        public void Stop()
        {
            // The socket is not cleared here; the Closed handler clears it.
            if (channelSocket != null)
                channelSocket.Close();
        }

        public void SendMessage(string message)
        {
            try
            {
                // Messages sent while no socket exists are dropped silently.
                if (channelSocket != null)
                    channelSocket.Send(message);
            }
            catch (Exception e)
            {
                log.ErrorFormat("Error in sending message: {0}, {1}.", e.Message, message);
            }
        }
        
        void channelSocket_Opened(object sender, EventArgs e)
        {
            log.InfoFormat("ChannelSocket Opened: {0}.", IPPort);
            // Open and close are reported as the plain texts "Opened" and "Closed" on the same
            // event that carries device messages.
            ChannelMessage(this, "Opened");
        }

        void channelSocket_Error(object sender, SuperSocket.ClientEngine.ErrorEventArgs e)
        {
            log.WarnFormat("channelSocket Errored: {0}.", IPPort);
        }

        void channelSocket_Closed(object sender, EventArgs e)
        {
            log.InfoFormat("channelSocket Closed: {0}.", IPPort);

            // Cleared before ChannelMessage is raised, so a handler that calls Start creates a new
            // socket.
            channelSocket = null;
            ChannelMessage(this, "Closed");
        }
        
        void channelSocket_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            try
            {
                // Handler exceptions are logged here so they do not reach the socket's receive
                // path.
                ChannelMessage(this, e.Message);
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Errored: {0}, {1}.", ex.Message, e.Message);
            }
        }

        static int GetWebCastType()
        {
            return AppSettings.AppWebCastType;
        }
    }

    public class WebImageReceivedEventArgs : EventArgs
    {
        public Image Image { get; set; }
        public IntPtr FramePtr { get; set; }
        public bool UpdateSize { get; set; }
        public Size NewSize { get; set; }

        public WebImageReceivedEventArgs()
        {
        }
    }
}
