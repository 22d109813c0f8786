// Replaces the maker's Zenvitor.CommUtilities.Utils: opening a file or address, and the key decryption (which decrypts nothing here).
using log4net;
using System;
using System.Diagnostics;

namespace Zenvitor.CommUtilities
{
    public static class Utils
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Utils));

        /// <summary>
        /// Opens a file, folder or web address with its default handler.
        /// </summary>
        public static bool OpenFile(string path)
        {
            try
            {
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
                return true;
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Failed to open {0}, {1}.", path, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The maker's key decryption is not here: the text is returned as it is.
        /// </summary>
        public static string DecryptSupportApiString(string text, string key)
        {
            return text;
        }
    }
}
