/*
 * Connects a native USB screen-mirroring library to the app. InitAusService fills a UsbScreenMsg
 * with callbacks held in static fields, passes it to initUsbScreen and sets the library log path;
 * StartAusService and StopAusService then start and destroy the screen. The library's callbacks
 * read AppSettings, RotateAngle and the Recorder state, or forward to the AusGetHwnd hook and the
 * ReportMsgEventHandle and WindowStateEventHandle events. Forwarded calls carry ausSessionID, not
 * the id the library passes in. Message codes become STATE_CODE values and are raised only when
 * they differ from the last one stored.
 */
using System;

using Zenvitor.CommUtilities;

namespace Zenvitor.ZenbeVex.AusLib
{
    public static class AusServiceMgr
    {
        public static WindowStatus AusWinStatus;

        /// <summary>
        /// Use for windows callback query.
        /// </summary>
        static ulong ausSessionID = (ulong)new Random().Next(10000, 99999);

        static log4net.ILog log = log4net.LogManager.GetLogger(typeof(AusServiceMgr));

        /// <summary>
        /// Being static, these delegates stay reachable for the life of the process while the
        /// library holds them through UsbScreenMsg.
        /// </summary>
        static CallBackGetHwnd ausCallBackHwnd = new CallBackGetHwnd(OnCallBackGetHwnd);
        static CallBackReportMsg ausCallBackReportMsg = new CallBackReportMsg(OnCallBackReportMsg);
        static CallBackWndState ausCallBackWndState = new CallBackWndState(OnCallBackWndState);
        static CallBackGetDecodeMode ausCallBackGetDecodeMode = new CallBackGetDecodeMode(OnCallBackGetDecodeMode);
        static CallBackGetRenderMode ausCallBackGetRenderMode = new CallBackGetRenderMode(OnCallBackGetRenderMode);
        static CallBackGetDisplayMode ausCallBackGetDisplayMode = new CallBackGetDisplayMode(OnCallBackGetDisplayMode);
        static CallBackGetRotateAngle ausCallBackGetRotateAngle = new CallBackGetRotateAngle(OnCallBackGetRotateAngle);
        static CallBackGetRecordStatus ausCallBackGetRecordStatus = new CallBackGetRecordStatus(OnCallBackGetRecordStatus);

        /// <summary>
        /// The path is resolved once, at type initialisation, from AppSettings.UserAppDataPath.
        /// </summary>
        static String logFilePath = System.IO.Path.Combine(AppSettings.UserAppDataPath, "log\\Zenvitor.Auslib.Svr.log");

        public delegate void ReportMsgDelagate(STATE_CODE code, ulong id);
        public delegate int WindowStateDelagate(WindowStatus status, ulong id);

        public static event ReportMsgDelagate ReportMsgEventHandle = null;
        public static event WindowStateDelagate WindowStateEventHandle = null;

        static STATE_CODE ausStateCode;

        public static CallBackGetHwnd AusGetHwnd = null;

        /// <summary>
        /// While this is false, OnCallBackReportMsg drops every code without updating ausStateCode,
        /// so a change that arrives during that time is never raised later.
        /// </summary>
        public static bool IsAcceptAusReportMsg = true;

        public static bool IsAusStartMirror = false;

        public static bool IsAusUnplug = false;

        // Rotate angle, default is 0
        public static int RotateAngle = 0;

        /// <summary>
        /// Clears IsAusStartMirror, then returns initUsbScreen's result. If either initUsbScreen or
        /// setLog throws, it returns 0, even when initialisation itself had already succeeded.
        /// </summary>
        public static int InitAusService()
        {
            UsbScreenMsg msg = new UsbScreenMsg();

            msg.m_CallBackGetHwnd = ausCallBackHwnd;
            msg.m_CallBackReportMsg = ausCallBackReportMsg;
            msg.m_CallBackWndState = ausCallBackWndState;
            msg.m_CallBackGetDecodeMode = ausCallBackGetDecodeMode;
            msg.m_CallBackGetDisplayMode = ausCallBackGetDisplayMode;
            msg.m_CallBackGetRenderMode = ausCallBackGetRenderMode;
            msg.m_CallBackGetRotateAngle = ausCallBackGetRotateAngle;
            msg.m_CallBackGetRecordStatus = ausCallBackGetRecordStatus;

            try
            {
                IsAusStartMirror = false;

                int ret = AusLib.initUsbScreen(msg);

                AusLib.setLog(logFilePath);

                log.Info("IOS USB InitService Complated");

                return ret;
            }
            catch (Exception e)
            {
                log.Error("Init apple usb screen error: " + e.Message);
            }

            return 0;
        }

        /// <summary>
        /// Clears IsAusUnplug before starting, and returns startUsbScreen's value, or 0 if it
        /// throws.
        /// </summary>
        public static int StartAusService()
        {
            try
            {
                IsAusUnplug = false;

                return AusLib.startUsbScreen();
            }
            catch (Exception e)
            {
                log.Error("Start apple usb screen error: " + e.Message);
            }

            return 0;
        }

        public static void StopAusService()
        {
            try
            {
                AusLib.destroyUsbScreen();
            }
            catch (Exception e)
            {
                log.Error("Stop apple usb screen error: " + e.Message);
            }
        }

        /// <summary>
        /// The id supplied by the library is ignored; the hook always receives ausSessionID, and
        /// the method returns 0 when no hook is set.
        /// </summary>
        private static int OnCallBackGetHwnd(UInt64 id)
        {
            if (null == AusGetHwnd)
            {
                return 0;
            }

            return AusGetHwnd(ausSessionID);
        }

        private static int OnCallBackReportMsg(int code)
        {
            try
            {
                if (!IsAcceptAusReportMsg)
                {
                    return 0;
                }

                // Codes -1 and 23 never reach the state tracking; 23 also adds one to the
                // "usbLink" behaviour count.
                if (-1 == code || 23 == code)
                {
                    if (23 == code)
                    {
                        BehaviorData.AddCount("usbLink", 1);
                    }

                    return 0;
                }

                // The code is converted through its enum name. A code with no STATE_CODE name
                // makes GetName return null and Enum.Parse throw; the catch below logs this and
                // leaves ausStateCode unchanged.
                STATE_CODE sc = (STATE_CODE)Enum.Parse(typeof(STATE_CODE), Enum.GetName(typeof(STATE_CODE), code));

                // only send error if state doesn't change, due to both airplay and ausscreen will send message when usb/wifi exist
                if (STATE_CODE.ERROR_PORT_ALREADY_BIND == sc && STATE_CODE.OK == ausStateCode)
                {
                    return 0;
                }

                // Only changes are raised: if the same code arrives twice in a row, the event
                // fires once.
                if (sc != ausStateCode)
                {
                    ausStateCode = sc;

                    if (null != ReportMsgEventHandle)
                    {
                        ReportMsgEventHandle(ausStateCode, ausSessionID);
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("Error Apple Usb Screen CallBackReportMsg : " + e.Message);
            }

            return 0;
        }

        private static int OnCallBackWndState(ref WindowStatus winStatus)
        {
            try
            {
                // A status whose height or width is zero or negative is neither stored nor
                // forwarded. The library gets the handler's return value, or 0 when the status is
                // skipped or nobody has subscribed.
                if (winStatus.iScreenH > 0 && winStatus.iScreenW > 0)
                {
                    AusWinStatus = winStatus;

                    if (null != WindowStateEventHandle)
                    {
                        return WindowStateEventHandle(winStatus, ausSessionID);
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("Error Apple Usb Screen CallBackWndState : " + e.Message);
            }

            return 0;
        }

        private static int OnCallBackGetDecodeMode()
        {
            return AppSettings.H264DecodeHwMode;
        }

        private static int OnCallBackGetRenderMode()
        {
            return AppSettings.RenderMode;
        }

        private static int OnCallBackGetDisplayMode()
        {
            return AppSettings.LandScapeLiveMode ? 1 : 0;
        }

        /// <summary>
        /// This returns RotateAngle as it stands at each query, so a new angle is seen the next
        /// time the library asks.
        /// </summary>
        public static int OnCallBackGetRotateAngle()
        {
            return RotateAngle;
        }

        private static int OnCallBackGetRecordStatus()
        {
            return Recorder.Recording ? 1 : 0;
        }
    }
}
