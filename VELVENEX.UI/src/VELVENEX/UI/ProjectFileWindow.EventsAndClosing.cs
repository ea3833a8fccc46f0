/*
 * Handles the project window's events, saving and closing. Handlers take progress, element clicks,
 * tab changes, exported files and viewer links from ProjectControl, pass them on through the
 * window's own events and refresh the ribbon. Closing goes through FormClosing. It asks whether to
 * save unless IsClosing is already set or the project is locked, and saves through
 * ProjectControl.Save and WriteLapxFileData. When the close is not cancelled, it removes the
 * project button, closes the project in ProjectControl and stops the timer. FormClosed then calls
 * ClearProjectControls, which disposes ProjectControl before CurrentProject and re-enables the
 * main ribbon. IsClosing is the state shared by AbortNow, the save branch and the error path of
 * FormClosing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using System.IO;
using System.Diagnostics;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraExport;
using DevExpress.XtraLayout;

using mshtml;

using Solmeren.Common;
using Solmeren.CommonClasses;
using Solmeren.ProjectsCommon;
using Solmeren.Zipx;
using Solmeren.Skins.SolmerenOffice2010;
using Solmeren.WindowsForms.Splash;

using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Configuration.Export;

using VELVENEX.Export;
using VELVENEX.Export.Controls;
using VELVENEX.Export.Viewers;

using VELVENEX.Project;
using VELVENEX.Project.Metadata;

using VELVENEX.UI;
using VELVENEX.UI.Viewer.LegalDocuments;
using VELVENEX.Project.ProjectFileControl;
using VELVENEX.BlogEngine;
using VELVENEX.BlogEngine.Queries;

namespace VELVENEX.UI
{
    /// <summary>
    /// Klasa reprezentująca formatkę z plkiem projektu
    /// </summary>
    public partial class ProjectFileWindow : VelvenexBaseRibbonForm
    {
        /// <summary>
        /// Zdarzenie występujące przy wyłączaniu timerów
        /// </summary>
        public event EventHandler TurnOffTimers;
        /// <summary>
        /// Zdarzenie występujące przy włączaniu timerów
        /// </summary>
        public event EventHandler TurnOnTimers;
        /// <summary>
        /// Zdarzeniem występujące podczas zmiany tekstu prezentowanego na progressbarze
        /// </summary>
        public event EventHandler<Solmeren.CommonClasses.EventArgs<string>> ProgressTextChanged;
        /// <summary>
        /// Zdarzenie występujące po kliknięciu w element w edytorze
        /// </summary>
        public event EditorElementClickHandler EditorElementClick;
        /// <summary>
        /// Raised from FormClosing. It gets AppCloseStateEventArgs(false, false) when the user or
        /// an error cancels the close, and (true, false) once the close goes ahead.
        /// </summary>
        public event AppCloseStateChangedHandler AppCloseStateChanged;
        /// <summary>
        /// Raised during close teardown, after ProjectControl.CloseProject has run.
        /// </summary>
        public event MruListMustByRefreshedHandler MruListMustByRefreshed;
        public event ProjectMustByOpenHandler ProjectMustByOpen;
        public event ProjectButtonAddedHandler ProjectButtonAdded;
        /// <summary>
        /// Zdarzenie występujące po kliknięciu w link w przeglądarce
        /// </summary>
        public event EventHandler<Solmeren.CommonClasses.EventArgs<LinkClickedArgs>> ViewerLinkClick;
        

        /// <summary>
        /// inicjowanie spellcheckera zależne od konfiguracji
        /// </summary>
        private void InitializeSpellChecker(AdministrativeData administrativeData)
        {
            // A null argument falls back to the data read through ConfigFile, so callers may pass
            // null.
            if (administrativeData == null)
                administrativeData = ConfigFile.GetAdministrativeData();
            // The button is hidden when the spell checker is disabled or the project is locked,
            // and shown in every other case.
            this.btnSpellCkecker.Visibility = administrativeData.DisableSpellChecker || this.CurrentProject.IsLocked ? BarItemVisibility.Never : BarItemVisibility.Always;
            // Initialization has one extra condition beyond those for the button: the application
            // type must not be APXType.None.
            if (Program.ApplicationType != APXType.None && !administrativeData.DisableSpellChecker && !this.CurrentProject.IsLocked)
            {
                SpellCheckerController.Initialize();
            }
        }

        /// <summary>
        /// Przypisuje skróty klawiaturowe przycisków okna skrótów
        /// </summary>
        private void applyItemShortcuts()
        {
            //rpStart
            this.btnElement_Spacja.ItemShortcut = new BarShortcut(Keys.Shift | Keys.Control | Keys.Space);      //Do wyświetlania okna pozostałych elementów
            this.btnElement_Enter.ItemShortcut = new BarShortcut(Keys.Control | Keys.Enter);
            // Keys members are OR-ed into one key value rather than a sequence of keys. Each paste
            // button below uses a different set of extra members, so every paste variant gets its
            // own shortcut value.
            this.btnInsertSymbol_1.ItemShortcut = new BarShortcut(Keys.Shift | Keys.Control | Keys.Space | Keys.MButton | Keys.ShiftKey);
            //Wklejanie tekstu ze schowka
            this.btnPasteAsArticle.ItemShortcut = new BarShortcut(Keys.Control | Keys.Space | Keys.LButton | Keys.ShiftKey);
            this.btnPasteAsParagraph.ItemShortcut = new BarShortcut(Keys.Control | Keys.Space | Keys.RButton | Keys.ShiftKey);
            this.btnPasteAsSubParagraph.ItemShortcut = new BarShortcut(Keys.Control | Keys.Space | Keys.LButton | Keys.RButton | Keys.ShiftKey);
            this.btnPasteAsPoint.ItemShortcut = new BarShortcut(Keys.Control | Keys.Space | Keys.MButton | Keys.ShiftKey);
            this.btnPasteAsLetter.ItemShortcut = new BarShortcut(Keys.Control | Keys.Space | Keys.LButton | Keys.MButton | Keys.ShiftKey);
            this.btnPasteAsDash.ItemShortcut = new BarShortcut(Keys.Control | Keys.Space | Keys.RButton | Keys.MButton | Keys.ShiftKey);
            this.btnPasteAsSection.ItemShortcut = new BarShortcut(Keys.Control | Keys.Space | Keys.LButton | Keys.RButton | Keys.MButton | Keys.ShiftKey);
            this.btnPasteAsFootnote.ItemShortcut = new BarShortcut(Keys.Control | Keys.Space | Keys.ShiftKey | Keys.Back);

            //Znajdź	    CTRL + F
            this.btnFind.ItemShortcut = new BarShortcut(Keys.Control | Keys.F);       
            //Zamień	CTRL + H
            this.btnFindReplace.ItemShortcut = new BarShortcut(Keys.Control | Keys.H);
            //Edytuj link    
            this.btnElement_GaldavelHyperlink.ItemShortcut = new BarShortcut(Keys.Shift | Keys.Control | Keys.Space | Keys.RButton | Keys.MButton | Keys.F17 | Keys.ShiftKey | Keys.Back);
        }

        /// <summary>
        /// A null argument is ignored. Any non-null argument turns the timers on through
        /// TurnOnTimers, even when its text is empty, but the progress text is shown only when it
        /// is non-empty.
        /// </summary>
        private void ProjectControl_Progress(object sender, Solmeren.CommonClasses.EventArgs<string> e)
        {
            if (e != null)
            {
                //włączenie timerów - podczas pracy załadowanego dokumentu
                if (TurnOnTimers != null)
                    TurnOnTimers(this, new EventArgs());

                if (!string.IsNullOrEmpty(e.Entity))
                    this.ShowProgress(e.Entity);
            }
        }

        /// <summary>
        /// Uaktualnia elementy ribbona dotyczące paska projektu
        /// </summary>
        private bool updateLegislativeBody()
        {
            //flaga modyfikacji
            bool modified = false;
            // Set when TempLegislativeBody is replaced by a body the user entered or picked. It is
            // part of the condition for rewriting the issuing-body element in the HTML file below.
            bool temporaryModified = false;
            // Stays null unless the search dialog in the loop below runs.
            LegislativeBodyDialogData legislativeBodyDialogData = null;

            //czy obecne dane są wzorcem?
            LegislativeBodyData existingLegislativeBody = ConfigFile.GetLegislativeBodyDataByNameGenetive(CurrentProject.TempLegislativeBody.NameGenitive);
            // If the genitive name matches a configured entry, that entry replaces the temporary
            // one, so the checks below look at the configured data.
            if (existingLegislativeBody != null)
                CurrentProject.TempLegislativeBody = existingLegislativeBody;

            //Czy obecny organ wydający istnieje już w systemie?
            if (ConfigFile.GetLegislativeBodyDataByName(CurrentProject.TempLegislativeBody.NameNominative) == null)
                modified = true; //wymagane jest odszukanie istniejącego organu lub dodanie jako nowy (z wraniami)
            else if (ConfigFile.GetLegislativeBodyDataByNameGenetive(CurrentProject.TempLegislativeBody.NameGenitive) == null)
            {
                // The nominative name is known but the genitive is not, so the user must pick or
                // add a body, just as when the nominative is unknown.
                modified = true; //wymagane jest odszukanie istniejącego organu lub dodanie jako nowy (z wraniami)
            }
            //zgłoszenie braku organu wydającego
            else if (string.IsNullOrEmpty(CurrentProject.TempLegislativeBody.NameGenitive))
            {
                // Reached only when both lookups return an entry and the genitive name is empty.
                // The form starts with the nominative name filled in. Any result other than OK
                // makes the whole method return false.
                LegislativeBodyForm lbForm = new LegislativeBodyForm(null);
                lbForm.Text = "Brakuje organu wydającego. Wprowadź nazwę organu w dopełniaczu";
                lbForm.HideCloseButton();
                lbForm.LoadTexts(string.Empty, CurrentProject.TempLegislativeBody.NameNominative);
                if (lbForm.ShowDialog() == DialogResult.OK)
                {
                    CurrentProject.TempLegislativeBody = lbForm.Save();
                    temporaryModified = true;
                }
                else
                    return false;
            }

            // Remembers whether the wait form was showing, so it can be hidden for each modal
            // dialog and shown again afterwards.
            bool isWaitFormVisible = WaitForm.IsVisible();

            if (modified)
            {
                // The loop repeats only when UseOther is chosen with nothing selected. Abort
                // returns false, AddNew creates the body and leaves, UseOther with a selection
                // assigns it and leaves, and any other result leaves at once.
                while (true)
                {
                    //właściwe odszukanie organu + ewentualne dodanie
                    WaitForm.Hide();
                    legislativeBodyDialogData = LegislativeBodyDialog.GetLegislativeBody(CurrentProject.TempLegislativeBody.NameGenitive);
                    if (isWaitFormVisible)
                        WaitForm.Show();
                    if (legislativeBodyDialogData.Result == LegislativeBodyDialogResult.DialogResultAbort)
                        return false;

                    // If either name is empty, CreateLegislativeBody is called; otherwise
                    // AddNewLegislativeBody is called with both names. temporaryModified is not
                    // set on this path, so the HTML rewrite below does not run after AddNew.
                    if (legislativeBodyDialogData.Result == LegislativeBodyDialogResult.DialogResultAddNew)
                    {

                        //utwórz nowy - wybrany organ nie znajduje się w słowniku
                        if (string.IsNullOrEmpty(CurrentProject.TempLegislativeBody.NameNominative) || string.IsNullOrEmpty(CurrentProject.TempLegislativeBody.NameGenitive))
                            CurrentProject.TempLegislativeBody = LegislativeBodyForm.CreateLegislativeBody(CurrentProject.TempLegislativeBody.NameNominative, CurrentProject.TempLegislativeBody.NameGenitive);
                        else
                            CurrentProject.TempLegislativeBody = LegislativeBodyForm.AddNewLegislativeBody(CurrentProject.TempLegislativeBody.NameNominative, CurrentProject.TempLegislativeBody.NameGenitive);
                        //zaktualizuj statyczny słownik - w przypadku, gdy zmieniłeś słownik byłeś tutaj
                        ConfigFile.RefreshStaticDictionaries();
                    }

                    // After the AddNew branch this test fails, so control reaches the else and
                    // leaves the loop.
                    if (legislativeBodyDialogData.Result == LegislativeBodyDialogResult.DialogResultUseOther)
                    {
                        if (legislativeBodyDialogData.LegislativeBody != null)
                        {
                            CurrentProject.TempLegislativeBody = legislativeBodyDialogData.LegislativeBody;
                            temporaryModified = true;
                            break;
                        }
                        else
                            DevExpress.XtraEditors.VelvenexMessageBox.ShowWarning("Proszę zaznaczyć organ wydający na liście.");
                    }
                    else
                        break;
                }
            }

            //Edycja istniejącej nazwy organu
            if (temporaryModified && legislativeBodyDialogData != null && legislativeBodyDialogData.Result == LegislativeBodyDialogResult.DialogResultUseOther)
            {
                // Runs only after the dialog returned UseOther with a body. A body entered through
                // the genitive-name form sets temporaryModified but leaves the dialog data null,
                // so it does not get here. DoEvents handles pending UI messages before the HTML
                // file is read.
                Application.DoEvents();

                //Zaznaczanie akapitu z organem wydającym = Goto
                try
                {
                    //przepisanie do nowego obiektu - inne wywołania metody zaburzają strukturę obiektu źródłowego zawierającego dane o zmienionej nazwie.
                    var htmlFile = XElementEx.Load(CurrentProject.TempHtmlFilePath);
                    // Takes the first descendant that IsGotoHtmlDescendant matches for
                    // "lbElement". If none matches, the file is left as it is and is not saved.
                    var lbElement = (from elem in htmlFile.Descendants() where elem.IsGotoHtmlDescendant("lbElement") select elem).FirstOrDefault();
                    if (lbElement != null)
                    {
                        //zmiana nazwy organu zarówno w pliku HTML:
                        lbElement.ReplaceWith(ProjectControl.rebuildMetric(lbElement));

                        //Jak w plikach z bazy:
                        htmlFile.Save(CurrentProject.TempHtmlFilePath);
                    }
                }
                catch (Exception exception)
                {
                    // Errors while rewriting the HTML file are only logged, and the method still
                    // returns true.
                    ConfigFile.LogException(exception);
                }
            }
            
            // True lets the caller go on. False comes only from the genitive form being cancelled
            // or the dialog being aborted.
            return true;
        }

        private void ProjectControl_TabSelectedIndexChanged(object sender, Solmeren.CommonClasses.EventArgs<DevExpress.XtraTab.TabPageChangedEventArgs> e)
        {
            // Maps the page name to SelectedTab. A name not listed leaves SelectedTab at its
            // earlier value, but the ribbon is still refreshed below.
            switch (e.Entity.Page.Name)
            {
                case "tabEdit":
                    SelectedTab = ProjectControlTabs.Edit;
                    break;
                case "tabPreview":
                    SelectedTab = ProjectControlTabs.Preview;
                    break;
                case "tabXML":
                    SelectedTab = ProjectControlTabs.Xml;
                    break;
                case "tabTJ":
                    SelectedTab = ProjectControlTabs.Tj;
                    break;
                case "tabTH":
                    SelectedTab = ProjectControlTabs.Th;
                    break;
                default:
                    break;
            }
                // For any tab other than Edit, the ribbon switches to the rpLegalActOptions page
                // after the refresh.
                if (this.ProjectControl != null)
                {
                    RefreshRibbon();

                    //reset ribbona
                    if (SelectedTab != ProjectControlTabs.Edit)
                        this.selectRibbonPage(this.rpLegalActOptions);
                }
        }

        /// <summary>
        /// Opens the exported file in a new SetForm that shares this window's MDI parent, then
        /// selects the first page of the active child's ribbon on the main ribbon. A path that does
        /// not exist is ignored without a message.
        /// </summary>
        private void ProjectControl_XspExported(object sender, Solmeren.CommonClasses.EventArgs<string> e)
        {
            try
            {
                if (File.Exists(e.Entity))
                {
                    SetForm setForm = new SetForm(e.Entity);
                    setForm.MdiParent = this.MdiParent;
                    setForm.Show();

                    // A form that set AbortLoad while loading is closed right after Show.
                    if (setForm.AbortLoad)
                        setForm.Close();

                    (base.MdiParent as RibbonForm).Ribbon.SelectedPage = (base.MdiParent.ActiveMdiChild as ILegalDocument).Ribbon.Pages[0];
                }
            }
            catch (Exception ex)
            {
                // Any exception from opening the form or switching the main ribbon page is logged
                // and shown to the user as a warning.
                ConfigFile.LogException(ex);
                DevExpress.XtraEditors.VelvenexMessageBox.ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// Subscribers to ViewerLinkClick take over link handling. With none, Process.Start hands
        /// the URI to the system's default handler.
        /// </summary>
        private void ProjectControl_ViewerLinkClick(object sender, Solmeren.CommonClasses.EventArgs<VELVENEX.Export.Controls.LinkClickedArgs> e)
        {
            if (ViewerLinkClick != null)
                ViewerLinkClick(sender, e);
            else //domyślnie w nowym oknie
                System.Diagnostics.Process.Start(e.Entity.Uri);
        }

        /// <summary>
        /// Passes the change arguments on through EditorElementClick and then refreshes the ribbon.
        /// Nothing happens once ProjectControl is null, and all exceptions are dropped.
        /// </summary>
        private void ProjectControl_ChangeElement(object sender, EditorElementChangeArgs e)
        {
            try
            {
                if (this.ProjectControl != null)
                {            
                    if (EditorElementClick != null)
                        EditorElementClick(this, e);            
                    RefreshRibbon();
                }
            }
            catch { }
        }

        /// <summary>
        /// Same forwarding as for element changes, but without a ribbon refresh.
        /// </summary>
        private void ProjectControl_ClickElement(object sender, EditorElementClickArgs e)
        {
            try
            {
                if (this.ProjectControl != null)
                {
                    if (EditorElementClick != null)
                        EditorElementClick(this, e);
                }
            }
            catch { }
        }

        /// <summary>
        /// Clicking an image marks the project as modified; the image itself is not used here.
        /// </summary>
        private void ProjectControl_ImageClick(object sender, Solmeren.CommonClasses.EventArgs<IHTMLImgElement> e)
        {
            if (this.ProjectControl != null)
            {
                ProjectControl.IsModified = true;
            }
        }

        /// <summary>
        /// Each time the window is activated it adds its project button, turns the timers on and
        /// enables the timer. It then refreshes the ribbon and merges its status bar into the main
        /// form's ribbon.
        /// </summary>
        private void ProjectFileWindow_Activated(object sender, EventArgs e)
        {
            appendProjectButton();

            if (this.TurnOnTimers != null)
                this.TurnOnTimers(this, new EventArgs());
            this.EnableTimer(500);
            RefreshRibbon();
            MainForm.Ribbon.StatusBar.MergeStatusBar(this.Ribbon.StatusBar);
        }

        /// <summary>
        /// After metadata is saved, the caption is rebuilt so it shows the saved state.
        /// </summary>
        private void ProjectControl_MetricSaved(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        /// <summary>
        /// Wyzwalacz zdarzenia zmiany tekstu na progressbarze
        /// </summary>
        protected void ShowProgress(string text)
        {
            // Subscribers get the text first. DoEvents then processes pending UI messages so the
            // new text can be painted while the caller keeps working on the UI thread.
            if (this.ProgressTextChanged != null)
                this.ProgressTextChanged(this, new Solmeren.CommonClasses.EventArgs<string>(text));

            //kontynurowaine działania z plikiem.
            Application.DoEvents();
        }

        /// <summary>
        /// Uaktualnia wzgldę
        /// </summary>
        public override void UpdateApperance()
        {
            // The base class updates first, then the project control, if there is one.
            base.UpdateApperance();
            if (this.ProjectControl != null)
                this.ProjectControl.UpdateApperance();
        }

        /// <summary>
        /// Zamknięcie okna
        /// </summary>
        private void btnCloseProject_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Close raises FormClosing, so the save question and the teardown both run from there.
            Close();
        }

        /// <summary>
        /// Ustawienie flagi zamykania
        /// </summary>
        public void AbortNow()
        {
            // With IsClosing set first, FormClosing skips the save question and does not save; it
            // goes straight to the teardown in its finally block.
            this.IsClosing = true;
            Close();
        }

        /// <summary>
        /// Hndler zdarzenia Form.FormClosing
        /// </summary>
        protected virtual void ProjectFileWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                #region customize
                // When IsClosing is already set, nothing in the try block runs, e.Cancel stays
                // false and the close goes ahead. The wait form shown here is hidden at the end of
                // the finally block in every case.
                if (!this.IsClosing)
                {
                    WaitForm.Show();

                    if (this.CurrentProject != null)
                    {
                        // A locked project closes without any question or save. The return still
                        // runs the finally block, so teardown happens.
                        if (CurrentProject.IsLocked)
                        {
                            e.Cancel = false;
                            return;
                        }

                        //tutaj pytanie o zachowanie
                        DialogResult DR = DevExpress.XtraEditors.VelvenexMessageBox.ShowQuestionWithCancel(
                            String.Format("Czy zapisać zmiany w \"{0}\" ?", this.Text));// switch miedzy wyborami
                        // Cancel keeps the window open. Listeners are told that the application
                        // close stopped, and since e.Cancel is true, the finally block skips
                        // teardown.
                        if (DR == DialogResult.Cancel)
                        {
                            this.IsClosing = false;
                            e.Cancel = true; //anuluj zamykanie

                            if (this.AppCloseStateChanged != null)
                                this.AppCloseStateChanged(this, new AppCloseStateEventArgs(false, false));
                            return;
                        }
                        else
                        {
                            if (DR == DialogResult.Yes)
                            {
                                // IsClosing is set before the save so that, if the save throws,
                                // the catch block can tell a failed save apart and cancel the
                                // close.
                                this.IsClosing = true;
                                //zapisz i zamknij
                                ProjectControl.Save(false, false, false, false);

                                // A temporary file first needs a target name. Cancelling that
                                // dialog cancels the close, even though ProjectControl.Save has
                                // already run.
                                if (CurrentProject.IsTemporaryFile)
                                {

                                    SaveDialogResult sdResult = showSaveDialog(SaveType.Save, this.CurrentProject, null);

                                    if (sdResult.Result == DialogResult.Cancel)
                                    {
                                        this.IsClosing = false;
                                        e.Cancel = true; //anuluj zamykanie
                                        return;
                                    }

                                    // Writes the project data to the file name chosen in the save
                                    // dialog.
                                    WriteLapxFileData(sdResult.FileName);

                                    e.Cancel = false;
                                    return;
                                }

                                // A project that is not temporary is written to its current file.
                                WriteLapxFileData();
                                e.Cancel = false; //kontunuj zamykanie
                                return;
                            }
                            else if (DR == DialogResult.No)
                            {
                                // No closes without saving. Any other dialog result also leaves
                                // e.Cancel false, so the close goes ahead.
                                e.Cancel = false; //kontunuj zamykanie
                                return;
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception exception)
            {
                // After an error while saving (IsClosing was set for the save), closing is
                // cancelled so that unsaved changes are kept, and listeners are told that the
                // application close was stopped.
                DevExpress.XtraEditors.VelvenexMessageBox.ShowException(exception, "Błąd podczas zamykania projektu.\r\n\r\nOpis błędu:\r\n" + exception.Message);
                if (this.IsClosing)
                {
                    this.IsClosing = false;
                    e.Cancel = true;
                    if (this.AppCloseStateChanged != null)
                        this.AppCloseStateChanged(this, new AppCloseStateEventArgs(false, false));
                }
            }
            finally
            {
                // The finally block runs on every return above. Teardown happens only when the
                // close was not cancelled, including when there is no project or IsClosing was
                // already set.
                if (!e.Cancel)
                {
                    if (this.AppCloseStateChanged != null)
                        this.AppCloseStateChanged(this, new AppCloseStateEventArgs(true, false));

                    // The window timer is stopped before DoEvents processes pending messages and
                    // the project is closed.
                    DisableTimer();
                    Application.DoEvents();
                    try
                    {
                        #region customize
                        try
                        {
                            // A failure while removing the project button is ignored, so the rest
                            // of the teardown still runs.
                            RemoveProjectButton();
                        }
                        catch { }

                        //rozłączanie z plikiem
                        if (this.ProjectControl != null)
                            ProjectControl.CloseProject(true);

                        //Aktalizacja danych ustawień do zapisu w rejestrze oraz więzaniach
                        if (this.MruListMustByRefreshed != null)
                            this.MruListMustByRefreshed(this, new EventArgs());
                        #endregion

                        #region customize
                        //zamykanie okna 
                            Solmeren.WindowsForms.Splash.WaitForm.Hide();

                            // Visible is cleared before the second Close call, so this branch runs
                            // at most once for a window.
                            if (this.Visible)
                            {
                                this.Visible = false;
                                this.Close();
                            }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // Teardown errors are logged only. COMPLETE is still sent after them.
                        ConfigFile.LogException(ex);
                    }

                    // COMPLETE is also sent from FormClosed, so listeners can receive it twice for
                    // one close.
                    if (this.ProgressTextChanged != null)
                        this.ProgressTextChanged(this, new Solmeren.CommonClasses.EventArgs<string>(COMPLETE));
                }

                // Hides the wait form whether the close went ahead or was cancelled.
                WaitForm.Hide();
            }
        }

        private void ProjectFileWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // ClearProjectControls runs only after the form has actually closed. Any error is
                // logged, which also skips the COMPLETE message and the cursor reset.
                ClearProjectControls();

                if (this.ProgressTextChanged != null)
                    this.ProgressTextChanged(this, new Solmeren.CommonClasses.EventArgs<string>(COMPLETE));

                // Resets the cursor to the default after the window is cleared.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            catch (Exception exception)
            {
                ConfigFile.LogException(exception);
            }
        }

        /// <summary>
        /// Releases the window's resources in a fixed order: ProjectControl is cleared, disposed
        /// and set to null first. CurrentProject follows and is closed only when it has a ZipxFile;
        /// then it is disposed and set to null. Utils.ClearMemory runs after each step. Finally the
        /// caption and content panel are emptied and the main ribbon is enabled again.
        /// </summary>
        protected void ClearProjectControls()
        {

            //odłączanie i wymuszanie usuwania ProjectControl
            if (this.ProjectControl != null)
            {
                this.ProjectControl.ClearAllControls();
                // After SuppressFinalize, the finalizer of ProjectControl is not run, so Dispose
                // is the only cleanup it gets.
                GC.SuppressFinalize(this.ProjectControl);
                this.ProjectControl.Dispose();
                this.ProjectControl = null;
            }

            Solmeren.Common.Utils.ClearMemory();

            //odłączanie i wymuszanie szukania CurrentProject
            if (this.CurrentProject != null)
            {
                if (this.CurrentProject.ZipxFile != null)
                    this.CurrentProject.Close(true);
                this.CurrentProject.Dispose();
                this.CurrentProject = null;
            }

            Solmeren.Common.Utils.ClearMemory();
            //czyszczenie kontrolek
            this.Text = string.Empty;
            // Removes the controls left in the content panel once both objects are released.
            this.pnlContent.Controls.Clear();

            //reset ribbona
            DevExpress.XtraBars.Ribbon.RibbonControlExtensions.EnabledRibbon(this.MainForm.Ribbon);

            Solmeren.Common.Utils.ClearMemory();
        }
        
        /// <summary>
        /// Hands the copy to MainForm only when the MDI main form has that type; otherwise the
        /// click does nothing. The wait form and cursor are reset in finally even if the copy
        /// throws.
        /// </summary>
        private void btnCopyProject_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.MainForm is MainForm)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    WaitForm.Show();
                    ((MainForm)this.MainForm).btnCopyProject_ItemClick(sender, e);
                }
                finally
                {
                    WaitForm.Hide();
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// The ribbon button goes through the virtual SaveLapxFile, so derived windows can change
        /// how saving works.
        /// </summary>
        private void btnSaveLapxFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveLapxFile();
        }

        /// <summary>
        /// Zapisywanie pliku lapx.
        /// </summary>
        protected virtual void SaveLapxFile()
        {
            // The formatting page is refreshed only when it is the selected ribbon page. The wait
            // form and cursor are reset even when the save throws.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                WaitForm.Show();

                SaveLapxFile(SaveType.Save);

                if (ribbonPageIsSelected(rpFormatting))
                    RefreshRibbon_rpFormatting(Program.ApplicationType, CurrentProject.IsLocked);
            }
            finally
            {
                WaitForm.Hide();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same pattern as Copy Project: handed to MainForm only when the main form has that type.
        /// </summary>
        private void btnSaveAs_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.MainForm is MainForm)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    WaitForm.Show();
                    ((MainForm)this.MainForm).btnSaveAs_ItemClick(sender, e);
                }
                finally
                {
                    WaitForm.Hide();
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        

        /// <summary>
        /// Returns src when the dialog is cancelled, and otherwise the chosen file name after the
        /// data is written there. If the project has no open package, the target file is opened
        /// just for this step and closed afterwards. For a signed package, the package properties
        /// are saved to the new file name before the project data is written.
        /// </summary>
        private string saveAsLapx(string src)
        {
            SaveDialogResult dialogResult = showSaveDialog(SaveType.SaveAs, CurrentProject, src);

            if (dialogResult.Result == DialogResult.Cancel)
                return src;

            Solmeren.Zipx.Package.IZipxFile zipx = CurrentProject != null && CurrentProject.ZipxFile != null ? CurrentProject.ZipxFile : null;
            bool openedHere = false;
            if (zipx == null)
            {
                zipx = ZipxController.Open(dialogResult.FileName);
                openedHere = zipx != null;
            }

            if (zipx != null && zipx.IsSigned)
                zipx.SaveProperties(dialogResult.FileName);

            if (openedHere)
            {
                zipx.Close(true);
                zipx.Dispose();
            }

            WriteLapxFileData(dialogResult.FileName);

            return dialogResult.FileName;
        }

        /// <summary>
        /// Closes the project first. For a new name, the original file is copied; File.Copy throws
        /// if cloneName already exists. The copy's signatures are then removed. When the name is
        /// the same, the signatures are removed from the current package and the data is written
        /// back. Returns cloneName in both cases.
        /// </summary>
        private string cloneZipx(string cloneName)
        {
            CurrentProject.Close(true);

            if (cloneName != CurrentProject.OriginalFileName)
            {
                File.Copy(CurrentProject.OriginalFileName, cloneName);
                using (Solmeren.Zipx.Package.IZipxFile zipx = ZipxController.Open(cloneName))
                {
                    zipx.RemoveSignatures();
                    zipx.Close(true);
                }
            }
            else
            {
                CurrentProject.ZipxFile.RemoveSignatures();
                WriteLapxFileData();
            }

            return cloneName;
        }
    }
}
