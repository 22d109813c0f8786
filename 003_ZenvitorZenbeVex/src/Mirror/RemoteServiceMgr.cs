/*
 * Bridges a native remote drawing service to managed events. InitService registers the callbacks
 * through a struct in unmanaged memory, and StartService and StopService start and stop the native
 * server. The JSON strings those callbacks deliver become DeviceConnect, DrawStatus, DrawData and
 * DrawUndoRedo events. A shared stopped flag, false only between StartService and StopService,
 * makes the connection and drawing callbacks return without raising anything. CurDeviceInfo holds
 * the last connected device and is reset to empty on a "{}" status. Connection authorisation can
 * block its calling thread while it waits for AllowOrRefuseSession to post an answer.
 */
using System;
using System.Threading;

using System.Runtime.InteropServices;
using System.IO;
using System.Collections.Concurrent;

using log4net;

using Newtonsoft.Json;
using Convert = System.Convert;

namespace Zenvitor.ZenbeVex.Mirror
{
    /// <summary>
    /// 远程绘图数据
    /// </summary>
    public struct RemoteDrawData
    {
        /// <summary>
        /// Json.NET fills these fields from the draw JSON by matching member names. color holds a
        /// hexadecimal string that OnDrawData parses into ColorValue.
        /// </summary>
        public double x;
        public double y;
        public double size;
        public int mouseEvent;
        public string color;

        /// <summary>
        /// OnDrawData overwrites this after deserialisation with the base-16 value of color, so any
        /// value the JSON carries for it is discarded.
        /// </summary>
        public int ColorValue { get; set; }
    }

    /// <summary>
    /// 远程设备信息
    /// </summary>
    public struct DeviceInfoData
    {
        /// <summary>
        /// Json.NET fills these fields from the connection JSON by matching member names.
        /// </summary>
        public string MANUFACTURER;
        public string NAME;
        public string DEVICE;
        public string DEVICE_ID;
        public string IP;
        public int DEVICETYPE;

        /// <summary>
        /// A device counts as empty when NAME is null or empty, whatever the other fields hold. The
        /// default struct is therefore empty.
        /// </summary>
        public bool IsEmpty { get => string.IsNullOrEmpty(NAME); }
        public static DeviceInfoData Empty { get => empty; }
        /// <summary>
        /// The default value, with every field null or zero, so IsEmpty is true for it.
        /// </summary>
        static DeviceInfoData empty = new DeviceInfoData();
    }

    /// <summary>
    /// 远程模块
    /// </summary>
    public static class RemoteServiceMgr
    {
        static ILog log = LogManager.GetLogger(typeof(RemoteServiceMgr));
        /// <summary>
        /// Log file path passed to the native side during InitService. It lies in a log subfolder
        /// under the user's app data folder.
        /// </summary>
        static string logFilePath = Path.Combine(AppSettings.UserAppDataPath, "log\\Zenvitor.Remote.Svr.log");

        /// <summary>
        /// Authorisation answers keyed by session id. AllowOrRefuseSession writes 1 or 0, and
        /// OnAuthState polls for and removes the entry. The writer and the polling loop must run on
        /// different threads, hence the concurrent dictionary.
        /// </summary>
        static ConcurrentDictionary<string, int> waitingSessions = new ConcurrentDictionary<string, int>();

        /// <summary>
        /// Starts as true, so callbacks are ignored until StartService clears it.
        /// </summary>
        static bool stopped = true;

        /// <summary>
        /// 设备连接事件
        /// </summary>
        public static event Action<bool, int, string> DeviceConnect = (a, d, e) => { };
        /// <summary>
        /// 状态改变事件
        /// </summary>
        public static event Action<int> DrawStatus = (a) => { };
        /// <summary>
        /// 接收到绘图数据事件
        /// </summary>
        public static event Action<RemoteDrawData> DrawData = (a) => { };
        /// <summary>
        /// 绘图撤销恢复事件
        /// </summary>
        public static event Action<bool> DrawUndoRedo = (a) => { };
        /// <summary>
        /// 断开连接事件
        /// </summary>
        public static Action DisConnectHandle = () => { };

        /// <summary>
        /// 连接信息回调
        /// </summary>
        static CALLBACKGETMCONNECTSTATUS pfMConnectStatus = null;
        /// <summary>
        /// 绘图状态回调
        /// </summary>
        static CALLBACKGETDRAWSTATUS pfDrawStatus = null;
        /// <summary>
        /// 绘图数据
        /// </summary>
        static CALLBACKGETDRAWDATA pfDrawData = null;
        /// <summary>
        /// Kept in static fields, like the other callback delegates, so they stay reachable by the
        /// garbage collector for as long as native code may call through them.
        /// </summary>
        static CALLBACKGETDRAWBACK pfDrawBack = null;
        static CALLBACKGETDRAWRESTORE pfDrawRestore = null;

        static CALLBACKGETPCAUDIOSTATE pfPcAudioState = null;

        static CALLBACKGETAUTHSTATE pfAuthState = null;

        /// <summary>
        /// 停止接收数据
        /// </summary>
        public static bool Stopped { get => stopped; }

        /// <summary>
        /// 是否可以重新连接
        /// </summary>
        public static bool CanConnect { get => CurDeviceInfo.IsEmpty; }

        /// <summary>
        /// 当前设备信息
        /// </summary>
        public static DeviceInfoData CurDeviceInfo { get; private set; }

        /// <summary>
        /// 初始化服务
        /// </summary>
        public static void InitService()
        {
            // Each delegate is created and stored in a static field before its function pointer is
            // copied into the struct. A delegate referenced only by the local struct could be
            // collected once this method returns.
            pfMConnectStatus = new CALLBACKGETMCONNECTSTATUS(OnConnectStatus);
            pfDrawStatus = new CALLBACKGETDRAWSTATUS(OnDrawStatus);
            pfDrawData = new CALLBACKGETDRAWDATA(OnDrawData);
            pfDrawBack = new CALLBACKGETDRAWBACK(OnDrawBack);
            pfDrawRestore = new CALLBACKGETDRAWRESTORE(OnDrawRestore);
            pfPcAudioState = new CALLBACKGETPCAUDIOSTATE(OnPcAudioState);
            pfAuthState = new CALLBACKGETAUTHSTATE(OnAuthState);

            // The log path is copied into a newly allocated unmanaged UTF-16 string, which is
            // freed at the end of this method.
            CallBackFunStruct t_struct = new CallBackFunStruct()
            {
                FunMConnectStatus = pfMConnectStatus,
                FunDrawStatus = pfDrawStatus,
                FunDrawData = pfDrawData,
                FunDrawBack = pfDrawBack,
                FunDrawRestore = pfDrawRestore,
                FunAudioState = pfPcAudioState,
                FunAuthState = pfAuthState,
                PtrLogPath = Marshal.StringToHGlobalUni(logFilePath)
            };
            // The unmanaged block is sized for the whole callback struct. StructureToPtr writes
            // each delegate field into it as a function pointer.
            var pnt = Marshal.AllocHGlobal(Marshal.SizeOf(t_struct));
            // The finally block releases the struct memory even if InitVnc throws.
            try
            {
                // 将C#结构转换为IntPtr(即C/C++的结构体指针),以便向C++传递
                Marshal.StructureToPtr(t_struct, pnt, false);
                RemoteLib.InitVnc(pnt);
                log.Info("Remote service init.");
            }
            finally
            {
                // 释放内存空间
                Marshal.FreeHGlobal(pnt);
            }

            // Only the struct block is freed in the finally. The string it pointed to is released
            // here, after InitVnc has returned.
            if (t_struct.PtrLogPath != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(t_struct.PtrLogPath);
            }
        }

        /// <summary>
        /// 开始服务
        /// </summary>
        public static void StartService()
        {
            // stopped is cleared only after the native start returns, so callbacks that arrive
            // during start-up are still dropped.
            RemoteLib.StartVncServer();
            stopped = false;
            log.Info("Remote service started.");
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        public static void StopService()
        {
            // The flag is set before the native stop, so callbacks that fire while the server
            // shuts down are ignored.
            stopped = true;
            log.Info("Remote stopping service.");
            RemoteLib.StopVncServer();
            log.Info("Remote service stopped.");
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        public static void DisConnect()
        {
            // DisConnectHandle is a public field, not an event, so any caller can replace it. The
            // null-conditional call covers the case where it has been set to null.
            RemoteLib.DisconnectMobile();
            DisConnectHandle?.Invoke();
        }

        public static void AllowOrRefuseSession(string id, bool allow)
        {
            // Indexer assignment inserts or overwrites, so a later answer for the same id replaces
            // an earlier one that OnAuthState has not yet taken.
            waitingSessions[id] = allow ? 1 : 0;
        }

        /// <summary>
        /// 设备连接时回调
        /// </summary>
        /// <param name="deviceData"></param>
        static void OnConnectStatus(DeviceInfoStruct deviceData)
        {
            if (stopped) { return; }

            string strJson = null;
            // A null json pointer is treated like an empty string: it is only logged as a warning.
            if (deviceData.json != IntPtr.Zero)
            {
                strJson = Marshal.PtrToStringUni(deviceData.json); //Unicode
            }

            if (string.IsNullOrEmpty(strJson))
            {
                log.Warn("Empty status.");
                return;
            }
            // "{}" means disconnect. The current device is cleared, which makes CanConnect true
            // again, and listeners receive false, type 0 and an empty name.
            if (strJson == "{}")
            {
                log.Info("Remote device disconnected.");
                CurDeviceInfo = DeviceInfoData.Empty;
                DeviceConnect.Invoke(false, 0, "");
                return;
            }

            log.InfoFormat("Remote device connected: {0}.", strJson);
            try
            {
                // If parsing throws, CurDeviceInfo keeps the value it had before and the error is
                // only logged.
                CurDeviceInfo = JsonConvert.DeserializeObject<DeviceInfoData>(strJson);
            }
            catch (Exception t)
            {
                log.ErrorFormat("Device info parse error: {0}.", t.Message);
            }
            // No connect event is raised when the parsed JSON has no NAME.
            if (!CurDeviceInfo.IsEmpty)
                DeviceConnect.Invoke(true, CurDeviceInfo.DEVICETYPE, CurDeviceInfo.NAME ?? "");

        }

        /// <summary>
        /// 绘图状态回调
        /// </summary>
        /// <param name="drawStatus"></param>
        static void OnDrawStatus(int drawStatus)
        {
            if (stopped) { return; }
            log.InfoFormat("Remote draw status: {0}.", drawStatus);
            DrawStatus.Invoke(drawStatus);
        }

        static void OnDrawData(DrawInfoStruct drawData)
        {
            if (stopped) { return; }
            string strJson = null;
            if (drawData.json != IntPtr.Zero)
            {
                strJson = Marshal.PtrToStringUni(drawData.json); //Unicode
            }
            if (string.IsNullOrEmpty(strJson))
            {
                return;
            }
            try
            {
                RemoteDrawData data = JsonConvert.DeserializeObject<RemoteDrawData>(strJson);
                // color is read as base 16, so "FF00FF" gives 16711935. A malformed colour throws
                // and falls into the catch, and that draw point is dropped with only a debug log.
                data.ColorValue = Convert.ToInt32(data.color, 16);
                DrawData.Invoke(data);
            }
            catch (Exception t)
            {
                log.DebugFormat("Error in draw: {0}, {1}.", t.Message, strJson);
                return;
            }
        }

        /// <summary>
        /// The int argument is not read. A back callback raises DrawUndoRedo(true), and a restore
        /// callback raises DrawUndoRedo(false).
        /// </summary>
        static void OnDrawBack(int IsdrawBack)
        {
            if (stopped) { return; }
            DrawUndoRedo.Invoke(true);
        }

        static void OnDrawRestore(int IsdrawRestore)
        {
            if (stopped) { return; }
            DrawUndoRedo.Invoke(false);
        }

        static int OnPcAudioState()
        {
            // Reads the setting on every call and answers 1 or 0. Unlike the other callbacks, it
            // does not check stopped.
            if (AppSettings.PutVoiceToPhone)
                return 1;

            return 0;
        }

        static int OnAuthState(IntPtr ptrDeviceName)
        {
            // With no handler set, every request is accepted with 1.
            if (AuthCallback == null) { return 1; }
            string deviceName = ptrDeviceName == IntPtr.Zero ? "Apple Device"
                : Marshal.PtrToStringUni(ptrDeviceName);

            // Every request uses the same fixed id, so only one pending answer can be told apart
            // at a time. Any stale answer is removed before asking.
            string id = "1234567890";
            waitingSessions.TryRemove(id, out _);
            int reply = AuthCallback(deviceName, id);
            // A negative reply means the handler will answer later through AllowOrRefuseSession.
            // The loop checks every 500 ms, up to 50 times (about 25 seconds). It returns 1 for a
            // positive answer, and 0 for an answer of zero or less or on timeout.
            if (reply < 0)
            {
                int curTime = 0;
                while (curTime++ < 50)
                {
                    Thread.Sleep(500);
                    int val;
                    if (waitingSessions.TryRemove(id, out val))
                    {
                        if (val <= 0) { return 0; }
                        return 1;

                    }
                }
                return 0;
            }
            // A non-negative reply from the handler goes to the native side unchanged.
            return reply;
        }

        /// <summary>
        /// 设备连接系统的消息处理
        /// </summary>
        public static Func<string, string, int> AuthCallback = null;
    }
}
