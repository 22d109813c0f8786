/*
 * Bridges the native DLNA receiver to the app. InitDlnaService fills a WXDlnaStruct with a log
 * path, the AirPlay service name and one managed delegate per native callback, then hands it to
 * WXDLNAInit. The other public methods each forward one call to DlnaLib and log it. Native
 * callbacks land in the private handlers, and only the parent-window and play-status handlers do
 * any work, forwarding to public hooks that other code assigns. The play-status handler also
 * stores the session uid in DlnaUid, which is static state other code can read.
 */
using System;
using System.IO;
using System.Text;
using log4net;

namespace Zenvitor.ZenbeVex
{
    public class DlnaServiceMgr
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(DlnaServiceMgr));
        /// <summary>
        /// Combined under the user app-data folder, so the native library writes its log to
        /// log\Zenvitor.Dlna.log there; the string reaches native code through m_pszLog.
        /// </summary>
        private static string logFilePath = Path.Combine(AppSettings.UserAppDataPath, @"log\Zenvitor.Dlna.log");
        /// <summary>
        /// Hooks for other code to assign; while either is null, the matching private handler falls
        /// back (parent window returns 0, play status only records the uid).
        /// </summary>
        public static OnGetParentWindow DlnaGetParentWindowHandle = null;
        public static OnPlayStatus DlnaOnPlayStatusHandle = null;
        /// <summary>
        /// Each callback delegate is created once and held in a static field, so it stays reachable
        /// as long as the native library may call through the function pointer it was given; a
        /// delegate created inline in InitDlnaService could be garbage-collected after that method
        /// returns.
        /// </summary>
        private static OnGetParentWindow DlnaGetParentWindow = new OnGetParentWindow(OnGetParentWindowHandle);
        private static OnPlayStatus DlnaOnPlayStatus = new OnPlayStatus(OnPlayStatusHandle);
        private static OnPlay DlnaOnPlay = new OnPlay(OnPlayHandle);
        private static OnStop DlnaOnStop = new OnStop(OnStopHandle);
        private static OnPause DlnaOnPause = new OnPause(OnPauseHandle);
        private static OnSeek DlnaOnSeek = new OnSeek(OnSeekHandle);
        private static OnSetVolume DlnaOnSetVolume = new OnSetVolume(OnSetVolumeHandle);
        private static OnGetVolume DlnaOnGetVolume = new OnGetVolume(OnGetVolumeHandle);
        private static OnGetCurrentPos DlnaOnGetCurrentPos = new OnGetCurrentPos(OnGetCurrentPosHandle);
        private static OnGetTotalTime DlnaOnGetTotalTime = new OnGetTotalTime(OnGetTotalTimeHandle);
        /// <summary>
        /// Uid from the latest play-status callback, set before the hook runs so it is updated even
        /// if the hook throws.
        /// </summary>
        public static ulong DlnaUid;

        /// <summary>
        /// init Dlna service 
        /// </summary>
        public static void InitDlnaService()
        {
            try
            {
                // Every callback field below is filled from the static delegates above rather than
                // from new instances.
                WXDlnaStruct callbackfunc = new WXDlnaStruct();

                callbackfunc.m_pszLog = logFilePath;
                callbackfunc.m_deviceName = AirPlayHelper.AirPlaySvrName;
                callbackfunc.m_iLogLevel = 0;
                callbackfunc.m_processType = WXDlnaStruct.ProcessType.PT_UNDER_LAYER;
                callbackfunc.m_onGetParentWindow = DlnaGetParentWindow;
                callbackfunc.m_onPlayStatus = DlnaOnPlayStatus;
                callbackfunc.m_onPlay = DlnaOnPlay;
                callbackfunc.m_onStop = DlnaOnStop;
                callbackfunc.m_onPause = DlnaOnPause;
                callbackfunc.m_onSeek = DlnaOnSeek;
                callbackfunc.m_onSetVolume = DlnaOnSetVolume;
                callbackfunc.m_onGetVolume = DlnaOnGetVolume;
                callbackfunc.m_onGetCurrentPos = DlnaOnGetCurrentPos;
                callbackfunc.m_onGetTotalTime = DlnaOnGetTotalTime;

                // The log line below is written only if the native call returns without throwing.
                DlnaLib.WXDLNAInit(ref callbackfunc);
                log.Info("InitDlnaService Complated");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// start Dlna service
        /// </summary>
        public static void StartDlnaService()
        {
            // The native result is only logged, not checked, so a failed start does not stop the
            // caller.
            int n = DlnaLib.WXDLNAStart();
            log.InfoFormat("StartDlnaService Complated Result={0}", n);
        }

        /// <summary>
        /// uninit Dlna service
        /// </summary>
        public static void UnInitDlnaService()
        {
            DlnaLib.WXDLNAUninit();
            log.Info("UnInitDlnaService Complated");
        }

        /// <summary>
        /// stop Dlna service
        /// </summary>
        public static void StopDlnaService()
        {
            // Unlike StartDlnaService, the int returned by WXDLNAStop is discarded without
            // logging.
            DlnaLib.WXDLNAStop();
            log.Info("StopDlnaService Complated");
        }

        /// <summary>
        /// disconnect Dlna service
        /// </summary>
        /// <param name="uid"></param>
        public static void DisconnectDlna(ulong uid)
        {
            DlnaLib.WXDLNADisconnect(uid);
            log.Info("DisconnectDlna Complated");
        }

        /// <summary>
        /// update Dlna status
        /// </summary>
        /// <param name="state"></param>
        public static void UpdateDlnaStatus(int state)
        {
            // The state value is passed through unchanged; its meanings are defined by the native
            // library.
            DlnaLib.WXUpdateState(state);
            log.InfoFormat("UpdateDlnaStatus State={0} Complated", state);
        }

        #region >>> event handler <<<

        /// <summary>
        /// get parent window handle
        /// </summary>
        /// <param name="uid">dlna uid</param>
        /// <returns></returns>
        private static int OnGetParentWindowHandle(ulong uid)
        {
            // Returns 0 to the native caller when no hook is assigned.
            if (DlnaGetParentWindowHandle == null)
            {
                return 0;
            }

            return DlnaGetParentWindowHandle(uid);
        }

        /// <summary>
        /// DLNA handle - play status
        /// </summary>
        /// <param name="isplay"></param>
        /// <param name="uid"></param>
        private static void OnPlayStatusHandle(int isplay, ulong uid)
        {
            // Exceptions thrown by the hook are caught and logged with only their message, so they
            // do not propagate back into the native caller that invoked the callback.
            try
            {
                DlnaUid = uid;
                if (DlnaOnPlayStatusHandle != null)
                {
                    DlnaOnPlayStatusHandle(isplay, uid);
                }
            }
            catch (Exception ex)
            {
                log.InfoFormat("OnPlayStatusHandle isPlay={0} Exception ex={1}", isplay, ex.Message);
            }
        }

        /// <summary>
        /// DLNA handle - play
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="parcUrlm"></param>
        /// <param name="position"></param>
        private static void OnPlayHandle(ulong uid, StringBuilder parcUrlm, float position)
        {

        }

        /// <summary>
        /// DLNA handle - stop
        /// </summary>
        /// <param name="uid"></param>
        private static void OnStopHandle(ulong uid)
        {

        }

        /// <summary>
        /// DLNA handle - pause
        /// </summary>
        /// <param name="uid"></param>
        private static void OnPauseHandle(ulong uid)
        {

        }

        /// <summary>
        /// DLNA handle - seek
        /// </summary>
        /// <param name="uid"></param>
        private static void OnSeekHandle(ulong uid)
        {

        }

        /// <summary>
        /// DLNA handle - set volume
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="volume"></param>
        private static void OnSetVolumeHandle(ulong uid, int volume)
        {

        }

        /// <summary>
        /// DLNA handle - get volume
        /// </summary>
        /// <param name="uid"></param>
        private static void OnGetVolumeHandle(ulong uid)
        {

        }

        /// <summary>
        /// DLNA handle - get current pos
        /// </summary>
        /// <param name="uid"></param>
        private static void OnGetCurrentPosHandle(ulong uid)
        {

        }

        /// <summary>
        /// DLNA handle - get total time
        /// </summary>
        /// <param name="uid"></param>
        private static void OnGetTotalTimeHandle(ulong uid)
        {

        }

        #endregion
    }
}
