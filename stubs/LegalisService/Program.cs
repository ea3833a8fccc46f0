// Stand-in for the SIP Legalis web service, written for this project: starts LegalisServer.
using System;
using System.Threading;

namespace LegalisService
{
    public static class Program
    {
        /// <summary>
        /// LegalisService.exe &lt;prefix, e.g. http://localhost:5077/&gt; &lt;data folder with acts.json&gt;; runs until
        /// the process is ended. The program reaches it through the app setting LegalisServiceUrl.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("LegalisService <prefix> <data folder>");
                return 1;
            }

            var server = new LegalisServer(args[0], args[1]);
            server.Start();
            Console.WriteLine("Legalis service on " + args[0] + " from " + args[1]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
