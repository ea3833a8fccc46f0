/*
 * Drives the ribbon of a project window and handles its document, signing and locking commands.
 * The RefreshRibbon_* helpers set the visibility or enabled state of export, table, clipboard and
 * common groups from CurrentProject, SelectedTab, the lock flag and the application type. When the
 * window is an MDI child, they write to the host's merged ribbon categories, found by caption or
 * name, instead of to the window's own controls. A timer handler stops the timer on entry, updates
 * lock state, spell checking and the editor's scroll position, and restarts the timer in its
 * finally block. Long commands set doNotRefreshRibbon while they run, then clear it and call
 * RefreshRibbon in their finally blocks. Signing, NORDARIA export and signature removal all share
 * the static IsSiging guard.
 */
using System;
using DevExpress.XtraBars;
using Solmeren.Common.Security;
using VELVENEX.Project;
using MessageBox = DevExpress.XtraEditors.VelvenexMessageBox;
using VELVENEX.UI;
using Solmeren.CommonClasses;
using VELVENEX.Export;
using Solmeren.Project;
using System.IO;
using VELVENEX.Configuration;
using System.Windows.Forms;
using Solmeren.Core.UI.Forms;
using Solmeren.Zipx;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Security.SBXML.Verification;
using Solmeren.Security.Forms;
using Ionic.Zip;
using Solmeren.Zipx.ApplicationFilesInfo;
using Solmeren.Zipx.Integrity;
using Solmeren.Security.Certificates;
using System.IO.Compression;
using Solmeren.XmlTools;
using Solmeren.Security;
using Solmeren.Security.Certificates.SQL;
using Solmeren.Security.Algorithms;
using System.Security.Cryptography.X509Certificates;
using VELVENEX.BlogEngine;
using VELVENEX.BlogEngine.Windows;
using VELVENEX.Special;
using Solmeren.Security.Algorithms.SBXML;
using Solmeren.Security.Certificates.Windows;
using Solmeren.XmlTools.Serializer;
using DevExpress.XtraEditors;

namespace VELVENEX.UI
{
    public partial class ProjectFileWindow : VelvenexBaseRibbonForm
    {
        /// <summary>
        /// Uses the appType argument rather than Program.ApplicationType. PDF needs only a loaded
        /// project. ZIP is also disabled on the HTML and Images tabs. Every other format button is
        /// hidden for KPA rather than disabled. Example: a KPA project on the standard tab gets PDF
        /// and ZIP enabled and DOCX, RTF, EPUB and the image formats hidden.
        /// </summary>
        private void RefreshRibbon_rpExport(Solmeren.ProjectsCommon.VELVENEX.APXType appType)
        {
            btnExportPDF.Enabled = CurrentProject != null;
            btnExportZIP.Enabled = CurrentProject != null
                && (SelectedTab != ProjectControlTabs.HTML_Tab)
                && (SelectedTab != ProjectControlTabs.ImagesTab);

            btnExportDOCX.Visibility = (CurrentProject != null && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA)
                ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnExportHTML.Visibility = (CurrentProject != null && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA)
                ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnExportRTF.Visibility = (CurrentProject != null && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA)
                ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnExportWord.Visibility = (CurrentProject != null && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA)
                ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnExportWordML.Visibility = (CurrentProject != null && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA)
                ? BarItemVisibility.Always : BarItemVisibility.Never;
            // The RTF editor and XSP buttons have the KPA rule plus the same two tab exclusions as
            // ZIP, so they are hidden on the HTML and Images tabs even for other application
            // types.
            btnOpenInRTFEditor.Visibility = (CurrentProject != null && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA)
                                            && SelectedTab != ProjectControlTabs.HTML_Tab
                                            && SelectedTab != ProjectControlTabs.ImagesTab
                                                ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnExportODT.Visibility = (CurrentProject != null && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA)
                ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnExportEPUB.Visibility = (CurrentProject != null && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA)
                ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnExportXSP.Visibility = (CurrentProject != null && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA)
                                        && SelectedTab != ProjectControlTabs.HTML_Tab
                                        && SelectedTab != ProjectControlTabs.ImagesTab
                                            ? BarItemVisibility.Always : BarItemVisibility.Never;

			btnExportImage.Visibility = (CurrentProject != null && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA)
					   ? BarItemVisibility.Always : BarItemVisibility.Never;

			btnExportBMP.Visibility = (CurrentProject != null && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA)
									  ? BarItemVisibility.Always : BarItemVisibility.Never;

			btnExportJPG.Visibility = (CurrentProject != null && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA)
									  ? BarItemVisibility.Always : BarItemVisibility.Never;

			btnExportTIF.Visibility = (CurrentProject != null && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA)
									  ? BarItemVisibility.Always : BarItemVisibility.Never;

			btnExportPNG.Visibility = (CurrentProject != null && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA)
									  ? BarItemVisibility.Always : BarItemVisibility.Never;

			btnExportFlash.Visibility = (CurrentProject != null && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA)
									  ? BarItemVisibility.Always : BarItemVisibility.Never;

			btnExportXAML.Visibility = (CurrentProject != null && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA)
									  ? BarItemVisibility.Always : BarItemVisibility.Never;

			// A standalone form toggles its own group. As an MDI child, the group is reached
			// through the merged category and page looked up by the rpcLegalAct and rpExport
			// captions and the rpgRTFEdit name, so renaming any of those changes which item is
			// found.
			if (!IsMdiChild)
                rpgRTFEdit.Visible = CurrentProject != null && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA;
            else
            {
                MainForm.Ribbon.MergedCategories[rpcLegalAct.Text].Pages[rpExport.Text].Groups[rpgRTFEdit.Name].Visible =
                            (CurrentProject != null && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA);
            }    
        }

        /// <summary>
        /// Shows the Tables category and page only while the element at the caret has the parent
        /// name "tabela", the document is unlocked and the standard tab is selected; otherwise it
        /// hides them. When ProjectControl is null, nothing is changed and the previous state
        /// stays.
        /// </summary>
        private void RefreshRibbon_rpTable(bool isLocked)
        {
            if (ProjectControl != null)
            {
                if (ProjectControl.RealParentElementName == "tabela" && 
                    !isLocked &&
                        SelectedTab == ProjectControlTabs.StandardTab)
                {
                    if (this.IsMdiChild)
                    {
                        // An empty merged collection, which can happen before the host has merged
                        // this ribbon, leaves everything as it is. Each property is read before
                        // being written, so a value is assigned only when it actually changes.
                        if (MainForm.Ribbon.MergedCategories.Count > 0)
                        {
                            if (!MainForm.Ribbon.MergedCategories[rpcTables.Text].Pages[rpTable.Text].Visible)
                                MainForm.Ribbon.MergedCategories[rpcTables.Text].Pages[rpTable.Text].Visible = true;
                            if (!MainForm.Ribbon.MergedCategories[rpcTables.Text].Visible)
                                MainForm.Ribbon.MergedCategories[rpcTables.Text].Visible = true;
                        }
                    }
                    else
                    {
                        if (!rpTable.Visible)
                            rpTable.Visible = true;
                        if (!rpcTables.Visible)
                            rpcTables.Visible = true;
                    }
                }
                else
                {
                    // Mirrors the branch above: it hides the page first and then the category, in
                    // either the merged ribbon or the form's own ribbon.
                    if (IsMdiChild)
                    {
                        if (MainForm.Ribbon.MergedCategories.Count > 0)
                        {
                            if (MainForm.Ribbon.MergedCategories[rpcTables.Text].Pages[rpTable.Text].Visible)
                                MainForm.Ribbon.MergedCategories[rpcTables.Text].Pages[rpTable.Text].Visible = false;
                            if (MainForm.Ribbon.MergedCategories[rpcTables.Text].Visible)
                                MainForm.Ribbon.MergedCategories[rpcTables.Text].Visible = false;
                        }
                    }
                    else
                    {
                        if (rpTable.Visible)
                            rpTable.Visible = false;
                        if (rpcTables.Visible)
                            rpcTables.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// All clipboard and paste-as buttons share one condition. Besides a loaded, unlocked
        /// project on the standard tab, it also requires that ProjectControl is not in the middle
        /// of saving.
        /// </summary>
        private void RefreshRibbon_CopyAndPaste(bool isLocked)
        {
            bool enablePasteOptions = (ProjectControl != null &&
                          CurrentProject != null &&
                          !isLocked &&
                          SelectedTab == ProjectControlTabs.StandardTab &&
                          !ProjectControl.Saving);

            btnPaste.Enabled = enablePasteOptions;
            btnPasteAs.Enabled = enablePasteOptions;
            btnPasteAsArticle.Enabled = enablePasteOptions;
            btnPasteAsDash.Enabled = enablePasteOptions;
            btnPasteAsFootnote.Enabled = enablePasteOptions;
            btnPasteAsLetter.Enabled = enablePasteOptions;
            btnPasteAsParagraph.Enabled = enablePasteOptions;
            btnPasteAsPoint.Enabled = enablePasteOptions;
            btnPasteAsSection.Enabled = enablePasteOptions;
            btnPasteAsSubParagraph.Enabled = enablePasteOptions;
            btnCut.Enabled = enablePasteOptions;
            btnCopy.Enabled = enablePasteOptions;
        }

        private void RefreshRibbon_CommonElements(Solmeren.ProjectsCommon.VELVENEX.APXType appType, bool isLocked)
        {
            // Copy Project appears only when the host is the concrete MainForm class, not any
            // other form that fills the MainForm property.
            btnCopyProject.Visibility = (CurrentProject != null && MainForm is MainForm) ? BarItemVisibility.Always : BarItemVisibility.Never;

            mnuExport.Visibility = appType == Solmeren.ProjectsCommon.VELVENEX.APXType.KPA ? BarItemVisibility.Never : BarItemVisibility.Always;

            // Both branches apply the same rules. Most pages need a project on the standard tab
            // and no lock. Formatting does not check CurrentProject. Paste-as also requires
            // showPasteAsPanel. The preview groups follow ProjectControl's preview flags directly.
            if (IsMdiChild)
            {
                if (MainForm.Ribbon.MergedCategories.Count > 0)
                {
                    MainForm.Ribbon.MergedCategories[rpcLegalAct.Text].Pages[rpLegalActOptions.Text].Groups[rpgUtils.Name].Visible = CurrentProject != null && SelectedTab == ProjectControlTabs.StandardTab && !isLocked;
                    MainForm.Ribbon.MergedCategories[rpcLegalAct.Text].Pages[rpLegalActOptions.Text].Groups[rpgPreviewOptions.Name].Visible = ProjectControl.AllXpsPreviewEnabled;
                    MainForm.Ribbon.MergedCategories[rpcLegalAct.Text].Pages[rpLegalActOptions.Text].Groups[rpgPreviewOptionsHtml.Name].Visible = ProjectControl.AllHtmlPreviewEnabled;
                    MainForm.Ribbon.MergedCategories[rpcLegalAct.Text].Pages[rpLegalActOptions.Text].Groups[rpgPasteAs.Name].Visible = CurrentProject != null && SelectedTab == ProjectControlTabs.StandardTab && !isLocked && showPasteAsPanel;
                    MainForm.Ribbon.MergedCategories[rpcLegalAct.Text].Pages[rpLegalActElements.Text].Visible = CurrentProject != null && SelectedTab == ProjectControlTabs.StandardTab && !isLocked;
                    MainForm.Ribbon.MergedCategories[rpcLegalAct.Text].Pages[rpLegalActElementsOutOfStandard.Text].Visible = CurrentProject != null && SelectedTab == ProjectControlTabs.StandardTab && !isLocked;
                    MainForm.Ribbon.MergedCategories[rpcLegalAct.Text].Pages[rpAdmentments.Text].Visible = CurrentProject != null && SelectedTab == ProjectControlTabs.StandardTab && !isLocked;
                    MainForm.Ribbon.MergedCategories[rpcLegalAct.Text].Pages[rpFormatting.Text].Visible = SelectedTab == ProjectControlTabs.StandardTab && !isLocked;
                }
            }
            else
            {
                rpgUtils.Visible = CurrentProject != null && SelectedTab == ProjectControlTabs.StandardTab && !isLocked;
                rpgPreviewOptions.Visible = ProjectControl.AllXpsPreviewEnabled;
                rpgPreviewOptionsHtml.Visible = ProjectControl.AllHtmlPreviewEnabled;
                rpgPasteAs.Visible = CurrentProject != null && SelectedTab == ProjectControlTabs.StandardTab && !isLocked && showPasteAsPanel;
                rpLegalActElements.Visible = CurrentProject != null && SelectedTab == ProjectControlTabs.StandardTab && !isLocked;
                rpLegalActElementsOutOfStandard.Visible = CurrentProject != null && SelectedTab == ProjectControlTabs.StandardTab && !isLocked;
                rpAdmentments.Visible = CurrentProject != null && SelectedTab == ProjectControlTabs.StandardTab && !isLocked;
                rpFormatting.Visible = SelectedTab == ProjectControlTabs.StandardTab && !isLocked;
            }
        }

        public bool StopStandardTick
        {
            get;
            set;
        }

        /// <summary>
        /// Wyłącza timer, a jak nie jest włączony, to nie robi nic.
        /// </summary>
        public void DisableTimer()
        {
            if (timer.Enabled)
                timer.Enabled = false;
        }

        /// <summary>
        /// Włącza timer, a jak jest już włączony, to nie robi nic.
        /// </summary>
        public void EnableTimer()
        {
            // Passes the current interval, so only the enabled state can change.
            EnableTimer(timer.Interval);
        }

        /// <summary>
        /// Włącza timer, a jak jest już włączony, to usatwia interwał.
        /// </summary>
        private void EnableTimer(int interval)
        {
            // Each setting is compared before it is written, so calling this on a timer that is
            // already running at the same interval leaves it untouched.
            if (timer.Interval != interval)
                timer.Interval = interval;
            if (!timer.Enabled)
                timer.Enabled = true;
        }

        /// <summary>
        /// The timer is stopped first and restarted in finally. The handler therefore never
        /// re-enters while it runs, and an exception or early return still leaves the timer
        /// running. Every return also passes through finally, which sets the cursor back to the
        /// default.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            #region Obsługa stanu ribbon'a w zależności od stanu bieżącego formularza:

            try
            {
                DisableTimer();

                // Only the active MDI child updates the merged ribbon, which all children share,
                // so inactive windows do not overwrite its state.
                if (IsMdiChild && ((MainForm as Form).ActiveMdiChild != this))
                {
                    return;
                }

                if (IsClosing || Solmeren.WindowsForms.Splash.WaitForm.IsVisible())
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                    return;
                }

                // A project whose control has not been created yet has nothing to refresh on this
                // tick.
                if (CurrentProject != null && ProjectControl == null)
                    return;

                if (CurrentProject != null && ProjectControl != null && ProjectControl.Saving)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                    return;
                }

                #region Chowanie grupy "Strona główna"

                // rpMainPageVisible is cleared once the page is found and hidden, so the scan of
                // merged pages runs only until it succeeds. It runs only when the host is not the
                // concrete MainForm class.
                if (MainForm != null && !(MainForm is MainForm) && rpMainPageVisible)
                {
                    foreach (RibbonPage page in MainForm.Ribbon.MergedPages)
                        if (page.Name == "rpMainPage")
                        {
                            page.Visible = false;
                            rpMainPageVisible = false;
                            break;
                        }
                }

                // Runs on every tick that gets this far, not only when the document changes.
                if (ProjectControl != null)
                    ProjectControl.LoadLegalActStructurePanel();

                bool isLocked = CurrentProject != null &&
                                CurrentProject.IsLocked;
                // A locked document disables the ribbon on each tick. Nothing in this handler
                // enables it again.
                if (isLocked)
                    DisableRibbon();

                #endregion

                if (Program.ApplicationType != Solmeren.ProjectsCommon.VELVENEX.APXType.KPA)
                {
                    #region Sprawdzanie pisowni

                    // The button needs an unlocked project on the standard tab and an initialized
                    // spell checker; until initialization finishes it stays disabled.
                    btnSpellCkecker.Enabled = CurrentProject != null &&
                                               CurrentProject != null &&
                                                SelectedTab == ProjectControlTabs.StandardTab &&
                                                !isLocked &&
                                                ProjectFileControl.SpellCheckerController.IsInitializedSpellChecker;

                    // Comparing the caption first makes this a one-time switch: once the caption
                    // is set, later ticks skip the block and the dictionary button stays visible.
                    if (ProjectFileControl.SpellCheckerController.IsInitializedSpellChecker)
                        if (btnSpellCkecker.Caption != "Sprawdzanie pisowni")
                        {
                            btnSpellCkecker.Caption = "Sprawdzanie pisowni";
                            btnSpellCheckDictionary.Visibility = BarItemVisibility.Always;
                        }

                    #endregion
                }
                else
                {
                    // For KPA the caption is set anyway, but the button stays disabled and the
                    // dictionary button hidden.
                    btnSpellCkecker.Enabled = false;
                    btnSpellCkecker.Caption = "Sprawdzanie pisowni";
                    btnSpellCheckDictionary.Visibility = BarItemVisibility.Never;
                }

                #region Koniec wczytania dokumentu:

                // InitEditor runs on each tick while the standard tab has an editor. Scrolling
                // happens once per loaded document, guarded by IsScrolledAfterDocumentCompleted.
                if (ProjectControl != null && ProjectControl.Editor != null && SelectedTab == ProjectControlTabs.StandardTab)
                {
                    ProjectControl.InitEditor();

                    if (!ProjectControl.IsScrolledAfterDocumentCompleted)
                    {
                        if (ProjectControl.CurrentElement != null)
                        {
                            string tempId = ProjectControl.CurrentElement.Id;

                            // The element is looked up again by Id in the editor's current
                            // document, and the result replaces CurrentElement. If no element with
                            // that Id exists yet, nothing is marked and the next tick tries again.
                            HtmlElement tempElement = ProjectControl.Editor.Document.GetElementById(tempId);
                            if (tempElement != null)
                            {
                                ProjectControl.CurrentElement = tempElement;
                                ProjectControl.CurrentElement.ScrollIntoView(true);
                                ProjectControl.IsScrolledAfterDocumentCompleted = true;
                                // After the first successful scroll, the interval becomes
                                // StandardTick. EnableTimer in finally reuses timer.Interval, so
                                // the timer keeps running at StandardTick from then on.
                                timer.Interval = StandardTick;
                            }
                        }
                    }
                }

                #endregion
            }
            catch(Exception ex)
            {
                // Errors are only logged, not shown to the user. Because of finally, the timer
                // still restarts and the handler runs again on the next tick.
                ConfigFile.LogException("Błąd w trybie obsługi zeraga formularza ProjectFileWindow", ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                EnableTimer();
            }
            #endregion
        }

        protected virtual void DisableRibbon()
        {
            // Virtual so derived windows can disable the ribbon differently. The base call passes
            // false.
            MainForm.Ribbon.DisableRibbon(false);
        }

        /// <summary>
        /// Both metric buttons call CreateAndShowMetric and differ only in which of the last two
        /// flags is true. They work only on the standard tab.
        /// </summary>
        private void btnLegalActMetric_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ProjectControl != null && SelectedTab == ProjectControlTabs.StandardTab)
                ProjectControl.CreateAndShowMetric(false, false, true);
        }

        private void btnShowDocumentSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ProjectControl != null && SelectedTab == ProjectControlTabs.StandardTab)
                ProjectControl.CreateAndShowMetric(false, true, false);
        }

        private void btnElement_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The element type to insert is taken from the clicked item's Description. An item
                // without a description does nothing apart from hiding the wait form.
                if (ProjectControl != null && e.Item != null && !string.IsNullOrEmpty(e.Item.Description) && ProjectControl != null)
                {
                    try
                    {
                        doNotRefreshRibbon = true;
                        ProjectControl.AppendElement(e.Item.Description);
                    }
                    finally
                    {
                        // The flag is cleared before the explicit refresh, so that call sees it as
                        // false even when AppendElement throws.
                        doNotRefreshRibbon = false;
                        RefreshRibbon();
                    }
                }
            }
            finally
            {
				Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }

        private void btnChangeNumber_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ProjectControl != null)
                ProjectControl.ChangeElementNumber();
        }

        private void btnRenumberAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ProjectControl != null)
                ProjectControl.RenumberAll();
        }

        private void btnShowXML_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ProjectControl != null)
                ProjectControl.ToXml();
        }

        /// <summary>
        /// The modified flag is saved before the PDF is produced and put back afterwards, even on
        /// failure. Showing a preview therefore leaves the document's modified state as it was.
        /// </summary>
        private void btnShowPDF_ItemClick(object sender, ItemClickEventArgs e)
        {
            bool isModified = false;
            try
            {
            	Solmeren.WindowsForms.Splash.WaitForm.Show();

                if (ProjectControl != null)
                    isModified = ProjectControl.IsModified;
                ProjectControl.ShowPDF();
            }
            finally
            {
                if (ProjectControl != null)
                    ProjectControl.IsModified = isModified;

            	Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }

        private void btnPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ProjectControl != null)
            {
                // When the XML file is missing from disk and the document is unlocked, the project
                // is reloaded first, so the print has a file to work from.
                if (!File.Exists(ProjectControl.ProjectFile.XmlFilePath) && !CurrentProject.IsLocked)
                    ProjectControl.reload(true);

                ProjectControl.Print();
            }
        }

        /// <summary>
        /// Returns true only when InsertNetDigitalSignature reports success. An unsaved temporary
        /// file gets a warning and returns false. The finally block runs on every path after the
        /// guard, including the early return, and it always ends the signing display, restores
        /// ribbon refresh and clears IsSiging.
        /// </summary>
        private static bool Sign(ProjectFileWindow frm)
        {
            bool result = false;
            // IsSiging is read from a static method, so it is shared by every window in the
            // process. Signing, NORDARIA export and signature removal all test it, so none of them
            // can start while another is running.
            if (IsSiging)
                return result;
            try
            {
                // Memory is cleared before signing starts and again in finally.
                // Application.DoEvents lets the UI process pending messages before the long
                // operation.
                Solmeren.Common.Utils.ClearMemory();
                IsSiging = true;

                Application.DoEvents();

                if (frm.CurrentProject.IsTemporaryFile)
                {
                    MessageBox.ShowWarning("Nie można podpisać pliku ponieważ nie został on jeszcze zapisany.\r\nZapisz dokument i spróbuj ponownie.");
                    return result;
                }

                // When XElementEx.Load returns null for the project's XML path and the document is
                // unlocked, the project is saved before signing goes on.
                XElement xActRoot = XElementEx.Load(frm.CurrentProject.XmlFilePath);

                if (xActRoot == null)
                {
                    if (!frm.CurrentProject.IsLocked)
                    {
                        frm.ProjectControl.Save(false, false, false, false);
                    }

					Solmeren.WindowsForms.Splash.WaitForm.Hide();
                }

                SigningWaitControl.Start(frm, frm.ProjectControl);
				SigningWaitControl.WriteText(frm, "Wybór metody podpisywania");

                // Ribbon refresh stays suppressed from here until the finally block, where the
                // flag is cleared before RefreshRibbon is called.
                frm.doNotRefreshRibbon = true;

				SigningWaitControl.WriteText(frm, "Podpisywanie aktu prawnego...");
                bool isSisgned = frm.ProjectControl.InsertNetDigitalSignature();
                result = isSisgned;

                if (isSisgned)
                {
					SigningWaitControl.WriteText(frm, "Zapisywanie podpisanego aktu prawnego...");
                    // After a successful signature the container data is written and the XML
                    // reloaded, so the editor works on the signed content.
                    frm.WriteLapxFileData();
                    frm.ProjectControl.ReloadXml();
					
                    #region Update visibility
                    
                    // Update Date and Number is shown only when the container reports a partial
                    // signature, and hidden otherwise.
                    frm.btnUpdateDateAndNumber.Visibility = frm.CurrentProject.ZipxFile.IsSignedPartial
                                                               ? BarItemVisibility.Always
                                                               : BarItemVisibility.Never;
                    #endregion
                 
                }
                return result;
            }
            finally
            {
                SigningWaitControl.WriteText(frm, COMPLETE);
                SigningWaitControl.End(frm);
                frm.doNotRefreshRibbon = false;
                frm.RefreshRibbon();
                Solmeren.Common.Utils.ClearMemory();

                frm.ShowProgress(COMPLETE);
                IsSiging = false;
            }
        }

        /// <summary>
        /// Exports only after Sign returns true. If the user cancels the save dialog, the original
        /// stays signed and no ZIP is produced.
        /// </summary>
        private static void SignAsNORDARIA(ProjectFileWindow frm)
        {
            if (Sign(frm))
            {
                using (SaveFileDialog fileDialog = new SaveFileDialog())
                {
                    FileDialogHelper.SetInitialDirectory(fileDialog, "Eksport", ExportType.NordariaZip.GetDescription());

                    fileDialog.DefaultExt = "*.zip";
                    fileDialog.Filter = "Plik projektu MSWiA NORDARIA (*.zip)|*.zip";
                    // The suggested name is the original file name with its extension replaced by
                    // .zip, for example Act.zipx becomes Act.zip.
                    fileDialog.FileName = Path.GetFileNameWithoutExtension(frm.CurrentProject.OriginalFileName) + ".zip";
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The NORDARIA package is built from a copy, with overwrite allowed. The
                        // signed original is never changed by the removals below.
                        File.Copy(frm.CurrentProject.OriginalFileName, fileDialog.FileName, true);
                        if (File.Exists(fileDialog.FileName))
                        {
                            // Three directories and three named container files are removed from
                            // the copy. The success message appears only when the copied file
                            // exists.
                            ArchiveHelper.RemoveDirectory(fileDialog.FileName, "Content");

                            ArchiveHelper.RemoveDirectory(fileDialog.FileName, "Properties");

                            ArchiveHelper.RemoveDirectory(fileDialog.FileName, "TrackingChanges");

                            ArchiveHelper.RemoveFile(fileDialog.FileName, ZipxFiles.VELVENEX_EDIT.FileName);

                            ArchiveHelper.RemoveFile(fileDialog.FileName, ZipxFiles.PRINTABLE.FileName);

                            ArchiveHelper.RemoveFile(fileDialog.FileName, ZipxFiles.METADATA.FileName);

                            MessageBox.ShowInformation("Zakończono pomyślenie proces eksportowania i podpisywania aktu prawngo.\r\nPlik z rozszerzeniem ZIP został zapisany we wskazanej lokalizacji.");
                        }
                    }
                }
            }
        }

        private void btnUpdateDateAndNumber_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ProjectControl != null)
                ProjectControl.ChangeDateAndNumber();
        }

        private void btnSigning_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The result of Sign is ignored here. The wait form is hidden even when signing
                // throws.
                Sign(this);
            }
            finally
            {
				Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }

        private void btnNordariaSaveAndSign_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                SignAsNORDARIA(this);
            }
            finally
            {
				Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }

        private void btnSignInfo_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The ribbon is refreshed afterwards in finally, whether or not a ProjectControl
                // exists.
                if (ProjectControl != null)
                    ProjectControl.ShowSignatureList();
            }
            finally
            {
                RefreshRibbon();
				Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }

      	/// <summary>
      	/// Verification runs only with a ProjectControl and passes false to Verify. A null result
      	/// shows nothing. An exception is logged and its message shown as a warning rather than
      	/// passed on. The wait form is hidden before the results dialog opens, and finally resets
      	/// progress, refresh and the wait form on every path.
      	/// </summary>
      	private void btnVerify_ItemClick(object sender, ItemClickEventArgs e)
        {
			Solmeren.WindowsForms.Splash.WaitForm.Show();
            try
            {
                ShowProgress("Weryfikowanie podpisów...");

                doNotRefreshRibbon = true;
                if (ProjectControl != null)
                {
                    try
                    {
                        ShowProgress("Weryfikowanie podpisów...");
                        SignaturesVerifyInfo resultInfo = SecurityFormController.Verify(CurrentProject.ZipxFile, false);
                        if (resultInfo != null)
                        {
                            ShowProgress("Weryfikacja przebiegła pomyślnie...");
                            Solmeren.WindowsForms.Splash.WaitForm.Hide();

                            SecurityFormController.ShowResult(resultInfo);
                        }
                    }
                    catch (Exception ex)
                    {
                        ConfigFile.LogException(ex);
                        MessageBox.ShowWarning(ex.Message);
                    }
                }
            }
            finally
            {
                ShowProgress(COMPLETE);
                doNotRefreshRibbon = false;
                RefreshRibbon();
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }

	    /// <summary>
	    /// Works only on an unlocked, already saved document and asks for confirmation, because, as
	    /// the prompt says, unlocking is possible only by making a copy. After BlockDocument the
	    /// container is written so the lock is stored. The early return for a temporary file still
	    /// runs finally.
	    /// </summary>
	    private void btnBlockDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (ProjectControl != null && !CurrentProject.IsLocked)
                {
                    if (CurrentProject.IsTemporaryFile)
                    {
                        MessageBox.ShowWarning("Nie można blokować pliku, który nie został jeszcze zapisany.\r\nProszę zapisać plik przed jego zablokowaniem.");
                        return;
                    }

                    if (MessageBox.ShowQuestion("Czy na pewno zablokować ten dokument?\r\nUwaga! Dokument można odblokowac jedynie tworząc kopię dokumentu.") == DialogResult.Yes)
                    {
                        doNotRefreshRibbon = true;
                        ProjectControl.BlockDocument();
                        WriteLapxFileData();
                    }
                }
            }
            finally
            {
                doNotRefreshRibbon = false;
                RefreshRibbon();
                ShowProgress(COMPLETE);
				Solmeren.WindowsForms.Splash.WaitForm.Hide();
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// First the current file is saved. Then the path-taking WriteLapxFileData writes to a
        /// sibling path, and only after that are BlockDocument and the parameterless write applied.
        /// Example: C:\docs\Act.zipx gives C:\docs\Act.Zablokowany.zipx. The caption is refreshed
        /// after blocking.
        /// </summary>
        private void btnSaveAsBlocked_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (ProjectControl != null && !CurrentProject.IsLocked)
                {
                    if (CurrentProject.IsTemporaryFile)
                    {
                        MessageBox.ShowWarning("Nie można blokować pliku, który nie został jeszcze zapisany.\r\nProszę zapisać plik przed jego zablokowaniem.");
                        return;
                    }

					Solmeren.WindowsForms.Splash.WaitForm.Show();

                    doNotRefreshRibbon = true;
                    ShowProgress("Zapisanie zmian w bieżącym pliku...");

                    SaveLapxFile(SaveType.Save);
                    ShowProgress("Tworzenie zablokowanej kopii...");
                    string newBlockedFileName = Path.Combine(Path.GetDirectoryName(CurrentProject.OriginalFileName),
                                      Path.GetFileNameWithoutExtension(CurrentProject.OriginalFileName) + ".Zablokowany.zipx");

                    WriteLapxFileData(newBlockedFileName);

                    ProjectControl.BlockDocument();
                    WriteLapxFileData();
                    SetWindowCaption();

                    if (bk != null)
                        bk(this, new EventArgs());
                }
            }
            finally
            {
                ShowProgress(COMPLETE);
				Solmeren.WindowsForms.Splash.WaitForm.Hide();
                doNotRefreshRibbon = false;
                RefreshRibbon();
                Cursor.Current = Cursors.Default;
            }
        }

	    public event EventHandler SignaturesRemoved;

        /// <summary>
        /// Uses the same static IsSiging guard as signing, so it cannot start while a signing or
        /// NORDARIA export is running, and the flag is cleared in finally. The user must confirm
        /// before anything is removed.
        /// </summary>
        private void btnRemoveSignatures_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (IsSiging)
                return;

            IsSiging = true;
            try
            {
                if (MessageBox.ShowWarningQuestion("Czy na pewno usunąć wszystkie podpisy z dokumentu?") == DialogResult.Yes)
                {
                    doNotRefreshRibbon = true;
                    // A null result means nothing was saved and the window stays as it is.
                    // Otherwise, when hosted by MainForm, this window is aborted and the saved file
                    // is loaded again through the main form.
                    var saveToFile = RemoveSignatures();
                    if (saveToFile != null)
                    {
                        var mainForm = MainForm as MainForm;
                        if (mainForm != null)
                        {
                            AbortNow();
                            mainForm.LoadLapxFile(saveToFile);
                        }
                    }
                }
            }
            finally
            {
                IsSiging = false;
				Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }

    }
}
