/*
 * Writes new metadata of a legal act into a ZIPX package and rebuilds the headings that depend on
 * it. UpdateDateAndNumber copies the caller's metadata object into a DocumentMetadataInfo and
 * overwrites matching fields of the package configuration. It then saves that configuration into
 * the package. If the full title is visible, it regenerates the mark at the start of the main
 * editable text, and it replaces the header of each attachment relation that allows this. The
 * conf.xml path obtained after the first save is used by the per-attachment date and number update
 * and by the final save before SaveAll commits the package. GetPathInsideDirectory keeps temporary
 * attachment files inside the temp directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using CommonShared;
using CommonShared.Enumerations;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Export;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Solmeren.Common.Extensions;
using Solmeren.Extensions.ValueInjecter;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Security.SBXML.Signing;
using LegalActType = Solmeren.Common.Enumerations.LegalAct.LegalActType;

namespace VELVENEX.ZipxSigner
{
    /// <summary>
    /// Zarządza metatadanymi podczas podpisywania ZIPX-ów
    /// </summary>
    public static class MetadataUpdater
    {
        /// <summary>
        /// aktualizuje metadane (datę, numer, typ, tytuł, organ wydający) w pliku ZIPX
        /// </summary>
        /// <param name="zipxFilePath">pełna ścieżka do pliku ZIPX</param>
        /// <param name="metadata">metadane dokumentu</param>
        public static void UpdateDateAndNumber(string zipxFilePath, object metadata)
        {
            // The services are resolved from the container on every call. Only the temp directory
            // from the config controller and LoadZipxConf from the ZIPX configuration controller
            // are used below.
            ILogFileControllerSingleton logFileControllerSingleton = DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>();
            IConfigFileControllerSingleton configFileController = logFileControllerSingleton.ConfigFileController;
            IZipxConfigurationControllerSingleton zipxConfigurationController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();

            // InjectFrom copies the properties of the same name from the untyped metadata object.
            // Fields the source does not have stay null and are skipped by the checks below, so
            // the configuration keeps its current values for them.
            var linfo = new DocumentMetadataInfo();
            linfo.InjectFrom(metadata);

            // The package stays open for the whole update and is disposed at the end of the using
            // block, after SaveAll.
            using (var zipx = ZipxFileController.Open(zipxFilePath))
            {
                // Every change below is made on this in-memory configuration. Nothing is persisted
                // until AddToZipx and the final saves.
                var conf = zipxConfigurationController.LoadZipxConf(zipx);


                // Each field is applied only when supplied, so a partial metadata object updates
                // only the fields it carries.
                if (linfo.DocumentDate.HasValue)
                {
                    conf.Mark.FullTitle.Date = linfo.DocumentDate.Value; 
                }
                // The number is checked only for null, not for emptiness, unlike type and title.
                // DocumentNumber = "" therefore clears the number, while DocumentTitle = "" leaves
                // the title unchanged.
                if (linfo.DocumentNumber.IsNotNull())
                {
                    conf.Mark.FullTitle.Numbers.Default.Number = linfo.DocumentNumber; 
                }

                if (linfo.DocumentType.IsNotNullOrEmpty())
                {
                    // The type is first looked up by enum member name. If that yields Undefined, it
                    // is looked up again by description text, so both a name and a display label
                    // are accepted.
                    conf.Mark.FullTitle.Type = linfo.DocumentType.GetEnumByName<LegalActType>();

                    if (conf.Mark.FullTitle.Type == LegalActType.Undefined)
                    {
                        conf.Mark.FullTitle.Type = linfo.DocumentType.GetEnumByDescription<LegalActType>();
                    }
                }

                if (linfo.DocumentTitle.IsNotNullOrEmpty())
                {
                    conf.Mark.FullTitle.Title = linfo.DocumentTitle;
                }

                // When a legislative body is given, both grammatical forms are written to the
                // first body, even if one of them is null.
                if (linfo.LegislativeBody.IsNotNull())
                {
                    conf.Mark.FullTitle.LegislativeBodies.First.Nominative = linfo.LegislativeBody.NameInNominative;
                    conf.Mark.FullTitle.LegislativeBodies.First.Genetive = linfo.LegislativeBody.NameInGenetive;
                }

                //zapis zmian w conf.xml
                conf.AddToZipx(zipx, overrideFile: false);
                // This path is read after AddToZipx so that it points at the configuration file
                // holding the changes above. SigningController edits that file for attachments,
                // and it is saved back into the package at the end.
                string confFilePath = zipx.GetFilePath(ZipxFiles.XML);



                // The main text is rewritten only when the full title is shown in it. Otherwise
                // only attachments are processed.
                if (conf.Mark.FullTitle.Visible)
                {
                    // edytowanie treści aktu (w nagłówku tytuł aktu zostanie podmieniony)
                    using (EditorControl editor = new EditorControl(conf, InternalRelationType.Main))
                    {
                        byte[] maindata = zipx.GetFileData(ZipxFiles.MAIN_EDIT);

                        editor.LoadDocument(maindata);

                        // -1 means the editor found no start of content. In that case the main
                        // file is left exactly as stored and nothing is deleted or saved.
                        int documentStartIndex = editor.GetDocumentStartIndex();

                        if (documentStartIndex != -1)
                        {
                            //dodaj oznaczenie aktu
                            using (ControllerLegislator controller = new ControllerLegislator(true))
                            {
                                // The controller is handed to the mark command as its custom
                                // parameter and disposed right after the command runs.
                                editor.ForceExecuteCommand(EditorCommandId.InsertMarkEditorCommandId, new EditorCommandParameter(EditorCommandParameterId.CustomCommandParameterId, controller));
                            }

                            //było dodawane kilka par pustych akapitów
                            //dlatego pobierany jest ponownie indeks, która reprezentuje teraz już pierwszy znak właściwej treści całego pliku 
                            documentStartIndex = editor.GetDocumentStartIndex();

                            //nagłówki czyszczone są na podstawie zakresu edytowalnego
                            //jest to mechanizm jednocześnie uproszczony jak i zoptymalizowany, nie wymaga wczytania całej struktury dokumentu
                            DocumentRange documentLeftBoundary = editor.Document.CreateRange(editor.Document.CaretPosition, (documentStartIndex - editor.Document.CaretPosition.ToInt()) - 1);
                            // Removes everything from the caret up to just before the first
                            // content character. For example, caret 0 and start index 40 give a
                            // range of length 39, covering positions 0 to 38, so the old header
                            // goes and the content is kept.
                            editor.Document.Delete(documentLeftBoundary);

                            //dodany uzasadnienie i nagłówek wymagają zapisu do pliku tymczastowego
                            string tempFilePath = Path.Combine(configFileController.TempDirectory, string.Empty.GenerateId() + ".docx");
                            // The main editable file is written as OpenXml (.docx) under a freshly
                            // generated name, so earlier temporary files are not overwritten.
                            editor.SaveDocument(tempFilePath, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);

                            //aktualizacja głównego edytowalengo pliku w paczce zipx
                            zipx.Save(ZipxFiles.MAIN_EDIT, tempFilePath);
                        }
                    }
                }
                // poszczególne edytowalne załączniki i noty 
                foreach (InternalRelation relation in conf.InternalRelations)
                {
                    // -edytowalne tekstowy załącznik lub nota 
                    if (relation.RelationType == InternalRelationType.Attachment
                        && relation.AllowReplaceHeaderWhenMarkChanged)
                    {
                        // Attachments are opened with the Main relation type, the same as the
                        // main text. Only the file data comes from the attachment.
                        using (EditorControl editor = new EditorControl(conf, InternalRelationType.Main))
                        {
                            // The attachment is read from the package's content folder by the
                            // relation's file name.
                            byte[] attachmentData = zipx.GetFileData(ZipxFiles.GetContentFilePath(relation.FileName));

                            // An attachment whose data is missing is skipped entirely. Its header,
                            // file and conf.xml entry stay unchanged.
                            if (attachmentData != null)
                            {
                                editor.LoadDocument(attachmentData);

                                //usuń istniejący tekst nagłówka załącznika
                                DocumentRange attachmentHeaderRange = editor.GetAttachmentHeaderRange();

                                // Deletion happens only for a non-empty header range. An
                                // attachment without a header just receives a new one.
                                if (attachmentHeaderRange != null && attachmentHeaderRange.Length > 0)
                                {
                                    editor.Document.Delete(attachmentHeaderRange);
                                }

                                //dodaj nagłówek 
                                XElement insertedXml = null;

                                using (ControllerLegislator controller = new ControllerLegislator(true))
                                {
                                    // The relation identifies which attachment header to build,
                                    // the page is passed as not landscape, and the controller
                                    // supplies the custom parameter.
                                    var command = editor.ForceExecuteCommand(EditorCommandId.AppendAttachmentUnitEditorCommandId, new EditorCommandParameter(EditorCommandParameterId.CommandIdParameterId, relation),
                                                                                                                        new EditorCommandParameter(EditorCommandParameterId.PageLandscapeCommandParameterID, false),
                                                                                                                        new EditorCommandParameter(EditorCommandParameterId.CustomCommandParameterId, controller));

                                    // The generated XML is read only when the returned command is
                                    // an AppendAttachmentUnit. For any other result insertedXml
                                    // stays null and conf.xml is not updated for this attachment.
                                    if (command is Editor.Core.Commands.Units.Other.AppendAttachmentUnit)
                                    {
                                        var xml = (command as Editor.Core.Commands.Units.Other.AppendAttachmentUnit).Xml;

                                        if (xml.HasElements)
                                        {
                                            // Matches child elements by local name only, so a
                                            // namespace on "do-aktu" does not prevent a match.
                                            // Only the first match is used.
                                            var doAktuElements = xml.Elements().Where(xe => xe.Name.LocalName == "do-aktu");

                                            if (doAktuElements.Count() > 0)
                                            {
                                                insertedXml = doAktuElements.First();
                                            }
                                        }
                                    }
                                }

                                // The temporary file reuses the attachment's own file name, so it
                                // is checked to resolve inside the temp directory before anything
                                // is written.
                                string tempFilePath = GetPathInsideDirectory(configFileController.TempDirectory, relation.FileName);
                                // Saved in the editor's default format rather than the fixed
                                // OpenXml format used for the main text.
                                editor.SaveDocument(tempFilePath, editor.DefaultFormat);

                                // The package entry is rebuilt as "Content\" plus the file name
                                // and filled with the bytes read back from the temporary file.
                                zipx.Save("Content\\" + relation.FileName, File.ReadAllBytes(tempFilePath));

                                //pobranie zindeksowanego obiektu XML należącego do danego załącznika (atttachment,nt) w zipx
                                //czyszczenie daty i numeru załącznika podpisanego w zsp/conf.xml  
                                if (insertedXml != null)
                                {
                                    // Updates the attachment's date and number inside the conf.xml
                                    // file at confFilePath, keyed by the relation Id.
                                    SigningController.ChangeDateAndNumberInAttachments(
                                            confFilePath,
                                            relation.Id,
                                            insertedXml);
                                }
                            }
                        }
                    }
                }

                //rezultat operacji: zaktualizowany conf.xml
                zipx.Save(ZipxFiles.XML, confFilePath);

                //ostateczny zapis do zipx
                zipx.SaveAll();
            }
        }

        /// <summary>
        /// zwraca pełną ścieżkę pliku, która musi znajdować się wewnątrz wskazanego katalogu
        /// </summary>
        private static string GetPathInsideDirectory(string baseDirectory, string fileName)
        {
            // An empty or null base directory falls back to the current directory. GetFullPath
            // also resolves ".." segments, so the comparison below works on canonical paths.
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory);
            string fullPath = Path.GetFullPath(Path.Combine(basePath, fileName));
            // The trailing separator prevents a sibling such as C:\Temp2\a.docx from passing as
            // inside C:\Temp.
            string prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;

            // The comparison ignores case. For example, with base C:\Temp, the name "sub\a.docx"
            // gives C:\Temp\sub\a.docx and is accepted, while "..\a.docx" gives C:\a.docx and
            // throws. An absolute file name replaces the base in Path.Combine and passes only if
            // it lies inside the directory.
            if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException($"Nieprawidłowa nazwa pliku załącznika: {fileName}");
            }

            return fullPath;
        }
    }

    /// <summary>
    /// Informacje o aktualizowanym metadanym.
    /// </summary>
    public class DocumentMetadataInfo
    {
        /// <summary>
        /// UpdateDateAndNumber reads every property except TemplateID, which appears only in
        /// ToString.
        /// </summary>
        public string DocumentType { get; set; }                   // Typ dokumentu
        public LegislativeBodyInfo LegislativeBody { get; set; }   // Organ wydający dokument
        public string DocumentTitle { get; set; }                 // Tytuł dokumentu
        public string DocumentNumber { get; set; }                // Numer dokumentu
        public DateTime? DocumentDate { get; set; }               // Data wydania
        public string TemplateID { get; set; }                     // Id szablonu

        /// <summary>
        /// Builds one line per filled field, in declaration order, skipping null or empty ones. If
        /// building fails, it returns the default object text, which is the type name.
        /// </summary>
        public override string ToString()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                if (DocumentType.IsNotNullOrEmpty())
                {
                    sb.AppendLine($"Typ dokumentu: {DocumentType}");
                }

                // The body's own ToString adds two lines of its own, so this entry spans several
                // lines.
                if (LegislativeBody.IsNotNull())
                {
                    sb.AppendLine($"Organ wydający: {LegislativeBody.ToString()}");
                }

                if (DocumentTitle.IsNotNullOrEmpty())
                {
                    sb.AppendLine($"Tytuł: {DocumentTitle}");
                }

                // Here an empty number is omitted, although UpdateDateAndNumber would still write
                // it.
                if (DocumentNumber.IsNotNullOrEmpty())
                {
                    sb.AppendLine($"Numer: {DocumentNumber}");
                }

                if (DocumentDate.HasValue)
                {
                    sb.AppendLine($"Data: {DocumentDate.Value.ToShortDateStringPL()}");
                }

                if (TemplateID.IsNotNullOrEmpty())
                {
                    sb.AppendLine($"TemplateID: {TemplateID}");
                }

                return sb.ToString();
            }
            catch
            {
                return base.ToString();
            }
        }
    }

    /// <summary>
    /// Informacje o organie wydającym dokument.
    /// </summary>
    public class LegislativeBodyInfo
    {
        /// <summary>
        /// These two forms are copied into the configuration's first legislative body as its
        /// nominative and genitive names.
        /// </summary>
        public string NameInNominative { get; set; } // Nazwa organu wydającego dokument w mianowniku.
        public string NameInGenetive { get; set; }   // Nazwa organu wydającego dokument we dopełniaczu.

        /// <summary>
        /// Returns one line per non-empty name form, or the type name if building the text fails.
        /// </summary>
        public override string ToString()
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                if (NameInNominative.IsNotNullOrEmpty())
                {
                    sb.AppendLine($"W mianowniku: {NameInNominative}");
                }

                if (NameInGenetive.IsNotNullOrEmpty())
                {
                    sb.AppendLine($"W dopełniaczu: {NameInGenetive}");
                }

                return sb.ToString();
            }
            catch
            {
                return base.ToString();
            }
        }
    }
}
