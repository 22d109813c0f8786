// Replaces the maker's screen recorder (Zenvitor.Utils.Record.Rec): frames of the asked screen area, with the watermark, piped to ffmpeg.
using log4net;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Zenvitor.WinAPI;

namespace Zenvitor.Utils.Record
{
    /// <summary>
    /// One recording at a time. Events come from the recording thread in this order: onStart,
    /// onRecording (about once a second), onStopping, onStopped, onProcessing (only with SetTemp),
    /// onCompleted; or onError, which ends the recording. Cancel ends with onStopped and no file.
    /// </summary>
    public static class Rec
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Rec));

        private const long MinFreeSpace = 50L * 1024 * 1024;

        private static readonly object sync = new object();
        private static Session current;
        private static string encoderPath;

        public static RecOptions Options { get; } = new RecOptions();

        public static event RecStartHandler onStart = delegate { };
        public static event RecRecordingHandler onRecording = delegate { };
        public static event RecErrorHandler onError = delegate { };
        public static event RecStoppingHandler onStopping = delegate { };
        public static event RecStoppedHandler onStopped = delegate { };
        public static event RecProcessingHandler onProcessing = delegate { };
        public static event RecCompletedHandler onCompleted = delegate { };

        /// <summary>
        /// Finds the encoder: ffmpeg beside the program, else on the PATH. Throws when there is none.
        /// </summary>
        public static void InitMirror(bool autoDump)
        {
            string local = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, User32.IsWindows ? "ffmpeg.exe" : "ffmpeg");
            string path = File.Exists(local) ? local : "ffmpeg";
            using (var p = Process.Start(new ProcessStartInfo(path, "-version") { UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true }))
            {
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
            }
            encoderPath = path;
        }

        /// <summary>
        /// Ends a recording that is still running, keeping its file.
        /// </summary>
        public static void ReleaseMirror()
        {
            Session s = current;
            if (s != null)
            {
                s.Stop(false);
                s.Join();
            }
        }

        public static enumErrorCode Start()
        {
            lock (sync)
            {
                if (current != null)
                {
                    throw new InvalidOperationException("A recording is already running.");
                }
                if (encoderPath == null)
                {
                    InitMirror(false);
                }

                RecOptions o = Options;
                if (o.RecordRect.Width <= 0 || o.RecordRect.Height <= 0 || string.IsNullOrEmpty(o.OutputFile))
                {
                    throw new ArgumentException("Record area or output file not set.");
                }
                string outputFile = LocalPath(o.OutputFile);
                string dir = Path.GetDirectoryName(outputFile);
                Directory.CreateDirectory(dir);
                if (FreeSpace(dir) < MinFreeSpace)
                {
                    return enumErrorCode.NotEnoughSpace;
                }

                var s = new Session(o, outputFile);
                s.Begin(encoderPath);
                current = s;
                log.InfoFormat("Recording {0} of {1} to {2}.", s.Id, s.Area, s.OutputFile);
                onStart(s.Id);
                s.Run();
                return enumErrorCode.NoError;
            }
        }

        /// <summary>
        /// Asks the running recording to stop; the events follow from the recording thread.
        /// </summary>
        public static void Stop()
        {
            current?.Stop(false);
        }

        /// <summary>
        /// Stops the running recording and deletes its file.
        /// </summary>
        public static void Cancel()
        {
            Session s = current;
            if (s != null)
            {
                s.Stop(true);
                s.Join();
            }
        }

        /// <summary>
        /// The full path in this system's form: the program writes Windows paths, and ffmpeg
        /// does not get Mono's mapping of them.
        /// </summary>
        private static string LocalPath(string path)
        {
            if (Path.DirectorySeparatorChar != '\\')
            {
                path = path.Replace('\\', Path.DirectorySeparatorChar);
            }
            return Path.GetFullPath(path);
        }

        private static long FreeSpace(string dir)
        {
            try
            {
                // The drive (mount point) holding dir is the one with the longest matching root.
                DriveInfo drive = DriveInfo.GetDrives()
                    .Where(d => d.IsReady && dir.StartsWith(d.RootDirectory.FullName, StringComparison.OrdinalIgnoreCase))
                    .OrderByDescending(d => d.RootDirectory.FullName.Length)
                    .FirstOrDefault();
                return drive != null ? drive.AvailableFreeSpace : long.MaxValue;
            }
            catch (Exception)
            {
                return long.MaxValue;
            }
        }

        private sealed class Session
        {
            private readonly int fps;
            private readonly enumRecStopType stopType;
            private readonly long stopFor;
            private readonly string watermarkText;
            private readonly Image watermarkImage;
            private readonly string writeFile;
            private readonly StringBuilder encoderLog = new StringBuilder();
            private readonly string arguments;
            private Process encoder;
            private Thread thread;
            private volatile bool stopRequested;
            private volatile bool cancelRequested;
            private long frames;

            public Session(RecOptions o, string outputFile)
            {
                Id = Guid.NewGuid().ToString("N");
                Area = o.RecordRect;
                OutputFile = outputFile;
                fps = o.VideoFramerate > 0 ? o.VideoFramerate : 25;
                stopType = o.StopType;
                stopFor = o.StopForDuration;
                watermarkText = o.WatermarkText;
                watermarkImage = o.WatermarkImage;
                string ext = Path.GetExtension(OutputFile);
                writeFile = o.SetTemp ? Path.Combine(Path.GetTempPath(), Id + ext) : OutputFile;
                arguments = Arguments(o, ext.TrimStart('.').ToLowerInvariant());
            }

            public string Id { get; }

            public Rectangle Area { get; }

            public string OutputFile { get; }

            private long RecordedMs => frames * 1000 / fps;

            private string Arguments(RecOptions o, string format)
            {
                var a = new StringBuilder();
                a.AppendFormat(CultureInfo.InvariantCulture, "-y -loglevel error -f rawvideo -pix_fmt bgra -video_size {0}x{1} -framerate {2} -i - ", Area.Width, Area.Height, fps);
                if (format != "gif")
                {
                    // yuv420p needs even sizes.
                    a.Append("-vf pad=ceil(iw/2)*2:ceil(ih/2)*2 -pix_fmt yuv420p ");
                    string codec = o.VideoCodec;
                    if (string.IsNullOrEmpty(codec) && (format == "mp4" || format == "mov" || format == "mkv" || format == "flv"))
                    {
                        codec = "libx264";
                    }
                    if (!string.IsNullOrEmpty(codec))
                    {
                        a.Append("-c:v ").Append(codec).Append(' ');
                    }
                    if (codec == "libx264")
                    {
                        a.Append(o.Priority == enumPriority.Quality ? "-preset medium -crf 20 " : o.Priority == enumPriority.Speed ? "-preset ultrafast -crf 28 " : "-preset veryfast -crf 23 ");
                    }
                    if (o.VideoBitrate > 0)
                    {
                        a.AppendFormat(CultureInfo.InvariantCulture, "-b:v {0}k ", o.VideoBitrate);
                    }
                }
                a.Append('"').Append(writeFile).Append('"');
                return a.ToString();
            }

            public void Begin(string encoderPath)
            {
                var info = new ProcessStartInfo(encoderPath, arguments)
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardInput = true,
                    RedirectStandardError = true,
                };
                encoder = Process.Start(info);
                encoder.ErrorDataReceived += (o, e) =>
                {
                    if (e.Data != null)
                    {
                        lock (encoderLog)
                        {
                            encoderLog.AppendLine(e.Data);
                        }
                    }
                };
                encoder.BeginErrorReadLine();
            }

            public void Run()
            {
                thread = new Thread(Proc) { IsBackground = true, Name = "Rec " + Id };
                thread.Start();
            }

            public void Stop(bool cancel)
            {
                cancelRequested |= cancel;
                stopRequested = true;
            }

            public void Join()
            {
                if (thread != null && thread != Thread.CurrentThread)
                {
                    thread.Join(30000);
                }
            }

            private bool LimitReached(Stopwatch clock)
            {
                return stopType == enumRecStopType.StopByDuration ? RecordedMs >= stopFor : clock.ElapsedMilliseconds >= stopFor;
            }

            private void Proc()
            {
                Stream input = encoder.StandardInput.BaseStream;
                var clock = Stopwatch.StartNew();
                long nextReport = 1000;
                try
                {
                    using (var frame = new Bitmap(Area.Width, Area.Height, PixelFormat.Format32bppArgb))
                    {
                        byte[] pixels = new byte[Area.Width * Area.Height * 4];
                        while (!stopRequested && !LimitReached(clock))
                        {
                            Capture(frame, pixels);
                            // The frame is repeated as often as the clock asks, so the video keeps
                            // real time even when capturing is slower than the frame rate.
                            long due = (long)(clock.Elapsed.TotalSeconds * fps) + 1;
                            do
                            {
                                input.Write(pixels, 0, pixels.Length);
                                frames++;
                            }
                            while (frames < due && !LimitReached(clock));

                            if (RecordedMs >= nextReport)
                            {
                                nextReport = RecordedMs + 1000;
                                onRecording(Id, RecordedMs, File.Exists(writeFile) ? new FileInfo(writeFile).Length : 0);
                            }
                            long wait = frames * 1000 / fps - clock.ElapsedMilliseconds;
                            if (wait > 0)
                            {
                                Thread.Sleep((int)wait);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Fail("Recording failed: " + ex.Message);
                    return;
                }
                Finish();
            }

            private void Capture(Bitmap frame, byte[] pixels)
            {
                using (Graphics g = Graphics.FromImage(frame))
                {
                    g.Clear(Color.Black);
                    ScreenCopy.Copy(g, Area, Point.Empty);
                    DrawWatermark(g);
                }
                BitmapData data = frame.LockBits(new Rectangle(Point.Empty, frame.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                try
                {
                    // 32-bit rows have no padding, and the bytes are in B, G, R, A order.
                    Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                }
                finally
                {
                    frame.UnlockBits(data);
                }
            }

            /// <summary>
            /// The image sits in the bottom-right corner (at most half the frame), the text in the
            /// bottom-left.
            /// </summary>
            private void DrawWatermark(Graphics g)
            {
                const int margin = 8;
                if (watermarkImage != null)
                {
                    float scale = Math.Min(1f, Math.Min(Area.Width / 2f / watermarkImage.Width, Area.Height / 2f / watermarkImage.Height));
                    float w = watermarkImage.Width * scale, h = watermarkImage.Height * scale;
                    g.DrawImage(watermarkImage, Area.Width - w - margin, Area.Height - h - margin, w, h);
                }
                if (!string.IsNullOrEmpty(watermarkText))
                {
                    using (var font = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold, GraphicsUnit.Pixel))
                    {
                        float y = Area.Height - font.Height - margin;
                        g.DrawString(watermarkText, font, Brushes.Black, margin + 1, y + 1);
                        g.DrawString(watermarkText, font, Brushes.White, margin, y);
                    }
                }
            }

            private void Finish()
            {
                if (cancelRequested)
                {
                    try
                    {
                        encoder.Kill();
                    }
                    catch (Exception)
                    {
                    }
                    encoder.WaitForExit();
                    End();
                    TryDelete(writeFile);
                    log.InfoFormat("Recording {0} cancelled.", Id);
                    onStopped(Id, stopType, "");
                    return;
                }

                onStopping(Id, stopType, OutputFile, RecordedMs);
                try
                {
                    encoder.StandardInput.Close();
                }
                catch (IOException)
                {
                }
                encoder.WaitForExit();
                int exitCode = encoder.ExitCode;
                End();
                if (exitCode != 0)
                {
                    Fail("Encoder failed with exit code " + exitCode + ".");
                    return;
                }
                log.InfoFormat("Recording {0} stopped, {1} ms.", Id, RecordedMs);
                onStopped(Id, stopType, OutputFile);

                if (writeFile != OutputFile)
                {
                    onProcessing(Id, 0, writeFile, "", OutputFile);
                    try
                    {
                        File.Copy(writeFile, OutputFile, true);
                        File.Delete(writeFile);
                    }
                    catch (Exception ex)
                    {
                        Fail("Failed to move the recording: " + ex.Message);
                        return;
                    }
                    onProcessing(Id, 100, writeFile, "", OutputFile);
                }
                onCompleted(Id, new MediaInfo { FileName = OutputFile });
            }

            private void Fail(string message)
            {
                try
                {
                    if (!encoder.HasExited)
                    {
                        encoder.Kill();
                        encoder.WaitForExit();
                    }
                }
                catch (Exception)
                {
                }
                End();
                log.ErrorFormat("Recording {0}: {1}", Id, message);
                onError(Id, FreeSpace(Path.GetDirectoryName(writeFile)) < MinFreeSpace ? enumErrorCode.NotEnoughSpace : enumErrorCode.EncodeFailed, message);
            }

            /// <summary>
            /// Frees the recorder for the next recording and keeps the encoder's messages in its log.
            /// </summary>
            private void End()
            {
                lock (sync)
                {
                    if (current == this)
                    {
                        current = null;
                    }
                }
                try
                {
                    encoder.WaitForExit();
                    lock (encoderLog)
                    {
                        if (encoderLog.Length > 0)
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(Config.LogFileWXCapture));
                            File.AppendAllText(Config.LogFileWXCapture, string.Format("{0:s} {1}{2}{3}", DateTime.Now, Id, Environment.NewLine, encoderLog));
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Warn("Failed to write the encoder log, " + ex.Message);
                }
            }

            private static void TryDelete(string file)
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
