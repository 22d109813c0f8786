// Replaces the maker's recorder types (Zenvitor.Utils.Record): options, enums, audio and video lists, event signatures.
using System;
using System.Drawing;

namespace Zenvitor.Utils.Record
{
    public enum enumRecType
    {
        /// <summary>
        /// Records Options.RecordRect of the screen.
        /// </summary>
        AppWindow,
    }

    /// <summary>
    /// The order is the one of the settings list: none, system sound, microphone, both.
    /// </summary>
    public enum enumAudioInput
    {
        NoInput,
        InByMixer,
        InByMic,
        InAndOut,
    }

    public enum enumAudioDeviceType
    {
        RenderDevice,
        CaptureDevice,
    }

    public enum enumAudioQuality
    {
        QualityHigh,
    }

    public enum enumPriority
    {
        Quality,
        Speed,
        Balance,
    }

    public enum enumErrorCode
    {
        NoError,
        NotEnoughSpace,
        EncodeFailed,
    }

    public enum enumRecStopType
    {
        /// <summary>
        /// Stops when the video is StopForDuration ms long.
        /// </summary>
        StopByDuration,

        /// <summary>
        /// Stops when StopForDuration ms have passed since the start.
        /// </summary>
        StopByTime,
    }

    public class RecOptions
    {
        public enumRecType RecordType { get; set; }
        public enumAudioInput AudioInput { get; set; }
        public enumAudioQuality AudioQuality { get; set; }

        /// <summary>
        /// The screen area to record, in screen coordinates.
        /// </summary>
        public Rectangle RecordRect { get; set; }

        /// <summary>
        /// The output file; its extension picks the format.
        /// </summary>
        public string OutputFile { get; set; }

        /// <summary>
        /// An ffmpeg encoder name; empty picks the format's usual one.
        /// </summary>
        public string VideoCodec { get; set; } = "";

        public int VideoFramerate { get; set; } = 25;
        public enumPriority Priority { get; set; } = enumPriority.Balance;

        /// <summary>
        /// kbit/s; 0 lets the priority decide.
        /// </summary>
        public int VideoBitrate { get; set; }

        /// <summary>
        /// No hardware encoder is used here; the flag changes nothing.
        /// </summary>
        public bool UseHardwareCoding { get; set; }

        /// <summary>
        /// Writes to a temporary file first and moves it to OutputFile at the end.
        /// </summary>
        public bool SetTemp { get; set; }

        public string WatermarkText { get; set; } = "";
        public Image WatermarkImage { get; set; }
        public enumRecStopType StopType { get; set; } = enumRecStopType.StopByTime;
        public long StopForDuration { get; set; } = long.MaxValue;
    }

    public class MediaInfo
    {
        public string FileName { get; internal set; }
    }

    public class AudioDevice
    {
        public string Name { get; internal set; }
        public enumAudioDeviceType Type { get; internal set; }
    }

    public static class RecAudio
    {
        public class AudioOptions
        {
            public enumAudioInput Input { get; internal set; }
        }

        public static string[] AudioInputs => Enum.GetNames(typeof(enumAudioInput));

        /// <summary>
        /// This recorder takes no sound, so it offers no device and callers fall back to NoInput.
        /// </summary>
        public static AudioDevice[] AudioDevices => new AudioDevice[0];

        public static AudioOptions DefaultOptions { get; } = new AudioOptions { Input = enumAudioInput.NoInput };
    }

    public static class RecVideo
    {
        public static string[] OutputFormats { get; } = { "MP4", "AVI", "FLV", "MKV", "MOV", "MPEG", "VOB", "WMV", "GIF" };
    }

    public delegate void RecStartHandler(string sessionID);
    public delegate void RecRecordingHandler(string sessionID, long millisecond, long dataSize);
    public delegate void RecErrorHandler(string sessionID, enumErrorCode erroCode, string message);
    public delegate void RecStoppingHandler(string sessionID, enumRecStopType stopType, string outputFile, long millisecond);
    public delegate void RecStoppedHandler(string sessionID, enumRecStopType stopType, string outputFile);
    public delegate void RecProcessingHandler(string sessionID, int percent, string videoFile, string audioFile, string outputFile);
    public delegate void RecCompletedHandler(string sessionID, MediaInfo mi);
}
