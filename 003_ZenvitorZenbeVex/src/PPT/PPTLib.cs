using System;
using System.Runtime.InteropServices;

namespace Zenvitor.ZenbeVex.PPT
{
    /// <summary>
    /// Slide show events the PPT library reports.
    /// </summary>
    public enum PPTSTATUS
    {
        PLAYSTART,
        PLAYEXIT,
        PAGESWITCH,
    }

    /// <summary>
    /// Play states sent to the phone in PPTStateNotify.
    /// </summary>
    public enum PPTState
    {
        PPT_STOPED = 0,
        PPT_PLAYING = 1,
        PPT_ERROR = 2,
    }

    public enum PPT_ERROR_CODE
    {
        PPT_SOFTWARE_UNINSTALL = 1,
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void CallBackPPTStatus(PPTSTATUS status);

    /// <summary>
    /// The UTF-16 log path and the status callback handed to InitPlayPPT.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PPTControlStruct
    {
        public IntPtr LogName;
        public CallBackPPTStatus CallBackReportPPTStatus;
    }

    /// <summary>
    /// Screen position of the slide show window.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PPTPositionStruct
    {
        public float Left;
        public float Top;
        public float Width;
        public float Height;
    }

    /// <summary>
    /// P/Invoke surface of the library that drives PowerPoint or WPS slide shows. Every import
    /// uses Cdecl.
    /// </summary>
    public static class PPTLib
    {
        [DllImport("PPTLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void InitPlayPPT(ref PPTControlStruct control);

        /// <summary>
        /// Non-zero when a presentation is open that can be played.
        /// </summary>
        [DllImport("PPTLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int CanPlayPPTStatus();

        /// <summary>
        /// Non-zero when the presentation is open in WPS.
        /// </summary>
        [DllImport("PPTLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetWPSStatus();

        [DllImport("PPTLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int IsPPTPlaying();

        /// <summary>
        /// 0 when the show could not start.
        /// </summary>
        [DllImport("PPTLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StartPlayPPT();

        /// <summary>
        /// 0 when the show stopped.
        /// </summary>
        [DllImport("PPTLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StopPlayPPT();

        [DllImport("PPTLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void PageUpPlayPPT();

        [DllImport("PPTLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void PageDownPlayPPT();

        [DllImport("PPTLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetPlayPPTPageIndex();

        [DllImport("PPTLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetPlayPPTPageCount();

        /// <summary>
        /// Greater than 0 when pos was filled.
        /// </summary>
        [DllImport("PPTLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetPlayPPTPosition(ref PPTPositionStruct pos);
    }
}
