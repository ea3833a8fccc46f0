using Legislator.Configuration.Models;
using Solmeren.Common.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Elements = VELVENEX.Configuration.ConfigFileElements;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Legislator.Configuration
{
    /// <summary>
    /// One configuration file (Legislator.Data.conf / VELVENEX.Data.conf) held as an object. Each
    /// part is read and written by VELVENEX.Configuration's element classes, so the file keeps
    /// their layout and the static VELVENEX.Configuration.ConfigFile reads the same values; the
    /// settings those classes do not know are kept beside them in the same elements.
    /// </summary>
    public class ConfigFile
    {
        private const string LICENSE_TYPE = "LicenseType";

        /// <summary>
        /// A configuration holding the defaults, not yet saved anywhere.
        /// </summary>
        public ConfigFile()
            : this(null)
        {
        }

        /// <summary>
        /// Reads the file; a path with no file gives the defaults, to be saved there by SaveAs.
        /// </summary>
        public ConfigFile(string filePath)
        {
            this.FilePath = filePath;
            this.Load();
        }

        #region Properties

        /// <summary>
        /// File the configuration was read from or last saved to.
        /// </summary>
        public string FilePath { get; private set; }

        public RegisterData Register { get; set; }

        public EditorSettingsData EditorSettings { get; set; }

        public AdministrativeData Administrative { get; set; }

        public LegislativeBodyDataCollection LegislativeBodies { get; set; }

        public InstitutionDataCollection Institutions { get; set; }

        public SollalorSettingsData SollalorSettings { get; set; }

        public UpeLoginData UpeLogin { get; set; }

        public ProxyData Proxy { get; set; }

        /// <summary>
        /// Legislator's licence key (element LegislatorLicenseKey).
        /// </summary>
        public KeyData StandardKey { get; set; }

        /// <summary>
        /// Key of the Premium edition (element MagicLicenseCode).
        /// </summary>
        public KeyData PremiumKey { get; set; }

        /// <summary>
        /// Key of Legislator Magic, the Word add-in (element LegislatorMagicKey).
        /// </summary>
        public KeyData MagicKey { get; set; }

        /// <summary>
        /// Key of the Premium Proces edition; it is not kept in the file, only its validity as the
        /// licence check finds it.
        /// </summary>
        public KeyData ProcessKey { get; set; }

        /// <summary>
        /// Formatting of new legal acts (element DocumentOptionsData).
        /// </summary>
        public DocumentOptionsData Formatting { get; set; }

        #endregion

        #region Load / Save

        private void Load()
        {
            string path = FilePath;
            bool fileExists = path.FileExists();

            var registration = new Elements.RegistrationData().Load(path) as Elements.RegistrationData ?? new Elements.RegistrationData();
            // A new file starts with the defaults RegistrationData itself gives one.
            if (!fileExists)
            {
                registration.Skin = string.Empty;
                registration.Journal = OfficialJournal.MAZOWIECKI;
            }
            Register = new RegisterData(registration);
            EditorSettings = new EditorSettingsData(new Elements.EditorSettingsData().Load(path) as Elements.EditorSettingsData);
            Administrative = new AdministrativeData(new Elements.AdministrativeData().Load(path) as Elements.AdministrativeData);
            SollalorSettings = new SollalorSettingsData(new Elements.SollalorSettingsData().Load(path) as Elements.SollalorSettingsData);
            UpeLogin = new UpeLoginData(new Elements.AutoLoginData().Load(path) as Elements.AutoLoginData);
            Proxy = new ProxyData(new Elements.ProxyData().Load(path) as Elements.ProxyData, this);

            LegislativeBodies = new LegislativeBodyDataCollection();
            LegislativeBodies.AddRange(new Elements.LegislativeBodyData().LoadAll(path).Select(x => new LegislativeBodyData((Elements.LegislativeBodyData)x)));

            Institutions = new InstitutionDataCollection();
            Institutions.AddRange(new Elements.InstitutionData().LoadAll(path).Select(x => new InstitutionData((Elements.InstitutionData)x)));

            StandardKey = new KeyData { Key = ((Elements.LegislatorLicenseKeyData)new Elements.LegislatorLicenseKeyData().Load(path)).LicenseKey };
            PremiumKey = new KeyData { Key = ((Elements.PremiumLicenseCodeData)new Elements.PremiumLicenseCodeData().Load(path)).Code };
            MagicKey = new KeyData { Key = ((Elements.LegislatorMagicLicenseCodeData)new Elements.LegislatorMagicLicenseCodeData().Load(path)).LicenseKey };
            ProcessKey = new KeyData();

            Formatting = (fileExists ? VelvenexConfigFile.GetDocumentOptionsData(path) : null) ?? DocumentOptionsData.Default;

            if (fileExists)
            {
                XElement root = XElement.Load(path);

                Register.LoadExtras(root);
                EditorSettings.LoadExtras(root);
                Administrative.LoadExtras(root);
                Institutions.ForEach(x => x.LoadExtras(root));
                StandardKey.LicenseType = root.Element(Elements.LegislatorLicenseKeyData.NAME).IsNotNull() ? root.Element(Elements.LegislatorLicenseKeyData.NAME).Attribute(LICENSE_TYPE).Value("0").ToInt() : 0;
            }
        }

        /// <summary>
        /// Writes the configuration to the file, which it is read from afterwards. A missing file is
        /// started as RegistrationData starts one: the root element Register holding Autologin.
        /// </summary>
        public void SaveAs(string filePath)
        {
            if (!filePath.FileExists())
            {
                Path.GetDirectoryName(Path.GetFullPath(filePath)).DirectoryCreate();
                new XElement(Elements.RegistrationData.NAME, new XElement(Elements.AutoLoginData.NAME)).Save(filePath);
            }

            EditorSettings.Data.Save(filePath);
            Administrative.Data.Save(filePath);
            SollalorSettings.Data.Save(filePath);
            UpeLogin.Data.Save(filePath);
            Proxy.Data.Save(filePath);
            Institutions.ForEach(x => x.Data.Save(filePath));
            LegislativeBodies.ForEach(x => x.Data.Save(filePath));
            new Elements.LegislatorLicenseKeyData { LicenseKey = StandardKey.Key }.Save(filePath);
            new Elements.PremiumLicenseCodeData { Code = PremiumKey.Key }.Save(filePath);
            new Elements.LegislatorMagicLicenseCodeData { LicenseKey = MagicKey.Key }.Save(filePath);
            if (Formatting.IsNotNull())
                VelvenexConfigFile.SetDocumentOptionsData(filePath, Formatting);

            XElement root = XElement.Load(filePath);

            Register.SaveExtras(root);
            EditorSettings.SaveExtras(root);
            Administrative.SaveExtras(root);
            Institutions.ForEach(x => x.SaveExtras(root));
            if (root.Element(Elements.LegislatorLicenseKeyData.NAME).IsNotNull())
                VelvenexConfigFile.AddConfigurationElementAttribute(root.Element(Elements.LegislatorLicenseKeyData.NAME), LICENSE_TYPE, StandardKey.LicenseType);

            root.Save(filePath);

            FilePath = filePath;
        }

        #endregion

        /// <summary>
        /// The element of the given name, the root included, found the way VELVENEX.Configuration's
        /// element classes find theirs; null when the file has none.
        /// </summary>
        internal static XElement GetElement(XElement root, string name)
        {
            return root.DescendantsAndSelf().Where(x => x.Name.LocalName == name).FirstOrDefault();
        }
    }
}
