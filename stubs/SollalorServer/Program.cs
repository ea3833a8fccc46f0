// Stand-in for the Sollalor REST services (the publication server that VELVENEX.Editor.Services' FileUploadSrvice,
// PublishDocumentApiService and AttachmentsRestApiClient call), written for this project.
// Start: SollalorServer.exe <port> [data folder]; it listens on http://127.0.0.1:<port>/ until Enter or end of input.
// Accounts: SollalorServer.exe adduser <data folder> <login> <password> <institution id> [role ...] (e.g. admin, editor).
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace SollalorServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length >= 5 && args[0] == "adduser")
            {
                new UserStore(Directory.CreateDirectory(args[1]).FullName).AddUser(args[2], args[3], int.Parse(args[4]), false, args.Skip(5).ToArray());
                return 0;
            }
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: SollalorServer <port> [data folder]");
                return 2;
            }
            var data = args.Length > 1 ? args[1] : Path.Combine(Environment.CurrentDirectory, "SollalorData");
            using (var server = new SollalorServer(string.Format("http://127.0.0.1:{0}/", port), data))
            {
                server.Start();
                Console.WriteLine("Sollalor stand-in on http://127.0.0.1:{0}/ (data: {1})", port, Path.GetFullPath(data));
                if (Console.ReadLine() == null)
                    Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
