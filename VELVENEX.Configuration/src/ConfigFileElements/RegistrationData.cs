using Solmeren.Common.Enumerations;
using System;
using System.IO;
using System.Linq;
using System.Text;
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
        public string DbName { get; set; }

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
                    new XAttribute("Journal", (int)OfficialJournal.MAZOWIECKI),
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
                        this.Journal = OfficialJournalExtensions.GetOfficialJournalByDbName(this.DbName);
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
