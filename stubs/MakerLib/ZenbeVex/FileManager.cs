// Replaces the maker's FileManager: opening a web address, a file's MD5.
using System;
using System.IO;
using System.Security.Cryptography;

namespace Zenvitor.ZenbeVex
{
    public static class FileManager
    {
        public static bool OpenUrl(string url)
        {
            return Zenvitor.CommUtilities.Utils.OpenFile(url);
        }

        /// <summary>
        /// The file's MD5 as hex digits, upper-case when upper is set.
        /// </summary>
        public static string GetFileMD5(string path, bool upper)
        {
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(path))
            {
                string hex = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "");
                return upper ? hex : hex.ToLowerInvariant();
            }
        }
    }
}
