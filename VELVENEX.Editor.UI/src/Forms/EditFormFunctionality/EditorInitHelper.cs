/*
 * Opens an editor document in two stages. Init asks the form to create its editor, then places the
 * rich editor or PDF view on the form, sets isEditorInitialized and raises EditorInitialized.
 * OpenFile loads the file at once if the editor is ready; otherwise it subscribes the file loader
 * to EditorInitialized so the loader runs when Init finishes. The loader opens the Zipx package,
 * locks it, reads redaction settings and document flags, loads the main document and one tab per
 * internal relation, then raises ZipxLoaded with the still-open package controller. Each stage
 * reports progress through SetInitializedText and restores form state in a finally block, whatever
 * happened.
 */
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Export;
using VELVENEX.Export.Redaction;
using CommonShared.Extensions;
using System;
using System.Windows.Forms;
using CommonShared.Enumerations;
using System.IO;
using System.Xml.Linq;
using Solmeren.Common.Interfeces;
using Solmeren.Zipx.Package.Properties;
using DevExpress.XtraTab;
using CommonShared;
using DevExpress.XtraEditors;
using Legislator.Editor;
using DevExpress.XtraRichEdit;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit.API.Native;

namespace VELVENEX.Editor.UI.Forms.EditFormFunctionality
{
    /// <summary>
    /// Klasa pomocnicza do otwierania pliku i pokazywania ekranu wyszukiwania.
    /// Formatka <see cref="EditorForm"/> informuje kontrolkę pomocniczą <see cref="EditorInitHelper"/>, że
    /// inicjowanie danych w kontrolkach formatki zostało zakończone (<see cref="EditorInitHelper.Init() "/>).
    /// W chwili gdy nastąpi to wydarzenie kontrolka <see cref="EditorInitHelper"/>, 
    /// tworzy obiekt formatki wyszukiwania i informuje formatkę główną poprzez zdarzenie <see cref="EditorInitHelper.EditorInitialized"/>.
    /// </summary>
    public class EditorInitHelper : EditFormHelper
    {
        /// <summary>
        /// The file loader's finally block shows this text once opening ends, whether it succeeded
        /// or failed.
        /// </summary>
        public const string INITIALIZED_TEXT = "Trwa przygotowanie edytora do pracy. Proszę czekać...";

        /// <summary>
        /// Set only after OnEditorInitWorkerCompleted has placed the rich editor or PDF view on the
        /// form. OpenFile reads it to choose between loading now and waiting for EditorInitialized.
        /// </summary>
        private bool isEditorInitialized;
        /// <summary>
        /// Set at the start of Init. Together with isEditorInitialized, it makes a repeated Init
        /// call return without creating a second editor.
        /// </summary>
        private bool isEditorInitalizing;
        /// <summary>
        /// The file loader clears it at its start. The finally blocks of both the loader and
        /// OnEditorInitWorkerCompleted set it back to true.
        /// </summary>
        private bool isInitialized;

        /// <summary>
        /// Raised by OnEditorInitWorkerCompleted after the editor or PDF view is attached. OpenFile
        /// adds the file loader here when the editor is not ready yet.
        /// </summary>
        public event EventHandler EditorInitialized;
        /// <summary>
        /// Raised at the end of loading with the open package controller. Handlers must use the
        /// controller during the call, because the using block disposes it right after they return.
        /// </summary>
        public event EventHandler<Solmeren.CommonClasses.EventArgs<IZipxFileController>> ZipxLoaded;

        /// <summary>
        /// Inicjalizuje nową instancję klasy
        /// </summary>
        /// <param name="form">ref do formatki EditorForm</param>
        public EditorInitHelper(EditorForm form)
            : base(form)
        {
            this.isEditorInitialized = false;
        }
        /// <summary>
        /// Inicjalizuje zmienne
        /// </summary>
        public void Init()
        {
            //jeśli edytor jest zainicjowany lub w trakcie zainicjowania zakończ tę operacje
            if (this.isEditorInitialized || this.isEditorInitalizing) return;

            // The flag is set before createEditor, so a call back into Init during creation also
            // returns early. OnEditorInitWorkerCompleted is then called directly, on the same
            // thread, as soon as createEditor returns.
            this.isEditorInitalizing = true;

            //uruchom asynchroniczną operację tworzenia edytora tekstowego
            this.Form.createEditor();

            //co ma się wydarzyć po wykonaniu zadania
            this.OnEditorInitWorkerCompleted(this.Form);
        }

        /// <summary>
        /// Badanie czy edytor jest zainicjalizowany (utworzony) i jeśili tak to w związku z tym wywołanie zdarzenia
        /// </summary>
        public void OpenFile()
        {
            //jesli wyszukiwarka JEST zainicjowany to obsłuż zdarzenie
            if (this.isEditorInitialized)
            {
                // The editor already exists, so the file loads synchronously here. Otherwise the
                // handler is added to EditorInitialized and runs inside
                // OnEditorInitWorkerCompleted when it raises the event.
                EditorForm_EditorInitialized(this, new EventArgs());
                return;
            }
            //jesli wyszukiwarka NIE JEST zainicjowany to podepnij zdarzenie, które ma się wydarzyć po jego zakończeniu
            this.EditorInitialized += new EventHandler(EditorForm_EditorInitialized);
        }

        /// <summary>
        /// Zdarzenie to jest wyzwalane przez formatkę głowną po zakończeniu inicjalizacji kontrolek na formatce
        /// </summary>
        /// <param name="sender"><see cref="EditorForm" /></param>
        /// <param name="e">argumenty zdarzenia</param>
        private void EditorForm_EditorInitialized(object sender, EventArgs e)
        {
            // Any failure while reading the package is shown through the message box controller.
            // The finally block still restores layout, tab updates and the ribbon, so the form is
            // not left suspended.
            try
            {
                this.isInitialized = false;

                // The progress text uses only the file name, not the full path.
                this.Form.SetInitializedText("Otwieranie pliku {0}...", Path.GetFileName(Form.FileName));

                // Layout and tab updates stay suspended for the whole load, so adding many tabs
                // does not redraw each time. Both resume in the finally block.
                Form.SuspendLayout();
                Form.EditorTabs.BeginUpdate();

                // The package controller exists only inside this using block. It is disposed after
                // the ZipxLoaded handlers return.
                using (IZipxFileController zipxController = ZipxFileController.Open(this.Form.FileName,
                        null,
                        false,
                        false,
                        true,
                        null))
                {
                    //zablokuj plik aby inni użytkownicy nie mogli pracować na tym pliku
                    zipxController.LockFile();

                    //wczytaj plik konfiguracji redakcji 
                    byte[] redactionData = zipxController.GetFileData(ZipxFiles.REDACTION);

                    // Redaction data is optional. If it parses, the close-redaction ribbon button
                    // is shown. If it is absent or fails to parse, the button is hidden; a parse
                    // failure is only logged, so opening continues.
                    if (redactionData.IsNotNull())
                    {
                        try
                        {
                            this.Form.RedactionSettings = VELVENEX.Export.ControllerLegislator.GetRedactionSettings(redactionData.ToXElement());

                            this.Form.Ribbon.Items[this.Form.btnCloseRedactionEdit.Name].Visibility = BarItemVisibility.Always;
                        }
                        catch (Exception ex)
                        {
                            this.Form.Ribbon.Items[this.Form.btnCloseRedactionEdit.Name].Visibility = BarItemVisibility.Never;

                            LogFileController.LogException(ex);
                        }
                    }
                    else
                    {
                        this.Form.Ribbon.Items[this.Form.btnCloseRedactionEdit.Name].Visibility = BarItemVisibility.Never;
                    }

                    // The form must have its configuration set before opening. Without it this
                    // exception goes to the outer catch, which shows it, and nothing further is
                    // loaded.
                    if (this.Form.ZipxConf.IsNull())
                    {
                        throw new System.Exception("Nie ustawiono konfiguracji!");
                    }

                    //pobranie informacji o zamrożeniu dokumentu
                    this.Form.ZipxConf.Mark.IsFrozen = zipxController.IsFrozen;

                    //ustawienie informacji o podpisaniu dokumentu
                    this.Form.ZipxConf.Mark.IsSigned = zipxController.IsSigned;

                    //ustawienie informacji o podpisaniu częściowym
                    this.Form.ZipxConf.Mark.IsSignedPartial = zipxController.IsSignedPartial;

                    this.Form.SetInitializedText("Otwieranie pliku " + this.Form.FileName.FileGetName() + ".\r\nŁadowanie dokumentu głównego...");
					//wczytanie danych do kontrolki edytora

                    if (this.Form.MainEditor.IsNotNull())
                    {
                        // The rich editor loads the main document by its file path inside the
                        // package. The PDF branch is used only when no rich editor exists.
                        string path = zipxController.GetFilePath(ZipxFiles.MAIN_EDIT);
                        this.Form.MainEditor.LoadDocument(path);
                    }
                    else if (this.Form.MainPdfView.IsNotNull())
                    {
                        // The PDF view loads from an in-memory stream of the package bytes. A null
                        // or zero-length array is skipped, leaving the view empty.
                        var data = zipxController.GetFileData(ZipxFiles.PDF);

                        if (data.IsNotNull() && data.Length > 0)
                        {
                            this.Form.MainPdfView.LoadDocument(new MemoryStream(data));
                        }
                    }

                    this.Form.SetInitializedText("Otwieranie pliku " + this.Form.FileName.FileGetName() + ".\r\nTrwa ładowanie informacji o wewnętrznych relacjach dokumentu...");

                    //jesli nie ma relacji wewnetrznych (zalaczniki, uzasadnienia itp) to je utwórz
                    if (this.Form.ZipxConf.InternalRelations.IsNull())
                    {
                        // Creates an empty relations container carrying the mark's id, so the loop
                        // below and later code get a non-null collection.
                        this.Form.ZipxConf.InternalRelations = new InternalRelations() { Id = this.Form.ZipxConf.Mark.Id };
                    }
                    // In locked PDF view this block is skipped: no relation tabs, tab header
                    // update or spell checker step. Only the ribbon page choice and ZipxLoaded run
                    // after the main document.
                    if (!this.Form.IsLockedPdfView)
                    {
                        //utwórz kontrolki załączników
                        foreach (InternalRelation internalRelation in this.Form.ZipxConf.InternalRelations)
                        {
                            // Null entries in the relations list are skipped.
                            if (internalRelation.IsNull()) continue;

                            XtraTabPage page = null;
                            EditorControl control = null;

                            // Binary attachments always get a tab, whose controls
                            // DocumentTabsHelper builds from the package data. No file existence
                            // check is made here, unlike the other relation types.
                            if (internalRelation.RelationType == InternalRelationType.AttachmentBinary)
                            {
                                this.Form.SetInitializedText("Otwieranie pliku " + this.Form.FileName.FileGetName() + ".\r\nŁadowanie załacznika binarnego nr " + internalRelation.Number + "...");

                                //dodaj zakładkę
                                page = this.Form.DocumentTabsHelper.AddAttachmentTab(internalRelation, false, false, false);

                                this.Form.DocumentTabsHelper.AddBinaryAttachmentControls(internalRelation, page, zipxController);
                            }
                            else if (internalRelation.RelationType == InternalRelationType.Attachment)
                            {
                                this.Form.SetInitializedText("Otwieranie pliku " + this.Form.FileName.FileGetName() + ".\r\nŁadowanie załacznika nr " + internalRelation.Number + "...");

                                // First tries the stored file name with Polish characters removed,
                                // then a name built from the attachment number. If neither file
                                // exists, no tab is added.
                                string fileName = zipxController.GetFilePath(ZipxFiles.GetContentFilePath(internalRelation.FileName.RemovePolishChars()));

                                if (!fileName.FileExists())
                                {
                                    fileName = zipxController.GetFilePath(ZipxFiles.GetContentAttachmentFileName(internalRelation.Number), true);
                                }

                                if (fileName.FileExists())
                                {
                                    //dodaj zakładkę
                                    page = this.Form.DocumentTabsHelper.AddAttachmentTab(internalRelation, false, true, false);

                                    //wczytaj źródło
                                    control = this.Form.getEditor(page);
                                    control.LoadDocument(fileName);
                                }
                            }
                            else if (internalRelation.RelationType == InternalRelationType.AttachmentDescriptive)
                            {
                                this.Form.SetInitializedText("Otwieranie pliku " + this.Form.FileName.FileGetName() + ".\r\nŁadowanie wyspy " + internalRelation.Number + "...");

                                // Descriptive attachments use the stored file name unchanged, then
                                // a path built from the number. The tab is added only if one of
                                // the two files exists.
                                string fileName = zipxController.GetFilePath(ZipxFiles.GetContentFilePath(internalRelation.FileName));


                                if (!fileName.FileExists())
                                    fileName = zipxController.GetFilePath(ZipxFiles.GetContentAttachmentDescPath(internalRelation.Number));

                                if (fileName.FileExists())
                                {
                                    //dodaj zakładkę
                                    page = this.Form.DocumentTabsHelper.AddAttachmentTab(internalRelation, false, true, false);

                                    //wczytaj źródło
                                    control = this.Form.getEditor(page);
                                    // Loads with the control's default format first and retries as
                                    // RTF if that throws, so RTF content still opens. An exception
                                    // from the RTF attempt goes to the outer catch.
                                    try
                                    {
                                        control.LoadDocument(fileName, control.DefaultFormat);
                                    }
                                    catch
                                    {
                                        control.LoadDocument(fileName, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
                                    }
                                }
                            }
                            else if (internalRelation.RelationType == InternalRelationType.Justification)
                            {
                                this.Form.SetInitializedText("Otwieranie pliku " + this.Form.FileName.FileGetName() + ".\r\nŁadowanie uzasadnienia...");

                                // If the stored file name is not found, falls back to the fixed
                                // JustificationData.xml in the content folder.
                                string fileName = zipxController.GetFilePath(ZipxFiles.GetContentFilePath(internalRelation.FileName));
                                if (!fileName.FileExists())
                                    fileName = zipxController.GetFilePath(ZipxFiles.GetContentFilePath("JustificationData.xml"));

                                if (fileName.FileExists())
                                {
                                    //dodaj zakładkę
                                    page = this.Form.DocumentTabsHelper.AddAttachmentTab(internalRelation, false, true, false);

                                    //wczytaj źródło
                                    control = this.Form.getEditor(page);
                                    control.LoadDocument(fileName);
                                }
                            }
                            else if (internalRelation.RelationType == InternalRelationType.OsrDocument)
                            {
                                this.Form.SetInitializedText("Otwieranie pliku " + this.Form.FileName.FileGetName() + ".\r\nŁadowanie oceny skutków regulacji...");

                                // OSR documents have no fallback path, so a missing file means no
                                // tab.
                                string fileName = zipxController.GetFilePath(ZipxFiles.GetContentFilePath(internalRelation.FileName));
                                if (fileName.FileExists())
                                {
                                    //dodaj zakładkę
                                    page = this.Form.DocumentTabsHelper.AddAttachmentTab(internalRelation, false, true, false);

                                    //wczytaj źródło
                                    control = this.Form.getEditor(page);
                                    control.LoadDocument(fileName);
                                }
                            }
                        }


                        this.Form.SetInitializedText("Otwieranie pliku " + this.Form.FileName.FileGetName() + "...");

                        // Called after every relation tab has been added, so the header buttons
                        // reflect the full set of tabs.
                        this.Form.setTabHeaderButtonsVisibility();

                        //Tworzenie słowników
                        if ((!this.Form.ZipxConf.Mark.IsLocked) && (this.Form.ZipxConf.Settings.UseSpellChecker))
                        {
                            // Dictionaries load here only when the mark is not locked and the
                            // settings enable the spell checker.
                            this.Form.SetInitializedText("Otwieranie pliku " + this.Form.FileName + "\r\nŁadowanie słowników polskiej pisowni...");

                            this.Form.SpellCheckerHelper.OnDictionaryLoaded();
                        }

                        this.Form.SetInitializedText("Kończenie...");
                    }

                    // Modal forms open on the formatting ribbon page.
                    if (this.Form.Modal)
                    {
                        this.Form.SelectRibbonPageFormatting();
                    }

                    //wczytuj dane dla twProjekt
                    if (this.ZipxLoaded.IsNotNull())
                    {
                        Form.SetInitializedText("Przygotowanie danych w panelu nawigacyjnym...");

                        // The sender is the form, not this helper. The arguments wrap the package
                        // controller, which is still open at this point.
                        this.ZipxLoaded(this.Form, new Solmeren.CommonClasses.EventArgs<IZipxFileController>(zipxController));
                    }
                }
                return;
            }
            catch (Exception exc)
            {
                // Errors end loading without rethrowing. Tabs added before the failure stay on the
                // form.
                this.MessageBoxController.ShowException(exc);
                return;
            }
            finally
            {
                // Runs on every path, including the missing-configuration exception. It refreshes
                // the ribbon, resumes the layout and tab updates suspended earlier, and replaces
                // the progress text with INITIALIZED_TEXT.
                Form.ShowOrHideIslandRibbonPages();

                Form.RefreshRibbon();

                Form.ResumeLayout();

                Form.EditorTabs.EndUpdate();

                Form.SetInitializedText(INITIALIZED_TEXT);

                this.isInitialized = true;
            }
        }

        /// <summary>
        /// Wydarzenie zakończenia pracy threada ładującego edytor tekstu
        /// </summary>
        /// <param name="sender">obiekt wyzwalający wydarzenie</param>
        private void OnEditorInitWorkerCompleted(object sender)
        {
            // There are three outcomes. With a rich editor, it is placed on the first tab and
            // wired up. Without one, and not in locked PDF view, the form closes. Otherwise the
            // PDF view goes into the editor panel. Only the first and third set
            // isEditorInitialized and raise EditorInitialized, so a pending OpenFile does not load
            // into a closed form.
            try
            {
                if (this.Form.MainEditor.IsNotNull())
                {
                    //dodanie kontrolki w ogóle do formatki
                    this.Form.EditorTabs.TabPages[0].Controls.Add(this.Form.MainEditor);

                    //użytkownik chce inny powiększenie niz domyślny dla dokumentu
                    this.Form.UpdateZoom();

                    //Utworzenie panelu nawigacyjnego
                    this.Form.StructurePanel.Controls.Add(this.Form.NavigateControl);

                    //obsluga zdarzen nawigacji po elementach dokumentu
                    this.Form.MainEditor.SelectionChanged += new EventHandler(this.Form.Editor_ContentPlaceChanged);

                    // Link, popup menu and legal basis events of the main editor go to handlers on
                    // the form. A form in PDF view gets none of them.
                    this.Form.MainEditor.LinkClicked += this.Form.Editor_LinkClicked;

                    this.Form.MainEditor.DeleteLinkClicked += this.Form.Editor_DeleteLickClicked;

                    this.Form.MainEditor.BeforeShowPopupMenu += this.Form.Editor_BeforeShowPopupMenu;

                    this.Form.MainEditor.LegalBasisFound += this.Form.Editor_LegalBasisFound;

                    //Dodaj obsługę zdarzenia aktywacji formatki
                    //wczytywanie pasków narzędzi na ekranie
                    this.Form.Activated += (o, e) => { this.MergeRibbons(false); };

                    // Ribbons are merged now and again on every activation through the handler
                    // above. Passing false only skips forcing the parent's status bar visible.
                    this.MergeRibbons(false);


                    //Ustaw informację, że edytor został zaincjowany
                    isEditorInitialized = true;

                    //wywołaj zdarzenie poinformowania formatki głównej o zainicjowaniu edytora
                    //informuj EditorForm, że inicjowanie zostało zakończone
                    if (this.EditorInitialized.IsNotNull())
                    {
                        // The file loader subscribed by OpenFile runs synchronously inside this
                        // call. So the document is loaded before the spell checker, focus, tab
                        // headers and footnotes below are set up.
                        EditorInitialized(sender, new EventArgs());
                    }

                    if (this.Form.ZipxConf.Settings.UseSpellChecker)
                    {
                        this.Form.SpellCheckerHelper.OnDictionaryLoaded();
                    }

                    // The editor is shown and focused only after the file has loaded through the
                    // event above.
                    this.Form.MainEditor.Visible = true;
                    if (this.Form.MainEditor.CanFocus)
                    {
                        this.Form.MainEditor.Focus();
                    }
        
                    this.Form.ShowTabHeaders();

                    //wczytaj przypisy
                    this.Form.NavigateControl.ShowFootnotes(this.Form.ZipxConf.Footnotes);

                    // The editor bar controller is tied to the main editor here. The PDF branch
                    // sets it to null instead.
                    this.Form.EditorBarController.RichEditControl = this.Form.MainEditor;
                }
                else if(!this.Form.IsLockedPdfView)
                {
                    // With neither an editor nor a locked PDF view there is nothing to show, so
                    // the form closes. The finally block still runs and checks the form before
                    // touching it.
                    this.Form.Close();
                    return;
                }
                else
                {
                    //dodanie podgladu pdf do paneli
                    this.Form.EditorPanel.Controls.Add(this.Form.MainPdfView);

                    //scalenie paskow i ustatwien statusbara
                    this.MergeRibbons();


                    //Ustaw informację, że edytor został zaincjowany
                    isEditorInitialized = true;

                    //wywołaj zdarzenie poinformowania formatki głównej o zainicjowaniu edytora
                    //informuj EditorForm, że inicjowanie zostało zakończone
                    if (this.EditorInitialized.IsNotNull())
                    {
                        // In PDF view the file loader is triggered here too, before the tab
                        // headers are shown.
                        EditorInitialized(sender, new EventArgs());
                    }

                    this.Form.ShowTabHeaders();

                    this.Form.EditorBarController.RichEditControl = null;
                    // Refresh invalidates and repaints the form; Update then processes the pending
                    // paint at once.
                    this.Form.Refresh();
                    this.Form.Update();
                }
                return;
            }
            catch (Exception exc)
            {
                // The exception is shown and not rethrown, so the finally block below still
                // finishes setup.
                this.MessageBoxController.ShowException(exc);
                return;
            }
            finally
            {
                this.isInitialized = true;

                // The close branch may have disposed the form, so its panels and timer are touched
                // only if it is still alive.
                if (this.Form.IsNotNullAndNotDisposed())
                {
                    // In editor mode the structure panel and its splitter are shown; in locked PDF
                    // view both are hidden.
                    if (!this.Form.IsLockedPdfView)
                    {
                        //pokaż splitter i panel struktury
                        this.Form.PanelSplitter.Visible = true;
                        this.Form.StructurePanel.Visible = true;
                    }
                    else
                    {
                        //schowaj splitter i panel struktury
                        this.Form.PanelSplitter.Visible = false;
                        this.Form.StructurePanel.Visible = false;
                    }

                    // The form's timer starts only after initialization has finished, whichever
                    // branch ran.
                    this.Form.timer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Metoda scalająca paski narzędzi i statusbar ze sobą
        /// </summary>
        public void MergeRibbons(bool showStatusBar = true)
        {
            // Inside an MDI parent that implements IRibbonFormView, the form's ribbon is merged
            // into the parent's. A form with no MDI parent shows its own ribbon. A parent without
            // the interface gets neither.
            if (this.Form.MdiParent.IsNotNull())
            {
                if (this.Form.MdiParent is Solmeren.Core.UI.Views.IRibbonFormView)
                {
                    (this.Form.MdiParent as Solmeren.Core.UI.Views.IRibbonFormView).Ribbon.MergeRibbon(this.Form.Ribbon);
                }
            }
            else
            {
                this.Form.Ribbon.Visible = true;
            }

            // The status bar follows the same rule. With showStatusBar, a hidden parent status bar
            // is also made visible. A form with no MDI parent shows its own status bar whatever
            // the flag is.
            if (this.Form.MdiParent.IsNotNull())
            {
                if (this.Form.MdiParent is Solmeren.Core.UI.Views.IRibbonFormView)
                {
                    var parent = this.Form.MdiParent as Solmeren.Core.UI.Views.IRibbonFormView;

                    parent.StatusBar.MergeStatusBar(this.Form.StatusBar);

                    if (showStatusBar)
                    {
                        if (!parent.StatusBar.Visible)
                        {
                            parent.StatusBar.Visible = true;
                        }
                    }

                }
            }
            else
            {
                this.Form.StatusBar.Visible = true;
            }
        }
    }
}
