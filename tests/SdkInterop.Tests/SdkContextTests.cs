using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using IXVEVO.SdkInterop;
using Xunit;

namespace SdkInterop.Tests
{
    public class SdkContextTests
    {
        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public async Task PrinterStatusIsTheDocumentThePrinterServes()
        {
            int port = FreePort();
            string status = "<PrinterStatus><Overview><MostRelevantStatus>Awake</MostRelevantStatus></Overview></PrinterStatus>";
            string path = null;
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task server = Task.Run(() =>
            {
                HttpListenerContext request = listener.GetContext();
                path = request.Request.Url.AbsolutePath;
                byte[] body = Encoding.UTF8.GetBytes(status);
                request.Response.OutputStream.Write(body, 0, body.Length);
                request.Response.Close();
            });

            try
            {
                var context = new SdkContext("127.0.0.1:" + port, "model");

                Assert.Equal(status, context.GetPrinterStatus());
                Assert.Same(server, await Task.WhenAny(server, Task.Delay(10000)));
                Assert.Equal("/Sdk/PrinterStatus.xml", path);
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public void AnUnreachablePrinterIsLoggedWithTheSdkErrorText()
        {
            var texts = new List<string>();
            LogSdkEventHandler handler = data => texts.Add(data.Text);
            SdkLogger.Instance.OnLoggedEvent += handler;

            try
            {
                var context = new SdkContext("127.0.0.1:" + FreePort(), "model");

                Assert.Equal("", context.GetPrinterStatus());
                Assert.Contains(texts, text => text.EndsWith("RESULT_ERROR_CONNECTION: There is no response from the printer."));
            }
            finally
            {
                SdkLogger.Instance.OnLoggedEvent -= handler;
            }
        }

        [Fact]
        public void ADiscardedPrinterIsReleasedOnlyOnce()
        {
            var context = new SdkContext("127.0.0.1:" + FreePort(), "model");

            Assert.Equal(0, context.DiscardPrinter());
            Assert.True(context.IsDeviceNull());
            Assert.Equal(-1, context.DiscardPrinter());
            Assert.Equal("", context.GetPrinterStatus());
        }
    }
}
