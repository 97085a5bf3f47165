using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DotRas;
using Pdd;

namespace PddCaiji.Tests
{
    /// <summary>
    /// Starts the main program in this process through its own Program.Main, behind its expiry check:
    /// timer4 of the window is stopped when the window first waits for messages, before a tick can
    /// be handled. The start finds saved settings, an INI file and an active dial-up connection.
    /// </summary>
    public static class CaijiApp
    {
        public static readonly string Dir = Application.StartupPath;
        public static readonly Fm_Caiji Main;

        static CaijiApp()
        {
            StandIns.Ensure();
            File.Delete(Path.Combine(Dir, "AppInfo.ast"));
            File.WriteAllText(Path.Combine(Dir, "AppInfo.ast"), "{\"dic1\":{\"txt_xL1\":\"10\",\"sort\":\"3\",\"cb_brand\":\"1\"}}");
            File.WriteAllText(Path.Combine(Dir, "config.ini"), "[config]\nZH=user1\nMiMa=pw1\nCishu=50\nSyBh=1\n");
            new RasDialer { EntryName = "宽带连接", Credentials = new System.Net.NetworkCredential("user1", "pw1") }.Dial();
            Fm_Caiji found = null;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is Fm_Caiji && found == null)
                    {
                        Ui.Get<System.Windows.Forms.Timer>(form, "timer4").Stop();
                        found = (Fm_Caiji)form;
                    }
                }
            };
            Application.Idle += idle;
            Ui.StartUiThread(() =>
            {
                new Fm_Caiji().Dispose();
                typeof(Fm_Caiji).Assembly.GetType("PddCaiji.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] });
            });
            Ui.WaitUntil(() => found != null);
            Application.Idle -= idle;
            Main = found;
        }

        /// <summary>
        /// Opens another main window on the program's UI thread, as at a new start: its timer4 is
        /// stopped before it is shown.
        /// </summary>
        public static Fm_Caiji NewWindow()
        {
            return Ui.On(Main, () =>
            {
                Fm_Caiji window = new Fm_Caiji();
                Ui.Get<System.Windows.Forms.Timer>(window, "timer4").Stop();
                window.Show();
                return window;
            });
        }
    }

    /// <summary>
    /// Starts the link grabber through its own Program.Main with one argument, after the main
    /// program (both share the settings store) and on its UI thread: Mono's drawing libraries are
    /// not safe to use from two UI threads at once, so its message loop runs inside the other.
    /// </summary>
    public static class UrlCaijiApp
    {
        public static readonly Fm_UrlCaiji Main;

        static UrlCaijiApp()
        {
            GC.KeepAlive(CaijiApp.Main);
            Fm_UrlCaiji found = null;
            Ui.Begin(CaijiApp.Main, () => typeof(Fm_UrlCaiji).Assembly.GetType("Pdd.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new[] { "1" } }));
            Ui.WaitUntil(() => (found = (Fm_UrlCaiji)Ui.OpenForm("Fm_UrlCaiji")) != null);
            Main = found;
        }
    }
}
