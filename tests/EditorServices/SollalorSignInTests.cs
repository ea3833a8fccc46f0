using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;
using Solmeren.Common.Cryptography;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.LegalActsService;
using Xunit;
using LegalActMark = DALDADOR.Common.LegalActs.LegalActMark;

namespace Tests.EditorServices
{
    /// <summary>
    /// Sign-in to Sollalor, and the amendment wizard's calls after it, through ServicesProvider.Connect against the stand-in server (stubs/SollalorServer)
    /// on 127.0.0.1, reached through the configuration file's Sollalor service address.
    /// </summary>
    [Collection("ConfigFile")]
    public class SollalorSignInTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sollalor-signin-" + Guid.NewGuid().ToString("N"));
        private readonly SollalorServer.SollalorServer server;

        public SollalorSignInTests()
        {
            Assert.True(Tests.LegislatorConfiguration.ConfigurationControllersTests.registered.Value);
            Directory.CreateDirectory(dir);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new SollalorServer.SollalorServer(address + "/", Path.Combine(dir, "data"));
            server.Users.AddUser("jan.kowalski", "Tajne#2026", 55, false, "Editor");
            server.Start();

            var config = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            config.LoadConfigFile(Path.Combine(dir, "Legislator.Data.conf"), true);
            config.ConfigFile.SollalorSettings.SollalorServiceUrl = address;
            config.ConfigFile.Institutions.Add(new InstitutionData { InstitutionId = 1, InstitutionName = "Urząd Miasta", IsMain = true, UpeId = 55 });
            // HttpClientProvider keeps one client for the process; point it at this server.
            new HttpClientProvider(address).CreateNewClientWithToken(null);
            ServicesProvider.Disconnect();
        }

        public void Dispose()
        {
            ServicesProvider.Disconnect();
            server.Dispose();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SignInLoadsTheUserAndRolesAndAWrongPasswordIsRefused()
        {
            Assert.ThrowsAny<Exception>(() => ServicesProvider.Connect("jan.kowalski", CryptographyProvider.Encrypt("zle"), false));
            Assert.False(ServicesProvider.IsInstanceInicialized);

            ServicesProvider.Connect("jan.kowalski", CryptographyProvider.Encrypt("Tajne#2026"), false);

            var services = ServicesProvider.Instance;
            Assert.True(services.IsConnected);
            Assert.Equal("jan.kowalski", services.LoggedUser.Login);
            Assert.Equal(55, services.LoggedUser.InstitutionId);
            Assert.True(services.IsUerInEditorRole());
            Assert.False(services.IsUerInAdminRole());
        }

        [Fact]
        public void TheAmendmentWizardFindsThePublishedActReadsItsMarkAndDownloadsIt()
        {
            // The start page's "Nowy akt zmieniający": after the sign-in, the amendment wizard lists the institution's
            // acts (SelectLegalActForm's search), reads the chosen act's mark and downloads the act into the working folder.
            // One act published in institution 55, as the publishing path leaves it on the server.
            var act = Path.Combine(dir, "akt.zipx");
            using (var zip = ZipFile.Open(act, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("akt.xml").Open(), Encoding.UTF8))
                writer.Write("<uchwala><metryka numer=\"XII/45/2024\" data=\"2024-03-05T00:00:00Z\" nazwa=\"uchwala\"><tytul>w sprawie budżetu gminy</tytul></metryka></uchwala>");
            server.Store.SavePart("seed", 1, File.ReadAllBytes(act));
            server.Store.Merge("seed", "akt.zipx");
            var metric = server.Store.ReadTitle("seed", "akt.zipx");
            Assert.NotEqual(0, server.Store.SaveDocument(new System.Collections.Generic.Dictionary<string, object> {
                { "InstitutionId", 55 }, { "DocumentMetric", metric },
                { "FileModels", new System.Collections.ArrayList { new System.Collections.Generic.Dictionary<string, object> {
                    { "Name", "akt.zipx" }, { "FileIdentiefier", "seed" }, { "IsZipxAttachment", true } } } } }));

            ServicesProvider.Connect("jan.kowalski", CryptographyProvider.Encrypt("Tajne#2026"), false);
            var service = ServicesProvider.Instance.LegalActsService;

            var found = service.Search(new LegalActSearchFilter(), LegalActRole.Metric, true).Single();
            Assert.Equal("XII/45/2024", found.Number);
            Assert.Equal(new DateTime(2024, 3, 5), found.Date.Value.Date);
            Assert.Equal("w sprawie budżetu gminy", found.Title);

            var mark = LegalActMark.Load(service.GetMark(found.Id).Result);
            Assert.Equal("XII/45/2024", mark.Mark.Number);
            Assert.Equal(55, mark.InstitutionId);

            var local = Path.Combine(dir, found.Id + ".zipx");
            Assert.True(service.GetUnifiedLegalActLapx(found.Id, local).Success);
            Assert.Equal(File.ReadAllBytes(act), File.ReadAllBytes(local));
        }
    }
}
