// Stand-in for a printer: the program that starts the printer stand-in's server until it is stopped.
namespace PrinterStandIn
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;

    public static class Program
    {
        /// <summary>
        /// PrinterStandIn [documents folder] [--http 80,8080] [--raw 9100] [--uploads folder] [--https 443 --cert file.pfx [--cert-password text]]
        /// </summary>
        public static int Main(string[] args)
        {
            string here = AppDomain.CurrentDomain.BaseDirectory;
            string documents = Path.Combine(here, "printer");
            string uploads = Path.Combine(Path.GetTempPath(), "PrinterStandIn-uploads");
            int[] httpPorts = { 80, 8080 };
            int rawPort = 9100;
            int httpsPort = 443;
            string certificate = null;
            string certificatePassword = string.Empty;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--http":
                            httpPorts = args[++i].Split(',').Select(int.Parse).ToArray();
                            break;
                        case "--raw":
                            rawPort = int.Parse(args[++i]);
                            break;
                        case "--https":
                            httpsPort = int.Parse(args[++i]);
                            break;
                        case "--cert":
                            certificate = args[++i];
                            break;
                        case "--cert-password":
                            certificatePassword = args[++i];
                            break;
                        case "--uploads":
                            uploads = args[++i];
                            break;
                        default:
                            documents = args[i];
                            break;
                    }
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException)
            {
                Console.Error.WriteLine("usage: PrinterStandIn [documents folder] [--http 80,8080] [--raw 9100] [--uploads folder] [--https 443 --cert file.pfx [--cert-password text]]");
                return 2;
            }

            using (ManualResetEvent stop = new ManualResetEvent(false))
            using (PrinterServer server = new PrinterServer(documents, uploads))
            {
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                server.Start(httpPorts, rawPort);
                if (certificate != null)
                {
                    server.StartHttps(httpsPort, new X509Certificate2(certificate, certificatePassword));
                }

                Console.WriteLine("printer stand-in on 127.0.0.1: HTTP " + string.Join(",", httpPorts) + ", raw " + rawPort + (certificate != null ? ", HTTPS " + httpsPort : string.Empty)
                    + "; documents " + documents + "; uploads " + uploads + ". Ctrl+C stops it.");
                stop.WaitOne();
            }

            return 0;
        }
    }
}
