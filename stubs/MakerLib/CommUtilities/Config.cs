// Replaces the maker's Zenvitor.CommUtilities.Config: where the program keeps its user data and logs.
using System;
using System.IO;
using System.Reflection;

namespace Zenvitor.CommUtilities
{
    public static class Config
    {
        /// <summary>
        /// The running program's name (its entry assembly), used for its data folder and its
        /// single-instance mutex.
        /// </summary>
        internal static string ProductName
        {
            get
            {
                Assembly entry = Assembly.GetEntryAssembly();
                return entry != null ? entry.GetName().Name : AppDomain.CurrentDomain.FriendlyName;
            }
        }

        private static string userAppDataPath;

        /// <summary>
        /// &lt;application data&gt;\Zenvitor\&lt;program name&gt;\, created on first read; ends with a
        /// separator.
        /// </summary>
        public static string UserAppDataPath
        {
            get
            {
                if (userAppDataPath == null)
                {
                    string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Zenvitor", ProductName);
                    Directory.CreateDirectory(path);
                    userAppDataPath = path + Path.DirectorySeparatorChar;
                }
                return userAppDataPath;
            }
        }

        internal static string LogPath => Path.Combine(UserAppDataPath, "log");

        public static string CommUtilitiesLogFile => Path.Combine(LogPath, "Zenvitor.CommUtilities.log");
    }
}
