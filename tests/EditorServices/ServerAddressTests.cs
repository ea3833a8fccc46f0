/*
 * Checks how ServerAddresManager derives its WCF and REST addresses from the service URL in a
 * configuration file loaded through the shared dependency container. Each test loads a fresh
 * temporary config, sets the URL, and only then creates the manager and calls Initalize.
 */
using System;
using System.IO;
using System.Reflection;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using VELVENEX.Editor.Services;
using Xunit;

namespace Tests.EditorServices
{
    /// <summary>
    /// The service address as ServerAddresManager takes it from the configuration file's Sollalor
    /// setting. The controllers come from the shared container, registered once for the test run by
    /// ConfigurationControllersTests (same collection).
    /// </summary>
    [Collection("ConfigFile")]
    public class ServerAddressTests : IDisposable
    {
        /// <summary>
        /// A random name per test instance keeps runs from sharing a config file; Dispose deletes
        /// it.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "sollalor-" + Guid.NewGuid().ToString("N") + ".conf");

        public ServerAddressTests()
        {
            // Fails fast unless the container registrations this class relies on were made.
            Assert.True(Tests.LegislatorConfiguration.ConfigurationControllersTests.registered.Value);
        }

        public void Dispose()
        {
            if (File.Exists(file)) File.Delete(file);
        }

        private static ServerAddresManager AddressesFor(string file, string url)
        {
            var config = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            config.LoadConfigFile(file, true);
            config.ConfigFile.SollalorSettings.SollalorServiceUrl = url;
            var addresses = new ServerAddresManager();
            addresses.Initalize();
            return addresses;
        }

        [Fact]
        public void ConfiguredServiceUrlGivesTheWcfAndRestAddresses()
        {
            var addresses = AddressesFor(file, "http://127.0.0.1:18741/ws");

            // Worked example: the base URL with path /ws gives a WCF address with a trailing
            // slash, and a REST address made of scheme, host and port only.
            Assert.Equal("http://127.0.0.1:18741/ws/", addresses.AddressWcf);
            Assert.Equal("http://127.0.0.1:18741", addresses.AddressRestApi);
            Assert.True(addresses.UseRestApi);
        }

        [Fact]
        public void LocalLawHostIsForcedToHttps()
        {
            var addresses = AddressesFor(file, "http://local-law.example/ws/");

            // For this host only the REST address switches to https; the WCF address keeps http.
            Assert.Equal("https://local-law.example", addresses.AddressRestApi);
            Assert.Equal("http://local-law.example/ws/", addresses.AddressWcf);
        }
    }
}
