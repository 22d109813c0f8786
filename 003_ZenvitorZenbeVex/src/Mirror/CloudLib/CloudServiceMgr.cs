/*
 * Runs a cloud mirroring session by pairing a native WebSocket client with a native Agora video
 * object, both held as IntPtr handles in static fields. WXWSClientCreate starts the socket, and
 * every server message arrives in WXWsResponseMessage, which dispatches on its integer status.
 * Status 110 drives AuthAcceptHandle: it picks the role, creates the Agora object, joins the
 * channel, replies joinSuccess and may start sharing. Session-ending paths all funnel into
 * ScreenShotFinish: error statuses, socket close, network break and peer offline. ScreenShotFinish
 * leaves the channel under a lock and fires the hide or completed callback for the current
 * AgoraType. The UI plugs in through public Action, Func and delegate fields.
 */
using System;
using Zenvitor.ZenbeVex;
using Zenvitor.ZenbeVex.Mirror.ScreenMgr;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Runtime.InteropServices;

namespace Zenvitor.ZenbeVex.Mirror.CloudLib
{
    public static class CloudServiceMgr
    {
        #region Enum
        /// <summary>
        /// Login and purchase state held in UserLoginStatus. Nothing in this class changes it.
        /// </summary>
        public enum CloudLoginStatus   // 云投屏(Cloud Mirror)
        {
            None = 0,
            LoginStatus = 1,             //当前未登陆、未购买、未兑换状态, 需要登陆投屏
            BuyStatus = 2,               //当前未购买、未兑换状态，需要购买或兑换
            VIPStatus = 3,               //当前已登陆可以投屏
        }
        #endregion

        #region Delegate

        /// <summary>
        /// Agora事件报告回调
        /// </summary>
        /// <param name="sink"></param>
        /// <param name="code"></param>
        public delegate void WXAgoraOnEventDelegate(IntPtr sink, int code);

        /// <summary>
        /// Agora视频尺寸改变回调
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public delegate void WXAgoraSizeChangedDelegate(int width, int height);

        /// <summary>
        /// Agora窗口句柄获取回调
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public delegate IntPtr WXAgoraDisplayWindowDelegate(int width, int height);

        /// <summary>
        /// Websocket收到服务器消息回调
        /// </summary>
        /// <param name="message"></param>
        public delegate void WXResponseMessage(string message);

        /// <summary>
        /// Websocket连接状态报告回调
        /// </summary>
        /// <param name="status"></param>
        /// <param name="message"></param>
        public delegate void WsConnectStatusCallback(int status, string message);

        #endregion Delegate

        /// <summary>
        /// Fired on status 100. Like the other Action fields below, it starts as a no-op lambda so
        /// it can be invoked even if the UI never assigns it.
        /// </summary>
        public static Action PingStartHandle = new Action(() => { });

        /// <summary>
        /// 显示Agora接收端视频
        /// </summary>
        public static Action MirrorShowHandle = new Action(() => { });

        /// <summary>
        /// 隐藏Agora接收端视频
        /// </summary>
        public static Action MirrorHideHandle = new Action(() => { });

        /// <summary>
        /// 开始Agora共享
        /// </summary>
        public static Action MirrorSuccessHandle = new Action(() => { });

        /// <summary>
        /// 结束Agora共享
        /// </summary>
        public static Action MirrorComplatedHandle = new Action(() => { });

        /// <summary>
        /// 投屏码检查回调
        /// </summary>
        public static Action<object> CheckPinCodeHandle = new Action<object>((a) => { });

        /// <summary>
        /// 鉴权失败回调
        /// </summary>
        public static Action RequestAuthFailedHandle = new Action(() => { });

        /// <summary>
        /// 渲染Agora接收端视频窗口句柄
        /// </summary>
        public static Func<string, string, IntPtr> GetRenderWindowHandle = null;

        //Agora endian type
        public static WXAGORA_ENDIAN_TYPE AgoraType = WXAGORA_ENDIAN_TYPE.WXAGORA_SENDER;

        #region property

        /// <summary>
        /// 当前是否处于共享状态
        /// </summary>
        public static bool IsStartCloudScreen = false;

        /// <summary>
        /// 当前登录状态
        /// </summary>
        public static CloudLoginStatus UserLoginStatus = CloudLoginStatus.LoginStatus;

        /// <summary>
        /// 当前连接设备名称
        /// </summary>
        public static string ConnectDeviceName = "";

        public static bool CloudPinCodeComplated = false;

        public static bool CloudScanCodeComplated = false;

        /// <summary>
        /// Agora对象
        /// </summary>
        public static IntPtr agoraObject = IntPtr.Zero;

        /// <summary>
        /// WebSocket对象
        /// </summary>
        public static IntPtr socketObject = IntPtr.Zero;

        #endregion property

        #region Agora CallBack Handle

        /// <summary>
        /// WXAgora事件映射
        /// </summary>
        private static WXAgoraOnEvent wxAgoraOnEvent = new WXAgoraOnEvent(OnWXAgoraOnEvent);

        /// <summary>
        /// WXAgora获取渲染窗口映射
        /// </summary>
        private static WXAgoraOnGetDisplayWindow wxAgoraDisplayWindow = new WXAgoraOnGetDisplayWindow(OnWXAgoraDisplayWindow);

        /// <summary>
        /// WxAgora视频角度和形状改变映射
        /// </summary>
        private static WXAgoraOnVideoSizeChanged wxVideoSizeChanged = new WXAgoraOnVideoSizeChanged(OnWXVideoSizeChanged);

        /// <summary>
        /// WXAgora事件回调
        /// </summary>
        public static WXAgoraOnEventDelegate WXAgoraOnEventHandle;

        /// <summary>
        /// WXAgora视频事件回调
        /// </summary>
        public static WXAgoraSizeChangedDelegate WXAgoraSizeChangedHandle;

        /// <summary>
        /// WXAgora窗口ID获取回调
        /// </summary>
        public static WXAgoraDisplayWindowDelegate WXAgoraDisplayWindowHandle;

        #endregion Agora CallBack Handle

        #region Websocket CallBack Handle

        /// <summary>
        /// Websocket响应消息映射
        /// </summary>
        private static OnResponseMessage OnResponseMessageHandle = new OnResponseMessage(WXWsResponseMessage);

        /// <summary>
        /// Websocket 状态报告前映射
        /// </summary>
        private static OnStatusCallback OnStatusCallbackHandle = new OnStatusCallback(OnWsConnectStatusCallback);

        /// <summary>
        /// Websocket获取响应消息回调
        /// </summary>
        public static WXResponseMessage WXResponseMessageHandle;

        /// <summary>
        /// Websocket连接状态回调
        /// </summary>
        public static WsConnectStatusCallback WsConnectStatusHandle;

        #endregion Websocket CallBack Handle

        /// <summary>
        /// 日志
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(CloudServiceMgr));

        /// <summary>
        /// WXAgoraOnUerOffline映射
        /// </summary>
        private static WXAgoraOnUserOffline wxAgoraOnUserOffline = new WXAgoraOnUserOffline(OnWXAgoraOnUserOffline);

        /// <summary>
        /// 渲染窗口句柄
        /// </summary>
        private static IntPtr winIntPtr = IntPtr.Zero;

        /// <summary>
        /// 当前频道名称
        /// </summary>
        private static string channelName = "";

        /// <summary>
        /// 离开频道同步锁
        /// </summary>
        private static readonly object leaveLock = new object();

        /// <summary>
        /// 鉴权失败次数
        /// </summary>
        private static int authFailedCount = 0;

        /// <summary>
        /// Agora SDK日志路径
        /// </summary>
        private static string agoraSDKLogPath = Path.Combine(AppSettings.UserAppDataPath, "log\\Zenvitor.AgoraSDK.Svr.log");

        /// <summary>
        /// 创建 Agora 对象
        /// </summary>  
        /// <param name="winPtr">渲染窗口句柄</param>
        /// <param name="uid">随机数</param>
        /// <param name="channelName">连接码对应频道名称</param>
        /// <param name="token">Token，Agora鉴权信息</param>
        /// <param name="agoraType">字节序</param>
        public static void WXAgoraCreate(IntPtr winPtr, uint uid, string channelName, string token, WXAGORA_ENDIAN_TYPE agoraType)
        {
            //创建Agora对象
            WXAgoraParam agoraParam = new WXAgoraParam();
            agoraParam.m_wszAppID = "<AGORA_APP_ID>";//Agora App ID
            agoraParam.m_wszChannel = channelName;//频道名称
            agoraParam.m_wszToken = token;//token
            agoraParam.m_iUid = uid;//唯一ID
            agoraParam.m_eEndianType = agoraType;//字节序
            // Resolution 720 and frame rate 15 are fixed here rather than read from settings.
            agoraParam.m_iResolution = 720;//共享分辨率
            agoraParam.m_iFrameRate = 15;//帧速率
            agoraParam.m_nVideoType = 0;//视频格式
            agoraParam.m_wszDevice = "";//共享设备名称
            agoraParam.m_hwndCapture = IntPtr.Zero; //捕获窗口句柄
            agoraParam.m_wszLogPath = agoraSDKLogPath;//日志路径
            agoraParam.m_sink = winPtr;//指针
            // The callbacks come from static fields, not new delegates, so the native object can
            // keep calling them after this method returns.
            agoraParam.m_cbEvent = wxAgoraOnEvent;//Agora事件回调
            agoraParam.m_cbGetDisplayWindow = wxAgoraDisplayWindow;//视频窗口句柄获取
            agoraParam.m_cbVideoSizeChanged = wxVideoSizeChanged;//视频渲染回调
            agoraParam.m_cbUserOffline = wxAgoraOnUserOffline;//获取Uid是否下线
            try
            {
                // A failed create leaves agoraObject as IntPtr.Zero. The
                // log line runs without checking the result, so a zero handle still logs success.
                agoraObject = CloudLib.WXAgoraCreate(ref agoraParam);
                log.Info(String.Format("Agora Create Complated"));

            }
            catch (Exception ex)
            {
                log.Error("WXAgoraCreate  Error，Exception： " + ex.Message);
                // Resetting to Zero here is what lets AuthAcceptHandle detect a failed create and
                // skip the join.
                agoraObject = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Join Agora Channel
        /// </summary>
        public static void WXAgoraJoinChannel()
        {
            try
            {
                // The native return code is ignored. IsStartCloudScreen turns true as soon as the
                // call returns without an exception, and WXAgoraLeaveChannel relies on that flag.
                CloudLib.WXAgoraJoinChannel(agoraObject);
                log.Info(String.Format("Agora JoinChannel Complated"));
                IsStartCloudScreen = true;
            }
            catch (Exception ex)
            {
                log.Error("WXAgoraJoinChannel Error, Exception: " + ex.Message + "");
            }
        }

        /// <summary>
        /// 离开频道
        /// </summary>
        public static void WXAgoraLeaveChannel()
        {
            try
            {
                // Several native callbacks and server statuses can call ScreenShotFinish at the
                // same time. Checking and clearing IsStartCloudScreen under this lock makes the
                // leave and the stopShare message happen once per join.
                lock (leaveLock)
                {
                // Both a join (IsStartCloudScreen) and a channel name from AuthAcceptHandle or
                // InviteJoinHandle are required. Otherwise the call is a silent no-op.
                if (IsStartCloudScreen && channelName != "")
                {
                    log.Info("Agora LeaveChannel Start");     // start
                    CloudLib.WXAgoraLeaveChannel(agoraObject);
                    log.Info("Agora LeaveChannel Complated");
                    //send stopShare JSon Msg to WebService
                    string jsonMsg = JsonConvert.SerializeObject(new RootRequestObject<string, StopDataObject<string>>("stopShare", new StopDataObject<string>(channelName)));
                    WXWSClientSendMessage(jsonMsg);
                    IsStartCloudScreen = false;
                }
                }
            }
            catch (Exception ex)
            {
                log.Error("WXAgoraLeaveChannel Error,  Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// 创建WebSocket对象，设置地址，回调函数注册
        /// </summary>
        public static void WXWSClientCreate(string auth)
        {
            try
            {
                // A Zero handle aborts setup, and the other socket methods then return early on
                // their Zero checks.
                socketObject = CloudLib.WXWSClientCreate();    //创建WS对象
                if (socketObject == IntPtr.Zero)
                {
                    log.Error("WXWSClientCreate WsSocket is null");
                    return;
                }
                //初始化
                IntPtr host = Marshal.StringToHGlobalAnsi("gw.cloud-gateway.example/base/support/app");

                // The auth value is appended as a query string on the path. For example, auth
                // "abc" becomes "/?auth=abc".
                IntPtr authPtr = Marshal.StringToHGlobalAnsi("/?auth=" + auth);

                // Both strings are passed as ANSI copies in unmanaged memory, with the port fixed
                // at 443.
                CloudLib.WXWSClientInit(socketObject, host, 443, authPtr);   //初始化

                // Both handlers are registered before StartWork, so messages arriving once the
                // client starts already have a receiver.
                CloudLib.WXWSClientRegOnResponseMessage(socketObject, OnResponseMessageHandle);
                CloudLib.WXWSClientRegOnStatusCallback(socketObject, OnStatusCallbackHandle);

                CloudLib.WXWSClientStartWork(socketObject);
                log.Info("Socket Client Create Complated");
                // The unmanaged copies are freed only after StartWork, once every call that takes
                // them has returned.
                Marshal.FreeHGlobal(host);
                Marshal.FreeHGlobal(authPtr);
            }
            catch (Exception ex)
            {
                log.Error("WXWSClientCreate Error, Exception: " + ex.Message + "");
            }
        }

        /// <summary>
        /// 重新设置认证信息
        /// </summary>
        /// <param name="auth"></param>
        public static void WXWSClientResetAuth(string auth)
        {
            try
            {
                if (socketObject == IntPtr.Zero)
                {
                    return;
                }

                // Unlike WXWSClientCreate, the raw auth string is sent without the "/?auth="
                // prefix. Reset "abc" passes "abc", not "/?auth=abc".
                IntPtr authPtr = Marshal.StringToHGlobalAnsi(auth);

                CloudLib.WXWSClientResetAuth(socketObject, authPtr);

                Marshal.FreeHGlobal(authPtr);
                log.Info("Socket Client Reset Auth Complated");
            }
            catch (Exception ex)
            {
                log.Error("WXWSClientCreate Error, Exception: " + ex.Message + "");
            }
        }

        public static void WXSocketClientDestory()
        {
            try
            {
                if (socketObject == IntPtr.Zero)
                {
                    return;
                }

                // Teardown order is stop, uninit, then destroy.
                CloudLib.WXWSClientStopWork(socketObject);    // WS client Stop
                CloudLib.WXWSClientUninit(socketObject);
                CloudLib.WXWSClientDestroy(socketObject);
                log.Info("Agora Socket Client Destory Complated");
            }
            catch (Exception ex)
            {
                log.Error("WXSocketClientDestory Error, Exception: " + ex.Message + "");
            }
        }

        public static void WXAgoraClientDestory()
        {
            try
            {
                // The Agora object is destroyed only if a create succeeded.
                if (agoraObject != IntPtr.Zero)
                {
                    log.Info("Call WXAgoraDestroy Method Complated");
                    CloudLib.WXAgoraDestroy(agoraObject);
                }
                // The library-wide WXAgoraUninit runs only while a socket handle is still recorded
                // in socketObject.
                if (socketObject != IntPtr.Zero)
                {
                    log.Info("Call WXAgoraUninit Method Complated");
                    CloudLib.WXAgoraUninit();
                }
            }
            catch (Exception ex)
            {
                log.Error("WXWSClientDestory Error, Exception: " + ex.Message + "");
            }
        }

        /// <summary>
        /// 发送websocket请求
        /// </summary>
        /// <param name="requestMsg"></param>
        public static void WXWSClientSendMessage(string requestMsg)
        {
            try
            {
                if (socketObject == IntPtr.Zero)
                {
                    return;
                }

                // The message is converted to ANSI in unmanaged memory and released right after
                // the native send returns.
                IntPtr requestIntPtr = Marshal.StringToHGlobalAnsi(requestMsg);
                CloudLib.WXWSClientSendMessage(socketObject, requestIntPtr);

                Marshal.FreeHGlobal(requestIntPtr);
            }
            catch (Exception ex)
            {
                log.Error("WXWSClientSendMessage Error, Exception: " + ex.Message + "");
            }
        }

        #region websocket CallBack Method

        /// <summary>
        /// 收到服务端返回的消息处理函数
        /// </summary>
        public static void WXWsResponseMessage(IntPtr responseIntPtr)
        {
            string jsonString = Marshal.PtrToStringAnsi(responseIntPtr);
            // Keep-alive replies are the plain text "PONG", not JSON, so they are logged and
            // returned before any parsing.
            if (jsonString == "PONG")
            {
                log.Info(jsonString);  //log
                return;
            }
            // processing message
            int status = 0;
            try
            {
                JToken jsonObject = JsonConvert.DeserializeObject(jsonString) as JToken;
                status = JsonHelper.GetJsonItemIntValue(jsonObject, "status");
                string message = JsonHelper.GetJsonItemStrValue(jsonObject, "message");
                // The "data" item is read as a string and parsed a second time. The resulting
                // object is what AuthAcceptHandle, InviteJoinHandle and CheckPinCodeHandle cast to
                // JToken.
                object data = JsonConvert.DeserializeObject(JsonHelper.GetJsonItemStrValue(jsonObject, "data"));

                // Status 110 messages carry the token that AuthAcceptHandle reads, so their raw
                // JSON is logged as "[hidden]".
                log.InfoFormat("message: {0} ，stauts : {1} ， jsonString : {2}", message == null ? "" : message, status, status == 110 ? "[hidden]" : jsonString);
                switch (status)
                {
                    case 100:
                        PingStartHandle?.Invoke();
                        // Status 100 clears the failure counter, so the limit under status 101
                        // applies to consecutive failures only.
                        authFailedCount = 0;
                        break;

                    case 101: //login required
                        {
                            // Trace: the 1st to 4th consecutive 101 messages each fire
                            // RequestAuthFailedHandle. From the 5th on, the method returns without
                            // doing anything until a status 100 resets the count.
                            authFailedCount++;
                            if (authFailedCount > 4)
                            {
                                return;
                            }
                            RequestAuthFailedHandle?.Invoke();
                            // Sharing is torn down only if a join happened, although
                            // ScreenShotFinish would skip the leave by itself.
                            if (IsStartCloudScreen)
                            {
                                ScreenShotFinish();
                            }
                        }
                        break;

                    case 110:
                        // Exceptions thrown inside AuthAcceptHandle, such as a bad screen code,
                        // are caught and logged by the catch below.
                        AuthAcceptHandle(data);
                        break;

                    case 120:
                        Account.RefreshVipInfoFromServer();
                        break;

                    case 201:
                        InviteJoinHandle(data, status);
                        break;
                    case 205:
                        // The parsed data object is handed to the UI unchanged.
                        CheckPinCodeHandle?.Invoke(data);
                        break;

                    case 404:
                        // Statuses 404, 204 and 206 all end the session the same way.
                        ScreenShotFinish();
                        break;

                    //The code process passed
                    case 200:
                        // Statuses 200, 202 and 203 are parsed and logged, but no action is taken.
                        break;

                    //join success, start share
                    case 202:
                        break;

                    //join success, into waiting ...
                    case 203:
                        break;

                    case 204:
                        ScreenShotFinish();
                        break;

                    case 206:
                        ScreenShotFinish();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("WebSocket Response Message is Error,Exception:{0}，status：{1}", ex.Message, status);
            }
        }

        #endregion websocket CallBack Method

        /// <summary>
        /// 投屏到无线设备的Websocle消息响应处理函数
        /// </summary>
        /// <param name="jsonData"></param>
        private static void AuthAcceptHandle(object jsonData)
        {
            string token = JsonHelper.GetJsonItemStrValue(jsonData as JToken, "token");
            // The account's screen code doubles as the Agora uid. A non-numeric code throws a
            // FormatException, and a null code gives 0.
            uint uid = Convert.ToUInt32(Account.CloudScreenCode);

            // Overwrites the shared channel name that WXAgoraLeaveChannel and WXStopNotice later
            // send.
            channelName = JsonHelper.GetJsonItemStrValue(jsonData as JToken, "channel_name");
            string senderName = JsonHelper.GetJsonItemStrValue(jsonData as JToken, "sender_name");
            string senderCode = JsonHelper.GetJsonItemStrValue(jsonData as JToken, "sender");
            string senderDeviceType = JsonHelper.GetJsonItemStrValue(jsonData as JToken, "sender_device");
            string receiver = JsonHelper.GetJsonItemStrValue(jsonData as JToken, "receiver");
            string receiveDeviceType = JsonHelper.GetJsonItemStrValue(jsonData as JToken, "receiver_device");
            ConnectDeviceName = JsonHelper.GetJsonItemStrValue(jsonData as JToken, "receiver_name");
            // The role defaults to receiver and switches to sender only when the message's sender
            // code equals this account's code.
            AgoraType = WXAGORA_ENDIAN_TYPE.WXAGORA_RECEIVER;

            if (senderCode == Account.CloudScreenCode)
            {
                AgoraType = WXAGORA_ENDIAN_TYPE.WXAGORA_SENDER;
            }

            log.InfoFormat("create agora  and join channel, channel_name:{0},code:{1},", channelName, uid);
            // GetRenderWindowHandle must be assigned before a 110 message arrives, because it is
            // invoked here without a null check.
            winIntPtr = GetRenderWindowHandle.Invoke(senderDeviceType, receiveDeviceType);
            WXAgoraCreate(winIntPtr, uid, channelName, token, AgoraType);
            // Stops before the join, so no joinSuccess is sent for a failed create.
            if (agoraObject == IntPtr.Zero)
            {
                log.Error("Agora object is not created, join channel skipped");
                return;
            }

            WXAgoraJoinChannel();

            //send joinSuccess JSon Msg to WebService
            RootRequestObject<string, StopDataObject<string>> json = new RootRequestObject<string, StopDataObject<string>>("joinSuccess", new StopDataObject<string>(channelName));
            // joinSuccess is sent right after the join call, without waiting for an Agora event.
            WXWSClientSendMessage(JsonConvert.SerializeObject(json));
            log.InfoFormat("webSocket send joinSuccess, action : {0} , jsonData : {1},", json.action, json.ToString());

            // For any other sender device, sharing starts instead when the native object reports
            // E_WXAGORA_ST_INIT_SUCCESS to OnWXAgoraOnEvent.
            if (senderDeviceType == "windows")
            {
                ScreenShotStart();
            }
        }

        /// <summary>
        /// 无线投屏邀请
        /// </summary> 
        private static void InviteJoinHandle(object jsonData, int status)
        {
            // Only records the channel and answers acceptShare. The Agora object is created later,
            // when the matching 110 message arrives.
            channelName = JsonHelper.GetJsonItemStrValue(jsonData as JToken, "channel_name");
            //send ACCEPTSHARE JSon Msg to WebService
            RootRequestObject<string, StopDataObject<string>> json = new RootRequestObject<string, StopDataObject<string>>("acceptShare", new StopDataObject<string>(channelName));
            WXWSClientSendMessage(JsonConvert.SerializeObject(json));
            log.InfoFormat("webSocket send acceptShare action : {0} , jsonData : {1}", json.action, json.ToString());
        }

        /// <summary>
        /// 开始投屏相关函数
        /// </summary>
        private static void ScreenShotStart()
        {
            // Only one of the two callbacks fires, chosen by the role set in AuthAcceptHandle.
            if (AgoraType == WXAGORA_ENDIAN_TYPE.WXAGORA_RECEIVER)
            {
                MirrorShowHandle?.Invoke();
            }
            //send Start share msg  callBack        开始共享
            if (AgoraType == WXAGORA_ENDIAN_TYPE.WXAGORA_SENDER)//send
            {
                MirrorSuccessHandle?.Invoke();
            }
        }

        public static void ScreenShotFinish()
        {
            // The leave runs first under its lock, but the hide or completed callback below fires
            // on every call, even when no channel was active.
            WXAgoraLeaveChannel();
            if (AgoraType == WXAGORA_ENDIAN_TYPE.WXAGORA_RECEIVER)
            {
                MirrorHideHandle?.Invoke();
            }
            if (AgoraType == WXAGORA_ENDIAN_TYPE.WXAGORA_SENDER)
            {
                MirrorComplatedHandle?.Invoke();
            }
        }

        #region CallBackMethod

        /// <summary>
        /// WebSocket连接状态回调
        /// </summary>
        /// <param name="status"></param>
        public static void OnWsConnectStatusCallback(int status, IntPtr message)
        {
            log.InfoFormat("Cloud WebSocket Connect Status CallBack, Status={0}", status);

            // Only the closed status ends the session. Every other socket status is just logged.
            if (status == (int)WXAGORA_CONNECT_STAUTS.E_WXAGORA_CS_CLOSED) // close 关闭
            {
                ScreenShotFinish();
            }
        }

        /// <summary>
        /// Agora连接以及提交状态回调
        /// </summary>
        /// <param name="sink"></param>
        /// <param name="status"></param> 
        public static void OnWXAgoraOnEvent(IntPtr sink, int status)
        {
            log.InfoFormat("WXAgoraOnEvent CallBack Status: {0}.", status);

            // This is the start path for sessions where AuthAcceptHandle did not call
            // ScreenShotStart directly.
            if (status == (int)WXAGORA_EVENT.E_WXAGORA_ST_INIT_SUCCESS)
            {
                //send start share data callBack
                ScreenShotStart();
            }

            if (status == (int)WXAGORA_EVENT.E_WXAGORA_ST_NETWORK_BROKEN) // break
            {
                //send stop share data callBack;
                ScreenShotFinish();
            }
        }

        /// <summary>
        /// 获取视频渲染窗口句柄回调
        /// </summary>
        /// <param name="sink"></param>
        /// <param name="uid"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static IntPtr OnWXAgoraDisplayWindow(IntPtr sink, uint uid, int width, int height)
        {
            log.InfoFormat("OnWXAgoraDisplayWindow Width: {0} ,Height:{1}", width, height);
            // With no UI handler, Zero is returned to the native side.
            if (WXAgoraDisplayWindowHandle == null)
            {
                return IntPtr.Zero;
            }
            return WXAgoraDisplayWindowHandle.Invoke(width, height);
        }

        /// <summary>
        /// 视频窗口大小、旋转角度改变回调
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="rotate"></param>
        public static void OnWXVideoSizeChanged(uint uid, int width, int height, int rotate)
        {
            log.InfoFormat("OnWXVideoSizeChanged Width={0} ,Height={1} , Rotate={2}", width, height, rotate);

            // The sender renders nothing, so size changes are ignored for that role.
            if (AgoraType == WXAGORA_ENDIAN_TYPE.WXAGORA_SENDER)
            {
                return;
            }
            // The renderer is held at 0 degrees, and rotation is reported instead as swapped
            // dimensions. Example: 1920x1080 at rotate 90 is reported as 1080x1920.
            CloudLib.WXAgoraSetVideoRenderRotate(0);
            int videoWidth = width;
            int videoHeight = height;
            if (rotate == 270 || rotate == 90)
            {
                videoWidth = height;
                videoHeight = width;
            }

            WXAgoraSizeChangedHandle?.Invoke(videoWidth, videoHeight);
        }

        /// <summary>
        /// user  offlineed CallBack
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="reason"></param>
        public static void OnWXAgoraOnUserOffline(uint uid, int reason)
        {
            // Only the quit and dropped reasons end the session. Any other reason is ignored.
            if (reason == (int)WXAGORA_USER_OFFLINE_REASON.E_WXAGORA_USER_OFFLINE_QUIT
                || reason == (int)WXAGORA_USER_OFFLINE_REASON.E_WXAGORA_USER_OFFLINE_DROPPED) // user is offline
            {
                log.Info(String.Format("Client Connent OffLine Complated UID=" + uid));//send stop share
                ScreenShotFinish();
            }
        }

        /// <summary>
        /// 设置render模式
        /// </summary>
        public static void SetRenderMode()
        {
            int rendMode = AppSettings.RenderMode;
            // The stored setting is passed straight to the native renderer, and the same value
            // indexes RenderModes for the log text.
            CloudLib.WXAgoraSetVideoRenderMode(rendMode);
            log.InfoFormat("Cloud render mode set to: {0}.", AirPlayHelper.RenderModes[rendMode]);
        }

        /// <summary>
        /// 通知server电脑退出画面
        /// </summary>
        /// <param name="timeDurations"></param>
        public static void WXStopNotice(string timeDurations)
        {
            // Sends the current channelName with the caller's duration string. If no channel was
            // recorded, channelName is still an empty string.
            WXWSClientSendMessage(JsonConvert.SerializeObject(new RootRequestObject<string, StopNoticeObject<string, string>>("stopNotice", new StopNoticeObject<string, string>(channelName, timeDurations))));
        }

        #endregion CallBackMethod
    }
}
