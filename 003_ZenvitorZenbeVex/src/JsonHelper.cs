/*
 * Reads single values out of Newtonsoft JSON tokens with defaults instead of exceptions, and
 * builds a WebPhoneMessage from such a token. A missing key gives an empty string or 0. The
 * message builder reads each of its fields with these two helpers and returns null when the input
 * is null or construction throws.
 */
using System;

using Zenvitor.ZenbeVex.WebConnect;
using Newtonsoft.Json.Linq;
using log4net;

namespace Zenvitor.ZenbeVex
{
    public static class JsonHelper
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(JsonHelper));

        /// <summary>
        /// 获取JSON节点的字符串值
        /// </summary>
        public static string GetJsonItemStrValue(JToken data, string key)
        {
            // A key that is present comes back through JToken.ToString. A plain value gives its
            // text, while a nested object or array gives its JSON text.
            if (data != null && data[key] != null && !string.IsNullOrEmpty(key))
            {
                return data[key].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 获取JSON节点的整型值。
        /// </summary>
        public static int GetJsonItemIntValue(JToken data, string key)
        {
            try
            {
                if (data != null && data[key] != null && !String.IsNullOrEmpty(key))
                {
                    // The explicit cast converts the token. A value that cannot become an int is
                    // caught and gives 0, which cannot be told apart from a missing key.
                    return (int)data[key];
                }
            }
            catch
            {

            }

            return 0;
        }

        public static WebPhoneMessage JsonToWebPhoneMessage(JToken data)
        {
            if (data == null) return null;

            try
            {
                WebPhoneMessage message = new WebPhoneMessage
                {
                    Action = GetJsonItemStrValue(data, "Action"),
                    PhoneNum = GetJsonItemStrValue(data, "PhoneNum"),
                    Name = GetJsonItemStrValue(data, "Name"),
                    Title = GetJsonItemStrValue(data, "Title"),
                    Message = GetJsonItemStrValue(data, "Message"),
                    State = GetJsonItemIntValue(data, "State"),
                    Logo = GetJsonItemStrValue(data, "Logo")
                };

                // Runs after all fields are set. An exception from it, or from building the
                // object, is logged with the input JSON, and the method returns null.
                message.UpdateImage();

                return message;
            }
            catch (Exception err)
            {
                log.ErrorFormat("Error in Json to web phone message, {0}, {1}.", err.Message, data.ToString());
            }

            return null;
        }
    }
}
