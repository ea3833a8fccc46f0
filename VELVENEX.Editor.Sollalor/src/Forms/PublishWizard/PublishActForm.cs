/*
 * Runs the publishing of one act package. A SelectFiles overload picks or receives the package;
 * the ZipxSelected handler uploads it and asks the publishing service for the act's title data,
 * which the first page displays. OnLoad then prepares the journal page from the institution and
 * the package's configuration mark, and the radio group decides whether journal details are
 * required. Finish copies those details into Metric, checks for a duplicate act, publishes, and
 * stores the new id. A SelectFiles call must succeed before the form is shown, because OnLoad and
 * Finish use the package, upload and Metric it set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraWizard;
using Solmeren.CommonClasses;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.RestApi.FileUpload.ModelAct;
using VELVENEX.Editor.Services.RestApi.FileUpload.Models;
using VELVENEX.Editor.Sollalor.Controls;
using VELVENEX.Editor.Sollalor.Logic.SollalorPublish;

namespace VELVENEX.Editor.Sollalor.Forms.PublishWizard
{
    /// <summary>
    /// The publishing wizard of the Baza Aktów Własnych window (in no file of the first commit; written from
    /// MainForm's calls): SelectFiles chooses the signed or blocked package (the file step, SelectFiles), sends
    /// it to the server and reads the act's metadata from it; the pages show that metadata and take the
    /// announcement in the official journal (SollalorPublishWizardJournalInfoControl); Finish saves the act.
    /// </summary>
    public class PublishActForm : SollalorXtraFormBase
    {
        private WizardControl wizard;
        private WizardPage pageAct;
        private WizardPage pageJournal;
        private CompletionWizardPage pageFinish;
        private LabelControl lblAct;
        private RadioGroup rgAnnounce;
        private SollalorPublishWizardJournalInfoControl journalInfo;

        /// <summary>
        /// Both are set by SelectFiles_ZipxSelected: OnLoad reads the package configuration from
        /// zipx, and Finish sends upload together with Metric.
        /// </summary>
        private IZipxFileController zipx;
        private FileDataInBytesUploadModel upload;

        /// <summary>
        /// The act's metadata as the server read it from the package (with the journal data of the
        /// wizard once it is finished).
        /// </summary>
        public LegalActTitleViewModel Metric { get; private set; }

        /// <summary>
        /// Id of the saved act, once Finish has published it.
        /// </summary>
        public int DocumentId { get; private set; }

        public PublishActForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the three pages in code; the radio group lists every DocumentJournalAnnounce
        /// value with its description, and the journal checks run when the journal page validates.
        /// </summary>
        private void InitializeComponent()
        {
            wizard = new WizardControl();
            pageAct = new WizardPage();
            pageJournal = new WizardPage();
            pageFinish = new CompletionWizardPage();
            lblAct = new LabelControl();
            rgAnnounce = new RadioGroup();
            journalInfo = new SollalorPublishWizardJournalInfoControl();
            ((ISupportInitialize)wizard).BeginInit();
            SuspendLayout();

            lblAct.Dock = DockStyle.Fill;
            lblAct.Padding = new Padding(12);
            pageAct.Text = "Akt prawny";
            pageAct.DescriptionText = "Dane aktu odczytane z pliku w Bazie Aktów Własnych";
            pageAct.Controls.Add(lblAct);

            foreach (DocumentJournalAnnounce announce in Enum.GetValues(typeof(DocumentJournalAnnounce)))
                rgAnnounce.Properties.Items.Add(new RadioGroupItem(announce, announce.GetDescription()));
            rgAnnounce.Dock = DockStyle.Top;
            rgAnnounce.Height = 80;
            rgAnnounce.SelectedIndexChanged += rgAnnounce_SelectedIndexChanged;
            journalInfo.Dock = DockStyle.Fill;
            pageJournal.Text = "Dziennik urzędowy";
            pageJournal.DescriptionText = "Ogłoszenie aktu w dzienniku urzędowym";
            pageJournal.Controls.Add(journalInfo);
            pageJournal.Controls.Add(rgAnnounce);
            pageJournal.PageValidating += pageJournal_PageValidating;

            pageFinish.Text = "Publikacja aktu";
            pageFinish.FinishText = "Kliknij Zakończ, aby opublikować akt w Bazie Aktów Własnych.";
            pageFinish.Controls.Add(new LabelControl { Text = pageFinish.FinishText, Location = new Point(12, 12), AutoSize = true });

            wizard.Dock = DockStyle.Fill;
            wizard.Text = "Publikacja aktu";
            wizard.NextText = "Dalej >";
            wizard.PreviousText = "< Wstecz";
            wizard.FinishText = "Zakończ";
            wizard.CancelText = "Anuluj";
            wizard.Pages.AddRange(new BaseWizardPage[] { pageAct, pageJournal, pageFinish });
            wizard.FinishClick += wizard_FinishClick;

            ClientSize = new Size(700, 560);
            Controls.Add(wizard);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Publikacja aktu w Bazie Aktów Własnych";
            ((ISupportInitialize)wizard).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// The file dialog of the file step: true when a package was chosen and sent.
        /// </summary>
        public bool SelectFiles()
        {
            // Returns false when the dialog is cancelled or no metadata was read, because Metric
            // is assigned only after both the upload and the title reading succeed.
            var selectFiles = NewFileStep();
            return selectFiles.SelectFilesZipxDialog() && Metric != null;
        }

        /// <summary>
        /// The given package through the file step: true when it was sent.
        /// </summary>
        public bool SelectFiles(string fileName)
        {
            // Errors from the upload, including a rejected status, are shown to the user here and
            // end in a false result, since Metric is assigned only after both calls succeed.
            try
            {
                NewFileStep().PublishZipx(new FileInfo(fileName));
            }
            catch (Exception ex)
            {
                MessageBoxController.ShowException(ex);
            }
            return Metric != null;
        }

        /// <summary>
        /// Each call creates a fresh step with the handler attached, so the handler runs only for
        /// the package that call selects.
        /// </summary>
        private SelectFiles NewFileStep()
        {
            var selectFiles = new SelectFiles();
            selectFiles.ZipxSelected += SelectFiles_ZipxSelected;
            return selectFiles;
        }

        /// <summary>
        /// Sends the package to the server and reads the act's metadata from it.
        /// </summary>
        private void SelectFiles_ZipxSelected(object sender, EventArgs<IZipxFileController> e)
        {
            // zipx is stored before the upload, so it names the last chosen package even when the
            // upload fails.
            zipx = e.Entity;
            try
            {
                WaitForm.Show("Wysyłanie pliku do Bazy Aktów Własnych...");
                // The package is uploaded for the logged user's institution; a failed status
                // becomes an exception carrying the server's message, or a fixed text when there
                // is none.
                var status = ServicesProvider.Instance.FileUploadService().UploadDocumentFile(ServicesProvider.Instance.LoggedUser.InstitutionId, zipx.FilePath);
                if (!status.IsSucces)
                    throw new Exception(status.Message ?? "Błąd przy wysyłaniu pliku do systemu SOLLALOR");
                upload = status.UpladModel;
                Metric = ServicesProvider.Instance.PublishDocumentApiService().GetTitleFromDocument(upload);
                ShowMetric();
            }
            finally
            {
                // The wait form is hidden whether the upload succeeds or fails; an exception still
                // reaches the caller.
                WaitForm.Hide();
            }
        }

        private void ShowMetric()
        {
            // {0} is the line break; a missing type or date leaves its field empty, so a file with
            // neither shows "Rodzaj: " and "Data: " with nothing after them.
            lblAct.Text = string.Format("Plik: {1}{0}{0}Rodzaj: {2}{0}Numer: {3}{0}Data: {4}{0}{0}Tytuł: {5}", Environment.NewLine,
                Path.GetFileName(zipx.FilePath), Metric.Type.HasValue ? Metric.Type.Value.GetDescription() : string.Empty, Metric.Number,
                Metric.Date.HasValue ? Metric.Date.Value.ToShortDateString() : string.Empty, Metric.Subject);

        }

        /// <summary>
        /// The journal step gets the institution (its journals), as the module window's header shows it, and
        /// the package's own journal data (its mark).
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Relies on zipx from an earlier SelectFiles call; LoadZipxConf reads the package
            // configuration, and its mark decides the starting choice.
            journalInfo.Institution = MainForm.GetInstitution(ServicesProvider.Instance.InstitutionService.GetInstitution());
            var mark = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>().LoadZipxConf(zipx).Mark;
            // Three cases: a mark with journal data selects ItWasAnnounced and preloads the
            // details; a mark with MustByPublishedInJournal selects ItWillBeAnnounced; anything
            // else, including no mark, selects ItWillNotBeAnnounced.
            if (mark != null && mark.Journal != null && mark.Journal.HasValue)
            {
                journalInfo.Set(mark.Journal);
                rgAnnounce.EditValue = DocumentJournalAnnounce.ItWasAnnounced;
            }
            else
                rgAnnounce.EditValue = mark != null && mark.MustByPublishedInJournal ? DocumentJournalAnnounce.ItWillBeAnnounced : DocumentJournalAnnounce.ItWillNotBeAnnounced;
            // Called directly so the details control matches the starting choice, whether or not
            // setting EditValue in code raised the event.
            rgAnnounce_SelectedIndexChanged(rgAnnounce, EventArgs.Empty);
        }

        private DocumentJournalAnnounce Announce
        {
            // Falls back to ItWillNotBeAnnounced when nothing is selected, so journal details are
            // then neither validated nor saved.
            get { return rgAnnounce.EditValue is DocumentJournalAnnounce ? (DocumentJournalAnnounce)rgAnnounce.EditValue : DocumentJournalAnnounce.ItWillNotBeAnnounced; }
        }

        private void rgAnnounce_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only ItWasAnnounced puts the details control into PublicationOrDatePresent, the one
            // case in which validation and Finish use its data.
            journalInfo.Set(Announce == DocumentJournalAnnounce.ItWasAnnounced ? OfficialJournalPublishStatus.PublicationOrDatePresent : OfficialJournalPublishStatus.None);
        }

        private void pageJournal_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            // The check runs only when moving forward, so going back is always allowed, and only
            // for ItWasAnnounced, the only choice whose details are saved.
            if (e.Direction == Direction.Forward && Announce == DocumentJournalAnnounce.ItWasAnnounced && !journalInfo.IsValid())
            {
                e.Valid = false;
                e.ErrorText = "Uzupełnij dane ogłoszenia aktu: dziennik, rok, numer, pozycję, datę ogłoszenia i adres publikacyjny.";
            }
        }

        /// <summary>
        /// Saves the act with the journal data, unless the institution already holds an act of that type,
        /// number and date.
        /// </summary>
        private void wizard_FinishClick(object sender, CancelEventArgs e)
        {
            try
            {
                Metric.DocumentJournalAnnounceType = Announce;
                if (Announce == DocumentJournalAnnounce.ItWasAnnounced)
                {
                    Metric.OfficialJournalName = journalInfo.Journal.HasValue ? journalInfo.Journal.Value.GetDescription() : null;
                    // int.Parse throws on empty or non-numeric text; the catch below shows the
                    // error and cancels Finish, so the wizard stays open.
                    Metric.JournalYear = int.Parse(journalInfo.JournalYear);
                    Metric.JournalNumber = int.Parse(journalInfo.JournalNumber);
                    Metric.JournalPosition = int.Parse(journalInfo.JournalPosition);
                    Metric.JournalUrl = journalInfo.JournalUrl;
                    Metric.IsArchive = journalInfo.IsJournalArchive;
                    Metric.PublishedInJurnalDate = journalInfo.JournalDate;
                    Metric.BindingDate = journalInfo.JournalForceDate;
                    Metric.BindingDay = journalInfo.JournalForceDays;
                }

                var publishService = ServicesProvider.Instance.PublishDocumentApiService();
                // The duplicate check uses the institution id from the upload result; setting
                // Cancel keeps the wizard open with everything already entered.
                if (publishService.IsDocumentExists(Metric, upload.InstitutionId))
                {
                    MessageBoxController.ShowWarning("Akt tego rodzaju o tym numerze i dacie jest już w Bazie Aktów Własnych.");
                    e.Cancel = true;
                    return;
                }
                // DocumentId is assigned only when publishing succeeds; otherwise it keeps its
                // previous value, which is 0 if nothing has been published.
                DocumentId = publishService.PublishDocumentMetric(Metric, upload);
                MessageBoxController.ShowInformation(String.Format("Akt{0}{0}{1}{0}{0}został pomyślnie opublikowany.", Environment.NewLine, Metric.Subject));
            }
            catch (Exception ex)
            {
                MessageBoxController.ShowException(ex);
                // Any error keeps the form open, so the user can correct the data and press Finish
                // again.
                e.Cancel = true;
            }
        }
    }
}
