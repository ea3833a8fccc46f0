using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Xml.Linq;
using Ionic.Zip;
using OfficeMailboxServer;
using Solmeren.Common.Cryptography;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.CommonClasses.Networking;
using Solmeren.OfficeMailbox.Package;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Services;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using VELVENEX.Editor.UI.Common;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Tests.OfficeMailbox
{
    /// <summary>
    /// The office-mailbox stand-in on a free port of 127.0.0.1 with its own data folder (one office
    /// "epoczta3_prv" sending to the voivode's office, user demo/demo), and an AppDomain whose config
    /// file names it as the client endpoint of the contract OfficeMailboxService.UPEv4WebServiceSoap,
    /// as the program's config file does. The client code runs in that domain through Runner. The domain
    /// runs shadow copies of the assemblies, so it loads each as its code first needs it, as the program
    /// does, and not at once all those the test domain has loaded for Tests.dll.
    /// </summary>
    sealed class MailboxSandbox : IDisposable
    {
        static readonly string TestsDll = new Uri(typeof(MailboxSandbox).Assembly.CodeBase).LocalPath;

        readonly MailboxServer server;
        readonly AppDomain domain;

        public string Dir { get; }
        public MailboxRunner Runner { get; }

        public StartRunner NewStartRunner()
        {
            return (StartRunner)domain.CreateInstanceFromAndUnwrap(TestsDll, typeof(StartRunner).FullName);
        }

        public MailboxSandbox()
        {
            Dir = Path.Combine(Path.GetTempPath(), "mailbox-test-" + Guid.NewGuid().ToString("N"));
            string data = Path.Combine(Dir, "data");
            Directory.CreateDirectory(data);
            new XElement("mailbox",
                new XElement("institution", new XAttribute("id", 1), new XAttribute("database", "epoczta3_prv"), new XAttribute("name", "Urząd Gminy Testowo"),
                    new XAttribute("nip", "1111111111"), new XAttribute("receiver", 2),
                    new XElement("address", new XAttribute("symbol", "ul"), new XAttribute("street", "Rynek"), new XAttribute("city", "Testowo"))),
                new XElement("institution", new XAttribute("id", 2), new XAttribute("database", "epoczta3_prv"), new XAttribute("name", "Urząd Wojewódzki"), new XAttribute("receiver", 2)),
                new XElement("user", new XAttribute("id", 7), new XAttribute("institution", 1), new XAttribute("login", "demo"), new XAttribute("password", MailboxStore.Md5("demo")),
                    new XAttribute("first", "Jan"), new XAttribute("last", "Kowalski"), new XAttribute("role", "Sekretarz"))).Save(Path.Combine(data, "mailbox.xml"));

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new MailboxServer("http://127.0.0.1:" + port + "/", data);
            server.Start();

            string config = Path.Combine(Dir, "program.config");
            new XElement("configuration", new XElement("system.serviceModel", new XElement("client",
                new XElement("endpoint", new XAttribute("address", "http://127.0.0.1:" + port + "/UPEv4WebService.asmx"), new XAttribute("binding", "basicHttpBinding"),
                    new XAttribute("contract", "OfficeMailboxService.UPEv4WebServiceSoap"), new XAttribute("name", "UPEv4WebServiceSoap"))))).Save(config);
            domain = AppDomain.CreateDomain(Dir, null, new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(TestsDll), ConfigurationFile = config, ShadowCopyFiles = "true", CachePath = Path.Combine(Dir, "shadow") });
            Runner = (MailboxRunner)domain.CreateInstanceFromAndUnwrap(TestsDll, typeof(MailboxRunner).FullName);
        }

        public void Dispose()
        {
            AppDomain.Unload(domain);
            server.Dispose();
            try { Directory.Delete(Dir, true); } catch { }
        }

        /// <summary>A .zipx package of a resolution of the municipal council.</summary>
        public string NewZipx()
        {
            string path = Path.Combine(Dir, "uchwala.zipx");
            ZipxController.Create(LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie budżetu na rok 2024", true), path).Dispose();
            return path;
        }

        /// <summary>A .zip holding the act XML (akt.xml) of an order of the mayor, with extra bytes beside it.</summary>
        public string NewZip(int extraBytes)
        {
            string path = Path.Combine(Dir, "zarzadzenie.zip");
            var mark = LegalActController.CreateLegalActMark(LegalActType.zarzadzenie, LegalActStatus.Project, new DateTime(2024, 4, 1),
                "12/2024", "Wójt Gminy Testowo", "Wójta Gminy Testowo", "w sprawie regulaminu", true);
            var extra = new byte[extraBytes];
            new Random(5).NextBytes(extra);
            using (var zip = new ZipFile())
            {
                zip.AddEntry("akt.xml", LegalActController.CreateLegalAct(mark).XmlDocument.ToString());
                zip.AddEntry("mapa.bin", extra);
                zip.Save(path);
            }
            return path;
        }
    }

    [Serializable]
    public class SendOutcome
    {
        public int IssueId;
        public string Package;
        public bool Success;
        public string Message;
        public List<string> Progress = new List<string>();
    }

    /// <summary>
    /// The mailbox jobs as the request wizard runs them, in the sandbox domain.
    /// </summary>
    public class MailboxRunner : MarshalByRefObject
    {
        private static OfficeMailboxServiceProxy Join(string password)
        {
            return new OfficeMailboxServiceProxy(new ProxySettings(), new ServiceAuthorizationData("epoczta3_prv", "demo", CryptographyProvider.Encrypt(password)));
        }

        /// <summary>
        /// Joins as demo, opens an issue, builds the XmlRequest of the acts (a .zipx or a .zip with
        /// akt.xml), saves it with its archive package in dir and sends the package.
        /// </summary>
        public SendOutcome BuildAndSend(string dir, string[] actFiles)
        {
            var proxy = Join("demo");
            var outcome = new SendOutcome { IssueId = proxy.CreateIssue().Value };
            var request = new XmlRequest();
            request.Create(new RequestInfo(outcome.IssueId, proxy.GetEmployee(), proxy.GetSender(), proxy.GetDefaultReceiver()) { Number = "WN/1/2024", Date = new DateTime(2024, 5, 6) },
                true, actFiles.Select(f => f.EndsWith(".zipx") ? (ILegalActInfo)new LapxLegalActInfo(f) : new NordariaLegalActInfo(f)).ToArray());
            string work = Path.Combine(dir, "work-" + outcome.IssueId);
            Directory.CreateDirectory(work);
            request.Save(Path.Combine(work, ArchivePackageHelper.REQUEST_DOCUMENT_FILENAME));
            outcome.Package = Path.Combine(dir, outcome.IssueId + "-" + ArchivePackageHelper.ARCHIVE_PACKAGE_FILENAME);
            ArchivePackageHelper.Create(request, outcome.Package);
            proxy.SendProgressChanged += (s, e) => outcome.Progress.Add(e.Entity + "/" + e.Entity2);
            var result = proxy.SendPackage(request.Id, outcome.Package);
            outcome.Success = result.Success;
            outcome.Message = result.Message;
            return outcome;
        }

        public string[] Send(int issueId, string package)
        {
            var result = Join("demo").SendPackage(issueId, package);
            return new[] { result.Success.ToString(), result.Message };
        }

        /// <summary>
        /// "number status" for each sent issue, each followed by "  kind number date title / body file" for its acts.
        /// </summary>
        public string[] ListSent()
        {
            var proxy = Join("demo");
            var lines = new List<string>();
            foreach (int page in proxy.GetPagesID())
            {
                foreach (var issue in proxy.GetEntityOutgoingIssues(page))
                {
                    lines.Add(issue.IssueNumber + " " + issue.Status);
                    lines.AddRange(proxy.GetIssueAttachments(issue.Id).Select(a =>
                        string.Format("  {0} {1} {2} {3} / {4} {5}", a.Kind, a.ActNumber, a.ActDate, a.Title, a.LegislativeBodyNominative, a.FileName)));
                }
            }
            return lines.ToArray();
        }

        public byte[] Download(int issueId, string path)
        {
            var result = Join("demo").GetPackageForIssue(issueId, path);
            return result.Success ? File.ReadAllBytes(path) : null;
        }

        public string JoinWith(string password)
        {
            try
            {
                Join(password);
                return "joined";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
    }

    /// <summary>
    /// The main program's start in the sandbox domain. Its members name no mailbox type, so calling it loads the
    /// mailbox client's assembly no earlier than the program's start does: after the program's assemblies.
    /// </summary>
    public class StartRunner : MarshalByRefObject
    {
        /// <summary>
        /// The main program's start (Program.UpdateFromUpe) on a configuration in dir holding only the office
        /// (DbName) and login (Autologin), with the program's assemblies of WPF controls loaded: the institution,
        /// then the legislative bodies. Gives "name id UpeId" of the main institution and "nominative / genitive"
        /// of each body, as Legislator's configuration reads them.
        /// </summary>
        public string[] DownloadAtStart(string dir)
        {
            VelvenexConfigFile.CustomDirectory = dir;
            VelvenexConfigFile.DEFAULT_FILE_NAME = "Legislator.Data.conf";
            new XElement("Register", new XAttribute("DbName", "epoczta3_prv"),
                new XElement("Autologin", new XAttribute("Login", "demo"), new XAttribute("Password", CryptographyProvider.Encrypt("demo")))).Save(VelvenexConfigFile.DEFAULT_FILE_PATH);
            Assembly.Load("VELVENEX.Export");
            Assembly.Load("Solmeren.Wpf.ControlLibrary.Xps");

            OfficeMailboxHelper.DownloadInstitution();
            OfficeMailboxHelper.DownloadLegislativeBodies();
            return Read(VelvenexConfigFile.DEFAULT_FILE_PATH);
        }

        /// <summary>
        /// The request wizard's join (Solmeren.OfficeMailbox.Forms RequestWizardFormPresenter.JoinOfficeMailboxService:
        /// a plain new proxy) as the first mailbox client of the process, with the program's assemblies of WPF controls
        /// loaded, as when the start downloads nothing: "joined" or the error's message.
        /// </summary>
        public string JoinFirst()
        {
            Assembly.Load("VELVENEX.Export");
            Assembly.Load("Solmeren.Wpf.ControlLibrary.Xps");
            return new MailboxRunner().JoinWith("demo");
        }

        private static string[] Read(string path)
        {
            var config = new Legislator.Configuration.ConfigFile(path);
            var institution = config.Institutions.GetDefault();
            return new[] { institution.InstitutionName + " " + institution.InstitutionId + " " + institution.UpeId }
                .Concat(config.LegislativeBodies.Select(b => b.NameNominative + " / " + b.NameGenitive)).ToArray();
        }
    }
}
