/*
 * Exports, imports and sets up editing for the project document shown in the embedded browser
 * editor. The export methods first bring the on-disk XML up to date with unsaved edits, then copy
 * or convert it. The static factory methods build a ProjectFile from an external source, turn its
 * XML into HTML, and write that HTML both to the temporary editing file and into the archive. The
 * instance import methods merge tables or whole documents into the open HTML DOM, then save,
 * rebuild the tree and refresh. InitEditor shares the _editorInitialized and _eventsInitialized
 * flags with the paste path: clearing them forces the next InitEditor call to redo browser setup
 * and rebind handlers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.Services;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Export.XSP;
using VELVENEX.Project.Bestia;
using VELVENEX.Project.Doc;
using VELVENEX.Project.Extensions;
using VELVENEX.Project.Zipx;
using ICSharpCode.TextEditor.Document;
using mshtml;
using Solmeren.Common;
using Solmeren.Security;
using Solmeren.Security.Forms;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using Solmeren.Zipx.Package;
using DevExpress.Utils.Menu;
using VELVENEX.Project.Excel;
using VELVENEX.Project.NORDARIA;
using VELVENEX.Project.Xml;
using Solmeren.WindowsForms;
using Solmeren.Personalization;
using DevExpress.Office;
using Solmeren.CommonClasses;

namespace VELVENEX.Project
{
    public partial class ProjectFileControl : ProjectFileControlBase
    {
        #region MOD

        /// <summary>
        /// Wyeksportuj zawartość edycyjną do pliku XML ?
        /// </summary>
        /// <param name="fileName">nazwa pliku</param>
        /// <param name="doShow">Pokaż plik po wyeksportowaniu ?</param>
        public void ToXml(string fileName, bool doShow)
        {
            // Unsaved edits are saved first so the copied XML matches the editor. A locked project
            // is never saved and exports whatever XML is already on disk.
            if (!this.ProjectFile.IsLocked && IsModified)
            {
                this.Save(false, false, false, false);
            }

            if (File.Exists(this.ProjectFile.XmlFilePath))
            {
                // The target is overwritten if it exists. If the project has no XML file yet,
                // nothing is copied, and the open prompt below is then shown only if the target
                // already existed.
                File.Copy(this.ProjectFile.XmlFilePath, fileName, true);
            }

            if (this.ProjectFile.HasAttachments && DevExpress.XtraEditors.VelvenexMessageBox.ShowQuestion("Czy do lokalizacji pliku XML, skopiować wszystkie załaczniki binarne?") == System.Windows.Forms.DialogResult.Yes)
            {
                // Attachments are extracted next to the exported XML, so relative references in
                // the XML still resolve from the new location.
                this.ProjectFile.ExtractAttachments(Path.GetDirectoryName(fileName), false);
            }

            if (File.Exists(fileName))
            {
                if (DevExpress.XtraEditors.VelvenexMessageBox.ShowQuestion("Otworzyć teraz plik dokumentu XML?") == System.Windows.Forms.DialogResult.Yes)
                {
                    // Process.Start with a bare file name opens the file in the shell's default
                    // program for its extension.
                    Process.Start(fileName);
                }
            }
        }

        #endregion

        #region MOD

        /// <summary>
        /// Handlers are kept in the delegate field aj. ToXSP raises it with the saved path only
        /// when at least one handler is attached and the user agrees to open the file.
        /// </summary>
        public event EventHandler<EventArgs<string>> XspExported
        {
            add { this.aj += value; }
            remove { this.aj -= value; }
        }

        /// <summary>
        /// Wyeksportuj zawartość edycyjną do formatu XSP
        /// </summary>
        /// <param name="lapxFileName">Projekt Velvenex</param>
        public void ToXSP(string lapxFileName)
        {
            try
            {
                const string ext = "*.xsp";
                const string filter = "Plik Ustawy Sejmu RP (*.xsp)|*.xsp";

                using (var dialog = new SaveFileDialog())
                {
                    dialog.DefaultExt = ext;
                    dialog.Filter = filter;

                    if (!string.IsNullOrEmpty(lapxFileName))
                    {
                        // Suggests a name based on the project file, e.g. "projekt.zipx" becomes
                        // "projekt.xsp", since ext without the asterisk is ".xsp". A name without
                        // ".zipx" is offered unchanged.
                        string FileName = Path.GetFileName(lapxFileName).Replace(".zipx", ext.Replace("*", string.Empty));
                        dialog.FileName = FileName;
                    }

                    // The wait form is hidden so the modal dialog is not covered. It is shown
                    // again after OK, and always in the finally block.
                    WaitForm.Hide();

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        WaitForm.Show();

                        var fileName = dialog.FileName;

                        if (!string.IsNullOrEmpty(fileName))
                        {
                            XElement ZipDoc = null;
                            if (!this.ProjectFile.IsLocked)
                            {
                                base.DoProgress("Zapisanie zmian...");

                                // Only a modified, unlocked project is resaved. The edited HTML is
                                // converted back to XML and written over XmlFilePath, so the XSP
                                // conversion below reads the current content.
                                if (IsModified)
                                {
                                    this.SaveEditorVersion(false);

                                    ZipDoc = Html2Xml.GetXmlAsync(File.ReadAllText(this.ProjectFile.TempHtmlFilePath, System.Text.Encoding.UTF8), this.CurrentProjectInfo, false);

                                    if (ZipDoc != null)
                                    {
                                        ZipDoc.Save(this.ProjectFile.XmlFilePath);
                                        // The modified flag is cleared only when the conversion
                                        // produced a document. A null result leaves the old XML in
                                        // place and keeps the project marked as changed.
                                        this.IsModified = false;
                                    }
                                }
                            }

                            base.DoProgress("Tworzenie pliku XSP...");
                            // A null result from the converter ends the export silently, with no
                            // file written and no event raised.
                            XElement ZipDocTemp = XspController.Convert(this.ProjectFile.XmlFilePath);

                            if (ZipDocTemp != null)
                            {
                                // The converted document is written as "xsp.xml" inside the
                                // project directory and added to the package as the Document
                                // entry.
                                string tempXmlFileName = Path.Combine(this.ProjectFile.ProjectDir, "xsp.xml");
                                ZipDocTemp.Save(tempXmlFileName);

                                var xspFile = new XspFile();
                                xspFile.AddFile(new FileItem() { FileName = tempXmlFileName, FileType = XspFileElementType.Document });

                                if (File.Exists(this.ProjectFile.TempPdfFilePath))
                                {
                                    xspFile.AddFile(new FileItem() { FileName = this.ProjectFile.TempPdfFilePath, FileType = XspFileElementType.PDF });
                                }

                                // Attachments are picked by file name only: any file in the
                                // project directory whose name starts with "zalacznik", in any
                                // letter case, is packed as an Attachment entry.
                                foreach (var file in Directory.GetFiles(this.ProjectFile.ProjectDir))
                                {
                                    var filename = Path.GetFileName(file);
                                    if (filename.ToLower().StartsWith("zalacznik"))
                                    {
                                        base.DoProgress("Tworzenie pliku XSP. Dodawanie załącznika " + filename + "...");
                                        xspFile.AddFile(new FileItem() { FileName = file, FileType = XspFileElementType.Attachment });
                                    }
                                }

                                xspFile.Save(dialog.FileName);

                                if (this.aj != null)
                                {
                                    if (VelvenexMessageBox.ShowQuestion("Czy otworzyć plik ?") == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        this.aj(this, new EventArgs<string>(dialog.FileName));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas zapisu pliku XSP." + Environment.NewLine +
                    "Opis błędu:" + Environment.NewLine + Environment.NewLine + ex.Message);
            }
            finally
            {
                // The finally block runs after success, cancel or error alike. It forces a
                // collection, resets the cursor, reports "Gotowe" and shows the wait form again.
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();

                Cursor.Current = Cursors.Default;
                base.DoProgress("Gotowe");
                WaitForm.Show();
            }
        }

        /// <summary>
        /// Stwórz nowy plik projektu na podstawie pliku Bestia.
        /// </summary>
        public static ProjectFile FromBestia(out string fileName)
        {
            // fileName stays empty whenever null is returned, so callers can check either value.
            fileName = string.Empty;
            // Execute2 in FromBestiaImages below is the only difference between these two
            // factories. After the controller call, both run the same conversion steps.
            var projectFile = BestiaController.Execute();
            if (projectFile != null)
            {
                // These factory methods follow the same steps: convert the imported XML to HTML,
                // save it as the temporary editing file, then store the same HTML in the archive
                // under VELVENEX_EDIT.
                fileName = BestiaController.OutputFileName;
                // Xml2Html.GetHtml takes the XML text by ref and also receives the archive, so the
                // archive is available while the HTML is built.
                string XmlDoc = File.ReadAllText(projectFile.XmlFilePath);
                XElement temp = Xml2Html.GetHtml(ref XmlDoc, projectFile.ZipxFile);

                //stwórz plik tymczasowy 
                temp.Save(projectFile.TempHtmlFilePath);

                //załącz efekt edycji 
                projectFile.ZipxFile.AppendFile(ZipxFiles.VELVENEX_EDIT, temp.ToByteArray());
                return projectFile;
            }
            return null;
        }

        /// <summary>
        /// Stwórz nowy plik projektu na podstawie pliku Bestia. Zawierającego tylko obrazki
        /// </summary>
        public static ProjectFile FromBestiaImages(out string fileName)
        {
            // Same contract as FromBestia: an empty fileName and a null result when the controller
            // returns nothing.
            fileName = string.Empty;
            var projectFile = BestiaController.Execute2();
            if (projectFile != null)
            {
                fileName = BestiaController.OutputFileName;

                string XmlDoc = File.ReadAllText(projectFile.XmlFilePath);
                XElement temp = Xml2Html.GetHtml(ref XmlDoc, projectFile.ZipxFile);

                //stwórz plik tymczasowy 
                temp.Save(projectFile.TempHtmlFilePath);

                //załącz efekt edycji 
                projectFile.ZipxFile.AppendFile(ZipxFiles.VELVENEX_EDIT, temp.ToByteArray());
                return projectFile;
            }
            return null;
        }

        public static ProjectFile FromNORDARIA(out string fileName)
        {
            // fileName is also set by the controller's out parameter and then replaced with the
            // project's original file name on success. On cancel or failure it stays empty.
            fileName = string.Empty;

            using (var dialog = new OpenFileDialog())
            {
                dialog.DefaultExt = "*.zip";
                dialog.Filter = "Plik projektu MSWiA NORDARIA (*.zip)|*.zip";

                // The wait form's visibility is remembered so that it is shown again after the
                // dialog only if it was showing before.
                bool wait = WaitForm.IsVisible();
                WaitForm.Hide();

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (wait) WaitForm.Show();

                    // The selected archive path goes to the controller, which builds the
                    // ProjectFile. A null result leads to the final return null.
                    var projectFile = NORDARIA.Controller.Execute(dialog.FileName, out fileName);
                    if (projectFile != null)
                    {
                        string XmlDoc = File.ReadAllText(projectFile.XmlFilePath);
                        XElement temp = Xml2Html.GetHtml(ref XmlDoc, projectFile.ZipxFile);

                        //stwórz plik tymczasowy 
                        temp.Save(projectFile.TempHtmlFilePath);

                        //załącz efekt edycji 
                        projectFile.ZipxFile.AppendFile(ZipxFiles.VELVENEX_EDIT, temp.ToByteArray());

                        // The caller gets the name the project was created from rather than the
                        // name set by the controller.
                        fileName = projectFile.OriginalFileName;

                        return projectFile;
                    }
                }
            }
            return null;
        }

        public static ProjectFile FromXML(out string fileName)
        {
            fileName = string.Empty;

            // The try/finally guarantees the wait form is hidden on every exit: cancel, success,
            // null result or exception. Exceptions are not caught here and reach the caller.
            try
            {
                using (var dialog = new OpenFileDialog())
                {
                    dialog.DefaultExt = "*.xml";
                    dialog.Filter = "Plik XML aktu prawnego (*.xml)|*.xml";

                    WaitForm.Hide();
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // DoEvents lets the wait form paint before the import blocks the UI
                        // thread.
                        WaitForm.Show(Application.ProductName, "Importwanie projektu z pliku XML zgodnego z NORDARIA...");
                        Application.DoEvents();

                        // Same shape as FromNORDARIA, but the controller reads a plain XML file
                        // instead of an archive.
                        var projectFile = NORDARIA.Controller.ExecuteXml(dialog.FileName, out fileName);
                        if (projectFile != null)
                        {
                            string XmlDoc = File.ReadAllText(projectFile.XmlFilePath);
                            XElement temp = Xml2Html.GetHtml(ref XmlDoc, projectFile.ZipxFile);

                            //stwórz plik tymczasowy 
                            temp.Save(projectFile.TempHtmlFilePath);

                            //załącz efekt edycji 
                            projectFile.ZipxFile.AppendFile(ZipxFiles.VELVENEX_EDIT, temp.ToByteArray());

                            fileName = projectFile.OriginalFileName;

                            return projectFile;
                        }
                    }
                }
            }
            finally
            {
                WaitForm.Hide();
            }
            return null;
        }

        /// <summary>
        /// Wklej tabelę z arkusza kalkulacyjnego.
        /// </summary>
        public void FromExcel()
        {
            // Imports into the element currently selected in the editor, which may be null.
            FromExcel(this.CurrentElement);
        }

        /// <summary>
        /// Wklej tabelę z arkusza kalkulacyjnego dołączając ją jako potomka do węzła rodzica.
        /// </summary>
        /// <param name="parent">Węzeł do którego będą dołączone dane z arkusza kalkulacyjnego.</param>
        public void FromExcel(HtmlElement parent)
        {
            // XmlDoc is never filled in this method, so the COM error handler always receives an
            // empty string.
            string XmlDoc = string.Empty;

            try
            {
                using (var dialog = new OpenFileDialog())
                {
                    dialog.Title = "Importuj arkusz kalkulacyjny";
                    dialog.Filter = "Arkusz programu Microsoft Excel (*.xls; *.xlsx)|*.xls; *.xlsx";

                    bool wait = WaitForm.IsVisible();
                    WaitForm.Hide();

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        if (wait) WaitForm.Show();
                        // Reads the first worksheet flag as false and appends the resulting table
                        // at once.
                        FromExcel(parent, dialog.FileName, false, true);
                    }
                }
            }
            catch (COMException comex)
            {
                // COM errors are handled separately from all other exceptions by
                // catchCOMException, which gets the "tabela" element name.
                catchCOMException(XmlDoc, "tabela", comex);
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas importowania arkusza kalkulacyjnego." + Environment.NewLine +
                   "Opis błędu:" + Environment.NewLine + Environment.NewLine + ex.Message);
            }
            finally
            {
                // The project is marked modified even when the dialog was cancelled or the import
                // failed.
                IsModified = true;
            }
        }

        /// <summary>
        /// Wczytaj jeden z arkuszy z Excela i dołącz do parenta
        /// </summary>
        /// <param name="parent">Rodzic (czyli edytowany element)</param>
        /// <param name="filename">Nazwa pliku</param>
        /// <param name="appendTable">Czy od razu wczytaj dodać tabelę do edytowanego dokumentu</param>
        public string FromExcel(HtmlElement parent, string filename, bool firstWorkSheet, bool appendTable)
        {
            // The sheet is turned into an HTML table string. An empty or null result skips all DOM
            // changes and is returned to the caller as is.
            string ReturnValue = Excel.Controller.GetHtmlTableString(filename, firstWorkSheet);

            if (!string.IsNullOrEmpty(ReturnValue))
            {
                if (appendTable)
                {
                    // A null parent is passed on to appendTextElement unchanged. A non-null parent
                    // is first resolved through getRealParent.
                    if (parent != null)
                    {
                        parent = getRealParent(parent);
                    }

                    // The table is wrapped in a new div of class "tabela", which becomes the
                    // current element before the editor reloads.
                    var e = appendTextElement("tabela", string.Empty, parent, "div");
                    e.InnerHtml = ReturnValue;
                    e.FixNbsp();
                    this.CurrentElement = e;

                    this.reload(false);
                }
            }

            // The HTML string is returned even when appendTable is false, so callers can use the
            // table without inserting it.
            return ReturnValue;
        }

        public void FromLapx(HtmlElement parent, bool asAttachment)
        {
            // The parent id is captured before the dialog opens. Merging below works on a freshly
            // parsed XML copy, where elements are found by id and not by HtmlElement reference.
            parent = this.getRealParent(parent);
            string parentId = parent != null ? parent.Id : null;

            string XmlDoc = string.Empty;

            try
            {
                using (var dialog = new OpenFileDialog())
                {
                    dialog.Title = "Importuj zawartość z innego pliku";
                    dialog.Filter = "Plik VELVENEX Legislator (*.zipx)|*.zipx";

                    bool wait = WaitForm.IsVisible();
                    WaitForm.Hide();

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        if (wait) WaitForm.Show();

                        using (var f = ZipxController.Open(dialog.FileName))
                        {

                            // Only the VELVENEX_EDIT entry of the chosen archive is merged. Any
                            // missing, empty, unparsable or bodyless step ends the method
                            // silently, with only the finally block running.
                            byte[] data = f.GetFile(ZipxFiles.VELVENEX_EDIT);

                            if (data != null)
                            {
                                XmlDoc = Encoding.UTF8.GetString(data);
                                if (!string.IsNullOrEmpty(XmlDoc))
                                {
                                    XElement root = XElementEx.ParseEx(XmlDoc.Trim());
                                    if (root != null)
                                    {
                                        // The body element is looked up in the root's own
                                        // namespace, so documents with a namespaced root still
                                        // match.
                                        XName tagName = XName.Get("body", root.Name.NamespaceName);

                                        XElement bodyTag = root.Element(tagName);
                                        if (bodyTag != null)
                                        {
                                            // The current editor content is saved and reparsed.
                                            // The incoming elements are merged into that XML, not
                                            // into the live browser DOM.
                                            string xmlDoc = this.SaveEditorVersion(false);

                                            XElement current = XElementEx.ParseEx(xmlDoc);
                                            if (current != null)
                                            {
                                                XElement appendTo = null;

                                                // Without a parent the content goes to the end of
                                                // body. Otherwise it goes to the first element, self
                                                // included, whose id equals the parent id. If none
                                                // matches, nothing is merged.
                                                if (parentId == null)
                                                {
                                                    //dołączaj do body
                                                    appendTo = current.Element(XName.Get("body", current.Name.NamespaceName));
                                                }
                                                else
                                                {
                                                    appendTo = current.DescendantsAndSelf().Where(xe => XElementExtensions.Value(xe.Attribute("id")) == parentId).FirstOrDefault();
                                                }

                                                if (appendTo != null)
                                                {
                                                    //Wyłuskaj wszystkie załączniki binarne i do edytowanego dokumentu zamień ich nazwy na nowe
                                                    foreach (string fileAttachment in f.GetBinaryAttachmentsList())
                                                    {
                                                        //Jeżeli znaleźliśmy już plik załącznika w definicji edytowanego dokumentu i jest zdefiniowany plik zewnętrzny, to na taki sam plik zamieniamy załącznik w wejściowym pliku projektu
                                                        //W ten sposób obsłużymy przypadek kiedy próbujemy dołączyć dokument, który zawiera załącznik zamieszczony w pliku zewnętrznym.
                                                        //Dzięki temu nie będziemy mieli sytuacji, że facet będzie widział w dokumencie obrazek wejściowy, a i tak w paczce rezultacie będzie miał to co miał wcześniej w dokumencie docelowym, 
                                                        //ale mimo wszytko wyektrahuje z rezultatu obrazek z którego korzysta edytowany dokument.

                                                        string fileAttachmentPath = Path.Combine(this.ProjectFile.ProjectDir, fileAttachment);

                                                        // An attachment whose file is not yet in the project
                                                        // directory is extracted under its own name.
                                                        if (!File.Exists(fileAttachmentPath))
                                                        {
                                                            ZipxFiles.ExtractFile(f, fileAttachment, this.ProjectFile.ProjectDir);
                                                        }
                                                        else
                                                        {
                                                            // When the file name is already taken, only the
                                                            // first element of class "zalacznik_nazwa_pliku" in
                                                            // the current document whose text is that name is
                                                            // renamed.
                                                            var elems = current.DescendantsAndSelf().Where(xe => XElementExtensions.Value(xe.Attribute("class")) == "zalacznik_nazwa_pliku" && XElementExtensions.Value(xe) == fileAttachment);
                                                            if (elems.Count() > 0)
                                                            {
                                                                var elem = elems.FirstOrDefault();
                                                                // The new name inserts ".a" before the extension,
                                                                // e.g. "rys1.png" becomes "rys1.a.png". The incoming
                                                                // file is extracted under that name beside the
                                                                // existing one. If no element refers to the name,
                                                                // nothing is extracted and the existing file stays.
                                                                string newName = Path.GetFileNameWithoutExtension(fileAttachment) + ".a" + Path.GetExtension(fileAttachment);
                                                                elem.Value = newName;
                                                                ZipxFiles.ExtractFileAs(f, fileAttachment, Path.Combine(this.ProjectFile.ProjectDir, newName));
                                                            }
                                                        }
                                                    }

                                                    //Zdejmijemy metryczki dołączanych dokumentów, bo chyba nie o to biega żeby je dołączać przecież to raczej listy.

                                                    bodyTag.VELVENEX_RemoveAnyElementWhereClassName("metryczka");

                                                    // As an attachment, the incoming body elements go
                                                    // into a new "zalacznik" div. It gets a fixed
                                                    // "Załącznik 1" number div and a title div holding
                                                    // the act's title, or "Tytuł" when the title is
                                                    // empty. Each new div gets a generated id.
                                                    if (asAttachment)
                                                    {
                                                        string strTitle = "Tytuł";
                                                        if (!string.IsNullOrEmpty(f.LegalAct.Mark.Title)) strTitle = f.LegalAct.Mark.Title;

                                                        var zalacznik = new XElement("div",
                                                            new XAttribute("id", string.Empty.GenerateId()),
                                                            new XAttribute("class", "zalacznik"),
                                                            new XElement("div", new XAttribute("id", string.Empty.GenerateId()), new XAttribute("class", "nr"), new XText("Załącznik 1")),
                                                            new XElement("div", new XAttribute("id", string.Empty.GenerateId()), new XAttribute("class", "tytul"), new XText(strTitle)));

                                                        foreach (var xe in bodyTag.Elements())
                                                        {
                                                            zalacznik.Add(xe.Clone());
                                                        }

                                                        appendTo.Add(zalacznik.Clone());
                                                    }
                                                    else
                                                    {
                                                        //Dołącz bez załącznika

                                                        foreach (var xe in bodyTag.Elements())
                                                        {
                                                            // Without wrapping, the incoming body's child
                                                            // elements are added directly at the end of the
                                                            // target element.
                                                            appendTo.Add(xe.Clone());
                                                        }
                                                    }

                                                    //Zapisz dokument

                                                    this.SaveEditorVersion(current, false);

                                                    //Zbuduj nowe drzewo
                                                    BuildTree(current);

                                                    //Refresh editor
                                                    this.Editor.Refresh();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // When content was read from the archive, the error report includes that raw
                // content. If showing the report itself fails, a plain error box is used instead.
                if (!string.IsNullOrEmpty(XmlDoc))
                {
                    //czasami dostajemy obraz html, dlatego lepiej dostrzec błąd 
                    //jeżeli nie można obsłużyc tego co wyjmujemy ?
                    try
                    {
                        this.ShowEditorError(XmlDoc, ex);
                    }
                    catch
                    {
                        VelvenexMessageBox.ShowException(ex, "Błąd podczas dołączania zawartości pliku do dokumentu." + Environment.NewLine +
                        "Opis błędu:" + Environment.NewLine + Environment.NewLine + ex.Message);
                    }
                    return;
                }

                VelvenexMessageBox.ShowException(ex, "Błąd podczas dołączania zawartości pliku do dokumentu." + Environment.NewLine +
                   "Opis błędu:" + Environment.NewLine + Environment.NewLine + ex.Message);
            }
            finally
            {
                // The modified flag is set even after a cancel or an error.
                IsModified = true;
            }
        }

        public void ImportWordOrExcelTable()
        {
            // Reads HTML-format text from the clipboard, which is where table content copied from
            // office programs is usually placed.
            string html = ClipboardExtensions.GetHtmlText();
            ImportWordOrExcelTable(html);
        }

        public void ImportWordOrExcelTable(string html)
        {
            // Pastes into the element currently selected in the editor.
            ImportWordOrExcelTable(this.CurrentElement, html);
        }

        public void ImportWordOrExcelTable(HtmlElement parent, string html)
        {
            base.DoProgress("Wklejanie tabeli...");
            if (!string.IsNullOrEmpty(html))
            {
                try
                {
                    //Tu wklejamy tylko tabelę
                    if (!string.IsNullOrEmpty(html))
                    {
                        // Keeps only the part from "<html" through the end of "</html>". In a
                        // clipboard fragment like "Version:...<html>...</html>", the header before
                        // the tag is dropped. If "<html" is missing, IndexOf gives -1, Substring
                        // throws, and the catch below reports it.
                        html = html.Substring(html.ToLower().IndexOf("<html"));
                        html = html.Substring(0, html.ToLower().IndexOf("</html>") + 7);

                        // A null table means nothing recognisable was found, and the editor is
                        // left untouched apart from the finally block.
                        var table = XlsToHtml.ParseXlsTableData(html, false);
                        if (table != null)
                        {
                            if (parent != null)
                            {
                                parent = getRealParent(parent);
                            }

                            // An element whose InnerText reads as null is looked up again by id in
                            // the current document before anything is appended to it.
                            if (parent != null && parent.InnerText == null)
                            {
                                parent = this.Editor.Document.GetElementById(parent.Id);
                                Application.DoEvents();
                            }

                            var e = appendTextElement("tabela", string.Empty, parent, "div");
                            e.InnerHtml = XElementExtension.ToString(table, new string[] { "tr", "td" });
                            e.FixNbsp();

                            this.CurrentElement = e;
                            // The new table is saved and the tree rebuilt from the saved XML, so
                            // the tree includes the pasted table.
                            string xmlDoc = this.SaveEditorVersion(false);

                            BuildTree(XElementEx.ParseEx(xmlDoc));
                            this.Editor.Refresh();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logging is wrapped on its own so a logging failure cannot stop the user from
                    // seeing the error.
                    try
                    {
                        ConfigFile.LogException("Nie można wkleić tej zawartości.", ex);
                    }
                    catch { }

                    try
                    {
                        this.ShowEditorError(html, ex);
                    }
                    catch
                    {
                        VelvenexMessageBox.ShowException(null, "Nie można wkleić tej zawartości.");
                    }
                }
                finally
                {
                    // Clearing both flags makes the next InitEditor call redo edit-mode setup and
                    // reattach the body event handlers.
                    _editorInitialized = false;
                    _eventsInitialized = false;
                    IsModified = true;
                    base.DoProgress("Gotowe");
                }
            }
        }

        private void ShowEditorError(string dataToSend, Exception ex)
        {
            Assembly Asm = Assembly.GetExecutingAssembly();
            AutoLoginData login = ConfigFile.GetAutoLoginData();
            RegistrationData reg = ConfigFile.GetRegistrationData();
            // The report header holds the date, product name, assembly version, the auto-login
            // user and the registration state. The content that failed to paste is appended below
            // the dashed line.
            string msg = "RAPORT BŁĘDU" + Environment.NewLine +
                 "Data: " + DateTime.Now.ToShortDateStringPL() + Environment.NewLine +
                 "Aplikacja: " + Application.ProductName + Environment.NewLine +
                 "Wersja: " + AssemblyInformation.GetAssemblyVersion(Asm) + Environment.NewLine +
                  "Użytkownik: " + login.Login + Environment.NewLine +
                  "Dostawca: " + reg.State + Environment.NewLine + Environment.NewLine +
                  "Wklejana zawartość" + Environment.NewLine + "----------------------------------" + Environment.NewLine;

            SolmerenMessageBox.Show("Nie można wkleić tej zawartości.", msg + dataToSend, ex);
        }

        /// <summary>
        /// Inicjalizuje komponent edycji tekstu w dokumencie.
        /// </summary>
        public void InitEditor()
        {
            try
            {
                // Returns without changes while the browser is still loading. Callers are expected
                // to call InitEditor again later.
                if (this.wb.IsBusy) return;

                if (this.ProjectFile.IsLocked)
                {
                    //This makes the text not editable in the browser - do not know why current version IE's the text "disabled"
                    try
                    {
                        // A locked project is switched to browse mode on every call, before the
                        // initialization branch.
                        this.wb.Document.ExecCommand("BrowseMode", false, null);
                    }
                    catch (Exception ex)
                    {
                        ConfigFile.LogException(ex);
                    }
                }

                // set the designMode property to 'On' turns on text editing support
                if (!_editorInitialized)
                {
                    try
                    {
                        // Without the temporary HTML file there is nothing to load, and the flag
                        // stays false so a later call tries again.
                        if (!File.Exists(this.ProjectFile.TempHtmlFilePath)) return;

                        //tylko raz wczytujemy dokument 
                        if (!this._documentLoaded)
                        {
                            // The file is navigated to only once per control. Later calls that
                            // reach this point while Document is still unavailable throw into the
                            // catch and keep retrying.
                            this.wb.Navigate(this.ProjectFile.TempHtmlFilePath);
                            this._documentLoaded = true;
                        }

                        if (this.wb.Document == null)
                        {
                            // Throwing here leaves _editorInitialized false through the catch
                            // below, so the next call repeats setup.
                            throw new Exception("Document missing");
                        }

                        if (this.wb.Document.DomDocument == null)
                        {
                            throw new Exception("DomDocument missing");
                        }

                        try
                        {
                            if (!this.ProjectFile.IsLocked)
                            {
                                this.wb.Document.ExecCommand("EditMode", false, null);
                            }
                        }
                        catch (Exception ex)
                        {
                            ConfigFile.LogException(ex);
                        }

                        // The method returns right after the first successful setup. Event
                        // handlers are therefore attached on a later call, through the else path.
                        _editorInitialized = true;
                    }
                    catch
                    {
                        //trzeba odczekać trochę czasu bo jeszcze się nie zainicjował 
                        //obiekt przeglądarki
                        _editorInitialized = false;
                    }
                    return;
                }
                else
                {
                    if (!this.ProjectFile.IsLocked)
                    {
                        try
                        {
                            // On later calls for an unlocked project, edit mode is reapplied if
                            // the document's designMode is not "On". Errors here are ignored.
                            IHTMLDocument2 doc = Editor.Document.DomDocument as IHTMLDocument2;
                            if (doc.designMode != "On")
                            {
                                this.wb.Document.ExecCommand("EditMode", false, null);
                            }
                        }
                        catch { }
                    }
                }

                if (!_eventsInitialized)
                {
                    // Existing handlers are removed before new ones are added, so repeated
                    // initialization does not stack duplicate handlers.
                    EventUtilities.ClearInvocationList("GotFocus", this.wb.Document);

                    EventUtilities.ClearInvocationList("KeyDown", this.wb.Document.Body);
                    EventUtilities.ClearInvocationList("KeyUp", this.wb.Document.Body);
                    EventUtilities.ClearInvocationList("MouseDown", this.wb.Document.Body);
                    EventUtilities.ClearInvocationList("ContextMenuShowing", this.wb.Document);
                    EventUtilities.ClearInvocationList("Drag", this.wb.Document.Body);
                    EventUtilities.ClearInvocationList("DragEnd", this.wb.Document.Body);

                    try
                    {
                        this.wb.Document.Body.KeyDown += new HtmlElementEventHandler(editorControl_KeyDown);
                        this.wb.Document.Body.KeyUp += new HtmlElementEventHandler(editorialControl_KeyUp);

                        this.wb.Document.Body.Drag += new HtmlElementEventHandler(Body_Drag);
                        this.wb.Document.Body.DragEnd += new HtmlElementEventHandler(Body_DragEnd);
                    }
                    catch
                    {
                        // A failure while attaching any group of handlers resets both flags, so
                        // the whole setup is redone on the next call.
                        this._editorInitialized = false;
                        this._eventsInitialized = false;
                        return;
                    }

                    try
                    {
                        this.wb.Document.Body.MouseDown += new HtmlElementEventHandler(Body_MouseDown);
                    }
                    catch
                    {
                        _editorInitialized = false;
                        _eventsInitialized = false;
                        return;
                    }

                    try
                    {
                        this.wb.Document.ContextMenuShowing += new HtmlElementEventHandler(Document_ContextMenuShowing);
                    }
                    catch
                    {
                        _editorInitialized = false;
                        _eventsInitialized = false;
                        return;
                    }

                    _eventsInitialized = true;
                }
            }
            catch
            {
                _editorInitialized = false;
                _eventsInitialized = false;
            }
        }

        void Body_DragEnd(object sender, HtmlElementEventArgs e)
        {
            // Setting ReturnValue to false cancels the browser's default drag action, so content
            // cannot be dragged around inside the document.
            if (e != null) e.ReturnValue = false;
        }

        void Body_Drag(object sender, HtmlElementEventArgs e)
        {
            if (e != null) e.ReturnValue = false;
        }

        /// <summary>
        /// Focus na body
        /// </summary>
        private void SuperFocus()
        {
            try
            {
                // Pending messages are processed first so the document and body exist before focus
                // is set. Errors are logged rather than thrown.
                Application.DoEvents();
                if (this.Editor.Document != null && this.Editor.Document.Body != null)
                {
                    this.Editor.Document.Body.Focus();
                }
            }
            catch (Exception ex)
            {
                ConfigFile.LogException(ex);
            }
        }

        private void SuperFocus(HtmlElement e)
        {
            if (e != null)
            {
                try
                {
                    SuperFocus();
                    try
                    {
                        // An element that returns null InnerText is replaced by a fresh lookup by
                        // id. ScrollIntoView(true) then aligns it with the top of the view.
                        if (e.InnerText == null)
                        {
                            e = Editor.Document.GetElementById(e.Id);
                        }
                        if (e != null)
                        {
                            e.ScrollIntoView(true);
                        }
                    }
                    catch { }
                }
                catch (Exception ex)
                {
                    ConfigFile.LogException(ex);
                }
            }
        }

        public Image GetPreviewThumbnail()
        {
            // The preview tab is selected and messages pumped so the panel has been painted before
            // the screenshot is taken.
            if (this.tabs.SelectedTabPage != this.tabPreview)
            {
                this.tabs.SelectedTabPage = this.tabPreview;
                System.Windows.Forms.Application.DoEvents();
            }

            System.Windows.Forms.Application.DoEvents();
            var ss = this.pnlPreview.Size;
            // The capture width is reduced by 20 pixels before the 178 x 256 thumbnail is made,
            // e.g. a 620-pixel-wide panel is captured 600 pixels wide.
            ss.Width = ss.Width - 20;
            return this.pnlPreview.GetScreenshot(ss).GetThumbnailImage(178, 256);
        }

        public Boolean UseSmartItemAppending
        {
            get
            {
                // The setting is read from the administrative configuration on first access and
                // cached in the nullable field for later calls.
                if (m_UseSmartItemAppending == null)
                {
                    m_UseSmartItemAppending = ConfigFile.GetAdministrativeData().SmartItemAppending;
                }

                return m_UseSmartItemAppending.Value;
            }
        }

        public HtmlElement GetElementAtCursorPosition()
        {
            try
            {
                // The id of the parent element of the current text range is looked up in the
                // document. Any failure returns CurrentElement instead.
                string id = this.wb.TextRange().parentElement().id;
                return this.wb.Document.GetElementById(id);
            }
            catch { }
            return this.CurrentElement;
        }
        #endregion
    }
}
