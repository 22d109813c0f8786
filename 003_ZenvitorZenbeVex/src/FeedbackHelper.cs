/*
 * Collects the app's own logs, its helper services' logs and any crash dumps into the feedback
 * package, then opens the feedback form as a modal, topmost window that shows in the taskbar.
 * ShowFeedback is the only entry point and keeps no state of its own. The file paths come from
 * AppSettings, AirPlayHelper and the record and utility config classes, so it relies on those
 * being set up first.
 */
using log4net;
using System;

namespace Zenvitor.ZenbeVex
{
    public static class FeedbackHelper
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(FeedbackHelper));

        /// <summary>
        /// Adds every file first and submits last, so the form gets the full list. If adding fails,
        /// the error is logged and the form still opens with whatever was added before the failure.
        /// </summary>
        public static void ShowFeedback()
        {
            try
            {
                // The trailing separator keeps this a folder path. Mirror.log and its two rotated
                // copies are added one by one.
                string logFolderPath = System.IO.Path.Combine(AppSettings.UserAppDataPath, "log\\");
                Zenvitor.CommUtilities.Native.Feedback.AddLogFile(System.IO.Path.Combine(logFolderPath, "Mirror.log"), false);
                Zenvitor.CommUtilities.Native.Feedback.AddLogFile(System.IO.Path.Combine(logFolderPath, "Mirror.log.1"), false);
                Zenvitor.CommUtilities.Native.Feedback.AddLogFile(System.IO.Path.Combine(logFolderPath, "Mirror.log.2"), false);
                Zenvitor.CommUtilities.Native.Feedback.AddLogFile(System.IO.Path.Combine(logFolderPath, "MirrorWiFi.log"), false);
                Zenvitor.CommUtilities.Native.Feedback.AddLogFile(System.IO.Path.Combine(logFolderPath, "Zenvitor.Auslib.Svr.log"), false);
                Zenvitor.CommUtilities.Native.Feedback.AddLogFile(System.IO.Path.Combine(logFolderPath, "Zenvitor.AgoraSDK.Svr.log"), false);
                Zenvitor.CommUtilities.Native.Feedback.AddLogFile(System.IO.Path.Combine(logFolderPath, "Zenvitor.Agora.Svr.log"), false);
                Zenvitor.CommUtilities.Native.Feedback.AddLogFile(System.IO.Path.Combine(logFolderPath, "Zenvitor.CommUtilities.Native.log"), false);

                // These paths come from other components' settings rather than the log folder, so
                // they can point outside it.
                Zenvitor.CommUtilities.Native.Feedback.AddLogFile(AirPlayHelper.MirrorSvrLogFilePath, true);
                Zenvitor.CommUtilities.Native.Feedback.AddLogFile(AirPlayHelper.iOSSvrLogFilePath, true);
                Zenvitor.CommUtilities.Native.Feedback.AddLogFile(AirPlayHelper.AndroidSvrLogFilePath, true);
                Zenvitor.CommUtilities.Native.Feedback.AddLogFile(Zenvitor.Utils.Record.Config.LogFile, false);
                Zenvitor.CommUtilities.Native.Feedback.AddLogFile(Zenvitor.Utils.Record.Config.LogFileWXCapture, true);
                Zenvitor.CommUtilities.Native.Feedback.AddLogFile(Zenvitor.CommUtilities.Config.CommUtilitiesLogFile, false);
                Zenvitor.CommUtilities.Native.Feedback.AddLogFile(System.IO.Path.Combine(AppSettings.UserAppDataPath, "event.log"), false);

                // Every dump file in the log folder is attached. If the folder doesn't exist,
                // GetFiles throws and the catch skips only the dumps, because the named files were
                // added before this step.
                var dir = new System.IO.DirectoryInfo(logFolderPath);
                foreach (System.IO.FileInfo f in dir.GetFiles("*.dmp"))
                {
                    Zenvitor.CommUtilities.Native.Feedback.AddLogFile(f.FullName, false);
                }
            }
            catch (Exception ee)
            {
                log.ErrorFormat("Error in feedback adding log, {0}.", ee.Message);
            }

            Zenvitor.CommUtilities.Feedback.ModalWindow = true;
            Zenvitor.CommUtilities.Feedback.TopMost = true;
            Zenvitor.CommUtilities.Feedback.ShowInTaskbar = true;
            Zenvitor.CommUtilities.Native.Feedback.SubmitFeedback();
        }
    }
}
