/*
 * Saves the open legal-act project to .zipx files, handles the clipboard commands, and keeps the
 * ribbon in step with the editor for one project window. SaveLapxFile is the main save entry
 * point: it chooses between save, save-as and clone from the project's temporary and locked flags,
 * shows a save dialog when a path is needed, and writes through WriteLapxFileData. The paste
 * handler tries clipboard formats in a fixed order, from elements copied out of this editor,
 * through Office HTML and images, to file drops and plain text. RefreshRibbon is guarded against
 * re-entry and refreshes only the ribbon pages that are selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using Microsoft.Win32;

using DevExpress.XtraPrinting;
using DevExpress.XtraBars.Ribbon;
using VELVENEX.Configuration;
using VELVENEX.Project;
using Solmeren.Core.UI.Forms;
using VELVENEX.Export;
using VELVENEX.Project.GenericProject;
using VELVENEX.Project.Zipx;
using Solmeren.Common;
using Solmeren.Symphony;
using Solmeren.WindowsForms.Splash;
using Solmeren.ProjectsCommon;
using Solmeren.NetworkProjects.SymphonyClient;
using Solmeren.Data.EF;
using Solmeren.Common.LegalActXml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;
using Solmeren.OfficeMailbox;
using Solmeren.Security.Cryptography;
using Solmeren.Common.ServiceModel;
using System.Security.Cryptography;
using Solmeren.OfficeMailbox.Domain;
using System.Collections.Specialized;
using DevExpress.XtraBars.Helpers;
using DevExpress.Utils;
using Solmeren.Security.Access;
using ProjectComponentsMessages = Solmeren.NetworkProjects.SymphonyClient.Messages.Project.Components;
using Solmeren.Core.Extensions.ControlsUiExtension;
using VELVENEX.UI.ExternalResources.Office;
using VELVENEX.Project.GenericProject.Umschlag;
using VELVENEX.Project.GenericProject.UnifiedFile;
using VELVENEX.BlogEngine;
using VELVENEX.Project.Excel;
using VELVENEX.Project.Project.Settings;

namespace VELVENEX.UI
{
    public partial class ProjectFileWindow : VelvenexBaseRibbonForm
    {
        #region Save methods

        /// <summary>
        /// Asks the user for a copy name, starting from a free "Kopia" name next to the current
        /// file, and clones the project there. Returns null when the dialog is cancelled, and
        /// SaveLapxFile then falls back to the original path.
        /// </summary>
        private string cloneLapx()
        {
            // The suggested name comes from prepareCloneLapxFileName and is empty when the current
            // file does not exist on disk.
            SaveDialogResult result = showSaveDialog(SaveType.Clone, CurrentProject, CurrentProject.OriginalFileName);
            if (result.Result == DialogResult.Cancel)
            {
                return null;
            }
            return cloneZipx(result.FileName);
        }

        private string prepareLapxFileName(string filename)
        {
            string name = Path.GetFileNameWithoutExtension(filename);
            if (name.Length > 50)
            {
                name = name.Substring(0, 50);
            }
            string path = Path.GetDirectoryName(filename);
            return Path.Combine(path, name + ".zipx");
        }

        /// <summary>
        /// Builds a default "Type.Number.Date.zipx" name for a new project. Without a project it
        /// falls back to "Uchwala", "Projekt" and today's date, and an empty act number also
        /// becomes "Projekt".
        /// </summary>
        private string prepareLapxFileName(ProjectFile p)
        {
            string vChat = p != null ? p.TempLegalActType.GetDescription() : "Uchwala";
            string vNumber = p != null ? string.IsNullOrEmpty(p.TempLegalActNumber) ? "Projekt" : p.TempLegalActNumber.RemoveSlashes() : "Projekt";
            string vDate = p != null ? p.TempLegalActDate.ToShortDateStringPL() : DateTime.Now.ToShortDateStringPL();
            return string.Format("{0}.{1}.{2}{3}", vChat, vNumber, vDate, ".zipx");
        }

        /// <summary>
        /// Returns only a file name without a directory, or an empty string when the path is empty
        /// or the file does not exist. The numeric suffix is found by counting matching files and
        /// then moving up until the name is free.
        /// </summary>
        private string prepareCloneLapxFileName(string filename)
        {
            if (!string.IsNullOrEmpty(filename))
            {
                string name = Path.GetFileNameWithoutExtension(filename);
                // The flag is read before the Remove call, so the check sees the name as it was.
                bool containsKopia = name.Contains(".Kopia");
                string nameWithoutKopia = name.Remove(".Kopia");
                string copyFileName = nameWithoutKopia;
                if (containsKopia)
                {
                    // When the name already held ".Kopia", the last character of the remaining
                    // name is dropped before ".Kopia" is added back, so repeated copies keep a
                    // single marker.
                    copyFileName = nameWithoutKopia.Substring(0, nameWithoutKopia.Length - 1) + ".Kopia";
                }
                if (File.Exists(filename))
                {
                    DirectoryInfo dir = new DirectoryInfo(Path.GetDirectoryName(filename));
                    // The starting number is one more than the number of files whose full path
                    // contains the base copy name. Example: with "A.Kopia1.zipx" and
                    // "A.Kopia2.zipx" present and a base of "A.Kopia", i starts at 3.
                    int i = dir.GetFiles().OfType<FileInfo>().Where(xe => xe.FullName.Contains(copyFileName)).Count() + 1;
                    string fileName = copyFileName + i.ToString() + Path.GetExtension(filename);
                    // The count is only a first guess, because it can match unrelated files or
                    // miss gaps. This loop keeps incrementing until no file with that name exists
                    // in the source directory.
                    while (File.Exists(Path.Combine(Path.GetDirectoryName(filename), fileName)))
                    {
                        i++;
                        fileName = copyFileName + i.ToString() + Path.GetExtension(filename);
                    }
                    return fileName;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Saves to the path the project already has.
        /// </summary>
        protected void WriteLapxFileData()
        {
            WriteLapxFileData(CurrentProject.OriginalFileName);
        }

        /// <summary>
        /// Saves the project and, when the destination differs from the project's current file,
        /// copies the result there and remaps the project to the new path. Memory is cleared
        /// whether or not the save succeeded.
        /// </summary>
        protected void WriteLapxFileData(string destFileName)
        {
            ShowProgress("Zapisywanie pliku...");
            // A project with no file yet adopts the destination as its own path, so Save has
            // somewhere to write and no copy is made.
            if (CurrentProject.OriginalFileName == null)
                CurrentProject.OriginalFileName = destFileName;
            if (CurrentProject.Save())
            {
                if (CurrentProject.OriginalFileName != destFileName)
                {
                    // Overwrites any existing destination. Remap then points the project at the
                    // copy, so later saves go to the new path.
                    File.Copy(CurrentProject.OriginalFileName, destFileName, true);
                    CurrentProject.Remap(destFileName);
                }
                // Runs only after a successful Save, so the size label always reflects a file that
                // was written.
                ShowFileSize(destFileName);
            }
            Utils.ClearMemory();
        }

        /// <summary>
        /// Shows a modal .zipx save dialog whose title and suggested name depend on the save type.
        /// It returns both the dialog result and the chosen name, and the name is returned even
        /// when the dialog was cancelled.
        /// </summary>
        private SaveDialogResult showSaveDialog(SaveType saveType, ProjectFile t, string currentFileName)
        {
            string nazwa = string.Empty;
            if (t != null)
            {
                // The act type's plural name is passed as the second argument to
                // SetInitialDirectory together with "Dokumenty".
                nazwa = t.TempLegalActType.GetPluralName();
            }
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                switch (saveType)
                {
                    case SaveType.Clone:
                        sfd.Title = "Zapisz kopię projektu...";
                        sfd.FileName = prepareCloneLapxFileName(currentFileName);
                        break;
                    case SaveType.Save:
                        sfd.Title = "Zapisz projekt";
                        sfd.FileName = prepareLapxFileName(t);
                        break;
                    case SaveType.SaveAs:
                        sfd.Title = "Zapisz jako...";
                        // Save As starts with an empty name so the user must type one.
                        sfd.FileName = string.Empty;
                        break;
                    default:
                        break;
                }
                sfd.DefaultExt = "*.zipx";
                sfd.Filter = "Plik VELVENEX Legislator (*.zipx)|*.zipx";
                sfd.SetInitialDirectory("Dokumenty", nazwa);

                // The wait form is hidden so it cannot cover the modal dialog. It is shown again
                // only if it was visible before, so a hidden form stays hidden.
                bool waitFormIsVisible = WaitForm.IsVisible();
                WaitForm.Hide();
                DialogResult result = sfd.ShowDialog();
                if (waitFormIsVisible)
                {
                    WaitForm.Show();
                }
                return new SaveDialogResult() { Result = result, FileName = sfd.FileName };
            }
        }

        /// <summary>
        /// Requires a saved, locked project and clones its file onto its own path. The two guard
        /// exceptions are caught below and shown to the user as errors, and null is returned in
        /// those cases and when no project is open.
        /// </summary>
        public string RemoveSignatures()
        {
            try
            {
                if (this.CurrentProject != null)
                {
                    if (string.IsNullOrEmpty(CurrentProject.OriginalFileName))
                    {
                        throw new Exception("Nie można usunąć podpisów z niezapisanego pliku.");
                    }
                    if (!CurrentProject.IsLocked)
                    {
                        throw new Exception("Nie znaleziono podpisów ani blokad do usunięcia.");
                    }
                    ShowProgress("Trwa usuwanie podpisów...");
                    return cloneZipx(CurrentProject.OriginalFileName);
                }
            }
            catch (Exception exc)
            {
                VelvenexMessageBox.ShowException(exc, "Błąd podczas zapisywania dokumentu.\r\n" + exc.Message);
            }
            finally
            {
                SetWindowCaption();
                ShowProgress(COMPLETE);
                WaitForm.Hide();
            }
            return null;
        }

        /// <summary>
        /// Saves through the project control without any dialog, but skips the save when the
        /// project is locked. It still returns the current path in that case, which may be empty
        /// for a project that was never saved.
        /// </summary>
        public string QuickSave()
        {
            if (this.CurrentProject != null)
            {
                if (!CurrentProject.IsLocked)
                {
                    ProjectControl.Save(false, false, false, false);
                }
                return CurrentProject.OriginalFileName;
            }

            return null;
        }

        /// <summary>
        /// Returns the path the project ends up under, the unchanged path when a dialog is
        /// cancelled, or null when no project is open or an error was shown. The requested save
        /// type is rewritten before use, as traced below.
        /// </summary>
        public string SaveLapxFile(SaveType saveType)
        {
            string fileName = null;
            try
            {
                if (this.CurrentProject != null)
                {
                    // A temporary project has no real location, so Save As and Clone are reduced
                    // to Save and the dialog suggests the generated "Type.Number.Date" name.
                    if (CurrentProject.IsTemporaryFile)
                    {
                        if (saveType == SaveType.SaveAs || saveType == SaveType.Clone)
                        {
                            saveType = SaveType.Save;
                        }
                    }
                    // A locked project is never written in place. A plain Save becomes a Clone, so
                    // a temporary, locked project requested as Clone goes Clone, then Save, then
                    // Clone, and the dialog offers a copy name.
                    if (!CurrentProject.IsLocked)
                    {
                        ProjectControl.Save(false, false, false, false);
                    }
                    else if (saveType == SaveType.Save)
                    {
                        saveType = SaveType.Clone;
                    }
                    // The temporary path always goes through the dialog, and on success it writes,
                    // raises ExportCompleted and returns early without reaching the switch below.
                    if (CurrentProject.IsTemporaryFile)
                    {
                        SaveDialogResult saveDialogResult = showSaveDialog(saveType, CurrentProject, CurrentProject.OriginalFileName);
                        if (saveDialogResult.Result == DialogResult.Cancel)
                        {
                            // Cancelling returns the old path without raising ExportCompleted.
                            return CurrentProject.OriginalFileName;
                        }
                        WriteLapxFileData(saveDialogResult.FileName);
                        if (ExportCompleted != null)
                        {
                            ExportCompleted(this, new EventArgs());
                        }
                        return saveDialogResult.FileName;
                    }
                    // From here the project has a real path, so Save writes in place while Clone
                    // and Save As ask for a new location.
                    fileName = CurrentProject.OriginalFileName;
                    switch (saveType)
                    {
                        case SaveType.Save:
                            WriteLapxFileData(fileName);
                            break;
                        case SaveType.Clone:
                            fileName = cloneLapx();
                            if (fileName == null)
                            {
                                fileName = CurrentProject.OriginalFileName;
                            }
                            break;
                        case SaveType.SaveAs:
                            fileName = saveAsLapx(fileName);
                            break;
                        default:
                            break;
                    }
                    // Raised after every completed non-temporary save, including a clone the user
                    // cancelled.
                    if (ExportCompleted != null)
                    {
                        ExportCompleted(this, new EventArgs());
                    }
                    return fileName;
                }
            }
            catch (Exception exc)
            {
                VelvenexMessageBox.ShowException(exc, "Błąd podczas zapisywania dokumentu.\r\n" + exc.Message);
            }
            finally
            {
                SetWindowCaption();
                ShowProgress(COMPLETE);
                WaitForm.Hide();
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Shows the file size in megabytes with two decimals using the current culture's
        /// separator. Example: 3,145,728 bytes divided by 1,048,576 gives 3.00 MB. A missing file
        /// leaves the label unchanged, and any error is ignored.
        /// </summary>
        private void ShowFileSize(string filepath)
        {
            try
            {
                if (File.Exists(filepath))
                {
                    FileInfo fi = new FileInfo(filepath);
                    lblFileInfo.Caption = "Wielkość pliku: " + (fi.Length / 1048576.0).ToDouble().ToString("0.00") + " MB";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes this window's ribbon button from the main form's bar manager and clears the
        /// field, so that appendProjectButton will create a new one.
        /// </summary>
        public void RemoveProjectButton()
        {
            if (btn != null)
            {
                MainForm.Ribbon.Manager.Items.Remove(btn);
                btn = null;
            }
        }

        /// <summary>
        /// Creates at most one ribbon button per window, labelled with the file name or the
        /// generated default name, and hands it to AppendedProjectButton subscribers. Errors are
        /// logged, not shown.
        /// </summary>
        private void appendProjectButton()
        {
            try
            {
                if (btn == null)
                {
                    string text = string.IsNullOrEmpty(CurrentProject.OriginalFileName) ?
                        string.Format("{0}.{1}.{2}", CurrentProject.TempLegalActType.GetDescription(), string.IsNullOrEmpty(CurrentProject.TempLegalActNumber) ? "Projekt" : CurrentProject.TempLegalActNumber.RemoveSlashes(), CurrentProject.TempLegalActDate.ToShortDateStringPL()) :
                        Path.GetFileNameWithoutExtension(CurrentProject.OriginalFileName);
                    // The button name is random and is also stored in the window's Tag. That
                    // shared value is how btnOpenedFile_ItemClick later finds the window that
                    // belongs to a clicked button.
                    string btnName = "btnOpenedFile" + Guid.NewGuid().ToString().Replace("{", string.Empty).Replace("}", string.Empty).Trim().ToUpper();
                    Tag = btnName;
                    SuperToolTip documentToolTip = new SuperToolTip();
                    ToolTipItem item = new ToolTipItem()
                    {
                        Text = string.Format("Plik tego projektu aktu prawnego zapisano w lokalizacji {0}.", CurrentProject.OriginalFileName),
                        Images = MainForm.Ribbon.LargeImages,
                        ImageIndex = 36
                    };
                    documentToolTip.Items.AddTitle(text);
                    documentToolTip.Items.AddSeparator();
                    documentToolTip.Items.Add(item);
                    // This local shadows the btn field; the new button is stored in the field only
                    // at the end, after subscribers have received it.
                    BarButtonItem btn = new BarButtonItem(MainForm.Ribbon.Manager, text)
                    {
                        ImageIndex = 36,
                        LargeImageIndex = 36,
                        Tag = CurrentProject.OriginalFileName,
                        Name = btnName,
                        SuperTip = documentToolTip
                    };
                    btn.ItemClick += new ItemClickEventHandler(btnOpenedFile_ItemClick);
                    if (AppendedProjectButton != null)
                    {
                        AppendedProjectButton(this, new BarButtonItemEventArgs(btn));
                    }
                    this.btn = btn;
                }
            }
            catch (Exception exc)
            {
                ConfigFile.LogException(exc);
            }
        }

        /// <summary>
        /// Activates the MDI child whose Tag equals the clicked button's name and marks the button
        /// as pressed. Windows that are not project windows are skipped.
        /// </summary>
        private void btnOpenedFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            foreach (Form f in (this.MainForm as Form).MdiChildren)
            {
                if (f is ProjectFileWindow && (f as ProjectFileWindow).Tag.ToString() == e.Item.Name)
                {
                    f.Activate();
                    (e.Item as BarButtonItem).Down = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Pastes into whichever target is active, trying clipboard formats from the most specific
        /// to the least specific. Each branch returns after it handles the paste, and the finally
        /// block marks the project as modified on every exit, including early returns.
        /// </summary>
        private void btnPaste_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Form activeForm = Program.GetActiveForm();
                // Another dialog or form has focus, so its active control simply receives the
                // plain Unicode text and nothing goes into the project.
                if (activeForm != null && activeForm != this && activeForm != this.MainForm)
                {
                    string text = Clipboard.GetText(TextDataFormat.UnicodeText);
                    if (!string.IsNullOrEmpty(text))
                    {
                        activeForm.ActiveControl.Text = text;
                    }
                    return;
                }
                if (ProjectControl != null)
                {
                    // A locked project accepts no paste from this point on. The finally block
                    // still runs on this return.
                    if (CurrentProject.IsLocked)
                    {
                        return;
                    }
                    ConfigFile.Trace("\r\nWklejanie zawartości schowka.");
                    string html = ClipboardExtensions.GetHtmlText();
                    if (!string.IsNullOrEmpty(html))
                    {
                        ConfigFile.Trace("Wklejany tekst zawiera tekst w formacie HTML.");
                        // This meta tag marks HTML copied from this application's own editor, so
                        // the content is pasted back as a structural element rather than as text.
                        if (html.Contains("<meta name=\"ProgId\" content=\"VELVENEX.UI\">"))
                        {
                            ConfigFile.Trace("Wklejany tekst zawiera skopiowany element z Edytora.");
                            // The APX type None blocks element paste and shows a licence warning
                            // instead.
                            if (Program.ApplicationType != Solmeren.ProjectsCommon.VELVENEX.APXType.None)
                            {
                                ConfigFile.Trace("Wklejam jako jednostkę element z Edytora.");
                                ProjectControl.PasteAsElement(html);
                                return;
                            }
                            VelvenexMessageBox.ShowWarning(
                                "Funkcja wklejania elementów Edytora Aktów Prawnych XML\r" + "\n"
                                + "jest dostępna tylko w wersjach APX Standard, APX Network i APX Network Workgroup." + "\r\n\r\n"
                                + "Skorzystaj z opcji 'Kup teraz...' aby nabyć odpowiednią licencję.");
                            return;
                        }
                        // The HTML source is classified; Archive falls through to the generic
                        // image, file and text handling below.
                        CompatibleApplication app = XlsToHtml.GetCompatibleApplication(html);
                        if (app != CompatibleApplication.Archive)
                        {
                            ConfigFile.Trace("Wklejany tekst pochodzi z " + app.GetDescription() + ".");
                            if (Program.ApplicationType != Solmeren.ProjectsCommon.VELVENEX.APXType.None)
                            {
                                bool isHtmlTable = html.IsHtmlTable();
                                OfficeClipboardSource src;
                                // The source dialog is shown again whenever an image paste fails
                                // and the user chooses OK. Choices other than Table and Image
                                // leave the loop and are handled after it.
                                while (true)
                                {
                                    src = ClipboardSourceForm.GetSource(isHtmlTable, app);
                                    ConfigFile.Trace("Wybrano opcję: " + src.GetDescription() + ".");
                                    // Table imports only when the HTML really is a table, but the
                                    // method returns either way, so a table choice on non-table
                                    // HTML pastes nothing.
                                    if (src == OfficeClipboardSource.Table)
                                    {
                                        if (isHtmlTable)
                                        {
                                            ProjectControl.ImportWordOrExcelTable(html);
                                        }
                                        return;
                                    }
                                    if (src != OfficeClipboardSource.Image)
                                    {
                                        break;
                                    }
                                    try
                                    {
                                        // A PNG rendered from the clipboard metafile is preferred.
                                        // Without one, the plain clipboard image is saved to a
                                        // temporary path with a .png extension and pasted from
                                        // there.
                                        string imagePath = ClipboardExtensions.GetMetafilePng();
                                        if (imagePath != null)
                                        {
                                            ProjectControl.PasteImage(imagePath);
                                        }
                                        else
                                        {
                                            Image image = Clipboard.GetImage();
                                            if (image != null)
                                            {
                                                string tmpPath = Path.ChangeExtension(Path.GetTempFileName(), "png");
                                                if (tmpPath != null)
                                                {
                                                    image.Save(tmpPath);
                                                    ProjectControl.PasteImage(tmpPath);
                                                }
                                            }
                                        }
                                        return;
                                    }
                                    catch (Exception exc)
                                    {
                                        if (VelvenexMessageBox.ShowWarningWithCancel("Nie można wkleić zawartości schowka jako obraz. Wybierz inną opcję." + "\r\n" + exc.Message) == DialogResult.OK)
                                        {
                                            continue;
                                        }
                                        return;
                                    }
                                }
                                // Formatted text falls back to plain clipboard text when the HTML
                                // paste throws for any reason.
                                if (src == OfficeClipboardSource.FormattedText)
                                {
                                    try
                                    {
                                        if (!string.IsNullOrEmpty(html))
                                        {
                                            ProjectControl.PasteHtml(html);
                                        }
                                        else
                                        {
                                            throw new Exception("no html");
                                        }
                                    }
                                    catch
                                    {
                                        string unicode = ClipboardExtensions.GetText();
                                        if (!string.IsNullOrEmpty(unicode))
                                        {
                                            ProjectControl.PasteText(unicode);
                                        }
                                    }
                                    return;
                                }
                                if (src == OfficeClipboardSource.Text)
                                {
                                    string value = ClipboardExtensions.GetText();
                                    if (!string.IsNullOrEmpty(value))
                                    {
                                        ProjectControl.PasteText(value);
                                    }
                                }
                                else if (src == OfficeClipboardSource.AnalizeText)
                                {
                                    string value = ClipboardExtensions.GetText();
                                    if (!string.IsNullOrEmpty(value))
                                    {
                                        ProjectControl.AnalizeText(value);
                                    }
                                }
                                return;
                            }
                            VelvenexMessageBox.ShowWarning(
                                "Funkcja wklejania elementów z programów Microsoft Office Word" + "\r\n"
                                + "oraz Microsoft Office Excel jest dostępna tylko w wersjach APX Standard, APX Network i APX Network Workgroup." + "\r\n\r\n"
                                + "Skorzystaj z opcji 'Kup teraz...' aby nabyć odpowiednią licencję.");
                            return;
                        }
                        ConfigFile.Trace("Wklejany tekst pochodzi z nieznanej aplikacji.");
                    }
                    else
                    {
                        ConfigFile.Trace("Wklejany tekst nie był dostępny jako HTML.");
                    }
                    // This is reached when the HTML is missing or comes from an unrecognised
                    // source. The image is saved to a temporary file, but it is pasted only when
                    // the editor has focus; otherwise the code goes on to the file drop list.
                    if (Clipboard.ContainsImage())
                    {
                        ConfigFile.Trace("Wklejanie obrazu...");
                        Image image = Clipboard.GetImage();
                        if (image != null)
                        {
                            string tmpPath = Path.GetTempFileName();
                            if (tmpPath != null)
                            {
                                image.Save(tmpPath);
                                if (ProjectControl != null && ProjectControl.ActiveControl == ProjectControl.Editor)
                                {
                                    ProjectControl.PasteImage(tmpPath);
                                    ConfigFile.Trace("Zakończono wklejanie obrazu.");
                                    return;
                                }
                            }
                        }
                    }
                    // Each dropped file is tried as an image first. Files that fail to load as
                    // images, or arrive while the editor does not have focus, are inserted as
                    // binary attachments on the current element.
                    StringCollection strings = Clipboard.GetFileDropList();
                    if (strings != null && strings.Count > 0)
                    {
                        ConfigFile.Trace("Wklejanie plików jako załączniki binarne lub obrazy...");
                        foreach (string filePath in strings)
                        {
                            try
                            {
                                Image image = Image.FromFile(filePath);
                                if (image != null && ProjectControl != null)
                                {
                                    ConfigFile.Trace("Wklejanie obrazu...");
                                    if (ProjectControl.ActiveControl == ProjectControl.Editor)
                                    {
                                        ProjectControl.PasteImage(filePath);
                                        ConfigFile.Trace("Zakończono wklejanie obrazu.");
                                        // Skips the attachment step for a file that was pasted as
                                        // an image.
                                        continue;
                                    }
                                }
                            }
                            catch
                            {
                            }
                            ConfigFile.Trace("Wklejanie pliku " + filePath + " jako załącznika binarnego...");
                            ProjectControl.InsertBinaryAttachment(ProjectControl.CurrentElement, filePath);
                            ConfigFile.Trace("Zakończono wklejanie załącznika binarnego.");
                        }
                        return;
                    }
                }
                // Plain text is the last resort: it goes into the editor when the editor has
                // focus, or into the window's active editor control when there is no project
                // control.
                string unicodeText = Clipboard.GetText(TextDataFormat.UnicodeText);
                if (!string.IsNullOrEmpty(unicodeText))
                {
                    ConfigFile.Trace("Wklejanie tekstu...");
                    if (ProjectControl != null)
                    {
                        if (ProjectControl.ActiveControl == ProjectControl.Editor)
                        {
                            ProjectControl.PasteText(unicodeText);
                        }
                    }
                    else if (this.ActiveControl is BaseEdit)
                    {
                        (this.ActiveControl as BaseEdit).Text = unicodeText;
                    }
                    ConfigFile.Trace("Zakończono wklejanie tekstu.");
                    return;
                }
            }
            catch (Exception vExc)
            {
                VelvenexMessageBox.ShowException(vExc);
            }
            finally
            {
                if (ProjectControl != null)
                {
                    // Set on every exit, including the locked return and paths that pasted
                    // nothing.
                    ProjectControl.IsModified = true;
                }
                ConfigFile.Trace("Zakończono wklejanie.");
                WaitForm.Hide();
            }
        }

        /// <summary>
        /// Text in another form's focused control takes priority and is copied as plain text.
        /// Otherwise the copy happens only when the project control and its editor both have focus.
        /// </summary>
        private void btnCopy_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Form activeForm = Program.GetActiveForm();
                // An empty or missing active control in another form falls through to the project
                // editor check.
                if (activeForm != null && activeForm != this && activeForm != this.MainForm
                    && activeForm.ActiveControl != null && !string.IsNullOrEmpty(activeForm.ActiveControl.Text))
                {
                    Clipboard.SetText(activeForm.ActiveControl.Text);
                    return;
                }
                if (this.ActiveControl == ProjectControl && ProjectControl.ActiveControl == ProjectControl.Editor)
                {
                    ProjectControl.CopyText();
                }
            }
            catch (Exception vExc)
            {
                VelvenexMessageBox.ShowException(vExc);
            }
            finally
            {
                WaitForm.Hide();
            }
        }

        /// <summary>
        /// Works like copy, but afterwards it also clears the other form's control or cuts the text
        /// in the editor.
        /// </summary>
        private void btnCut_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Form activeForm = Program.GetActiveForm();
                if (activeForm != null && activeForm != this && activeForm != this.MainForm
                    && activeForm.ActiveControl != null && !string.IsNullOrEmpty(activeForm.ActiveControl.Text))
                {
                    Clipboard.SetText(activeForm.ActiveControl.Text);
                    activeForm.ActiveControl.Text = string.Empty;
                    return;
                }
                if (this.ActiveControl == ProjectControl && ProjectControl.ActiveControl == ProjectControl.Editor)
                {
                    ProjectControl.CutText();
                }
            }
            catch (Exception vExc)
            {
                VelvenexMessageBox.ShowException(vExc);
            }
            finally
            {
                WaitForm.Hide();
            }
        }

        /// <summary>
        /// The clicked item's Description names the paste mode passed to PasteAs along with the
        /// clipboard text. Nothing happens when the clipboard has no Unicode text.
        /// </summary>
        private void btnPasteAs_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string aText = Clipboard.GetText(TextDataFormat.UnicodeText);
                if (!string.IsNullOrEmpty(aText))
                {
                    if (ProjectControl != null)
                    {
                        ProjectControl.PasteAs((e.Item as BarButtonItem).Description, aText);
                    }
                }
            }
            catch (Exception vExc)
            {
                VelvenexMessageBox.ShowException(vExc);
            }
            finally
            {
                WaitForm.Hide();
            }
        }

        /// <summary>
        /// Applies the format named by the item's Description. When the item's Tag holds a
        /// horizontal justification value, the justify buttons are refreshed as well. Errors are
        /// only logged, with that description.
        /// </summary>
        private void btnSetTextFormat_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (ProjectControl != null)
                {
                    ProjectControl.SetTextFormat((e.Item as BarButtonItem).Description);
                    if ((e.Item as BarButtonItem).Tag is Solmeren.Common.LegalActXml.Enumerations.HorizontalJustificationValues)
                    {
                        refreshHorizontalJustifyButtons((Solmeren.Common.LegalActXml.Enumerations.HorizontalJustificationValues)(e.Item as BarButtonItem).Tag);
                    }
                }
            }
            catch (Exception vExc)
            {
                ConfigFile.LogException("Błąd podczas wykonywania akcji " + (e.Item as BarButtonItem).Description, vExc);
            }
            finally
            {
                WaitForm.Hide();
            }
        }



        /// <summary>
        /// Rotates the selected image by the direction held in the item's Description, "left" or
        /// "right". Any other value, or no selected image, does nothing.
        /// </summary>
        private void btnRotateImage_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (ProjectControl != null)
                {
                    if (ProjectControl.IsImageSelected)
                    {
                        switch ((e.Item as BarButtonItem).Description)
                        {
                            case "left":
                                ProjectControl.RotateLeft();
                                break;
                            case "right":
                                ProjectControl.RotateRight();
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception vExc)
            {
                VelvenexMessageBox.ShowException(vExc, "Błąd podczas obracania obrazu.\r\n" + vExc.Message);
            }
            finally
            {
                WaitForm.Hide();
            }
        }

        /// <summary>
        /// Refreshes the ribbon whenever the selected page changes, because only the visible pages
        /// are updated.
        /// </summary>
        private void ribbonSelectedPageChanged(object sender, EventArgs e)
        {
            RefreshRibbon();
        }

        /// <summary>
        /// As an MDI child the window's pages are merged into the main ribbon as separate page
        /// objects, so they are compared by name; a standalone window compares the page reference.
        /// </summary>
        private bool ribbonPageIsSelected(RibbonPage page)
        {
            if (this.IsMdiChild)
            {
                if (this.MainForm.Ribbon.SelectedPage.Name == page.Name)
                {
                    return true;
                }
            }
            else if (this.Ribbon.SelectedPage == page)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// For an MDI child the matching merged page is looked up by text under the rpcLegalAct
        /// category in the main ribbon.
        /// </summary>
        private void selectRibbonPage(RibbonPage page)
        {
            if (this.IsMdiChild)
            {
                this.MainForm.Ribbon.SelectedPage = this.MainForm.Ribbon.MergedCategories[rpcLegalAct.Text].Pages[page.Text];
            }
            else
            {
                this.Ribbon.SelectedPage = page;
            }
        }

        /// <summary>
        /// Updates the enabled and visible state of the ribbon buttons from the editor's current
        /// position and the lock state. The isRibbonRefresh flag blocks re-entry caused by changes
        /// made during the refresh, and doNotRefreshRibbon suppresses refreshing entirely.
        /// </summary>
        public virtual void RefreshRibbon()
        {
            if (isRibbonRefresh)
            {
                return;
            }
            if (doNotRefreshRibbon)
            {
                return;
            }
            try
            {
                isRibbonRefresh = true;
                // Called before the early-return checks, so even an inactive MDI child or a window
                // with no editor makes this call.
                Ribbon.EnabledRibbon(false);
                // Only the active MDI child drives the shared merged ribbon, so the other windows
                // stop here.
                if (this.IsMdiChild && (this.MainForm as Form).ActiveMdiChild != this)
                {
                    return;
                }
                if (ProjectControl == null)
                {
                    return;
                }
                if (ProjectControl.Editor == null)
                {
                    return;
                }
                var appType = Program.ApplicationType;
                bool isLocked = CurrentProject != null ? CurrentProject.IsLocked : false;
                bool vCanInsertText = ProjectControl.CanInsertText;
                // Footnotes are allowed wherever text can be inserted, and also on an element of
                // class "organ-wydajacy".
                bool vCanInsertFooterNote = vCanInsertText || ProjectControl.CurrentClassName == "organ-wydajacy";

                if (ribbonPageIsSelected(rpFormatting)) { RefreshRibbon_rpFormatting(appType, isLocked); }
                if (ribbonPageIsSelected(rpLegalActOptions)) { RefreshRibbon_rpLegalActOptions(appType, isLocked, vCanInsertText, vCanInsertFooterNote); }
                if (ribbonPageIsSelected(rpLegalActElements)) { RefreshRibbon_rpLegalActElements(appType, isLocked, vCanInsertText, vCanInsertFooterNote); }
                if (ribbonPageIsSelected(rpLegalActElementsOutOfStandard)) { RefreshRibbon_rpLegalActElementsOutOfStandard(appType, isLocked, vCanInsertText); }
                if (ribbonPageIsSelected(rpExport)) { RefreshRibbon_rpExport(appType); }
                if (ribbonPageIsSelected(rpAdmentments)) { RefreshRibbon_rpAdmentments(appType, isLocked); }
                // The table and common controls are refreshed whatever page is selected.
                RefreshRibbon_rpTable(isLocked);
                RefreshRibbon_CommonElements(appType, isLocked);

                ProjectControl.ShowAdditionalTabs();
            }
            catch (Exception exc)
            {
                ConfigFile.LogException("Błąd podczas odźwieżania zakładek wstążki.", exc);
            }
            finally
            {
                try
                {
                    // Cleared in finally so that an early return or an exception does not leave
                    // later refreshes permanently blocked.
                    isRibbonRefresh = false;
                }
                catch
                {
                }
            }
        }

        private void RefreshRibbon_rpAdmentments(Solmeren.ProjectsCommon.VELVENEX.APXType appType, bool isLocked)
        {
            // Amendment tools need the folder state Romanized and an unlocked project. The unified
            // file group and button also need an APX type other than None.
            bool vAvailable = ProjectControl.FolderState == FolderState.Romanized && !isLocked;
            btnAmendment_ReplaceElement.Enabled = vAvailable;
            btnAmendment_RemoveElement.Enabled = vAvailable;
            btnAmendment_AddElement.Enabled = vAvailable;
            btnAmendment_RemoveFromFolder.Enabled = vAvailable;
            btnAmendment_Folder.Enabled = vAvailable;
            if (this.IsMdiChild)
            {
                // In MDI mode the group is found in the merged main ribbon by page text and group
                // name, because the local group is not the one displayed there.
                this.MainForm.Ribbon.MergedCategories[rpcLegalAct.Text].Pages[rpAdmentments.Text].Groups[rpgUnified.Name].Visible = vAvailable && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.None;
            }
            else
            {
                rpgUnified.Visible = vAvailable && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.None;
            }
            
            btnCreateUnifiedFile.Visibility = vAvailable && appType != Solmeren.ProjectsCommon.VELVENEX.APXType.None ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Metrics and document settings need an open, unlocked project. The footnote number button
        /// also stays disabled while the project control is saving.
        /// </summary>
        private void RefreshRibbon_rpLegalActElements(Solmeren.ProjectsCommon.VELVENEX.APXType appType, bool isLocked, bool canInsertText, bool canInsertFooterNote)
        {
            btnLegalActMetric.Enabled = CurrentProject != null && !isLocked;
            btnShowDocumentSettings.Enabled = CurrentProject != null && !isLocked;
            btnElement_FooterNoteNumber.Enabled = CurrentProject != null && CurrentProject != null && !ProjectControl.Saving ? canInsertFooterNote : false;            
        }
    }
}
