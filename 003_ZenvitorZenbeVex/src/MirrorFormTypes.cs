/*
 * Declares two form kinds, two tip kinds and two Cdecl callback delegates that native code can
 * call with a 64-bit id.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenvitor.ZenbeVex
{
    public enum MirrorFormType
    {
        Android,
        iOS,
    }
    public enum MirrorTipType
    {
        Mobile,
        DLNA,
    }

    /// <summary>
    /// Keep each delegate instance referenced while native code holds its pointer, or garbage
    /// collection can free it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public delegate int OnGetParentWindow(UInt64 uid);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public delegate void OnGetCurrentPos(UInt64 uid);
}
