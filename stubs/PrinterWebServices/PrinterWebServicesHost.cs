// Stand-in for the printer's SOAP web services (paper management and calibrations), which run on
// the printer itself. It answers on 127.0.0.1 from papers and profiles held in files.
namespace PrinterWebServices
{
    using System;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Linq;
    using System.Threading;
    using System.Xml.Linq;

    /// <summary>
    /// HTTP listener that reads SOAP 1.1 requests, hands their body to the paper management or the
    /// calibrations service, and writes the answer or a SOAP fault.
    /// </summary>
    public sealed class PrinterWebServicesHost : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener listener = new HttpListener();
        private readonly PaperManagement paperManagement;
        private readonly Calibrations calibrations;
        private readonly object gate = new object();
        private Thread thread;

        /// <summary>
        /// Creates the host over a data folder holding media.xml and a profiles folder.
        /// </summary>
        public PrinterWebServicesHost(string dataFolder, int port)
        {
            var store = new MediaStore(dataFolder);
            this.paperManagement = new PaperManagement(store);
            this.calibrations = new Calibrations(store);
            this.BaseAddress = "http://127.0.0.1:" + port + "/";
            this.listener.Prefixes.Add(this.BaseAddress);
        }

        /// <summary>
        /// Gets the address the services answer on; any path below it reaches them.
        /// </summary>
        public string BaseAddress { get; private set; }

        public void Start()
        {
            this.listener.Start();
            this.thread = new Thread(this.Serve) { IsBackground = true, Name = "PrinterWebServices" };
            this.thread.Start();
        }

        public void Dispose()
        {
            if (this.listener.IsListening)
            {
                this.listener.Stop();
            }

            this.listener.Close();
        }

        private void Serve()
        {
            while (this.listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (InvalidOperationException)
                {
                    return;
                }

                this.Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            int status = 200;
            XElement body;
            try
            {
                XElement request;
                try
                {
                    request = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                }
                catch (Exception exception)
                {
                    throw new SoapFault("soap:Client", "The request is not a SOAP message: " + exception.Message);
                }

                lock (this.gate)
                {
                    body = this.paperManagement.Answer(request) ?? this.calibrations.Answer(request);
                }

                if (body == null)
                {
                    throw new SoapFault("soap:Client", "Unknown operation " + request.Name);
                }
            }
            catch (SoapFault fault)
            {
                status = 500;
                body = Fault(fault.Code, fault.Message);
            }
            catch (Exception exception)
            {
                status = 500;
                body = Fault("soap:Server", exception.Message);
            }

            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body));
            byte[] bytes = Encoding.UTF8.GetBytes(new XDeclaration("1.0", "utf-8", null) + envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            using (Stream output = context.Response.OutputStream)
            {
                output.Write(bytes, 0, bytes.Length);
            }
        }

        private static XElement Fault(string code, string message)
        {
            return new XElement(Soap + "Fault", new XElement("faultcode", code), new XElement("faultstring", message));
        }
    }

    /// <summary>
    /// A request that the services refuse with a SOAP fault.
    /// </summary>
    public sealed class SoapFault : Exception
    {
        public SoapFault(string code, string message)
            : base(message)
        {
            this.Code = code;
        }

        public string Code { get; private set; }
    }
}
