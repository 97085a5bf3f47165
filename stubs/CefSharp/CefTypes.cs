// Stand-in for CefSharp's settings, event, frame, handler and cookie types; not the real library.
using System;
using System.Threading.Tasks;

namespace CefSharp
{
    public enum CefState
    {
        Default,
        Enabled,
        Disabled
    }

    public class BrowserSettings
    {
        public CefState FileAccessFromFileUrls { get; set; }

        public CefState UniversalAccessFromFileUrls { get; set; }

        public CefState WebSecurity { get; set; }
    }

    public class AddressChangedEventArgs : EventArgs
    {
        internal AddressChangedEventArgs(string address)
        {
            Address = address;
        }

        public string Address { get; }
    }

    public class FrameLoadEndEventArgs : EventArgs
    {
        internal FrameLoadEndEventArgs(IBrowser browser)
        {
            Browser = browser;
        }

        public IBrowser Browser { get; }
    }

    public interface IBrowser
    {
        IFrame MainFrame { get; }
    }

    public interface IFrame
    {
        string Url { get; }

        Task<string> GetSourceAsync();
    }

    public interface IWebBrowser
    {
        void Load(string url);
    }

    public interface ILifeSpanHandler
    {
        bool OnBeforePopup(IWebBrowser chromiumWebBrowser, string targetUrl);
    }

    public class Cookie
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public string Domain { get; set; }
    }

    public interface ICookieVisitor : IDisposable
    {
        bool Visit(Cookie cookie, int count, int total, ref bool deleteCookie);
    }

    public interface ICookieManager
    {
        bool VisitAllCookies(ICookieVisitor visitor);
    }

    // A loaded page (address and source); it is also the browser whose main frame it is.
    internal class Frame : IBrowser, IFrame
    {
        private readonly string source;

        public Frame(string url, string source)
        {
            Url = url;
            this.source = source;
        }

        public string Url { get; }

        public IFrame MainFrame => this;

        public Task<string> GetSourceAsync() => Task.FromResult(source);
    }
}
