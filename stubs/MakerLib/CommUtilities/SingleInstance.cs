// Replaces the maker's Zenvitor.CommUtilities.SingleInstance: one running copy of the program.
using System;
using System.IO;
using System.Threading;
using Zenvitor.WinAPI;

namespace Zenvitor.CommUtilities
{
    public static class SingleInstance
    {
        private static Mutex mutex;
        private static FileStream lockFile;

        private static string Name => "Zenvitor_" + Config.ProductName + "_SingleInstance";

        /// <summary>
        /// True when this copy now holds the program's named mutex; false when another copy (or
        /// an earlier call) holds it.
        /// </summary>
        public static bool CreateMutex()
        {
            bool createdNew;
            var m = new Mutex(true, Name, out createdNew);
            if (!createdNew)
            {
                m.Dispose();
                return false;
            }

            // Mono keeps named mutexes inside one process, so elsewhere a locked file stands for
            // it between processes.
            if (!User32.IsWindows)
            {
                try
                {
                    lockFile = new FileStream(Path.Combine(Path.GetTempPath(), Name + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                    lockFile.Lock(0, 1);
                }
                catch (IOException)
                {
                    lockFile?.Dispose();
                    lockFile = null;
                    m.ReleaseMutex();
                    m.Dispose();
                    return false;
                }
            }

            mutex = m;
            return true;
        }

        public static void ReleaseMutex()
        {
            if (lockFile != null)
            {
                lockFile.Dispose();
                lockFile = null;
            }
            if (mutex != null)
            {
                try
                {
                    mutex.ReleaseMutex();
                }
                catch (ApplicationException)
                {
                    // Released from another thread than the one that took it: closing frees it.
                }
                mutex.Dispose();
                mutex = null;
            }
        }
    }
}
