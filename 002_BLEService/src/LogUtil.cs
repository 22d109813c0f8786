/*
 * Appends timestamped lines to a log file, either the one named by InitLog or a path passed per
 * call. Any exception while writing is caught and dropped, so failures never reach callers.
 */
using System;
using System.IO;

namespace BLEService
{
    class LogUtil
    {
        static string m_logName = "BLEService";

        public static void InitLog(string logName)
        {
            m_logName = logName;
        }
        public static void WriteLog(string msg)
        {
            WriteLog(m_logName, msg);
        }
        public static void WriteLog(string documentName, string msg)
        {
            try
            {
                string path = documentName;
                bool exists = File.Exists(path);
                // The file is opened in append mode with UTF-16 encoding, and the line prefix
                // holds the time of day only, with no date.
                StreamWriter sw = new StreamWriter(path, true, System.Text.Encoding.Unicode);
                sw.WriteLine(DateTime.Now.ToString("HH:mm:ss") + "\t" + msg);
                sw.Close();
                sw.Dispose();
            }
            catch (Exception e)
            {
            }
        }
    }
}
