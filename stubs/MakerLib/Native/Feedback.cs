// Stand-in for the maker's feedback service: there is no feedback server here, so nothing is sent.
using log4net;
using System.Collections.Generic;

namespace Zenvitor.CommUtilities
{
    public static class Feedback
    {
        public static bool ModalWindow { get; set; }

        public static bool TopMost { get; set; }

        public static bool ShowInTaskbar { get; set; }
    }
}

namespace Zenvitor.CommUtilities.Native
{
    public static class Feedback
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Feedback));

        private static readonly List<string> logFiles = new List<string>();

        /// <summary>
        /// Notes a log file to attach; the flag is not used here.
        /// </summary>
        public static void AddLogFile(string path, bool compress)
        {
            lock (logFiles)
            {
                if (!logFiles.Contains(path))
                {
                    logFiles.Add(path);
                }
            }
        }

        /// <summary>
        /// Returns false: nothing was sent.
        /// </summary>
        public static bool SubmitFeedback()
        {
            lock (logFiles)
            {
                log.InfoFormat("No feedback server: nothing sent ({0} log files noted).", logFiles.Count);
            }
            return false;
        }
    }
}
