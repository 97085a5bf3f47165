using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PddCaiji.Tests
{
    /// <summary>
    /// Starts the stand-in server once for the test run and points this process at the stand-ins, as
    /// stubs/start.sh does for a user: http_proxy, the desktop stand-ins on PATH and in the Mono
    /// registry, and a log of what they were asked to open.
    /// </summary>
    public static class StandIns
    {
        public static readonly string Root = FindRoot();
        public static readonly string DesktopLog = Path.Combine(Path.GetTempPath(), "desktop-stub-" + Guid.NewGuid().ToString("N") + ".log");
        private static Process server;

        static StandIns()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The server ends with this process: the shell stops it when the pipe from here closes.
            string command = "python3 '" + Root + "/stubs/server/server.py' --port " + port + " & read line; kill $!";
            server = Process.Start(new ProcessStartInfo("sh", "-c \"" + command + "\"") { UseShellExecute = false, RedirectStandardInput = true });
            Ui.WaitUntil(() =>
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            });
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            Environment.SetEnvironmentVariable("PATH", Root + "/stubs/desktop:" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Root + "/stubs/desktop/registry");
            Environment.SetEnvironmentVariable("DESKTOP_STUB_LOG", DesktopLog);
        }

        public static void Ensure()
        {
        }

        /// <summary>
        /// Waits for the desktop stand-ins to record a line containing the text.
        /// </summary>
        public static string Opened(string text)
        {
            string line = null;
            Ui.WaitUntil(() => File.Exists(DesktopLog) && (line = Array.Find(File.ReadAllLines(DesktopLog), l => l.Contains(text))) != null);
            return line;
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "PddCaiji.slnx")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }
    }
}
