// Stand-in for the office-mailbox SOAP service, written for this project: starts MailboxServer on
// 127.0.0.1. Without a mailbox.xml in the data folder it writes a starting one (two institutions of
// the database epoczta3_prv, one user "demo" with the password "demo").
using System;
using System.IO;
using System.Threading;
using System.Xml.Linq;

namespace OfficeMailboxServer
{
    public static class Program
    {
        /// <summary>
        /// OfficeMailboxServer.exe &lt;port&gt; &lt;data folder&gt;; runs until the process is ended.
        /// </summary>
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("OfficeMailboxServer <port> <data folder>");
                return 1;
            }

            Directory.CreateDirectory(args[1]);
            string mailbox = Path.Combine(args[1], "mailbox.xml");
            if (!File.Exists(mailbox))
            {
                Start().Save(mailbox);
                Console.WriteLine("Wrote " + mailbox);
            }

            string prefix = "http://127.0.0.1:" + port + "/";
            var server = new MailboxServer(prefix, args[1]);
            server.Start();
            Console.WriteLine("Office mailbox service on " + prefix + " from " + args[1]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static XElement Start()
        {
            return new XElement("mailbox",
                new XElement("institution", new XAttribute("id", 1), new XAttribute("database", "epoczta3_prv"), new XAttribute("name", "Urząd Gminy Przykładowo"),
                    new XAttribute("nip", "0000000000"), new XAttribute("receiver", 2),
                    new XElement("address", new XAttribute("symbol", "ul"), new XAttribute("street", "Rynek"), new XAttribute("building", "1"),
                        new XAttribute("postcode", "00-001"), new XAttribute("post", "Przykładowo"), new XAttribute("city", "Przykładowo"), new XAttribute("country", "PL")),
                    new XElement("contact", new XAttribute("type", "Email"), new XAttribute("value", "urzad@przykladowo.example")),
                    new XElement("body", new XAttribute("id", 1), new XAttribute("nominative", "Rada Gminy Przykładowo"), new XAttribute("genitive", "Rady Gminy Przykładowo"))),
                new XElement("institution", new XAttribute("id", 2), new XAttribute("database", "epoczta3_prv"), new XAttribute("name", "Urząd Wojewódzki"),
                    new XAttribute("receiver", 2)),
                new XElement("user", new XAttribute("id", 1), new XAttribute("institution", 1), new XAttribute("login", "demo"),
                    new XAttribute("password", MailboxStore.Md5("demo")), new XAttribute("first", "Jan"), new XAttribute("last", "Kowalski"),
                    new XAttribute("role", "Sekretarz"), new XAttribute("email", "jan.kowalski@przykladowo.example")),
                new XElement("user", new XAttribute("id", 2), new XAttribute("institution", 2), new XAttribute("login", "wojewoda"),
                    new XAttribute("password", MailboxStore.Md5("wojewoda")), new XAttribute("first", "Anna"), new XAttribute("last", "Nowak")));
        }
    }
}
