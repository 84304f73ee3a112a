namespace HostIO.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;
    using Com.Hp.Evraria.Lfp.HostIO;
    using PrinterStandIn;
    using Xunit;

    public class PrinterStandInTests : IDisposable
    {
        private readonly string uploads = Path.Combine(Path.GetTempPath(), "hostio-tests-" + Guid.NewGuid().ToString("N"));
        private readonly int httpPort = FreePort();
        private readonly int rawPort = FreePort();
        private readonly PrinterServer printer;

        public PrinterStandInTests()
        {
            this.printer = new PrinterServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "printer"), this.uploads);
            this.printer.Start(new[] { this.httpPort }, this.rawPort);
        }

        public void Dispose()
        {
            this.printer.Dispose();
            Directory.Delete(this.uploads, true);
        }

        [Fact]
        public void ContextReadsStatusInfoInksAndAlertsFromThePrinter()
        {
            Context context = new Context(new Address { Name = "127.0.0.1:" + this.httpPort, Type = AddressType.AT_TCP, UID = "tcp://127.0.0.1" }, "LEDMCapPrinter");
            Assert.True(context.Validate());
            context.SetTimeout(10000000);

            Assert.Equal(PrinterStatusState.Ready, context.GetPrinterStatus().Single().State);

            PrinterInfo info = context.GetPrinterInfo();
            Assert.Equal("HP DesignJet T730", info.ProductName);
            Assert.Equal("CN00STANDIN", info.SerialNumber);
            Assert.Equal("AXP_01_27_05.2", info.FWVersion);

            InkSystemStatus inks = context.GetPrinterInkSystemStatus();
            Assert.Equal(4, inks.Cartridges.Count);
            Cartridge cyan = inks.Cartridges.First();
            Assert.Equal(SuppliesColors.Cyan, cyan.Data.Color);
            Assert.Equal(CartridgeStatus.Low, cyan.Status);
            Assert.Equal(130000, cyan.Capacity);
            Assert.Equal(12, 100 - (cyan.Consumed * 100 / cyan.Capacity));
            Assert.Equal(SuppliesColors.Cyan | SuppliesColors.Magenta | SuppliesColors.Yellow | SuppliesColors.Black, inks.Printheads.Single().Data.Color);
            Assert.Equal(ConsumableType.MaintenanceCartridge, inks.InkSysKits.Single().ConsumableType);

            PrinterAlert[] alerts = context.GetPrinterAlerts().ToArray();
            Assert.Equal(new[] { "cartridgeLow", "trayEmpty" }, alerts.Select(a => a.AlertId));
            Assert.Equal(PrinterAlertSeverity.Warning, alerts[0].Severity);
            Assert.Equal("Cyan", alerts[0].Description.Name);
            Assert.Equal("ink", alerts[0].Description.Type);
            Assert.Equal(1, alerts[0].Description.Index);
        }

        [Fact]
        public void ContextGivesNullWhereNoPrinterAnswers()
        {
            Context context = new Context(new Address { Name = "127.0.0.1:" + FreePort(), Type = AddressType.AT_TCP }, "SNMPCapPrinter");
            context.SetTimeout(2000000);
            Assert.Null(context.GetPrinterInfo());
            Assert.Null(context.GetPrinterStatus());
        }

        [Fact]
        public void FirmwareSentOnTheRawPortReachesThePrinterWhole()
        {
            byte[] firmware = Enumerable.Range(0, 300000).Select(i => (byte)(i * 31)).ToArray();
            using (ManualResetEvent saved = new ManualResetEvent(false))
            using (HTTPClient client = new HTTPClient(this.rawPort))
            {
                this.printer.Uploaded += (sender, file) => saved.Set();
                client.SetTimeout(10000000);
                client.SetConnectionType(AddressType.AT_TCP);
                client.SendCommandEx("WRITE", "127.0.0.1", string.Empty, firmware, string.Empty);
                Assert.Equal(0, client.LastError);
                Assert.True(saved.WaitOne(TimeSpan.FromSeconds(10)));
            }

            Assert.Equal(firmware, File.ReadAllBytes(this.printer.Uploads.Single()));
        }

        [Fact]
        public void DocumentsAreServedOverHttpsWithACertificateTheTestMakes()
        {
            int port = FreePort();
            this.printer.StartHttps(port, this.MakeCertificate());
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://127.0.0.1:" + port + "/DevMgmt/ProductStatusDyn.xml");
            request.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
            request.Timeout = 10000;
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                Assert.Contains("<pscat:StatusCategory>ready</pscat:StatusCategory>", reader.ReadToEnd());
            }
        }

        /// <summary>Makes a self-signed certificate for 127.0.0.1 with openssl (Mono has no CertificateRequest).</summary>
        private X509Certificate2 MakeCertificate()
        {
            foreach (string arguments in new[]
            {
                "req -x509 -newkey rsa:2048 -nodes -subj /CN=127.0.0.1 -days 1 -keyout key.pem -out cert.pem",
                "pkcs12 -export -inkey key.pem -in cert.pem -out cert.pfx -passout pass:test -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1"
            })
            {
                using (Process openssl = Process.Start(new ProcessStartInfo("openssl", arguments) { WorkingDirectory = this.uploads, UseShellExecute = false, RedirectStandardError = true }))
                {
                    openssl.StandardError.ReadToEnd();
                    Assert.True(openssl.WaitForExit(30000) && openssl.ExitCode == 0, "openssl " + arguments);
                }
            }

            return new X509Certificate2(Path.Combine(this.uploads, "cert.pfx"), "test");
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
