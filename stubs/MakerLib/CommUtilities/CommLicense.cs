// Stand-in for the maker's licence service behind RegisterMgr: no licence is registered here and every code is refused.
using log4net;

namespace Zenvitor.CommUtilities
{
    public static class CommLicense
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CommLicense));

        public static bool IsRegistered => false;

        /// <summary>
        /// Always false: there is no licence server to accept a code.
        /// </summary>
        public static bool Register(string user, string code)
        {
            log.Info("No licence server: licence refused.");
            return false;
        }
    }
}
