/*
 * Handles the ribbon buttons of the project window and passes each click on to ProjectControl,
 * CurrentProject or a dialog. Handlers pick their action from the clicked item's Tag, Description
 * or Hint, or from a toggle button's Down state. Longer operations run between WaitForm.Show and
 * WaitForm.Hide, or between DisableTimer and EnableTimer, with the closing call in a finally
 * block. Many handlers report failures through VelvenexMessageBox.ShowException. The preview
 * handlers branch on SelectedTab and act on the viewer for the Editor, TjHistoryEditor or
 * ThHistoryEditor tab.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Solmeren.Common;
using VELVENEX.Project.Zipx;
using Solmeren.WindowsForms;
using DevExpress.XtraEditors;
using VELVENEX.Project;
using VELVENEX.Export;
using Solmeren.WindowsForms.Splash;

namespace VELVENEX.UI
{
    public partial class ProjectFileWindow : VelvenexBaseRibbonForm
    {
        #region Plik 

        #region Akty uchwalone
        /// <summary>
        /// Passes null and true to FromLapx; btnAppendLapx differs only in passing false.
        /// Exceptions are not caught here and reach the caller, but the finally still hides the
        /// splash WaitForm.
        /// </summary>
        private void btnAppendLapxAsAttachment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (ProjectControl != null)
                {
                    ProjectControl.FromLapx(null, true);
                }
            }
            finally
            { 
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }

        /// <summary>
        /// Same as the attachment variant above, with false as the second argument to FromLapx.
        /// </summary>
        private void btnAppendLapx_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (ProjectControl != null)
                {
                    ProjectControl.FromLapx(null, false);
                }
            }
            finally
            {
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }

        /// <summary>
        /// Calls the editor's UnLink directly, with no wait form and no exception handling.
        /// </summary>
        private void btnUnlink_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ProjectControl != null)
            {
                ProjectControl.Editor.UnLink();
            }
        }
        #endregion

        /// <summary>
        /// The text to insert comes from the clicked item, so one handler serves any symbol item
        /// whose Hint holds a hexadecimal code point.
        /// </summary>
        private void btnInsertSymbol_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ProjectControl != null)
            {
                // The item's Hint holds a hexadecimal code point, wrapped as a numeric character
                // reference. For example, Hint "A7" gives "&#xA7;".
                string text = "&#x" + e.Item.Hint + ";";
                ProjectControl.InsertText(text);  
            }
        }

        /// <summary>
        /// CanInsertText is checked before the dialog opens, so the dialog is not shown when
        /// nothing could be inserted.
        /// </summary>
        private void btnInsertSymbol_More_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ProjectControl != null && ProjectControl.CanInsertText)
            {
                string text = InsertSymbolDialog.ShowDialog();
                // A null or empty result from the dialog inserts nothing.
                if (!string.IsNullOrEmpty(text))
                {
                    ProjectControl.InsertText(text);
                }
            }
        }

        /// <summary>
        /// Forwards to FromExcel only when a ProjectControl exists.
        /// </summary>
        private void btnImportExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
            {
            if (ProjectControl != null)
            {
                ProjectControl.FromExcel();
            }
        }

        /// <summary>
        /// Forwards to ImportImages only when a ProjectControl exists.
        /// </summary>
        private void btnImportImages_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
            {
            if (ProjectControl != null)
            {
                ProjectControl.ImportImages();
            }
        }

        #endregion

        #region Eksport       

        /// <summary>
        /// Maps the clicked item's Tag text to an ExportType and calls ExportProject. The
        /// IsModified flag is read before the export and may be written back afterwards, so an
        /// export need not leave the project marked as changed. Any exception from the mapping or
        /// the export is shown in a message box instead of reaching the ribbon.
        /// </summary>
        private void btnExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Declared outside the try so the finally can read it. If ProjectControl is null the
            // method returns at once, and the finally checks for null again before writing the
            // flag.
            bool modified = false;
            try
            {
                if (ProjectControl == null)
                    return;
                // The flag is captured before any export call, because the finally writes this
                // saved value back.
                modified = ProjectControl.IsModified;             
                // A null Tag makes ToString throw, and the catch below reports that exception.
                string text = e.Item.Tag.ToString();
                // PDF is the default, so a Tag that matches none of the cases below is exported as
                // PDF.
                ExportType type = ExportType.PDF;
                switch (text)
                {
                    case "PDF":
                        type = ExportType.PDF;
                        break;
                    case "DOCX":
                        type = ExportType.DOCX;
                        break;
                    case "HTML":
                        type = ExportType.HTML;
                        break;
                    case "RTF":
                        type = ExportType.RTF;
                        break;
                    case "NORDARIA":
                        type = ExportType.NORDARIA;
                        break;
                    case "WordML":
                        type = ExportType.WordML;
                        break;
                    case "DOC":
                        type = ExportType.DOC;
                        break;
                    case "ODT":
                        type = ExportType.ODT;
                        break;
                    case "EPUB":
                        type = ExportType.EPUB;
                        break;
                    case "XSP":
                        type = ExportType.XSP;
                        break;
                    case "JPG":
                        type = ExportType.JPG;
                        break;
                    case "BMP":
                        type = ExportType.BMP;
                        break;
                    case "PNG":
                        type = ExportType.PNG;
                        break;
                    // The tag text is "TIF", but it maps to the enum member TIFF.
                    case "TIF":
                        type = ExportType.TIFF;
                        break;
                    case "XAML":
                        type = ExportType.XAML;
                        break;
                    case "SWF":
                        type = ExportType.SWF;
                        break;
                }
                                             
                // ExportProject shows and hides the wait form itself, so this handler does not.
                ExportProject(type);                
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas eksportu pliku.\r\n" + ex.Message);
            }
            finally
            {
                // The saved flag is restored only when ProjectControl's tab is not the Editor.
                // After an export from the Editor tab, IsModified stays as the export left it.
                if (ProjectControl != null && ProjectControl.SelectedTab != ProjectControlTabs.Editor)
                    ProjectControl.IsModified = modified;
            }
        }

        /// <summary>
        /// Shows the wait form, calls the ProjectControl method for the chosen format with
        /// CurrentProject.OriginalFileName, and hides the wait form in the finally. It has no
        /// catch, so failures reach btnExport_ItemClick's handler. It uses ProjectControl without a
        /// null check and relies on the caller having checked it.
        /// </summary>
        private void ExportProject(ExportType exportType)
        {
            try
            {
                WaitForm.Show();
                switch (exportType)
                {
                    // PDF is the only format whose call depends on the tab. The history tabs pass
                    // the options, false and their own XML path. Any other tab uses the overload
                    // that takes only the file name.
                    case ExportType.PDF:                        
                        // The tab is read from the form's SelectedTab, while btnExport_ItemClick's
                        // finally reads ProjectControl.SelectedTab.
                        if (SelectedTab == ProjectControlTabs.TjHistoryEditor)
                        {
                            ProjectControl.ToPDF(CurrentProject.OriginalFileName, ProjectControl.Options, false, ProjectControl.TjXmlFilePath);
                        }
                        else if (SelectedTab == ProjectControlTabs.ThHistoryEditor)
                        {
                            ProjectControl.ToPDF(CurrentProject.OriginalFileName, ProjectControl.Options, false, ProjectControl.ThXmlFilePath);
                        }
                        else
                        {
                            ProjectControl.ToPDF(CurrentProject.OriginalFileName);
                        }
                        break;
                    // From here on, each format calls one ProjectControl method with the original
                    // file name only, whatever the selected tab.
                    case ExportType.DOCX:
                        ProjectControl.ToDocx(CurrentProject.OriginalFileName);
                        break;
                    case ExportType.HTML:
                        ProjectControl.ToHtml(CurrentProject.OriginalFileName);
                        break;
                    case ExportType.NORDARIA:
                        ProjectControl.ToNORDARIA(CurrentProject.OriginalFileName);
                        break;
                    case ExportType.RTF:
                        ProjectControl.ToRTF(CurrentProject.OriginalFileName);
                        break;
                    case ExportType.WordML:
                        ProjectControl.ToWordML(CurrentProject.OriginalFileName);
                        break;
                    case ExportType.DOC:
                        ProjectControl.ToDoc(CurrentProject.OriginalFileName);
                        break;
                    case ExportType.ODT:
                        ProjectControl.ToOdt(CurrentProject.OriginalFileName);
                        break;
                    case ExportType.EPUB:
                        ProjectControl.ToEpub(CurrentProject.OriginalFileName);
                        break;
                    case ExportType.XSP:
                        ProjectControl.ToXSP(CurrentProject.OriginalFileName);
                        break;
                    case ExportType.JPG:
                        ProjectControl.ToJPG(CurrentProject.OriginalFileName);
                        break;
                    case ExportType.BMP:
                        ProjectControl.ToBMP(CurrentProject.OriginalFileName);
                        break;
                    case ExportType.TIFF:
                        ProjectControl.ToTIFF(CurrentProject.OriginalFileName);
                        break;
                    case ExportType.PNG:
                        ProjectControl.ToPNG(CurrentProject.OriginalFileName);
                        break;
                    case ExportType.XAML:
                        ProjectControl.ToXAML(CurrentProject.OriginalFileName);
                        break;
                    case ExportType.SWF:
                        ProjectControl.ToSwf(CurrentProject.OriginalFileName);
                        break;
                }
            }
            finally
            {
                WaitForm.Hide();
            }
        }

        /// <summary>
        /// Exports the project XML to an RTF file in the project directory and opens that file in
        /// an RtfForm. A wait cursor is shown and the timer is paused while this runs. Failures are
        /// shown in a message box, and the finally restores the timer and the cursor.
        /// </summary>
        private void btnOpenInRTFEditor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DisableTimer();
                if (ProjectControl != null && ProjectControl.ProjectFile != null)
                {
                    // The output path is always "akt.doc" in the project directory, so each run
                    // writes to the same file, even though the export format is Rtf.
                    string rtfPath = Path.Combine(ProjectControl.ProjectFile.ProjectDir, "akt.doc");
                    // If the XML file is missing and the project is not locked, reload(true) runs
                    // first. A locked project goes straight to the export.
                    if (!File.Exists(ProjectControl.ProjectFile.XmlFilePath) && !CurrentProject.IsLocked)
                    {
                        ProjectControl.reload(true);
                    }
                    // The boolean argument is false only when the application type is
                    // APX_subsydia_unijne_Annex. The view type is always None here.
                    Controller.Export(ExportSaveFormat.Rtf, ProjectControl.ProjectFile.XmlFilePath,
                        ProjectControl.Options, rtfPath, Program.ApplicationType != Solmeren.ProjectsCommon.VELVENEX.APXType.APX_subsydia_unijne_Annex
                        , Solmeren.ProjectsCommon.Sute.SuteViewType.None);
                    // The form is opened as an MDI child of MainForm. If MainForm is not a Form,
                    // the as-cast gives null and MdiParent is set to null.
                    Form child = new RtfForm(rtfPath) { MdiParent = MainForm as Form };
                    child.Show();
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd otwierania aktu prawnego w edytorze RTF.\r\n\r\nOpis błędu:\r\n" + ex.Message);
            }
            finally
            {
                // Paired with the DisableTimer call above, so the timer resumes even when the
                // export or the form fails.
                EnableTimer();
                Cursor.Current = Cursors.Default;
            }
        }

        #region Plik->Poprawki
        /// <summary>
        /// Adds to the folder, then calls RefreshRibbon so the ribbon reflects the change.
        /// Exceptions are not caught here, but the finally still hides the splash WaitForm.
        /// </summary>
        private void btnAmendment_AddToFolder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (ProjectControl != null)
                {
                    ProjectControl.AddToFolder();
                    RefreshRibbon();
                }
            }
            finally
            {
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }

        /// <summary>
        /// Shows the folder dialog with the result of GetFolder. Exceptions propagate, and the
        /// splash WaitForm is hidden in every case.
        /// </summary>
        private void btnAmendment_Folder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (ProjectControl != null)
                {
                    FolderItemsDialog.ShowFolderDialog(ProjectControl.GetFolder());
                }
            }
            finally
            {                
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }

        /// <summary>
        /// The counterpart of AddToFolder: it removes from the folder and refreshes the ribbon in
        /// the same order.
        /// </summary>
        private void btnAmendment_RemoveFromFolder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (ProjectControl != null)
                {
                    ProjectControl.RemoveFromFolder();
                    RefreshRibbon();
                }
            }
            finally
            {
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }

        /// <summary>
        /// The item's Description picks the tag type: "zastap" gives Replace, "dodaj" gives Append
        /// and "uchyl" gives Remove. Any other non-empty Description does nothing, and a null or
        /// empty one skips the switch.
        /// </summary>
        private void btnAmendmentElement_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (ProjectControl != null && e.Item != null && !string.IsNullOrEmpty(e.Item.Description))
                {
                    switch (e.Item.Description)
                    {
                        case "zastap":
                            ProjectControl.InsertAmendmentsTag(AmendmentsType.Replace);
                            break;
                        case "dodaj":
                            ProjectControl.InsertAmendmentsTag(AmendmentsType.Append);
                            break;
                        case "uchyl":
                            ProjectControl.InsertAmendmentsTag(AmendmentsType.Remove);
                            break;
                    }
                }
            }
            finally
            {                
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }
        #endregion

        #region Tekst ujednolicony

        /// <summary>
        /// Builds a unified text file from one folder item and the current project, and saves it as
        /// a new zipx. The steps are: count the folder items, save the project unless it is locked,
        /// choose the item, ask for a target path, close the project file, and call
        /// ZipxUtils.CreateUnifiedFile. A result file that exists is passed to bl. Failures are
        /// shown in a message box, and the finally always hides the wait form and resets the
        /// cursor.
        /// </summary>
        private void btnCreateUnifiedFile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                WaitForm.Show();

                if (ProjectControl != null)
                {
                    int count = ProjectControl.GetFolderItemsCount();
                    // With no folder items the method returns silently. The finally still hides
                    // the wait form that was just shown.
                    if (count == 0)
                    {
                        return;
                    }
                    // A locked project is not saved before the unified file is built.
                    if (!CurrentProject.IsLocked)
                    {
                        ProjectControl.Save(false, false, false, false);
                    }
                                    
                    FolderItem item = null;
                    // With exactly one folder item, that item is used without asking the user.
                    if (count == 1)
                    {
                        item = ProjectControl.GetFolderItemFirst();
                    }
                    else
                    {
                        // With two or more items the user picks one. A null result skips
                        // everything below, and the method ends without a message.
                        item = FolderItemsDialog.GetFolderItem(ProjectControl.GetFolder());
                    }
                    
                    if (item != null)
                    {
                        // The item's FileName is combined with the project directory to locate the
                        // amendment file.
                        string amendmentFilePath = Path.Combine(ProjectControl.ProjectFile.ProjectDir, item.FileName);
                        string ujzipxFilePath = string.Empty;
                        using (SaveFileDialog dlg = new SaveFileDialog())
                        {
                            FileDialogHelper.SetInitialDirectory(dlg, "Dokumenty",
                                CurrentProject.TempLegalActType.GetPluralName());
                            dlg.Title = "Zapisz jako tekst ujednolicony";
                            dlg.DefaultExt = "*.zipx";
                            dlg.Filter = "Plik VELVENEX Legislator (*.zipx)|*.zipx";
                            // A temporary project gets no suggested file name, so the dialog opens
                            // with an empty name.
                            if (!CurrentProject.IsTemporaryFile)
                            {
                                // Any exception while building the suggested name is swallowed,
                                // and the dialog opens without one. For example, a null
                                // OriginalFileName makes GetFileName return null, and the Replace
                                // call then throws.
                                try
                                {
                                    // For example, "act.zipx" becomes "act.TJ.zipx". Replace is
                                    // case-sensitive and replaces every occurrence, so "ACT.ZIPX"
                                    // is left as it is.
                                    dlg.FileName = Path.GetFileName(CurrentProject.OriginalFileName).Replace(".zipx", ".TJ.zipx");
                                }
                                catch
                                {
                                }
                            }
                            // The wait form is hidden while the save dialog is open. It is shown
                            // again only after OK and only if it had been visible, so Cancel
                            // leaves it hidden.
                            bool isWaitFormVisible = WaitForm.IsVisible();
                            WaitForm.Hide();
                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                if (isWaitFormVisible)
                                {
                                    WaitForm.Show();
                                }
                                // The project file is closed before CreateUnifiedFile reads the
                                // amendment file and the original file.
                                ProjectControl.ProjectFile.Close(true);
                                ujzipxFilePath = VELVENEX.Data.Zipx.ZipxUtils.CreateUnifiedFile(dlg.FileName, amendmentFilePath, ProjectControl.Options,
                                    CurrentProject.OriginalFileName);
                                // bl is called only when the returned path is non-empty and the
                                // file exists.
                                if (!string.IsNullOrEmpty(ujzipxFilePath) && File.Exists(ujzipxFilePath))
                                {
                                    // If bl is not null, it is called with this form and a
                                    // ProjectEventArgs that carries the new file's path.
                                    if (bl != null)
                                        bl(this, new ProjectEventArgs(null, ujzipxFilePath, false));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd tworzenia tekstu ujednoliconego aktu prawnego.\r\n\r\nOpis błędu:\r\n" + ex.Message);
            }
            finally
            {
                WaitForm.Hide();
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// For the APX_subsydia_unijne_Annex application type the click does nothing and shows no
        /// message.
        /// </summary>
        private void btnTableEditor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (Program.ApplicationType != Solmeren.ProjectsCommon.VELVENEX.APXType.APX_subsydia_unijne_Annex
                && ProjectControl != null)
                ProjectControl.ShowTableEditor();
        }

        /// <summary>
        /// The item's Description picks a table operation. Unknown, null or empty descriptions do
        /// nothing. A failure is reported with the item's Caption, so the user sees which operation
        /// failed.
        /// </summary>
        private void btnTable_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (ProjectControl != null && e.Item != null && !string.IsNullOrEmpty(e.Item.Description))
                {
                    switch (e.Item.Description)
                    {
                        case "insert-left":
                            ProjectControl.InsertTableColBefore();
                            break;
                        case "insert-right":
                            ProjectControl.InsertTableColAfter();
                            break;
                        case "insert-top":
                            ProjectControl.InsertTableRowBefore();
                            break;
                        case "insert-bottom":
                            ProjectControl.InsertTableRowAfter();
                            break;
                        case "delete-row":
                            ProjectControl.DeleteTableRow();
                            break;
                        case "delete-col":
                            ProjectControl.DeleteTableCol();
                            break;
                        case "merge-right":
                            ProjectControl.MergeCells(MergeDirection.Right);
                            break;
                        case "merge-bottom":
                            ProjectControl.MergeCells(MergeDirection.Bottom);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {                
                VelvenexMessageBox.ShowException(ex, "Błąd wykonania operacji: " + e.Item.Caption + ".\r\n" + ex.Message);
            }
        }
        #region Widok

        #region Dopasuj
        /// <summary>
        /// In the Editor tab, HtmlViewersEnabled decides the path: the page viewer fits if it
        /// exists, or the HTML viewer is set to zoom 100. In the history tabs, the choice depends
        /// only on whether ViewerTj or ViewerTh is null. Other tabs do nothing. ProjectControl is
        /// not checked for null here.
        /// </summary>
        private void btnPreview_FitToHeight_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            switch (SelectedTab)
            {
                case ProjectControlTabs.Editor:
                    if (!ProjectControl.HtmlViewersEnabled)
                    {
                        if (ProjectControl.Viewer != null)
                            ProjectControl.Viewer.FitToHeight();
                    }
                    else
                        ProjectControl.HtmlViewer.SetZoom(100);
                    break;
                case ProjectControlTabs.TjHistoryEditor:
                    if(ProjectControl.ViewerTj != null)
                        ProjectControl.ViewerTj.FitToHeight();
                    else
                        ProjectControl.HtmlViewerTj.SetZoom(100);
                    break;
                case ProjectControlTabs.ThHistoryEditor:
                    if (ProjectControl.ViewerTh != null)
                        ProjectControl.ViewerTh.FitToHeight();
                    else
                        ProjectControl.HtmlViewerTh.SetZoom(100);
                    break;
            }
        }

        /// <summary>
        /// Follows the same branching as FitToHeight. The HTML fallback is also zoom 100, so in
        /// HTML mode fit-to-height and fit-to-one-page look the same.
        /// </summary>
        private void btnPreview_FitToOnePage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            switch (SelectedTab)
            {
                case ProjectControlTabs.Editor:
                    if (!ProjectControl.HtmlViewersEnabled)
                    {
                        if (ProjectControl.Viewer != null)
                            ProjectControl.Viewer.FitToOnePage();
                    }
                    else
                        ProjectControl.HtmlViewer.SetZoom(100);
                    break;
                case ProjectControlTabs.TjHistoryEditor:
                    if (ProjectControl.ViewerTj != null)
                        ProjectControl.ViewerTj.FitToOnePage();
                    else
                        ProjectControl.HtmlViewerTj.SetZoom(100);
                    break;
                case ProjectControlTabs.ThHistoryEditor:
                    if (ProjectControl.ViewerTh != null)
                        ProjectControl.ViewerTh.FitToOnePage();
                    else
                        ProjectControl.HtmlViewerTh.SetZoom(100);
                    break;
            }
        }

        /// <summary>
        /// Has no HTML fallback. When HTML viewers are enabled or the page viewer is null, the
        /// click does nothing.
        /// </summary>
        private void btnPreview_FitToTwoPage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            switch (SelectedTab)
            {
                case ProjectControlTabs.Editor:
                    if (!ProjectControl.HtmlViewersEnabled)
                    {
                        if (ProjectControl.Viewer != null)
                            ProjectControl.Viewer.FitToTwoPage();
                    }
                    break;
                case ProjectControlTabs.TjHistoryEditor:
                    if (ProjectControl.ViewerTj != null)
                        ProjectControl.ViewerTj.FitToTwoPage();
                    break;
                case ProjectControlTabs.ThHistoryEditor:
                    if (ProjectControl.ViewerTh != null)
                        ProjectControl.ViewerTh.FitToTwoPage();
                    break;
            }
        }

        /// <summary>
        /// Uses the same branching as the other fit handlers, but the HTML fallback is zoom 200.
        /// </summary>
        private void btnPreview_FitToWidth_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            switch (SelectedTab)
            {
                case ProjectControlTabs.Editor:
                    if (!ProjectControl.HtmlViewersEnabled)
                    {
                        if (ProjectControl.Viewer != null)
                            ProjectControl.Viewer.FitToWidth();
                    }
                    else
                        ProjectControl.HtmlViewer.SetZoom(200);
                    break;
                case ProjectControlTabs.TjHistoryEditor:
                    if (ProjectControl.ViewerTj != null)
                        ProjectControl.ViewerTj.FitToWidth();
                    else
                        ProjectControl.HtmlViewerTj.SetZoom(200);
                    break;
                case ProjectControlTabs.ThHistoryEditor:
                    if (ProjectControl.ViewerTh != null)
                        ProjectControl.ViewerTh.FitToWidth();
                    else
                        ProjectControl.HtmlViewerTh.SetZoom(200);
                    break;
            }
        }
        #endregion

        #region Wyszukaj

        /// <summary>
        /// The toggle's Down state decides whether the find toolbar is shown or the toolbars are
        /// hidden. The Editor branch checks only that Viewer is not null and does not consult
        /// HtmlViewersEnabled.
        /// </summary>
        private void btnPreview_ShowFindToolbar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            switch (SelectedTab)
            {
                case ProjectControlTabs.Editor:
                    if (btnPreview_ShowFindToolbar.Down)
                    {
                        if (ProjectControl.Viewer != null)
                            ProjectControl.Viewer.ShowFindToolbar();
                    }
                    else
                    {
                        if (ProjectControl.Viewer != null)
                            ProjectControl.Viewer.HideToolbars();
                    }
                    break;
                case ProjectControlTabs.TjHistoryEditor:
                    // As in the Editor branch, ViewerTj is used only when it is not null.
                    if (ProjectControl.ViewerTj != null)
                    {
                        if (btnPreview_ShowFindToolbar.Down)
                            ProjectControl.ViewerTj.ShowFindToolbar();
                        else
                            ProjectControl.ViewerTj.HideToolbars();
                    }
                    break;
                case ProjectControlTabs.ThHistoryEditor:
                    if (ProjectControl.ViewerTh != null)
                    {
                        if (btnPreview_ShowFindToolbar.Down)
                            ProjectControl.ViewerTh.ShowFindToolbar();
                        else
                            ProjectControl.ViewerTh.HideToolbars();
                    }
                    break;
            }
        }
        #endregion        

        /// <summary>
        /// Syncs the "always show number" option with the toggle's Down state. When the option
        /// changes, the edited options are assigned back through the Options setter before
        /// SavePrintableVersion is called with them.
        /// </summary>
        private void btnPreview_ShowAlwaysNumber_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Solmeren.WindowsForms.Splash.WaitForm.Show();
            try
            {
                bool showAlways = btnPreview_ShowAlwaysNumber.Down;
                // When the option already matches the button, nothing is saved or regenerated.
                if (ProjectControl.Options.LegalActHeader.Number.ShowAlways != showAlways)
                {
                    Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData data = ProjectControl.Options;
                    data.LegalActHeader.Number.ShowAlways = showAlways;
                    ProjectControl.Options = data;
                    ProjectControl.SavePrintableVersion(true, ProjectControl.Options);
                }
            }
            finally
            {
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }

        /// <summary>
        /// Same flow as the number toggle, applied to the date part of the legal-act header.
        /// </summary>
        private void btnPreview_ShowAlwaysDate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Solmeren.WindowsForms.Splash.WaitForm.Show();
            try
            {
                bool showAlways = btnPreview_ShowAlwaysDate.Down;
                if (ProjectControl.Options.LegalActHeader.Date.ShowAlways != showAlways)
                {
                    Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData data = ProjectControl.Options;
                    data.LegalActHeader.Date.ShowAlways = showAlways;
                    ProjectControl.Options = data;
                    ProjectControl.SavePrintableVersion(true, ProjectControl.Options);
                }
            }
            finally
            {
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }

        /// <summary>
        /// The button being down means colours are shown, while the option stores the opposite as
        /// DisableColors. For example, Down true and DisableColors true give res false, which
        /// differs from state, so DisableColors becomes false and the Tj/Th views are refreshed.
        /// Unlike the header toggles, this calls RefreshTjTh rather than SavePrintableVersion.
        /// </summary>
        private void btnHistoricalColors_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Solmeren.WindowsForms.Splash.WaitForm.Show();
            try
            {
                bool state = btnHistoricalColors.Down;
                bool res = !ProjectControl.Options.Historyczny.DisableColors;
                if (res != state)
                {
                    Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData data = ProjectControl.Options;
                    data.Historyczny.DisableColors = !state;
                    ProjectControl.Options = data;
                    ProjectControl.RefreshTjTh(Solmeren.ProjectsCommon.Sute.SuteViewType.ViewWithOppositeColoring);
                }
            }
            finally { Solmeren.WindowsForms.Splash.WaitForm.Hide(); }
        }

        #endregion

        #region Narzędzia

        /// <summary>
        /// Any exception, including one from a null ProjectControl, is shown in a message box
        /// instead of propagating.
        /// </summary>
        private void btnFind_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                ProjectControl.Editor.FindText();
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the undo table. Exceptions are reported the same way as in btnFind_ItemClick.
        /// </summary>
        private void btnUndoTable_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                ProjectControl.ShowUndoTable();
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens replace in the editor. Exceptions are reported the same way as in
        /// btnFind_ItemClick.
        /// </summary>
        private void btnFindReplace_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                ProjectControl.Editor.ReplaceText();
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Pauses the timer and disables the button with a progress caption during the spell check.
        /// CheckSpelling returning true means the check finished, and false means it was
        /// interrupted. Each result gets its own message. The finally re-enables the timer.
        /// </summary>
        private void btnSpellCkecker_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                DisableTimer();
                btnSpellCkecker.Enabled = false;
                btnSpellCkecker.Caption = "Sprawdzanie...";
                // Processes pending messages so the new caption and disabled state are painted
                // before the synchronous CheckSpelling call takes over the UI thread.
                Application.DoEvents();                
                if (ProjectControl.CheckSpelling())
                {
                    VelvenexMessageBox.ShowInformation("Sprawdzanie pisowni zostało ukończone.");
                }
                else
                {
                    VelvenexMessageBox.ShowInformation("Sprawdzanie pisowni zostało przerwane.");
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                EnableTimer();
            }           
        }

        /// <summary>
        /// Asks for confirmation and continues only on Yes. It then shows the dictionary with
        /// progress text. When ShowDictionary returns true, it disables the spell-check button and
        /// reinitialises the controller. The finally hides the wait form on every path, including
        /// after No.
        /// </summary>
        private void btnSpellCheckDictionary_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (VelvenexMessageBox.ShowQuestion("Czy na pewno chcesz edytować słownik?") == DialogResult.Yes)
                {
                    WaitForm.Show();
                    ShowProgress("Ładowanie słownika...");
                    if (ProjectFileControl.SpellCheckerController.ShowDictionary())
                    {
                        ShowProgress("Inicjalizacja słownika po zmianach...");
                        btnSpellCkecker.Caption = "Inicjalizacja...";
                        btnSpellCkecker.Enabled = false;
                        // Lets the caption and disabled state repaint before ReInitialize runs.
                        Application.DoEvents();                        
                        //Rekonfiguracja słownika
                        ProjectFileControl.SpellCheckerController.ReInitialize();
                    }
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                WaitForm.Hide();
            }
        }       
        #endregion

        /// <summary>
        /// Exports to XAML with the original file name, the same call the XAML export case makes,
        /// but without first showing the wait form. Exceptions propagate, and the finally hides the
        /// wait form either way.
        /// </summary>
        private void btnTest_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                ProjectControl.ToXAML(CurrentProject.OriginalFileName);
            }
            finally
            {
                WaitForm.Hide();
            }
        }

        /// <summary>
        /// Opens the source editor only when a ProjectControl exists.
        /// </summary>
        private void btnShowSourceEditor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ProjectControl != null)
            {
                ProjectControl.ShowSourceEditor();
            }
        }

        /// <summary>
        /// Disposes components only on an explicit dispose, not during finalization, and then hands
        /// the rest of cleanup to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
