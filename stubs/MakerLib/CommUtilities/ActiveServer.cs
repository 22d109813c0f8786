// Stand-in for the maker's Zenvitor.CommUtilities.ActiveServer (its activity-report program): there is none here, so nothing runs.
using log4net;
using System.Threading.Tasks;

namespace Zenvitor.CommUtilities
{
    public static class ActiveServer
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ActiveServer));

        public static Task RunActiveExeAsync()
        {
            log.Info("No activity-report program here: nothing run.");
            return Task.FromResult(false);
        }
    }
}
