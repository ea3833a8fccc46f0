/*
 * Exposes the editor settings of the configuration file as one object. The first group of
 * properties reads and writes the wrapped Elements.EditorSettingsData directly. The second group
 * is plain state that LoadExtras fills from child elements of the same EditorSettings element and
 * SaveExtras writes back. SaveExtras writes nothing unless that element is already in the root, so
 * the wrapped data's own element has to be written first. The tracking-changes methods build the
 * author name from the forwarded UserName and Initials, and reject editing when no name is
 * configured.
 */
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.SettingsElements;
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Elements = VELVENEX.Configuration.ConfigFileElements;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// Editor settings of the configuration file (element EditorSettings), read and written by
    /// VELVENEX.Configuration's EditorSettingsData; the settings it does not know are kept as
    /// further child elements of the same element.
    /// </summary>
    public class EditorSettingsData
    {
        /// <summary>
        /// Child element names under EditorSettings for the settings kept beside Data. Renaming one
        /// makes values saved under the old name read back as their defaults.
        /// </summary>
        private const string USER_ORGANIZATIONAL_UNIT = "UserOrganizationalUnit";
        private const string SHORT_FOOTNOTES = "ShortFootnotesInConsolidationAndUnified";
        private const string DO_NOT_APPEND_THIS_TEXT = "DoNotAppendThisText";
        private const string DEFAULT_LEGAL_BASIS_FINISH_TEXT = "DefaultLegalBasisFinishText";
        private const string AMENDMENT_TITLE_START_WITH = "AmendmentTitleStartWith";
        private const string OPEN_OBSERVATORY_IN_POPUP = "OpenObservatoryInPopup";
        private const string GET_USER_DATA_FROM_AD = "GetUserDataFromAD";
        private const string ACCEPTANCE_TYPES = "AcceptanceTypes";
        private const string ACCEPTANCE_TYPE = "AcceptanceType";

        /// <summary>
        /// Every forwarded property goes through Data, so a null argument makes each of them throw.
        /// AcceptanceTypes starts empty until LoadExtras replaces it.
        /// </summary>
        public EditorSettingsData(Elements.EditorSettingsData data)
        {
            this.Data = data;
            this.AcceptanceTypes = new AcceptanceTypesData();
        }

        public Elements.EditorSettingsData Data { get; private set; }

        #region Settings kept by EditorSettingsData

        /// <summary>
        /// Each property in this region reads and writes Data with no copy held here, so a change
        /// shows at once in the wrapped element data.
        /// </summary>
        public int Logic { get { return Data.Logic; } set { Data.Logic = value; } }
        public bool UseSpellChecker { get { return Data.UseSpellChecker; } set { Data.UseSpellChecker = value; } }
        public bool SpellCheckAsYouType { get { return Data.SpellCheckAsYouType; } set { Data.SpellCheckAsYouType = value; } }
        public bool AllowParagraphs { get { return Data.AllowParagraphs; } set { Data.AllowParagraphs = value; } }
        public bool AllowAttachmentsParagraphs { get { return Data.AllowAttachmentsParagraphs; } set { Data.AllowAttachmentsParagraphs = value; } }
        public bool GenerateSimpleXmlInAttachments { get { return Data.GenerateSimpleXmlInAttachments; } set { Data.GenerateSimpleXmlInAttachments = value; } }
        public bool AppendSignatureListToPdf { get { return Data.AppendSignatureListToPdf; } set { Data.AppendSignatureListToPdf = value; } }
        public bool OpenPdfInPreviewWindow { get { return Data.OpenPdfInPreviewWindow; } set { Data.OpenPdfInPreviewWindow = value; } }
        public bool DisableRemovingOrphansAndWidows { get { return Data.DisableRemovingOrphansAndWidows; } set { Data.DisableRemovingOrphansAndWidows = value; } }
        public bool RebuildLegalBasisWithoutFootnotes { get { return Data.RebuildLegalBasisWithoutFootnotes; } set { Data.RebuildLegalBasisWithoutFootnotes = value; } }
        public int RebuildLegalBasisWithoutFootnotesCount { get { return Data.RebuildLegalBasisWithoutFootnotesCount; } set { Data.RebuildLegalBasisWithoutFootnotesCount = value; } }
        public bool AppendConsolidationInfoWhenRebuildLegalBasis { get { return Data.AppendConsolidationInfoWhenRebuildLegalBasis; } set { Data.AppendConsolidationInfoWhenRebuildLegalBasis = value; } }
        public Elements.LegalBasisChangesInfoText AppendLegalBasisChangesInfoText { get { return Data.AppendLegalBasisChangesInfoText; } set { Data.AppendLegalBasisChangesInfoText = value; } }
        public bool OpenLegalisInDefaultBrowser { get { return Data.OpenLegalisInDefaultBrowser; } set { Data.OpenLegalisInDefaultBrowser = value; } }
        public string UserName { get { return Data.UserName; } set { Data.UserName = value; } }
        public string Initials { get { return Data.Initials; } set { Data.Initials = value; } }
        public string UserFunction { get { return Data.UserFunction; } set { Data.UserFunction = value; } }
        public string UserPhone { get { return Data.UserPhone; } set { Data.UserPhone = value; } }

        public Settings GetSettings(string id)
        {
            return Data.GetSettings(id);
        }

        /// <summary>
        /// The configured name, else the Office user name, else the Windows login name.
        /// </summary>
        public string GetUserName()
        {
            return Data.GetUserName();
        }

        #endregion

        #region Settings kept beside them

        public string UserOrganizationalUnit { get; set; }

        /// <summary>
        /// Footnotes of consolidated and unified texts give only the short title of the changing act.
        /// </summary>
        public bool ShortFootnotesInConsolidationAndUnified { get; set; }

        public bool DoNotAppendThisText { get; set; }

        public DefaultLegalBasisFinishText DefaultLegalBasisFinishText { get; set; }

        /// <summary>
        /// CommonShared's AmendmentTitleStartTextType as a number; the wizards cast it back.
        /// </summary>
        public int AmendmentTitleStartWith { get; set; }

        public bool OpenObservatoryInPopup { get; set; }

        /// <summary>
        /// At every start the user's name, initials, function, unit and phone are taken from the
        /// directory account.
        /// </summary>
        public bool GetUserDataFromAD { get; set; }

        /// <summary>
        /// The kinds of acceptance and rejection of tracked changes.
        /// </summary>
        public AcceptanceTypesData AcceptanceTypes { get; private set; }

        #endregion

        #region Tracking changes

        /// <summary>
        /// The name the user's tracked changes are signed with: the configured user name, with the
        /// initials in brackets when asked for and set. Empty when no user name is configured.
        /// </summary>
        public string GetTrackingChangesUserName(bool withInitials = true)
        {
            // A name that is empty or only whitespace becomes the empty string, and any other name
            // is trimmed.
            string userName = UserName.IsNullOrWhiteSpace() ? string.Empty : UserName.Trim();

            // Initials are appended only to a non-empty name. With UserName "Jan Kowalski " and
            // Initials " JK", the result is "Jan Kowalski (JK)". With no name and Initials "JK",
            // it stays empty.
            if (withInitials && userName.IsNotNullOrEmpty() && !Initials.IsNullOrWhiteSpace())
                userName += " (" + Initials.Trim() + ")";

            return userName;
        }

        /// <summary>
        /// Tracked changes must carry their author, so editing in tracking-changes mode needs a
        /// configured user name.
        /// </summary>
        public void ValidateTrackingChangesUserName()
        {
            // Passing false checks the name alone, so configured initials without a user name
            // still throw.
            if (GetTrackingChangesUserName(false).IsNullOrEmpty())
                throw new TrackingChangesMissingUserDataException("Praca w trybie śledzenia zmian wymaga podania nazwy użytkownika w ustawieniach programu!");
        }

        #endregion

        /// <summary>
        /// Each setting missing from the file takes the default passed to Value: False for the
        /// flags and 0 for the two numbers.
        /// </summary>
        internal void LoadExtras(XElement root)
        {
            XElement element = ConfigFile.GetElement(root, Elements.EditorSettingsData.NAME);

            UserOrganizationalUnit = element.GetChildElement(USER_ORGANIZATIONAL_UNIT).Value();
            ShortFootnotesInConsolidationAndUnified = element.GetChildElement(SHORT_FOOTNOTES).Value("False").ToBoolean();
            DoNotAppendThisText = element.GetChildElement(DO_NOT_APPEND_THIS_TEXT).Value("False").ToBoolean();
            // Kept as a number: two names stand for each ending, so the name would not read back reliably.
            DefaultLegalBasisFinishText = (DefaultLegalBasisFinishText)element.GetChildElement(DEFAULT_LEGAL_BASIS_FINISH_TEXT).Value("0").ToInt();
            AmendmentTitleStartWith = element.GetChildElement(AMENDMENT_TITLE_START_WITH).Value("0").ToInt();
            OpenObservatoryInPopup = element.GetChildElement(OPEN_OBSERVATORY_IN_POPUP).Value("False").ToBoolean();
            GetUserDataFromAD = element.GetChildElement(GET_USER_DATA_FROM_AD).Value("False").ToBoolean();

            // A fresh list on every load drops earlier entries instead of adding to them. Without
            // an AcceptanceTypes element, the list stays empty and Disabled keeps the value it
            // gets when the list is created.
            AcceptanceTypes = new AcceptanceTypesData();
            XElement types = element.GetChildElement(ACCEPTANCE_TYPES);
            if (types.IsNotNull())
            {
                // When the list element is present but has no Disabled attribute, the list counts
                // as disabled.
                AcceptanceTypes.Disabled = types.Attribute("Disabled").Value("True").ToBoolean();
                foreach (XElement type in types.Elements(ACCEPTANCE_TYPE))
                {
                    UnitTrackingChangeStatus kind;
                    // A Kind that is missing or does not parse as a UnitTrackingChangeStatus name
                    // becomes Accepted. A missing CauseRequired becomes false.
                    AcceptanceTypes.Add(new AcceptanceTypeData
                    {
                        Name = type.Attribute("Name").Value(),
                        Kind = Enum.TryParse(type.Attribute("Kind").Value(), out kind) ? kind : UnitTrackingChangeStatus.Accepted,
                        CauseRequired = type.Attribute("CauseRequired").Value("False").ToBoolean()
                    });
                }
            }
        }

        /// <summary>
        /// Adds this object's settings to the EditorSettings element already in root. If that
        /// element is missing, nothing is written.
        /// </summary>
        internal void SaveExtras(XElement root)
        {
            XElement element = ConfigFile.GetElement(root, Elements.EditorSettingsData.NAME);
            if (element.IsNull()) return;

            // A null unit is written as an empty string.
            VelvenexConfigFile.AddConfigurationElementElement(element, USER_ORGANIZATIONAL_UNIT, UserOrganizationalUnit ?? string.Empty);
            VelvenexConfigFile.AddConfigurationElementElement(element, SHORT_FOOTNOTES, ShortFootnotesInConsolidationAndUnified);
            VelvenexConfigFile.AddConfigurationElementElement(element, DO_NOT_APPEND_THIS_TEXT, DoNotAppendThisText);
            // The enum is written as its number, which is what LoadExtras parses with ToInt.
            VelvenexConfigFile.AddConfigurationElementElement(element, DEFAULT_LEGAL_BASIS_FINISH_TEXT, (int)DefaultLegalBasisFinishText);
            VelvenexConfigFile.AddConfigurationElementElement(element, AMENDMENT_TITLE_START_WITH, AmendmentTitleStartWith);
            VelvenexConfigFile.AddConfigurationElementElement(element, OPEN_OBSERVATORY_IN_POPUP, OpenObservatoryInPopup);
            VelvenexConfigFile.AddConfigurationElementElement(element, GET_USER_DATA_FROM_AD, GetUserDataFromAD);

            // Existing AcceptanceTypes elements are removed first, so repeated saves leave exactly
            // one list element.
            element.Elements(ACCEPTANCE_TYPES).Remove();
            // Kind is written from the enum value, the form Enum.TryParse reads back on load. A
            // null Name is written as empty.
            element.Add(new XElement(ACCEPTANCE_TYPES, new XAttribute("Disabled", AcceptanceTypes.Disabled),
                AcceptanceTypes.Select(x => new XElement(ACCEPTANCE_TYPE, new XAttribute("Name", x.Name ?? string.Empty), new XAttribute("Kind", x.Kind), new XAttribute("CauseRequired", x.CauseRequired)))));
        }
    }
}
