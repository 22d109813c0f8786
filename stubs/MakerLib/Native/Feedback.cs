// Stand-in for the maker's feedback service: there is no feedback server here, so nothing is sent.
using log4net;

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

        /// <summary>
        /// A log file to attach; with nothing sent, none is attached.
        /// </summary>
        public static void AddLogFile(string path, bool compress)
        {
        }

        /// <summary>
        /// Returns false: nothing was sent.
        /// </summary>
        public static bool SubmitFeedback()
        {
            log.Info("No feedback server: nothing sent.");
            return false;
        }
    }
}
