/*
 * Downloads one URL to one file path with an XWebClient and turns its callbacks into this class's
 * events. Url and SavedPath are fixed in the constructor. StartDownload checks them and starts the
 * asynchronous transfer. Progress callbacks become ProgressChanged. The completion callback clears
 * Downloading and raises either DownloadCompleted or DownloadFailed. On failure it records
 * LastErrorMsg and deletes the partial file.
 */
using System;
using System.Net;
using System.ComponentModel;
using System.IO;
using Zenvitor.CommUtilities;
namespace Zenvitor.ZenbeVex
{
    public class DownloadHelper
    {
        public class ProgressEventArgs : EventArgs
        {
            public long Cur { get; set; }
            public long Total { get; set; }

            public ProgressEventArgs(long cur, long total)
            {
                this.Cur = cur;
                this.Total = total;
            }
        }
        public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

        /// <summary>
        /// Each event starts with an empty delegate, so raising it needs no null check even when
        /// nobody has subscribed.
        /// </summary>
        public event ProgressEventHandler ProgressChanged = delegate { };
        public event EventHandler DownloadCompleted = delegate { };
        public event EventHandler DownloadFailed = delegate { };

        private XWebClient webClient = new XWebClient();
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(DownloadHelper));

        public string LastErrorMsg { get; set; }
        public string Url { get; private set; }
        public string SavedPath { get; private set; }
        public bool Downloading { get; private set; }

        public DownloadHelper(string url, string savedPath)
        {
            this.LastErrorMsg = "";

            this.Url = url;
            this.SavedPath = savedPath;

            this.webClient.DownloadProgressChanged += webClient_DownloadProgressChanged;
            this.webClient.DownloadFileCompleted += webClient_DownloadFileCompleted;
        }

        public void StartDownload()
        {
            if (string.IsNullOrEmpty(this.Url))
            {
                log.Error("Can't start download, url is empty.");
                return;
            }

            if (string.IsNullOrEmpty(this.SavedPath))
            {
                log.Error("Can't start download, saved path is empty.");
                return;
            }


            // When either value is missing, the method only logs and raises no event, so
            // subscribers get no failure signal. Downloading is set only after the transfer has
            // been started.
            this.webClient.DownloadFileAsync(new Uri(this.Url), this.SavedPath);
            this.Downloading = true;

            this.log.InfoFormat("Downloading started, {0}, {1}.", this.SavedPath, this.Url);
        }

        public void CancelDownload()
        {
            if (this.Downloading)
            {
                // Only acts while a transfer is marked as running. Downloading is cleared later by
                // the completion handler, not here.
                this.webClient.CancelAsync();
                this.log.Info("Canceled downloading.");
            }
        }

        void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            this.Downloading = false;
            if (e.Error == null)
            {
                this.DownloadCompleted(this, EventArgs.Empty);
            }
            else
            {
                // The message is stored before DownloadFailed is raised, so handlers can read it.
                // The file is deleted only after the handlers return, so they still see it on
                // disk.
                this.LastErrorMsg = e.Error.Message;

                this.DownloadFailed(this, EventArgs.Empty);
                this.DeleteSavedFile();
            }

        }

        void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Passes through raw byte counts. Total can be -1 when the server gives no length, so
            // a handler working out a percentage should check for that first.
            this.ProgressChanged(this, new ProgressEventArgs(e.BytesReceived, e.TotalBytesToReceive));
        }

        private void DeleteSavedFile()
        {
            try
            {
                File.Delete(this.SavedPath);
                this.log.Error("File deleted: " + this.SavedPath);
            }
            catch (Exception err)
            {
                log.ErrorFormat("Error in deleting downloaded file, {0}, {1}.", this.SavedPath, err.Message);
            }
        }
    }
}
