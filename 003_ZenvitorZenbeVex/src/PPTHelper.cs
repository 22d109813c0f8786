/*
 * Drives a native presentation player through PPTLib and reports its state through
 * PPTPlayStateChanged as (state, page index, page count, error code). The static constructor
 * starts Init on a background task without waiting for it; Init registers a log path and a status
 * callback. Native play-start, exit and page-switch notifications arrive through that callback.
 * MonitorProc polls every 500 ms to report whether a presentation app is available and whether it
 * is WPS. The isWPS flag it writes decides whether StartPlay also raises WPSStartPlayingResult.
 * The laser light methods place LaserLightForm over the slide show area.
 */
using Zenvitor.ZenbeVex.PPT;
using log4net;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    internal static class PPTHelper
    {
        public delegate void WPSStartPlayingResultHandler(bool played);

        public delegate void PPTPlayStateChangedHandler(int state, int curPageIndex, int pageCount, int errorCode);

        public static event PPTPlayStateChangedHandler PPTPlayStateChanged;

        public static event WPSStartPlayingResultHandler WPSStartPlayingResult;

        static readonly ILog log = LogManager.GetLogger(typeof(PPTHelper));

        static volatile bool isMonitoring = false;

        static volatile Task monitorTask;

        static readonly object monitorLock = new object();

        static bool isWPS = false;

        /// <summary>
        /// Kept in a static field so the struct, and the callback delegate stored in it, stay
        /// reachable after Init returns.
        /// </summary>
        static PPTControlStruct pptCtrl = new PPTControlStruct();

        static PPTHelper()
        {
            Task.Factory.StartNew(Init);
        }

        public static void StartMonitoring()
        {
            lock (monitorLock)
            {
                // The lock and the flag together stop a second StartMonitoring call from starting
                // another loop.
                if (isMonitoring)
                {
                    return;
                }

                isMonitoring = true;

                Task task = new Task(MonitorProc);
                // MonitorProc compares its own task id against this stored task to tell whether it
                // is still the current loop.
                monitorTask = task;
                task.Start();
            }
        }

        public static void StopMonitoring()
        {
            lock (monitorLock)
            {
                // Only clears the flag. The loop notices on its next pass, within about 500 ms.
                isMonitoring = false;
            }
        }

        public static void StartPlay()
        {
            try
            {
                if (PlayPPT())
                {
                    if (isWPS) WPSStartPlayingResult?.Invoke(true);
                }
                else
                {
                    // On failure, STOPED is raised after any ERROR that PlayPPT itself raised, and
                    // WPS listeners receive false.
                    PPTPlayStateChanged?.Invoke((int)PPTState.PPT_STOPED, 0, 0, 0);
                    if (isWPS) WPSStartPlayingResult?.Invoke(false);
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error in paly ppt: " + ex.Message);

                // Any exception while playing is reported with the uninstalled-software error
                // code.
                PPTPlayStateChanged?.Invoke((int)PPTState.PPT_ERROR, 0, 0, (int)PPT_ERROR_CODE.PPT_SOFTWARE_UNINSTALL);
            }
        }

        public static void StopPlay()
        {
            try
            {
                // Here a return of 0 means success, whereas PlayPPT treats 0 from StartPlayPPT as
                // failure.
                if (PPTLib.StopPlayPPT() == 0)
                {
                    PPTPlayStateChanged?.Invoke((int)PPTState.PPT_STOPED, 0, 0, 0);
                }
                else
                {
                    log.Error("Failed to stop ppt play.");
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error in stop ppt play: {0}.", ex.Message);
            }
        }

        public static void PreviousSlide()
        {
            try
            {
                // Page commands ignore all failures, for example when nothing is playing.
                PPTLib.PageUpPlayPPT();
            }
            catch
            {

            }
        }

        public static void NextSlide()
        {
            try
            {
                PPTLib.PageDownPlayPPT();
            }
            catch
            {

            }
        }

        public static void ShowLight(bool show)
        {
            if (show)
            {
                Rectangle rect = Rectangle.Empty;
                // Uses the slide show rectangle when a show is playing and GetPlayPPTPosition
                // returns more than 0. Otherwise, or when the rectangle is empty, it falls back to
                // ScreenHelper.DefaultBounds. Position values are truncated to int.
                if (IsPlaying())
                {
                    PPTPositionStruct pos = new PPTPositionStruct();

                    if (PPTLib.GetPlayPPTPosition(ref pos) > 0)
                    {
                        rect = new Rectangle((int)pos.Left, (int)pos.Top, (int)pos.Width, (int)pos.Height);
                    }
                }

                if (rect.IsEmpty == true)
                {
                    rect = ScreenHelper.DefaultBounds;
                }

                // The form changes are passed to the main form's thread via SafeInvokeCallback.
                AppMainForm.Instance.SafeInvokeCallback(() =>
                {
                    LaserLightForm.Instance.Bounds = rect;
                    LaserLightForm.Instance.Show();
                });
            }
            else
            {
                AppMainForm.Instance.SafeInvokeCallback(() =>
                {
                    LaserLightForm.Instance.Hide();
                });
            }
        }

        public static void MoveLight(int x, int y)
        {
            LaserLightForm.Instance.CursorPos = new Point(x, y);
        }

        public static bool GetLightPos(out int x, out int y, out int w, out int h)
        {
            // Outputs are zeroed first, so callers get 0s whenever false is returned.
            x = y = w = h = 0;

            if (IsPlaying() == false)
            {
                return false;
            }

            x = LaserLightForm.Instance.CursorPos.X;
            y = LaserLightForm.Instance.CursorPos.Y;
            w = LaserLightForm.Instance.Width;
            h = LaserLightForm.Instance.Height;

            return true;
        }

        static void Init()
        {
            // The unmanaged UTF-16 copy of the log path is freed as soon as InitPlayPPT returns.
            // After that, the pointer left in pptCtrl.LogName is no longer valid.
            IntPtr ptr = Marshal.StringToHGlobalUni(Path.Combine(AppSettings.UserAppDataPath, "log\\Zenvitor.PPT.log"));

            try
            {
                pptCtrl.LogName = ptr;

                pptCtrl.CallBackReportPPTStatus = OnCallBackReportPPTStatus;

                PPTLib.InitPlayPPT(ref pptCtrl);
            }
            catch(Exception ex)
            {
                log.ErrorFormat("Error in initial PPT, {0}.", ex.Message);
            }    
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }

        static void MonitorProc()
        {
            int errCount = 0;
            // The task id check ends an old loop even if isMonitoring has been set again. After
            // Stop then Start, monitorTask points to the new task, so the old loop exits.
            while (isMonitoring && Task.CurrentId == monitorTask.Id)
            {
                bool hasPPTApp = false;

                try
                {
                    // An exception leaves hasPPTApp false, which counts as a failed poll. If
                    // GetWPSStatus is not reached, isWPS keeps its last value.
                    hasPPTApp = PPTLib.CanPlayPPTStatus() != 0;
                    isWPS = PPTLib.GetWPSStatus() != 0;
                }
                catch(Exception ex)
                {
                    // Only the first exception of a failing streak is logged.
                    if (errCount == 0)
                    {
                        log.InfoFormat("PPT monitor exception: {0}.", ex.Message);
                    }
                }

                if (hasPPTApp == false)
                {
                    // errCount counts consecutive polls without an app. ERROR is raised only when
                    // the count becomes 1, not on every poll.
                    if (++errCount == 1)
                    {
                        PPTPlayStateChanged?.Invoke((int)PPTState.PPT_ERROR, 0, 0, 0);
                    }
                }
                else if (errCount > 0)
                {
                    // When the app comes back after failures, the current playing or stopped state
                    // is reported once. A healthy first poll raises nothing.
                    errCount = 0;

                    PPTPlayStateChanged?.Invoke(IsPlaying() ? (int)PPTState.PPT_PLAYING : (int)PPTState.PPT_STOPED, 0, 0, 0);
                }

                // 1200 polls at 500 ms each is about 10 minutes. Resetting the count to 0 makes
                // the next failing poll raise ERROR and log again, so an ongoing outage is
                // re-reported roughly every 10 minutes.
                if (errCount >= 20 * 60)
                {
                    errCount = 0;
                }

                Thread.Sleep(500);
            }
        }

        static bool PlayPPT()
        {
            if (PPTLib.CanPlayPPTStatus() == 0)
            {
                log.Debug("No ppt found, will not play.");

                PPTPlayStateChanged?.Invoke((int)PPTState.PPT_ERROR, 0, 0, 0);

                return false;
            }

            // A show that is already running counts as success. It re-reports the current page
            // without restarting.
            if (IsPlaying())
            {
                log.Debug("ppt playing, will not start play.");

                PPTPlayStateChanged?.Invoke((int)PPTState.PPT_PLAYING, PPTLib.GetPlayPPTPageIndex(), PPTLib.GetPlayPPTPageCount(), 0);
                return true;
            }

            if (PPTLib.StartPlayPPT() == 0)
            {
                log.ErrorFormat("Failed to start ppt play, is wps: {0}.", isWPS);

                return false;
            }

            return true;
        }

        static bool IsPlaying()
        {
            try
            {
                // Any failure here reads as not playing.
                return PPTLib.IsPPTPlaying() != 0;
            }
            catch
            {

            }

            return false;
        }

        static void OnCallBackReportPPTStatus(PPTSTATUS staus)
        {
            if (staus == PPTSTATUS.PLAYSTART)
            {
                PPTPlayStateChanged?.Invoke((int)PPTState.PPT_PLAYING, PPTLib.GetPlayPPTPageIndex(), PPTLib.GetPlayPPTPageCount(), 0);
            }
            else if (staus == PPTSTATUS.PLAYEXIT)
            {
                PPTPlayStateChanged?.Invoke((int)PPTState.PPT_STOPED, 0, 0, 0);
            }
            else if (staus == PPTSTATUS.PAGESWITCH)
            {
                int count = PPTLib.GetPlayPPTPageCount();
                int index = PPTLib.GetPlayPPTPageIndex();
                // A reported index of 0 is sent as the last page: with 12 pages, index 0 is
                // reported as 12.
                PPTPlayStateChanged?.Invoke((int)PPTState.PPT_PLAYING, index == 0 ? count : index, count, 0);
            }
        }
    }
}
