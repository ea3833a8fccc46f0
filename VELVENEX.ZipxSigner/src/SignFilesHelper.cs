/*
 * Opens a zipx package and holds the state a signing run works on: the package controller, its
 * configuration and mark, the working XML path, editable copies of the act status, number and
 * date, and the change flags. Prepare actions read and change these Temp values and flags, then
 * write them back into the XML and the mark. Paths come from the configuration's temporary
 * directory. The constructor must load the configuration before a missing mark can be rebuilt, and
 * it reads the mark only afterwards.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using CommonShared.Enumerations;
using System;
using System.IO;
using System.Xml.Linq;
using Legislator.DependencyInjection;
using Legislator.Configuration.Controllers;
using CommonShared;

namespace VELVENEX.ZipxSigner
{
    internal class SignFilesHelper
    {
        /// <summary>
        /// Resolved from the dependency container in the constructor and used only there to load
        /// the configuration.
        /// </summary>
        private IZipxConfigurationControllerSingleton ZipxConfigurationController;

        private string currentXmlFilePath = string.Empty;

        public LegalActType LegalActType { get; private set; }
        internal bool IsInitiallySigned { get; set; }
        public string OryginalFilePath { get; set; }
        public string OriginalFileName { get; set; }

        /// <summary>
        /// Falls back to the static default temporary directory when no configuration is loaded,
        /// whereas TempDir returns null in that case.
        /// </summary>
        public string ProjectDir
        {
            get
            {
                if (ZipxConf != null)
                {
                    return ZipxConf.Settings.TemporaryDirectory;
                }

                return Solmeren.Zipx.Package.Properties.SettingsElements.Settings.GetTemporaryDirectory();
            }
        }

        public bool IsSignedWithoutNumberAndDate { get; set; }
        public bool ActNumberOrDataWasChanged { get; set; }
        public bool StatusHasChanged { get; set; }
        public IZipxConfiguration ZipxConf { get; private set; }

        public DateTime TempLegalActDate { get; set; }
        public string TempLegalActNumber { get; set; }
        public LegalActStatus TempLegalActStatus { get; set; }

        /// <summary>
        /// Combines the temporary directory with the MAIN_EDIT file name, or gives an empty string
        /// when there is no configuration.
        /// </summary>
        public string TempMainFile
        {
            get
            {
                if (TempDir.IsNotNull())
                {
                    return Path.Combine(TempDir, ZipxFiles.MAIN_EDIT.FileName);
                }

                return string.Empty;
            }
        }

        public string TempDir
        {
            get
            {
                if (ZipxConf.IsNotNull())
                {
                    return ZipxConf.Settings.TemporaryDirectory;
                }

                return null;
            }
        }

        public IZipxFileController ZipxFile { get; set; }

        public Footnotes Footnotes { get; set; }

        /// <summary>
        /// The default path is computed only while the backing field is empty and a configuration
        /// is loaded, and it is then cached. The constructor assigns the package's XML entry path,
        /// so the default applies only after an empty or null value is set later.
        /// </summary>
        public string CurrentXmlFilePath
        {
            get
            {
                if (string.IsNullOrEmpty(currentXmlFilePath) && ZipxConf.IsNotNull())
                {
                    currentXmlFilePath = Path.Combine(ZipxConf.Settings.TemporaryDirectory, ZipxFiles.XML.FileName);
                }

                return currentXmlFilePath;
            }

            set
            {
                currentXmlFilePath = value;
            }
        }

        public SignFilesHelper(string zipxFilePath)
        {
            ZipxConfigurationController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();

            ZipxFile = ZipxFileController.Open(zipxFilePath, null);
            //jeżeli nie istnieje MetryczkaElements to stwórz ją na podstawie XMLA
            ZipxConf = ZipxConfigurationController.LoadZipxConf(ZipxFile);
            // Replaces the lazily computed default with the path that the package reports for its
            // XML entry.
            CurrentXmlFilePath = ZipxFile.GetFilePath(Solmeren.Zipx.ZipxFiles.XML);

            var m = ZipxConf.Mark;
            // When the package has no mark, it is rebuilt from the metadata element in the XML and
            // written into the package; any failure is ignored. The local m is read again
            // afterwards, so the reads below use the rebuilt mark.
            if (m.IsNull())
            {
                try
                {
                    var root = ZipxFile.GetXml();
                    var xml = root.GetElement(false, "metryka", "metryczka");
                    if (xml.IsNotNull())
                    {
                        // The new mark takes the root id attribute, with a generated id passed to
                        // the Value extension.
                        ZipxConf.Mark = new Solmeren.Zipx.Package.Properties.MarkElements.Mark { Id = root.Attribute("id").Value(string.Empty.GenerateId()) };
                        ZipxConf.Mark.SetLegalActMark(xml);
                        // Writes the rebuilt configuration into the package so the mark is stored
                        // there too.
                        ZipxConf.AddToZipx(ZipxFile, false);
                    }
                }
                catch
                {

                }
            }

            m = ZipxConf.Mark;

            //1. wuytanie statusu połącznne z ZipxConf.Mark
            TempLegalActStatus = m.Status;

            //2. wuytanie numeru aktu
            TempLegalActNumber = m.FullTitle.GetDefaultNumber();

            //3. wuytanie doty aktu
            TempLegalActDate = m.FullTitle.Date;
            // The conversion goes through the enum member name, so the FullTitle type names must
            // match LegalActType member names.
            LegalActType = m.FullTitle.Type.ToString().GetEnumByName<LegalActType>();
            // Captures the signed state at open time, before any prepare step changes the mark
            // status.
            IsInitiallySigned = ZipxConf.Mark.IsSigned;

            OryginalFilePath = zipxFilePath;
            OriginalFileName = Path.GetFileName(zipxFilePath);
            Footnotes = ZipxConf.Footnotes;

            // A configuration without footnotes gets a new empty Footnotes that shares the mark
            // id. It is only assigned here, not written to the package.
            if (Footnotes.IsNull())
            {
                Footnotes = new Footnotes() { Id = ZipxConf.Mark.Id };
            }
        }
    }
}
