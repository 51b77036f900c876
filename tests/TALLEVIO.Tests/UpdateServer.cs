/*
 * Runs the Python update-server stub as a child process on a free loopback port. The constructor
 * picks the port, starts python3 with the script, port and folder, sets RootUrl, then waits for
 * the port to accept connections. Standard-error lines collect in a builder that Log reads, and
 * Dispose kills the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TALLEVIO.Tests
{
    /// <summary>
    /// Test helper: the update server stand-in (stubs/server.py) on a free port of 127.0.0.1, serving
    /// stubs/server or the folder given; Log holds the requests it answered.
    /// </summary>
    public sealed class UpdateServer : IDisposable
    {
        private readonly Process process;
        private readonly StringBuilder log = new StringBuilder();
        public readonly string RootUrl;

        public UpdateServer() : this(Path.Combine(RunFolder.Stubs, "server"))
        {
        }

        internal UpdateServer(string folder)
        {
            // Port 0 makes the OS choose a free port; the listener is stopped so that the Python
            // process can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string arguments = "\"" + Path.Combine(RunFolder.Stubs, "server.py") + "\" " + port + " \"" + folder + "\"";
            process = Process.Start(new ProcessStartInfo("python3", arguments) { UseShellExecute = false, RedirectStandardError = true });
            // Error lines arrive on another thread, so appends and Log share the lock on the
            // builder.
            process.ErrorDataReceived += (sender, e) => { lock (log) log.AppendLine(e.Data); };
            process.BeginErrorReadLine();
            RootUrl = "http://127.0.0.1:" + port + "/_dataservice";
            // Up to 100 tries, 100 ms apart, so about 10 seconds; the constructor returns on the
            // first connection and also returns without error if none succeeds.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public string Log
        {
            get { lock (log) return log.ToString(); }
        }

        public void Dispose()
        {
            process.Kill();
        }
    }
}
