// A stand-in for the game's server (see Server.cs): its command line.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public const int DefaultPort = 18080;

        /// <summary>
        /// GameServer [port] [data folder]: serves the data folder (default: data/ beside the program) on
        /// http://127.0.0.1:port/ (default 18080), after packing data-src/ beside the program into it.
        /// Runs until Ctrl+C or the process is ended.
        /// </summary>
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
            string baseDir = AppContext.BaseDirectory;
            string dataFolder = args.Length > 1 ? args[1] : Path.Combine(baseDir, "data");
            string dataSrc = Path.Combine(baseDir, "data-src");

            using (Server server = Server.Start(port, dataFolder, Directory.Exists(dataSrc) ? dataSrc : null))
            {
                Console.WriteLine("Game server stand-in on {0}, data {1}", server.Url, Path.GetFullPath(dataFolder));
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
