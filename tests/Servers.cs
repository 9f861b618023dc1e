/*
 * Runs a python3 HTTP server or a pyftpdlib FTP server as a child process that serves a folder on
 * a free loopback port. Http and Ftp pick the port with FreePort and pass it to the constructor,
 * which starts the process and returns only once the port accepts a TCP connection. Dispose kills
 * the process. The assembly attribute makes xUnit run the tests one at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Local servers on 127.0.0.1 for the tests: python3's static HTTP server and pyftpdlib.</summary>
    public sealed class LocalServer : IDisposable
    {
        public readonly int Port;
        public readonly string Root;
        readonly Process m_process;

        LocalServer(string python, string args, int port, string root)
        {
            Port = port;
            Root = root;
            // Both output streams are redirected and read asynchronously so the child never blocks
            // on a full pipe.
            m_process = Process.Start(new ProcessStartInfo(python, args) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            m_process.ErrorDataReceived += (s, e) => { };
            m_process.BeginErrorReadLine();
            m_process.BeginOutputReadLine();
            // Up to 100 tries, 100 ms apart, give the server about ten seconds to bind before the
            // constructor throws.
            for (int i = 0; i < 100; i++)
            {
                try { using (var c = new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException("server did not start: " + python + " " + args);
        }

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ut_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static int FreePort()
        {
            // Binding to port 0 lets the OS choose a free port, which is read back and released
            // for the server to bind.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static LocalServer Http(string root)
        {
            int port = FreePort();
            return new LocalServer("python3", $"-m http.server {port} --bind 127.0.0.1 --directory \"{root}\"", port, root);
        }

        public static LocalServer Ftp(string root, string user, string password)
        {
            int port = FreePort();
            return new LocalServer("/usr/bin/python3", $"-m pyftpdlib -i 127.0.0.1 -p {port} -u {user} -P {password} -d \"{root}\" -w", port, root);
        }

        public void Dispose()
        {
            // Kill throws if the process has already exited, and any failure here is swallowed.
            try { m_process.Kill(); m_process.WaitForExit(5000); } catch (Exception) { }
        }
    }
}
