// Stands in for the softphone program (the IP softphone that the client starts with "Use softphone" ticked): prints the arguments it was started with and runs until it is ended.
using System;

namespace Softphone
{
    /// <summary>
    /// Softphone -m PA -h window -t type -e extension -l language -i address, as the client starts
    /// it. The client asks the softphone to close by a window message; under Mono no window message
    /// reaches another process, so the stand-in runs until it is stopped by its process id.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Softphone started: {0}", string.Join(" ", args));
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
