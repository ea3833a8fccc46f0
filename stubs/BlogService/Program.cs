// Stand-in for the blog web service, written for this project: starts BlogServer.
using System;
using System.Threading;

namespace BlogService
{
    public static class Program
    {
        /// <summary>
        /// BlogService.exe &lt;prefix, e.g. http://127.0.0.1:8733/&gt; &lt;data folder&gt;; runs until the process is ended.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("BlogService <prefix> <data folder>");
                return 1;
            }

            var server = new BlogServer(args[0], args[1]);
            server.Start();
            Console.WriteLine("Blog service on " + args[0] + " from " + args[1]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
