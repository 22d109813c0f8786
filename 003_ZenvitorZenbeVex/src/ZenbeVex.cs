/*
 * Wraps a native H.264 decoder DLL through P/Invoke. Each decode copies the managed bytes into an
 * unmanaged buffer, calls the native decoder, and frees that buffer. Results come back either as
 * an Image built from a copy of the native bitmap bytes, or as a raw frame pointer with its width
 * and height. A per-session dictionary remembers the last good picture size, and its lock
 * serializes session-based decodes. InitializeAll is expected before decoding, and
 * InitializeSession before a session's decodes.
 */
using log4net;
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;
using System.ServiceProcess;
using log4net.Repository.Hierarchy;
using log4net.Appender;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using WebSocket4Net;
using Zenvitor;
using Newtonsoft.Json;


namespace Zenvitor.ZenbeVex
{
    public static class H264DecoderWrapper
    {
        static ILog log = LogManager.GetLogger(typeof(H264DecoderWrapper));

        [DllImport("H264Decoder.dll", EntryPoint = "Initialize", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Initialize();

        [DllImport("H264Decoder.dll", EntryPoint = "UnInitialize", CallingConvention = CallingConvention.Cdecl)]
        public static extern void UnInitialize();

        /// <summary>
        /// Produces a native buffer of iOutLen bytes that must be handed back through
        /// ReleaseBmpData.
        /// </summary>
        [DllImport("H264Decoder.dll", EntryPoint = "DecodeToBmpData", CallingConvention = CallingConvention.Cdecl)]
        private static extern int DecodeToBmpData(IntPtr pInData, int iInlen, out IntPtr pOutData, out int iOutLen);

        /// <summary>
        /// Produces a native frame pointer with its dimensions; the frame must be handed back
        /// through ReleaseFrameData.
        /// </summary>
        [DllImport("H264Decoder.dll", EntryPoint = "DecodeToFrameData", CallingConvention = CallingConvention.Cdecl)]
        private static extern int DecodeToFrameData(IntPtr pInData, int iInlen, out IntPtr pOutData, out int iWidth, out int iHeight);

        [DllImport("H264Decoder.dll", EntryPoint = "ReleaseBmpData", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ReleaseBmpData(IntPtr pData);

        [DllImport("H264Decoder.dll", EntryPoint = "ReleaseFrameData", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ReleaseFrameData(IntPtr pData);

        /// <summary>
        /// Picture size of each open decode session; guards the one native decoder as well.
        /// </summary>
        static readonly System.Collections.Generic.Dictionary<int, Size> sessions = new System.Collections.Generic.Dictionary<int, Size>();

        /// <summary>
        /// Initializes the native decoder once for every session. A failure is logged, so the
        /// callers' type still loads without the decoder.
        /// </summary>
        public static void InitializeAll()
        {
            try
            {
                // Logs the native return code as given; it is not checked.
                log.InfoFormat("H264 decoder initialized: {0}.", Initialize());
            }
            catch (Exception e)
            {
                log.Error(e.Message);
            }
        }

        public static void InitializeSession(int sessionID)
        {
            lock (sessions)
            {
                // Resets to Size.Empty, so re-initializing an ID forgets its remembered size.
                sessions[sessionID] = Size.Empty;
            }
        }

        public static void UnInitializeSession(int sessionID)
        {
            lock (sessions)
            {
                // Removing an ID that was never added has no effect.
                sessions.Remove(sessionID);
            }
        }

        /// <summary>
        /// Decodes one packet of a session and gives the session's picture size: a packet that
        /// yields no size reports the last one the session had. The frame is released at once,
        /// since only its size is used.
        /// </summary>
        public static void DecodeDataAsAVFrame(int sessionID, byte[] data, out int width, out int height)
        {
            lock (sessions)
            {
                // Only the size is used here, so the frame is released inside the same lock.
                var frame = DecodeDataAsAVFrame(data, out width, out height);
                if (frame != IntPtr.Zero)
                {
                    ReleaseFrameData(frame);
                }

                // Example: a packet decoding to 1920x1080 is stored. A later packet giving 0x0
                // then reports 1920x1080. A session never initialized keeps 0x0 until a positive
                // size is stored.
                if (width > 0 && height > 0)
                {
                    sessions[sessionID] = new Size(width, height);
                }
                else if (sessions.TryGetValue(sessionID, out Size size))
                {
                    width = size.Width;
                    height = size.Height;
                }
            }
        }

        public static Image DecodeDataAsBitmap(byte[] data)
        {
            // For a byte array this equals data.Length. An empty array throws here, before the
            // try, so the exception reaches the caller.
            var size = Marshal.SizeOf(data[0]) * data.Length;
            IntPtr pData = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(data, 0, pData, data.Length);

                IntPtr outData;
                outData = IntPtr.Zero;
                int ulOutLen = 0;

                // The native return value is ignored. Success is judged only by a non-null buffer
                // with a positive length.
                DecodeToBmpData(pData, size, out outData, out ulOutLen);

                if (outData != IntPtr.Zero && ulOutLen > 0)
                {
                    byte[] bytes = new byte[ulOutLen];
                    Marshal.Copy(outData, bytes, 0, ulOutLen);

                    try
                    {
                        MemoryStream ms = new MemoryStream(bytes);
                        // The stream is not disposed, since a GDI+ image read from a stream keeps
                        // using it.
                        return Image.FromStream(ms);
                    }
                    finally
                    {
                        // The bytes were already copied, so the native buffer can be released even
                        // if FromStream throws.
                        ReleaseBmpData(outData);
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
            }
            finally
            {
                // Frees the input copy on every path, including the early return of an image.
                Marshal.FreeHGlobal(pData);
            }
            return null;
        }

        public static IntPtr DecodeDataAsAVFrame(byte[] data, out int width, out int height)
        {
            width = height = 0;

            var size = Marshal.SizeOf(data[0]) * data.Length;
            IntPtr pData = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(data, 0, pData, data.Length);

                IntPtr outData;
                outData = IntPtr.Zero;
             
                // The decoder's return code is ignored. The returned pointer becomes the caller's,
                // who must pass it to ReleaseFrameData when it is non-zero.
                DecodeToFrameData(pData, size, out outData, out width, out height);
                return outData;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
            }
            finally
            {
                Marshal.FreeHGlobal(pData);
            }
            // Reached only after an exception; the caller then gets IntPtr.Zero.
            return IntPtr.Zero;
        }

    }
}
