/*
 * Controls one recording at a time through the static Rec library. The Start methods set Recording
 * to true before Rec.Start, so a second call returns false, and they roll the state back if
 * starting fails. Library callbacks, wired in the static constructor, update Stopping, Recording,
 * LastStartTime and the session ID afterwards. When a recording is stopping, its output file is
 * stored per library session ID so GetFileOfSession can look it up later. Options are filled from
 * settings, then the trial limits are applied on top.
 */
using Zenvitor.ZenbeVex.AirPlay;
using Zenvitor.ZenbeVex.AusLib;
using Zenvitor.ZenbeVex.Chromecast;
using Zenvitor.ZenbeVex.Mirror;
using Zenvitor.ZenbeVex.Properties;
using Zenvitor.Utils.Record;
using log4net;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;

namespace Zenvitor.ZenbeVex
{
    public static class Recorder
    {
        static ILog log = LogManager.GetLogger(typeof(Recorder));

        /// <summary>
        /// Maps the library's session IDs to output file paths. Entries are added in OnRecStopping,
        /// and nothing in this class removes them.
        /// </summary>
        static ConcurrentDictionary<string, string> sessionIDFile = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check.
        /// </summary>
        public static event EventHandler RecordingChanged = (a, d) => { };

        static bool recording = false;
        public static bool Recording
        {
            get
            {
                return recording;
            }
            private set
            {
                // The event fires only when the value actually changes, so repeated resets to
                // false raise nothing.
                if (recording != value)
                {
                    recording = value;
                    RecordingChanged(null, EventArgs.Empty);
                }
            }
        }
        public static DateTime? LastStartTime { get; private set; }

        public static bool Stopping
        {
            get; private set;
        }

        /// <summary>
        /// ulong.MaxValue marks that no mirror recording is active. It is set on start failure,
        /// error and stop.
        /// </summary>
        public static ulong RecordingSessionID { get; private set; }

        static Recorder()
        {
            // A static constructor runs before the class is first used, so these handlers are
            // attached before any Rec.Start call made through this class.
            Rec.onStart += OnRecStart;
            Rec.onError += OnRecError;
            Rec.onStopping += OnRecStopping;
            Rec.onStopped += OnRecStopped;
            Rec.onCompleted += OnRecCompleted;
        }

        public static bool StartRecording(ulong mirrorSessionID, bool airPlay)
        {
            if (Recording)
            {
                return false;
            }

            // Set before the attempt so a new call made while starting returns false, and it is
            // reset below if starting fails.
            Recording = true;
            Stopping = false;

            bool success = false;
            try
            {
                RecordingSessionID = mirrorSessionID;
                SetRecOptions(airPlay, mirrorSessionID);
                // Must follow SetRecOptions because it may overwrite the stop type, the duration
                // and the watermark.
                SetTrialVersionLimit();
                success = Rec.Start() == enumErrorCode.NoError;
            }
            catch (Exception ex)
            {
                log.Error("Error in starting record: " + ex.Message);
                success = false;
            }
            if (!success)
            {
                RecordingSessionID = ulong.MaxValue;
                Recording = false;
            }

            return success;
        }

        /// <summary>
        /// Records a width × height area with the same option rules as SetRecOptions. On success it
        /// leaves RecordingSessionID unchanged.
        /// </summary>
        public static bool StartRecording(int width, int height)
        {
            if (Recording)
            {
                return false;
            }

            Recording = true;
            Stopping = false;

            bool success = false;
            try
            {
                Rec.Options.RecordType = enumRecType.AppWindow;

                Rec.Options.AudioInput = RecordEnv.UsingAudioInput;
                Rec.Options.AudioQuality = enumAudioQuality.QualityHigh;
                Rec.Options.RecordRect = new Rectangle(0, 0, width, height);

                Rec.Options.OutputFile = GetOutputFilePath();
                Rec.Options.VideoCodec = "";
                // GIF output uses 3 frames per second and leaves Priority at whatever it was
                // before. Other formats map "High" to Quality, "Low" to Speed and anything else,
                // such as "Standard", to Balance.
                if (AppSettings.OutputVideoFileFormat.ToLower() == "gif")
                {
                    Rec.Options.VideoFramerate = 3;
                }
                else
                {
                    if (AppSettings.RecVideoQuality == "High")
                    {
                        Rec.Options.Priority = enumPriority.Quality;
                    }
                    else if (AppSettings.RecVideoQuality == "Low")
                    {
                        Rec.Options.Priority = enumPriority.Speed;
                    }
                    else
                    {
                        Rec.Options.Priority = enumPriority.Balance;
                    }
                    Rec.Options.VideoFramerate = AppSettings.RecHighFPS;
                }
                Rec.Options.VideoBitrate = 0;
                Rec.Options.UseHardwareCoding = AppSettings.RecHardCode;
                Rec.Options.SetTemp = AppSettings.RecSetTemp != 0;
                SetTrialVersionLimit();
                success = Rec.Start() == enumErrorCode.NoError;
            }
            catch (Exception ex)
            {
                log.Error("Error in starting record: " + ex.Message);
                success = false;
            }
            if (!success)
            {
                RecordingSessionID = ulong.MaxValue;
                Recording = false;
            }

            return success;
        }

        public static void StopRecording()
        {
            try
            {
                if (Recording)
                {
                    // Only asks the library to stop. Recording and Stopping are updated later by
                    // the OnRecStopping and OnRecStopped callbacks.
                    Rec.Stop();
                }
            }
            catch (Exception ex)
            {
                log.Error("Error in stopping record: " + ex.Message);
            }
        }

        public static void CancelRecording()
        {
            if (Recording)
            {
                // Unlike StopRecording, this has no try/catch, so an exception from Cancel reaches
                // the caller.
                Rec.Cancel();
            }
        }

        public static string GetFileOfSession(string sessionID)
        {
            string f;
            // Returns "" for a null or empty ID and for a session that has not reached the
            // stopping stage.
            if (!string.IsNullOrEmpty(sessionID) && sessionIDFile.TryGetValue(sessionID, out f))
            {
                return f;
            }
            return "";
        }

        static string GetOutputFilePath()
        {
            // If the drive of the saved directory is missing, the setting itself is reset to the
            // default directory, so later recordings use it too.
            if (!FileDirectoryHelper.DriveOfPathExist(AppSettings.OutputDir))
            {
                log.WarnFormat("Output dir drive not exists, setting to default, {0}.", AppSettings.OutputDir);
                AppSettings.OutputDir = FileDirectoryHelper.DefaultOutputDirectory;
            }

            DateTime now = DateTime.Now;
            // Each part is zero-padded, for example month 3 becomes "03", which gives
            // yyyyMMdd_HHmmss plus the lower-cased format as extension. Two recordings started in
            // the same second get the same name.
            string name = string.Format("{0:d4}{1:d2}{2:d2}_{3:d2}{4:d2}{5:d2}.{6}",
                now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, AppSettings.OutputVideoFileFormat.ToLower());

            return Path.Combine(AppSettings.OutputDir, name);
        }

        static void SetRecOptions(bool airPlay, ulong mirrorSessionID)
        {
            Rec.Options.RecordType = enumRecType.AppWindow;

            Rec.Options.AudioInput = RecordEnv.UsingAudioInput;
            Rec.Options.AudioQuality = enumAudioQuality.QualityHigh;

            // The size comes from the AirPlay or Chromecast library for that session, and the Aus
            // screen size replaces it when Aus mirroring is active.
            int w = airPlay ? AirPlayLib.GetRecordWidthEx(mirrorSessionID) : ChromecastLib.GetRecordWidthEx(mirrorSessionID);
            int h = airPlay ? AirPlayLib.GetRecordHeightEx(mirrorSessionID) : ChromecastLib.GetRecordHeightEx(mirrorSessionID);
            // [Unux] 录屏的时候，获取UnuxAus的宽高
            if (AusServiceMgr.IsAusStartMirror)
            {
                w = AusServiceMgr.AusWinStatus.iScreenW;
                h = AusServiceMgr.AusWinStatus.iScreenH;
            }
            Rec.Options.RecordRect = new Rectangle(0, 0, w, h);

            Rec.Options.OutputFile = GetOutputFilePath();
            Rec.Options.VideoCodec = "";
            if (AppSettings.OutputVideoFileFormat.ToLower() == "gif")
            {
                Rec.Options.VideoFramerate = 3;
            }
            else
            {
                if (AppSettings.RecVideoQuality == "High")
                {
                    Rec.Options.Priority = enumPriority.Quality;
                }
                else if (AppSettings.RecVideoQuality == "Low")
                {
                    Rec.Options.Priority = enumPriority.Speed;
                }
                else
                {
                    Rec.Options.Priority = enumPriority.Balance;
                }
                Rec.Options.VideoFramerate = AppSettings.RecHighFPS;
            }
            Rec.Options.VideoBitrate = 0;
            Rec.Options.UseHardwareCoding = AppSettings.RecHardCode;
            Rec.Options.SetTemp = AppSettings.RecSetTemp != 0;
        }

        static void SetTrialVersionLimit()
        {
            // When authorized, the watermark is removed and the stop time is set to long.MaxValue,
            // so recording stops only on request.
            if (RegisterMgr.CheckOperAuthoried(AuthoriedOper.RecordLimit))
            {
                Rec.Options.WatermarkText = "";
                Rec.Options.WatermarkImage = null;

                Rec.Options.StopType = enumRecStopType.StopByTime;
                Rec.Options.StopForDuration = long.MaxValue;
            }
            else
            {
                Rec.Options.WatermarkImage = Resources.wartermark;
                // The trial cap is 181 × 1000 = 181000. An existing duration stop that is already
                // shorter, such as 60000, is kept, while any other stop type or a longer duration
                // is replaced by 181000.
                if (Rec.Options.StopType != enumRecStopType.StopByDuration || Rec.Options.StopForDuration > (181 * 1000))
                {
                    Rec.Options.StopType = enumRecStopType.StopByDuration;
                    Rec.Options.StopForDuration = 181 * 1000;
                }
            }
        }

        static void OnRecStart(string sessionID)
        {
            log.InfoFormat("Rec start: {0}.", sessionID);

            LastStartTime = DateTime.Now;
        }

        static void OnRecError(string sessionID, enumErrorCode erroCode, string message)
        {
            log.ErrorFormat("Rec error: {0}, {1}.", erroCode.ToString(), message);

            // An error clears all three state values, so a new recording can be started right
            // away.
            RecordingSessionID = ulong.MaxValue;
            Recording = false;
            Stopping = false;
        }

        static void OnRecStopped(string sessionID, enumRecStopType stopType, string outputFile)
        {
            log.InfoFormat("Rec stopped: {0}, {1}, {2}.", sessionID, stopType.ToString(), outputFile);

            RecordingSessionID = ulong.MaxValue;

            // Stopping is cleared before Recording, so RecordingChanged handlers already see
            // Stopping as false.
            Stopping = false;
            Recording = false;
        }

        static void OnRecStopping(string sessionID, enumRecStopType stopType, string outputFile, long millisecond)
        {
            log.InfoFormat("Rec stopping: {0}, {1}, {2}.", sessionID, stopType.ToString(), outputFile);

            Stopping = true;
            // TryAdd keeps the first file if the same session ID stops again.
            sessionIDFile.TryAdd(sessionID, outputFile);
        }

        static void OnRecCompleted(string sessionID, MediaInfo mi)
        {
        }
    }
}
