/*
 * Life-span handler of the embedded browser: a page that asks for a new window opens in the same
 * browser instead.
 */
using CefSharp;

namespace Pdd
{
    public class OpenPageSelf : ILifeSpanHandler
    {
        public bool OnBeforePopup(IWebBrowser chromiumWebBrowser, string targetUrl)
        {
            chromiumWebBrowser.Load(targetUrl);
            return true;
        }
    }
}
