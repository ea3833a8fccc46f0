/*
 * Holds the settings of one module as attributes of an element named SollalorSettings that sits
 * directly under the configuration root. Load copies those attributes into the properties and
 * returns the same instance; when the file or element is absent, the properties stay untouched.
 * Save creates the element when it is missing and writes back every setting except CanEditKeywords
 * and IsGlobalManager, which are only ever read. The constants below are the attribute names both
 * methods share, so renaming one changes the file format for reading and writing alike.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.Cryptography;
using System.Linq;

namespace VELVENEX.Configuration.ConfigFileElements
{
    /// <summary>
    /// Klasa służąca do przechowywania informacji o ustawieniach dla modułu SOLLALOR
    /// </summary>
    public sealed class SollalorSettingsData : ConfigFileElementBase, IConfigFileElement, IDisposable
    {
        /// <summary>
        /// Compared with the local name of the root's direct children.
        /// </summary>
        private const string NAME = "SollalorSettings";
        private const string CAN_EDIT_KEYWORDS = "CanEditKeywords";
        private const string SOLLALOR_NAVIGATE_URL = "SollalorNavigateUrl";
        private const string SOLLALOR_SERVICE_URL = "SollalorServiceUrl";
        private const string USE_PART_TRANSFER_MODE = "UsePartTransferMode";
        private const string GLOBAL_MANAGER = "GlobalManager";
        private const string SOLLALOR_LOGIN = "SollalorLogin";
        private const string SOLLALOR_PASSWORD = "SollalorPassword";
        private const string USE_SOLLALOR_AUTOLOGIN = "UseSollalorAutologin";
        private const string IS_SOLLALOR_ACCOUNT_CREATED = "IsSollalorAccountCreated";
        private const string SOLLALORInsitutionId = "InstitutionID";

        /// <summary>
        /// Login służący do zalogowana do modułu SOLLALOR
        /// </summary>
        public string SollalorLogin { get; set; }

        /// <summary>
        /// Hasło służące do zalogowana do modułu SOLLALOR
        /// </summary>
        public string SollalorPassword { get; set; }

        /// <summary>
        /// Informacja o tym czy użyć autologowania ds. Sollalor
        /// </summary>
        public bool UseSollalorAutologin { get; set; }


        /// <summary>
        /// Nazwa tej konfiguracji
        /// </summary>
        public string Name { get { return NAME; } }

        /// <summary>
        /// Informacja o tym czy użytkownik lub grupa na, którą użytkownik należy ma możliwość edycji słownika.
        /// </summary>
        public bool CanEditKeywords { get; private set; } 

        /// <summary>
        /// Adres serwisu SOLLALOR z przeznaczeniem dla przeglądarki
        /// </summary>
        public string SollalorNavigateUrl { get; set; }

        /// <summary>
        /// Adres serwisu SOLLALOR
        /// </summary>
        public string SollalorServiceUrl { get; set; }

        /// <summary>
        /// Używanie inkrementalnej wymiany paczek 
        /// </summary>
        public bool UsePartTransferMode { get; set; }

        /// <summary>
        /// Informacja o tym czy użytkownik jest globalnym menedżerem.
        /// </summary>
        public bool IsGlobalManager { get; private set; }


        /// <summary>
        /// Informacja o tym czy utworzono konto w module SOLLALOR
        /// </summary>
        public bool IsSollalorAccountCreated { get; set; }

        /// <summary>
        /// Backed by the InstitutionID attribute; it is 0 when that attribute is missing or is not
        /// an integer.
        /// </summary>
        public int InstitutionId { get; set; }

        /// <summary>
        /// Leaves every property at its default (null strings, false, 0) until Load runs.
        /// </summary>
        public SollalorSettingsData()
        {
        }

        public void Save(string configFilePath)
        {
            // All errors from reading, editing or writing the file are caught and ignored, so Save
            // raises nothing to the caller.
            try
            {
                // With no file nothing is written, while an existing file without the element gets
                // a new one appended to the root.
                if (configFilePath.FileExists())
                {
                    XElement xdoc = XElement.Load(configFilePath);

                    if (xdoc.IsNotNull())
                    {
                        // Elements() looks only at direct children of the root, not at deeper
                        // levels.
                        var element = xdoc.Elements().Where(y => y.Name.LocalName == NAME).FirstOrDefault();

                        if (element.IsNull())
                        {
                            element = new XElement(NAME);
                            xdoc.Add(element);
                        }

                        ConfigFile.AddConfigurationElementAttribute(element, USE_PART_TRANSFER_MODE, UsePartTransferMode);
                        ConfigFile.AddConfigurationElementAttribute(element, SOLLALOR_LOGIN, SollalorLogin);
                        // The password is written as given, with no transformation applied here.
                        ConfigFile.AddConfigurationElementAttribute(element, SOLLALOR_PASSWORD, SollalorPassword);
                        ConfigFile.AddConfigurationElementAttribute(element, USE_SOLLALOR_AUTOLOGIN, UseSollalorAutologin);
                        ConfigFile.AddConfigurationElementAttribute(element, IS_SOLLALOR_ACCOUNT_CREATED, IsSollalorAccountCreated);
                        ConfigFile.AddConfigurationElementAttribute(element, SOLLALOR_SERVICE_URL, SollalorServiceUrl);
                        ConfigFile.AddConfigurationElementAttribute(element, SOLLALOR_NAVIGATE_URL, SollalorNavigateUrl);
                        // Written as an int, which Load reads back through
                        // GetSollalorInstitutionId.
                        ConfigFile.AddConfigurationElementAttribute(element, SOLLALORInsitutionId, InstitutionId);
                            
                        SaveConfigFile(xdoc, configFilePath);
                    }
                }
            }
            catch
            {
            }
        }        

        public IConfigFileElement Load(string configFilePath)
        {
            // Unlike Save, this method has no catch, so an unreadable or malformed file reaches
            // the caller as an exception.
            if (configFilePath.FileExists())
            {
                XElement xdoc = XElement.Load(configFilePath);

                XElement element = xdoc.Elements().Where(y => y.Name.LocalName == NAME).FirstOrDefault();

                // When the element is absent, the properties keep their previous values rather
                // than being reset.
                if (element != null)
                {
                    // CanEditKeywords and IsGlobalManager are only loaded here, because Save never
                    // writes their attributes.
                    CanEditKeywords = element.Attribute(CAN_EDIT_KEYWORDS).Value().ToBool();
                    SollalorNavigateUrl = element.Attribute(SOLLALOR_NAVIGATE_URL).Value();
                    UsePartTransferMode = element.Attribute(USE_PART_TRANSFER_MODE).Value().ToBool();
                    IsGlobalManager = element.Attribute(GLOBAL_MANAGER).Value().ToBool();
                    SollalorLogin = element.Attribute(SOLLALOR_LOGIN).Value(string.Empty);
                    SollalorPassword = element.Attribute(SOLLALOR_PASSWORD).Value(string.Empty);
                    // "False" is the fallback text given to Value before the conversion to bool.
                    UseSollalorAutologin = element.Attribute(USE_SOLLALOR_AUTOLOGIN).Value("False").ToBool();
                    IsSollalorAccountCreated = element.Attribute(IS_SOLLALOR_ACCOUNT_CREATED).Value("False").ToBool();
                    SollalorServiceUrl = element.Attribute(SOLLALOR_SERVICE_URL).Value(string.Empty);
                    // Parsed separately so that a missing or non-numeric attribute yields 0
                    // instead of failing the load.
                    InstitutionId = GetSollalorInstitutionId(element);
                }
            }
            return this;
        }

        private int GetSollalorInstitutionId(XElement data)
        {
            int result = 0;
            // Example: InstitutionID="42" yields 42, while "abc" or a missing attribute yields 0,
            // because TryParse sets result to 0 on failure and its return value is ignored.
            if (data.HasAttribute(SOLLALORInsitutionId))
            {
                int.TryParse(data.Attribute(SOLLALORInsitutionId).Value, out result);
            }
            return result;
        }

        public IConfigFileElement[] LoadAll(string configFilePath)
        {
            // Always a one-element array with this instance, since Load reads a single element of
            // this kind.
            return new IConfigFileElement[] { Load(configFilePath) };
        }

        /// <summary>
        /// Empty body, so the element stays in the file.
        /// </summary>
        public void RemoveAll(string configFilePath)
        {
        }


        /// <summary>
        /// Empty because the class holds nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
