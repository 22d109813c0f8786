/*
 * Starts, stops and configures the native Chromecast service, and routes its callbacks back into
 * managed code. StartService applies the render mode and high-FPS settings on a background task,
 * then calls StartAirplayEx. It records the outcome in ServiceStartResult and ChromecastRunning
 * and raises ChromecastStartResult. Native callbacks go either to public hooks that other code
 * assigns or to the ChromecastReportWindowChange event. A callback answers 0 while its hook is
 * unset. The callback delegates live in static fields so the native side can keep calling them
 * after start.
 */
using Zenvitor.ZenbeVex.Mirror;
using log4net;
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;


namespace Zenvitor.ZenbeVex.Chromecast
{
    public static class ChromecastServiceMgr
    {
        /// <summary>
        /// The mode is forwarded only if it is a key of AirPlayHelper.RenderModes, whose value is
        /// used just for the log text. An unknown mode leaves the native setting untouched and logs
        /// nothing.
        /// </summary>
        public static void SetRenderMode()
        {
            var renderMode = AppSettings.RenderMode;

            if (AirPlayHelper.RenderModes.ContainsKey(renderMode))
            {
                ChromecastLib.SetDisplayModeEx(renderMode);
                log.InfoFormat("Chromecast render mode set to: {0}.", AirPlayHelper.RenderModes[renderMode]);
            }
        }

        public static void SetHighFPS()
        {
            ChromecastLib.SetDisplayHighFPSEx(AppSettings.HighFPS);
        }

        public static void SetBroadcastSize(int width, int height)
        {
            ChromecastLib.SetBroadcastSize(width, height);
        }

        public static bool NeedServiceStartFailedNotify
        {
            get;
            set;
        }

        public static int ServiceStartResult { get; private set; }

        public static string CurDeviceIP { get; private set; }

        public static bool ChromecastRunning
        {
            get;
            private set;
        }

        public delegate void ChromecastStartResultEventHandle(int retCode);
        /// <summary>
        /// Both events start with an empty handler, so raising them needs no null check even when
        /// nobody has subscribed.
        /// </summary>
        public static event ChromecastStartResultEventHandle ChromecastStartResult = delegate { };

        public delegate void ChromecastReportWindowChangeEventHandle(WindowShowStruct wss, UInt64 id);
        public static event ChromecastReportWindowChangeEventHandle ChromecastReportWindowChange = delegate { };

        public static bool ChromecaseFirstCallBack { get; set; } = false;

        /// <summary>
        /// Keeping these delegates in static fields keeps them reachable for as long as the native
        /// library may call them. Passing temporary delegates could let the garbage collector
        /// reclaim them while native code still holds the pointers.
        /// </summary>
        private static CallBackReportWindowChange pfCallBackWindowStatus = OnChromecastReportWindowChange;
        private static CallBackReportConnectInfo pfCallBackConnectInfo = OnChromecastReportConnectInfo;
        private static CallBackWindowPixel pfCallBackWindowPixel = GetWindowPixel;
        private static CallBackAllowBlack pfCallBackAllowBlack = OnCallBackAllowBlack;
        /// <summary>
        /// These public hooks are null by default. The private wrappers below check for null and
        /// answer 0, so the native side never calls a null delegate.
        /// </summary>
        public static CallBackGetParentWindow ChromecastGetParentWindow = null;
        private static CallBackGetParentWindow pfCallBackGetParentWindow = OnCallBackGetParentWindow;
        public static CallBackReportConnectInfo ChromecastReportConnectInfo = null;
        public static CallBackCheckWindowExist ChromecastCheckWindowExist = null;
        private static CallBackCheckWindowExist pfCallBackCheckWindowExist = OnCallBackCheckWindowExist;
        private static readonly ILog log = LogManager.GetLogger(typeof(ChromecastServiceMgr));

        public static void StartService()
        {
            // The method returns at once, and the result arrives through ChromecastStartResult on
            // a thread-pool thread. The event fires on both the success path and the failure path.
            Task.Factory.StartNew(() =>
            {
                SetRenderMode();
                SetHighFPS();

                ServiceStartResult = InterStartChromecast();

                // Both 0 and 7 count as a running service. Any other code, including -1 from a
                // caught exception, leads to the stop-and-report path.
                if (ServiceStartResult == 0 || ServiceStartResult == 7)
                {
                    ChromecastRunning = true;
                    ChromecastStartResult(ServiceStartResult);
                    log.Info("Chromecase  InitService Complated");
                    return;
                }

                ChromecastRunning = false;
                try
                {
                    // An exception from the stop call is only logged, so ChromecastStartResult
                    // still reports the failed code.
                    ChromecastLib.StopAirplayEx();
                    log.Error("Airplay stopped.");
                }
                catch (Exception e)
                {
                    log.Error("Error in stopping airplay: " + e.Message);
                }

                ChromecastStartResult(ServiceStartResult);

            });
        }

        /// <summary>
        /// No exception is caught here. If StopAirplayEx throws, the exception reaches the caller
        /// and ChromecastRunning keeps its previous value.
        /// </summary>
        public static void StopService()
        {
            log.Info("AirPlay of Chromecast stopping.");
            ChromecastLib.StopAirplayEx();
            ChromecastRunning = false;
            log.Info("AirPlay of Chromecast stopped.");
        }

        /// <summary>
        /// Type 0 counts as connected for any status except 3, and type 1 only for status 2. For
        /// example, (0,1) gives true, (0,3) false, (1,2) true and (1,1) false. Any other type gives
        /// false.
        /// </summary>
        public static bool ConnectStatusStructIsConnect(ConnectStatusStruct css)
        {
            return css.iConnectType == 0 && css.eConnectStatus != 3 ||
                   css.iConnectType == 1 && css.eConnectStatus == 2;
        }

        /// <summary>
        /// Any exception from the call, such as the DLL failing to load, is logged and turned into
        /// -1, so StartService sees a plain failure code.
        /// </summary>
        private static int InterStartChromecast()
        {
            try
            {
                var retValue = ChromecastLib.StartAirplayEx(AirPlayHelper.AirPlaySvrName,
                    AirPlayHelper.AndroidSvrLogFilePath, pfCallBackWindowStatus, null, pfCallBackConnectInfo,
                    pfCallBackWindowPixel, null, pfCallBackAllowBlack, pfCallBackGetParentWindow, pfCallBackCheckWindowExist);

                log.Info("Start airplay ret: " + retValue.ToString());

                return retValue;
            }
            catch (Exception ex)
            {
                log.Info("Start airplay error: " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Always answers 0 to the native side.
        /// </summary>
        private static int OnCallBackAllowBlack()
        {
            return 0;
        }

        private static int OnCallBackGetParentWindow(UInt64 id)
        {
            if(ChromecastGetParentWindow == null)
            {
                return 0;
            }else
            {
                return ChromecastGetParentWindow.Invoke( id);
            }
        }

        private static int OnCallBackCheckWindowExist(UInt64 id)
        {
            if (ChromecastCheckWindowExist == null)
            {
                return 0;
            }
            else
            {
                return ChromecastCheckWindowExist.Invoke(id);
            }
        }

        /// <summary>
        /// The struct is passed by ref, so a hook may change it before it goes back to native code.
        /// CurDeviceIP is read as a UTF-16 string only when the hook returns non-zero and pIP is
        /// non-null. With no hook, r stays 0 and CurDeviceIP is never set.
        /// </summary>
        private static int OnChromecastReportConnectInfo(ref ConnectStatusStruct css, UInt64 id)
        {
            log.InfoFormat("Chormecast connect info: {0}, type: {1}, status: {2}.", id, DescHelper.GetConnectTypeDesc(css.iConnectType), DescHelper.GetConnectStatusDesc(css.eConnectStatus));

            int r;
            if(ChromecastReportConnectInfo == null)
            {
                r = 0;
            }
            else
            {
                r = ChromecastReportConnectInfo(ref css, id);
            }

            if (r != 0 && css.pIP != IntPtr.Zero)
            {
                CurDeviceIP = Marshal.PtrToStringUni(css.pIP);
            }

            return r;
        }

        private static void OnChromecastReportWindowChange(ref WindowShowStruct wss, UInt64 id)
        {
            log.DebugFormat("Chormecast window state: {0}, {1}, {2}, {3}", id, DescHelper.GetWindowStatusDesc(wss.eWindowStatus), wss.iScreenW, wss.iScreenH);
            ChromecastReportWindowChange(wss, id);
        }

        /// <summary>
        /// Always reports TYPE_720P, whatever the window or device.
        /// </summary>
        private static WindowPixel GetWindowPixel()
        {
            return WindowPixel.TYPE_720P;
        }
    }
}
