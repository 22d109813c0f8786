// Replaces the maker's frame-source interface of its screen recorder (Zenvitor.Utils.ScreenRecorder).
using System;
using System.Drawing;

namespace Zenvitor.Utils.ScreenRecorder
{
    public delegate void onNewFrameEventHandler(object sender, ref Bitmap frame);

    public delegate void onNewRawFrameEventHandler(object sender, IntPtr data, Size srcSize, Size outputImageSize, long len);

    /// <summary>
    /// A source that hands frames to the recorder, as bitmaps or as raw frame data.
    /// </summary>
    public interface IScreenshotStream
    {
        event onNewFrameEventHandler onNewFrame;

        event onNewRawFrameEventHandler onNewRawFrame;

        void Start();

        void Stop();
    }
}
