/*
 * Finds and kills the Android daemon process started from this application's own folder.
 * GetADBProcess takes the first process with the daemon's name whose executable lies under
 * Application.StartupPath, so copies run from elsewhere are left alone. KillAdbProcess logs
 * failures and does not rethrow them.
 */
using log4net;
using System;
using System.Diagnostics;
using System.Management;
using System.Windows.Forms;



namespace Zenvitor.ZenbeVex
{
    public static class ADBHelper
    {
        private static ILog log = LogManager.GetLogger(typeof(ADBHelper));
        public static void KillAdbProcess()
        {
            // Stays -1 in the error log when the failure happens before a matching process is
            // found.
            int procId = -1;
            try
            {
                Process p = GetADBProcess();

                if (p != null)
                {
                    procId = p.Id;
                    p.Kill();
                }
            }
            catch (Exception e)
            {
                log.ErrorFormat("Error in kill adb process, {0}, {1}.", procId, e.Message);
            }
        }

        private static Process GetADBProcess()
        {
            Process[] procs = Process.GetProcessesByName("ZenvitorAndroidDaemon");
            if (procs == null || procs.Length == 0)
                return null;

            Process p = null;
            foreach (Process item in procs)
            {
                try
                {
                    // Reading MainModule of another process can throw, for example when access is
                    // denied; such processes are logged at debug level and skipped.
                    if (item.MainModule.FileName.StartsWith(Application.StartupPath))
                    {
                        p = item;
                        break;
                    }
                }
                catch (Exception e)
                {
                    log.DebugFormat("Skip process {0}, {1}.", item.Id, e.Message);
                }
            }

            return p;
        }
    }
}
