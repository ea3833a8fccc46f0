using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;
using Solmeren.Common.Cryptography;
using VELVENEX.Editor.Services;
using Xunit;

namespace Tests.EditorServices
{
    /// <summary>
    /// Sign-in to Sollalor through ServicesProvider.Connect against the stand-in server (stubs/SollalorServer)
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
    }
}
