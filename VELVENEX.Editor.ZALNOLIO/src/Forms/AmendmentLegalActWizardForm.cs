/*
 * A wizard dialog that collects the acts to be amended and the metadata for a new amending act. On
 * the first page the user adds acts through a search dialog, and each act's mark is fetched
 * asynchronously into the shared Documents list, where exactly one entry is flagged as default.
 * Pressing Next there fills the metadata page from the default act. Entering the download page
 * fetches every act package into the temp directory, builds the attachment tree and
 * AmendmentDocument, and then advances automatically. Finish records the checked attachment on its
 * document. The optional PDF page appears only after ShowAmendmentOrginFilePage is called.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Import.Xml;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Solmeren.Common.Extensions;
using VELVENEX.Editor.ZALNOLIO.Common;
using CommonShared.Extensions;
using DevExpress.XtraGrid.Views.Base;
using CommonShared;
using CommonShared.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Common.Enumerations.LegalAct;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;
using Legislator.DependencyInjection;
using VELVENEX.Editor.Services.DALDADOR.LegalActsService;
using DevExpress.XtraEditors.Controls;
using VELVENEX.Editor.Sollalor.Forms;
using DALDADOR.Common.LegalActs;
using Legislator.Forms;
using System.Xml.Linq;
using System.ComponentModel;
using LegalActType = CommonShared.Enumerations.LegalActType;
using LegalActRelationType = Solmeren.Common.Enumerations.LegalAct.LegalActRelationType;

namespace VELVENEX.Editor.ZALNOLIO.Forms
{
    internal partial class AmendmentLegalActWizardForm : XtraForm
    {
        /// <summary>
        /// Konrola interfejsu dzienika zdarzeń
        /// </summary>
        protected ILogFileControllerSingleton LogFileController { get; private set; }

        /// <summary>
        /// Konrola interfejsu pliku konfiguracyjnego
        /// </summary>
        protected IConfigFileControllerSingleton ConfigFileController { get; private set; }

        /// <summary>
        /// Kontrola interfejsu okien komunikatów
        /// </summary>
        protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        /// <summary>
        /// Konfiguracja pliku zipx
        /// </summary>
        protected IZipxConfigurationControllerSingleton ZipxConfigurationController { get; private set; }

        /// <summary>
        /// Lista dokumentów w wybranym obiegu
        /// </summary>
        public List<SourceLegalActInfo> Documents { get; private set; }

        /// <summary>
        /// Null until the download page is entered. It is rebuilt there from the metadata page's
        /// editors on every entry, so it reflects the values at that moment.
        /// </summary>
        public AmendmentLegalActInfo AmendmentDocument { get; private set; }

        /// <summary>
        /// Read straight from the editor, so it stays empty unless the PDF page was shown and
        /// filled in.
        /// </summary>
        public string OrginFile { get { return txtAmendmentOrginFile.Text; } }

        /// <summary>
        /// Collects one HTML line per downloaded act during the download page. An empty value at
        /// the end marks failure, and then the wizard neither enables Next nor advances.
        /// </summary>
        string finishText = string.Empty;
        bool isUniformChange;  //czy jest to akt zmieniający tekst jednolity
        /// <summary>
        /// The main act whose Title and Type were already rewritten for uniform-text handling. It
        /// is compared by reference, so pressing Next on the first page again does not strip the
        /// phrase a second time.
        /// </summary>
        LegalActPreview uniformLegalAct;
        /// <summary>
        /// Last progress value applied. Events that repeat the same value are ignored by the
        /// progress handler.
        /// </summary>
        long currentProgress;

        #region Initialization of form and controls
        /// <summary>
        /// Inicjalizacja interfejsu
        /// </summary>
        public AmendmentLegalActWizardForm()
        {
            // Must run first, because InitializeControls and the controllers below work with the
            // designer-created editors.
            InitializeComponent();
            //
            // kontrolery instancji singleton
            MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            // The log and config controllers are reached through the message box controller, so
            // this order is required. ConfigFileController is used by InitializeControls right
            // after.
            LogFileController = MessageBoxController.LogFileController;
            ConfigFileController = LogFileController.ConfigFileController;
            ZipxConfigurationController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
            //
            InitializeControls();
        }

        /// <summary>
        /// Inicjalizacja interfejsu
        /// </summary>
        void InitializeControls()
        {
            // Created before any handler can run, because SetButtonsEnabled, CanBeDefault and the
            // grid all read Documents.Count.
            Documents = new List<SourceLegalActInfo>();
            //
            txtLegalActType_Edit.Properties.DataSource = LegalActTypeInfo.GetList();
            // setLegalActType later reads this data source back as a List<LegalActTypeInfo>, and
            // GetLegalActType reads EditValue as a LegalActTypeInfo, so items must stay of that
            // type.
            txtLegalActType_Edit.Properties.DisplayMember = "Description";
            txtLegalActType_Edit.Properties.ShowFooter = false;
            txtLegalActType_Edit.Properties.ShowHeader = false;
            //
            List<MarkLegislativeBody> legislativesBodies = new List<MarkLegislativeBody>();
            // One MarkLegislativeBody is created per configured body. GetSelectedLegislativeBody
            // later matches its Nominative against the act's LegislativeBodyName by exact string
            // equality.
            foreach (Legislator.Configuration.Models.LegislativeBodyData item in ConfigFileController.ConfigFile.LegislativeBodies)
            {
                legislativesBodies.Add(new MarkLegislativeBody { Nominative = item.NameNominative, Genetive = item.NameGenitive });
            }

            txtLB1_Edit.Properties.DataSource = legislativesBodies;
            txtLB1_Edit.Properties.DisplayMember = "Nominative";
            // Sorts the dropdown by the first lookup column, the nominative name.
            txtLB1_Edit.Properties.SortColumnIndex = 0;
            txtLB1_Edit.Properties.ShowFooter = false;
        }
        #endregion

        /// <summary>
        /// Buttons and page navigation stay disabled from the start of selection until the mark
        /// download ends. Every path turns them back on: cancel, duplicate, exception, or the end
        /// of the continuation. Because Add is disabled while a download runs, hasDefault cannot go
        /// stale between two adds.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            //wybór dokumentu
            try
            {
                SetButtonsEnabled(false);
                //
                if (!ServicesProvider.Instance.IsConnected)
                {
                    // The throw goes to the catch below, which shows the error and re-enables the
                    // buttons.
                    throw new Exception("Błąd połączenia z serwerem SOLLALOR!");
                }
                //
                using (SelectLegalActForm formSelect = new SelectLegalActForm(LegalActsSearchMode.EnableOnly, false))
                {
                    formSelect.StartPosition = FormStartPosition.CenterScreen;
                    formSelect.MinimizeBox = false;
                    // Only an OK result with a selected item continues. Any other result simply
                    // restores the buttons.
                    if (formSelect.ShowDialog(this) == System.Windows.Forms.DialogResult.OK && formSelect.SelectedItem.IsNotNull())
                    {
                        LegalActPreview preview = formSelect.SelectedItem;
                        //
                        IEnumerable<SourceLegalActInfo> exitDocs = Documents.Where(xe => xe.LegalAct.Id == preview.Id);
                        bool hasDefault = Documents.Where(x => x.IsDefault).Count() > 0;
                        //
                        if (exitDocs.Count() > 0)
                        {
                            MessageBoxController.ShowWarning("Wskazany akt został już dodany!");
                            SetButtonsEnabled(true);
                            return;
                        }
                        // The continuation may run off the UI thread, so every form access inside
                        // it goes through SafeInvoke.
                        Task<XElement> taskPackage = ServicesProvider.Instance.LegalActsService.GetMark(preview.Id);
                        taskPackage.ContinueWith((t) =>
                        {
                            // A faulted download shows the error, and the act is not added to the
                            // list.
                            if (t.Exception.IsNotNull())
                            {
                                this.SafeInvoke((c) =>
                                {
                                    c.MessageBoxController.ShowException(t.Exception);
                                });
                            }
                            else
                            {
                                this.SafeInvoke((c) =>
                                {
                                    c.Documents.Add(new SourceLegalActInfo()
                                    {
                                        LegalAct = preview,
                                        IsDefault = !hasDefault,
                                        SollalorMark = LegalActMark.Load(t.Result)
                                    });
                                    c.RefreshGrid();
                                });
                            }
                            // Runs after either branch, so the buttons come back whether the mark
                            // was loaded or not.
                            this.SafeInvoke((c) =>
                            {
                                c.SetButtonsEnabled(true);
                            });
                        });
                    }
                    else
                    {
                        SetButtonsEnabled(true);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxController.ShowException(ex);
                SetButtonsEnabled(true);
            }
        }

        /// <summary>
        /// Passing false disables Add, Remove, Set as default, and page1's Next and Cancel. Passing
        /// true enables Remove only for a non-empty list and Set as default only when CanBeDefault
        /// holds.
        /// </summary>
        private void SetButtonsEnabled(bool flag)
        {
            btnAdd.Enabled = flag;
            btnRemove.Enabled = flag ? Documents.Count > 0 : false;
            btnSetAsDefault.Enabled = flag ? CanBeDefault : false;
            page1.AllowNext = flag;
            page1.AllowCancel = flag;
        }

        /// <summary>
        /// Rebinds the same list and forces a refresh, since a plain List&lt;T&gt; raises no change
        /// notifications for the grid. The dependent buttons are then re-evaluated.
        /// </summary>
        void RefreshGrid()
        {
            grid.DataSource = Documents;
            grid.RefreshDataSource();
            grid.Refresh();
            btnRemove.Enabled = Documents.Count > 0;
            btnSetAsDefault.Enabled = CanBeDefault;
        }

        /// <summary>
        /// Removes the first selected row after the user confirms. If that row was the default and
        /// others remain, the first remaining entry becomes default, so one default is kept. For
        /// example, removing default A from [A, B, C] makes B the default.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            //usunięcie 
            if (view.SelectedRowsCount > 0)
            {
                int[] selection = view.GetSelectedRows();
                if (selection.IsNotNull() && selection.Length > 0)
                {
                    SourceLegalActInfo item = view.GetRow(selection[0]) as SourceLegalActInfo;
                    // The title is placed inside italic tags in the question text.
                    if (item.IsNotNull() && MessageBoxController.ShowQuestion("Czy na pewno chcesz usunąć z listy akt '<i>" + item.Title + "</i>' ?") == DialogResult.Yes)
                    {
                        Documents.Remove(item);
                        if (item.IsDefault && Documents.Count > 0)
                        {
                            Documents[0].IsDefault = true;
                        }
                        RefreshGrid();
                    }
                }
            }
        }

        /// <summary>
        /// Focus decides whether Set as default makes sense, so it is re-evaluated on every focus
        /// change.
        /// </summary>
        private void view_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            btnSetAsDefault.Enabled = CanBeDefault;
        }

        /// <summary>
        /// Marks the first selected row as default and clears the flag on all others, comparing by
        /// act Id. An already-default row leaves the list unchanged.
        /// </summary>
        private void btnSetAsDefault_Click(object sender, EventArgs e)
        {
            //ustawienie domyślnego dokumentu
            if (view.SelectedRowsCount > 0)
            {
                int[] selection = view.GetSelectedRows();
                if (selection.IsNotNull() && selection.Length > 0)
                {
                    SourceLegalActInfo item = view.GetRow(selection[0]) as SourceLegalActInfo;
                    if (item.IsNotNull() && !item.IsDefault)
                    {
                        foreach (var documentItem in Documents)
                        {
                            if (item.LegalAct.Id == documentItem.LegalAct.Id)
                            {
                                documentItem.IsDefault = true;
                            }
                            else
                            {
                                documentItem.IsDefault = false;
                            }
                        }
                        RefreshGrid();
                    }
                }
            }
        }

        /// <summary>
        /// True only when the list is non-empty and the focused row is not already default. The
        /// buttons themselves act on the selected rows, not the focused row.
        /// </summary>
        bool CanBeDefault
        {
            get
            {
                if (Documents.Count > 0)
                {
                    SourceLegalActInfo item = view.GetFocusedRow() as SourceLegalActInfo;
                    if (item.IsNotNull())
                    {
                        return !item.IsDefault;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Wyświetl stronę dołączenia dokumentu zmieniającego oryginał
        /// </summary>
        public void ShowAmendmentOrginFilePage()
        {
            // Turns on the original-file mode. Next on the first page then forces the
            // DocumentActions type, a fixed title prefix and a voivode-type body, and the PDF page
            // enforces a file path. It must be called before the user leaves the first page for
            // the prefill to use it.
            page3a.Visible = true;
        }

        /// <summary>
        /// Only the first page's Next is handled. It overwrites the metadata page's type, body,
        /// date and title each time, discarding earlier manual edits.
        /// </summary>
        private void wizard_NextClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            if (e.Page == page1)
            {
                if (Documents.Count == 0)
                {
                    return;
                }
                //
                LegalActPreview mainLegalAct = GetMainLegalAct();
                // Also sets the body lookup's EditValue as a side effect, when a match is found.
                MarkLegislativeBody selectedLegislativeBody = GetSelectedLegislativeBody(mainLegalAct);
                // The document date is reset to the current date on every pass through this step.
                txtLegalActDate_Edit.DateTime = DateTime.Now;
                //
                if (page3a.Visible)
                {
                    // In original-file mode the title is the fixed phrase followed by the main
                    // act's genitive type name (first letter upper-cased), an optional "Nr
                    // <number>", the body's genitive name, an optional date phrase and the act
                    // title, each separated by a space.
                    LegalActType lType = LegalActType.DocumentActions;
                    setLegalActType(lType.GetDescription());
                    string ttl = "w sprawie stwierdzenia nieważności części przepisów ";
                    if (mainLegalAct.IsNotNull())
                    {
                        ttl += mainLegalAct.Type.GetAmendmentGenitiveName().UppercaseFirst() + " ";
                        if (mainLegalAct.Number.IsNotNullOrEmpty())
                        {
                            ttl += "Nr " + mainLegalAct.Number + " ";
                        }
                        if (mainLegalAct.LegislativeBodyGenetiveName.IsNotNullOrEmpty())
                        {
                            ttl += mainLegalAct.LegislativeBodyGenetiveName + " ";
                        }
                        // A missing date, or one equal to DateTime.MinValue, is left out of the
                        // title.
                        if (mainLegalAct.Date.HasValue && mainLegalAct.Date.Value != DateTime.MinValue)
                        {
                            ttl += mainLegalAct.Date.Value.GetDateName("z dnia") + " ";
                        }
                        ttl += mainLegalAct.Title;
                    }
                    txtLegalActTitle_Edit.Text = ttl;
                }
                else
                {
                    // Selects the type lookup entry matching the main act before the title is
                    // generated.
                    var selectedType = GetLegalActType(mainLegalAct);
                    //generowanie tytułu
                    txtLegalActTitle_Edit.Text = GetLegaActTitle(mainLegalAct, selectedLegislativeBody);
                }
            }
        }

        
        /// <summary>
        /// Builds the amending act's title from the main act and appends a mention of the other
        /// acts. It also sets isUniformChange, and for uniform-text acts it changes the main act's
        /// Title and Type.
        /// </summary>
        private string GetLegaActTitle(LegalActPreview mainLegalAct, MarkLegislativeBody legislativeBody)
        {
            LegalActType selectedType = mainLegalAct.Type;
            string selectedTitle = mainLegalAct.Title;

            // A title containing the uniform-text phrase is treated as a uniform-text act. The
            // phrase is removed, and the first remaining word is read as the real act type. The
            // main act's Title and Type are then overwritten in place, which changes what the grid
            // and later steps show. The act is remembered, so a later pass keeps it uniform-text
            // without stripping it again.
            isUniformChange = selectedTitle.Contains("w sprawie ogłoszenia jednolitego tekstu") || mainLegalAct == uniformLegalAct;
            string title = string.Empty;
            if (isUniformChange && mainLegalAct != uniformLegalAct)
            {
                // Example: "w sprawie ogłoszenia jednolitego tekstu uchwały w sprawie X" becomes
                // "uchwały w sprawie X". The type is then looked up by the word "uchwały", and the
                // title left is "w sprawie X". If the first word is empty, nothing is overwritten.
                selectedTitle = selectedTitle.Remove("w sprawie ogłoszenia jednolitego tekstu").Trim();
                string typeName = selectedTitle.Split(' ').FirstOrDefault();
                if (typeName.IsNotNullOrEmpty())
                {
                    selectedType = System.EnumExtensions.GetEnumByCategory<LegalActType>(typeName);
                    selectedTitle = selectedTitle.Substring(typeName.Length).Trim();
                    setLegalActType(selectedType.GetDescription());
                    mainLegalAct.Title = selectedTitle;
                    mainLegalAct.Type = selectedType;
                    uniformLegalAct = mainLegalAct;
                }
            }
            //
            switch (selectedType)
            {
                // These three types take "do", the type's amendment genitive name and an optional
                // number. The act's own title is not used.
                case LegalActType.SubsequentCoveringLetter:
                case LegalActType.Packet:
                case LegalActType.AgreementNoticePublishedOnWebSite:
                    title = "do " + selectedType.GetAmendmentGenitiveName();
                    if (!string.IsNullOrEmpty(mainLegalAct.Number))
                    {
                        title += " Nr " + mainLegalAct.Number + " ";
                    }
                    break;

                // Other types start with text chosen by the configured AmendmentTitleStartWith
                // setting, followed by the act title with a trailing period removed.
                default:
                    //
                    AmendmentTitleStartTextType startWith = (AmendmentTitleStartTextType)ConfigFileController.ConfigFile.EditorSettings.AmendmentTitleStartWith;
                    title = CommonShared.Extensions.LegalActTypeExtensions.GetAmendmentTitleStartText(selectedType, startWith);
                    if (!string.IsNullOrEmpty(selectedTitle))
                    {
                        title += selectedTitle.RemoveLastChar(".");
                    }
                    break;
            }

            //
            if (this.Documents.Count > 1)
            {
                // Only non-default acts whose body name equals the main act's body name are
                // counted. With exactly one, its type, number, body and title are appended. With
                // zero or several, the generic "and some other" plural phrase is appended, so
                // three same-body acts give the plural form.
                var otherDocuments = Documents.Where(xe => !xe.IsDefault && xe.LegalAct.LegislativeBodyName == mainLegalAct.LegislativeBodyName).Select(xe => xe.LegalAct);
                if (otherDocuments.Count() == 1)
                {
                    var otherDocument = otherDocuments.First();
                    if (otherDocument.IsNotNull())
                    {
                        title += " oraz " + otherDocument.Type.GetGenitiveName() + " ";
                        if (!string.IsNullOrEmpty(otherDocument.Number))
                        {
                            title += "Nr " + otherDocument.Number + " ";
                        }
                        //
                        if (legislativeBody.IsNotNull())
                        {
                            // The body used here is the one selected for the main act. It applies
                            // to the other act because both share the same body name.
                            title += legislativeBody.Genetive.Trim() + " ";
                        }
                        //
                        if (!string.IsNullOrEmpty(otherDocument.Title))
                        {
                            title += otherDocument.Title.RemoveLastChar(".");
                        }
                    }
                }
                else
                {
                    title += " oraz niektórych innych " + selectedType.GetAmendmentPluralName();
                }
            }
            //
            return title;
        }

        /// <summary>
        /// Expects the type lookup to hold a LegalActTypeInfo. The metadata page's validation does
        /// not check this field.
        /// </summary>
        private LegalActType GetLegalActType()
        {
            var legalActTypeInfo = txtLegalActType_Edit.EditValue as LegalActTypeInfo;
            return legalActTypeInfo.Type;
        }

        /// <summary>
        /// Pobierz domyślny dokument z wybranych
        /// </summary>
        /// <returns></returns>
        private LegalActPreview GetMainLegalAct()
        {
            // Returns the first entry flagged as default. The exception from First when no default
            // exists is swallowed, and the method returns null.
            try
            {
                if (Documents.IsNotNull() && Documents.Count > 0)
                {
                    return Documents.Where(xe => xe.IsDefault).Select(xe => xe.LegalAct).First();
                }
            }
            catch { }
            return null;
        }


        /// <summary>
        /// Ustaw na podstawie typu aktu prawnego
        /// </summary>
        /// <param name="mainLegalAct"></param>
        private LegalActType GetLegalActType(LegalActPreview mainLegalAct)
        {
            // The lookup shows the CoveringLetter entry for the three package-like types, yet the
            // act's own type is returned unchanged.
            string typeName = mainLegalAct.Type.GetDescription();
            if (mainLegalAct.Type == LegalActType.SubsequentCoveringLetter || mainLegalAct.Type == LegalActType.Packet || mainLegalAct.Type == LegalActType.AgreementNoticePublishedOnWebSite)
            {
                typeName = LegalActType.CoveringLetter.GetDescription();
            }
            setLegalActType(typeName);
            return mainLegalAct.Type;
        }

        /// <summary>
        /// Matches lookup entries by description text. If nothing matches, the current EditValue is
        /// kept.
        /// </summary>
        private void setLegalActType(string mainLegalActType)
        {
            var typeLookUpList = txtLegalActType_Edit.Properties.DataSource as List<LegalActTypeInfo>;

            foreach (var item in typeLookUpList)
            {
                if (item.Type.GetDescription() == mainLegalActType)
                {
                    txtLegalActType_Edit.EditValue = item;
                    break;
                }
            }
        }


        /// <summary>
        /// Null when no body is chosen. The metadata page's validation blocks moving forward in
        /// that case.
        /// </summary>
        private MarkLegislativeBody GetLegislativeBody()
        {
            return txtLB1_Edit.EditValue as MarkLegislativeBody;
        }

        /// <summary>
        /// Ustaw na podstawie organu ustawiającego pole autor dokumentu
        /// </summary>
        /// <param name="mainLegalAct"></param>
        private MarkLegislativeBody GetSelectedLegislativeBody(LegalActPreview mainLegalAct)
        {
            // In original-file mode the first body whose lower-cased names contain the voivode
            // forms wins. Otherwise the nominative name must equal the act's body name exactly.
            // With no match the method returns null and leaves the previous EditValue in place.
            string legislativeBody = mainLegalAct.LegislativeBodyName;
            var legislativeList = txtLB1_Edit.Properties.DataSource as List<MarkLegislativeBody>;
            //
            if (page3a.Visible)
            {//akt zmieniający orginał zwykle jest przygotowany przez wojewodę
                foreach (var item in legislativeList)
                {
                    if (item.Nominative.ToLower().Contains("wojewoda") || item.Genetive.ToLower().Contains("wojewody"))
                    {
                        txtLB1_Edit.EditValue = item;
                        return item;
                    }
                }
            }
            //
            foreach (var item in legislativeList)
            {
                if (item.Nominative == legislativeBody)
                {
                    txtLB1_Edit.EditValue = item;
                    return item;
                }
            }
            return null;
        }


        /// <summary>
        /// The whole download runs synchronously inside this event whenever the download page
        /// becomes current, including when it is re-entered from the metadata page.
        /// </summary>
        private void wizard_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            if (e.Page == page3)
            {//pobieranie dodatkowiych inofmracji o dołączanych aktach prawnych
                try
                {
                    // Next stays disabled unless the finally block sees a non-empty finishText.
                    page3.AllowNext = false;
                    finishText = string.Empty;

                    // Unsubscribed in the finally block, so progress events reach the form only
                    // during this step.
                    ServicesProvider.Instance.LegalActsService.ProgressChanged += Instance_DownloadProgressChanged;
                    // The tree is rebuilt from scratch on every entry, which drops checks made on
                    // an earlier pass.
                    tv.Nodes.Clear();
                    foreach (var item in Documents)
                    {
                        // The local path is the temp directory plus "<Id>.zipx", so act 345 goes
                        // to "345.zipx". Any existing file is deleted first so an old download is
                        // never reused.
                        item.LocalFilePath = Path.Combine(ConfigFileController.TempDirectory, item.LegalAct.Id.ToString() + ".zipx");
                        item.LocalFilePath.FileDelete();
                        //download akt prawny
                        var actResult = ServicesProvider.Instance.LegalActsService.GetUnifiedLegalActLapx(item.LegalAct.Id, item.LocalFilePath);
                        // A null result skips the act without a message. An unsuccessful result
                        // throws with the service message, which ends the loop in the outer catch.
                        if (actResult.IsNotNull())
                        {
                            if (actResult.Success)
                            {
                                string legalActName = actResult.Message;
                                finishText += " - Pobrano plik aktu prawnego <b>" + legalActName + "</b>, Id: <b>" + item.LegalAct.Id.ToString() + "</b>, Tytuł: <i>" + item.LegalAct.FullTitle + "</i><br><br>";
                                // Errors while processing a downloaded package are only logged.
                                // The act still appears in finishText.
                                try
                                {
                                    //następnym kroku sprawdzenie czy zamienic nie jest czasem w formacie zipx na lapx
                                    Solmeren.Zipx.Package.Properties.IZipxConfiguration zipxConf = ZipxConfigurationController.CreateZipxConf().LoadConfigurationFromZipx(item.LocalFilePath);
                                    if (zipxConf.ExternalRelations.IsNotNull() && zipxConf.ExternalRelations.Links.IsNotNull())
                                    {
                                        // If the package links to an ActInPackage relation, the
                                        // inner file "U.<id>.zipx" (for example "U.77.zipx") is
                                        // copied over the local file. Its configuration is then
                                        // reloaded, so the steps below work on the packaged act.
                                        if (zipxConf.ExternalRelations.Links.Where(x => x.Name == LegalActRelationType.ActInPackage).Count() > 0)
                                        {
                                            string packetId = zipxConf.ExternalRelations.Links.Where(x => x.Name == LegalActRelationType.ActInPackage).First().Id;
                                            using (IZipxFileController sourceArchive = ZipxFileController.Open(item.LocalFilePath))
                                            {
                                                string filePath = sourceArchive.GetFilePath(ZipxFiles.GetContentFilePath("U." + packetId + ".zipx"));
                                                if (File.Exists(filePath))
                                                {
                                                    File.Copy(filePath , item.LocalFilePath, true);
                                                    zipxConf = ZipxConfigurationController.CreateZipxConf().LoadConfigurationFromZipx(item.LocalFilePath);

                                                }
                                            }
                                        }
                                    }


                                    // When the XML holds attachments or a justification but the
                                    // configuration lists no internal relations, the internal
                                    // files are created, the configuration is reloaded from the
                                    // open archive, and the archive is saved.
                                    using (IZipxFileController file = ZipxFileController.Open(item.LocalFilePath))
                                    {
                                        if (file.HasAttachemntsOrJustificationInXml() && zipxConf.InternalRelations.Count == 0)
                                        {//tworzenie plików w przypadu gdy zimport aktów nie chcą tworzyć tych plików
                                            using (InternalFileCreator xmlInternalFileCreator = new InternalFileCreator(ZipxConfigurationController))
                                            {
                                                xmlInternalFileCreator.CreateInternalFiles(file, false);
                                            }
                                            //
                                            zipxConf.LoadConfigurationFromZipx(file);
                                            file.SaveAll();
                                        }
                                    }

                                    //budowanie drzewa i odnalezienia i ustawienia na tytle informacji o tytule aktu prawnego
                                    if (!isUniformChange)
                                    {
                                        // The node key is the act Id as a string.
                                        // wizard_FinishClick maps a checked attachment back to its
                                        // document through this name. The text is trimmed to 70
                                        // characters.
                                        var newNodeText = item.LegalAct.FullTitle.TrimTo(70, true);
                                        var newNode = tv.Nodes.Add(item.LegalAct.Id.ToString(), newNodeText);
                                        if (zipxConf.InternalRelations.IsNotNull() && zipxConf.InternalRelations.Count() > 0)
                                        {
                                            foreach (var internalRelationsItem in zipxConf.InternalRelations)
                                            {
                                                // Only top-level attachment relations become child
                                                // nodes. Each node's name is the relation Id and its
                                                // Tag is the attachment number. The tree is made
                                                // visible once any such node exists.
                                                if (string.IsNullOrEmpty(internalRelationsItem.Parent))
                                                {
                                                    if (internalRelationsItem.RelationType == InternalRelationType.Attachment)
                                                    {
                                                        var attachemtnsNode = newNode.Nodes.Add(internalRelationsItem.Id, internalRelationsItem.ToString());
                                                        attachemtnsNode.Tag = internalRelationsItem.Number;
                                                        if (!tv.Visible)
                                                        {
                                                            tv.Visible = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {//if uniformchange
                                        // For uniform-text changes no tree is built. Instead the
                                        // main act's full title, date and number are refreshed
                                        // from the package mark, and errors there are ignored.
                                        LegalActPreview legalAct = GetMainLegalAct();
                                        try
                                        {

                                            legalAct.FullTitle = zipxConf.Mark.FullTitle.GetFullTitleText().Trim();
                                            legalAct.Date = zipxConf.Mark.FullTitle.Date;
                                            legalAct.Number = zipxConf.Mark.FullTitle.Numbers.GetNumberText();
                                        }
                                        catch { }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogFileController.LogException(ex);
                                }
                            }
                            else
                            {
                                finishText = string.Empty;
                                throw new FileNotFoundException(actResult.Message);
                            }
                        }
                    }
                    // The header is shown only when the first act node has attachment children.
                    if (tv.Nodes.IsNotNull() && tv.Nodes.Count > 0 && tv.Nodes[0].Nodes.IsNotNull() && tv.Nodes[0].Nodes.Count > 0)
                    {
                        tv.ExpandAll();
                        tvHeader.Visible = true;
                    }

                    // Captured after the downloads, so it uses the type, body, number and title
                    // from the metadata page at this point.
                    this.AmendmentDocument = new AmendmentLegalActInfo()
                    {
                        Date = txtLegalActDate_Edit.DateTime,
                        LegislativeBody = GetLegislativeBody(),
                        Number = txtLegalActNumber_Edit.Text,
                        Title = txtLegalActTitle_Edit.Text,
                        Type = GetLegalActType()
                    };
                }
                catch (Exception ex)
                {
                    // Clearing finishText here keeps the wizard on this page with Next disabled.
                    MessageBoxController.ShowException(ex);
                    finishText = string.Empty;
                }
                finally
                {
                    // Runs on success and failure alike, so the service never keeps a handler to
                    // this form after the step.
                    ServicesProvider.Instance.LegalActsService.ProgressChanged -= Instance_DownloadProgressChanged;
                    // On success a summary is put in front of the per-act lines, naming the chosen
                    // type description and title. It is shown on the completion page, and the
                    // wizard then moves forward by itself.
                    if (!string.IsNullOrEmpty(finishText))
                    {
                        finishText = "Zakończono zbieranie niezbędnych informacji do utworzenia aktu zmieniającego.<br>" +
                                      "Po wybraniu przycisku 'Zakończ' zostanie utworzony dokument:<br>" +
                                      "<i>" + (txtLegalActType_Edit.EditValue as LegalActTypeInfo).Type.GetDescription() + " " + txtLegalActTitle_Edit.Text + "</i><br><br>" +
                                      "Do teczki roboczej zostaną pobrane dokumenty:<br>" +
                                      finishText;
                        //
                        lblProgressInfo.Text = string.Empty;
                        //
                        lblFinishText.Text = finishText;
                        page3.AllowNext = true;
                        //
                        wizard.SetNextPage();
                    }
                }
            }
        }

        /// <summary>
        /// Previous on the completion page jumps straight to the metadata page. Going forward again
        /// passes through the download page, which reruns all downloads and rebuilds
        /// AmendmentDocument.
        /// </summary>
        private void wizard_PrevClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            if (e.Page == page4)
            {
                e.Handled = true;
                wizard.SelectedPage = page2;
            }
        }

        /// <summary>
        /// Entity is the status text, Entity2 the current value and Entity3 the maximum. For 50 of
        /// 200 the bar shows 50. For 250 of 200 only the text and maximum change. The maximum is
        /// cast to int.
        /// </summary>
        void Instance_DownloadProgressChanged(object sender, Solmeren.CommonClasses.EventArgs<string, long, long> e)
        {
            if (currentProgress != e.Entity2)
            {
                currentProgress = e.Entity2;
                lblProgressInfo.Text = e.Entity;
                progressBar.Properties.Maximum = (int)e.Entity3;
                if (e.Entity2 <= e.Entity3)
                {
                    if (progressBar.EditValue.ToInt() != e.Entity2)
                    {
                        progressBar.EditValue = e.Entity2;
                    }
                }
            }
        }

        /// <summary>
        /// Only user clicks and key presses are restricted. Root act nodes cannot be checked.
        /// Checking a child unchecks its checked siblings, so at most one attachment per act is
        /// checked. The programmatic unchecks report no user action and pass through unchanged.
        /// </summary>
        private void tv_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard)
            {//tylko zaznaczenie jednego załącznika bo taka jest specyfikacja zmian
                if (e.Node.Parent == null)
                {
                    e.Cancel = true;
                    return;
                }
                foreach (TreeNode item in e.Node.Parent.Nodes)
                {
                    if (item.Checked && item != e.Node)
                    {
                        item.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// For each act node, only its first checked attachment is used. The document whose Id
        /// matches the parent node's name is flagged as an attachment change and given the node's
        /// name and, when present, its Tag as the attachment number. Finish is never cancelled
        /// here.
        /// </summary>
        private void wizard_FinishClick(object sender, CancelEventArgs e)
        {
            if (tv.Visible)
            {//mamy załączniki i zapewne zmieniać można tylko jeden załącznik
                foreach (TreeNode actNode in tv.Nodes)
                {
                    if (actNode.Nodes.IsNotNull() && actNode.Nodes.Count > 0)
                    {
                        foreach (TreeNode node in actNode.Nodes)
                        {
                            if (node.Checked)
                            {
                                var document = Documents.Where(x => x.LegalAct.Id.ToString() == node.Parent.Name).FirstOrDefault();
                                if (!document.IsNotNull())
                                {
                                    break;
                                }
                                document.AttachmentChange = true;
                                document.AttachmentId = node.Name;
                                if (!node.Tag.IsNotNull())
                                {
                                    break;
                                }
                                document.AttachmentNumber = node.Tag.ToString();
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens a PDF-only file dialog. The path is written only when the user confirms with OK.
        /// </summary>
        private void txtAmendmentOrginFile_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.DefaultExt = "*.pdf";
                dialog.Filter = "Dokument Adobe Acrobat (*.pdf)|*.pdf";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtAmendmentOrginFile.Text = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// Checked only when moving forward while the page is visible. An empty path blocks moving
        /// on.
        /// </summary>
        private void page3a_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            if (page3a.Visible && e.Direction == Direction.Forward)
            {
                if (txtAmendmentOrginFile.Text.IsNullOrEmpty())
                {
                    e.ErrorText = "Nie wskazano oryginału aktu zmieniającego w formacie PDF!";
                    e.Valid = false;
                }
            }
        }

        /// <summary>
        /// The body is required before the title. Type, number and date are not checked here.
        /// </summary>
        private void page2_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            if (e.Direction == Direction.Forward)
            {
                if (txtLB1_Edit.EditValue == null)
                {
                    e.ErrorText = "Nie wybrano żadnego organu wydającego!";
                    e.Valid = false;
                }
                else if (string.IsNullOrEmpty(txtLegalActTitle_Edit.Text))
                {
                    e.ErrorText = "Nie wpisano tytułu aktu aktu!";
                    e.Valid = false;
                }
            }
        }

        /// <summary>
        /// Moving forward from the first page needs at least one act in the list.
        /// </summary>
        private void page1_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            if (e.Direction == Direction.Forward && this.Documents.Count == 0)
            {
                e.ErrorText = "Nie wybrano żadnego aktu do nowelizacji!";
                e.Valid = false;
            }
        }
    }
}
