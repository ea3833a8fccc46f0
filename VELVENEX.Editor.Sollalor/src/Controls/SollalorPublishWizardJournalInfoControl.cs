/*
 * Collects where a legal act was published in an official journal: the journal type and name,
 * year, number, position, web address, archive flag, publication date, and the date the act
 * becomes binding. Setting Institution builds the type list first, then the journal list filtered
 * by that type, and preselects the journal that matches the voivodeship of the institution's first
 * address. The Set overloads fill the editors from a stored journal section, from a package mark,
 * or from a publish status that decides which panels show. Whenever the publication date, day
 * count, explicit date or rule choice changes, the binding date is recalculated and reported
 * through BindingDateChanged. IsValid checks the required fields and, for non-archival ordinary
 * journals, runs CheckJournalPosition, which queries the migration service and can raise
 * LegalActTypeChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Common.Enumerations;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Solmeren.Zipx.Package.Properties.MarkElements;
using DALDADOR.Common;
using VELVENEX.Editor.Sollalor.PMServer;
using VELVENEX.Editor.Sollalor.Logic.SollalorPublish;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.Proxies;
using VELVENEX.Configuration.ConfigFileElements;
using DALDADOR.Common.LegalActs.LegalActSections;

namespace VELVENEX.Editor.Sollalor.Controls
{
    public partial class SollalorPublishWizardJournalInfoControl : XtraUserControl
    {
        #region Fields

        /// <summary>
        /// Type list bound to txtJournalTypeName; it is kept so
        /// txtJournalTypeName_GetNotInListValue can index it by record index, and
        /// SetupOfficialJournalType rebuilds it on each Setup.
        /// </summary>
        private List<OfficialJournalType> types;
        /// <summary>
        /// Backing field for Institution; when it is null, no journal is preselected and the
        /// journal panel stays hidden.
        /// </summary>
        private Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution institution;

        #endregion Fields

        #region Constructor

        public SollalorPublishWizardJournalInfoControl()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Every assignment runs Setup again, so the type is reset to the default and the journal
        /// selection is replaced, even when the same institution is set twice.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution Institution
        {
            get { return this.institution; }
            set
            {
                this.institution = value;
                this.Setup();
            }
        }

        /// <summary>
        /// Null when nothing is selected in the journal editor; otherwise the editor's value is
        /// cast to OfficialJournal.
        /// </summary>
        public OfficialJournal? Journal
        {
            get
            {
                return this.txtJournalName.EditValue != null ? (OfficialJournal?)this.txtJournalName.EditValue : null;
            }
        }

        /// <summary>
        /// After Setup the type editor always holds a value, so the fallback to the ordinary
        /// official journal applies only while that editor is empty.
        /// </summary>
        public OfficialJournalType? JournalType
        {
            get
            {
                if (this.txtJournalTypeName.EditValue != null)
                    return (OfficialJournalType?)this.txtJournalTypeName.EditValue;
                if (this.Journal != null)
                    return OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY;
                return null;
            }
        }

        /// <summary>
        /// These return the editors' raw text without parsing, so callers get an empty string when
        /// nothing is entered.
        /// </summary>
        public string JournalNumber { get { return this.txtJournalNumber.Text; } }
        public string JournalYear { get { return this.txtJournalYear.Text; } }
        public string JournalPosition { get { return this.txtJournalPosition.Text; } }
        public string JournalUrl { get { return this.txtJournalUrl.Text; } }
        public bool IsJournalArchive { get { return this.cbxIsJournalArchive.Checked; } }

        public DateTime? JournalDate
        {
            get { return this.txtJournalDate.GetDateTime(); }
            set { this.txtJournalDate.SetDateTime(value); }
        }

        /// <summary>
        /// Null while the day-count rule is active, because rgForceDate_SelectedIndexChanged
        /// disables txtForceDateReg for index 0; JournalForceDays reads the opposite enabled state.
        /// </summary>
        public DateTime? JournalForceDate
        {
            get
            {
                if (this.txtForceDateReg.Enabled)
                    return this.txtForceDateReg.GetDateTime();
                return null;
            }
            set { this.txtForceDateReg.SetDateTime(value); }
        }

        public int? JournalForceDays
        {
            get
            {
                // Called only while the day count is active; empty or non-numeric text throws
                // here.
                if (this.txtForceDays.Enabled)
                    return int.Parse(this.txtForceDays.Text);
                return null;
            }
            set { this.txtForceDays.EditValue = value; }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Raised only by CheckJournalPosition, after the user accepts a found act whose type text
        /// maps to a LegalActType value.
        /// </summary>
        public event EventHandler<Solmeren.CommonClasses.EventArgs<Solmeren.Common.Enumerations.LegalAct.LegalActType>> LegalActTypeChanged;

        /// <summary>
        /// Carries the binding date that CalculateForceDate derives from the active rule.
        /// </summary>
        public event EventHandler<Solmeren.CommonClasses.EventArgs<DateTime?>> BindingDateChanged;

        #endregion Events

        #region Public Functions

        /// <summary>
        /// Type and journal are overwritten only when the section holds them, so an existing
        /// selection survives a section without them. For example, BindingDays 14 selects index 0
        /// and puts "14" in txtForceDays, so the binding date becomes the publication date plus 14
        /// days.
        /// </summary>
        internal void Set(DALDADOR.Common.LegalActs.LegalActSections.ILegalActJournalReadOnlySection journal)
        {
            this.txtJournalDate.SetDateTime(journal.Date);
            if (journal.Type != null)
                this.txtJournalTypeName.EditValue = journal.Type;
            if (journal.Journal != null)
                this.txtJournalName.EditValue = journal.Journal;
            this.txtJournalNumber.Text = journal.Number.ToString();
            this.txtJournalPosition.Text = journal.Position.ToString();
            this.txtJournalUrl.Text = journal.Url;
            if (journal.Year != null)
                this.txtJournalYear.Text = journal.Year.ToString();
            if (journal.IsArchive != null)
                this.cbxIsJournalArchive.Checked = journal.IsArchive.Value;
            // Index 0 is the day-count rule, index 1 the explicit-date rule; a stored day count
            // wins.
            this.rgForceDate.SelectedIndex = journal.BindingDays != null ?
                0 : 1;
            this.txtForceDateReg.SetDateTime(journal.BindingDate);
            this.txtForceDays.Text = journal.BindingDays != null ?
                journal.BindingDays.Value.ToString() : string.Empty;
            // Setting SelectedIndex to its current value raises no change event, so this explicit
            // call makes sure BindingDateChanged still fires with the loaded values.
            this.CalculateForceDate();
        }

        /// <summary>
        /// Fills only the publication fields from a package mark; the journal type, the binding
        /// rule and the binding date are left as they are.
        /// </summary>
        internal void Set(Solmeren.Zipx.Package.Properties.MarkElements.MarkJournal journal)
        {
            this.txtJournalDate.SetDateTime(journal.Date);
            try
            {
                // The mark stores the journal's full description text, which is mapped back to an
                // OfficialJournal value; when nothing matches, the catch shows the raw name as
                // text instead.
                this.txtJournalName.EditValue = journal.FullName.GetEnumByDescriptionAttributeString<OfficialJournal>();
            }
            catch { this.txtJournalName.Text = journal.FullName; }
            this.txtJournalNumber.Text = journal.Number.ToString();
            this.txtJournalPosition.Text = journal.Position.ToString();
            this.txtJournalUrl.Text = journal.Url;
            this.txtJournalYear.Text = journal.Year.ToString();
            // A mark without a web address is taken as published in an archival journal.
            this.cbxIsJournalArchive.Checked = string.IsNullOrEmpty(journal.Url);
        }

        /// <summary>
        /// Any status other than the two handled cases hides the whole control. With only a date
        /// present, just the binding panel is shown.
        /// </summary>
        internal void Set(OfficialJournalPublishStatus status)
        {
            switch (status)
            {
                case OfficialJournalPublishStatus.PublicationOrDatePresent:
                    {
                        // The journal-type choice is shown only for the capital city district,
                        // which alone gets more than one type.
                        if (this.Institution != null && 
                            this.Institution.InstitutionTypeId == (int)TerritorialDistrictType.MiastoStołeczneWarszawa)
                            this.pnlJournalType.Visible = true;
                        this.Visible = this.pnlJournal.Visible = this.pnlContent.Visible = this.pnlBinding.Visible = true;
                    }
                    break;
                case OfficialJournalPublishStatus.OnlyDatePresent:
                    {
                        this.Visible = this.pnlBinding.Visible = true;
                        this.pnlJournal.Visible = this.pnlJournalType.Visible = this.pnlContent.Visible = false;
                    }
                    break;
                default: 
                    {
                        this.Visible = false;
                    } break;
            }
        }

        /// <summary>
        /// Returns true when no lookup is needed or the user confirms the found act. It returns
        /// false when the user declines, when nothing is found, or on any exception, including a
        /// failed name conversion. showException decides whether the error is shown to the user.
        /// </summary>
        internal bool CheckJournalPosition(bool showException, bool forceCheck)
        {
            try
            {
                // The online lookup runs only when no web address has been entered yet, or when
                // forced by the Check button; an already filled address counts as verified and
                // returns true without a call.
                if (this.txtJournalUrl.Text == string.Empty || forceCheck == true)
                {
                    // Throws when the typed journal name matches no OfficialJournal description;
                    // the outer catch turns that into a false result.
                    var journal = (OfficialJournal)TypeExtensions2.GetEnumByDescriptionAttributeString(typeof(OfficialJournal), this.txtJournalName.Text);

                    // Year, number and position are converted from the editor text with ToInt. An
                    // unsuccessful service result is treated like "not found" because jpr stays
                    // null.
                    var metric = MigrationServiceProxy.Instance.GetLegalActMetric(journal, this.txtJournalYear.Text.ToInt(), this.txtJournalNumber.Text.ToInt(), this.txtJournalPosition.Text.ToInt());
                    var jpr = metric.Success ? metric.Value : null;
                    if (jpr != null)
                    {
                        // The user must confirm that the act title returned by the service is the
                        // intended act before its data is taken over.
                        var result = XtraMessageBox.Show(string.Format("W wybranym dzienniku (rok: {0}. Numer {1}) pod pozycją {2} znajduje się akt: {3}. Czy na pewno chodzi o ten akt?",
                            this.txtJournalYear.Text,
                            this.txtJournalNumber.Text,
                            this.txtJournalPosition.Text,
                            jpr.Title), "VELVENEX - Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (result == System.Windows.Forms.DialogResult.No)
                            return false;
                        else
                        {
                            // Accepting the match overwrites the address and publication date with
                            // the service's values, which in turn recalculates the binding date
                            // through txtJournalDate_EditValueChanged.
                            this.txtJournalUrl.Text = jpr.ActPublicationAddress;
                            this.txtJournalDate.DateTime = jpr.PublicationDate;
                            try
                            {
                                // An act type the enum does not know is ignored, so the address
                                // and date above are still kept.
                                this.OnLegalActTypeChanged(jpr.LegalActType.GetEnumByDescriptionAttributeString<Solmeren.Common.Enumerations.LegalAct.LegalActType>());
                            }
                            catch
                            {
                                
                            }
                            return true;
                        }
                    }
                    else
                    {
                        // A miss for a year of 2010 or later is reported as wrong data; earlier or
                        // empty years get the hint to mark the journal as archival instead.
                        if (!string.IsNullOrEmpty(this.txtJournalYear.Text) 
                            && this.txtJournalYear.Text.ToInt() >= 2010)
                            throw new Exception(string.Format(@"Nie znaleziono pozycji w dzienniku. Sprawdź poprawność danych:{0}- Nazwa dziennika{0}- Rok{0}- Numer{0}- Pozycja", Environment.NewLine));
                        else
                            throw new Exception("Dzienniki nie został odnaleziony. W systemie eDziennik publikowane są dzienniki od 2010 r. Jeżeli wprowadzany akt był opublikowany przed tym terminem zaznacz opcję Dziennik archiwalny.");
                    }
                }
                return true;
            }
            catch (Exception ex) 
            {
                // With showException false, as IsValid calls it, any failure is silent and only
                // the false result is seen.
                if (showException)
                    VelvenexMessageBox.ShowException(ex);
            }
            return false;
        }

        /// <summary>
        /// The steps run in order: a visible type must be chosen, the online check runs for
        /// non-archival ordinary journals, then the required fields and the address are checked.
        /// The online check can therefore query the service and show a confirmation before the
        /// required fields are checked.
        /// </summary>
        internal bool IsValid()
        {
            if (this.txtJournalTypeName.Visible && string.IsNullOrEmpty(this.txtJournalTypeName.Text))
                return false;

            if (!this.cbxIsJournalArchive.Checked)
            {
                // Only an ordinary official journal that is not archival goes through the online
                // check; the other journal types skip it.
                if(this.JournalType != null)
                    if (this.JournalType.Value == OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY)
                        if ( !this.CheckJournalPosition(false, false) )
                            return false;
            }

            // Year, number, position and date are required in every case; the address is required
            // only for non-archival journals.
            if (string.IsNullOrEmpty(this.txtJournalYear.Text) || string.IsNullOrEmpty(this.txtJournalNumber.Text) || string.IsNullOrEmpty(this.txtJournalPosition.Text) || this.txtJournalDate.GetDateTime() == null)
                return false;

            if (!this.cbxIsJournalArchive.Checked && string.IsNullOrEmpty(this.txtJournalUrl.Text))
                return false;

            return true;
        }

        #endregion Public Functions

        #region Private Functions

        /// <summary>
        /// Any exception during the calculation is swallowed, and BindingDateChanged is then not
        /// raised for that change.
        /// </summary>
        private void CalculateForceDate()
        {
            try
            {
                // EditValue is preferred over Text because JournalForceDays' setter stores an int?
                // there; a null EditValue falls back to the typed text.
                var dayCount = this.txtForceDays.EditValue == null ? this.txtForceDays.Text : this.txtForceDays.EditValue.ToString();
                DateTime? forceDate;
                // Index 0 adds the day count to the publication date, e.g. 2020-03-01 plus the
                // default 14 days gives 2020-03-15; index 1 uses the explicit date as is.
                if (this.rgForceDate.SelectedIndex == 0)
                    forceDate = this.txtJournalDate.DateTime.AddDays(dayCount.ToInt());
                else
                    forceDate = this.txtForceDateReg.DateTime;
                // Subscribers are notified only when one is attached, and only after the date has
                // been derived without error.
                if (this.BindingDateChanged != null)
                    this.BindingDateChanged(this, new Solmeren.CommonClasses.EventArgs<DateTime?>(forceDate));
            }
            catch { }
        }

        private void Setup()
        {
            // The type list must be built first: SetupOfficialJournal reads the selected type from
            // txtJournalTypeName to filter the journals.
            this.SetupOfficialJournalType();
            this.SetupOfficialJournal();
        }

        /// <summary>
        /// Builds the journal list for the selected type, sorted by description. When an
        /// institution is set, it preselects the journal for the institution's voivodeship, then
        /// decides whether the journal panel is shown.
        /// </summary>
        private void SetupOfficialJournal()
        {
            // This cast needs a non-null type value, which SetupOfficialJournalType sets just
            // before this method runs in Setup.
            var type = (OfficialJournalType)this.txtJournalTypeName.EditValue;
            List<OfficialJournal> journalList = new List<OfficialJournal>();
            foreach (var value in Enum.GetValues(typeof(OfficialJournal)))
            {
                var journal = (OfficialJournal)value;
                if (journal.Is(type))
                    journalList.Add(journal);
            }
            journalList = journalList.OrderBy(x => x.GetDescription()).ToList();
            this.txtJournalName.Properties.DataSource = journalList;
            this.txtJournalName.Properties.ShowHeader = false;
            this.txtJournalName.Properties.ShowFooter = false;

            Solmeren.OfficeMailbox.Services.OfficeMailboxService.Address address;
            Voivodeship? voivodeship = null;
            // With an institution, the journal is preselected by matching the voivodeship of its
            // first address, compared case-insensitively; with no match the selection is cleared.
            if (this.institution != null)
            {
                // The institution's first address is compared against every Voivodeship
                // description; without an address, or without a match, voivodeship stays null.
                foreach (var voivodeshipValue in Enum.GetValues(typeof(Voivodeship)))
                {
                    var vv = (Voivodeship)voivodeshipValue;
                    address = this.institution.Addresses.FirstOrDefault();
                    if (address != null && vv.GetDescription().ToLower() == address.Voivodeship.ToLower())
                    {
                        voivodeship = (Voivodeship)vv;
                        break;
                    }
                }
                // The selection is cleared before matching, so a journal chosen for an earlier
                // institution cannot remain selected.
                this.txtJournalName.EditValue = null;
                if (voivodeship.HasValue)
                {
                    foreach (var journal in journalList)
                    {
                        // The first journal in description order whose voivodeship equals the
                        // matched one is chosen.
                        if (journal.GetVoivodeship() == voivodeship.Value &&
                            journal.GetVoivodeship().HasValue)
                        {
                            this.txtJournalName.EditValue = journal;
                            break;
                        }
                    }
                }
            }
            this.txtJournalName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtJournalName.Properties.DisplayFormat.Format = new EnumDescriptionFormatter();

            // The journal panel is shown only for an institution other than the capital city
            // district; for that district it stays hidden here, and with no institution it is
            // hidden too.
            if (this.Institution != null && this.Institution.InstitutionTypeId != (int)TerritorialDistrictType.MiastoStołeczneWarszawa)
                this.pnlJournal.Visible = true;
            else
                this.pnlJournal.Visible = false;
        }

        /// <summary>
        /// The ordinary official journal is always offered. The capital city district also gets two
        /// more types and sees the type panel.
        /// </summary>
        private void SetupOfficialJournalType()
        {
            types = new List<OfficialJournalType>();
            types.Add(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY);
            if (this.Institution != null && this.Institution.InstitutionTypeId == (int)TerritorialDistrictType.MiastoStołeczneWarszawa)
            {
                types.Add(OfficialJournalType.MONITOR_POLSKI);
                types.Add(OfficialJournalType.DziennikUrzedowyWojewodyMazowieckiego);
                    
                this.pnlJournalType.Visible = true;
            }
            else
                this.pnlJournalType.Visible = false;

            types = types.OrderBy(x => x.GetDescription()).ToList();
            this.txtJournalTypeName.Properties.DataSource = types;
            this.txtJournalTypeName.Properties.ShowHeader = false;
            this.txtJournalTypeName.Properties.ShowFooter = false;

            // The default type is selected so that SetupOfficialJournal, which runs next, has a
            // value to cast and filter by.
            this.txtJournalTypeName.EditValue = OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY;
            this.txtJournalTypeName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtJournalTypeName.Properties.DisplayFormat.Format = new EnumDescriptionFormatter();
        }

        /// <summary>
        /// Raises LegalActTypeChanged only when there is a subscriber.
        /// </summary>
        private void OnLegalActTypeChanged(Solmeren.Common.Enumerations.LegalAct.LegalActType type)
        {
            if (this.LegalActTypeChanged != null)
                this.LegalActTypeChanged(this, new Solmeren.CommonClasses.EventArgs<Solmeren.Common.Enumerations.LegalAct.LegalActType>(type));
        }

        #endregion Private Functions

        #region Events Handlers
        
        private void txtJournalYear_KeyPress(object sender, KeyPressEventArgs e)
        {
            char number = e.KeyChar;
            // Accepts digits and backspace (8) only: a character that parses to 0 is rejected
            // unless it is "0" itself.
            if (number.ToString().ToInt() == 0 &&
                e.KeyChar.ToString() != "0" &&
                e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The Check button always queries the service, even when an address is already filled, and
        /// shows any error; the result itself is not used.
        /// </summary>
        private void btnCheckJournal_Click(object sender, EventArgs e)
        {
            this.CheckJournalPosition(true, true);
        }

        /// <summary>
        /// A new publication date changes the binding date under the day-count rule, so it is
        /// recalculated.
        /// </summary>
        private void txtJournalDate_EditValueChanged(object sender, EventArgs e)
        {
            this.CalculateForceDate();
        }

        /// <summary>
        /// Unchecking re-enables the address and the Check button but does not restore the cleared
        /// address.
        /// </summary>
        private void cbxIsJournalArchive_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbxIsJournalArchive.Checked)
            {
                // Archival journals have no web address to check, so the address is cleared and
                // both checking controls disabled.
                this.btnCheckJournal.Enabled = this.txtJournalUrl.Enabled = false;
                this.txtJournalUrl.Text = string.Empty;
            }
            else
                this.btnCheckJournal.Enabled = this.txtJournalUrl.Enabled = true;
        }

        private void txtForceDays_EditValueChanged(object sender, EventArgs e)
        {
            this.CalculateForceDate();
        }

        private void txtForceDateReg_EditValueChanged(object sender, EventArgs e)
        {
            this.CalculateForceDate();
        }

        /// <summary>
        /// The enabled state set here also decides which of JournalForceDays and JournalForceDate
        /// returns a value, because both getters test Enabled.
        /// </summary>
        private void rgForceDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.rgForceDate.SelectedIndex == 0)
            {
                this.txtForceDays.Enabled = true;
                this.txtForceDateReg.Enabled = false;
                this.CalculateForceDate();
            }
            else
            {
                this.txtForceDays.Enabled = false;
                this.txtForceDateReg.Enabled = true;
                this.CalculateForceDate();
            }
        }

        /// <summary>
        /// Supplies the display text for a record by taking the description of the journal at that
        /// index in the bound list; a bad index is ignored.
        /// </summary>
        private void txtJournalName_GetNotInListValue(object sender, DevExpress.XtraEditors.Controls.GetNotInListValueEventArgs e)
        {
            if (e != null)
            {
                try
                {
                    // The record index points into the filtered, sorted journal list bound as the
                    // data source.
                    e.Value = ((List<OfficialJournal>)this.txtJournalName.Properties.DataSource)[e.RecordIndex].GetDescription();
                }
                catch { }
            }
        }

        /// <summary>
        /// Uses the types field, which matches the type editor's data source, to turn a record
        /// index into its description.
        /// </summary>
        private void txtJournalTypeName_GetNotInListValue(object sender, GetNotInListValueEventArgs e)
        {
            if (e != null)
            {
                try
                {
                    e.Value = types[e.RecordIndex].GetDescription();
                }
                catch { }
            }
        }

        #endregion Events Handlers

        /// <summary>
        /// Only the ordinary official journal type has a journal list and an online check, so the
        /// journal panel and the Check button follow the selected type.
        /// </summary>
        private void txtJournalTypeName_EditValueChanged(object sender, EventArgs e)
        {
            var type = (OfficialJournalType)this.txtJournalTypeName.EditValue;
            switch (type)
            {
                case OfficialJournalType.MONITOR_POLSKI:
                case OfficialJournalType.DziennikUrzedowyWojewodyMazowieckiego:
                    {
                        // Other journal types have no journal list and cannot be checked online.
                        this.btnCheckJournal.Visible = this.pnlJournal.Visible = false;
                    }break;
                case OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY:
                    {
                        this.btnCheckJournal.Visible = this.pnlJournal.Visible = true;
                    }break;
            }
        }
    }
}
