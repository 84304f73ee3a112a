using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Xunit;

namespace Axl.Tests
{
    public class JobsTests
    {
        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>An update server on 127.0.0.1 that offers the version given, once.</summary>
        private static string ServeOffer(string version)
        {
            string address = "http://127.0.0.1:" + FreePort() + "/";
            HttpListener server = new HttpListener();
            server.Prefixes.Add(address);
            server.Start();
            new Thread(() =>
            {
                using (server)
                {
                    HttpListenerContext context = server.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes("<UpdateInformation><Version>" + version + "</Version><News>Faster</News><UpdateAddress>" + address + "setup.exe</UpdateAddress></UpdateInformation>");
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return address;
        }

        private static ParsedUpdateInformation AskUpdateServer(string offered)
        {
            var settings = ConfigurationManager.Instance.ConfigurationSettings.AutoUpdateConfig;
            settings.AutoUpdateServerAddress = ServeOffer(offered);
            return UpdateMgr.Instance.IsNewVersionAvailable(new Uri(settings.AutoUpdateServerAddress), settings.AutoUpdateUserAgent);
        }

        [Fact]
        public void UpdateServerOffersANewerVersionButNotTheSameOne()
        {
            Version running = ConfigurationManager.CurrentVersion;
            string newer = new Version(running.Major + 1, 0, 0, 0).ToString();

            ParsedUpdateInformation offer = AskUpdateServer(newer);
            Assert.NotNull(offer);
            Assert.Equal(newer, offer.Version);
            Assert.Equal("Faster", offer.News);
            Assert.EndsWith("/setup.exe", offer.UpdateAddress);
            Assert.Equal(newer, new AutoUpdateVM(offer).NewVersionAvailable);

            Assert.Null(AskUpdateServer(running.ToString()));
        }

        [Fact]
        public void JobCenterShowsTheJobQueuePageOfThePrinter()
        {
            JobCenterWebBrowserVM jobCenter = new JobCenterWebBrowserVM();
            jobCenter.LoadUrlJobCenter("127.0.0.1:8080");
            Assert.Equal("http://127.0.0.1:8080/hp/device/webAccess/index.htm?content=job_queue&core=y", jobCenter.UrlJobCenter.ToString());
        }
    }
}
