/*
 * Sends HTTP requests and returns the whole response body as text. It covers form and JSON POSTs,
 * plain GETs, GETs through one fixed proxy, and a WebClient read. Each request method builds its
 * own HttpWebRequest and sets the method, content type, timeouts and the optional cookie,
 * referrer, host and extra headers. It then writes a UTF-8 body when there is one and reads the
 * response with the requested encoding, which defaults to UTF-8 in most overloads. No state is
 * shared between calls. The request methods never let exceptions out: they log where the code does
 * so and return a fixed string, so a caller can only spot a failure by comparing the result with
 * that string, while GetWebClient lets exceptions through.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Security.Cryptography;

namespace PddCaiji.common
{
    public class HttpHelper
    {
        /// <summary>
        /// post请求方式得到的返回结果
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="postDataStr"></param>
        /// <returns></returns>
        #region post方式，重点的
        public static string HttpPost(string Url, string postDataStr, string bianma)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";

                // Content-Length is the UTF-8 byte count of the body, matching the bytes written
                // below; for example "a=中" is 5 bytes, three of them for the Chinese character. A
                // null postDataStr throws here and ends in the catch, which returns an empty
                // string.
                request.ContentLength = Encoding.UTF8.GetByteCount(postDataStr);
                request.Timeout = 60000;
                request.ReadWriteTimeout = 60000;
                // The body is written only when it is non-empty. For an empty string the length
                // set above stays 0 and no request stream is opened.
                if (postDataStr != null && postDataStr != "")
                {
                    UTF8Encoding encoding = new UTF8Encoding();
                    byte[] postData = encoding.GetBytes(postDataStr);
                    request.ContentLength = postData.Length;
                    // ContentLength has to be set before GetRequestStream is called. The using
                    // block closes the stream so that GetResponse can complete the request.
                    using (Stream newStream = request.GetRequestStream())
                    {
                        newStream.Write(postData, 0, postData.Length);
                    }
                }
                // GetResponse throws WebException both on network errors and on non-success status
                // codes, so both cases reach the catch.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    Stream responseStream = response.GetResponseStream();
                    StreamReader myStreamReader = new StreamReader(responseStream, Encoding.GetEncoding(bianma));
                    string retString = myStreamReader.ReadToEnd();
                    myStreamReader.Close();
                    responseStream.Close();
                    return retString;
                }
            }
            catch (Exception ex)
            {
                // On failure the message and stack trace are logged with a tag naming the
                // overload, and an empty string is returned in place of a body.
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "HttpPost 3参数");
                return "";
            }
        }

        /// <summary>
        /// Form POST with a browser user agent, a five-minute limit (300000 ms) for both connecting
        /// and reading, and an optional cookie, referrer and host. A null or empty bianma falls
        /// back to UTF-8.
        /// </summary>
        public static string HttpPost(string Url, string postDataStr, string bianma, string cookie, string Referer_str, string host_str)
        {
            try
            {
                string bm = "";
                if (!string.IsNullOrEmpty(bianma))//编码是null，就转utf-8
                {
                    bm = bianma;
                }
                else
                {
                    bm = "utf-8";
                }
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/55.0.2883.87 Safari/537.36";
                request.Timeout = 300000;
                request.ReadWriteTimeout = 300000;
                request.Referer = Referer_str;
                // Host is overridden only when one is given, so the Host header can differ from
                // the host in Url.
                if (!string.IsNullOrEmpty(host_str))
                {
                    request.Host = host_str;
                }
                if (!string.IsNullOrEmpty(cookie))
                {
                    // The cookie string is sent as one raw Cookie header, such as "a=1; b=2". No
                    // CookieContainer is set, so cookies that the response sets are not kept for
                    // later calls.
                    request.Headers.Add("Cookie", cookie);
                }
                request.KeepAlive = true;
                // Unlike the three-argument overload, Content-Length is set only when there is a
                // body.
                if (postDataStr != null && postDataStr != "")
                {
                    UTF8Encoding encoding = new UTF8Encoding();
                    byte[] postData = encoding.GetBytes(postDataStr);
                    request.ContentLength = postData.Length;
                    using (Stream newStream = request.GetRequestStream())
                    {
                        newStream.Write(postData, 0, postData.Length);
                    }
                }
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                StreamReader myStreamReader = new StreamReader(responseStream, Encoding.GetEncoding(bm));
                string retString = myStreamReader.ReadToEnd();
                myStreamReader.Close();
                responseStream.Close();
                return retString;
            }
            catch (Exception ex)
            {
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "HttpPost 5参数");
                // A failure returns a fixed user-facing message in place of the body, and callers
                // must recognise it by its text.
                return "网络不稳定，未加载到数据，请稍后重试";
            }
        }

        /// <summary>
        /// Same as the six-argument form POST, but with a 60-second limit, a JSON-first Accept
        /// header and the extra headers in dic_other. dic_other must not be null: its Count is read
        /// directly, so a null ends in the catch.
        /// </summary>
        public static string HttpPost(string Url, string postDataStr, string bianma, string cookie, string Referer_str, string host_str, Dictionary<string, string> dic_other)
        {
            try
            {
                string bm = "";
                if (!string.IsNullOrEmpty(bianma))//编码是null，就转utf-8
                {
                    bm = bianma;
                }
                else
                {
                    bm = "utf-8";
                }
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.Accept = "application/json,text/javascript, *; q=0.01";
                request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/55.0.2883.87 Safari/537.36";
                request.Timeout = 60000;
                request.ReadWriteTimeout = 60000;
                request.Referer = Referer_str;
                if (!string.IsNullOrEmpty(host_str))
                {
                    request.Host = host_str;
                }
                if (!string.IsNullOrEmpty(cookie))
                {
                    request.Headers.Add("Cookie", cookie);
                }

                // Each entry is added as a raw header. A name the framework reserves for a
                // property, such as User-Agent or Referer, makes Headers.Add throw
                // ArgumentException, which aborts the request and lands in the catch.
                if (dic_other.Count > 0)
                {
                    foreach (string key in dic_other.Keys)
                    {
                        request.Headers.Add(key, dic_other[key]);
                    }
                }
                request.KeepAlive = true;
                if (postDataStr != null && postDataStr != "")
                {
                    UTF8Encoding encoding = new UTF8Encoding();
                    byte[] postData = encoding.GetBytes(postDataStr);
                    request.ContentLength = postData.Length;
                    using (Stream newStream = request.GetRequestStream())
                    {
                        newStream.Write(postData, 0, postData.Length);
                    }
                }
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                StreamReader myStreamReader = new StreamReader(responseStream, Encoding.GetEncoding(bm));
                string retString = myStreamReader.ReadToEnd();
                myStreamReader.Close();
                responseStream.Close();
                return retString;
            }
            catch (Exception ex)
            {
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "HttpPost 7参数");
                return "网络不稳定，未加载到数据，请稍后重试";
            }
        }
        /// <summary>
        /// Differs from the previous overload only in the application/json content type.
        /// postDataStr is therefore expected to be JSON text already, and it is sent as UTF-8.
        /// </summary>
        public static string HttpPost_json(string Url, string postDataStr, string bianma, string cookie, string Referer_str, string host_str, Dictionary<string, string> dic_other)
        {
            try
            {
                string bm = "";
                if (!string.IsNullOrEmpty(bianma))//编码是null，就转utf-8
                {
                    bm = bianma;
                }
                else
                {
                    bm = "utf-8";
                }
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
                request.Method = "POST";
                request.ContentType = "application/json";
                request.Accept = "application/json,text/javascript, *; q=0.01";
                request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/55.0.2883.87 Safari/537.36";
                request.Timeout = 60000;
                request.ReadWriteTimeout = 60000;
                request.Referer = Referer_str;
                if (!string.IsNullOrEmpty(host_str))
                {
                    request.Host = host_str;
                }
                if (!string.IsNullOrEmpty(cookie))
                {
                    request.Headers.Add("Cookie", cookie);
                }

                if (dic_other.Count > 0)
                {
                    foreach (string key in dic_other.Keys)
                    {
                        request.Headers.Add(key, dic_other[key]);
                    }
                }
                request.KeepAlive = true;
                if (postDataStr != null && postDataStr != "")
                {
                    UTF8Encoding encoding = new UTF8Encoding();
                    byte[] postData = encoding.GetBytes(postDataStr);
                    request.ContentLength = postData.Length;
                    using (Stream newStream = request.GetRequestStream())
                    {
                        newStream.Write(postData, 0, postData.Length);
                    }
                }
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                StreamReader myStreamReader = new StreamReader(responseStream, Encoding.GetEncoding(bm));
                string retString = myStreamReader.ReadToEnd();
                myStreamReader.Close();
                responseStream.Close();
                return retString;
            }
            catch (Exception ex)
            {
                // The log tag is the same as the form overload's, so the tag alone cannot tell
                // entries from the two methods apart.
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "HttpPost 7参数");
                return "网络不稳定，未加载到数据，请稍后重试";
            }
        }
        #endregion

        /// <summary>
        /// Get请求方式得到的返回结果
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="postDataStr"></param>
        /// <returns></returns>

        #region get方式
        public static string HttpGet(string Url, string postDataStr, string bianma, string cookie, string Referer_str)
        {
            try
            {
                // GET with a 60-second limit for both connecting and reading. A null or empty
                // bianma falls back to UTF-8.
                string bm = "";
                if (!string.IsNullOrEmpty(bianma))//编码是null，就转utf-8
                {
                    bm = bianma;
                }
                else
                {
                    bm = "utf-8";
                }
                // postDataStr is treated as a ready-made query string and appended after "?", so
                // path "p" with "a=1&b=2" becomes "p?a=1&b=2". An empty string leaves Url
                // unchanged, and a query already starting with "?" would get a second one.
                HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(Url + (postDataStr == "" ? "" : "?") + postDataStr);
                myRequest.Method = "GET";
                myRequest.ContentType = "application/x-www-form-urlencoded;charset=UTF-8";
                myRequest.Timeout = 60000;
                myRequest.ReadWriteTimeout = 60000;
                myRequest.Referer = Referer_str;

                if (!string.IsNullOrEmpty(cookie))
                {
                    myRequest.Headers.Add("Cookie", cookie);
                }


                HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse();
                Stream responseStream = myResponse.GetResponseStream();
                StreamReader myStreamReader = new StreamReader(responseStream, Encoding.GetEncoding(bm));
                string retString = myStreamReader.ReadToEnd();
                myStreamReader.Close();
                responseStream.Close();
                return retString;
            }
            catch (Exception ex)
            {
                // Logs with this method's own tag and returns the same fixed message as the POST
                // overloads.
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "HttpGet 5参数");
                return "网络不稳定，未加载到数据，请稍后重试";
            }
        }
        #endregion

        #region 代理的get请求
        public static string HttpGet_Daili(string Url, string postDataStr, string bianma, string cookie, string Referer_str)
        {
            try
            {
                // Every call goes through this one fixed proxy. The true argument makes local
                // addresses bypass it.
                WebProxy proxy = new WebProxy("http://203.0.113.10:8118", true);
                string bm = "";
                if (!string.IsNullOrEmpty(bianma))//编码是null，就转utf-8
                {
                    bm = bianma;
                }
                else
                {
                    bm = "utf-8";
                }
                HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(Url + (postDataStr == "" ? "" : "?") + postDataStr);
                myRequest.Method = "GET";
                myRequest.ContentType = "application/x-www-form-urlencoded;charset=UTF-8";
                myRequest.Proxy = proxy;
                myRequest.Timeout = 60000;
                myRequest.ReadWriteTimeout = 60000;
                myRequest.Referer = Referer_str;

                if (!string.IsNullOrEmpty(cookie))
                {
                    myRequest.Headers.Add("Cookie", cookie);
                }


                HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse();
                Stream responseStream = myResponse.GetResponseStream();
                StreamReader myStreamReader = new StreamReader(responseStream, Encoding.GetEncoding(bm));
                string retString = myStreamReader.ReadToEnd();
                myStreamReader.Close();
                responseStream.Close();
                return retString;
            }
            catch (Exception)
            {
                // Any failure gets the same fixed message, with no log entry and no distinction
                // between network, proxy and decoding errors.
                return "IP受限，请换IP后继续采集";
            }
        }
        #endregion

        #region 使用webclient的get方法
        /// <summary>
        /// Reads the whole body from url through WebClient, decoding with BmGs, or UTF-8 when BmGs
        /// is null or empty. There is no catch here, so network and encoding errors reach the
        /// caller, and no timeout is set.
        /// </summary>
        public static string GetWebClient(string url, string BmGs)
        {
            string retString = "";
            using (WebClient wc = new WebClient())
            using (Stream responseStream = wc.OpenRead(url))
            {
                StreamReader myStreamReader;
                if (string.IsNullOrEmpty(BmGs))
                {
                    myStreamReader = new StreamReader(responseStream, Encoding.GetEncoding("utf-8"));
                }
                else
                {
                    myStreamReader = new StreamReader(responseStream, Encoding.GetEncoding(BmGs));
                }
                retString = myStreamReader.ReadToEnd();
            }
            return retString;
        }
        #endregion
    }
}
