/*
 * Declares the entry points of the native WXDLNAReceiver library for managed code, each with the
 * cdecl calling convention and Unicode string marshalling. Callers pass a callback struct to
 * WXDLNAInit and then control the service through start, stop and uninit. Per-session calls
 * disconnect a uid or report playback state, and the time getters return raw ulong values from the
 * native side.
 */
using System.Runtime.InteropServices;

namespace Zenvitor.ZenbeVex
{
    public class DlnaLib
    {
        #region >>> dll Import API

        /// <summary>
        /// The struct is passed by reference, so its string and delegate fields are marshalled to
        /// the native layout for the duration of the call.
        /// </summary>
        [DllImport("WXDLNAReceiver.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXDLNAInit(ref WXDlnaStruct CallBackFunc);

        [DllImport("WXDLNAReceiver.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXDLNAUninit();

        [DllImport("WXDLNAReceiver.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int WXDLNAStart();

        [DllImport("WXDLNAReceiver.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int WXDLNAStop();

        [DllImport("WXDLNAReceiver.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXDLNADisconnect(ulong uid);

        [DllImport("WXDLNAReceiver.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXUpdateState(int state);

        [DllImport("WXDLNAReceiver.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXDLNAPlay();

        [DllImport("WXDLNAReceiver.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WXDLNAPause();

        [DllImport("WXDLNAReceiver.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong WXDLNAGetCurrentTime();

        [DllImport("WXDLNAReceiver.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong WXDLNAGetTotalTime();

        #endregion

    }
}
