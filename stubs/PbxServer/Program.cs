// Stand-in for the phone system and its CA server: starts the server on 127.0.0.1 and reads far-end commands from standard input.
using System;
using System.IO;

namespace PbxServer
{
    /// <summary>
    /// PbxServer [port] [data file]: port 33334 and pbxdata.xml beside the program by default.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 33334;
            string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pbxdata.xml");
            CPbxServer server = new CPbxServer(CPbxData.Load(file));
            server.Start(port);
            Console.WriteLine("PbxServer on 127.0.0.1:{0}, data {1}", port, file);
            Console.WriteLine(CPbxServer.Help);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!server.Command(line))
                    return 0;
            }
            // Without standard input (started in the background) the server runs until it is stopped.
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            return 0;
        }
    }
}
