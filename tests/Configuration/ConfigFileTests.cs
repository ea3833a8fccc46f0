/*
 * Tests the static configuration store. The constructor points the store at a fresh temporary
 * folder, and StartWith picks a file name, writes a bare root element if no valid file exists and
 * reloads the static lists. Each test then writes values through the Set methods and reads them
 * back through the Get methods. A few tests also read the raw file text to check what is kept on
 * disk. The paths and lists are static, so the constructor and Dispose reset the directory and
 * default file name around every test. The shared collection keeps these tests from running in
 * parallel with the others that touch the same statics.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using CommonShared.Enumerations;
using Solmeren.CommonClasses.Networking;
using Solmeren.Zipx.Package.Properties.Formatting;
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using Xunit;

namespace Tests.Configuration
{
    /// <summary>
    /// ConfigFile keeps its paths and lists in statics, so these tests share one collection.
    /// </summary>
    [Collection("ConfigFile")]
    public class ConfigFileTests : IDisposable
    {
        /// <summary>
        /// A separate folder per test instance, named with a GUID in "N" format (32 hex digits, no
        /// dashes). The constructor does not create it; the code under test or the test itself
        /// does.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cfg-" + Guid.NewGuid().ToString("N"));

        public ConfigFileTests()
        {
            // DEFAULT_FILE_PATH is built from this directory and the file name, as the first test
            // checks against Path.Combine(dir, name).
            ConfigFile.CustomDirectory = dir;
            // Reset here because an earlier test may have left another name in the static.
            ConfigFile.DEFAULT_FILE_NAME = "VELVENEX.Data.conf";
        }

        /// <summary>
        /// Clears the redirection so the static path no longer points at this test's folder, then
        /// deletes the folder recursively, but only if something created it.
        /// </summary>
        public void Dispose()
        {
            ConfigFile.CustomDirectory = null;
            ConfigFile.DEFAULT_FILE_NAME = "VELVENEX.Data.conf";
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        /// <summary>
        /// Prepares a file under the given name: sets the static name, writes an empty root only
        /// when Validate reports no usable file, then reloads the static dictionaries so the Get
        /// methods read this file's content.
        /// </summary>
        private static void StartWith(string fileName)
        {
            ConfigFile.DEFAULT_FILE_NAME = fileName;
            // the program starts from RegistrationData.SaveEmptyConfig, which needs an entry assembly
            if (!ConfigFile.Validate())
                new XElement(RegistrationData.NAME).Save(ConfigFile.DEFAULT_FILE_PATH);
            // Without this reload the static lists would not be rebuilt from the file just
            // validated or created.
            ConfigFile.RefreshStaticDictionaries();
        }

        [Fact]
        public void ConfigurationIsWrittenReadBackAndChosenAtStart()
        {
            // A name other than the default, so the test can check at the end that no
            // default-named file appeared.
            StartWith("Legislator.Data.conf");
            // A proxy with custom credentials, so a password is among the values written to the
            // file.
            ConfigFile.SetProxyData(new ProxyData { UseProxy = true, CustomProxy = true, Address = "proxy.local", Port = 3128, CredentialsType = ProxyCredentialsType.Custom, UserName = "jan", Password = "haslo", Domain = "URZAD" });
            // Read-modify-write: the current administrative data is fetched so that only the
            // password changes.
            var adm = ConfigFile.GetAdministrativeData();
            adm.AdminPassword = "tajne";
            ConfigFile.SetAdministrativeData(adm);

            // The full path is the custom directory joined with the chosen name.
            Assert.Equal(Path.Combine(dir, "Legislator.Data.conf"), ConfigFile.DEFAULT_FILE_PATH);
            var proxy = ConfigFile.GetProxyData();
            Assert.Equal("proxy.local", proxy.Address);
            Assert.Equal(3128, proxy.Port);
            Assert.Equal("haslo", proxy.Password);
            Assert.Equal("tajne", ConfigFile.GetAdministrativeData().AdminPassword);
            // passwords are stored encrypted, never as typed
            string text = File.ReadAllText(ConfigFile.DEFAULT_FILE_PATH);
            // Both passwords read back correctly above, yet neither appears as plain text in the
            // file.
            Assert.DoesNotContain("haslo", text);
            Assert.DoesNotContain("tajne", text);
            // Writing under one name creates no file under the default name.
            Assert.False(File.Exists(Path.Combine(dir, "VELVENEX.Data.conf")));
        }

        [Fact]
        public void BrokenFileIsDeletedByValidate()
        {
            // Created by hand because this test skips StartWith and writes the file directly.
            Directory.CreateDirectory(dir);
            // Malformed XML: the inner element is left unclosed.
            File.WriteAllText(ConfigFile.DEFAULT_FILE_PATH, "<Register><unclosed>");
            // Validate reports the failure and also removes the broken file, as the next assert
            // shows.
            Assert.False(ConfigFile.Validate());
            Assert.False(File.Exists(ConfigFile.DEFAULT_FILE_PATH));
        }

        [Fact]
        public void TrialHoldsUntilFalseIsStored()
        {
            StartWith("VELVENEX.Data.conf");
            // A file holding only the root element reports trial mode as on.
            Assert.True(ConfigFile.GetTrial());
            ConfigFile.SetTrial(false);
            Assert.False(ConfigFile.GetTrial());
        }

        [Fact]
        public void ProxyIsNullWhenNotUsedAndCarriesCustomCredentials()
        {
            StartWith("VELVENEX.Data.conf");
            // UseProxy is false, so GetProxy returns null even though an address and port are set.
            ConfigFile.SetProxyData(new ProxyData { UseProxy = false, Address = "proxy.local", Port = 8080, UserName = "", Password = "", Domain = "" });
            Assert.Null(ProxyData.GetProxy());

            ConfigFile.SetProxyData(new ProxyData { UseProxy = true, CustomProxy = true, Address = "proxy.local", Port = 8080, CredentialsType = ProxyCredentialsType.Custom, UserName = "jan", Password = "p", Domain = "D" });
            // With custom credentials the result is a WebProxy whose credential store answers for
            // the proxy's own address and the "Basic" scheme.
            var proxy = Assert.IsType<WebProxy>(ProxyData.GetProxy());
            Assert.Equal(8080, proxy.Address.Port);
            var credential = proxy.Credentials.GetCredential(proxy.Address, "Basic");
            Assert.Equal("jan", credential.UserName);
            Assert.Equal("D", credential.Domain);
        }

        [Fact]
        public void LoginIsSavedIntoAFileWithoutAnAutologinElement()
        {
            StartWith("VELVENEX.Data.conf");
            // The file from StartWith has only the root, so this call must create the autologin
            // element itself.
            ConfigFile.SetAutoLoginData(new AutoLoginData { Login = "jan", Password = "haslo", UseAutologin = true, UseLogin = true });

            var back = ConfigFile.GetAutoLoginData();
            Assert.Equal("jan", back.Login);
            Assert.Equal("haslo", back.Password);
            Assert.True(back.UseAutologin);
        }

        [Fact]
        public void DefaultLegislativeBodyFallsBackToOurBodyWithBothNames()
        {
            StartWith("VELVENEX.Data.conf");
            // Two bodies are saved and only the second is flagged as ours; neither is flagged as
            // default.
            ConfigFile.SetLegislativeBodyData(new LegislativeBodyData { NameNominative = "Wójt Gminy", NameGenitive = "Wójta Gminy" });
            ConfigFile.SetLegislativeBodyData(new LegislativeBodyData { NameNominative = "Rada Gminy", NameGenitive = "Rady Gminy", IsBelongToUs = true });
            // The default is read from the static list, so it is reloaded first.
            ConfigFile.RefreshStaticDictionaries();
            // With no body marked default, the one that belongs to us is returned.
            Assert.Equal("Rada Gminy", ConfigFile.GetLegislativeBodyDataDefault().NameNominative);

            // The lookup ignores case and surrounding spaces: " wójt gminy " finds the body stored
            // as "Wójt Gminy".
            ConfigFile.SetLegislativeBodyAsDefault(ConfigFile.GetLegislativeBodyDataByName(" wójt gminy "));
            ConfigFile.RefreshStaticDictionaries();
            Assert.Equal("Wójt Gminy", ConfigFile.GetLegislativeBodyDataDefault().NameNominative);
            // Making a new body the default clears the flag on the previous one, leaving exactly
            // one.
            Assert.Single(ConfigFile.LegislativeBodyList.Where(x => x.IsDefault));
        }

        [Fact]
        public void NewLegislativeBodyIsSavedWithItsActTypes()
        {
            StartWith("VELVENEX.Data.conf");
            ConfigFile.SetLegislativeBodyData(new LegislativeBodyData { NameNominative = "Wójt Gminy", NameGenitive = "Wójta Gminy", LegalActTypes = { LegalActType.LocalGovernmentExecutive } });
            // Act types given in the collection initializer are saved and come back as the only
            // type of the only body.
            Assert.Equal(LegalActType.LocalGovernmentExecutive, ConfigFile.GetLegislativeBodyData().Single().LegalActTypes.Single());
        }

        [Fact]
        public void ActTypeIsGuessedFromTheBodyName()
        {
            // GetDefaultLegalActType chooses the type from words in the body's name.
            Assert.Equal(LegalActType.LocalGovernmentExecutive, new LegislativeBodyData { NameNominative = "Burmistrz Miasta" }.GetDefaultLegalActType());
            Assert.Equal(LegalActType.Legislature, new LegislativeBodyData { NameNominative = "Rada Ministrów" }.GetDefaultLegalActType());
            // A blank nominative makes it fall back to the genitive form.
            Assert.Equal(LegalActType.LocalGovernmentExecutive, new LegislativeBodyData { NameNominative = "  ", NameGenitive = "Burmistrza Miasta" }.GetDefaultLegalActType());
            Assert.Equal(LegalActType.GovernmentExecutive, new LegislativeBodyData { NameNominative = "Minister Zdrowia" }.GetDefaultLegalActType());
        }

        [Fact]
        public void AttributeKeepsItsValueWhenNullIsGiven()
        {
            var element = new XElement("Proxy", new XAttribute("Port", "80"));
            // A null value leaves an existing attribute untouched, while a non-null value adds an
            // attribute that is missing.
            ConfigFile.AddConfigurationElementAttribute(element, "Port", null);
            ConfigFile.AddConfigurationElementAttribute(element, "Domain", "URZAD");
            Assert.Equal("80", element.Attribute("Port").Value);
            Assert.Equal("URZAD", element.Attribute("Domain").Value);
        }

        [Fact]
        public void DocumentOptionsAreKeptInTheConfigurationFile()
        {
            StartWith("VELVENEX.Data.conf");
            // A file holding only the root has no document options, so the result is null rather
            // than defaults.
            Assert.Null(ConfigFile.GetDocumentOptionsData());
            // Starts from the defaults, changes the column count and blanks the bordered-table
            // font.
            var options = DocumentOptionsData.Default;
            options.PageSetup.Columns = 2;
            options.TabelaZObramowaniem.FontFamily = string.Empty;
            options.TabelaZObramowaniem.FontSize = 0;
            ConfigFile.SetDocumentOptionsData(options);

            var back = ConfigFile.GetDocumentOptionsData();
            Assert.Equal(2, back.PageSetup.Columns);
            // A field the test did not change comes back equal to its default.
            Assert.Equal(options.Artykul.NrPrefix, back.Artykul.NrPrefix);
            // a table font saved empty comes back as Times New Roman 9
            Assert.Equal("Times New Roman", back.TabelaZObramowaniem.FontFamily);
            Assert.Equal(9, back.TabelaZObramowaniem.FontSize);
        }
    }
}
