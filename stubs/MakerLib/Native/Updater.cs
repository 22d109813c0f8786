// Stand-in for the maker's updater: there is no update server here, so nothing is checked.
using log4net;

namespace Zenvitor.CommUtilities
{
    public static class Updater
    {
        public static bool ModalWindow { get; set; }

        public static bool TopMost { get; set; }
    }
}

namespace Zenvitor.CommUtilities.Native
{
    public static class Updater
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Updater));

        /// <summary>
        /// Returns false: no update was looked for.
        /// </summary>
        public static bool Check()
        {
            log.Info("No update server: nothing checked.");
            return false;
        }

        public static bool CheckSilent()
        {
            return Check();
        }
    }
}
