/*
 * Prepares the recording library and holds the recording choices that depend on it. It initializes
 * the mirror recorder at most once per successful call and records whether playback and capture
 * audio devices exist. The audio-input setting is then resolved against those devices. It also
 * keeps a filtered list of video formats and fills a default audio input into settings when none
 * is set.
 */
using Zenvitor.ZenbeVex.Mirror;
using Zenvitor.Utils.Record;
using log4net;
using System;
using System.Linq;
using System.Threading.Tasks;


namespace Zenvitor.ZenbeVex
{
    static class RecordEnv
    {
        static ILog log = LogManager.GetLogger(typeof(RecordEnv));

        static bool initialized = false;

        public static void InitRecorderAsyc()
        {
            Task.Factory.StartNew(() =>
            {
                InterInitRecorder();
            });
        }

        public static void InterInitRecorder()
        {
            // The flag is set only after a successful init, so a failed call is retried the next
            // time this is called.
            if (initialized)
            {
                return;
            }

            try
            {
                Rec.InitMirror(AppSettings.AutoDump != 0);
                InitAudioDeviceStatus();
                initialized = true;
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Failed to init Rec, {0}.", ex.Message);
            }

            // Runs even when initialization failed or was already done, so an empty audio-input
            // setting is always filled in.
            InitRecConfig();
        }
        public static void UninitRecorder()
        {
            try
            {
                Rec.ReleaseMirror();
                // Clearing the flag lets a later InterInitRecorder call initialize the mirror
                // again.
                initialized = false;
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Failed to release Rec, {0}.", ex.Message);
            }
        }

        public static bool HasPlaybackDevice { get; private set; }
        public static bool HasRecordingDevice { get; private set; }

        public static string[] VideoFileFormats
        {
            get
            {
                // Built on first use and then cached, so the list never changes for the rest of
                // the process even if RecVideo.OutputFormats changes.
                if (videoFileFormats == null)
                {
                    videoFileFormats = RecVideo.OutputFormats.Where(format => format != "AVI" && format != "MPEG" && format != "VOB").ToArray();
                }
                return videoFileFormats;
            }
        }
        static string[] videoFileFormats;

        public static enumAudioInput UsingAudioInput
        {
            get
            {
                // Each setting falls back to NoInput when a device it needs is missing. For
                // example, InAndOut with only a playback device gives NoInput. An unrecognized
                // setting also gives NoInput.
                if (AppSettings.RecAudioInput == enumAudioInput.InAndOut.ToString())
                {
                    if (!HasPlaybackDevice || !HasRecordingDevice)
                    {
                        return enumAudioInput.NoInput;
                    }
                    else
                    {
                        return enumAudioInput.InAndOut;
                    }
                }
                else if (AppSettings.RecAudioInput == enumAudioInput.InByMixer.ToString())
                {
                    if (!HasPlaybackDevice)
                    {
                        return enumAudioInput.NoInput;
                    }
                    else
                    {
                        return enumAudioInput.InByMixer;
                    }
                }
                else if (AppSettings.RecAudioInput == enumAudioInput.InByMic.ToString())
                {
                    if (!HasRecordingDevice)
                    {
                        return enumAudioInput.NoInput;
                    }
                    else
                    {
                        return enumAudioInput.InByMic;
                    }
                }

                return enumAudioInput.NoInput;
            }
        }

        static void InitAudioDeviceStatus()
        {
            // Both flags are reset first, so a rescan reflects only the devices present now. The
            // loop stops early once both kinds have been found, and null entries are skipped.
            HasRecordingDevice = HasPlaybackDevice = false;
            foreach (var d in AudioDevices)
            {
                if (d != null)
                {
                    if (d.Type == enumAudioDeviceType.RenderDevice)
                    {
                        HasPlaybackDevice = true;
                    }
                    else if (d.Type == enumAudioDeviceType.CaptureDevice)
                    {
                        HasRecordingDevice = true;
                    }
                }
                if (HasPlaybackDevice && HasRecordingDevice)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Returns an empty array instead of null, so callers can loop without a null check. The
        /// same holds for AudioDevices.
        /// </summary>
        public static string[] AudioInputs
            => RecAudio.AudioInputs == null ? new string[0] : RecAudio.AudioInputs;

        public static AudioDevice[] AudioDevices
            => RecAudio.AudioDevices == null ? new AudioDevice[0] : RecAudio.AudioDevices;


        public static string[] VideoQualities
        {
            get { return videoQualities; }
        }
        static string[] videoQualities = new[] { "High", "Standard", "Low" };


        static void InitRecConfig()
        {
            // Only an empty setting is replaced. Any other value, even one that matches no device,
            // is kept.
            if (AppSettings.RecAudioInput == "")
            {
                AppSettings.RecAudioInput = RecAudio.DefaultOptions.Input.ToString();
            }
        }
    }
}
