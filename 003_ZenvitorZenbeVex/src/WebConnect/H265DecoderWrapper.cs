/*
 * Calls a native media library, WXTcpMedia.dll, through P/Invoke and runs one receive session from
 * managed code. All imports use the cdecl convention and Unicode strings. CallWXTcpMediaInit hands
 * the library a log file path. CallWXTcpMediaStart starts receiving on a port into a window, keeps
 * the returned native handle in TcpIntPtr and registers the data callback on that handle.
 * CallWXTcpMediaStop stops the session through the same handle and clears it. Native size and data
 * callbacks enter through static delegate fields and are forwarded to the public
 * H265TcpMediaSizeChangedHandle and H265TcpMediaRecvDataHandle, which other code assigns.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows;
using log4net;

namespace Zenvitor.ZenbeVex.WebConnect
{
    public static class H265DecoderWrapper
    {
        /// <summary>
        /// Evaluated once when the type is initialized, so AppSettings.UserAppDataPath must be
        /// usable by then. It is the path that CallWXTcpMediaInit passes to the library.
        /// </summary>
        public static string logFilePath = Path.Combine(AppSettings.UserAppDataPath, @"log\Zenvitor.TcpMedia.log");

        private static ILog log = LogManager.GetLogger(typeof(H265DecoderWrapper));

        /// <summary>
        /// Managed-side handler shape for size changes; the IntPtr it returns becomes the return
        /// value of the native size callback.
        /// </summary>
        public delegate IntPtr H265TcpMediaSizeChangedDelagate(IntPtr intPtr, int width, int height);
        /// <summary>
        /// When no handler is assigned, OnWXTcpMediaOnSizeChanged returns IntPtr.Zero to the native
        /// caller.
        /// </summary>
        public static H265TcpMediaSizeChangedDelagate H265TcpMediaSizeChangedHandle;
        public delegate void H265TcpMediaRecvDataDelagate(IntPtr intPtr);
        /// <summary>
        /// Invoked from OnWXTcpMediaRecvData with the pointer the native library supplies.
        /// </summary>
        public static H265TcpMediaRecvDataDelagate H265TcpMediaRecvDataHandle;

        #region Delegate
  		/// <summary>
  		/// The Cdecl attribute makes this delegate marshal as a cdecl function pointer, matching
  		/// the convention of the imports that accept it.
  		/// </summary>
  		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate IntPtr WXTcpMediaOnSize(IntPtr intPtr,  int width, int height);
        /// <summary>
        /// Keeping the delegate in a static field keeps it reachable while native code may still
        /// call it. CallWXTcpMediaStart passes this same instance, not a fresh method-group
        /// conversion.
        /// </summary>
        public static WXTcpMediaOnSize OnWXTcpMediaOnSize = OnWXTcpMediaOnSizeChanged;
        
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void WXTcpMediaOnRecvData(IntPtr intPtr);
        /// <summary>
        /// Rooted in a static field for the same reason, and registered by CallWXTcpMediaStart.
        /// </summary>
        public static WXTcpMediaOnRecvData OnWXTcpMediaOnRecvData = OnWXTcpMediaRecvData;

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void WXTcpMediaOnTimeOut(IntPtr intPtr);
        public static WXTcpMediaOnTimeOut OnWXTcpMediaOnTimeOut;
        
        #endregion
        
        #region DllImport
        /// <summary>
        /// CharSet.Unicode marshals every string argument in these imports as a UTF-16 wide string.
        /// </summary>
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaInit(string log);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr WXTcpMediaConfigCreate();
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaConfigDestroy(IntPtr param);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaConfigSetOutput(IntPtr param,string wszIP, int nPort);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaConfigSetSystemLevel(IntPtr param,int level);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaConfigSetMicLevel(IntPtr param,int level);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaConfigUseH265(IntPtr param,int bH265);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaConfigSetVideoSize(IntPtr param,int width, int height);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaConfigSetSourceDisplay(IntPtr param,string wszName);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaConfigSetSourceWindow(IntPtr param,IntPtr hwnd);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr WXTcpMediaSenderConnect(IntPtr param);
        
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaSenderDisconnect(IntPtr ptr);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void  WXTcpMediaSenderChangeAudioLevel(IntPtr ptr,int bSystem,int level);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaSenderChangeSourceDisplay(IntPtr ptr,string wszName);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaSenderChangeSourceWindow(IntPtr ptr,IntPtr hwnd);
        
        /// <summary>
        /// The only start import that takes a window handle together with a size callback;
        /// CallWXTcpMediaStart uses it.
        /// </summary>
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public  static extern IntPtr WXTcpMediaReceiveStart(int nPort,IntPtr hwnd,WXTcpMediaOnSize tcpSize);

        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr WXTcpMediaReceiveStartOld(int nPort,IntPtr pSink ,WXTcpMediaOnSize cbSize);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr WXTcpMediaReceiveStartWithPort(int nPort,int bVersion);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaReceiveSetSink(IntPtr ptr,IntPtr pSink);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaReceiveSetCbSize(IntPtr ptr,WXTcpMediaOnSize OnSize);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaReceiveSetDisplayWindow(IntPtr ptr,IntPtr hwnd);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaReceiveSetCbRecvData(IntPtr ptr, WXTcpMediaOnRecvData OnRecv);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaReceiveSetCbTimeOut(IntPtr ptr,WXTcpMediaOnTimeOut OnTimeOut);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaReceiveSetTimeOutValue(IntPtr ptr,int second);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaReceiveStop(IntPtr ptr);
        
        
        /// <summary>
        /// This import and the four after it take no session handle, unlike the other Receive
        /// imports.
        /// </summary>
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaReceiveSetBroadcastSize(int width, int height);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaReceiveSetHardwareDecode(int bHw);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaReceiveSetDisplayFixed(int bFixed);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaReceiveSetDisplayRotate(int nRotate);
        
        [DllImport("WXTcpMedia.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXTcpMediaReceiveSetDisplayMode(int nMode);



        #endregion
        
        public static bool UseH265 = false;
        /// <summary>
        /// CallWXTcpMediaStart takes its port as a parameter and does not read this field.
        /// </summary>
        public static int Port = 13828;
        public static IntPtr TcpIntPtr = IntPtr.Zero;//tcp的句柄


        /// <summary>
        /// Call once before starting a session so the library has its log path. A missing DLL or
        /// entry point surfaces as an exception here, and it is only logged.
        /// </summary>
        public static void CallWXTcpMediaInit()
        {
            try
            {
                H265DecoderWrapper.WXTcpMediaInit(logFilePath);
                log.Info("Call CallWXTcpMediaInit Method Complated ! ");
            }
            catch (Exception ex)
            {
                log.Error("WXTcpMediaInit Exception, Message: "+ex.Message);
            }
        }
   

      

        /// <summary>
        /// Entry point for the native size callback; it forwards the pointer and the new width and
        /// height unchanged.
        /// </summary>
        public static IntPtr OnWXTcpMediaOnSizeChanged(IntPtr intPtr, int width, int height)
        {
            if (H265TcpMediaSizeChangedHandle != null)
            {
                return H265TcpMediaSizeChangedHandle(intPtr, width, height);
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Entry point for the native data callback; it passes the pointer straight to the assigned
        /// handler.
        /// </summary>
        public static void OnWXTcpMediaRecvData(IntPtr intPtr)
        {
            H265TcpMediaRecvDataHandle(intPtr);
        }

        /// <summary>
        /// Failures, including a missing DLL, are logged and not rethrown, so callers cannot tell
        /// from this method whether receiving started.
        /// </summary>
        public static void CallWXTcpMediaStart(int nPort, IntPtr hwnd)
        {
            try
            {
                log.Info("Call WXTcpMediaStart Method Start ! ");
                // The returned handle is stored before it is used, because the next call and
                // CallWXTcpMediaStop both need it. Calling this method again replaces the stored
                // handle.
                TcpIntPtr = H265DecoderWrapper.WXTcpMediaReceiveStart(nPort, hwnd, OnWXTcpMediaOnSize);
          
                // The data callback is attached to the session just created; the size callback was
                // already supplied to the start call.
                H265DecoderWrapper.WXTcpMediaReceiveSetCbRecvData(TcpIntPtr, OnWXTcpMediaOnRecvData);
                log.Info("Call WXTcpMediaStart Method Complated ! ");
            }
            catch (Exception ex)
            {
                log.Error("WXTcpMediaStart Exception, Message: " + ex.Message);
            }
        }

  


    

        //结束
        public static void CallWXTcpMediaStop()
        {
            try
            {
                // The zero check plus the reset below make repeated calls harmless: after the
                // first stop, later calls only log.
                if (TcpIntPtr != IntPtr.Zero)
                {
                    H265DecoderWrapper.WXTcpMediaReceiveStop(TcpIntPtr);
                    TcpIntPtr = IntPtr.Zero;
                }
                log.Info("Call WXTcpMediaStop Method Complated ! ");
            }
            catch (Exception ex)
            {
                log.Error("Call WXTcpMediaStop Method Exception, Message: " + ex.Message);
            }
        }

        
       
    }
}
