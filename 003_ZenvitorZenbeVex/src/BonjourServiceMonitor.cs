/*
 * Polls every second, through ServiceHelper.ServiceIsRunning, whether the Windows service named
 * "Bonjour Service" is running, and keeps the latest answer in BonjourServiceRunning. Observers
 * hear of a change only when the polled value flips, and the event passes a null sender. Start
 * attaches the timer handler and Stop detaches it. Each tick disables the timer and sets a flag
 * for the duration of the check, so checks never overlap.
 */
using log4net;
using System;
using System.Timers;

namespace Zenvitor.ZenbeVex
{
    public static class BonjourServiceMonitor
    {
        public const string BonjourServiceName = "Bonjour Service";

        static ILog log = LogManager.GetLogger(typeof(BonjourServiceMonitor));

        /// <summary>
        /// Initialised with an empty handler so the setter can invoke it even when no observer has
        /// been added.
        /// </summary>
        static event EventHandler BonjourServiceRunningChanged = (a, e)=> { };

        static Timer timer = new Timer(1000);

        static bool checking = false;

        static bool bjonjourServiceRunning = false;
        public static bool BonjourServiceRunning
        {
            get
            {
                return bjonjourServiceRunning;
            }
            private set
            {
                // The event fires only on a real change; a repeated poll with the same result
                // stays silent.
                if (bjonjourServiceRunning != value)
                {
                    bjonjourServiceRunning = value;
                    // notify
                    BonjourServiceRunningChanged(null, EventArgs.Empty);
                }
            }
        }

        public static void AddBonjourServiceRunningObersver(EventHandler handler)
        {
            if (handler != null)
            {
                // Removing first means that registering the same handler twice still leaves it
                // subscribed only once.
                BonjourServiceRunningChanged -= handler;
                BonjourServiceRunningChanged += handler;
            }
        }

        public static void RemoveBonjourServiceRunningObersver(EventHandler handler)
        {
            BonjourServiceRunningChanged -= handler;
        }

        public static void Start()
        {
            timer.Start();
            timer.Elapsed += OnTimerElapsed;
        }

        public static void Stop()
        {
            timer.Elapsed -= OnTimerElapsed;
            timer.Stop();
        }

        private static void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (checking)
            {
                return;
            }
            checking = true;
            // The timer stays off until the check finishes, and the checking flag drops any tick
            // that was already queued.
            timer.Enabled = false;
            try
            {
                BonjourServiceRunning = ServiceHelper.ServiceIsRunning(BonjourServiceName);
            }
            finally
            {
                checking = false;
                timer.Enabled = true;
            }
        }
    }
}
