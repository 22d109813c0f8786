/*
 * Wraps HTTP calls to a support gateway and to YouTube search. GetScreenCode and GetScreenRtcToken
 * post a JSON body and return the parsed reply, or null when the request raised an exception. The
 * video path runs GetYoutubeUrl, then GetYutoubeVideoId, then GetAirPlayApiKeys: it fetches and
 * decodes a list of API keys and searches with the first one. It then takes the first hit's video
 * id and posts the watch URL asynchronously to a video service. That service's reply reaches
 * GetVideosContentCallBack and is never returned to the caller.
 */
using Zenvitor.CommUtilities;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using static Zenvitor.CommUtilities.EasyHttp;
using static System.Net.Mime.MediaTypeNames;

namespace Zenvitor.ZenbeVex
{
    public class EasyHttpHelper
    {
        private static string root = "https://gateway.example/base/support";
        private static string  urlHttp =  "https://www.googleapis.com/youtube/v3/search?q=Telling%20Josh%20Peck%20Tik%20Tok%20Secrets%20|%20Dixie%20D%27Amelio&key=YOUR_YOUTUBE_API_KEY";

        /// <summary>
        /// The untyped DeserializeObject call yields a Json.NET token, so callers read its fields
        /// dynamically.
        /// </summary>
        public static Object GetScreenCode(string userID, string deviceHash, string deviceName)
        {
            var url = root + "/mirror/code";

            var jsonStr = JsonConvert.SerializeObject(new
            {
                userId = userID,
                deviceId = deviceHash,
                os = "windows",
                deviceName = deviceName
            });
            var headers = new HttpHeaders();
            headers.Add("Content-Type", "application/json");

            HttpResult result = EasyHttp.Post(url, jsonStr, headers);
            if (result.Exception != null)
            {
                return null;
            }

            return JsonConvert.DeserializeObject(result.Html);
        }


        /// <summary>
        /// 获取rtc的token
        /// </summary>
        public static Object GetScreenRtcToken(string userID, string channelName, int expiretime = 3600)
        {
            // expiretime is sent as given, defaulting to 3600.
            var url = root + "/mirror/rtctoken";

            var jsonStr = JsonConvert.SerializeObject(new
            {
                userId = userID,
                channelName = channelName,
                expiretime = expiretime
            });
            var headers = new HttpHeaders();
            headers.Add("Content-Type", "application/json");


            HttpResult result = EasyHttp.Post(url, jsonStr, headers);
            if (result.Exception != null)
            {
                return null;
            }

            return JsonConvert.DeserializeObject(result.Html);
        }


        #region 获取在线视频

        /// <summary>
        /// Decodes the apikeys field and splits it on commas, so "a,b" gives two keys; a request
        /// exception or an empty field gives an empty list, not null.
        /// </summary>
        public static List<string> GetAirPlayApiKeys()
        {
            var url = "https://gateway.example/base/support/client/sar/keys/youtube" ;
            HttpResult result = EasyHttp.Get(url);
            if (result.Exception != null)
            {
                return new List<string>();
            }

            var jObj = JsonConvert.DeserializeObject(result.Html) as JToken;
            var keys = JsonHelper.GetJsonItemStrValue(jObj, "apikeys");
            if (keys == "")
            {
                return new List<string>();
            }

            return Zenvitor.CommUtilities.Utils.DecryptSupportApiString(keys, "").Split(',').ToList();
        }

        public static string GetYutoubeVideoId(string search)
        {
            var apikeys = GetAirPlayApiKeys();
            if (apikeys == null || apikeys.Count < 1)
            {
                return string.Empty;
            }



            // The term is URL-encoded as UTF-8 and searched with apikeys[0] only.
            var keyword = HttpUtility.UrlEncode(search, Encoding.UTF8);
            var searchUrl = "https://www.googleapis.com/youtube/v3/search?q=" + keyword +  "&key=" + apikeys[0];

            HttpResult result = EasyHttp.Get(searchUrl);
            var jObj = JsonConvert.DeserializeObject(result.Html) as JToken;
            var items = JsonHelper.GetJsonItemStrValue(jObj, "items");


            // items comes back as a string and is parsed again, as is the first item's id, to
            // reach items[0].id.videoId; an empty or missing array returns an empty string.
            var obj = JsonConvert.DeserializeObject(items) as JArray;
            if (obj == null || obj.Count <= 0)
            {
                return string.Empty;
            }

            var id = JsonHelper.GetJsonItemStrValue(obj[0], "id");
            var obj2 = JsonConvert.DeserializeObject(id) as JToken; ;
            return JsonHelper.GetJsonItemStrValue(obj2, "videoId"); ;

        }

      

        public static string GetYoutubeUrl(string search)
        {
            var videoId = GetYutoubeVideoId(search);
            if(videoId == "" )
            {
                return videoId;
            }

            var url = "https://www.youtube.com/watch?v=" + videoId;
            NameValueCollection fields = new NameValueCollection();
            fields.Add("url", url);
            var sendJsonStr = JsonConvert.SerializeObject(new { url = url });
            var headers = new HttpHeaders();
            headers.Referer = "https://www.videograbber.net/";
            headers.Add("Content-Type", "application/json");  
            // ServicePointManager settings are process-wide, so this also applies to connections
            // opened later elsewhere.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            var urlBase = "https://api.videograbber.net/api/videos";
            // Returns before the reply arrives, so this method gives an empty string and the reply
            // is only seen in GetVideosContentCallBack.
            EasyHttp.PostAsync(urlBase, fields, headers, GetVideosContentCallBack) ;
            return "";
        }

        /// <summary>
        /// Runs when the asynchronous post completes; it parses the reply and reads its formats
        /// field.
        /// </summary>
        public static void  GetVideosContentCallBack(Object obj, HttpResult result)
        {
            var jObj = JsonConvert.DeserializeObject(result.Html) as JToken;
            var formats = JsonHelper.GetJsonItemStrValue(jObj, "formats");
        }


        #endregion
    }
}
