/*
 * Runs MetricService against a local HttpListener that records each upload's FileName header, the
 * status it answered and the body in a blocking queue. The constructor empties the metrics folder,
 * points MetricConfig.MetricUrl by reflection at a free loopback port, and starts a background
 * thread that serves requests; Dispose stops the upload task and closes the listener, which ends
 * that thread. The test switches the answer from 500 to 200 to check that a failed upload keeps
 * the file and a successful one removes it.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using PrivoNia.Config;
using PrivoNia.MetricDatum;
using Xunit;

namespace PrivoNia.Tests
{
    /// <summary>
    /// The metrics server is an HttpListener on a free port of 127.0.0.1, made the MetricUrl.
    /// </summary>
    public class MetricServiceTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly BlockingCollection<Tuple<string, int, string>> posts = new BlockingCollection<Tuple<string, int, string>>();
        /// <summary>
        /// Written by the test and read by the serving thread for each request, hence volatile; 500
        /// makes every upload fail until the test sets 200.
        /// </summary>
        private volatile int status = 500;

        public MetricServiceTests()
        {
            // Removing older files means only this test's metrics file is there to upload.
            Directory.CreateDirectory(MetricConfig.Instance.MetricsPath);
            foreach (string file in Directory.GetFiles(MetricConfig.Instance.MetricsPath))
            {
                File.Delete(file);
            }

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/metrics/";
            probe.Stop();
            // Set on the shared instance, so every upload during the test goes to this listener.
            typeof(MetricConfig).GetProperty("MetricUrl").SetValue(MetricConfig.Instance, url);
            // HttpListener requires a prefix that ends with a slash, as this one does.
            this.listener.Prefixes.Add(url);
            this.listener.Start();
            new Thread(this.Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            // Stopping the task before closing the listener keeps further uploads from going to a
            // closed server.
            TaskService.Instance.Stop("UploadMetricsTask");
            this.listener.Close();
        }

        [Fact]
        public void RecordedMetricsAreUploadedAndTheFileIsKeptUntilSent()
        {
            MetricService service = MetricService.Initialize(true);
            service.AddDevice("printer-1", "queue", "driver", "model", "PN1", "FW1", false, "3", "1.0", true, false, AlertStat.ShowAlways, AlertStat.ShowNever);
            service.AddButtonClick("Upgrade", "Home", string.Empty, 1, "printer-1");
            string path = service.FilePath;
            string name = Path.GetFileName(path);

            // Uploads every 300 ms from now on (Start puts the new lapse in force under Mono too).
            TaskService.Instance.Edit("UploadMetricsTask", TimeSpan.FromMilliseconds(300));
            TaskService.Instance.Start("UploadMetricsTask");

            // The server fails: the file is posted with the click, in general and on the device.
            string body = this.NextPost(name, 500);
            Assert.Contains("<Id>printer-1</Id>", body);
            // The driver type "3" passed to AddDevice appears as v3 in the upload.
            Assert.Contains("<DriverType>v3</DriverType>", body);
            Assert.Equal(2, Regex.Matches(body, "<Name>Upgrade</Name>").Count);
            Assert.True(File.Exists(path));

            // The kept file goes again at the next upload, and once sent it is removed.
            this.status = 200;
            // The retried body equals the failed one, so nothing was added to or lost from the
            // kept file between the attempts.
            Assert.Equal(body, this.NextPost(name, 200));
            // The file is removed only after the 200 answer reaches the service, so the test waits
            // up to 10 seconds for it.
            Assert.True(SpinWait.SpinUntil(() => !File.Exists(path), 10000));
        }

        /// <summary>
        /// Takes posts until it finds one for the given file with the given status, dropping the
        /// others, such as a 500 post still queued when 200 is wanted; any wait longer than 10
        /// seconds fails the test.
        /// </summary>
        private string NextPost(string fileName, int answered)
        {
            Tuple<string, int, string> post;
            do
            {
                Assert.True(this.posts.TryTake(out post, 10000), "no upload of " + fileName);
            }
            while (post.Item1 != fileName || post.Item2 != answered);

            return post.Item3;
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    // GetContext blocks until a request arrives; closing the listener makes it
                    // throw, and the catches below end the thread quietly.
                    HttpListenerContext context = this.listener.GetContext();
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    // The status is read once, so the answer sent and the one recorded agree even
                    // if the test changes it meanwhile.
                    int answer = this.status;
                    context.Response.StatusCode = answer;
                    context.Response.Close();
                    this.posts.Add(Tuple.Create(context.Request.Headers["FileName"], answer, body));
                }
            }
            catch (HttpListenerException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }
    }
}
