// Part of the stand-in for CefSharp: fetches a page with one plain HTTP/1.0 request, through the
// proxy named by http_proxy (or HTTP_PROXY) when one is set. Not the real library.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace CefSharp
{
    internal static class PageLoader
    {
        // Returns the decoded body of the page at url, or "" when it cannot be fetched.
        public static string Fetch(string url)
        {
            try
            {
                Uri target = new Uri(url);
                string proxy = Environment.GetEnvironmentVariable("http_proxy");
                if (string.IsNullOrEmpty(proxy))
                {
                    proxy = Environment.GetEnvironmentVariable("HTTP_PROXY");
                }
                bool viaProxy = !string.IsNullOrEmpty(proxy) && (target.Scheme == "http" || target.Scheme == "https");
                if (!viaProxy && target.Scheme != "http")
                {
                    return "";
                }
                Uri peer = viaProxy ? new Uri(proxy.Contains("://") ? proxy : "http://" + proxy) : target;
                string cookies = Cef.Cookies.HeaderFor(target.Host);
                string request = "GET " + (viaProxy ? target.AbsoluteUri : target.PathAndQuery) + " HTTP/1.0\r\n"
                    + "Host: " + target.Authority + "\r\n"
                    + (cookies.Length > 0 ? "Cookie: " + cookies + "\r\n" : "")
                    + "Connection: close\r\n\r\n";
                MemoryStream response = new MemoryStream();
                using (TcpClient client = new TcpClient { ReceiveTimeout = 30000, SendTimeout = 30000 })
                {
                    client.Connect(peer.Host, peer.Port);
                    byte[] bytes = Encoding.UTF8.GetBytes(request);
                    client.GetStream().Write(bytes, 0, bytes.Length);
                    client.GetStream().CopyTo(response);
                }
                return ReadBody(response.ToArray(), target.Host);
            }
            catch (Exception)
            {
                return "";
            }
        }

        // Stores the response's cookies and decodes its body with the Content-Type charset or UTF-8.
        private static string ReadBody(byte[] response, string host)
        {
            string text = Encoding.GetEncoding("iso-8859-1").GetString(response);
            int headerEnd = text.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            if (headerEnd < 0)
            {
                return "";
            }
            Encoding encoding = Encoding.UTF8;
            foreach (string line in text.Substring(0, headerEnd).Split(new[] { "\r\n" }, StringSplitOptions.None))
            {
                int colon = line.IndexOf(':');
                string name = colon > 0 ? line.Substring(0, colon).Trim().ToLowerInvariant() : "";
                string value = colon > 0 ? line.Substring(colon + 1).Trim() : "";
                int charset = value.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
                if (name == "set-cookie")
                {
                    Cef.Cookies.Store(value, host);
                }
                else if (name == "content-type" && charset >= 0)
                {
                    try
                    {
                        encoding = Encoding.GetEncoding(value.Substring(charset + 8).Split(';')[0].Trim('"', ' '));
                    }
                    catch (ArgumentException)
                    {
                    }
                }
            }
            return encoding.GetString(response, headerEnd + 4, response.Length - headerEnd - 4);
        }
    }
}
