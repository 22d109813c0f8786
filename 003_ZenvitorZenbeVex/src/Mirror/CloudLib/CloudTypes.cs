using System;
using System.Runtime.InteropServices;

namespace Zenvitor.ZenbeVex.Mirror.CloudLib
{
    /// <summary>
    /// Which end of the Agora channel this PC is.
    /// </summary>
    public enum WXAGORA_ENDIAN_TYPE
    {
        WXAGORA_SENDER,
        WXAGORA_RECEIVER,
    }

    /// <summary>
    /// Events WXAgoraOnEvent reports.
    /// </summary>
    public enum WXAGORA_EVENT
    {
        E_WXAGORA_ST_INIT_SUCCESS,
        E_WXAGORA_ST_NETWORK_BROKEN,
    }

    /// <summary>
    /// Gateway socket states OnStatusCallback reports, numbered as WebSocket ready states.
    /// </summary>
    public enum WXAGORA_CONNECT_STAUTS
    {
        E_WXAGORA_CS_CLOSED = 3,
    }

    /// <summary>
    /// Why a remote user left, numbered as Agora's offline reasons.
    /// </summary>
    public enum WXAGORA_USER_OFFLINE_REASON
    {
        E_WXAGORA_USER_OFFLINE_QUIT = 0,
        E_WXAGORA_USER_OFFLINE_DROPPED = 1,
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void WXAgoraOnEvent(IntPtr sink, int code);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate IntPtr WXAgoraOnGetDisplayWindow(IntPtr sink, uint uid, int width, int height);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void WXAgoraOnVideoSizeChanged(uint uid, int width, int height, int rotate);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void WXAgoraOnUserOffline(uint uid, int reason);
    /// <summary>
    /// response points to the gateway's reply as ANSI text.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void OnResponseMessage(IntPtr response);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void OnStatusCallback(int status, IntPtr message);

    /// <summary>
    /// Channel settings and callbacks handed to WXAgoraCreate, copied out during the call.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct WXAgoraParam
    {
        public string m_wszAppID;
        public string m_wszChannel;
        public string m_wszToken;
        public uint m_iUid;
        public WXAGORA_ENDIAN_TYPE m_eEndianType;
        public int m_iResolution;
        public int m_iFrameRate;
        public int m_nVideoType;
        public string m_wszDevice;
        public IntPtr m_hwndCapture;
        public string m_wszLogPath;
        public IntPtr m_sink;
        public WXAgoraOnEvent m_cbEvent;
        public WXAgoraOnGetDisplayWindow m_cbGetDisplayWindow;
        public WXAgoraOnVideoSizeChanged m_cbVideoSizeChanged;
        public WXAgoraOnUserOffline m_cbUserOffline;
    }
}
