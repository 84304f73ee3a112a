// Stand-in for a printer (a device, not a rebuilt printer): it serves, on 127.0.0.1, the printer's
// documents from a folder of files (over HTTP, and over HTTPS when given a certificate) and saves
// what a firmware upload sends, over HTTP
// (POST /LFPWebServices/PI/PM/Upload.xml) or as raw bytes on a TCP port (9100 on a printer). It
// takes maintenance jobs (POST /Jobs/JobList, answered with the job's Location; the job's state is
// the document Jobs/Job.xml of the folder) and wakes up (POST /DevMgmt/WakeUp): from then on a
// status category inPowerSave is reported as ready.
namespace PrinterStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Security;
    using System.Net.Sockets;
    using System.Security.Authentication;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Threading;

    /// <summary>The serving logic of the printer stand-in, started by the program or by a test.</summary>
    public sealed class PrinterServer : IDisposable
    {
        public const string UploadPath = "/LFPWebServices/PI/PM/Upload.xml";

        public const string JobListPath = "/Jobs/JobList";

        public const string WakeUpPath = "/DevMgmt/WakeUp";

        private readonly string documentsFolder;
        private readonly string uploadFolder;
        private readonly List<HttpListener> listeners = new List<HttpListener>();
        private readonly List<string> uploads = new List<string>();
        private readonly List<string> jobs = new List<string>();
        private TcpListener rawListener;
        private TcpListener httpsListener;
        private int count;
        private int jobCount;
        private volatile bool awake;

        /// <param name="documentsFolder">Folder whose files are served: the URL path /DevMgmt/ProductStatusDyn.xml is the file DevMgmt/ProductStatusDyn.xml in it.</param>
        /// <param name="uploadFolder">Folder where the uploads are saved.</param>
        public PrinterServer(string documentsFolder, string uploadFolder)
        {
            this.documentsFolder = Path.GetFullPath(documentsFolder);
            this.uploadFolder = Path.GetFullPath(uploadFolder);
            Directory.CreateDirectory(this.uploadFolder);
        }

        /// <summary>Raised with the path of each saved upload.</summary>
        public event EventHandler<string> Uploaded;

        /// <summary>Gets the paths of the uploads saved so far.</summary>
        public IList<string> Uploads
        {
            get
            {
                lock (this.uploads)
                {
                    return this.uploads.ToArray();
                }
            }
        }

        /// <summary>Gets the tickets of the maintenance jobs received so far.</summary>
        public IList<string> Jobs
        {
            get
            {
                lock (this.jobs)
                {
                    return this.jobs.ToArray();
                }
            }
        }

        /// <summary>Starts listening on 127.0.0.1: HTTP on each of <paramref name="httpPorts"/>, raw TCP on <paramref name="rawPort"/> (0: none).</summary>
        public void Start(IEnumerable<int> httpPorts, int rawPort)
        {
            foreach (int port in httpPorts)
            {
                HttpListener listener = new HttpListener();
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                this.listeners.Add(listener);
                new Thread(() => this.ServeHttp(listener)) { IsBackground = true, Name = "http " + port }.Start();
            }

            if (rawPort != 0)
            {
                this.rawListener = new TcpListener(IPAddress.Loopback, rawPort);
                this.rawListener.Start();
                new Thread(this.ServeRaw) { IsBackground = true, Name = "raw " + rawPort }.Start();
            }
        }

        /// <summary>Starts answering GET requests for the documents over HTTPS on 127.0.0.1, with the given certificate (with its private key).</summary>
        public void StartHttps(int port, X509Certificate2 certificate)
        {
            this.httpsListener = new TcpListener(IPAddress.Loopback, port);
            this.httpsListener.Start();
            TcpListener listener = this.httpsListener;
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try
                    {
                        client = listener.AcceptTcpClient();
                    }
                    catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException || ex is InvalidOperationException)
                    {
                        return;
                    }

                    new Thread(() => this.AnswerHttps(client, certificate)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true, Name = "https " + port }.Start();
        }

        public void Dispose()
        {
            if (this.httpsListener != null)
            {
                this.httpsListener.Stop();
                this.httpsListener = null;
            }

            foreach (HttpListener listener in this.listeners)
            {
                listener.Close();
            }

            this.listeners.Clear();
            if (this.rawListener != null)
            {
                this.rawListener.Stop();
                this.rawListener = null;
            }
        }

        private void ServeHttp(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException || ex is InvalidOperationException)
                {
                    return;
                }

                try
                {
                    this.Answer(context);
                }
                catch (Exception ex) when (ex is IOException || ex is HttpListenerException)
                {
                    Console.Error.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + ": " + ex.Message);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            Console.WriteLine(request.HttpMethod + " " + path);
            if (request.HttpMethod == "POST" && path == UploadPath)
            {
                this.Save("upload", request.InputStream);
                Reply(context.Response, 200, "text/xml", "<Location>/LFPWebServices/PI/PM/PackageManagerStatus.xml</Location>");
                return;
            }

            if (request.HttpMethod == "POST" && path == JobListPath)
            {
                using (StreamReader ticket = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    lock (this.jobs)
                    {
                        this.jobs.Add(ticket.ReadToEnd());
                    }
                }

                context.Response.AddHeader("Location", "http://" + request.Url.Authority + JobListPath + "/" + Interlocked.Increment(ref this.jobCount));
                Reply(context.Response, 201, "text/plain", string.Empty);
                return;
            }

            if (request.HttpMethod == "POST" && path == WakeUpPath)
            {
                this.awake = true;
                Reply(context.Response, 200, "text/plain", "OK");
                return;
            }

            string file = this.FindDocument(path.StartsWith(JobListPath + "/", StringComparison.Ordinal) ? "/Jobs/Job.xml" : path);
            if (request.HttpMethod != "GET")
            {
                Reply(context.Response, 405, "text/plain", "Method not allowed");
            }
            else if (file == null)
            {
                Reply(context.Response, 404, "text/plain", "Not found");
            }
            else
            {
                string text = File.ReadAllText(file);
                Reply(context.Response, 200, ContentType(file), this.awake ? text.Replace(">inPowerSave<", ">ready<") : text);
            }
        }

        private static string ContentType(string file)
        {
            return file.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) ? "text/xml" : "text/html";
        }

        /// <summary>Gives the file of the documents folder that a URL path names, or null.</summary>
        private string FindDocument(string urlPath)
        {
            string file = Path.GetFullPath(Path.Combine(this.documentsFolder, Uri.UnescapeDataString(urlPath).TrimStart('/')));
            return file.StartsWith(this.documentsFolder + Path.DirectorySeparatorChar, StringComparison.Ordinal) && File.Exists(file) ? file : null;
        }

        private static void Reply(HttpListenerResponse response, int status, string contentType, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = contentType + "; charset=utf-8";
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }

        private void AnswerHttps(TcpClient client, X509Certificate2 certificate)
        {
            using (client)
            using (SslStream tls = new SslStream(client.GetStream()))
            {
                try
                {
                    tls.AuthenticateAsServer(certificate, false, SslProtocols.Tls12, false);
                    StreamReader reader = new StreamReader(tls, Encoding.ASCII);
                    string[] requestLine = (reader.ReadLine() ?? string.Empty).Split(' ');
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }

                    string path = requestLine.Length > 1 ? new Uri(new Uri("https://127.0.0.1/"), requestLine[1]).AbsolutePath : "/";
                    Console.WriteLine("HTTPS " + requestLine[0] + " " + path);
                    string file = requestLine[0] == "GET" ? this.FindDocument(path) : null;
                    byte[] body = Encoding.UTF8.GetBytes(file == null ? "Not found" : File.ReadAllText(file));
                    string head = (file == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") + "\r\nContent-Type: " + (file == null ? "text/plain" : ContentType(file))
                        + "; charset=utf-8\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    tls.Write(headBytes, 0, headBytes.Length);
                    tls.Write(body, 0, body.Length);
                    tls.Flush();
                }
                catch (Exception ex) when (ex is IOException || ex is AuthenticationException || ex is UriFormatException)
                {
                    Console.Error.WriteLine("HTTPS: " + ex.Message);
                }
            }
        }

        private void ServeRaw()
        {
            TcpListener listener = this.rawListener;
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException || ex is InvalidOperationException)
                {
                    return;
                }

                new Thread(() =>
                {
                    using (client)
                    {
                        Console.WriteLine("raw job from " + client.Client.RemoteEndPoint);
                        this.Save("raw", client.GetStream());
                    }
                }) { IsBackground = true }.Start();
            }
        }

        private void Save(string kind, Stream data)
        {
            string file = Path.Combine(this.uploadFolder, kind + "-" + DateTime.UtcNow.ToString("yyyyMMddHHmmss") + "-" + Interlocked.Increment(ref this.count) + ".bin");
            using (FileStream output = File.Create(file))
            {
                data.CopyTo(output);
            }

            lock (this.uploads)
            {
                this.uploads.Add(file);
            }

            Console.WriteLine("saved " + file);
            EventHandler<string> handler = this.Uploaded;
            if (handler != null)
            {
                handler(this, file);
            }
        }
    }
}
