/*
 * Buffers screen frames from producer threads and hands them to subscribers on one background
 * worker thread. Raw frame pointers enter through AddFrameData and bitmaps through AddBitmapData
 * or AddBitmap; each kind has its own queue guarded by its own lock. Start reads RawFrame once to
 * pick the worker loop, which polls its queue every 50 ms and raises onNewRawFrame or onNewFrame.
 * A shared stopwatch limits accepted bitmaps to one per 40 ms, and each accepted raw frame resets
 * it.
 */
using Zenvitor.Utils.Record;
using Zenvitor.Utils.ScreenRecorder;
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Only the pointer is stored, not the pixel data it points to.
    /// </summary>
    public class FrameData
    {
        public IntPtr FramePtr;
        public Size FrameSize;
        /// <summary>
        /// Copied from OutputImageSize when the frame is queued, so later changes to that property
        /// do not affect frames already waiting.
        /// </summary>
        public Size ImageSize;
    }

    public class Record : IScreenshotStream, IDisposable
    {
        private Thread procThd = null;
        public event onNewFrameEventHandler onNewFrame = delegate { };

        /// <summary>
        /// The empty default handler lets the worker raise the event with no subscribers without a
        /// null check.
        /// </summary>
        public event onNewRawFrameEventHandler onNewRawFrame = delegate(object sender, IntPtr data, Size srcSize, Size outputImageSize, long len) { };

        bool rawFrame = true;
        public bool RawFrame
        {
            get { return rawFrame; }
            set { rawFrame = value; }
        } 
        Size outputImageSize = Size.Empty;
        public Size OutputImageSize
        {
            get { return outputImageSize; }
            set { outputImageSize = value; }
        }

        Queue<Bitmap> bmpQueue = new Queue<Bitmap>();
        object mutexObj = new object();

        Queue<FrameData> frameQueue = new Queue<FrameData>();
        object mutexObj2 = new object();

        Stopwatch stopwatch = new Stopwatch();
        /// <summary>
        /// Minimum gap between bitmaps accepted by AddBitmapData.
        /// </summary>
        readonly TimeSpan newFrameTimeSpan = new TimeSpan(0, 0, 0, 0, 40);

        Bitmap processingBmp = null;

        ILog log = LogManager.GetLogger(typeof(Record));

        public bool Running
        {
            get;
            private set;
        }

        public void Start()
        {
            if (Running) return;

            // Drops bitmaps and queued raw frames left from an earlier run.
            ClearBitmaps();
            lock (mutexObj2)
            {
                frameQueue.Clear();
            }

            Running = true;

            stopwatch.Start();

            // RawFrame is read only here, so changing it while running has no effect until the
            // next Start.
            procThd = RawFrame ? new Thread(Proc2) : new Thread(Proc);
            procThd.Start();
        }

        public void Stop()
        {
            // The worker is not joined; its loop sees the cleared flag on its next pass, after at
            // most one 50 ms sleep or one handler call.
            Running = false;

            stopwatch.Stop();
        }

        public void Dispose()
        {
            try
            {
                if (procThd != null)
                {
                    procThd.Abort();
                    procThd = null;
                }

                ClearBitmaps();
            }
            catch { }
        }

        public int AddFrameData(IntPtr dataPtr, Size frameSize)
        {
            // Returns 1 when the frame is queued and 0 when it is rejected: a zero pointer, a
            // non-positive width or height, or not running.
            if (dataPtr != IntPtr.Zero && frameSize.Width > 0 && frameSize.Height > 0 && Running)
            {
                var obj = new FrameData
                {
                    FramePtr = dataPtr,
                    FrameSize = frameSize,
                    ImageSize = outputImageSize,
                };

                lock (mutexObj2)
                {
                    frameQueue.Enqueue(obj);

                    // Reset also stops the stopwatch, so the next bitmap passes the throttle check
                    // in AddBitmapData at once.
                    stopwatch.Reset();
                }
                return 1;
            }
            return 0;
        }

        public void AddBitmapData(IntPtr bmpDataPtr, int length)
        {
            if (!Running) return;
            // it means stream is not ready.
            if (stopwatch.IsRunning && stopwatch.Elapsed < newFrameTimeSpan) return;
            
            var tmp = ImageHelper.BitmapFromDataPtr(bmpDataPtr, length);
            if(tmp != null)
            {
                AddBitmap(tmp);
                
                // A null conversion result leaves the stopwatch untouched, so the next bitmap is
                // tried without waiting.
                stopwatch.Restart();
            }
        }

        public void AddBitmap(Bitmap bmp)
        {
            if (bmp == null || !Running)
                return;

            lock (mutexObj)
            {
                bmpQueue.Enqueue(bmp);
            }
        }

        FrameData GetFrame()
        {
            lock (mutexObj2)
            {
                return frameQueue.Count > 0 ? frameQueue.Dequeue() : null;
            }
        }

        Bitmap GetBitmap()
        {
            lock (mutexObj)
            {
                return bmpQueue.Count > 0 ? bmpQueue.Dequeue() : null;
            }
        }

        void ClearBitmaps()
        {
            lock (mutexObj)
            {
                while (bmpQueue.Count > 0)
                {
                    var tmp = bmpQueue.Dequeue();
                    if (tmp != null)
                        tmp.Dispose();
                }
            }
        }

        void Proc()
        {
            // If Start runs again after Stop and creates a new thread, this older loop exits
            // because procThd no longer refers to it.
            while (Running && procThd == Thread.CurrentThread)
            {
                processingBmp = this.GetBitmap();
                if (processingBmp == null)
                {
                    Thread.Sleep(50);
                    continue;
                }

                try
                {
                    // The bitmap is passed by ref so the handler can replace it; the loop never
                    // disposes it afterwards, so the handler owns it.
                    onNewFrame(this, ref processingBmp);
                }
                catch (Exception e)
                {
                    log.ErrorFormat("Error in onNewFrame: {0}", e.Message);
                }

                processingBmp = null;
            }
        }

        void Proc2()
        {
            while (Running && procThd == Thread.CurrentThread)
            {
                var t = GetFrame();
                if (t == null)
                {
                    Thread.Sleep(50);
                    continue;
                }

                try
                {
                    // Length is always passed as -1.
                    onNewRawFrame(this, t.FramePtr, t.FrameSize, t.ImageSize, -1);
                }
                catch (Exception e)
                {
                    
                    log.Error(e.ToString());
                    // A handler exception stops the recorder, but this loop keeps polling until
                    // Running is cleared.
                    Recorder.StopRecording();
                }

            }
        }
    }
}
