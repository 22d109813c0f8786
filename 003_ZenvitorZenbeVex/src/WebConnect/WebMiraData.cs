/*
 * Connects to a phone over two WebSockets and turns what arrives into MiraData and MiraMessage
 * events for the mirror UI; one socket carries screen data and text commands, the other carries
 * audio. Start opens both sockets. Binary frames on the data socket are sorted into H.264
 * segments, cmd text replies or still images. H.264 segments are queued for a background task that
 * joins them, decodes them and raises MiraData with an unmanaged copy of each frame, while
 * direct-collect frames come through OnKaWanMirData into a second queue and task. The
 * dataConnected flag keeps both decode loops alive, and dataSocket_Closed clears it, drains the
 * queues and may call Start again.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Zenvitor.ZenbeVex.Mirror;
using SuperSocket.ClientEngine;
using WebSocket4Net;
using ErrorEventArgs = SuperSocket.ClientEngine.ErrorEventArgs;

namespace Zenvitor.ZenbeVex.WebConnect
{
    public class WebMiraData
    {
        public delegate void MiraMessageHanlder(WebMiraData sender, string message);
        /// <summary>
        /// Initialised with an empty delegate, so raising the event with no subscribers does not
        /// throw; later raises call it directly for that reason.
        /// </summary>
        public event MiraMessageHanlder MiraMessage = delegate { };

        public delegate void MiraDataHandler(WebMiraData sender, WebImageReceivedEventArgs args);
        public event MiraDataHandler MiraData = delegate { };

        private const int MinAndroidAppHasHeartBeat = 9999;
        /// <summary>
        /// With AndroidAppVersion at or above this, binary frames starting 00 00 00 go to the H.264
        /// queue; below it, the first image narrower than 720 pixels triggers a resolution request.
        /// </summary>
        private const int MinAndroidAppWithH264 = 1161;
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(WebMiraData));

        /// <summary>
        /// Null means not started or already closed; Start returns early while it is set, and
        /// dataSocket_Closed clears it so a retry can reopen.
        /// </summary>
        private WebSocket4Net.WebSocket dataSocket = null;
        private WebSocket4Net.WebSocket voiceDataSocket = null;
        private int collectVideoMode = 0;// Whether or not direct collect use video(H264) mode.
        /// <summary>
        /// Heartbeat request and response counters; OnHeartBeatRespond stores the last index the
        /// phone echoed back.
        /// </summary>
        private int heartBeatIndexReq = 0;
        private int heartBeatIndexRsp = 0;
        /// <summary>
        /// Set on each open, and cleared after the one resolution request sent from the image path.
        /// </summary>
        private bool needUpdateImageSize = false;
        /// <summary>
        /// Keeps both decode loops running; clearing it makes them exit and release their decoder
        /// sessions.
        /// </summary>
        private bool dataConnected = false;
        private int androidVersion = 0;

        /// <summary>
        /// Static, so shared by every instance: once any data socket opens, retry-on-close stops
        /// for all of them, and the retry count accumulates across instances.
        /// </summary>
        private static int dataSocketRetryCount = 0;
        private static bool dataSocketNeedRetryStarting = true;
        private static bool dataSocketWaitingImage = true;

        Task h264ParseTask = null;
        Task kawanParseTask = null;
        /// <summary>
        /// -1 means no decoder session. Start replaces the ID for the mode in use with
        /// Environment.TickCount, and frames that arrive while the matching ID is -1 are dropped.
        /// </summary>
        int decodeSessionID = -1;
        int kawanDecodeSessionID = -1;
        bool usingFrameData = false;
        Size imageSize = Size.Empty;
        IntPtr audioStream = IntPtr.Zero;
        ConcurrentQueue<byte[]> h264DataQueue = new ConcurrentQueue<byte[]>();
        /// <summary>
        /// Flag-0 segments waiting for their flag-2 final segment. Locked because the socket thread
        /// clears the list while the H.264 task appends to it.
        /// </summary>
        List<byte[]> messageDataSegments = new List<byte[]>();
        ConcurrentQueue<byte[]> kawanDataQueue = new ConcurrentQueue<byte[]>();
        List<byte[]> kawanmessageDataSegments = new List<byte[]>();

        public int AndroidAppVersion { get; set; }
        public ulong SessionID { get; private set; }
        public bool UsingFrameData { get { return usingFrameData; } }
        public WebChannel Channel { get; set; }

        #region Initializer
        /// <summary>
        /// Runs once, before the first instance or static member is used, so the decoder library is
        /// set up before any session is opened.
        /// </summary>
        static WebMiraData()
        {
            H264DecoderWrapper.InitializeAll();
        }

        /// <summary>
        /// SessionID packs the address and port into one key, which the size callback uses to find
        /// this connection's mirror form. The decoder events are static, so this instance's
        /// handlers are attached here; Start later detaches them before reattaching, which keeps
        /// one subscription each.
        /// </summary>
        public WebMiraData(IPAddress ip, int port, int usb)
        {
            ipAddr = ip;
            this.port = port;
            usbState = usb;
            SessionID = IPAddressPortToUlong(ipAddr, this.port);

            H265DecoderWrapper.H265TcpMediaSizeChangedHandle += OnWXTcpMediaOnSizeChanged;
            H265DecoderWrapper.H265TcpMediaRecvDataHandle += OnWXTcpMediaOnRecvDataChanged;
        }
        #endregion

        #region Event handle
        /// <summary>
        /// Called from the static H.265 size event, and returns the form's render window handle so
        /// the native side can draw into it. IntPtr.Zero comes back when no Android form exists for
        /// this SessionID. It also comes back when the UI callback has not run by the time this
        /// method returns, because wimPtrValue is assigned inside that callback.
        /// </summary>
        public IntPtr OnWXTcpMediaOnSizeChanged(IntPtr intPtr, int width, int height)
        {
            var wimPtrValue = IntPtr.Zero;
            log.Info("Call OnWxTcpMediaSizeChanged Start");
            var deviceForm = MirrorFormsMgr.GetExistMirrorForm(this.SessionID) as AndroidMirrorForm;
            if (deviceForm != null)
            {
                if (AppSettings.LandScapeLiveMode)
                {
                    // Landscape live mode passes the longer side first, so a 1080x1920 report
                    // becomes 1920 by 1080.
                    var max = height > width ? height : width;
                    var min = height > width ? width : height;
                    H265DecoderWrapper.WXTcpMediaReceiveSetBroadcastSize(max, min);
                }

                deviceForm.SafeInvokeCallback(() =>
                {
                    var newSize = new Size(width, height);
                    // The blank bitmap only carries the new size, so listeners resize because
                    // UpdateSize is set.
                    MiraData(this, new WebImageReceivedEventArgs() { Image = new Bitmap(newSize.Width, newSize.Height), UpdateSize = true, NewSize = newSize });
                    wimPtrValue = deviceForm.RenderWindow;
                    log.Info("Call OnWxTcpMediaSizeChanged Complated");
                });
            }
            return wimPtrValue;
        }
        public void OnWXTcpMediaOnRecvDataChanged(IntPtr intPtr)
        {
            var deviceForm = MirrorFormsMgr.GetExistMirrorForm(this.SessionID);
        }
        public void OnWXTcpMediaOnTimeOutChanged(IntPtr intPtr)
        {

        }
        #endregion

        #region Device data transmission related
        public bool IsDirectCollectVideoMode { get { return collectVideoMode == 1; } }
        /// <summary>
        /// Empty string when no address is set.
        /// </summary>
        public string IP { get { return ipAddr == null ? "" : ipAddr.ToString(); } }
        public string Port { get { return port.ToString(); } }
        public bool IsUsb { get { return usbState == 1; } }
        /// <summary>
        /// Used as the host part of both WebSocket URLs.
        /// </summary>
        public string IPPort { get { return $"{IP}:{port}"; } }
#region Internal variables
        private IPAddress ipAddr;
        private int port;
        private int usbState;
        private DateTime startTime;
#endregion

        /// <summary>
        /// Returns true once both sockets have been asked to open; the connection result arrives
        /// later through the Opened, Error and Closed handlers and Channel.RaiseMiraConnectResult.
        /// A call made while dataSocket exists only reattaches the decoder handlers.
        /// </summary>
        public bool Start()
        {
            // Detaching first keeps one subscription even when Start runs again from the close
            // retry.
            H265DecoderWrapper.H265TcpMediaSizeChangedHandle -= OnWXTcpMediaOnSizeChanged;
            H265DecoderWrapper.H265TcpMediaSizeChangedHandle += OnWXTcpMediaOnSizeChanged;
            H265DecoderWrapper.H265TcpMediaRecvDataHandle -= OnWXTcpMediaOnRecvDataChanged;
            H265DecoderWrapper.H265TcpMediaRecvDataHandle += OnWXTcpMediaOnRecvDataChanged;
            if (dataSocket != null)
            {
                return true;
            }

            try
            {
                // Bitwise AND: with 0/1 values, 1 & 1 gives 1 and any 0 gives 0, so direct collect
                // needs both the setting and a USB link.
                collectVideoMode = AppSettings.DirectCollectVideo & usbState;
                // Direct collect counts as connected at once because its frames come through
                // OnKaWanMirData, and KaWanParseProc loops only while dataConnected is true; the
                // socket mode waits for dataSocket_Opened instead.
                if (collectVideoMode == 1)
                {
                    kawanDecodeSessionID = Environment.TickCount;
                    dataConnected = true;
                }
                else
                {
                    decodeSessionID = Environment.TickCount;
                }

                // Custom json based connect
                var jsonArgs = new
                {
                    headerModel = collectVideoMode,
                    width = AppMainForm.ScreenSize.Width,
                    height = AppMainForm.ScreenSize.Height,
                    enableFullScreen = AppSettings.AutoFullscreen
                };
                // The JSON is passed as the Key query value and tells the phone the header mode,
                // this screen's size and whether to go full screen.
                string jsonstring = JsonConvert.SerializeObject(jsonArgs);
                log.InfoFormat("WebSocket Url={0}", jsonstring);
                dataSocket = new WebSocket($"ws://{IPPort}/mirror.do?Key={jsonstring}");
                dataSocket.Opened += new EventHandler(dataSocket_Opened);
                dataSocket.Error += new EventHandler<ErrorEventArgs>(dataSocket_Error);
                dataSocket.Closed += new EventHandler(dataSocket_Closed);
                dataSocket.MessageReceived += new EventHandler<MessageReceivedEventArgs>(dataSocket_MessageReceived);
                dataSocket.DataReceived += new EventHandler<DataReceivedEventArgs>(dataSocket_DataReceived);
                dataSocket.Open();

                // dataSocket_Closed leaves the voice socket in place, so any previous one is
                // closed before a new one replaces it.
                voiceDataSocket?.Close();
                voiceDataSocket = new WebSocket($"ws://{IPPort}/mirrorVoice.do");
                voiceDataSocket.Opened += new EventHandler(voiceDataSocket_Opened);
                voiceDataSocket.Error += new EventHandler<ErrorEventArgs>(voiceDataSocket_Error);
                voiceDataSocket.Closed += new System.EventHandler(voiceDataSocket_Closed);
                voiceDataSocket.MessageReceived += new EventHandler<MessageReceivedEventArgs>(voiceDataSocket_MessageReceived);
                voiceDataSocket.DataReceived += new EventHandler<DataReceivedEventArgs>(voiceDataSocket_DataReceived);
                voiceDataSocket.Open();

                return true;
            }
            catch (Exception ex)
            {
                // Both fields are reset so a later Start builds fresh sockets instead of returning
                // early.
                log.Error("Error: " + ex.Message);
                dataSocket = null;
                voiceDataSocket = null;
            }
            return false;
        }

        /// <summary>
        /// Closing lets dataSocket_Closed do the teardown: it clears dataConnected, drains the
        /// queues and reports the close.
        /// </summary>
        public void Stop()
        {
            H265DecoderWrapper.H265TcpMediaSizeChangedHandle -= OnWXTcpMediaOnSizeChanged;
            H265DecoderWrapper.H265TcpMediaRecvDataHandle -= OnWXTcpMediaOnRecvDataChanged;
            dataSocket?.Close();
            voiceDataSocket?.Close();
        }

        /// <summary>
        /// Null or empty text is ignored, and nothing is sent while no data socket exists.
        /// </summary>
        public void SendMessage(string msg)
        {
            if (!string.IsNullOrEmpty(msg))
            {
                dataSocket?.Send(msg);
            }
        }

        /// <summary>
        /// Receives a direct-collect frame from native code. The bytes are copied into managed
        /// memory before queuing, then prefixed with 00 00 00 02, the final-segment flag
        /// KaWanParseProc acts on, so each call forms one complete frame. Frames are dropped while
        /// kawanDecodeSessionID is -1, and the first queued frame starts the parse task.
        /// </summary>
        public void OnKaWanMirData(IntPtr ptrMiraData, int size)
        {
            dataConnected = true;
            byte[] bytesKaWan = new byte[size];
            Marshal.Copy(ptrMiraData, bytesKaWan, 0, size);
            byte[] kawanheader = new byte[] { 0, 0, 0, 2 };
            var h264Array = new byte[4 + size];
            Buffer.BlockCopy(kawanheader, 0, h264Array, 0, kawanheader.Length);
            Buffer.BlockCopy(bytesKaWan, 0, h264Array, kawanheader.Length, bytesKaWan.Length);
            if (kawanDecodeSessionID == -1)
            {
                return;
            }

            if (h264Array != null)
            {
                kawanDataQueue.Enqueue(h264Array);
                // Started once per connection; dataSocket_Closed sets the field back to null so
                // the next connection starts a new task.
                if (kawanParseTask == null)
                {
                    kawanParseTask = Task.Factory.StartNew(() =>
                    {
                        KaWanParseProc(kawanDecodeSessionID, kawanDataQueue);
                    });
                }
            }
        }

        public void OnRecastRequestData(DeviceInfo device)
        {
            // Asks the phone over the data socket to restart casting; nothing is sent if the
            // socket is absent.
            SendMessage("cmd_Recast_req");
        }

        public void OnMsgKawanMirData(string msg, WebMiraData mirData)
        {
            // Raises the message with the given instance as sender, which need not be this one.
            MiraMessage?.Invoke(mirData, msg);
        }

        void DataHeartBeat()
        {
            heartBeatIndexReq = 0;
            heartBeatIndexRsp = 0;
            var counter = 0;
            Task.Factory.StartNew(() =>
            {
                while (dataConnected)
                {
                    if (counter == 0)
                    {
                        heartBeatIndexReq++;
                        try
                        {
                            dataSocket?.Send("cmd-HeartBeat-Req:" + heartBeatIndexReq.ToString());
                        }
                        catch (Exception ex)
                        {
                            log.Error("Error in sent hearbeat:" + ex.Message);
                        }
                    }
                    else if (counter == 1)
                    {
                        if (heartBeatIndexReq > 0 && heartBeatIndexRsp < heartBeatIndexReq)
                        {
                            log.WarnFormat("Lost heart beat {0}, {1}, might disconnected.", heartBeatIndexReq.ToString(), heartBeatIndexRsp.ToString());
                        }
                    }

                    Thread.Sleep(5000);
                    if (++counter >= 3)
                    {
                        counter = 0;
                    }
                }
            });
        }

        void OnHeartBeatRespond(string str)
        {
            // 19 is the length of "cmd-HeartBeat-Resp:", so "cmd-HeartBeat-Resp:7" sets
            // heartBeatIndexRsp to 7. A shorter string or a non-numeric tail leaves the counter
            // unchanged.
            var prefixLength = 19;
            if (str.Length > prefixLength)
            {
                var ii = 0;
                if (int.TryParse(str.Substring(prefixLength) + "", out ii))
                {
                    heartBeatIndexRsp = ii;
                }
            }
        }

        /// <summary>
        /// The JSON after the prefix supplies brand and model, which are only logged, and version,
        /// which is stored in androidVersion. That field is separate from AndroidAppVersion, which
        /// gates the H.264 path. A version that is not an integer throws inside the try and is
        /// logged as a warning.
        /// </summary>
        void OnPhoneInfoRespond(string str)
        {
            var prefixLength = 20; // "cmd-Phone-Info-Resp:".Length;
            if (str.Length > prefixLength)
            {
                try
                {
                    var json = JsonConvert.DeserializeObject(str.Substring(prefixLength));
                    var brand = JsonHelper.GetJsonItemStrValue(json as Newtonsoft.Json.Linq.JToken, "brand");
                    var model = JsonHelper.GetJsonItemStrValue(json as Newtonsoft.Json.Linq.JToken, "model");
                    var Version = JsonHelper.GetJsonItemStrValue(json as Newtonsoft.Json.Linq.JToken, "version");
                    if (!string.IsNullOrEmpty(brand) || !string.IsNullOrEmpty(model))
                    {
                        log.InfoFormat("Phone info: {0}, {1}", brand, model);
                    }
                    if (!string.IsNullOrEmpty(Version))
                    {
                        androidVersion = int.Parse(Version + "");
                    }
                }
                catch (Exception ex)
                {
                    log.WarnFormat("Error while parsing brand and model: {0}, {1}.", str, ex.Message);
                }
            }
        }
        #endregion

        #region Socket callbacks

        /// <summary>
        /// Resets per-connection state. An empty imageSize makes the first frame report UpdateSize,
        /// needUpdateImageSize allows one resolution request, and dataSocketNeedRetryStarting goes
        /// false for every instance because it is static. The Opened message is skipped when direct
        /// collect is enabled and the device is on USB.
        /// </summary>
        private void dataSocket_Opened(object sender, EventArgs e)
        {
            imageSize = Size.Empty;
            needUpdateImageSize = true;
            dataSocketNeedRetryStarting = false;
            dataConnected = true;
            dataSocketWaitingImage = true;

            if (AppSettings.DirectCollectVideo == 0 || !IsUsb)
            {
                MiraMessage(this, "Opened");
            }

            Channel?.RaiseMiraConnectResult(true);
        }

        private void dataSocket_Error(object sender, ErrorEventArgs e)
        {
            log.Error("dataSocket Error: " + e.Exception.Message);
            Channel?.RaiseMiraConnectResult(false);
        }

        /// <summary>
        /// In direct-collect mode, only closes that come with ClosedEventArgs tear the session
        /// down; others are ignored. Otherwise dataConnected is cleared first so both decode loops
        /// stop. While no data socket has opened yet and the mode is not direct collect, up to four
        /// retries run: the check compares 0, 1, 2 and 3 with 4 before incrementing. Each retry
        /// sleeps 3 seconds on this callback thread before calling Start.
        /// </summary>
        private void dataSocket_Closed(object sender, EventArgs e)
        {
            if (collectVideoMode == 1 && !(e is ClosedEventArgs))
            {
                return;
            }

            dataConnected = false;
            dataSocket = null;
            usingFrameData = false;
            if (dataSocketRetryCount++ < 4 && dataSocketNeedRetryStarting && collectVideoMode == 0)
            {
                Thread.Sleep(3000);
                log.InfoFormat("Rectry connecting, {0}.", dataSocketRetryCount);
                // Cleared so the first H.264 frame of the new connection starts a new parse task.
                h264ParseTask = null;
                Start();
                return;
            }

            // Leftover frames and partial segments are discarded so a later task does not join
            // data from the old stream with the new one.
            if (h264ParseTask != null)
            {
                while (h264DataQueue.Count > 0)
                {
                    byte[] fr;
                    h264DataQueue.TryDequeue(out fr);
                }

                lock (messageDataSegments)
                {
                    messageDataSegments.Clear();
                }
                h264ParseTask = null;
            }

            if (kawanParseTask != null)
            {
                while (kawanDataQueue.Count > 0)
                {
                    byte[] fr;
                    kawanDataQueue.TryDequeue(out fr);
                }

                kawanmessageDataSegments.Clear();
                kawanParseTask = null;
            }

            // A close that reaches this point ends retries for every instance.
            dataSocketNeedRetryStarting = false;
            MiraMessage(this, "Closed");
            Channel?.RaiseMiraConnectResult(false);
        }

        /// <summary>
        /// Text frames: phone info is parsed, a close request is reported as Closed without closing
        /// the socket, and anything else is forwarded unchanged.
        /// </summary>
        private void dataSocket_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            log.InfoFormat("dataSocket_MessageReceived Message={0}", e.Message);
            if (e.Message.StartsWith("cmd-Phone-Info-Resp"))
            {
                OnPhoneInfoRespond(e.Message);
            }
            else if (e.Message.StartsWith("cmd_Close_req"))
            {
                MiraMessage(this, "Closed");
            }
            else
            {
                MiraMessage(this, e.Message);
            }
        }

        /// <summary>
        /// Binary frames are tried in order: H.264 segments, then ASCII cmd replies, then still
        /// images. Each branch returns, so a frame is handled once.
        /// </summary>
        private void dataSocket_DataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null || e.Data.Length == 0)
            {
                return;
            }

            // The H.264 path needs a new enough app or a loopback connection; otherwise frames
            // fall through to the cmd and image checks. A frame qualifies when it has more than 4
            // bytes, starts with 00 00 00 and a decode session exists. Byte 3 is the segment flag
            // that H264ParseProc reads.
            if (AndroidAppVersion >= MinAndroidAppWithH264 || IP == "127.0.0.1")
            {
                if (e.Data.Length > 4 && e.Data[0] == 0 && e.Data[1] == 0 && e.Data[2] == 0 && decodeSessionID != -1)
                {
                    h264DataQueue.Enqueue(e.Data);
                    if (h264ParseTask == null)
                    {
                        h264ParseTask = Task.Factory.StartNew(() =>
                        {
                            H264ParseProc(decodeSessionID, h264DataQueue);
                        });
                    }
                    return;
                }
            }

            // Replies arrive as ASCII binary frames starting with cmd; commands not listed below
            // are dropped.
            if (e.Data.Length > 3 && e.Data[0] == 'c' && e.Data[1] == 'm' && e.Data[2] == 'd')
            {
                try
                {
                    var str = System.Text.Encoding.ASCII.GetString(e.Data);
                    if (!string.IsNullOrEmpty(str))
                    {
                        if (str.StartsWith("cmd-HeartBeat"))
                        {
                            OnHeartBeatRespond(str);
                        }
                        else if (str.StartsWith("cmd-GetMP-Resp"))
                        {
                            log.Info(str);
                        }
                        else if (str.StartsWith("cmd-Resolution-Resp"))
                        {
                            // A resolution change discards half-built segments so they are not
                            // joined with frames of the new size.
                            lock (messageDataSegments)
                            {
                                messageDataSegments.Clear();
                            }
                        }
                        else if(str.StartsWith("cmd-Rotation-Resp"))
                        {
                            MiraMessage(this, str);
                        }
                        else if (str.StartsWith("cmd_abs_start_resp"))
                        {
                            MiraMessage(this, str);
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Error("Error try parsing str data: " + ex.Message);
                }
                return;
            }

            // -1 here means Start ran in direct-collect mode or not at all, so socket images are
            // ignored.
            if (decodeSessionID == -1)
            {
                return;
            }

            Image image = null;
            try
            {
                // The decoded image is copied into a new Bitmap so the stream can be disposed,
                // since an Image made by FromStream needs its stream kept open.
                using (var ms = new MemoryStream(e.Data))
                {
                    using (var streamImage = Image.FromStream(ms))
                    {
                        image = new Bitmap(streamImage);
                    }
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error pasing img data, {0}, {1}.", IP, ex.Message);
                image = null;
            }

            if (image != null)
            {
                if (dataSocketWaitingImage)
                {
                    log.Info("Image from data socket got.");
                    dataSocketWaitingImage = false;
                }
                // UpdateSize is true for the first image after open, because imageSize was reset,
                // and for any image whose size differs from the previous one.
                var updateSize = imageSize != image.Size;
                if (updateSize)
                {
                    imageSize = image.Size;
                }
                MiraData(this, new WebImageReceivedEventArgs() { Image = image, UpdateSize = updateSize, NewSize = image.Size });
                // Older apps that send images narrower than 720 pixels are asked for 720 once per
                // connection.
                if (AndroidAppVersion < MinAndroidAppWithH264 && needUpdateImageSize && image.Width < 720)
                {
                    dataSocket?.Send("cmd-Resolution-Req:720");
                    needUpdateImageSize = false;
                }
            }
        }

        /// <summary>
        /// Runs on a background task for one decoder session. It polls the queue every 10 ms when
        /// the queue is empty, rebuilds whole frames from segments, decodes them to learn the frame
        /// size, and raises MiraData with an unmanaged copy of each frame. It ends when
        /// dataConnected is cleared and then releases the session.
        /// </summary>
        void H264ParseProc(int decodeID, ConcurrentQueue<byte[]> h264TempDataQueue)
        {
            H264DecoderWrapper.InitializeSession(decodeID);
            while (dataConnected)
            {
                byte[] data;
                if (h264TempDataQueue.Count == 0 || !h264TempDataQueue.TryDequeue(out data) || data == null)
                {
                    Thread.Sleep(10);
                    continue;
                }

                byte[] messageData = null;
                // The lock covers the whole if/else chain that follows, since lock takes the next
                // statement. Byte 3 flags: 1 is a complete frame passed on with its header, 0 is
                // buffered, 2 ends a frame, and any other value leaves messageData null so the
                // frame is discarded. Example: flag-0 segments of 1004 and 1004 bytes, then a
                // flag-2 segment of 504 bytes, give 2512 - 3 x 4 = 2500 bytes of payload.
                lock (messageDataSegments)
                if (data[3] == 1)
                {
                    messageData = data;
                }
                else if (data[3] == 0)
                {
                    messageDataSegments.Add(data);
                }
                else if (data[3] == 2)
                {
                    // A flag-2 segment with nothing buffered is a one-piece frame; only its 4-byte
                    // header is removed.
                    if (messageDataSegments.Count == 0)
                    {
                        var temArray = new byte[data.Length - 4];
                        Buffer.BlockCopy(data, 4, temArray, 0, temArray.Length);
                        messageData = temArray;
                    }
                    else
                    {
                        messageDataSegments.Add(data);
                        var allLength = 0;
                        for (var i = 0; i < messageDataSegments.Count; i++)
                        {
                            allLength += messageDataSegments[i].Length;
                        }
                        allLength -= 4 * messageDataSegments.Count;
                        var temArray = new byte[allLength];
                        var offset = 0;
                        for (var i = 0; i < messageDataSegments.Count; i++)
                        {
                            var clen = messageDataSegments[i].Length - 4;
                            Buffer.BlockCopy(messageDataSegments[i], 4, temArray, offset, clen);
                            offset += clen;
                        }
                        messageData = temArray;
                        messageDataSegments.Clear();
                    }
                }

                if (messageData != null)
                {
                    int width = 0, height = 0;
                    H264DecoderWrapper.DecodeDataAsAVFrame(decodeID, messageData, out width, out height);
                    // A low nibble of 7 in the first byte after the header is only logged,
                    // together with the decoded size.
                    if (messageData.Length > 4 && (messageData[4] & 0x0f) == 0x07)
                    {
                        log.InfoFormat("This might be a header frame, {0}x{1}.", width, height);
                    }
                    
                    // Marshal.SizeOf of a byte is 1, so nLen equals the array length. The event
                    // handlers receive the only pointer to this block, and this method keeps no
                    // reference to it after raising the event.
                    var nLen = Marshal.SizeOf(messageData[0]) * messageData.Length;
                    var pIntPtr = Marshal.AllocHGlobal(nLen);
                    try
                    {
                        Marshal.Copy(messageData, 0, pIntPtr, messageData.Length);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                    }
                    
                    // UsingFrameData reports true from the first decoded frame until the socket
                    // closes.
                    if (!usingFrameData)
                    {
                        log.Info("Use H264 frame data.");
                        this.usingFrameData = true;
                    }

                    var frameSize = new Size(width, height);
                    var updateSize = false;
                    // Size changes are reported only when the decoder returned positive
                    // dimensions; otherwise NewSize carries the reported values and UpdateSize
                    // stays false.
                    if (width > 0 && height > 0)
                    {
                        if (width == 544) width = 540;
                        else if (width == 1088) height = 1080;

                        updateSize = imageSize != frameSize;
                        if (updateSize)
                        {
                            imageSize = frameSize;
                            log.InfoFormat("New image size: {0}.", imageSize.ToString());
                        }
                    }

                    MiraData(this, new WebImageReceivedEventArgs() 
                    { 
                        FramePtr = pIntPtr,  
                        FrameSize = nLen, 
                        UpdateSize = updateSize, 
                        NewSize = frameSize,
                        IsDirectCollect = false
                    });
                }
            }

            H264DecoderWrapper.UnInitializeSession(decodeID);
        }

        /// <summary>
        /// Same decode loop as H264ParseProc, but for direct-collect frames, and it marks its
        /// events with IsDirectCollect. Only flag-2 frames produce output. OnKaWanMirData tags
        /// every frame that way, so with the segment list empty each frame has its header stripped
        /// and is decoded alone.
        /// </summary>
        void KaWanParseProc(int decodeID, ConcurrentQueue<byte[]> h264TempDataQueue)
        {
            H264DecoderWrapper.InitializeSession(decodeID);
            while (dataConnected)
            {
                byte[] data;
                if (h264TempDataQueue.Count == 0 || !h264TempDataQueue.TryDequeue(out data) || data == null)
                {
                    Thread.Sleep(10);
                    continue;
                }

                byte[] messageData = null;
                if (data[3] == 2)
                {
                    if (kawanmessageDataSegments.Count == 0)
                    {
                        var temArray = new byte[data.Length - 4];
                        Buffer.BlockCopy(data, 4, temArray, 0, temArray.Length);
                        messageData = temArray;
                    }
                    else
                    {
                        kawanmessageDataSegments.Add(data);
                        var allLength = 0;
                        for (var i = 0; i < kawanmessageDataSegments.Count; i++)
                        {
                            allLength += kawanmessageDataSegments[i].Length;
                        }
                        allLength -= 4 * kawanmessageDataSegments.Count;
                        var temArray = new byte[allLength];
                        var offset = 0;
                        for (var i = 0; i < kawanmessageDataSegments.Count; i++)
                        {
                            var clen = kawanmessageDataSegments[i].Length - 4;
                            Buffer.BlockCopy(kawanmessageDataSegments[i], 4, temArray, offset, clen);
                            offset += clen;
                        }
                        messageData = temArray;
                        kawanmessageDataSegments.Clear();
                    }
                }

                if (messageData != null)
                {
                    int width = 0, height = 0;
                    H264DecoderWrapper.DecodeDataAsAVFrame(decodeID, messageData, out width, out height);
                    if (messageData.Length > 4 && (messageData[4] & 0x0f) == 0x07)
                    {
                        log.InfoFormat("This might be a header frame, {0}x{1}.", width, height);
                    }

                    var nLen = Marshal.SizeOf(messageData[0]) * messageData.Length;
                    var pIntPtr = Marshal.AllocHGlobal(nLen);
                    try
                    {
                        Marshal.Copy(messageData, 0, pIntPtr, messageData.Length);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                    }

                    if (!usingFrameData)
                    {
                        log.Info("Use Kawan H264 frame data.");
                        this.usingFrameData = true;
                    }

                    var frameSize = new Size(width, height);
                    var updateSize = false;
                    if (width > 0 && height > 0)
                    {
                        if (width == 544) width = 540;
                        else if (width == 1088) height = 1080;

                        updateSize = imageSize != frameSize;
                        if (updateSize)
                        {
                            imageSize = frameSize;
                            log.InfoFormat("New image size: {0}.", imageSize.ToString());
                        }
                    }

                    MiraData(this, new WebImageReceivedEventArgs()
                    {
                        FramePtr = pIntPtr,
                        FrameSize = nLen,
                        UpdateSize = updateSize,
                        NewSize = frameSize,
                        IsDirectCollect = true
                    });
                }
            }

            H264DecoderWrapper.UnInitializeSession(decodeID);
        }

        /// <summary>
        /// Packs the four dotted IPv4 octets into the top 32 bits and adds the port in the low
        /// bits: octets 1, 2, 3, 4 with port 80 give 0x0102030400000050. An address whose text
        /// lacks four dot-separated parts, such as IPv6, throws IndexOutOfRangeException, and a
        /// part that is not a number throws FormatException.
        /// </summary>
        public static ulong IPAddressPortToUlong(IPAddress ipAddress, int port)
        {
            var a = ipAddress.ToString().Split(new char[] { '.' });
            var result = (((Convert.ToUInt64(a[0])) << 56) + ((Convert.ToUInt64(a[1])) << 48) + ((Convert.ToUInt64(a[2])) << 40) + ((Convert.ToUInt64(a[3])) << 32));
            var ret = (ulong)port;
            return result + ret;
        }
        /// <summary>
        /// Same packing from a dotted string, so both overloads give the same key for the same
        /// address and port.
        /// </summary>
        public static ulong IPAddressPortToUlong(string ipAddress, int port)
        {
            var a = ipAddress.Split(new char[] { '.' });
            var result = (((Convert.ToUInt64(a[0])) << 56) + ((Convert.ToUInt64(a[1])) << 48) + ((Convert.ToUInt64(a[2])) << 40) + ((Convert.ToUInt64(a[3])) << 32));
            var ret = (ulong)port;
            return result + ret;
        }

        #endregion

        #region Voice data socket

        /// <summary>
        /// Clearing the handle means a new player is created from the first audio frame after each
        /// open.
        /// </summary>
        private void voiceDataSocket_Opened(object sender, EventArgs e)
        {
            audioStream = IntPtr.Zero;
            log.Info("voiceDataSocket Opend");
        }

        /// <summary>
        /// Only frames longer than 4 bytes that start 00 00 00 02 are used, and their 4-byte header
        /// is stripped. The first such frame creates the player and is not written as data; later
        /// frames are written to that player. All other frames are ignored.
        /// </summary>
        private void voiceDataSocket_DataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null || e.Data.Length == 0)
            {
                return;
            }

            if (e.Data.Length > 4 && e.Data[0] == 0 && e.Data[1] == 0 && e.Data[2] == 0 && e.Data[3] == 2)
            {
                byte[] byte7 = new byte[e.Data.Length - 4];
                Array.Copy(e.Data, 4, byte7, 0, e.Data.Length - 4);
                if (audioStream == IntPtr.Zero)
                {
                    audioStream = MirrorLib.WXSoundPlayerCreateAAC(byte7, byte7.Length);
                    return;
                }

                MirrorLib.WXSoundPlayerWriteData(audioStream, byte7, byte7.Length);
                return;
            }
        }

        private void voiceDataSocket_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            log.InfoFormat("Voice Data message: {0}.", e.Message);
        }

        private void voiceDataSocket_Error(object sender, ErrorEventArgs e)
        {
            log.Error("voiceDataSocket Error: " + e.Exception.Message);
        }

        private void voiceDataSocket_Closed(object sender, EventArgs e)
        {
            log.Info("voiceDataSocket Closed");
        }

        #endregion
    }
}
