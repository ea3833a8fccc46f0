/*
 * Handles export for the project editor: exports in a chosen format, builds NORDARIA ZIP packages,
 * imports images into the HTML editor, and writes PDF and XML files. convertTo asks for a target,
 * then saveAndExport writes unsaved editor content into the project XML and exports the XML of the
 * selected tab through Controller.Export. NORDARIA export fills a "NORDARIA" folder next to the
 * temp HTML file with a rewritten copy of the project XML, the PDF and every file whose name
 * starts with "Zalacznik", then zips that folder. Imported images are copied into the project
 * folder under "Zalacznik" names, so later NORDARIA exports pick them up. The wait form is hidden
 * while each modal dialog is open and shown again afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using Solmeren.Common;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Security.Forms;
using Solmeren.Security.SBXML.Signing;
using VELVENEX.Project.Bestia;
using VELVENEX.Project.Bestia.Images;
using VELVENEX.Export;
using Solmeren.WindowsForms.Splash;
using VELVENEX.Configuration.Export;
using Solmeren.Zipx.Package.Properties.Formatting;
using Ionic.Zip;
using Solmeren.Zipx;
using Solmeren.Zipx.Common;
using Solmeren.ProjectsCommon.Sute;
using VELVENEX.Project.Doc;
using Solmeren.ProjectsCommon.VELVENEX;

namespace VELVENEX.Project
{
    /// <summary>
    /// Formularz dla pliku projektu
    /// </summary>
    public partial class ProjectFileControl : VELVENEX.ProjectFileControlBase
    {
#region EXPORT
        
        /// <summary>
        /// Picks the export target for one format and hands it to saveAndExport. extenstion is a
        /// filter pattern such as "*.docx". When removePolishChars is set, the Polish characters
        /// are stripped from the suggested name and from the chosen name. Every error is shown in a
        /// message box and does not reach the caller.
        /// </summary>
        void convertTo(string extenstion, string filter, ExportSaveFormat format, string lapxFileName, bool removePolishChars)
        { 
            try
            {
                // Page-image formats write several files, so the user picks a folder instead of a
                // file, and the first file name is built from "Strona01" plus the extension.
                if (format == ExportSaveFormat.HTMLS 
                    || format == ExportSaveFormat.JPEG
                    || format == ExportSaveFormat.BMP
                    || format == ExportSaveFormat.PNG)
                {
                    using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                    {
                        dlg.Description = "Wybierz katalog, do którego zostaną zapisane kolejne strony dokumentu jako obrazy.";
                        dlg.ShowNewFolderButton = true;
                        // The wait form is hidden so that it does not cover the modal dialog. If
                        // the dialog is cancelled, nothing is exported, but the finally block
                        // still shows the wait form again.
                        WaitForm.Hide();
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            WaitForm.Show();
                            string fileName = Path.Combine(dlg.SelectedPath, @"Strona01" + extenstion.Remove("*"));
                            saveAndExport(format, fileName);
                        }
                    }                    
                }
                else
                {
                    using (SaveFileDialog dlg = new SaveFileDialog())
                    {
                        dlg.DefaultExt = extenstion;
                        dlg.Filter = filter;
                        System.Windows.Forms.FileDialogHelper.SetInitialDirectory(dlg, "Eksport", format.GetDescription());
                        if (!string.IsNullOrEmpty(lapxFileName))
                        {
                            // The default name is the project file name with ".zipx" replaced by
                            // the bare extension. For example, lapxFileName "C:\p\Akt.zipx" with
                            // "*.docx" gives "Akt.docx". Replace acts on every ".zipx" in the
                            // name, not only the ending.
                            string fileName = Path.GetFileName(lapxFileName).Replace(@".zipx", extenstion.Replace(@"*", string.Empty));
                            if (removePolishChars)
                            {
                                fileName = fileName.RemovePolishChars();
                            }
                            dlg.FileName = fileName;
                        }
                        WaitForm.Hide();
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            WaitForm.Show();
                            string fileName = dlg.FileName; 
                            // Only the file-name part is changed. The folder the user picked stays
                            // exactly as chosen, so the target directory still exists.
                            if (removePolishChars)
                            {
                                string directory = Path.GetDirectoryName(dlg.FileName);
                                string name = Path.GetFileName(dlg.FileName);
                                fileName = Path.Combine(directory, name.RemovePolishChars());
                            }
                            saveAndExport(format, fileName);
                        }
                    }
                }                
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas zapisu pliku.\r\nOpis błędu:\r\n\r\n" + ex.Message);
            }
            finally
            {
                // Forces a full collection and waits for finalizers after each export attempt,
                // whether it succeeded, failed or was cancelled. Then the cursor is reset and
                // "Gotowe" is reported.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                Cursor.Current = Cursors.Default;
                DoProgress("Gotowe");
                WaitForm.Show();
            } 
        } 

        /// <summary>
        /// Does nothing for an empty name. On the main tab, it first brings the project XML up to
        /// date with the editor, then exports. On the TJ and TH tabs, it exports their own XML
        /// files without saving. In both cases it copies attachments and then offers to open the
        /// result.
        /// </summary>
        void saveAndExport(ExportSaveFormat format, string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                if (tabs.SelectedTabPage != tabTH && tabs.SelectedTabPage != tabTJ)
                {
                    // Runs only for an unlocked, modified project. The editor version is saved to
                    // the temp HTML, and that HTML is converted to XML and written over
                    // ProjectFile.XmlFilePath. If the conversion returns null, IsModified stays
                    // true and the export reads the older XML.
                    if (!ProjectFile.IsLocked && IsModified)
                    {
                        SaveEditorVersion(false);
                        XElement x = System.Xml.Html2Xml.GetXmlAsync(File.ReadAllText(ProjectFile.TempHtmlFilePath, Encoding.UTF8), CurrentProjectInfo, false);
                        if (x != null)
                        {
                            x.Save(ProjectFile.XmlFilePath);
                            IsModified = false;
                        }
                    }
                    // The fifth argument is true for every application type except LegalAct. The
                    // main tab always exports with SuteViewType.Full.
                    Controller.Export(format, ProjectFile.XmlFilePath, Options, fileName, ApplicationType != Solmeren.ProjectsCommon.VELVENEX.APXType.LegalAct, SuteViewType.Full);
                }
                else
                {
                    if (tabs.SelectedTabPage == tabTJ)
                    {
                        Controller.Export(format, TjXmlFilePath, Options, fileName, ApplicationType != APXType.LegalAct, SuteViewType.MoveStosunkowo);
                    }
                    if (tabs.SelectedTabPage == tabTH)
                    {
                        Controller.Export(format, ThXmlFilePath, Options, fileName, ApplicationType != APXType.LegalAct, SuteViewType.OpinionAndJustification);
                    }
                }

                // XSP is the only format that passes false to CopyAttachments. Every other format
                // passes true.
                if (format == ExportSaveFormat.XSP)
                {
                    CopyAttachments(fileName, false);
                }
                else
                {
                    CopyAttachments(fileName, true);
                }

                // For folder formats, this check looks only at the "Strona01" file built in
                // convertTo. The open prompt appears only when that path exists after the export.
                if (File.Exists(fileName))
                {
                    if (VelvenexMessageBox.ShowQuestion("Czy otworzyć plik ?") == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start(fileName);
                    }
                }
            }
        }
#endregion

#region NORDARIA
        
        /// <summary>
        /// Exports to nordaria.
        /// </summary>
        /// <param name="lapxFileName">Name of the lapx file.</param>
        /// <returns></returns>
        public string ToNORDARIA(string lapxFileName)
        {
            // Stays empty when the dialog is cancelled, when it returns no name or when the export
            // throws. In those cases the caller gets string.Empty instead of a path.
            string fileName = string.Empty; 
            try
            {
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    System.Windows.Forms.FileDialogHelper.SetInitialDirectory(dlg, "Eksport", ExportType.NORDARIA.GetDescription());                    
                    dlg.DefaultExt = @"*.zip";
                    dlg.Filter = "Plik projektu MSWiA NORDARIA (*.zip)|*.zip";
                    if (!string.IsNullOrEmpty(lapxFileName))
                    {
                        dlg.FileName = Path.GetFileName(lapxFileName).Replace(@".zipx", @".zip");
                    }

                    // Remembers whether the wait form was visible, so that after the dialog it is
                    // shown again only if it was visible before.
                    var waitFormVisible = WaitForm.IsVisible();
                    WaitForm.Hide();
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        if (waitFormVisible) WaitForm.Show();
                        if (!string.IsNullOrEmpty(dlg.FileName))
                        {
                            // Calls the overload with doShow false, so no completion message
                            // appears. fileName is assigned only after the export returns, so an
                            // exception leaves it empty.
                            ToNORDARIA(dlg.FileName, false);
                            fileName = dlg.FileName;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas eksportowania do formatu NORDARIA.\r\nOpis błędu:\r\n\r\n" + ex.Message);
            } 
            return fileName;
        } 

        /// <summary>
        /// Służy do eksportowania projektu do pliku ZIP kompatybilnego z Edytorem MSWiA.
        /// </summary>
        public void ToNORDARIA(string fileName, bool doShow)
        {   
            // Has no catch block, so exceptions reach the caller; the dialog-based overload
            // catches and shows them. When the user declines the signature warning, the method
            // returns before it touches the staging folder, and finally still reports "Gotowe".
            DoProgress("Eksportowanie do do pliku projektu Edytora MSWiA...");
            try
            {
                // A locked project is exported as it is, without saving. Otherwise the project is
                // saved first, so the XML and temp PDF copied below match the editor.
                if (!ProjectFile.IsLocked) Save(true, false, false, false);
                if (ProjectFile.IsSigned)
                {
                    if (VelvenexMessageBox.ShowQuestion("Uwaga!\r\nPodczas eksportu do pliku NORDARIA zawartość pliku XML zostanie zmieniona.\r\n" +
                        "Złożone podpisy elektroniczne zostaną usunięte ponieważ po zmianie zawartości pliku w XML\r\n" +
                        "pozytywna weryfikacja okazałaby się niemożliwa.\r\n\r\n" +
                        "Wyeksportowany plik należy sprawdzić pod kątem zgodności elementów, a następnie\r\n" +
                        "ponownie podpisać za pomocą aplikacji dostarczonej przez MSWiA do składania\r\n" +
                        "bezpiecznego podpisu elektronicznego.\r\n\r\n" +
                         @"Czy na pewno chcesz kontynuować proces eksportowania projektu do formatu NORDARIA?") == DialogResult.No)
                    { return; }
                }                
                //logika
                string dir = Path.GetDirectoryName(ProjectFile.TempHtmlFilePath);
                // The NORDARIA staging folder sits next to the temp HTML and is reused across exports.
                // Files already in it are overwritten by File.Copy, but leftovers from earlier
                // runs are not deleted and end up in the archive.
                string nordariaDir = Path.Combine(dir, "NORDARIA");

                if (!Directory.Exists(nordariaDir))
                {
                    Directory.CreateDirectory(nordariaDir);
                }
                //1. skopiowanie XML (z folderu Temp)
                if (File.Exists(ProjectFile.XmlFilePath))
                {
                    // The project XML is copied with overwrite, and the rewriting below works on
                    // this copy. The project's own XML is left unchanged.
                    File.Copy(ProjectFile.XmlFilePath, Path.Combine(nordariaDir, ZipxFiles.XML.FileName), true);
                }

                DoProgress("Przygotowanie pliku XML...");
                if (File.Exists(Path.Combine(nordariaDir, ZipxFiles.XML.FileName)))
                {
                    XElement x = XElementEx.Load(Path.Combine(nordariaDir, ZipxFiles.XML.FileName));
                    prepareNordariaXml(x);
                    x.Save(Path.Combine(nordariaDir, ZipxFiles.XML.FileName));
                }
                //twozenie pdf-a i dodanie do archiwum
                DoProgress("Dodanie pliku PDF...");
                // If no temp PDF exists, the archive is built without a PDF.
                if (File.Exists(ProjectFile.TempPdfFilePath))
                {
                    // For a signed project the PDF is regenerated before copying. The NORDARIA XML has
                    // its signatures removed, and the prompt above warns that they are lost.
                    if (ProjectFile.IsSigned)
                    {
                        // This regenerates the PDF from the project XML into TempPdfFilePath
                        // itself. So the project's temp PDF is replaced as well, not only the copy
                        // placed in the archive.
                        ToPDF(ProjectFile.TempPdfFilePath, false, ProjectFile.XmlFilePath, Options, SuteViewType.Full);
                    }
                    File.Copy(ProjectFile.TempPdfFilePath, Path.Combine(nordariaDir, ZipxFiles.PDF.FileName), true);
                }
                DoProgress("Dodawanie załaczników...");
                //zalaczniki
                foreach (string fullName in Directory.GetFiles(dir))
                {
                    // Only top-level files of the temp folder are scanned, so the NORDARIA
                    // subfolder is never copied into itself. StartsWith here is case-sensitive, so
                    // a name such as "zalacznik1.png" is skipped.
                    if (Path.GetFileName(fullName).StartsWith("Zalacznik"))
                    {
                        File.Copy(fullName, Path.Combine(nordariaDir, Path.GetFileName(fullName)), true);
                    }
                }
                // pakowanie i zapisanie pliku
                DoProgress("Pakowanie do archiwum ZIP...");
                // The whole staging folder is packed into the chosen file, including any files
                // left in it by earlier runs.
                Ionic.Zip.ArchiveHelper.CreateArchive(fileName, nordariaDir, true);

                if (doShow)
                {
                    VelvenexMessageBox.ShowInformation("Proces eksportowania projektu aktu prawngo został zakończony.\r\n" +
                        "Plik z rozszerzeniem ZIP został zapisany we wskazanej lokalizacji.");
                }
            }
            finally
            {
                DoProgress("Gotowe");
            }
        }

        /// <summary>
        /// Packs a prepared folder into fileName. The catch block only rethrows, so the method
        /// either returns true or throws; it never returns false.
        /// </summary>
        bool saveNordariaFiles(string dir, string fileName)
        {
            try
            {
                DoProgress("Pakowanie do archiwum ZIP...");
                Ionic.Zip.ArchiveHelper.CreateArchive(fileName, dir, true);
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Signs the NORDARIA XML in dir and returns true only when SignAsync reports success. Any
        /// exception is shown in a message box and gives false. The finally block always hides the
        /// wait form and reports "Gotowe".
        /// </summary>
        bool signNordariaFiles(string dir)
        {
            try
            {
                DoProgress("Wybieranie i weryfikacja certyfikatów...");
                // The administrative settings decide the certificate rule and the signing date.
                // The proxy settings are copied field by field into the TSP settings passed to the
                // signer.
                var administrativeConfig = ConfigFile.GetAdministrativeData();
                var proxyData = ConfigFile.GetProxyData();
                TspProxySettings tsp = new TspProxySettings { UseProxy = proxyData.UseProxy, Address = proxyData.Address, UserName = proxyData.UserName, Port = proxyData.Port, Password = proxyData.Password };
                // Subscribes Controller_OnShowDialog on every call, before signing starts.
                SigningFormController.OnShowDialog += Controller_OnShowDialog;
                // Signs the NORDARIA XML in place, using the same path as source and target. The PDF
                // is rebuilt from the signed XML only when signing succeeds; otherwise the method
                // returns false.
                if (SigningFormController.SignAsync(Path.Combine(dir, ZipxFiles.XML.FileName), Path.Combine(dir, ZipxFiles.XML.FileName), true, 
                        !administrativeConfig.UseUnqualifiedCertificates, CounterSignOption.SigPropertiesQualifying, tsp, administrativeConfig.UseDocumentDateAsSigningDate ? ProjectFile.TempLegalActDate : DateTime.Now))
                {
                    // The wait form is shown only for the PDF step, and the finally block hides it
                    // again.
                    WaitForm.Show();
                    DoProgress("Utworzenia pliku PDF...");
                    this.ToPDF(Path.Combine(dir, ZipxFiles.PDF.FileName), false, Path.Combine(dir, ZipxFiles.XML.FileName), Options, SuteViewType.Full);
                    return true;
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                WaitForm.Hide();
                DoProgress("Gotowe");
            }
            return false;
        }

        /// <summary>
        /// Builds the same staging folder as ToNORDARIA but adds no PDF, and returns the folder
        /// path, which has the shape signNordariaFiles and saveNordariaFiles expect as dir. Unlike
        /// ToNORDARIA, it saves with Save(false, ...).
        /// </summary>
        string prepareNordariaFiles()
        {
            if (!ProjectFile.IsLocked)
            {
                // An unlocked project still marked Developing is promoted to Developed before the
                // save, so the exported XML carries the new status. Locked projects and every
                // other status are left unchanged.
                if (ProjectFile.TempLegalActStatus == LegalActStatus.Developing)
                {
                    ProjectFile.TempLegalActStatus = LegalActStatus.Developed;
                }
                DoProgress("Zapisywanie zmian w projekcie...");
                Save(false, false, false, false);
            }
            DoProgress("Przygotowanie plików w formacie MSWiA NORDARIA...");
            //logika
            string dir = Path.GetDirectoryName(ProjectFile.TempHtmlFilePath);
            string nordariaDir = Path.Combine(dir, "NORDARIA");

            if (!Directory.Exists(nordariaDir))
            {
                Directory.CreateDirectory(nordariaDir);
            }

            //1. skopiowanie XML (z folderu Temp)
            if (File.Exists(ProjectFile.XmlFilePath))
            {
                File.Copy(ProjectFile.XmlFilePath, Path.Combine(nordariaDir, ZipxFiles.XML.FileName), true);
            }

            DoProgress("Przygotowanie pliku XML...");
            if (File.Exists(Path.Combine(nordariaDir, ZipxFiles.XML.FileName)))
            {
                XElement x = XElementEx.Load(Path.Combine(nordariaDir, ZipxFiles.XML.FileName));
                prepareNordariaXml(x);
                x.Save(Path.Combine(nordariaDir, ZipxFiles.XML.FileName));
            }

            DoProgress("Dodawanie załaczników...");
            //zalaczniki
            foreach (string fullName in Directory.GetFiles(dir))
            {
                if (Path.GetFileName(fullName).StartsWith("Zalacznik"))
                {
                    File.Copy(fullName, Path.Combine(nordariaDir, Path.GetFileName(fullName)), true);
                }
            }
            return nordariaDir;
        }

        private void prepareNordariaXml(XElement x)
        {
            // Strips every "oid" attribute, trims attribute values and drops XAdES signature
            // elements, because the NORDARIA copy is rewritten and any existing signature could no
            // longer verify against it.
            x.VELVENEX_RemoveAnyAttribute("oid");
            x.VELVENEX_TrimAllAttributes();
            x.VELVENEX_RemoveAnyElement(@"Signature", "http://uri.etsi.org/01903/v1.3.2#");
            // All metryczka changes run only when that element exists. If it has no organ-wydajacy
            // child, the attribute of the same name must exist, otherwise reading .Value throws.
            XElement metryczka = x.VELVENEX_GetElement("metryczka");
            if (metryczka != null)
            {
                if (!metryczka.VELVENEX_HasElement("organ-wydajacy"))
                {
                    // The new element takes the root's namespace. For example,
                    // organ-wydajacy="Minister" plus a child przypis-organu-wydajacego nr="1"
                    // becomes <organ-wydajacy>Minister<przypis nr="1"/></organ-wydajacy>, inserted
                    // as the first child.
                    XElement organWydajacy = new XElement(XName.Get("organ-wydajacy", x.Name.NamespaceName));
                    organWydajacy.Add(new XText(metryczka.Attribute("organ-wydajacy").Value));
                    if (metryczka.VELVENEX_HasElement("przypis-organu-wydajacego"))
                    {
                        organWydajacy.Add(new XElement(XName.Get("przypis", x.Name.NamespaceName), new XAttribute("nr",
                            metryczka.VELVENEX_GetElement("przypis-organu-wydajacego").Attribute("nr").Value)));
                    }
                    metryczka.AddFirst(organWydajacy);
                }
                // The source child and both attribute forms are removed once they have been moved
                // into the element built above. Then Signature is removed again without a
                // namespace, and metryczka is renamed metryka.
                metryczka.VELVENEX_RemoveAnyElement("przypis-organu-wydajacego");
                x.VELVENEX_RemoveAnyAttribute("organ-wydajacy");
                x.VELVENEX_RemoveAnyAttribute("organ-wydajacy-m");
                x.VELVENEX_RemoveAnyElement("Signature");
                x.VELVENEX_RenameAnyElement("metryczka", "metryka");
            }
            // For each zalacznik_bin element, its tytul children are removed and the dashes are
            // stripped from its hash. For example, "AB-CD-EF" becomes "ABCDEF". Each of these
            // elements must carry a hash attribute, otherwise .Value throws.
            var zalacznikBin = x.Descendants().Where(xe => xe.Name.LocalName == "zalacznik_bin");
            if (zalacznikBin.Count() > 0)
            {
                foreach (var item in zalacznikBin)
                {
                    item.VELVENEX_RemoveAnyElement(@"tytul");  
                    item.Attribute("hash").Value = item.Attribute("hash").Value.Replace("-", string.Empty);
                }
            }
            // Matches nazwa and do-aktu elements through ContainsInTable. Each match copies its
            // text into a do-aktu attribute on its parent, but only if the parent has none yet, so
            // the first match under a parent wins. After that, all the elements themselves are
            // removed.
            var nazwa = x.Descendants().Where(xe => xe.Name.LocalName.ContainsInTable(true, "nazwa", "do-aktu"));
            if (nazwa.Count() > 0)
            {
                foreach (var item in nazwa)
                {
                    XElement parent = item.Parent;
                    if (parent != null)
                    {
                        if (parent.Attribute("do-aktu") == null)
                        {
                            parent.Add(new XAttribute("do-aktu", item.Value));
                        }
                    }
                }
                x.VELVENEX_RemoveAnyElement("nazwa");
                x.VELVENEX_RemoveAnyElement("do-aktu");
            }
            // Declares the xsi prefix and points schemaLocation at the NORDARIA schema. Calling this
            // twice on the same element would throw on the duplicate attribute, so each call must
            // get a freshly loaded document.
            XNamespace ns = "http://www.w3.org/2001/XMLSchema-instance";
            x.Add(new XAttribute(XNamespace.Xmlns + "xsi", ns.NamespaceName));
            x.Add(new XAttribute(ns + "schemaLocation", "http://www.crd.mswia.gov.pl/repo/ http://crd.gov.pl/xml/schematy/nordaria/2010/01/02/schemat.xsd"));
        }        
        #endregion

#region IMAGES
       
        /// <summary>
        /// Inserts images at the element currently selected in the editor.
        /// </summary>
        public void ImportImages()
        {
            ImportImages(CurrentElement);
        }

        /// <summary>
        /// Asks for images and places them under the real parent of e. Either each image goes into
        /// a new section of its own, or all images are appended to the parent's "text" element.
        /// Errors are shown in a message box, and the finally block marks the project as modified
        /// even when the dialog was cancelled.
        /// </summary>
        public void ImportImages(HtmlElement e)
        {     
            try
            {
                WaitForm.Show();
                HtmlElement p = this.getRealParent(e);
                // Thrown inside the try block, so the user sees this text in a message box and
                // nothing is inserted.
                if (p == null) throw new Exception("Nie można dodać elementu. Brak elementu nadrzędnego");
                WaitForm.Hide();
                ImportedImages imported = ImportImagesController.Show();
                WaitForm.Show();
                // ImportedImages.Empty is the result when nothing was chosen.
                if (imported != ImportedImages.Empty)
                {
                    if (imported.Images != null && imported.Images.Length > 0)
                    {
                        int i = 0;
                        if (imported.InsertImageInNewSection)
                        {
                            foreach (string image in imported.Images)
                            {
                                string pageStr = string.Empty;
                                if (imported.InsertImageOnNewPage)
                                {
                                    // The first image placed in an element of class "zalacznik"
                                    // gets a single space instead of "[Podział strony]", so no
                                    // page break comes before it. Later images, and images under
                                    // other parents, do get the break.
                                    if (i == 0 && p.GetClassName() == @"zalacznik")
                                    {
                                        pageStr = " ";
                                    }
                                    else
                                    {                                    
                                        pageStr = "[Podział strony]";
                                    }
                                }
                                // Once the document has changed, the held reference may no longer
                                // return InnerHtml, so the element is looked up again by Id. The
                                // new section is re-read the same way.
                                if(p.InnerHtml == null)
                                    p = this.Editor.Document.GetElementById(p.Id);
                                HtmlElement newSection = InsertSection(p, pageStr, false);
                                newSection = this.Editor.Document.GetElementById(newSection.Id);
                                if (newSection.InnerHtml != null)
                                {
                                    // One generated id serves as both the img id and part of the
                                    // file name. For an id "abc" and "C:\x.png", the result is
                                    // "Zalacznikabc.png" in the project folder.
                                    string imgId = "".GenerateId();
                                    // The image is copied into the project folder under a
                                    // "Zalacznik" name, so the NORDARIA export picks it up as an
                                    // attachment. File.Copy without overwrite throws if that name
                                    // already exists.
                                    string imgName = "Zalacznik" + imgId + Path.GetExtension(image);
                                    string srcFileName = Path.Combine(ProjectFile.ProjectDir , imgName ); 
                                    System.IO.File.Copy(image, srcFileName);
                                    HtmlElement txt = newSection.GetElementByClassName(@"text");
                                    if (txt != null)
                                    {
                                        // src is the bare file name, so the image resolves against
                                        // the project folder it was copied into.
                                        txt.InnerHtml += "<img src=\"" + imgName + "\" id=\"" + imgId + "\" style=\"border: 0px;\" />";
                                    }
                                }
                                // i counts the images handled so far; it is used only to detect
                                // the first image.
                                i++;
                            }
                            this.reload(false);
                        }
                        else
                        {
                            // This mode needs a "text" child in the parent, otherwise it throws.
                            // Every image, including the first, is preceded by "[Podział strony]".
                            // For example, two images give: break, image, break, image.
                            HtmlElement txt =  p.GetElementByClassName(@"text"); 
                            if (txt != null)
                            {
                                foreach (string image in imported.Images)
                                {
                                    txt.InnerHtml += "[Podział strony]";
                                    string imgId = "".GenerateId();
                                    string imgName = "Zalacznik" + imgId + Path.GetExtension(image);
                                    string srcFileName = Path.Combine(ProjectFile.ProjectDir, imgName );   //path do pliku
                                    System.IO.File.Copy(image, srcFileName); 
                                    txt.InnerHtml += "<img src=\"" + imgName + "\" id=\"" + imgId + "\" style=\"border: 0px;\" />";
                                }
                                this.reload(false);
                            }                             
                            else
                            {
                                throw new Exception("Nie można dodać obrazów do wskazanego elementu\r\nponieważ nie zawiera on podelementu tekstowego.");
                            }
                        }
                    } 
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {

                this.IsModified = true;
                WaitForm.Hide();
            }
        } 
#endregion

#region PDF

        /// <summary>
        /// The overload chain falls back to Options, then pdf2BIP = false, then the project XML
        /// path.
        /// </summary>
        public void ToPDF(string lapxFileName)
        {
            ToPDF(lapxFileName, Options);
        }

        public void ToPDF(string lapxFileName, DocumentOptionsData options)
        {
            ToPDF(lapxFileName, options, false);
        }

        public void ToPDF(string lapxFileName, DocumentOptionsData options, bool pdf2BIP)
        {
            ToPDF(lapxFileName, options, pdf2BIP, ProjectFile.XmlFilePath);
        }

        public void ToPDF(string lapxFileName, DocumentOptionsData options, bool pdf2BIP, string xmlFilePath)
        {
            if (string.IsNullOrEmpty(xmlFilePath)) xmlFilePath = ProjectFile.XmlFilePath;
            // True only when the caller passes an XML path other than the project's own. Such a
            // path is rendered directly without saving. An empty path falls back to the project
            // XML, so the flag is false.
            bool showPrompt = xmlFilePath != ProjectFile.XmlFilePath;
            try
            {
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    System.Windows.Forms.FileDialogHelper.SetInitialDirectory(dlg, "Eksport", ExportType.PDF.GetDescription());                    
                    dlg.DefaultExt = @"*.pdf";   
                    dlg.Filter = "Dokument Adobe Acrobat (*.pdf)|*.pdf";
                    if (!string.IsNullOrEmpty(lapxFileName))
                    {
                        // For example, "Akt.zipx" becomes the suggested name "Akt.pdf".
                        dlg.FileName = Path.GetFileName(lapxFileName).Replace(@".zipx", @".pdf"); ;
                    }
                    var waitFormVisible = WaitForm.IsVisible();
                    WaitForm.Hide();
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {             
                        if (waitFormVisible) WaitForm.Show();
                        if (!string.IsNullOrEmpty(dlg.FileName))
                        {
                            if (!ProjectFile.IsLocked)
                            {
                                // For an unlocked project: BIP output saves and then regenerates
                                // with pdf2BIP true, using the view of the selected tab. A foreign
                                // XML regenerates without saving. Otherwise Save(true, ...) runs
                                // and the temp PDF is copied as it is.
                                if (pdf2BIP)
                                {
                                    Save(false, false, false, false);
                                    if (tabs.SelectedTabPage == tabTJ)
                                    {
                                        ToPDF(dlg.FileName, false, xmlFilePath, options, true, SuteViewType.MoveStosunkowo);
                                    }
                                    else if (tabs.SelectedTabPage == tabTH)
                                    {
                                        ToPDF(dlg.FileName, false, xmlFilePath, options, true, SuteViewType.OpinionAndJustification);
                                    }
                                    else
                                    {
                                        ToPDF(dlg.FileName, false, xmlFilePath, options, true, SuteViewType.Full);
                                    }
                                }
                                else if (showPrompt)
                                {
                                    if (tabs.SelectedTabPage == tabTJ)
                                    {
                                        ToPDF(dlg.FileName, false, xmlFilePath, options, false, SuteViewType.MoveStosunkowo);
                                    }
                                    else if (tabs.SelectedTabPage == tabTH)
                                    {
                                        ToPDF(dlg.FileName, false, xmlFilePath, options, false, SuteViewType.OpinionAndJustification);
                                    }
                                    else
                                    {
                                        ToPDF(dlg.FileName, false, xmlFilePath, options, false, SuteViewType.Full);
                                    }
                                }
                                else
                                {
                                    Save(true, false, false, false);
                                    File.Copy(ProjectFile.TempPdfFilePath, dlg.FileName, true);
                                }

                                // Attachments are copied next to the PDF only for non-BIP output.
                                if (ProjectFile.HasAttachments && !pdf2BIP)
                                {
                                    CopyAttachments(dlg.FileName, true);
                                }
                                if (VelvenexMessageBox.ShowQuestion("Czy otworzyć zapisany plik PDF?") == DialogResult.Yes)
                                {
                                    ShowPdfFile(dlg.FileName);
                                }
                            }
                            else
                            {
                                // A locked project is never saved. The PDF is always rendered from
                                // xmlFilePath, using the view of the selected tab.
                                if (tabs.SelectedTabPage == tabTJ)
                                {
                                    ToPDF(dlg.FileName, false, xmlFilePath, options, pdf2BIP, SuteViewType.MoveStosunkowo);
                                }
                                else if (tabs.SelectedTabPage == tabTH)
                                {
                                    ToPDF(dlg.FileName, false, xmlFilePath, options, pdf2BIP, SuteViewType.OpinionAndJustification);
                                }
                                else
                                {
                                    ToPDF(dlg.FileName, false, xmlFilePath, options, pdf2BIP, SuteViewType.Full);
                                }

                                if (ProjectFile.HasAttachments && !pdf2BIP)
                                {
                                    CopyAttachments(dlg.FileName, true);
                                }
                                
                                if (VelvenexMessageBox.ShowQuestion("Czy otworzyć zapisany plik PDF?") == DialogResult.Yes)
                                {
                                    ShowPdfFile(dlg.FileName);
                                }
                            }
                        }
                    };
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas zapisu pliku PDF.\r\nOpis błędu:\r\n\r\n" + ex.Message);
            }
            finally
            {
                DoProgress("Gotowe");
            }              
        }

        /// <summary>
        /// Creates pdf from html/xml file
        /// </summary>
        /// <param name="fileName">Plik wyjściowy</param>
        /// <param name="doshow">Określa czy należy pokazać wygenerowany plik</param>
        /// <param name="xmlFilePath">Ścieżka XML</param> 
        /// <param name="options">Opcje</param>
        public void ToPDF(string fileName, bool doShow, string xmlFilePath, DocumentOptionsData options, SuteViewType viewType)
        {
            // Passes pdf2BIP = false.
            ToPDF(fileName, doShow, xmlFilePath, options, false, viewType);
        }

        /// <summary>
        /// Exports to pdf.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="doShow">if set to <c>true</c> show document after export.</param>
        /// <param name="xmlFilePath">The XML file path.</param>
        /// <param name="options">The options.</param> 
        /// <param name="pdf2BIP">if set to <c>true</c> [PDF2 BIP].</param>
        public void ToPDF(string fileName, bool doShow, string xmlFilePath, DocumentOptionsData options, bool pdf2BIP, SuteViewType viewType)
        { 
            // Has no catch block, so a missing XML file or a conversion error reaches the caller.
            // The finally block still reports "Gotowe".
            try
            {
                if (!File.Exists(xmlFilePath))
                {
                    throw new Exception("Nie znaleziono pliku XML " + xmlFilePath + ".");
                }
                // The Word route runs only when the option is set and the application type is not
                // LegalAct. It writes a Word file next to the target and converts that file. For
                // example, "C:\o\Akt.pdf" with Word 2003 goes through "C:\o\Akt.doc", and with any
                // other version through "Akt.docx". The Word file is not deleted here.
                if (options.LegalActFormatting.UseWord2007ToCreatePdfFile && !(ApplicationType == APXType.LegalAct))
                {
                    string docPath = ConverterController.WordVersion == WordVersion.Word2003 ? fileName.Replace(@".pdf", @".doc") : fileName.Replace(@".pdf", @".docx");
                    DoProgress("Tworzenie pliku DOC...");
                    Controller.Export(ConverterController.WordVersion == WordVersion.Word2003 ? ExportSaveFormat.DOC : ExportSaveFormat.DOCX, xmlFilePath, options, docPath, true, viewType);
                    DoProgress("Tworzenie pliku PDF...");
                    ConverterController.ConvertDocToPdf(docPath, fileName); 
                }
                else
                {                    
                    DoProgress("Tworzenie pliku PDF...");
                    // The legislator controller is created per call and disposed after the export.
                    // Parts are built from the XML text, the project's internal relations and the
                    // justification option.
                    using (ControllerLegislator c = new ControllerLegislator(false))
                    {
                        // This branch reads the xmlFilePath parameter together with the project
                        // zipx.
                        c.ExportToPdf(ProjectFile.ZipxFile, new XmlInfo().GetAllParts(File.ReadAllText(xmlFilePath), ProjectFile.ZipxConf.InternalRelations, ProjectFile.ZipxConf.DocumentOptions.Uzasadnienie.GenerateJustificationWithMainDocument), fileName, showPdfExportProgress, false);
                    }                    
                }
                if (doShow)
                {
                    DoProgress("Wyświetlanie pliku PDF...");
                    ShowPdfFile(fileName);
                }
            }
            finally
            {
                DoProgress("Gotowe");
            }
        }

        /// <summary>
        /// Pokazuje plik PDF o wskazanej ścieżce
        /// </summary>
        /// <param name="fileName"></param> 
        public static void ShowPdfFile(string fileName)
        {
            System.Diagnostics.Process.Start(fileName); 
        }

        /// <summary>
        /// Passes the exporter's progress text on to DoProgress, and always returns 0.
        /// </summary>
        private int showPdfExportProgress(string text)
        {
            DoProgress(text);
            return 0;
        }        
#endregion

#region XML
        
        /// <summary>
        /// Asks for a target path and calls the overload with true. Errors are shown in a message
        /// box, and the finally block hides the wait form whatever the outcome.
        /// </summary>
        public void ToXml()
        {
            try
            {
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    System.Windows.Forms.FileDialogHelper.SetInitialDirectory(dlg, "Eksport", null);                    
                    dlg.DefaultExt = @"*.xml";   
                    dlg.Filter = "Dokument XML (*.xml)|*.xml";
                    var waitFormVisible = WaitForm.IsVisible();
                    WaitForm.Hide();                    
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        if (waitFormVisible) WaitForm.Show();
                        if (!string.IsNullOrEmpty(dlg.FileName))
                        {
                            ToXml(dlg.FileName, true);
                        }
                    };
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas zapisu pliku XML.\r\nOpis błędu:\r\n\r\n" + ex.Message);
            }
            finally
            {
                WaitForm.Hide();
            }
        }        
#endregion
    }
}
