using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using TorraLia.Display.Cache;
using Xunit;

// The caches and switches of the library are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorraLia.Display.Tests
{
    /// <summary>
    /// Starts the catalogue stand-in (stubs/catalogue) on a free loopback port, points
    /// CabinetCache at it before any catalogue call, and ends it afterwards.
    /// </summary>
    public sealed class CatalogueServer : IDisposable
    {
        private readonly Process _server;

        public CatalogueServer()
        {
            string root = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "catalogue")))
                root = Path.GetDirectoryName(root);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            _server = Process.Start(new ProcessStartInfo("python3", $"-m http.server --bind 127.0.0.1 --directory stubs/catalogue {port}")
            {
                WorkingDirectory = root,
                RedirectStandardError = true
            });
            _server.BeginErrorReadLine();

            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port)) break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }

            CabinetCache.SetUrls($"http://127.0.0.1:{port}/data", $"http://127.0.0.1:{port}/data");
        }

        public void Dispose()
        {
            _server.Kill();
            _server.Dispose();
        }
    }

    [CollectionDefinition("Catalogue")]
    public class CatalogueCollection : ICollectionFixture<CatalogueServer> { }
}
