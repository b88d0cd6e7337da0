// Stand-in for the vendor's web service (not to be had here), written for this program.
// mono ApiServer.exe <port> <dataFolder>: serves http://127.0.0.1:<port>/ only, keeping its data in the folder,
// which starts from seed.json beside this program.
using System;
using System.IO;

namespace ApiServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port;
            if (args.Length != 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono ApiServer.exe <port> <dataFolder>");
                return 2;
            }
            var store = new Store(args[1], Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json"));
            new Server(store).Run(port);
            return 0;
        }
    }
}
