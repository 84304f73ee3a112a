/*
 * These tests send a firmware upgrade from a Printer implementation to an HttpListener on a free
 * local port, which plays the device's web service. The server thread answers exactly two requests
 * and then ends. The Printer records every status change and sets Done on End or Error, so each
 * test waits with a timeout and then checks the final status. The first test checks that the
 * uploaded bytes arrive unchanged and that the status XML is parsed; the second checks that one
 * Printer never receives status changes from another Printer's upgrade.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RalriNex;
using RalriNex.Data;
using RalriNex.Utils;
using Xunit;

namespace RalriNex.Tests
{
    public class UpgradeTests
    {
        /// <summary>
        /// Only OnStatusChange has any logic; Ip and FirmwareFilePath just tell the upgrade where
        /// to send what.
        /// </summary>
        private class Printer : IPrinterInterface
        {
            public string Ip { get; set; }
            public string FirmwareFilePath { get; set; }
            public HttpSenderStatus Last;
            /// <summary>
            /// Done is set on either terminal status, End or Error, so callers must still check
            /// Last after the wait to tell success from failure.
            /// </summary>
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();

            public void OnStatusChange(float percentage, HttpSenderStatus status, string errorMessage)
            {
                Last = status;
                if (status == HttpSenderStatus.End || status == HttpSenderStatus.Error) Done.Set();
            }
        }

        /// <summary>
        /// Binding to port 0 lets the operating system pick a free port; the listener is stopped
        /// again so that HttpListener can bind that port afterwards.
        /// </summary>
        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void FirmwareIsUploadedWholeAndStatusIsRead()
        {
            int port = FreePort();
            // Each byte is i * 7 truncated to a byte, for example i = 37 gives 259, which becomes
            // 3; the varied content makes a truncated or reordered upload fail the equality check.
            byte[] firmware = Enumerable.Range(0, 100000).Select(i => (byte)(i * 7)).ToArray();
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, firmware);
            byte[] received = null;
            string status = "<pkgm:PackageManagerStatus xmlns:pkgm=\"http://www.hp.com/pkgm\"><CurrentFW><ReleaseName>FW_2.0</ReleaseName></CurrentFW>"
                + "<CurrentUpgradeStatus><Status>Idle</Status></CurrentUpgradeStatus></pkgm:PackageManagerStatus>";

            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                var server = new Thread(() =>
                {
                    // The first test sends two requests, the upload and the status read, so the
                    // loop serves exactly two and the thread then ends.
                    for (int n = 0; n < 2; n++)
                    {
                        var ctx = listener.GetContext();
                        string reply = status;
                        // Only a POST to the upload path has its body captured, and it is answered
                        // with the location of the status document; every other request receives
                        // the status XML.
                        if (ctx.Request.HttpMethod == "POST" && ctx.Request.Url.AbsolutePath == "/LFPWebServices/PI/PM/Upload.xml")
                        {
                            var ms = new MemoryStream();
                            ctx.Request.InputStream.CopyTo(ms);
                            // received is written on the server thread and read after Done.Wait,
                            // by which point the upload reply has already been sent.
                            received = ms.ToArray();
                            reply = "<Location>/LFPWebServices/PI/PM/PackageManagerStatus.xml</Location>";
                        }
                        byte[] body = Encoding.UTF8.GetBytes(reply);
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                }) { IsBackground = true };
                server.Start();

                // Ip carries the port as well, because the listener is not on the default HTTP
                // port.
                var printer = new Printer { Ip = "127.0.0.1:" + port, FirmwareFilePath = file };
                printer.SendUpgrade(1);
                Assert.True(printer.Done.Wait(TimeSpan.FromSeconds(30)));
                Assert.Equal(HttpSenderStatus.End, printer.Last);
                Assert.Equal(firmware, received);

                // This is the server's second request; it receives the status XML, which is read
                // back as typed Items.
                PackageManagerStatus pms = printer.GetPackageManagerStatus();
                var fw = pms.Items.OfType<PackageManagerStatusCurrentFW>().Single();
                Assert.Equal("FW_2.0", fw.ReleaseName);
                Assert.Equal("Idle", pms.Items.OfType<PackageManagerStatusCurrentUpgradeStatus>().Single().Status);
            }
        }

        [Fact]
        public void ASecondUpgradeIsNotReportedToTheFirstCaller()
        {
            int port = FreePort();
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[1000]);

            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                var server = new Thread(() =>
                {
                    for (int n = 0; n < 2; n++)
                    {
                        var ctx = listener.GetContext();
                        // The body is drained without being kept, because this test checks only
                        // the statuses reported to each Printer.
                        ctx.Request.InputStream.CopyTo(Stream.Null);
                        byte[] body = Encoding.UTF8.GetBytes("<Location>/LFPWebServices/PI/PM/PackageManagerStatus.xml</Location>");
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                }) { IsBackground = true };
                server.Start();

                var first = new Printer { Ip = "127.0.0.1:" + port, FirmwareFilePath = file };
                first.SendUpgrade(1);
                Assert.True(first.Done.Wait(TimeSpan.FromSeconds(30)));
                first.Last = HttpSenderStatus.ReadyForSend;

                // The second Printer has the same address and file but is a separate object, so it
                // has its own Done and Last.
                var second = new Printer { Ip = first.Ip, FirmwareFilePath = file };
                second.SendUpgrade(1);
                Assert.True(second.Done.Wait(TimeSpan.FromSeconds(30)));
                Assert.Equal(HttpSenderStatus.End, second.Last);
                Assert.Equal(HttpSenderStatus.ReadyForSend, first.Last);
            }
        }
    }
}
