// Replaces the maker's Zenvitor.Utils.Record.Config: the recorder's log file paths.
using System.IO;

namespace Zenvitor.Utils.Record
{
    public static class Config
    {
        public static string LogFile => Path.Combine(CommUtilities.Config.LogPath, "Zenvitor.Utils.Record.log");

        /// <summary>
        /// The encoder's own output (ffmpeg's messages) for each recording is appended here.
        /// </summary>
        public static string LogFileWXCapture => Path.Combine(CommUtilities.Config.LogPath, "Zenvitor.WXCapture.log");
    }
}
