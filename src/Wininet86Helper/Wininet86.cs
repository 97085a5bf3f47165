/*
 * Fetches a web page through direct WinINet calls and returns it as text. GetHtml runs the whole
 * chain in order: a session handle from InternetOpen, a connection handle to the URL's host and
 * port, a GET request handle for the path and query, a send, a chunked read loop, and finally
 * closing all three handles child-first; a failed send then throws a WebException. The body is
 * buffered as raw bytes and decoded only at the end with the encoding the caller names. Each call
 * builds and tears down its own handles, so no network state outlives a call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace Wininet86Helper
{
    public class Wininet86
    {
        /// <summary>
        /// 使用注冊表中預配置的Internet訪問類型打開
        /// </summary>
        public const uint INTERNET_OPEN_TYPE_PRECONFIG = 0;

        /// <summary>
        /// 直接通過Internet連接。如果使用本方式，就不要設置代理信息。
        /// </summary>
        public const uint INTERNET_OPEN_TYPE_DIRECT = 1;

        /// <summary>
        /// 通過網關訪問Internet
        /// </summary>
        public const uint INTERNET_OPEN_TYPE_GATEWAY = 2;

        /// <summary>
        /// 通過指定的代理服務器連接
        /// </summary>
        public const uint INTERNET_OPEN_TYPE_PROXY = 3;


        public const uint INTERNET_SERVICE_HTTP = 3;

        /// <summary>
        /// 保持連接(Keep-Alive)
        /// </summary>
        public const uint INTERNET_FLAG_KEEP_CONNECTION = 0x00400000;

        /// <summary>
        ///  不往緩存寫入數據(Do not write the retrieved object into the cache.)
        /// </summary>
        public const uint INTERNET_FLAG_NO_CACHE_WRITE = 0x04000000;

        /// <summary>
        /// 重新載入文件
        /// </summary>
        public const uint INTERNET_FLAG_RELOAD = 0x80000000;

        /// <summary>
        /// 使用SSL/TLS(https)
        /// </summary>
        public const uint INTERNET_FLAG_SECURE = 0x00800000;



        /// <summary>
        /// These are the header-add modes for the last argument of HttpAddRequestHeaders. They are
        /// bit flags and can be OR-ed together.
        /// </summary>
        public const uint HTTP_ADDREQ_FLAG_ADD_IF_NEW = 0x10000000;
        public const uint HTTP_ADDREQ_FLAG_ADD = 0x20000000;
        public const uint HTTP_ADDREQ_FLAG_REPLACE = 0x80000000;

        public const string HTTP_VERSION = "HTTP/1.1";

        /// <summary>
        /// Returns the calling thread's last Win32 error code.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern uint GetLastError();

        /// <summary>
        /// All imports use CharSet.Auto, so on NT-based Windows the Unicode entry points are bound
        /// and strings marshal as UTF-16.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr InternetOpen(
            string strAppName, //[in] 應用程序名稱，用作HTTP的用戶代理
            uint ulAccessType, //[in] 訪問類型，見上面的INTERNET_OPEN_TYPE_*常量
            string strProxy,          //[in] 代理服務器名稱和端口號，格式：“名稱:端口號”
            string strProxyBypass,    //[in] 不經過代理訪問的地址列表
            uint ulFlags               //[in] 標志
        );

        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr InternetConnect(
            IntPtr ulSession, //[in] 由InternetOpen返回的句柄
            string strServer, //[in] 服務器的域名或IP地址
            uint ulPort, //[in] 連接的TCP/IP端口
            string strUser,          //[in] 用戶名
            string strPassword,      //[in] 密碼
            uint ulService, //[in] 服務類型：INTERNET_SERVICE_FTP 1   INTERNET_SERVICE_GOPHER  2  INTERNET_SERVICE_HTTP 3
            uint ulFlags, //[in] 標志
            uint ulContext              //[in] 上下文

        );

        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        public static extern bool InternetGetConnectedState(
            ref uint ulFlags,        //[out] 指向描述連接的類型的變量
                                     //ulFlags    返回值 作用
                                     //INTERNET_CONNECTION_MODEM    = 0x01  本地系統使用調制解調器連接Internet
                                     //INTERNET_CONNECTION_LAN      = 0x02  本地系統使用局域網連接Internet
                                     //INTERNET_CONNECTION_PROXY    = 0x04  本地系統使用代理服務器連接Internet
            uint ulReserved          //[in] 保留參數。該參數必須為0.
        );

        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        public static extern bool InternetCloseHandle(
            IntPtr ulSession //[in] 要關閉的句柄
        );

        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        public static extern bool HttpAddRequestHeaders(
            IntPtr hRequest,                //[in] HttpOpenRequest 返回的句柄
            string szHeasers, //[in] 要添加的請求頭，每行以\r\n結束
            uint headersLen, //[in] 請求頭的長度
            uint modifiers //[in] 添加方式，見上面的HTTP_ADDREQ_FLAG_*常量
        );


        /// <summary>
        /// accetpType may be null, as GetHtml passes it, and then no Accept types are sent.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr HttpOpenRequest(
            IntPtr hConnect,              //[in] 由 InternetConnect返回的句柄。 
            string szVerb, //[in] 請求方法，如 GET、POST
            string szURI, //[in] 請求的目標路徑
            string szHttpVersion, //[in] HTTP版本
            string szReferer, //[in] Referer地址
            StringBuilder accetpType, //[in] 接受的媒體類型
            uint dwflags,               //[in] 標志
            int dwcontext               //[in] 上下文
        );


        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        public static extern bool HttpSendRequest(
            IntPtr hRequest,              //[in] 由HttpOpenRequest返回的句柄
            string szHeaders, //[in] 附加的請求頭
            uint headersLen, //[in] 請求頭的長度
            uint options, //[in] 附加數據
            uint optionsLen  //[in] 附加數據的長度
        );


        /// <summary>
        /// Returns true with revSize 0 once the body is fully read, and GetHtml relies on that to
        /// end its loop.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        public static extern bool InternetReadFile(
            IntPtr hRequest,              //[in] 由InternetOpenUrl或者HttpOpenRequest函數返回的句柄
            byte[] pByte, //[out] 接收數據的緩沖區
            int size, //[in] 數據大小
            out int revSize  //[out] 字節讀取數量
        );

        /// <summary>
        /// Keys are header names. Add throws ArgumentException if the same name is added twice and
        /// ArgumentNullException for a null name.
        /// </summary>
        private Dictionary<string, string> headerList = new Dictionary<string, string>();

        public void AddHeader(string header, string value)
        {
            headerList.Add(header, value);
        }

        /// <summary>
        /// bianma names the encoding given to Encoding.GetEncoding, for example "utf-8". An unknown
        /// name throws ArgumentException only after the download has finished and the handles are
        /// closed, and so does WebException when the request could not be sent.
        /// </summary>
        public string GetHtml(string url, string bianma)
        {
            System.Uri aUri = new Uri(url);

            IntPtr hOpen = InternetOpen("asdf\0",
                             INTERNET_OPEN_TYPE_PRECONFIG,
                             null,
                             null,
                             0);

            IntPtr hConnect = InternetConnect(hOpen,     //由InternetOpen 返回的句柄
                              aUri.Host,//服務器域名
                              (uint)aUri.Port,//連接端口
                              null,
                              null,
                              INTERNET_SERVICE_HTTP, //連接http服務
                              0,
                              0);

            // NO_CACHE_WRITE together with RELOAD forces a fresh download from the server and
            // keeps the response out of the local cache; SECURE opens an https address over TLS.
            // The null referer means no Referer header is sent.
            IntPtr hrequest = HttpOpenRequest(hConnect, "GET", aUri.PathAndQuery, HTTP_VERSION, null, null,
                              INTERNET_FLAG_NO_CACHE_WRITE | INTERNET_FLAG_RELOAD | (aUri.Scheme == Uri.UriSchemeHttps ? INTERNET_FLAG_SECURE : 0), 0);

            // The headers added with AddHeader, one "name: value" line each.
            string headers = string.Concat(headerList.Select(h => h.Key + ": " + h.Value + "\r\n"));
            bool sent = HttpSendRequest(hrequest, headers, (uint)headers.Length, 0, 0);

            int g_ciLen;
            int dwByteRead;
            byte[] lpBytesStream;
            g_ciLen = 1024;
            lpBytesStream = new byte[g_ciLen];
            dwByteRead = 0;
            MemoryStream mr = new MemoryStream();
            // Reads in 1024-byte chunks. A 2500-byte body arrives as 1024, 1024 and 452 bytes,
            // then a 0-byte read ends the loop. A false return also ends it and keeps whatever
            // bytes had already arrived.
            while (InternetReadFile(hrequest, lpBytesStream, g_ciLen, out dwByteRead))
            {

                if (dwByteRead > 0)
                {

                    mr.Write(lpBytesStream, 0, dwByteRead);

                }
                else
                {

                    break;

                }

            }


            // Handles are closed in reverse order of opening (request, then connection, then
            // session), so each one closes before the parent it was created from.
            InternetCloseHandle(hrequest);
            InternetCloseHandle(hConnect);
            InternetCloseHandle(hOpen);
            if (!sent)
            {
                throw new System.Net.WebException("HttpSendRequest failed: " + url);
            }

            // Decoding once over the whole buffer keeps multi-byte characters intact even when
            // they straddle two 1024-byte chunks.
            return Encoding.GetEncoding(bianma).GetString(mr.ToArray());
        }
    }
}
