using Solmeren.Common.Enumerations;
using Solmeren.Common.Queries;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace VELVENEX.Configuration.ConfigFileElements
{
    /// <summary>
    /// Sealed class for reading and writing registration information
    /// </summary>
    public sealed class RegistrationData : ConfigFileElementBase, IConfigFileElement
    {
        /// <summary>
        /// Name of the element from configuration file
        /// </summary>
        public const string NAME = "Register";

        /// <summary>
        /// Gets or sets database name
        /// </summary>
        private string DbName { get; set; }

        /// <summary>
        /// Gets or sets value indicating what skin is used
        /// </summary>
        public string Skin { get; set; }

        /// <summary>
        /// Gets or sets value indicating whether appication is registered
        /// </summary>
        public bool Registered { get; set; }

        /// <summary>
        /// Gets or sets value indicating whether splash screen is disabled on records saving
        /// </summary>
        public bool SplashDisabled { get; set; }

        /// <summary>
        /// Gets or sets application path
        /// </summary>
        public string ApplicationPath { get; private set; }

        /// <summary>
        /// Gets or sets journal
        /// </summary>
        public OfficialJournal Journal { get; set; }

        #region ConfigFileElementBase implementation

        /// <summary>
        /// Gets element name
        /// </summary>
        public string Name
        {
            get { return RegistrationData.NAME; }
        }

        /// <summary>
        /// Saves data
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        public void Save(string configFilePath)
        {
            XElement xRootElement = null;

            if (File.Exists(configFilePath))
            {
                xRootElement = XElement.Load(configFilePath);
            }
            else
            {
                // If the file is missing, a skeleton file is written first, so the attributes
                // below always have a root element to attach to.
                SaveEmptyConfig(configFilePath);
                xRootElement = XElement.Load(configFilePath);
            }

            // All values are stored as attributes of the root element, not of a child element.
            ConfigFile.AddConfigurationElementAttribute(xRootElement, "DbName", DbName);
            // Journal is written as its integer value, and Load reads it back with ToInt.
            ConfigFile.AddConfigurationElementAttribute(xRootElement, "Journal", (int)Journal);
            ConfigFile.AddConfigurationElementAttribute(xRootElement, "Skin", this.Skin);
            ConfigFile.AddConfigurationElementAttribute(xRootElement, "SplashDisabled", this.SplashDisabled);
            ConfigFile.AddConfigurationElementAttribute(xRootElement, "Registered", this.Registered);
            // ApplicationPath is always overwritten with the folder of the running entry assembly,
            // so the setter value is never saved.
            ConfigFile.AddConfigurationElementAttribute(xRootElement, "ApplicationPath", Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));

            SaveConfigFile(xRootElement, configFilePath);
        }

        /// <summary>
        /// Saves empty configuration
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        public static void SaveEmptyConfig(string configFilePath)
        {
            // The root element is named Register, and it is also the element that Save and Load
            // read attributes from.
            new XElement(RegistrationData.NAME,
                    new XAttribute("Journal", (int)OfficialJournal.DZ),
                    new XAttribute("SplashDisabled", false),
                    new XAttribute("ApplicationPath", Path.GetDirectoryName(Assembly.GetEntryAssembly().Location)),
                    new XElement("Autologin",
                        new XAttribute("Login", string.Empty),
                        new XAttribute("Password", string.Empty),
                        new XAttribute("UseAutologin", false),
                        new XAttribute("UseLogin", false)
                        )).Save(configFilePath);
        }

        /// <summary>
        /// Loads data
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        /// <returns>IConfigFileElement instance</returns>
        public IConfigFileElement Load(string configFilePath)
        {
            try
            {
                if (File.Exists(configFilePath))
                {
                    XElement xRes = XElement.Load(configFilePath);

                    this.DbName = xRes.Attribute("DbName").Value("");

                    // Files that have a DbName but no Journal get the journal from the database
                    // name; otherwise the Journal attribute is used, and it defaults to 6 when
                    // missing.
                    if (!string.IsNullOrEmpty(this.DbName) && string.IsNullOrEmpty(xRes.Attribute("Journal").Value()))
                    {
                        this.Journal = this.GetOfficialJournalByDbName(this.DbName);
                    }
                    else
                    {
                        this.Journal = (OfficialJournal)xRes.Attribute("Journal").Value("6").ToInt();
                    }
                    this.Skin = xRes.Attribute("Skin").Value("");
                    this.Registered = xRes.Attribute("Registered").Value("False").ToBoolean();
                    // With no default given, a missing ApplicationPath or SplashDisabled falls
                    // into the catch and makes Load return null.
                    this.ApplicationPath = xRes.Attribute("ApplicationPath").Value();
                    this.SplashDisabled = xRes.Attribute("SplashDisabled").Value().ToBoolean();
                }
                // A missing file returns this instance unchanged, while a read error returns null,
                // so callers have to handle both cases.
                return this;
            }
            catch (Exception exc)
            {
                ConfigFile.LogException(exc);
            }

            return null;
        }

        /// <summary>
        /// Gets OfficialJournal by database name
        /// </summary>
        /// <param name="dbName">Database name</param>
        /// <returns>Location in OfficialJournal enumeration</returns>
        private OfficialJournal GetOfficialJournalByDbName(string dbName)
        {
            OfficialJournal result = OfficialJournal.DZ;
            // The comparison ignores case through ToLower, and any unknown name maps to DZ.
            switch (dbName.ToLower())
            {
                case "epoczta3_muw":
                    result = OfficialJournal.DZ;
                    break;

                case "epoczta3_puw":
                    result = OfficialJournal.DzUrz;
                    break;

                case "epoczta3_ouw":
                    result = OfficialJournal.DzMp;
                    break;

                case "epoczta3_luw":
                    result = OfficialJournal.DzUrzWm;
                    break;

                case "epoczta3_duw":
                    result = OfficialJournal.DzUrzWd;
                    break;

                case "epoczta3_uwl":
                    result = OfficialJournal.DzUrzWl;
                    break;

                case "epoczta3_uwb":
                    result = OfficialJournal.DzUrzWp;
                    break;

                case "epoczta3_suw":
                    result = OfficialJournal.DzUrzWs;
                    break;

                case "epoczta3_zuw":
                    result = OfficialJournal.DzUrzWz;
                    break;

                case "epoczta3_kuw":
                    result = OfficialJournal.DzUrzWk;
                    break;

                case "epoczta3_uwk":
                    result = OfficialJournal.DzUrzWko;
                    break;

                case "epoczta3_uwm":
                    result = OfficialJournal.DzUrz2Wm;
                    break;

                case "epoczta3_uwp":
                    result = OfficialJournal.DzUrz2Wp;
                    break;

                case "epoczta3_lub":
                    result = OfficialJournal.DzUrzLu;
                    break;

                case "epoczta3_uww":
                    result = OfficialJournal.DzUrzWa;
                    break;

                case "epoczta3_uwo":
                    result = OfficialJournal.DzUrzWn;
                    break;

                case "epoczta3_nbp":
                    result = OfficialJournal.P;
                    break;

                case "epoczta3_minrol":
                    result = OfficialJournal.Piano;
                    break;

                default:
                    result = OfficialJournal.DZ;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Loads data
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        /// <returns>Array of IConfigFileElement instance</returns>
        public IConfigFileElement[] LoadAll(string configFilePath)
        {
            // Registration data is a single set of attributes on the root, so loading a list is
            // not supported.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes element
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        public void RemoveAll(string configFilePath)
        {
            // Removing registration deletes the whole configuration file, including the proxy and
            // trial data.
            File.Delete(configFilePath);
        }

        #endregion ConfigFileElementBase implementation

        /// <summary>
        /// Releases all used resources
        /// </summary>
        public void Dispose()
        {
        }
    }
}
