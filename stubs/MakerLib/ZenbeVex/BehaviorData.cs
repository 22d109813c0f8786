// Stand-in for the maker's usage analytics: it keeps the counts and events it is given and sends nothing.
using log4net;
using System.Collections.Generic;

namespace Zenvitor.ZenbeVex
{
    public static class BehaviorData
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(BehaviorData));

        private static readonly object sync = new object();
        private static readonly Dictionary<string, int> counts = new Dictionary<string, int>();
        private static readonly List<KeyValuePair<string, Dictionary<string, string>>> events = new List<KeyValuePair<string, Dictionary<string, string>>>();

        public static void AddCount(string name, int count = 1)
        {
            lock (sync)
            {
                int n;
                counts.TryGetValue(name, out n);
                counts[name] = n + count;
            }
        }

        public static void AddEvent(string name, Dictionary<string, string> values)
        {
            lock (sync)
            {
                events.Add(new KeyValuePair<string, Dictionary<string, string>>(name, values));
            }
        }

        /// <summary>
        /// Returns false: there is no analytics server, so nothing was sent.
        /// </summary>
        public static bool SubmitNonRealTimeData()
        {
            lock (sync)
            {
                log.InfoFormat("No analytics server: nothing sent ({0} counts, {1} events kept).", counts.Count, events.Count);
            }
            return false;
        }
    }
}
