/*
 * Holds a document's editing and output settings. FontFamily and FontSize return fixed values, and
 * their setters discard input. TemporaryDirectory makes a uniquely named folder under the system
 * temp path on first read, and again whenever the current folder is gone. Default builds a preset
 * that differs from the plain constructor.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Attributes;

namespace Solmeren.Zipx.Package.Properties.SettingsElements
{
    public class Settings : ZipxXmlBase
    {
        private string m_TemporaryDirectory;
        public SettingsLogic Logic { get; set; }
        public bool UseLegalBasisFinder { get; set; }
        public bool UseSpellChecker { get; set; }
        public bool SpellCheckAsYouType { get; set; }
        /// <summary>
        /// The setter ignores its value, so assignments such as those in Default have no effect;
        /// the same holds for FontSize.
        /// </summary>
        public string FontFamily
        {
            get { return "Times New Roman"; }
            set { }
        }
        public int FontSize
        {
            get { return 11; }
            set { }
        }
        public bool AllowParagraphs { get; set; }
        public bool AllowAttachmentsParagraphs { get; set; }
        public bool GenerateSimpleXmlInAttachments { get; set; }
        public bool AppendSignatureListToPdf { get; set; }
        public bool IsFormatted { get; set; }
        /// <summary>
        /// The command file (the main program's start request) the document was opened or made for.
        /// </summary>
        public string CurrentCommandLineFilePath { get; set; }

        public string TemporaryDirectory
        {
            get
            {
                // A path that does not exist is not created; on the next read it is replaced by a
                // new generated folder, so files under the old path are no longer reached through
                // this property.
                if (m_TemporaryDirectory == null)
                {
                    m_TemporaryDirectory = GetTemporaryDirectory();
                }
                if (!System.IO.Directory.Exists(m_TemporaryDirectory))
                {
                    m_TemporaryDirectory = GetTemporaryDirectory();
                }
                return m_TemporaryDirectory;
            }
            // Stores the path as given, without creating or checking it.
            set { this.m_TemporaryDirectory = value; }
        }

        [PropertyVisibility(false)]
        protected override bool IsMainElement
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Unlike Default, the constructor leaves UseSpellChecker, AllowAttachmentsParagraphs and
        /// the other unset flags false, and leaves Id and Logic at their defaults.
        /// </summary>
        public Settings()
        {
            this.IsFormatted = false;
            this.UseLegalBasisFinder = true;
            this.AppendSignatureListToPdf = false;
        }

        public static Settings Default()
        {
            return Default(null);
        }

        /// <summary>
        /// A null or empty id is replaced by one from StringExtensions.GenerateId.
        /// </summary>
        public static Settings Default(string id)
        {
            if (id.IsNullOrEmpty())
            {
                id = StringExtensions.GenerateId(string.Empty);
            }
            return new Settings
            {
                AllowAttachmentsParagraphs = true,
                AllowParagraphs = false,
                AppendSignatureListToPdf = false,
                FontFamily = "Times New Roman",
                FontSize = 11,
                GenerateSimpleXmlInAttachments = false,
                Id = id,
                IsFormatted = false,
                Logic = SettingsLogic.None,
                SpellCheckAsYouType = false,
                UseLegalBasisFinder = true,
                UseSpellChecker = true
            };
        }

        protected override XName N(string localName)
        {
            return Get(localName, "settings");
        }

        /// <summary>
        /// Each call makes a new folder: an application-specific folder under the system temp path,
        /// named from the Utils checks, then a subfolder inside it named by GenerateId.
        /// </summary>
        public static string GetTemporaryDirectory()
        {
            var appName = "SOLMEREN";
            if (Utils.IsLegislator())
            {
                appName = "Legislator";
            }
            else if (Utils.IsVelvenex())
            {
                appName = "VELVENEX";
            }
            string tempDir = Path.Combine(Path.GetTempPath(), appName);
            if (!Directory.Exists(tempDir))
            {
                Directory.CreateDirectory(tempDir);
            }
            string result = Path.Combine(tempDir, StringExtensions.GenerateId(string.Empty));
            if (!Directory.Exists(result))
            {
                Directory.CreateDirectory(result);
            }

            return result;
        }
    }
}
