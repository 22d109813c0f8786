/*
 * Turns numeric window-orientation, connection-type and connection-status codes into fixed
 * upper-case labels, mostly for log output. Codes with no case keep their number in the text, so
 * they stay visible.
 */
namespace Zenvitor.ZenbeVex
{
    public static class DescHelper
    {
        /// <summary>
        /// 描述窗口状态
        /// </summary>
        public static string GetWindowStatusDesc(int windowStatusCode)
        {
            switch (windowStatusCode)
            {
                case 0:
                    return "LANDSCAPE";
                case 1:
                    return "PORTRAIT";
                default:
                    // Example: status 7 gives "UNKNOWN 7". The other two methods use the same
                    // pattern.
                    return "UNKNOWN " + windowStatusCode;
            }
        }

        /// <summary>
        /// 描述连接类型
        /// </summary>
        public static string GetConnectTypeDesc(int connectType)
        {
            switch (connectType)
            {
                case 0:
                    return "PLAY";
                case 1:
                    return "MIRROR";
                default:
                    return "UNKNOWN " + connectType;
            }
        }

        /// <summary>
        /// 描述连接状态
        /// </summary>
        public static string GetConnectStatusDesc(int connectStatus)
        {
            // Codes 0 to 3 are in the order a connection goes through. Anything else, including
            // negative values, falls to the default.
            switch (connectStatus)
            {
                case 0:
                    return "STARTING";
                case 1:
                    return "CONNECTING";
                case 2:
                    return "CONNECTED";
                case 3:
                    return "DISCONNECT";
                default:
                    return "UNKNOWN " + connectStatus;
            }
        }
    }
}
