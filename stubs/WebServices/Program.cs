// Stand-in for the maker's web services (catalogue, models, Select, update manifest): the console
// entry point, written from the add-in's client code.
using System;
using System.Threading;

namespace WebServices
{
    public static class Program
    {
        /// <summary>
        /// Usage: WebServices.exe [--port 5000] [--data &lt;folder&gt;]. Serves until Ctrl+C.
        /// </summary>
        public static int Main(string[] args)
        {
            var port = 5000;
            var data = StandInServer.DefaultDataFolder;
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length && int.TryParse(args[i + 1], out port))
                {
                    i++;
                }
                else if (args[i] == "--data" && i + 1 < args.Length)
                {
                    data = args[++i];
                }
                else
                {
                    Console.Error.WriteLine("Usage: WebServices.exe [--port 5000] [--data <folder>]");
                    return 2;
                }
            }

            using (var stopped = new ManualResetEventSlim())
            using (var server = new StandInServer(data, port) { Log = Console.Out })
            {
                Console.CancelKeyPress += (sender, e) =>
                {
                    e.Cancel = true;
                    stopped.Set();
                };
                server.Start();
                Console.WriteLine($"Serving {data} at {server.BaseUri}");
                stopped.Wait();
            }
            return 0;
        }
    }
}
