// Stand-in for the preemptive solutions server: the program that serves a folder of solution files
// on 127.0.0.1 until it is stopped.
namespace SolutionsServer
{
    using System;
    using System.Threading;

    public static class Program
    {
        /// <summary>SolutionsServer folder [port]</summary>
        public static int Main(string[] args)
        {
            int port = 8080;
            if (args.Length < 1 || args.Length > 2 || (args.Length == 2 && !int.TryParse(args[1], out port)))
            {
                Console.Error.WriteLine("usage: SolutionsServer folder [port]");
                return 2;
            }

            using (ManualResetEvent stop = new ManualResetEvent(false))
            using (PreemptiveServerStandIn server = new PreemptiveServerStandIn(args[0]))
            {
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                server.Start(port);
                Console.WriteLine("solutions server stand-in at " + server.Url + ", serving " + args[0] + ". Ctrl+C stops it.");
                stop.WaitOne();
            }

            return 0;
        }
    }
}
