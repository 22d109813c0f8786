using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Settings and callbacks handed to WXDLNAInit; the engine copies them out during the call.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct WXDlnaStruct
    {
        /// <summary>
        /// Who plays the pushed media: PT_UNDER_LAYER lets the engine play it itself.
        /// </summary>
        public enum ProcessType
        {
            PT_UNDER_LAYER,
        }

        public string m_pszLog;
        public string m_deviceName;
        public int m_iLogLevel;
        public ProcessType m_processType;
        public OnGetParentWindow m_onGetParentWindow;
        public OnPlayStatus m_onPlayStatus;
        public OnPlay m_onPlay;
        public OnStop m_onStop;
        public OnPause m_onPause;
        public OnSeek m_onSeek;
        public OnSetVolume m_onSetVolume;
        public OnGetVolume m_onGetVolume;
        public OnGetCurrentPos m_onGetCurrentPos;
        public OnGetTotalTime m_onGetTotalTime;
    }

    /// <summary>
    /// isplay is 1 when playback starts and 0 when it ends; other values are player states.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public delegate void OnPlayStatus(int isplay, UInt64 uid);
    /// <summary>
    /// url is ANSI: Mono cannot hand a UTF-16 StringBuilder to a callback.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void OnPlay(UInt64 uid, [MarshalAs(UnmanagedType.LPStr)] StringBuilder url, float position);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public delegate void OnStop(UInt64 uid);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public delegate void OnPause(UInt64 uid);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public delegate void OnSeek(UInt64 uid);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public delegate void OnSetVolume(UInt64 uid, int volume);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public delegate void OnGetVolume(UInt64 uid);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public delegate void OnGetTotalTime(UInt64 uid);
}
