/*
 * Builds the settings that drive redaction output from an XML element. The public constructor
 * resolves the office from its symbol, reads flags and optional attributes, and takes act data
 * from the LegalAct child. It then collects attachment files, justification options, header piece
 * settings, the merge configuration and document options. The merge configuration is loaded before
 * the document options because merging the redaction and incoming options depends on it. Journal
 * and office names are not stored; they are derived from PrimaryIdentifier on each read.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Solmeren.Common.Enumerations;
using Solmeren.Common;
using VELVENEX.Configuration.Export;
using Solmeren.Zipx.Package.Properties.Formatting;
using System.Threading;

namespace VELVENEX.Export.Redaction
{
    public class RedactionSettings : IRedactionSettings
    {
        /// <summary>
        /// Filled only by the constructor, and exposed through Files as an IEnumerable, so callers
        /// see no Add method.
        /// </summary>
        private List<IRedactionSettingsAttachmentFileInfo> files;
        /// <summary>
        /// Starts empty so the getter returns a list even if nothing assigns it; the setter
        /// replaces it with whatever value it is given.
        /// </summary>
        private List<string> attachmentsNumbersToDrawHeader = new List<string>();
        private DocumentOptionsData redactionDocumentOptoin;

        public IMargeConfigurationOptions MargeConfigurationOptions { get; set; }

        public bool HaseOnlyOneAttachment { get; set; }
        public List<JustifcationSettings> JustifcationSettings { get; set; }

        /// <summary>
        /// Recomputed on every read from PrimaryIdentifier's journal type, with a missing type
        /// treated as RESORTOWY_DZIENNIK_URZEDOWY.
        /// </summary>
        public string JournalName
        {
            get
            {
                string journal = string.Empty;
                var journalType = PrimaryIdentifier.GetJournalType();
                journal = GetJournalNameByJournalType(ref journalType);
                return journal;
            }
        }

        public string PublisherOfficeName
        {
            get
            {
                return PrimaryIdentifier.GetGenetiveName();
            }

        }

        /// <summary>
        /// Same as PublisherOfficeName, except that KASY_ROLNICZEGO_UBEZPIECZENIA_SPOLECZNEGO is
        /// shortened to "KRUS" for page headers.
        /// </summary>
        public string PublisherOfficeNameForPageHeader()
        {
            if (PrimaryIdentifier == OfficialJournal.KASY_ROLNICZEGO_UBEZPIECZENIA_SPOLECZNEGO)
            {
                return "KRUS";
            }
            return PrimaryIdentifier.GetGenetiveName();
        }

        public string LegislativeBodyGenetive { get; set; }
        public string LegislativeBodyNominative { get; set; }
        public OfficialJournal PrimaryIdentifier { get; set; }

        public DateTime PublishDate { get; set; }

        public int Year { get; set; }

        public int Position { get; set; }

        /// <summary>
        /// Set from the StartPageNumber attribute in the constructor, and raised to 1 when that
        /// leaves it at 0.
        /// </summary>
        public int LastPageNumber { get; set; }
        public bool GenerateJustification { get; set; }
        public string PublisherCity { get; set; }
        public bool ManualHeaderPiece { get; set; }
        public bool ManualPeageHeader { get; set; }

        public IEnumerable<IRedactionSettingsAttachmentFileInfo> Files
        {
            get { return this.files; }
        }

        public DocumentOptionsData RedactionDocumentOptionsData
        {
            get
            {
                return redactionDocumentOptoin;
            }
            set
            {
                redactionDocumentOptoin = value;
            }
        }

        public List<string> AttachmentsNumbersToDrawHeader
        {
            get
            {
                return this.attachmentsNumbersToDrawHeader;
            }
            set { this.attachmentsNumbersToDrawHeader = value; }
        }

        /// <summary>
        /// Shared setup for the public constructor. The collections start empty and
        /// HeaderPieceSettings is given this instance, so the lists are not null once construction
        /// finishes.
        /// </summary>
        private RedactionSettings()
        {
            this.files = new List<IRedactionSettingsAttachmentFileInfo>();
            this.HeaderPieceSettings = new HeaderPieceSettings(this);
            JustifcationSettings = new List<JustifcationSettings>();
        }

        public string ActNumber { get; set; }
        public DateTime ActDate { get; set; }
        public string ActType { get; set; }
        public bool IsManualPdf { get; set; }

        public IHeaderPieceSettings HeaderPieceSettings { get; set; }

        public RedactionSettings(XElement redactionSettingsXml, DocumentOptionsData lapxdocumentOptions)
            : this()
        {

            // The symbol is looked up and then compared back with the found entry's symbol, and a
            // mismatch is thrown. Any failure here is rethrown as a new Exception carrying only
            // the inner message text, not the original exception object.
            try
            {
                string primaryNumber = redactionSettingsXml.Attribute("PrimaryIdentifier").Value();
                this.PrimaryIdentifier = OfficialJournalInfo.FindBySymbol(primaryNumber);
                if (primaryNumber != this.PrimaryIdentifier.GetSymbol())
                {
                    throw new Exception($"Nie udało się odnaleźć głównego identyfiktora dla symbolu {primaryNumber}");
                }

            }
            catch (Exception exc)
            {
                throw new Exception($"Wystąpił wyjątek przy rzutowaniu Głównego identyfikatora Urzędu \n{exc.Message}");
            }

            // These three attributes are read without a presence check, unlike the optional ones
            // that follow.
            ManualHeaderPiece = redactionSettingsXml.Attribute("ManualHeaderPiece").Value().ToBool();
            ManualPeageHeader = redactionSettingsXml.Attribute("ManualPeageHeader").Value().ToBool();
            IsManualPdf = redactionSettingsXml.Attribute("IsManualPdf").Value().ToBool();
            if (redactionSettingsXml.HasAttribute("GenerateJustification"))
            {
                GenerateJustification = redactionSettingsXml.Attribute("GenerateJustification").Value.ToBool();
            }
            if (redactionSettingsXml.HasAttribute("PublisherCity"))
            {
                PublisherCity = redactionSettingsXml.Attribute("PublisherCity").Value();
            }
            if (redactionSettingsXml.HasAttribute("StartPageNumber"))
            {
                // StartPageNumber is stored in LastPageNumber, and its value decides the
                // PublisherCity branch further down.
                LastPageNumber = redactionSettingsXml.Attribute("StartPageNumber").Value().ToInt();
            }

            XElement act = redactionSettingsXml.Element("LegalAct");

            // The reads run in order and the empty catch swallows any failure. A failure at one
            // step therefore leaves that field and every later one in this block at its default.
            // For example, an ActDate that fails to convert leaves ActNumber, ActType,
            // PublishDate, Year and Position unset.
            try
            {
                ActDate = redactionSettingsXml.Attribute("ActDate").Value().ToDateTime();
                ActNumber = redactionSettingsXml.Attribute("ActNumber").Value();
                ActType = redactionSettingsXml.Attribute("ActType").Value();

                PublishDate = act.Attribute("PublishDate").Value().ToDateTime();

                Year = act.Attribute("Year").Value().ToInt();

                Position = act.Attribute("Position").Value().ToInt();
            }
            catch
            {

            }

            // These reads sit outside the try, so a failure here is not swallowed and ends
            // construction.
            LegislativeBodyGenetive = act.Attribute("LegislativeBodyGenetive").Value();

            LegislativeBodyNominative = act.Attribute("LegislativeBodyNominative").Value();
            // Example: with StartPageNumber absent, LastPageNumber becomes 1 and PublisherCity
            // keeps any attribute value. With StartPageNumber 5, it stays 5 and PublisherCity is
            // replaced by "Warszawa".
            if (LastPageNumber == 0)
            {
                LastPageNumber = 1;
            }
            else
            {
                PublisherCity = "Warszawa";
            }


            if (redactionSettingsXml.HasElement("Files"))
            {
                // Every child element of Files becomes an entry whatever its name, and
                // AppendBinaryAttachmentPdfHeader stays false.
                foreach (var file in redactionSettingsXml.GetAnyElement("Files").Elements())
                {
                    files.Add(new RedactionSettingsAttachmentFileInfo()
                    {
                        OrginalFileName = file.Attribute("OrginalFileName").Value(),
                        FilePath = file.Attribute("FilePath").Value()
                    });
                }

            }
            if (redactionSettingsXml.HasElement("JustificationOptions"))
            {
                foreach (XElement item in redactionSettingsXml.Element("JustificationOptions").Elements())
                {
                    // Boolean.Parse accepts only "true" or "false" in any case. Any other text
                    // throws, and since there is no try here, construction ends.
                    JustifcationSettings.Add(new JustifcationSettings()
                    {
                        Name = item.Attribute("Name").Value(),
                        Description = item.Attribute("Description").Value(),
                        Generate = Boolean.Parse(item.Attribute("Generate").Value())
                    });
                }
            }

            if (redactionSettingsXml.HasElement("HeaderPieceSettings"))
            {
                this.HeaderPieceSettings.Load(redactionSettingsXml.Element("HeaderPieceSettings"));
            }
            // Assigned after Load so the header piece always carries the genitive office name,
            // whatever Load read.
            HeaderPieceSettings.JournalOfficeName = this.PublisherOfficeName;

            // Must run before the document options block, which passes MargeConfigurationOptions
            // to the merge service.
            this.MargeConfigurationOptions = LoadMargeConfigurationSettings(redactionSettingsXml);


            XElement periodicalOptionsData = null;
            if (redactionSettingsXml.HasElement("DocumentOptionsData"))
            {
                periodicalOptionsData = redactionSettingsXml.Element("DocumentOptionsData");
            }

            // Without a DocumentOptionsData element this stays an empty instance and
            // lapxdocumentOptions is ignored.
            redactionDocumentOptoin = new DocumentOptionsData();

            if (periodicalOptionsData.IsNotNull())
            {
                redactionDocumentOptoin.LoadNode(periodicalOptionsData);

                MargedRedactionDocumentOptionsService margedService = new MargedRedactionDocumentOptionsService();

                // The loaded redaction options are combined with the incoming lapx options under
                // the merge configuration, and the result replaces the field.
                redactionDocumentOptoin = margedService.MargedRedactionDocumentOptionsData(redactionDocumentOptoin, lapxdocumentOptions, this.MargeConfigurationOptions);
            }




        }

        /// <summary>
        /// Sets MargeConfigurationOptions itself and returns that same instance. A default is
        /// created first, so the property is set even when no MargeConfiguration element exists.
        /// </summary>
        private IMargeConfigurationOptions LoadMargeConfigurationSettings(XElement redactionSettingsXml)
        {
            this.MargeConfigurationOptions = new MargeConfigurationServiceImp();
            if (redactionSettingsXml.HasElement("MargeConfiguration"))
            {
                this.MargeConfigurationOptions.Load(redactionSettingsXml.Element("MargeConfiguration"));
            }

            return this.MargeConfigurationOptions;
        }

        /// <summary>
        /// Uses the passed settings' PrimaryIdentifier, not this instance's.
        /// </summary>
        public string GetJournalName(IRedactionSettings redSettings)
        {
            return GetJournlName(redSettings.PrimaryIdentifier);
        }
        public static string GetJournlName(OfficialJournal journalname)
        {
            string journal = string.Empty;
            var journalType = journalname.GetJournalType();
            journal = GetJournalNameByJournalType(ref journalType);
            return journal;
        }

        /// <summary>
        /// journalType is passed by ref, so a null passed in comes back set to
        /// RESORTOWY_DZIENNIK_URZEDOWY. Example: MONITOR_POLSKI gives "Monitor Polski", while null,
        /// the three official-journal types and any unlisted type all give "Dziennik Urzędowy".
        /// </summary>
        private static string GetJournalNameByJournalType(ref OfficialJournalType? journalType)
        {
            string returnValue = string.Empty;
            if (journalType.IsNull())
            {
                journalType = OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY;
            }
            switch (journalType)
            {
                case OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH:
                case OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY:
                case OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY:
                    returnValue = "Dziennik Urzędowy";
                    break;
                case OfficialJournalType.MONITOR_POLSKI:
                    returnValue = "Monitor Polski";
                    break;
                case OfficialJournalType.DZIENNIK_USTAW:
                    returnValue = "Dziennik Ustaw";
                    break;
                default:
                    returnValue = "Dziennik Urzędowy";
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// The constructor does not set this, so it keeps the default token, which is never
        /// cancelled, until assigned.
        /// </summary>
        public CancellationToken CancellationToken { get; set; }
    }
}
