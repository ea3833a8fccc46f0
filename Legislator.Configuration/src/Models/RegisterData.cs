using Solmeren.Common.Enumerations;
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Elements = VELVENEX.Configuration.ConfigFileElements;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// Registration part of the configuration file: the attributes of its root element, read by
    /// VELVENEX.Configuration's RegistrationData and written as it writes them.
    /// </summary>
    public class RegisterData
    {
        private const string IS_FREE_VERSION = "IsFreeVersion";

        public RegisterData(Elements.RegistrationData data)
        {
            this.Data = data;
        }

        /// <summary>
        /// The element the values are kept in.
        /// </summary>
        public Elements.RegistrationData Data { get; private set; }

        public string Skin
        {
            get { return Data.Skin; }
            set { Data.Skin = value; }
        }

        public bool Registered
        {
            get { return Data.Registered; }
            set { Data.Registered = value; }
        }

        public bool SplashDisabled
        {
            get { return Data.SplashDisabled; }
            set { Data.SplashDisabled = value; }
        }

        /// <summary>
        /// Folder of the program that last saved the file.
        /// </summary>
        public string ApplicationPath
        {
            get { return Data.ApplicationPath; }
        }

        public OfficialJournal Journal
        {
            get { return Data.Journal; }
            set { Data.Journal = value; }
        }

        /// <summary>
        /// The program works as the free viewer of legal acts (Przeglądarka Aktów Prawnych): it
        /// opens documents but creates none.
        /// </summary>
        public bool IsFreeVersion { get; set; }

        internal void LoadExtras(XElement root)
        {
            IsFreeVersion = root.Attribute(IS_FREE_VERSION).Value("False").ToBoolean();
        }

        /// <summary>
        /// The attributes RegistrationData.Save writes (DbName stays as read), the program's folder
        /// taken from the running program rather than from an entry assembly, which a program
        /// hosting this one (an add-in) does not have.
        /// </summary>
        internal void SaveExtras(XElement root)
        {
            VelvenexConfigFile.AddConfigurationElementAttribute(root, "Journal", (int)Journal);
            VelvenexConfigFile.AddConfigurationElementAttribute(root, "Skin", Skin);
            VelvenexConfigFile.AddConfigurationElementAttribute(root, "SplashDisabled", SplashDisabled);
            VelvenexConfigFile.AddConfigurationElementAttribute(root, "Registered", Registered);
            VelvenexConfigFile.AddConfigurationElementAttribute(root, "ApplicationPath", Application.StartupPath);
            VelvenexConfigFile.AddConfigurationElementAttribute(root, IS_FREE_VERSION, IsFreeVersion);
        }
    }
}
