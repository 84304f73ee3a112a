/*
 * Gives each test its own copy of the media list and profiles in a new temporary folder, lets the
 * test change that copy, then serves it through PrinterWebServicesHost on a free loopback port.
 * Address builds service URLs under the host, and Dispose stops the host before deleting the
 * folder.
 */
namespace Ncc.Tests
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using PrinterWebServices;

    /// <summary>
    /// A copy of the stand-in's papers and profiles in a temporary folder, served on 127.0.0.1.
    /// </summary>
    public sealed class PrinterFixture : IDisposable
    {
        private readonly PrinterWebServicesHost host;

        /// <summary>
        /// prepare runs after the copy and before the host starts, so the host serves the changed
        /// files from its first request.
        /// </summary>
        public PrinterFixture(Action<string> prepare = null)
        {
            this.DataFolder = Path.Combine(Path.GetTempPath(), "ncc-tests-" + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            Directory.CreateDirectory(Path.Combine(this.DataFolder, "profiles"));
            File.Copy(Path.Combine(source, "media.xml"), Path.Combine(this.DataFolder, "media.xml"));
            foreach (string profile in Directory.GetFiles(Path.Combine(source, "profiles")))
            {
                File.Copy(profile, Path.Combine(this.DataFolder, "profiles", Path.GetFileName(profile)));
            }

            prepare?.Invoke(this.DataFolder);

            // Port 0 makes the system pick a free port, which is released again so the host can
            // bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            this.host = new PrinterWebServicesHost(this.DataFolder, port);
            this.host.Start();
        }

        public string DataFolder { get; private set; }

        /// <summary>
        /// The service name is appended to the host's base address; PaperManagementService47, for
        /// example, gives that service's URL on this host.
        /// </summary>
        public string Address(string service)
        {
            return this.host.BaseAddress + service;
        }

        public void Dispose()
        {
            // The host is disposed first, so no request reads the files while they are being
            // deleted.
            this.host.Dispose();
            Directory.Delete(this.DataFolder, true);
        }
    }
}
