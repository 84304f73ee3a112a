/*
 * Tests SdkContext against an address where no printer listens. One test checks that a failed
 * status query returns an empty string and logs the SDK connection error text through the shared
 * SdkLogger. The other checks that DiscardPrinter returns 0 the first time, -1 the second, and
 * leaves the context without a device.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using IXVEVO.SdkInterop;
using Xunit;

namespace SdkInterop.Tests
{
    public class SdkContextTests
    {
        /// <summary>
        /// Binding to port 0 lets the system pick a free loopback port; stopping the listener
        /// leaves that port closed, so connecting to it fails.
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
        public void AnUnreachablePrinterIsLoggedWithTheSdkErrorText()
        {
            var texts = new List<string>();
            // The handler is kept in a variable so the finally block can detach it from the
            // singleton logger, where it would otherwise keep collecting text after this test
            // ends.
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
            // The second discard returns -1 because the device is already released, and the status
            // query still returns an empty string.
            Assert.Equal(-1, context.DiscardPrinter());
            Assert.Equal("", context.GetPrinterStatus());
        }
    }
}
