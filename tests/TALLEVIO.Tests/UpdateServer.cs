using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TALLEVIO.Tests
{
    /// <summary>Test helper: the update server stand-in (stubs/server.py) on a free port of 127.0.0.1.</summary>
    public sealed class UpdateServer : IDisposable
    {
        private readonly Process process;
        public readonly string RootUrl;

        public UpdateServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(RunFolder.Stubs, "server.py") + "\" " + port) { UseShellExecute = false });
            RootUrl = "http://127.0.0.1:" + port + "/_dataservice";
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

        public void Dispose()
        {
            process.Kill();
        }
    }
}
