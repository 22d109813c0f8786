/*
 * Turns starting with Windows on or off for the current user by writing or deleting a value named
 * ZenbeVex under the HKCU Run key, and reports whether that value exists. Each public call catches
 * any exception, logs it and returns false, so callers get a bool instead of an error.
 */
using Microsoft.Win32;
using System;
using log4net;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public class AutoRunHelper
    {
        private static ILog log = LogManager.GetLogger(typeof(AutoRunHelper));

        /// <summary>
        /// Returns true only when the chosen registry change succeeded.
        /// </summary>
        public static bool SetAutoRun(bool runWhenWinStart)
        { 
            if (!runWhenWinStart)
            {
                return DisableAutoRun();
            }

            return EnableAutoRun();
        }

        /// <summary>
        /// Only checks that a value named ZenbeVex exists under the current user's Run key, not
        /// that it points to this executable.
        /// </summary>
        public static bool IsAutoRun()
        {
            try
            {
                const string name = "ZenbeVex";
                const string keyName = @"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
                var value = Microsoft.Win32.Registry.GetValue(keyName, name, null);
                return value != null;
            }
            catch (Exception e)
            {
                log.Error("Failed to get auto run value, " + e.Message);
            }

            return false;
        }


        private static bool EnableAutoRun()
        {
            try
            {
                const string name = "ZenbeVex";
                // The stored command is the current executable path plus /autoStart, so moving the
                // executable leaves an outdated entry until this runs again.
                string value = Application.ExecutablePath + " /autoStart";
                // If the Run key is missing, OpenSubKey returns null, the next call throws, and
                // the method returns false.
                using (RegistryKey runKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
                {
                    runKey.SetValue(name, value);
                }

                return true;
            }
            catch (Exception e)
            {
                log.Error("Failed to enable auto run, " + e.Message);
            }

            return false;
        }

        private static bool DisableAutoRun()
        {
            try
            {
                const string name = "ZenbeVex";
                using (RegistryKey runKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
                {
                    // DeleteValue throws when the value is absent, so disabling an entry that was
                    // never set logs an error and returns false.
                    runKey.DeleteValue(name);
                }
                return true;
            }
            catch (Exception e)
            {
                log.Error("Failed to disable auto run, " + e.Message);
            }

            return false;
        }
    }
}
