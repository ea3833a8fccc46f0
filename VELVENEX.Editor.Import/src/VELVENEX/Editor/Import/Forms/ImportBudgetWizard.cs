/*
 * Runs a multi-page wizard that imports a budget XML file. Choosing the file classifies it as a
 * planning document or a reports package, and that choice decides which pages are visible. Every
 * page change re-checks that the file is XML and loads what the next page needs: the list of
 * reports, the metadata, a preview of the legal basis text, or one settings control per
 * attachment. These steps share the fields at the end of the class, so later pages depend on
 * earlier ones having been entered. The caller reads the results through the properties and can
 * report import progress through SetStatus.
 */
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Editor.Import.Budget;
using VELVENEX.Editor.Import.Budget.Forms;
using VELVENEX.Editor.Import.Budget.Documents.PlanningDocument;
using VELVENEX.Editor.Import.Budget.Documents.ReportsPackage;
using VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Reports;
using Unit = VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Unit;
using VELVENEX.Configuration;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraWizard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx;
using System.Xml.Linq;
using Solmeren.Zipx.Package;

namespace VELVENEX.Editor.Import.Forms
{
    public partial class ImportBudgetWizard : XtraForm
    {
        public ImportBudgetWizard()
        {
            InitializeComponent();
            // Load is hooked here rather than in the designer code, so the lookup and category
            // lists are filled once the form is about to show.
            this.Load += new EventHandler(ImportBudgetResolutionWizard_Load);
        }

        public Report SelectedReport
        {
            get
            {
                // Each radio item was created with its Report as the Value, so the current
                // selection maps straight back to a report object.
                return radioGroupReports.Properties.Items[radioGroupReports.SelectedIndex].Value as Report;
            }
        }

        /// <summary>
        /// The type is set when a file is chosen. ImportedPlanningDocument stays null until the
        /// metadata page parses a planning document, and it is reset to null if that parse fails.
        /// </summary>
        public DocumentType ImportedDocumentType { get { return documentType; } }
        public DateTime LegalActDate { get { return txtLegalActDate.DateTime; } }
        public MarkLegislativeBody LegislativeBody { get { return ((MarkLegislativeBody)txtLegislativeBody.EditValue); } }
        public string LegalActTitle { get { return txtLegalActTitle.Text; } }
        public string LegalActNumber { get { return txtLegalActNumber.Text; } }
        /// <summary>
        /// Both category properties cast the combo's EditValue to CategoryItem, so they depend on a
        /// category being selected, which the metadata page does for planning documents.
        /// </summary>
        public string LegalActCategoryXMLName { get { return ((CategoryItem)txtCategory.EditValue).XMLName; } }
        public string LegalActCategoryDisplayName { get { return ((CategoryItem)txtCategory.EditValue).DisplayName; } }
        public PlanningDocument ImportedPlanningDocument { get { return planningDocument; } }

        public bool LegalBasisSettingsDefault { get { return radioGroupLegalBasis.SelectedIndex == 0; } }
        /// <summary>
        /// This is true only when the second radio option, custom settings, is chosen and the
        /// legislative body box is ticked. With the recommended option, index 0, it is false.
        /// </summary>
        public bool LegalBasisSettingsCustomAddLegislativeBody { get { return (radioGroupLegalBasis.SelectedIndex == 1 && ceLegalBasisAddLegislativeBody.Checked); } }
        public bool LegalBasisSettingsCustomAddManages { get { return false; } }

        internal string SaveLAPXFilePath
        {
            get { return btnFileLapx.Text; }
            set { btnFileLapx.Text = value; }
        }

        internal bool OpenCreatedLAPX
        {
            get { return ceOpenImportedFile.Checked; }
            set { ceOpenImportedFile.Checked = value; }
        }

        /// <summary>
        /// Rebuilds the preview text from the document that was loaded. The legislative body is
        /// passed only for custom settings with its box ticked, otherwise null is passed, and the
        /// manages flag comes from its checkbox. For an UNKNOWN type the preview is left as it is.
        /// </summary>
        void UpdateLegalBasis()
        {
            switch (documentType)
            {
                case DocumentType.PLANNING_DOCUMENT:
                    labelLegalBasis.Text = planningDocument.GetLegalBasis(radioGroupLegalBasis.SelectedIndex != 0 && ceLegalBasisAddLegislativeBody.Checked ? LegislativeBody : null, ceLegalBasisAddManages.Checked);
                    break;

                case DocumentType.REPORT:
                    labelLegalBasis.Text = SelectedReport.GetLegalBasis(radioGroupLegalBasis.SelectedIndex != 0 && ceLegalBasisAddLegislativeBody.Checked ? LegislativeBody : null, ceLegalBasisAddManages.Checked);
                    break;
            }
        }

        /// <summary>
        /// A positive progress value, for example 40, writes "40" to the bar, sets the status line
        /// and shows the panel. Zero or a negative value clears the status and hides the panel.
        /// </summary>
        internal void SetStatus(int progress, string text)
        {
            if (progress > 0)
            {
                progressBarImporting.Text = progress.ToString();
                labelImportingCurrentStatus.Text = text;
                panelProgressBar.Visible = true;
            }
            else
            {
                labelImportingCurrentStatus.Text = string.Empty;
                panelProgressBar.Visible = false;
            }

            // Pumps pending window messages so that the bar and label repaint while the import
            // runs on the UI thread.
            Application.DoEvents();
        }

        #region LOAD

        void ImportBudgetResolutionWizard_Load(object sender, EventArgs e)
        {
            // Ładuje z lokalnej bazy listę organów stanowiących ...
            if (ConfigFile.LegislativeBodyList == null)
            {
                // The configuration lists are refreshed only when the legislative body list has
                // not been loaded yet.
                ConfigFile.RefreshStaticDictionaries();
            }

            // ... aby stworzyć ich odpowiedniki w strukturze MarkElements z biblioteki .zipx! :)
            legislativeBodies = new List<MarkLegislativeBody>();
            // The property names Nominative and Genetive match the lookup columns defined for
            // txtLegislativeBody. The first entry of this list later serves as the default
            // legislative body on the reports and metadata pages.
            foreach (var lb in ConfigFile.LegislativeBodyList)
                legislativeBodies.Add(new MarkLegislativeBody { Nominative = lb.NameNominative, Genetive = lb.NameGenitive });

            txtLegislativeBody.Properties.DataSource = legislativeBodies;
            txtLegislativeBody.Properties.DisplayMember = "Nominative";
            txtLegislativeBody.Properties.SortColumnIndex = 0;
            txtLegislativeBody.Properties.ShowFooter = false;

            // Ładuje listę wszystkich możliwych kategorii ....
            foreach (var category in Budget.Documents.PlanningDocument.Header.Categories)
            {
                // Category items are added as objects, so reading SelectedItem or EditValue later
                // yields a CategoryItem with its XML and display names.
                txtCategory.Properties.Items.Add(category);
            }
        }

        #endregion

        #region BTN BROWSE

        void btnFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.DefaultExt = "xml";
                dialog.Filter = "Pliki XML|*.xml|Wszystkie pliki|*.*";
                dialog.Multiselect = false;
                dialog.Title = "Plik z uchwałą budżetową";

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Setting Text raises btnFile_TextChanged, which classifies the file and shows
                    // or hides the pages.
                    btnFile.Text = dialog.FileName;
                    wizardPageWelcome.AllowNext = true;
                }
            }
        }

        void btnFileLapx_Click(object sender, EventArgs e)
        {
            // The suggested file name is the base name of the chosen XML file, and the dialog
            // starts in the default directory from the configuration.
            using (SaveFileDialog dialog = new SaveFileDialog()
            {
                InitialDirectory = ConfigFile.GetAdministrativeData().DefaultDirectory,
                DefaultExt = "lapx",
                Filter = "Plik VELVENEX Legislator (*.zipx)|*.zipx",
                Title = "LAPX z zaimportowaną uchwałą",
                FileName = Path.GetFileNameWithoutExtension(btnFile.Text)
            })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    btnFileLapx.Text = dialog.FileName;
                }
            }
        }

        #endregion

        #region BTN TEXT CHANGED

        private void btnFile_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Next is allowed only for a file that exists and whose type is recognised. Any
                // exception during classification also disables Next.
                if (File.Exists(btnFile.Text))
                {
                    documentType = BudgetController.GetDocumentType(btnFile.Text);

                    switch (documentType)
                    {
                        case DocumentType.PLANNING_DOCUMENT:
                            // A planning document uses the attachments page rather than the report
                            // selection page, and the manages option is hidden. The REPORT case
                            // below does the reverse.
                            wizardPageAttachmentsSettings.Visible = true;
                            wizardPageImportReports.Visible = false;
                            ceLegalBasisAddManages.Visible = false;
                            wizardPageWelcome.AllowNext = true;
                            break;

                        case DocumentType.REPORT:
                            wizardPageAttachmentsSettings.Visible = false;
                            wizardPageImportReports.Visible = true;
                            ceLegalBasisAddManages.Visible = true;
                            wizardPageWelcome.AllowNext = true;
                            break;

                        case DocumentType.UNKNOWN:
                            wizardPageWelcome.AllowNext = false;
                            break;
                    }
                }
                else
                    wizardPageWelcome.AllowNext = false;
            }
            catch
            {
                wizardPageWelcome.AllowNext = false;
            }
        }

        #endregion

        #region WIZARD PAGE CHANGING

        void wizardBudgetResolution_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            try
            {
                // Sprawdza czy plik jest poprawnym dokumentem XML
                try
                {
                    // The file is loaded as XML on every page change in either direction, so a
                    // file that has become invalid stops navigation.
                    XDocument.Load(btnFile.Text);
                }
                catch (Exception exc)
                {
                    throw new Exception("Wskazany plik nie jest poprawnym dokumentem XML!", exc);
                }

                // STRONA INPUT
                if (e.Page == wizardPageImportReports)
                {
                    // sprawdza czy wczytany plik to jest paczka sprawozdan i ładuje wszystkie {Unit}sy
                    try
                    {
                        // The package is parsed again each time the reports page is entered, and
                        // the radio list is cleared, so the list never keeps entries from an
                        // earlier file.
                        reportsPackage = ReportsPackage.Parse(btnFile.Text);

                        // Units are sorted by name and the reports inside each unit by display
                        // name, so the radio list is ordered unit by unit.
                        reportsPackage.Units.Sort(delegate(Unit x, Unit y)
                        {
                            return x.Name.CompareTo(y.Name);
                        });

                        radioGroupReports.Properties.Items.Clear();

                        // doskałada pliki do pola wyboru i ustawia autora uchwały jako pierwszy organ stanowiący
                        foreach (Unit unit in reportsPackage.Units)
                        {
                            unit.Reports.Sort(delegate(Report x, Report y)
                            {
                                return x.DisplayName.CompareTo(y.DisplayName);
                            });

                            foreach (Report report in unit.Reports)
                            {
                                // Each caption has the form "unit - report (type)", and the Report
                                // object is stored as the item Value for SelectedReport.
                                radioGroupReports.Properties.Items.Add(
                                    new RadioGroupItem(report, string.Format("{0} - {1} ({2})", unit.Name, report.DisplayName, report.TypeName)));
                            }
                        }

                        // The first report is preselected only when at least one exists. With no
                        // reports, nothing is selected.
                        if (radioGroupReports.Properties.Items.Count > 0)
                            radioGroupReports.SelectedIndex = 0;

                        txtLegislativeBody.EditValue = legislativeBodies[0];
                    }
                    catch (Exception exc)
                    {
                        reportsPackage = null;
                        throw new Exception("Podany plik XML nie jest paczką z sprawozdaniami!", exc);
                    }
                }

                // METADATA -> Odczyt metadnaych
                if (e.Page == wizardPageMetadata)
                {
                    switch (documentType)
                    {
                        case DocumentType.PLANNING_DOCUMENT:
                            #region LOAD PLANNING DOCUMENT METADATA

                            // sprawdza czy wczytany plik to jest uchwała budżejtowa
                            try
                            {
                                // Any parsing or conversion failure in this block is rethrown as a
                                // "not a budget resolution" error. The outer catch then cancels
                                // the page change.
                                planningDocument = PlanningDocument.Parse(btnFile.Text);
                                txtLegalActDate.DateTime = Convert.ToDateTime(planningDocument.Header.Date);
                                txtLegalActNumber.Text = planningDocument.Header.Number;
                                txtLegislativeBody.EditValue = legislativeBodies[0];

                                // Ustawia odpowiednią kategorię
                                foreach (CategoryItem category in Budget.Documents.PlanningDocument.Header.Categories)
                                {
                                    // The header category is lowercased before comparison, so it
                                    // matches only categories whose XMLName is lowercase.
                                    if (category.XMLName == planningDocument.Header.Category.ToLower())
                                    {
                                        txtCategory.SelectedItem = category;
                                        break;
                                    }
                                }

                                // Jeśli poprzednie ustawienie nie udało się
                                if (txtCategory.SelectedItem == null)
                                {
                                    // When no category matched, the first known category is used,
                                    // provided the list is not empty.
                                    if (Budget.Documents.PlanningDocument.Header.Categories.Count > 0)
                                        txtCategory.SelectedItem = Budget.Documents.PlanningDocument.Header.Categories[0];
                                }

                                txtLegalActTitle.Text = String.Format("w sprawie uchwalenia budżetu na rok {0}", planningDocument.Header.BudgetYear);
                            }
                            catch (Exception exc)
                            {
                                planningDocument = null;
                                throw new Exception("Podany plik XML nie jest plikiem uchwały budżetowej!", exc);
                            }

                            #endregion
                            break;

                        case DocumentType.REPORT:
                            // Musi istnieć jade sprawozdanie
                            if (SelectedReport == null)
                                throw new Exception("Nie wybrano sprawozdania do zaimportowania!");

                            txtLegalActDate.DateTime = Convert.ToDateTime(SelectedReport.Header.ReportDate);
                            txtLegalActNumber.Text = string.Empty;                            
                            txtLegislativeBody.EditValue = legislativeBodies[0];
                            // Reports have no category, so its panel is hidden. The title is
                            // prefilled with a fixed opening phrase.
                            panelMetadataCategory.Visible = false;
                            txtLegalActTitle.Text = "w sprawie przyjęcia sprawozdzania z ";
                            break;

                        case DocumentType.UNKNOWN:
                            throw new Exception("Nie rozpoznano pliku XML, który ma zostać zaimportowany!");
                    }

                    // Entering the metadata page ends the handler here, so none of the steps below
                    // run for this transition.
                    return;
                }

                // Moving forward from metadata with a planning document that contains a resolution
                // body redirects to the attachments page and skips the legal basis page. Because
                // this redirect happens before the attachments block, that block then builds the
                // controls for the redirected page.
                if (documentType == DocumentType.PLANNING_DOCUMENT &&
                    e.Direction == Direction.Forward &&
                    e.PrevPage == wizardPageMetadata &&
                    planningDocument.ContainsResolutionBody)
                {
                    e.Page = wizardPageAttachmentsSettings;
                }
                else if (e.Page == wizardPageLegalBasis)
                {
                    // Calling the radio handler on entry resets the custom checkboxes as needed
                    // and refreshes the preview for the current document.
                    radioGroupLegalBasis_SelectedIndexChanged(sender, e);
                }

                // ZAŁĄCZNIKI -> Wczytywanie USTAWIEŃ
                if (e.Page == wizardPageAttachmentsSettings)
                {
                    // A new list of controls is built on each entry to this page; the set from an
                    // earlier entry is removed first, so only one set is shown.
                    if (attachmentSettingsControls != null)
                    {
                        foreach (ImportAttachmentSettings oldControl in attachmentSettingsControls)
                        {
                            wizardPageAttachmentsSettings.Controls.Remove(oldControl);
                            oldControl.Dispose();
                        }
                    }

                    attachmentSettingsControls = new List<ImportAttachmentSettings>();

                    foreach (AttachmentBase attachment in planningDocument.Attachments)
                    {
                        // Attachments marked Omit get no settings control.
                        if (!attachment.Omit)
                        {
                            attachmentSettingsControls.Add(new ImportAttachmentSettings(attachment));
                        }
                    }

                    attachmentSettingsControls.Sort(delegate(ImportAttachmentSettings x, ImportAttachmentSettings y)
                    {
                        // Arguments are compared as y against x, so the controls are ordered by
                        // display name in descending order.
                        return y.Attachment.DisplayName.CompareTo(x.Attachment.DisplayName);
                    });

                    wizardPageAttachmentsSettings.Controls.AddRange(attachmentSettingsControls.ToArray());
                }

                if (documentType == DocumentType.PLANNING_DOCUMENT &&
                    e.PrevPage == wizardPageAttachmentsSettings &&
                    attachmentSettingsControls != null)
                {
                    // Leaving the attachments page, forward or back, calls UpdateControls on every
                    // settings control.
                    attachmentSettingsControls.ForEach(x => x.UpdateControls());
                }
            }
            catch (Exception exc)
            {
                // Cancelling keeps the wizard on the current page, and the error is shown to the
                // user.
                e.Cancel = true;
                VelvenexMessageBox.ShowException(exc);
            }
        }
        #endregion

        #region OTHER

        void radioGroupLegalBasis_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (radioGroupLegalBasis.SelectedIndex)
            {
                case 0: // ZALECANE
                    // Choosing the recommended option disables the custom panel and unticks both
                    // boxes. Each untick raises its CheckedChanged handler, which refreshes the
                    // preview before the final call below.
                    panelCustomChecksResolution.Enabled = false;
                    ceLegalBasisAddLegislativeBody.Checked = false;
                    ceLegalBasisAddManages.Checked = false;
                    break;

                case 1: // NIEZALECANE
                    panelCustomChecksResolution.Enabled = true;
                    break;
            }

            UpdateLegalBasis();
        }

        void ceLegalBasisAddLegislativeBody_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLegalBasis();
        }

        private void ceLegalBasisAddManages_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLegalBasis();
        }

        private void btnFile_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // This proposes an output path beside the input file with a .zipx extension. For
                // example, C:\data\budget.xml gives C:\data\budget.zipx. If building the path
                // throws, the previous value is kept.
                btnFileLapx.Text = Path.Combine(Path.GetDirectoryName(btnFile.Text),
                    Path.GetFileNameWithoutExtension(btnFile.Text) + ".zipx");
            }
            catch { }
        }

        #endregion

        #region FIELD

        /// <summary>
        /// Filled on Load from the configuration and used as the data source for
        /// txtLegislativeBody.
        /// </summary>
        List<MarkLegislativeBody> legislativeBodies;
        /// <summary>
        /// Holds the controls currently shown on the attachments page, so they can be removed and
        /// disposed the next time the page is entered.
        /// </summary>
        List<ImportAttachmentSettings> attachmentSettingsControls;
        PlanningDocument planningDocument;
        ReportsPackage reportsPackage;
        /// <summary>
        /// Set by btnFile_TextChanged and read by the page-changing handler and UpdateLegalBasis to
        /// choose between the planning document and report paths.
        /// </summary>
        DocumentType documentType;

        #endregion
    }
}
