/*
 * Wraps the BleControlLib native calls behind static methods that catch and log every exception,
 * so a failing native call never reaches the caller. InitBLEService hands the library two
 * callbacks, and both delegates are kept in static fields so they live as long as the process. The
 * device-change callback forwards each BTInfo to the BleConnectHandle event. The message callback
 * only logs its code. The send methods pass mouse, button, keyboard and touch input straight
 * through.
 */
using log4net;
using System;
using System.IO;

namespace Zenvitor.ZenbeVex.Mirror.BleLib
{
    public class BleControlServiceMgr
    {
        #region property

        /// <summary>
        /// Ble 连接成功
        /// </summary>
        public static bool BleControlSuccess = false;
        /// <summary>
        /// Ble 日志输出路径
        /// </summary>
        public static string logFilePath = Path.Combine(AppSettings.UserAppDataPath, "log\\Zenvitor.libwxbtc.log");   // 路径.Log日志

        /// <summary>
        /// Backing field for BleControlService. It stays null until that property is first read.
        /// </summary>
        private static BLEService.VirtualHidService bleControlService;

        public static BLEService.VirtualHidService BleControlService
        {
            get
            {
                // Lazy creation: the first read calls GetInstance, and every later read returns
                // the same cached instance.
                if (bleControlService == null)
                {
                    bleControlService = BLEService.VirtualHidService.GetInstance();
                }
                return bleControlService;
            }

        }
        #endregion property

        #region event

        /// <summary>
        /// Signature of subscribers to BleConnectHandle. They receive the BTInfo that the native
        /// side passed to OnBleDeviceChangeHandle.
        /// </summary>
        public delegate void BleConnectDelagate(BTInfo btInfo);
        /// <summary>
        /// Raised from the native device-change callback. It may run on whatever thread the library
        /// uses for callbacks.
        /// </summary>
        public static event BleConnectDelagate BleConnectHandle = null;

        #endregion event

        /// <summary>
        /// 日志
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(BleControlServiceMgr));
        // 确保回调委托一直存在，不会被垃圾回收干掉
        private static CallBack_OnNewBTDeviceConnected BleDeviceChangeHandle = new CallBack_OnNewBTDeviceConnected(OnBleDeviceChangeHandle);
        /// <summary>
        /// Kept alongside BleDeviceChangeHandle for the same reason: the native library holds this
        /// delegate after InitBLEService returns.
        /// </summary>
        private static CallBack_OnBTDeviceMessage BleDeviceMsgHandle = new CallBack_OnBTDeviceMessage(OnBleDeviceMsgHandle);

        /// <summary>
        /// 初始化BleControlService
        /// </summary>
        /// <param name="result"></param>
        public static void InitBLEService(ref int result)
        {
            // result is written only when the native call returns. If it throws, the caller's
            // value of result is left unchanged and the exception is only logged.
            try
            {
                // 回调函数组装，用于BleHelper回调
                CallBackParameters p = new CallBackParameters();
                p.cbOnDeviceChange = BleDeviceChangeHandle;   // 投屏端改变信息回调
                p.cbOnDeviceMsg = BleDeviceMsgHandle;            // 投屏端消息回调
                // The struct is passed by ref together with the log path, so the native side
                // receives both callback pointers in one call.
                result = BleControlLib.InitBLEService(logFilePath, ref p);
            }
            catch (Exception ex)
            {
                log.Info("InitBLEService Exception:" + ex.Message);
            }
        }

        /// <summary>
        /// 创建BleControl服务
        /// </summary>
        /// <param name="deviceType"></param>
        public static void CreateBLEService(int deviceType)
        {
            try
            {
                BleControlLib.CreateBLEService(deviceType);
            }
            catch (Exception ex)
            {
                log.Info("CreateBLEService Exception：" + ex.Message);
            }
        }

        /// <summary>
        /// 发送指令
        /// </summary>  
        public static void SendMouse(long uniqueId, int eventType, int x, int y, int width = 1080, int height = 1920, int devWidth = 1080, int devHeight = 1920, int rotateState = 0)
        {
            try
            {
                // When width, height, devWidth and devHeight are omitted, they all default to
                // 1080x1920 and rotateState defaults to 0.
                BleControlLib.SendMouse(uniqueId, eventType, x, y, width, height, devWidth, devHeight, rotateState); // 默认宽高
            }
            catch (Exception ex)
            {
                log.Info("BleControl SendMouse Exception：" + ex.Message);
            }
        }

        /// <summary>
        /// 发送指令
        /// </summary> 
        public static void SendButton(long uniqueId, int eventType, int keyCode)
        {
            try
            {
                // The fourth native argument is always 0 here. Callers cannot set it.
                BleControlLib.SendButton(uniqueId, eventType, keyCode, 0);
            }
            catch (Exception ex)
            {
                log.Info("BleControl SendButton Exception：" + ex.Message);
            }
        }

        /// <summary>
        /// 发送键盘指令
        /// </summary> 
        public static void SendKeybd(long uniqueId, int eventType, int keycode, int meta = 0)
        {
            try
            {
                BleControlLib.SendKeybd(uniqueId, eventType, keycode, meta);
            }
            catch (Exception ex)
            {
                log.Info("BleControl SendKeybd Exception：" + ex.Message);
            }
        }

        /// <summary>
        /// 虚拟触摸屏
        /// </summary>
        /// <param name="uniqueId"></param>
        /// <param name="eventType"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public static void SendScreenTouch(long uniqueId, int eventType, int x, int y, int width, int height)
        {
            try
            {
                BleControlLib.SendScreenTouch(uniqueId, eventType, x, y, width, height);
            }
            catch (Exception ex)
            {
                log.Info("BleControl SendScreenTouch Exception：" + ex.Message);
            }
        }

        /// <summary>
        /// 判断Ble是否连接
        /// </summary>
        public static bool IsBleConnected
        {
            // Only a return value of exactly 1 counts as connected. Any other value, including
            // negatives, reads as false.
            get { return BleControlLib.IsFinished() == 1; }
        }

        /// <summary>
        /// 销毁回调
        /// </summary>
        public static void UnInitBLEService()
        {
            try
            {
                // The native result is only logged. The method returns nothing, so callers cannot
                // see a failure.
                int result = BleControlLib.UnInitBLEService();
                log.InfoFormat("UnInitBLEService Result={0}", result);
            }
            catch (Exception ex)
            {
                log.Info("UnInitBLEService Exception:" + ex.Message);
            }
        }

        /// <summary>
        /// 销毁BleControlService
        /// </summary>
        public static void DestroyBLEService()
        {
            try
            {
                int result = BleControlLib.DestroyBLEService();
                log.InfoFormat("DestroyBLEService Result={0}", result);
            }
            catch (Exception ex)
            {
                log.Info("DestroyBLEService Exception:" + ex.Message);
            }
        }

        /// <summary>
        /// 新设备连接回调
        /// </summary>
        /// <param name="btInfo"></param>
        /// <returns></returns>
        private static int OnBleDeviceChangeHandle(ref BTInfo btInfo)
        {
            log.InfoFormat("BleControlServiceMgr OnBleDeviceChangeHandle");
            // If nobody has subscribed, the null-conditional skips the call. The native side still
            // gets 0.
            BleConnectHandle?.Invoke(btInfo);
            return 0;
        }

        /// <summary>
        /// BleMsgResponseHandler连接状态回调
        /// </summary>
        /// <param name="statCode"></param>
        /// <returns></returns>
        private static int OnBleDeviceMsgHandle(long uniqueId, int statCode)
        {
            // The status code is logged and nothing else is done with it. uniqueId is ignored.
            log.InfoFormat("BleControlServiceMgr OnBleDeviceMsgHandle Code={0}", statCode);
            return 0;
        }
    }
}
