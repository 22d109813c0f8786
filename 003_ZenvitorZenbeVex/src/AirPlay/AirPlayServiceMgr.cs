/*
 * Wraps a native AirPlay library in a static class. StartService starts the library on a
 * background task, trying ports upward from AirPlayPort until a start returns 0. After a
 * successful start it pushes the render, frame-rate, decode and frame-colour settings from
 * AppSettings, then raises AirPlayStartResult. The library calls back into private handlers held
 * in static fields; these log, read AppSettings, or forward to public delegate fields that other
 * code fills in, falling back to a fixed value while a field is null. ServiceStartResult and
 * ServiceRunning record the outcome, and StopService and Disconnect stop the library or drop one
 * connection by id.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using System.Windows;

using Zenvitor.CommUtilities;

namespace Zenvitor.ZenbeVex.AirPlay
{
    public static class AirPlayServiceMgr
    {
        public delegate void AirPlayStartResultEventHandler(int retCode);
        public delegate void AirplayReportWindowChangeEventHandler(WindowShowStruct wss, UInt64 id);

        /// <summary>
        /// Both events start with an empty handler, so they can be raised without a null check even
        /// when nothing has subscribed.
        /// </summary>
        public static event AirPlayStartResultEventHandler AirPlayStartResult = new AirPlayStartResultEventHandler((int a) => { });
        public static event AirplayReportWindowChangeEventHandler AirplayReportWindowChange = new AirplayReportWindowChangeEventHandler((WindowShowStruct a, UInt64 d) => { });

        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(AirPlayServiceMgr));

        /// <summary>
        /// Because these fields are static, the delegates handed to the library in
        /// InterStartAirPlay stay reachable for the life of the process, so they cannot be
        /// collected while the library may still invoke them.
        /// </summary>
        private static CallBackReportWindowChange pfCallBackWindowStatus = new CallBackReportWindowChange(OnAirplayReportWindowChange);
        private static CallBackReprotConnectInfo pcCallBackConnectInfo = new CallBackReprotConnectInfo(OnAirplayReportConnectInfo);
        private static CallBackWindowPixel pfCallBackWindowPixel = new CallBackWindowPixel(GetWindowPixel);
        private static CallBackNeedConvertVideoData pfCallBackNeedConvertVideoData = new CallBackNeedConvertVideoData(GetNeedConvertVideoDataForAirPlay);
        private static CallBackGetParentWindow pfCallBackGetParentWindow = new CallBackGetParentWindow(GetParentWindow);
        private static CallBackGetMaxDevNum pfCallBackGetMaxDevNum = new CallBackGetMaxDevNum(GetMaxDevNum);
        private static CallBackCheckWindowExist pfCallBackCheckWindowExist = new CallBackCheckWindowExist(CheckWindowExist);

        /// <summary>
        /// These are hooks for other code to set. While a hook is null, the matching private
        /// handler returns a default instead: 0 for connect info, parent window and window check,
        /// and 1 for the maximum device count.
        /// </summary>
        public static CallBackReprotConnectInfo AirplayReportConnectInfo = null;
        public static CallBackGetParentWindow AirPlayGetParentWindow = null;
        public static CallBackGetMaxDevNum AirPlayGetMaxDevNum = null;
        public static CallBackCheckWindowExist AirPlayCheckWindowExist = null;

        public static bool NeedServiceStartFailedNotify { get; set; }
        /// <summary>
        /// This is the port the probe in StartService starts from. It is incremented after every
        /// attempt, so a later StartService call resumes from where the previous probe stopped
        /// rather than from 36666.
        /// </summary>
        public static int AirPlayPort = 36666;
        /// <summary>
        /// Holds the last value returned by InterStartAirPlay: 0 on success, -1 if the start threw,
        /// and otherwise whatever the library returned.
        /// </summary>
        public static int ServiceStartResult {get; private set;}
        public static bool ServiceRunning { get; private set; }

        /// <summary>
        /// Set display mode.
        /// </summary>
        public static void SetRenderMode()
        {
            // The mode is applied and logged only when the setting is a key of
            // AirPlayHelper.RenderModes; for any other value nothing is set.
            int displayMode = AppSettings.RenderMode;

            if (AirPlayHelper.RenderModes.ContainsKey(displayMode))
            {
                AirPlayLib.SetDisplayModeEx(displayMode);

                log.InfoFormat("Airplay render mode set to: {0}.", AirPlayHelper.RenderModes[displayMode]);
            }
        }

        public static void SetHighFPS()
        {
            AirPlayLib.SetDisplayHighFPSEx(AppSettings.HighFPS);
        }

        /// <summary>
        /// Decode mode for mirroring.
        /// </summary>
        public static void SetAirPlayDecodeMode()
        {
            AirPlayLib.SetH264DecodeHwMode(AppSettings.H264DecodeHwMode);
        }

        /// <summary>
        /// Frame color for mirroring.
        /// </summary>
        public static void SetWXAirplaySetShowJ420()
        {
            AirPlayLib.SetWXAirplaySetShow(AppSettings.FrameColor);
        }

        /// <summary>
        /// Set size of each frame while broadcasting.
        /// </summary>
        /// <param name="width">New width.</param>
        /// <param name="height">New height.</param>
        public static void SetAirplaySetBroadcastSize(int width, int height)
        {
            AirPlayLib.WXAirplaySetBroadcastSize(width, height);
        }

        public static void StartService()
        {
            // The probe runs on a task so the caller is not blocked, which means
            // AirPlayStartResult is raised from inside that task rather than on the calling
            // thread.
            Task.Factory.StartNew(
                () =>
                {
                    // Keeps trying successive ports until a start returns 0 or no valid port is left;
                    // an exception during a start counts as -1 and also moves on.
                    do
                    {
                        // Stat service async operation.
                        ServiceStartResult = InterStartAirPlay(AirPlayPort);

                        // The increment also runs after the successful attempt, so AirPlayPort
                        // ends one past the port in use. For example, if 36666 fails and 36667
                        // succeeds, the loop exits with AirPlayPort at 36668. Probing stops once
                        // the port passes IPEndPoint.MaxPort (65535).
                        AirPlayPort++;

                    } while (ServiceStartResult != 0 && AirPlayPort <= IPEndPoint.MaxPort);

                    ServiceRunning = ServiceStartResult == 0;

                    if (ServiceStartResult == 0)
                    {
                        log.Info("Air play service started.");

                        // Set render mode.
                        SetRenderMode();

                        // Set playback option.
                        SetHighFPS();

                        // Set decode mode.
                        SetAirPlayDecodeMode();

                        // Set frame color.
                        SetWXAirplaySetShowJ420();

                        AirPlayStartResult(ServiceStartResult);

                        AirPlayLib.WXAirplaySetRefreshTime(300);

                        log.Info("AirPlay InitService Complated");
                    }
                    else
                    {
                        // On failure the library is still stopped, and any error from that is only
                        // logged, so AirPlayStartResult is always raised with the failing code.
                        try
                        {
                            AirPlayLib.StopAirplayEx();

                            log.Error("Airplay stopped.");
                        }
                        catch (Exception e)
                        {
                            log.Error("Error in stopping airplay: " + e.Message);
                        }

                        AirPlayStartResult(ServiceStartResult);
                    }
                });
        }

        public static void StopService()
        {
            try
            {
                log.Info("AirPlayLib stopping.");

                AirPlayLib.StopAirplayEx();

                log.Info("AirPlayLib stopped.");

                // ServiceRunning becomes false only if StopAirplayEx returns without throwing; if
                // it throws, the flag keeps its previous value.
                ServiceRunning = false;
            }
            catch (Exception e)
            {
                log.ErrorFormat("AirPlayLib Stopping failed, {0}", e.Message);
            }
        }

        private static void KillZenviTor()
        {
            Process.GetProcessesByName("ZenbeVex.exe");
        }

        /// <summary>
        /// When asyc is false, both disconnect calls run in order on the caller's thread. When it
        /// is true, the same two calls run on a task and the method returns at once, without
        /// waiting for them or observing their exceptions.
        /// </summary>
        public static void Disconnect(UInt64 id, bool asyc)
        {
            if (!asyc)
            {
                AirPlayLib.DisconnectAirplayEx(id);
                AirPlayLib.DisconnectAirplayMirrorEx(id);
            }
            else
            {
                Task.Factory.StartNew(
                    () => 
                    {
                        AirPlayLib.DisconnectAirplayEx(id);
                        AirPlayLib.DisconnectAirplayMirrorEx(id);
                    });
            }
        }

        /// <summary>
        /// For connection type 0, any status except 3 counts as connected; for type 1, only status
        /// 2 does; any other type never does. For example, type 1 with status 3 gives false.
        /// </summary>
        public static bool ConnectStatusStructIsConnect(ConnectStatusStruct css)
        {
            if ((css.iConnectType == 0 && css.eConnectStatus != 3) ||
                (css.iConnectType == 1 && css.eConnectStatus == 2))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Any exception from the library is logged and reported as -1, which StartService treats
        /// like any other nonzero result, moving on to the next port.
        /// </summary>
        private static int InterStartAirPlay(int port)
        {
            try
            {
                int initStatus = AirPlayLib.StartAirplayEx(AirPlayHelper.AirPlaySvrName,
                                                         AirPlayHelper.iOSSvrLogFilePath,
                                                         string.Format("{0}", App.ShortVersion),
                                                         port,
                                                         pfCallBackWindowStatus,
                                                         null, // Not supporting audio
                                                         pcCallBackConnectInfo,
                                                         pfCallBackWindowPixel,
                                                         null,
                                                         pfCallBackNeedConvertVideoData,
                                                         pfCallBackGetParentWindow, 
                                                         pfCallBackGetMaxDevNum, 
                                                         pfCallBackCheckWindowExist);

                log.InfoFormat("Start airplay ret: {0} ,port:{1}", initStatus, port);

                return initStatus;
            }
            catch (Exception e)
            {
                log.Info("Start airplay error: " + e.Message);
            }

            return -1;
        }

        private static void OnAirplayReportWindowChange(ref WindowShowStruct wss, ulong id)
        {
            log.InfoFormat("AirPlay window state: id {0}, {1}, width {2}, height {3}, iPad {4}",
                                        id,
                                        DescHelper.GetWindowStatusDesc(wss.eWindowStatus),
                                        wss.iScreenW,
                                        wss.iScreenH,
                                        wss.iIPad);

            // Reports whose width or height is zero or negative are logged but not forwarded to
            // AirplayReportWindowChange.
            if (wss.iScreenW > 0 && wss.iScreenH > 0)
            {
                AirplayReportWindowChange(wss, id);
            }
        }

        private static void OnAirplayReportBmpData(IntPtr bmpdata, int length)
        {
        }

        private static int GetNeedConvertVideoDataForAirPlay()
        {
            return AppSettings.AirplayConvertData ? 1 : 0;
        }

        /// <summary>
        /// Each report is logged, then the AirplayReportConnectInfo hook gets css by ref, so it can
        /// change what the library sees; its return value goes back to the library, or 0 if there
        /// is no hook.
        /// </summary>
        private static int OnAirplayReportConnectInfo( ref ConnectStatusStruct css, ulong id)
        {
            log.InfoFormat("AirPlay connect info: {0}, type: {1}, status: {2}, device name: {3}.",
                                    id,
                                    DescHelper.GetConnectTypeDesc(css.iConnectType),
                                    DescHelper.GetConnectStatusDesc(css.eConnectStatus),
                                    css.wszDevName);

            if (null == AirplayReportConnectInfo)
            {
                return 0;
            }

            return AirplayReportConnectInfo(ref css, id);
        }

        /// <summary>
        /// AppSettings.AirplayQuality is matched by exact, case-sensitive string comparison; any
        /// other value, including null, falls through to 720P.
        /// </summary>
        private static WindowPixel GetWindowPixel()
        {
            if (AppSettings.AirplayQuality == "IPHONE6PLUS")
            {
                return WindowPixel.TYPE_IPHONE6PLUS;
            }
            else if (AppSettings.AirplayQuality == "IPHONE6")
            {
                return WindowPixel.TYPE_IPHONE6;
            }
            else if (AppSettings.AirplayQuality == "1080P")
            {
                return WindowPixel.TYPE_1080P;
            }
            else if (AppSettings.AirplayQuality == "2K")
            {
                return WindowPixel.TYPE_2K;
            }

            // Defalut is 720P
            return WindowPixel.TYPE_720P;
        }

        private static int GetParentWindow(ulong id)
        {
            if (null == AirPlayGetParentWindow)
            {
                return 0;
            }

            return AirPlayGetParentWindow(id);
        }

        /// <summary>
        /// If no hook is set, the library is told that one device is allowed.
        /// </summary>
        private static int GetMaxDevNum()
        {
            if (null == AirPlayGetMaxDevNum)
            {
                return 1;
            }

            return AirPlayGetMaxDevNum();
        }

        private static int CheckWindowExist(ulong id)
        {
            if (null == AirPlayCheckWindowExist)
            {
                return 0;
            }

            return AirPlayCheckWindowExist(id);
        }
    }
}
