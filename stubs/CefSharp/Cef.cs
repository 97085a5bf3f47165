// Stand-in for CefSharp's Cef class and its process-wide cookie store; not the real library.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CefSharp
{
    public static class Cef
    {
        internal static readonly CookieStore Cookies = new CookieStore();

        public static ICookieManager GetGlobalCookieManager()
        {
            return Cookies;
        }
    }

    // Cookies are identified by name and domain; a later one replaces an earlier one.
    internal class CookieStore : ICookieManager
    {
        private readonly List<Cookie> cookies = new List<Cookie>();

        public bool VisitAllCookies(ICookieVisitor visitor)
        {
            Cookie[] all;
            lock (cookies)
            {
                all = cookies.ToArray();
            }
            for (int i = 0; i < all.Length; i++)
            {
                bool delete = false;
                visitor.Visit(all[i], i, all.Length, ref delete);
            }
            visitor.Dispose();
            return true;
        }

        // Keeps the name=value of a Set-Cookie header from host, under its Domain attribute if any.
        public void Store(string setCookie, string host)
        {
            string[] parts = setCookie.Split(';');
            int equals = parts[0].IndexOf('=');
            if (equals <= 0)
            {
                return;
            }
            Cookie cookie = new Cookie { Name = parts[0].Substring(0, equals).Trim(), Value = parts[0].Substring(equals + 1).Trim(), Domain = host };
            foreach (string part in parts.Skip(1).Select(p => p.Trim()))
            {
                if (part.StartsWith("domain=", StringComparison.OrdinalIgnoreCase) && part.Length > 7)
                {
                    cookie.Domain = part.Substring(7);
                }
            }
            lock (cookies)
            {
                cookies.RemoveAll(c => c.Name == cookie.Name && string.Equals(c.Domain, cookie.Domain, StringComparison.OrdinalIgnoreCase));
                cookies.Add(cookie);
            }
        }

        // The Cookie header value for a request to host: "a=1; b=2", or "" when no domain matches.
        public string HeaderFor(string host)
        {
            lock (cookies)
            {
                return string.Join("; ", cookies.Where(c => Matches(host, c.Domain.TrimStart('.'))).Select(c => c.Name + "=" + c.Value));
            }
        }

        private static bool Matches(string host, string domain)
        {
            return host.Equals(domain, StringComparison.OrdinalIgnoreCase) || host.EndsWith("." + domain, StringComparison.OrdinalIgnoreCase);
        }
    }
}
