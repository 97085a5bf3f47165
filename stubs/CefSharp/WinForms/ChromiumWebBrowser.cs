// Stand-in for CefSharp.WinForms.ChromiumWebBrowser: fetches pages over plain HTTP, keeps their
// source and a back/forward history, raises the load events, and renders nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        private readonly object sync = new object();
        private readonly object raising = new object();
        private readonly List<string> history = new List<string>();
        private int current = -1;
        private int latestLoad;
        private string initialAddress;
        private Frame page = new Frame("", "");

        public ChromiumWebBrowser(string address)
        {
            initialAddress = address;
        }

        public event EventHandler<AddressChangedEventArgs> AddressChanged;

        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        public string Address => GetMainFrame().Url;

        public BrowserSettings BrowserSettings { get; set; }

        public ILifeSpanHandler LifeSpanHandler { get; set; }

        public void Load(string url)
        {
            Start(url, true);
        }

        public void Back()
        {
            Step(-1);
        }

        public void Forward()
        {
            Step(1);
        }

        public IFrame GetMainFrame()
        {
            lock (sync)
            {
                return page;
            }
        }

        // Posted, so the first load starts only after the creating code has subscribed its events.
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            string url = initialAddress;
            initialAddress = null;
            if (!string.IsNullOrEmpty(url))
            {
                BeginInvoke((MethodInvoker)(() => Load(url)));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Address, Font, new Point(4, 4), ForeColor);
        }

        private void Step(int step)
        {
            string url;
            lock (sync)
            {
                if (current + step < 0 || current + step >= history.Count)
                {
                    return;
                }
                current += step;
                url = history[current];
            }
            Start(url, false);
        }

        private void Start(string url, bool addToHistory)
        {
            int load = Interlocked.Increment(ref latestLoad);
            ThreadPool.QueueUserWorkItem(state => Finish(url, addToHistory, load));
        }

        // Runs on a pool thread; only the most recently started load is kept and reported.
        private void Finish(string url, bool addToHistory, int load)
        {
            Frame loaded = new Frame(url, PageLoader.Fetch(url));
            try
            {
                lock (raising)
                {
                    lock (sync)
                    {
                        if (load != latestLoad || IsDisposed)
                        {
                            return;
                        }
                        page = loaded;
                        if (addToHistory)
                        {
                            history.RemoveRange(current + 1, history.Count - current - 1);
                            history.Add(url);
                            current = history.Count - 1;
                        }
                    }
                    AddressChanged?.Invoke(this, new AddressChangedEventArgs(url));
                    FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs(loaded));
                }
                BeginInvoke((MethodInvoker)Invalidate);
            }
            catch (Exception)
            {
                // A failing handler or a closed window must not end the process from a pool thread.
            }
        }
    }
}
