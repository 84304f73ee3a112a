// Stand-in for the printer's SOAP web services: the program that runs them on 127.0.0.1.
namespace PrinterWebServices
{
    using System;
    using System.IO;
    using System.Threading;

    /// <summary>
    /// Starts the stand-in: PrinterWebServices [--port N] [--data FOLDER]. The data folder holds
    /// media.xml and profiles/; by default the data folder beside the program, on port 8088.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8088;
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                {
                    port = int.Parse(args[i + 1]);
                }
                else if (args[i] == "--data")
                {
                    data = args[i + 1];
                }
                else
                {
                    Console.Error.WriteLine("usage: PrinterWebServices [--port N] [--data FOLDER]");
                    return 2;
                }
            }

            using (var host = new PrinterWebServicesHost(data, port))
            {
                host.Start();
                Console.WriteLine("Printer web services stand-in on " + host.BaseAddress + " with " + data + "; press Enter to stop.");
                if (Console.ReadLine() == null)
                {
                    // No console (started in the background): run until the process is ended.
                    Thread.Sleep(Timeout.Infinite);
                }
            }

            return 0;
        }
    }
}
