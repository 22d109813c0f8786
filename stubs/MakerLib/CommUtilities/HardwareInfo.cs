// Replaces the maker's Zenvitor.CommUtilities.HardwareInfo: a stable id of this machine.
using Microsoft.Win32;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Zenvitor.WinAPI;

namespace Zenvitor.CommUtilities
{
    public static class HardwareInfo
    {
        /// <summary>
        /// MD5 of the system's machine id (Windows MachineGuid, else /etc/machine-id) and the
        /// machine name, as 32 upper-case hex digits in groups of 8.
        /// </summary>
        public static string FingerPrint()
        {
            string source = MachineId() + "|" + Environment.MachineName;
            byte[] hash;
            using (var md5 = MD5.Create())
            {
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(source));
            }
            string hex = BitConverter.ToString(hash).Replace("-", "");
            return string.Join("-", hex.Substring(0, 8), hex.Substring(8, 8), hex.Substring(16, 8), hex.Substring(24, 8));
        }

        private static string MachineId()
        {
            try
            {
                if (User32.IsWindows)
                {
                    using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
                    {
                        return key?.GetValue("MachineGuid") as string ?? "";
                    }
                }
                foreach (string file in new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
                {
                    if (File.Exists(file))
                    {
                        return File.ReadAllText(file).Trim();
                    }
                }
            }
            catch (Exception)
            {
            }
            return "";
        }
    }
}
