using System;
using System.Runtime.InteropServices;

namespace Zenvitor.ZenbeVex.Mirror.CloudLib
{
    /// <summary>
    /// Thin P/Invoke layer over WXAgora.dll; every entry point uses the Cdecl convention, so a
    /// signature change here must match the native export exactly or the stack is corrupted on
    /// return.
    /// </summary>
    public class CloudLib
    {
        #region Cloud API

        /// <summary>
        /// Agora初始化
        /// </summary>
        /// <param name="logPath"></param>
        /// <returns></returns>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr WXAgoraInit(string logPath);

        /// <summary>
        /// 创建Agora对象并进行参数配置
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr WXAgoraCreate(ref WXAgoraParam param);

        /// <summary>
        /// 销毁Agora对象
        /// </summary>
        /// <param name="obj"></param>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void WXAgoraDestroy(IntPtr obj);

        /// <summary>
        /// 加入Agora频道
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int WXAgoraJoinChannel(IntPtr obj);

        /// <summary>
        /// 离开Agora频道
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int WXAgoraLeaveChannel(IntPtr obj);

        /// <summary>
        /// 设置Agoral音频级别
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="bSystem"></param>
        /// <param name="nLevel"></param>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void WXAgoraSetAudioLevel(IntPtr obj, int bSystem, int nLevel);

        /// <summary>
        ///  停止本地共享
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int WXAgoraStopShared(IntPtr obj);

        /// <summary>
        /// 共享屏幕方式
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="wszName"></param>
        /// <returns></returns>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int WXAgoraSharedScreen(IntPtr obj, string wszName);

        /// <summary>
        /// 共享窗口方式
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="hWnd"></param>   
        /// <returns></returns>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int WXAgoraSharedWindow(IntPtr obj, IntPtr hWnd);

        /// <summary>
        /// 设置Render模式
        /// </summary>
        /// <param name="nMode"></param>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void WXAgoraSetVideoRenderMode(int nMode);

        /// <summary>
        /// 设置Render是否锁定
        /// </summary>
        /// <param name="bFixed"></param>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void WXAgoraSetVideoRenderFixed(int bFixed);

        /// <summary>
        /// 设置Render旋转角度
        /// </summary>
        /// <param name="nRotate"></param>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void WXAgoraSetVideoRenderRotate(int nRotate);

        /// <summary>
        /// 创建websocket端
        /// </summary>
        /// <returns></returns>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr WXWSClientCreate();

        /// <summary>
        /// 销毁websocket端对象
        /// </summary>
        /// <param name="obj"></param>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void WXWSClientDestroy(IntPtr obj);

        /// <summary>
        /// websocket端初始化
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="pHostname"></param>
        /// <param name="usPort"></param>
        /// <param name="pUri"></param>
        /// <returns></returns>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int WXWSClientInit(IntPtr obj, IntPtr pHostname, int usPort, IntPtr pUri);

        /// <summary>
        /// websocket端反初始化
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int WXWSClientUninit(IntPtr obj);

        /// <summary>
        /// 重新设置认证信息
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="auth"></param>
        /// <returns></returns>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int WXWSClientResetAuth(IntPtr obj, IntPtr auth);

        /// <summary>
        /// 注册收到服务端返回消息的回调函数
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="onResponseMessage"></param>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void WXWSClientRegOnResponseMessage(IntPtr obj, OnResponseMessage onResponseMessage);

        /// <summary>
        /// 注册WebSocket协议状态报告的回调函数
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="onStatusMessage"></param>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void WXWSClientRegOnStatusCallback(IntPtr obj, OnStatusCallback onStatusMessage);

        /// <summary>
        /// 开启WebSocket协议栈
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int WXWSClientStartWork(IntPtr obj);

        /// <summary>
        /// 关闭WebSocket协议栈
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int WXWSClientStopWork(IntPtr obj);

        /// <summary>
        /// 发送WebSocket消息
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int WXWSClientSendMessage(IntPtr obj, IntPtr message);

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <returns></returns>
        [DllImport(@"WXAgora.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr WXAgoraUninit();
        #endregion Cloud API
    }
}
