// Replaces the maker's Zenvitor.CommUtilities.EasyHttp: plain HTTP GET and POST over System.Net.
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Zenvitor.CommUtilities
{
    public static class EasyHttp
    {
        public class HttpResult
        {
            /// <summary>
            /// The response body; also filled for an error status that came with a body.
            /// </summary>
            public string Html { get; set; } = "";

            /// <summary>
            /// Null when the request succeeded.
            /// </summary>
            public Exception Exception { get; set; }
        }

        public class HttpHeaders
        {
            internal Dictionary<string, string> Items { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            public string Referer { get; set; }

            public void Add(string name, string value)
            {
                Items[name] = value;
            }
        }

        public static HttpResult Get(string url, HttpHeaders headers = null)
        {
            return Send("GET", url, null, headers);
        }

        public static HttpResult Post(string url, string body, HttpHeaders headers = null)
        {
            return Send("POST", url, body ?? "", headers);
        }

        /// <summary>
        /// Posts the fields as a JSON object (the one caller sends application/json) on a worker
        /// thread and hands the result to callback (sender is the url).
        /// </summary>
        public static void PostAsync(string url, NameValueCollection fields, HttpHeaders headers, Action<object, HttpResult> callback)
        {
            string body = JsonConvert.SerializeObject(fields.AllKeys.ToDictionary(k => k, k => fields[k]));
            Task.Factory.StartNew(() => callback?.Invoke(url, Send("POST", url, body, headers)));
        }

        private static HttpResult Send(string method, string url, string body, HttpHeaders headers)
        {
            var result = new HttpResult();
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                if (headers != null)
                {
                    if (!string.IsNullOrEmpty(headers.Referer))
                    {
                        request.Referer = headers.Referer;
                    }
                    foreach (var h in headers.Items)
                    {
                        if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                        {
                            request.ContentType = h.Value;
                        }
                        else if (h.Key.Equals("User-Agent", StringComparison.OrdinalIgnoreCase))
                        {
                            request.UserAgent = h.Value;
                        }
                        else
                        {
                            request.Headers[h.Key] = h.Value;
                        }
                    }
                }
                if (body != null)
                {
                    byte[] data = Encoding.UTF8.GetBytes(body);
                    request.ContentLength = data.Length;
                    using (Stream s = request.GetRequestStream())
                    {
                        s.Write(data, 0, data.Length);
                    }
                }
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    result.Html = ReadBody(response);
                }
            }
            catch (WebException ex)
            {
                result.Exception = ex;
                if (ex.Response != null)
                {
                    using (ex.Response)
                    {
                        result.Html = ReadBody(ex.Response);
                    }
                }
            }
            catch (Exception ex)
            {
                result.Exception = ex;
            }
            return result;
        }

        private static string ReadBody(WebResponse response)
        {
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
