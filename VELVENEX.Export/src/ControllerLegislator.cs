/*
 * Turns legal-act XML held in zipx packages into Word, HTML, ODT, image, PPTX and PDF output
 * through Aspose, and finishes PDFs by merging, stamping, adding metadata and converting to PDF/A.
 * Instance methods build a LegalActBuilder from XML and options (GetDocument, getDocument,
 * getDocumentAttachment) and then save it in the requested format. ExportToPdf renders the main
 * act and each attachment to separate PDFs, collects them in a DocumentInfo and merges them. It
 * then stamps the footer, document info, language and PDF/A, in that order. Shared state includes
 * the footnote counter carried between attachments, the progress callback, and static
 * LegalActBuilder fields for footer visibility and outline items. Aspose licences must be set
 * before the libraries are used; the constructors and GetAsposeLicenses do this.
 */
using Solmeren.Common;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Extensions;
using Solmeren.Common.Interfeces;
using Solmeren.Common.Interfeces.LegalActs;
using Solmeren.Security.Forms.SignatureInfos;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.ProjectsCommon.Sute;
using Solmeren.Zipx;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.Properties.MarkElements;
using RelationsElements = Solmeren.Zipx.Package.Properties.RelationsElements;
using Aspose.Words;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using VELVENEX.Configuration.Export;
using VELVENEX.Export.Controllers;
using VELVENEX.Export.DocumentElements;
using VELVENEX.Export.DocumentElements.OtherElements;
using VELVENEX.Export.Images;
using VELVENEX.Export.Pdf;
using VELVENEX.Export.Redaction;
using VELVENEX.Export.Stampers;
using VELVENEX.Export.Word.WordControllers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using PDF = Aspose.Pdf;
using Aspose.Pdf.Facades;
using System.Diagnostics;
using Check = Ionic.Zip.ArchiveHelper;
using Orientation = Aspose.Words.Orientation;
using Solmeren.CommonClasses;

namespace VELVENEX.Export
{
    /// <summary>
    /// One instance carries the progress callback, the footnote counter and the formatting-mode
    /// flag through a single export. The static entry points create their own instance, call the
    /// steps they need on it and dispose it at the end of a using block.
    /// </summary>
    public class ControllerLegislator : IControllerLegislator, IDisposable
    {
        /// <summary>
        /// Writes footers into the Words document. getDocument and getDocumentAttachment call it
        /// once before and once after the content, but only when a footer is requested.
        /// </summary>
        private FooterCreator footerCreator;

        // sprawdza sygnatury poszczególnych części dokumentu o ile zostały w nim zawarte i usuwa je
        public static void RemovePdfSignatures(string outputPath)
        {
            // Usunięcie sygnatur Pades i XAdES
            using (PdfFileSignature fs = new Aspose.Pdf.Facades.PdfFileSignature())
            {
                // Binds the file at outputPath and removes every signature name that GetSignNames
                // reports. The file is written back only when at least one signature was removed,
                // so a file with no signatures is left byte-for-byte untouched.
                fs.BindPdf(outputPath);
                // Becomes true on the first removal and is the only gate for the Save below.
                bool isSigned = false;
                var names = fs.GetSignNames();
                foreach (var name in names)
                {
                    fs.RemoveSignature(name);
                    isSigned = true;
                }
                if (isSigned)
                {
                    fs.Save(outputPath);
                }
                fs.Close();
            }
        }

        // sprawdza sygnatury poszczególnych części dokumentu o ile zostały w nim zawarte i usuwa je
        internal static void RemovePdfSignatures(Aspose.Pdf.Document doc)
        {
            // Usunięcie sygnatur Pades i XAdES
            Aspose.Pdf.Facades.PdfFileSignature fs = new Aspose.Pdf.Facades.PdfFileSignature();
            // This overload works on a document already open in memory and never calls Save
            // itself. The removal is persisted only if the caller later saves doc.
            fs.BindPdf(doc);

            {
                var names = fs.GetSignNames();
                foreach (var name in names)
                {
                    fs.RemoveSignature(name);
                }

                fs.Close();
            }
        }

        /// <summary>
        /// Merges already rendered PDF fragments into pdfFilePath. The first fragment is always the
        /// main document and every later one an attachment, which may be stamped with a header and
        /// a title before merging. Formatting options and the mark are read from the zipx at
        /// zipxFilePath when that file exists. Returns true only when a mark is known and the
        /// output exists after merging; in that case the footer, info, language and PDF/A steps
        /// have also run. A null or empty fragment list returns false at once.
        /// </summary>
        public static bool MergePdfFiles(string zipxFilePath, IEnumerable<ILegalActPdfFragmentInfo> fragments, string pdfFilePath)
        {
            // Taken from the mark or, failing that, from the root id attribute of the package XML;
            // it becomes the Id of the DocumentInfo built below.
            string xmlMarkId = string.Empty;
            Mark mark = null;
            if (fragments.IsNotNull() && fragments.Count() > 0)
            {
                DocumentOptionsData configuration = DocumentOptionsData.Default;
                // Default status text used when the package yields no mark. It is turned back into
                // a LegalActStatus by its description further down, so it must equal one of that
                // enum's descriptions.
                string status = "projekt";

                bool hasRedactor = false;
                if (System.IO.File.Exists(zipxFilePath))
                {
                    IZipxFileController zipx = Solmeren.Zipx.ZipxFileController.Open(zipxFilePath, null, false, false, false);
                    // When the package holds a redaction file, options are read from it instead of
                    // the default config, and a read error keeps the default options. hasRedactor
                    // later skips the footer stamp and is also handed to the attachment header
                    // stamper.
                    hasRedactor = zipx.FileExists(Solmeren.Zipx.ZipxFiles.REDACTION);
                    if (hasRedactor)
                    {
                        try
                        {
                            configuration = zipx.GetConfigFile<DocumentOptionsData>(Solmeren.Zipx.ZipxFiles.REDACTION);
                        }
                        catch { }
                    }
                    else configuration = zipx.GetConfigFile<DocumentOptionsData>();
                    // A mark stored in the package configuration takes precedence over the XML. A
                    // signed package always reports the Signed status, whatever status the mark
                    // itself holds.
                    mark = zipx.GetMark();

                    if (mark.IsNotNull())
                    {
                        xmlMarkId = mark.Id;
                        if (zipx.IsSigned)
                            status = LegalActStatus.Signed.GetDescription();
                        else
                            status = mark.Status.GetDescription();
                    }
                    else
                    {
                        // There is no stored mark, so the code falls back to the metryka or
                        // metryczka element inside the package XML and builds a Mark from it. The
                        // root id attribute supplies the document id in this case.
                        var xml = zipx.GetXml();
                        if (xml.IsNotNull())
                        {
                            xmlMarkId = xml.Attribute("id").Value();
                            var _mark = xml.GetElement(false, "metryka", "metryczka");
                            if (_mark.IsNotNull())
                            {
                                mark = new Mark();
                                mark.SetLegalActMark(_mark);
                                if (zipx.IsSigned)
                                    status = LegalActStatus.Signed.GetDescription();
                                else
                                    status = mark.Status.GetDescription();
                            }
                        }
                    }
                }
                else
                    mark = new Mark(Solmeren.Common.Enumerations.LegalAct.LegalActType.uchwala, LegalActStatus.Project, DateTime.Now, string.Empty, "Rada Gminy Demo", "Rady Gminy Demo", "w sprawie wersji demontracyjnej", true);

                // DocumentInfo collects the ordered parts that MergePdfParts and the stampers
                // consume. Status is parsed back from the text chosen above, so an unknown text
                // depends on how GetEnumByDescription handles it.
                var doc = new DocumentInfo
                {
                    Formatting = configuration,
                    Id = xmlMarkId,
                    Status = status.GetEnumByDescription<LegalActStatus>()
                };
                // f counts fragments in enumeration order. Index 0 becomes the Main part; every
                // later fragment becomes an attachment.
                int f = 0;
                foreach (var part in fragments)
                {
                    if (f == 0)
                        doc.Parts.Add(new DocumentPartInfo(part.PdfFilePath) { RelationType = RelationsElements.InternalRelationType.Main });
                    else
                    {
                        // Only fragments with a binary name or a title are opened and stamped.
                        // They are saved back over their own file, so the merge later reads the
                        // stamped version.
                        if (part.BinaryAttachmentName.IsNotNullOrEmpty() || part.BinaryAttachmentTitle.IsNotNullOrEmpty())
                        {
                            using (var pdfDoc = new PDF.Document(part.PdfFilePath))
                            {
                                if (part.BinaryAttachmentName.IsNotNullOrEmpty())
                                {
                                    using (AttachmentHeaderStamper aheader = new AttachmentHeaderStamper())
                                    {

                                        string autoText = null;
                                        // This is a reference comparison with the second fragment,
                                        // which is the first attachment after the main document.
                                        // Only that fragment gets the ministry auto-header text,
                                        // and the flag passed with it is true when there are more
                                        // than two fragments. Example: three fragments means
                                        // fragment 1 gets auto text with the flag true, and
                                        // fragment 2 gets none.
                                        bool isGenerateMiniszterAutoHeader = (fragments.ToArray()[1] == part);
                                        if (isGenerateMiniszterAutoHeader)
                                            autoText = aheader.GetMinistryAutoHeaderText(configuration, mark, fragments.Count() > 2);
                                        // The header is stamped with the AttachmentBinary relation
                                        // type and receives hasRedactor, the same flag that
                                        // suppresses the footer stamp later.
                                        aheader.Add(pdfDoc, configuration, part.BinaryAttachmentName, RelationsElements.InternalRelationType.AttachmentBinary, autoText, hasRedactor);
                                    }
                                }
                                if (part.BinaryAttachmentTitle.IsNotNullOrEmpty())
                                {
                                    using (AttachmentTitleStamper atitle = new AttachmentTitleStamper())
                                        atitle.Add(pdfDoc, configuration, part.BinaryAttachmentTitle, RelationsElements.InternalRelationType.AttachmentBinary);
                                }
                                // The stamped document overwrites the fragment file in place, and
                                // that path is what is added to the part list next.
                                pdfDoc.Save(part.PdfFilePath);
                            }
                        }
                        // Fragments with a binary attachment name are tagged AttachmentBinary and
                        // all others Attachment. The relation type travels with the part into
                        // DocumentInfo.
                        doc.Parts.Add(new DocumentPartInfo(part.PdfFilePath) { RelationType = part.BinaryAttachmentName.IsNotNullOrEmpty() ? RelationsElements.InternalRelationType.AttachmentBinary : RelationsElements.InternalRelationType.Attachment });
                    }
                    f++;
                }
                using (var controller = new ControllerLegislator())
                {
                    // Sets the PDF, Cells, Words and Imaging licences from the embedded resource
                    // before merging and stamping.
                    GetAsposeLicenses();
                    // proces scalania plików wynikowych do jednego pliku PDF
                    bool savePdfa = false;
                    // PDF/A conversion is attempted only when every fragment already is PDF/A or
                    // PDF/UA. The check runs before merging because it inspects the separate part
                    // files. A single fragment is moved to pdfFilePath rather than merged, and
                    // savePdfa then stays false.
                    if (fragments.Count() > 1)
                    {
                        savePdfa = controller.AllPdfFilesIsPdfa(doc);
                        pdfFilePath = controller.MergePdfParts(doc, pdfFilePath);
                    }
                    else
                        System.IO.File.Move(fragments.First().PdfFilePath, pdfFilePath);

                    // The post-processing order is fixed: footer stamp, then document info, then
                    // the language of the tagged structure, then the PDF/A save. The producer
                    // change runs last, on the saved file.
                    if (mark.IsNotNull() && System.IO.File.Exists(pdfFilePath))
                    {
                        using (var mergedDocInstnace = new PDF.Document(pdfFilePath))
                        {
                            // The merged document is attached to DocumentInfo because
                            // FooterStamper reads the pages and formatting from that object.
                            doc.Document = mergedDocInstnace;
                            if (!hasRedactor)
                            {
                                using (var footerStamper = new FooterStamper())
                                    footerStamper.Add(doc, null);
                            }

                            controller.AppendPdfFileInfo(doc.Document, mark);
                            controller.SetPdfLanguage(doc.Document, mark);
                            controller.SaveAsPdfA(doc.Document, pdfFilePath, mark, savePdfa);
                        }

                        controller.ChangePdfProducerAndCreator(pdfFilePath);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Renders the package's XML and its parts to a PDF at destinationFilePath, using the
        /// package's own options. Options missing from the package fall back to the global options
        /// node or to the defaults. The project note is then hidden and the options are written
        /// back into the package before rendering. An optional delegate can rewrite the XML first.
        /// The mark found in the main part's XML is copied into the stored mark, so the PDF
        /// metadata matches the rendered text.
        /// </summary>
        public static void CreatePdfFile(IZipxFileController zipx, string destinationFilePath, RepairXmlBeforeRendering repairXmlBeforeRendering = null)
        {
            var knfp = zipx.GetConfigFile<RelationsElements.InternalRelations>();
            var confFormatting = zipx.GetConfigFile<DocumentOptionsData>();
            if (confFormatting.IsNull())
            {
                // A global options node, when present, is loaded over the defaults; without it the
                // plain defaults are used.
                XElement config = Solmeren.Common.Utils.GetConfigDocumentOptionsData();
                if (config.IsNotNull())
                {
                    confFormatting = DocumentOptionsData.Default;
                    confFormatting.LoadNode(config);
                }
                else
                    confFormatting = DocumentOptionsData.Default;
            }
            confFormatting.ProjectNote.Visible = false; // nie drukuj informacji w tym przypadku!
            // Saved into the package before rendering because ExportToPdf, given no configuration,
            // loads it from the package and must see the hidden note.
            zipx.SaveConfig(confFormatting);

            // false keeps IsFormatingMode off, so stamps, project notes and footers are generated
            // as in a normal export.
            using (var ctrl = new ControllerLegislator(false))
            {
                List<IXmlInfo> xmes = null;
                var zipxXml = zipx.GetXml();
                if (repairXmlBeforeRendering.IsNotNull())
                    zipxXml = repairXmlBeforeRendering.Invoke(zipxXml);
                using (var getXmlInfoListBasedXmlFileController = new GetXmlInfoListBasedXmlFileController())
                {
                    // Splits the XML into IXmlInfo entries, one per part, each tagged with its
                    // relation type. A null result skips rendering entirely and writes no PDF.
                    xmes = getXmlInfoListBasedXmlFileController.GetXmlInfoListBasedXmlFile(zipxXml);
                }
                if (xmes.IsNotNull())
                {
                    var first = xmes.Where(x => x.RelationType == RelationsElements.InternalRelationType.Main).FirstOrDefault();
                    if (first.IsNotNull())
                    {
                        var mark = first.Xml.GetElement(false, "metryka", "metryczka");
                        if (mark.IsNotNull())
                        {
                            // The stored mark object is updated from the metryka or metryczka
                            // element of the main part and saved back to the package.
                            var m = zipx.GetMark();
                            m.SetLegalActMark(mark);
                            zipx.SaveConfig(m, false);
                        }
                    }

                    // No configuration object is passed, so ExportToPdf loads it from the package,
                    // including the options saved above. The no-op progressMethod is used as the
                    // callback.
                    destinationFilePath = ctrl.ExportToPdf(xmes, destinationFilePath, zipx, null, progressMethod, SuteViewType.Legislator);
                }
            }
        }
        /// <summary>
        /// A progress callback that ignores every message; callers here do not use the returned
        /// value.
        /// </summary>
        private static int progressMethod(string message)
        {
            return 0;
        }
        /// <summary>
        /// Exports the package XML file found in the package directory to fixed HTML, with default
        /// arguments and no redaction settings.
        /// </summary>
        public static void CreateHtmlFile(IZipxFileController zipx, IZipxConfiguration zipxConf, string destinationFilePath)
        {
            using (var ctrl = new ControllerLegislator(false))
                ctrl.Export(ExportSaveFormat.HtmlFixed, Path.Combine(zipx.Directory, Solmeren.Zipx.ZipxFiles.XML.FileName), zipxConf, destinationFilePath);
        }

        /// <summary>
        /// Tworzy plik JPG zawierający pierwszą stronę pliku DOCX.
        /// </summary>
        public static bool CreateFirstPageJpgImage(string docxFilePath, string jpgFilePath)
        {
            // Loads the DOCX after setting the Words licence and saves one page as a JPEG at 72
            // dpi and quality 100. Returns true when Save returns a result object, and false when
            // the source file does not exist.
            if (System.IO.File.Exists(docxFilePath))
            {
                GetLicense();
                var doc = new Aspose.Words.Document(docxFilePath);
                var isOptions = new Aspose.Words.Saving.ImageSaveOptions(Aspose.Words.SaveFormat.Jpeg);
                isOptions.JpegQuality = 100;
                isOptions.PageSet = new Aspose.Words.Saving.PageSet(1);
                isOptions.Resolution = 72;
                var some_file = doc.Save(jpgFilePath, isOptions);

                if (some_file.IsNotNull())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Copies the leading paragraphs of the first section of a DOCX into a new document, forces
        /// every run to fontSize and saves it in outputFormat, whose numeric value is cast straight
        /// to Aspose SaveFormat. The loop appends a paragraph before testing i &gt; 30, so while i
        /// runs from 0 to 31 at most 32 paragraphs are copied, and the last one is removed after
        /// resizing.
        /// </summary>
        public static bool CreateDocumentCopy(string docxFilePath, double fontSize, string outFilePath, ExportSaveFormat outputFormat)
        {
            if (System.IO.File.Exists(docxFilePath))
            {

                GetLicense();

                var doc = new Aspose.Words.Document(docxFilePath);
                // The new document's default content is cleared before any paragraphs are
                // imported.
                Aspose.Words.Document output = new Aspose.Words.Document();
                output.RemoveAllChildren();
                int i = 0;
                foreach (Aspose.Words.Paragraph para in doc.Sections[0].Body.Paragraphs)
                {
                    // A deep ImportNode brings each paragraph with its runs and formatting into
                    // the target document; nodes that belong to another Aspose document cannot be
                    // appended directly.
                    output.AppendChild(output.ImportNode(para, true));

                    if (i > 30)
                        break;

                    i++;
                }



                TraverseAllNodes(output, fontSize);


                output.LastSection.Body.LastParagraph.Remove();
                output.Save(outFilePath, (SaveFormat)outputFormat);


            }
            return false;
        }

        /// <summary>
        /// Depth-first walk over the node tree that sets the font size of every Run. Composite
        /// children are visited recursively, so runs inside tables, cells and other containers are
        /// reached too. A null parent ends the walk without changes.
        /// </summary>
        private static void TraverseAllNodes(Aspose.Words.CompositeNode parentNode, double size)
        {
            if (parentNode.IsNotNull())
            {
                for (Aspose.Words.Node childNode = parentNode.FirstChild; childNode != null; childNode = childNode.NextSibling)
                {

                    if (childNode.NodeType == Aspose.Words.NodeType.Run)
                    {
                        var run = childNode as Aspose.Words.Run;
                        {
                            run.Font.Size = size;
                        }

                    }

                    // Recurse into the node if it is a composite node
                    if (childNode.IsComposite)
                        TraverseAllNodes((Aspose.Words.CompositeNode)childNode, size);

                }
            }

        }

        /// <summary>
        /// Builds a new Words document from an HTML fragment and saves it as PDF with the shared
        /// options. Those options also consume any pending outline items.
        /// </summary>
        public static void ExportHtmlToPdf(string path, string htmlContent)
        {
            Aspose.Words.Document doc = new Aspose.Words.Document();

            Aspose.Words.DocumentBuilder builder = new Aspose.Words.DocumentBuilder(doc);
            builder.InsertHtml(htmlContent);
            doc.Save(path, GetPdfSaveOptions());
        }
        /// <summary>
        /// Performs the same HTML import as ExportHtmlToPdf but saves the result as DOCX with
        /// default settings.
        /// </summary>
        public static void ExportHtmlToWord(string path, string htmlContent)
        {
            Aspose.Words.Document doc = new Aspose.Words.Document();

            Aspose.Words.DocumentBuilder builder = new Aspose.Words.DocumentBuilder(doc);
            builder.InsertHtml(htmlContent);
            doc.Save(path, Aspose.Words.SaveFormat.Docx);
        }


        /// <summary>
        /// A static property, so its value is shared by every instance in the process.
        /// </summary>
        public static bool DisableRemovingOrphansAndWidows { get; set; }
        /// <summary>
        /// The footnote number at which the next attachment's numbering starts. ExportToPdf sets it
        /// to 0 at its start and in its finally block. 0 means ExportAttachment leaves the Words
        /// default start number in place.
        /// </summary>
        public int CurrentPdfFootnoteNumber { get; set; }

        /// <summary>
        /// Caption prepended to builder progress messages so the progress text names the attachment
        /// being generated. ExportToPdf sets it just before rendering an attachment from XML.
        /// </summary>
        private string AttachmentProgressCaption = string.Empty;
        /// <summary>
        /// Set by ExportToPdf for the duration of that call; Builder_Progress forwards messages to
        /// it only when it is set.
        /// </summary>
        private Func<string, int> ProgressMethod; // postęp bieżącej czynności
        /// <summary>
        /// When true, builders run in formatting mode: no stamp, no project note and no footer are
        /// generated. Multi-column layouts are flattened to one column while content is generated.
        /// </summary>
        public bool IsFormatingMode { get; set; }

        public bool IsRedactionMode { get; set; }
        public System.Drawing.Bitmap JournaHeaderImage { get; set; }
        /// <summary>
        /// The Aspose.Slides licence is set at most once per instance, on the first PPTX export.
        /// </summary>
        private bool SlidesLicenceAdded;
        /// <summary>
        /// Text of the exception thrown when redaction settings report cancellation; the check runs
        /// once before each attachment.
        /// </summary>
        private const string CancelByUserMessage = "Anulowano operację na żądanie użytkownika";

        #region Konstruktory
        /// <summary>
        /// Every instance sets the Aspose.Words licence on creation, so instance methods can use
        /// Words without a separate call. The PDF, Cells and Imaging licences still need
        /// GetAsposeLicenses.
        /// </summary>
        public ControllerLegislator()
        {
            this.footerCreator = new FooterCreator();
            GetLicense();
        }


        /// <summary>
        /// Chains to the default constructor for the licence and the footer creator, then records
        /// the formatting-mode flag.
        /// </summary>
        public ControllerLegislator(bool isFormatingMode) : this()
        {
            this.IsFormatingMode = isFormatingMode;
        }
        #endregion Konstruktory

        #region Publiczne metody
        /// <summary>
        /// Raw licence bytes from the embedded resources. Each licence setter wraps them in a new
        /// MemoryStream, so every setter reads the stream from its start.
        /// </summary>
        public static byte[] GetAsposeTotal()
        {
            return Properties.Resources.Aspose_Total;
        }
        /// <summary>
        /// Sets only the Words licence. The static entry points that touch Words without creating
        /// an instance call it first.
        /// </summary>
        public static void GetLicense()
        {
            Aspose.Words.License license = new Aspose.Words.License();
            license.SetLicense(new MemoryStream(GetAsposeTotal()));

        }

        /// <summary>
        /// Converts an HTML string to a DOCX on A4 portrait paper, with a 2.5 cm top margin and 1.5
        /// cm for the other three sides. A null or empty string writes no file.
        /// </summary>
        public static void ConvertHtml(string html, string fileName)
        {
            if (html.IsNotNullOrEmpty())
            {
                GetLicense();
                DocumentBuilder builder = new DocumentBuilder(new Aspose.Words.Document());

                builder.Document.FirstSection.PageSetup.PaperSize = Aspose.Words.PaperSize.A4;
                builder.Document.FirstSection.PageSetup.Orientation = Orientation.Portrait;
                builder.Document.FirstSection.PageSetup.TopMargin = 2.5f.CentimetersToPoints();
                builder.Document.FirstSection.PageSetup.LeftMargin = 1.5f.CentimetersToPoints();
                builder.Document.FirstSection.PageSetup.BottomMargin = 1.5f.CentimetersToPoints();
                builder.Document.FirstSection.PageSetup.RightMargin = 1.5f.CentimetersToPoints();
                builder.InsertHtml(html);
                builder.Document.Save(fileName, Aspose.Words.SaveFormat.Docx);
            }
        }

        /// <summary>
        /// Zmienia format pliku 'Microsoft Word' lub 'LibreOffice' na DOCX
        /// </summary>
        /// <param name="inputFilePath">Plik wejściowy</param>
        /// <param name="outputFilePath">Plik wyjściowy</param>
        /// <returns>Prawda jeśli operacja zakończyła się powodzeniem, w innym przypadku fałsz</returns>
        public static bool ConvertToDocxApi(string inputFilePath, string outputFilePath)
        {
            // The controller instance is created only for its constructor, which sets the Words
            // licence. Aspose detects the input format on load, and the output uses ISO 29500
            // transitional compliance. A missing input throws FileNotFoundException, and any load
            // or save error surfaces as an exception, so the method returns only true.
            if (!System.IO.File.Exists(inputFilePath))
                throw new FileNotFoundException("Nie znaleziono pliku wejściowego!");

            using (var controller = new ControllerLegislator())
            {
                var doc = new Aspose.Words.Document(inputFilePath);
                doc.Save(outputFilePath, new Aspose.Words.Saving.OoxmlSaveOptions(Aspose.Words.SaveFormat.Docx) { UseHighQualityRendering = true, Compliance = Aspose.Words.Saving.OoxmlCompliance.Iso29500_2008_Transitional });
            }
            return true;
        }

        /// <summary>
        /// Parses redaction settings against the default document options.
        /// </summary>
        public static IRedactionSettings GetRedactionSettings(XElement xml)
        {
            return GetRedactionSettings(xml, DocumentOptionsData.Default);
        }
        /// <summary>
        /// Returns null for null XML, which every caller treats as no redaction; otherwise it
        /// returns settings bound to the given options.
        /// </summary>
        public static IRedactionSettings GetRedactionSettings(XElement xml, DocumentOptionsData lapxOptionsData)
        {
            if (xml.IsNotNull())
                return new RedactionSettings(xml, lapxOptionsData);

            return null;
        }

        /// <summary>
        /// Convenience overload that includes binary attachments (withoutBinaryAttachments is
        /// false). Redaction XML, when given, is parsed against the configuration's options.
        /// </summary>
        public IEnumerable<string> Export(ExportSaveFormat format, string xmlFilePath, IZipxConfiguration zipxConf, string destFilePath, bool landscapeSupport = true, SuteViewType viewType = SuteViewType.Legislator, bool saveOriginalImageFileNames = false, XElement redactionSettings = null)
        {
            return Export(format, xmlFilePath, zipxConf, destFilePath, landscapeSupport, false, viewType, saveOriginalImageFileNames, redactionSettings);
        }
        public IEnumerable<string> Export(ExportSaveFormat format, string xmlFilePath, IZipxConfiguration zipxConf, string destFilePath, bool landscapeSupport, bool withoutBinaryAttachments,
            SuteViewType viewType,
            bool saveOriginalImageFileNames,
            XElement _redactionSettingsxml)
        {


            // Redaction XML is parsed with the package's own document options; null XML yields
            // null settings and a normal export.
            IRedactionSettings _redactionSettings = GetRedactionSettings(_redactionSettingsxml, zipxConf.DocumentOptions);

            return Export(format, xmlFilePath, zipxConf, destFilePath, landscapeSupport, withoutBinaryAttachments,
            viewType,
            saveOriginalImageFileNames,
            _redactionSettings);


        }
        /// <summary>
        /// Unpacks an argument object into the main Export overload, field for field.
        /// </summary>
        public IEnumerable<string> Export(ExportDocumentArgs args)
        {
            return Export(args.Format, args.XmlFilePath, args.ZipxConfiguration, args.DestFilePath, args.LandscapeSupport, args.WithoutBinaryAttachments,
                args.SuteViewType,
                args.SaveOriginalImageFileNames,
                args.RedactionSettings);
        }

        /// <summary>
        /// Main export: builds the whole act from the XML file, picks a save path by format and
        /// returns the list of files actually written. Image formats produce one file per page, and
        /// the PPTX branch places page images on slides. PDF formats first update built-in
        /// properties from the redaction settings, and every other format goes through
        /// saveDocument. Footer visibility is changed for fixed HTML and restored in finally.
        /// </summary>
        public IEnumerable<string> Export(ExportSaveFormat format, string xmlFilePath, IZipxConfiguration zipxConf, string destFilePath, bool landscapeSupport, bool withoutBinaryAttachments,
            SuteViewType viewType, 
            bool saveOriginalImageFileNames,
            IRedactionSettings _redactionSettings)
        {

            // Paths are added only after a check that the file exists, except in the image branch,
            // which adds each page file right after saving it.
            List<string> generatedFiles = new List<string>();

            IRedactionSettings redactionSettings = _redactionSettings;

            // The footer flag is kept in a static field of LegalActBuilder and restored in
            // finally. An export started between these points overwrites the saved value, so the
            // restore writes back the most recent one.
            LegalActBuilder.PreviousFooterVisible = zipxConf.DocumentOptions.Footer.Visible;

            try
            {
                if (format == ExportSaveFormat.HtmlFixed || format == ExportSaveFormat.HtmlFixedWithAttachments)
                {
                    //stopka nie jest wyświetlana na stronach redakcyjnych
                    zipxConf.DocumentOptions.Footer.Visible = false;
                }


                // Bookmarks are built only for HtmlFixed and HtmlFixedAsBookmarks; every other
                // format is rendered without them.
                var bookmarkSupportEnabled = IsBookmarkSupportEnabled(format);

                // The builder is created with standard footnotes, a footer and original image file
                // names enabled. It is disposed when the using block ends.
                using (LegalActBuilder doc = GetDocument(xmlFilePath, zipxConf, bookmarkSupportEnabled, true, landscapeSupport, withoutBinaryAttachments, format, viewType, saveOriginalImageFileNames, true, redactionSettings))
                {
                    if (doc.Document.IsNotNull())
                    {
                        if (format == ExportSaveFormat.Odt)
                        {
                            // ODT is saved directly; if that throws, it is produced through a DOCX
                            // round trip in SaveOdt.
                            SaveOdt(doc, destFilePath);
                            if (System.IO.File.Exists(destFilePath))
                                generatedFiles.Add(destFilePath);
                        }
                        else if (format == ExportSaveFormat.Jpg || format == ExportSaveFormat.Gif || format == ExportSaveFormat.Png || format == ExportSaveFormat.Tiff)
                        {
                            var imgOpts = GetImageSaveFormat(format);
                            string dir = Path.GetDirectoryName(destFilePath);
                            // The extension without its dot, reused for every page file written
                            // next to destFilePath; for example "out.png" gives "png".
                            string ext = Path.GetExtension(destFilePath).Remove(".").Trim();
                            for (int i = 0; i < doc.Document.PageCount; i++)
                            {
                                // Pages are named Strona01, Strona02 and so on. PadLeft pads to
                                // two digits only, so page 100 becomes Strona100.
                                string file = Path.Combine(dir, "Strona" + (i + 1).ToString().PadLeft(2, '0') + "." + ext);
                                // Each iteration selects page i before saving, so every file
                                // receives exactly one page.
                                imgOpts.PageSet = new Aspose.Words.Saving.PageSet(i);
                                doc.Document.Save(file, imgOpts);
                                generatedFiles.Add(file);
                            }
                        }
                        else if ((int)format == 300)
                        {
                            if (!this.SlidesLicenceAdded)
                            {
                                Aspose.Slides.License license = new Aspose.Slides.License();
                                license.SetLicense(new MemoryStream(GetAsposeTotal()));
                                this.SlidesLicenceAdded = true;
                            }

                            {
                                foreach (var section in doc.Document.Sections)
                                {
                                    Aspose.Words.Section s = section as Aspose.Words.Section;
                                    // All sections are switched to landscape before PageCount is
                                    // read, so the page count and the page images follow the
                                    // landscape layout.
                                    s.PageSetup.Orientation = Orientation.Landscape;
                                }

                                // Page images are written to a uniquely named temporary folder,
                                // which is emptied and deleted after all slides are built.
                                string galleryDirectory = Path.Combine(Path.GetTempPath(), string.Empty.GenerateId());
                                galleryDirectory.DirectoryCreate();

                                // JPEG options come from the shared image settings, at 300 dpi and
                                // quality 100.
                                var imgOpts = GetImageSaveFormat(ExportSaveFormat.Jpg);


                                Aspose.Slides.Presentation pptPage = new Aspose.Slides.Presentation();
                                // Any slides the new presentation starts with are removed, so that
                                // slide N holds page N.
                                while (pptPage.Slides.Count > 0)
                                    pptPage.Slides.Remove(pptPage.Slides[0]);

                                for (int i = 0; i < doc.Document.PageCount; i++)
                                {
                                    string file = Path.Combine(galleryDirectory, "Strona" + (i + 1).ToString().PadLeft(2, '0') + ".jpg");
                                    imgOpts.PageSet = new Aspose.Words.Saving.PageSet(i);
                                    doc.Document.Save(file, imgOpts);

                                    // The Blank layout is preferred; if the presentation has none,
                                    // the first layout slide is used.
                                    var titlelayout = pptPage.LayoutSlides.Where(x => x.LayoutType == Aspose.Slides.SlideLayoutType.Blank).FirstOrDefault();
                                    if (titlelayout.IsNull())
                                        titlelayout = pptPage.LayoutSlides[0];

                                    Aspose.Slides.ISlide slide = pptPage.Slides.AddEmptySlide(titlelayout);
                                    var inImage = pptPage.Images.AddImage(System.Drawing.Image.FromFile(file));
                                    // The slide size is set to the image's size without scaling on
                                    // every page. The final deck therefore takes the size of the
                                    // last page image, and every slide shares it.
                                    pptPage.SlideSize.SetSize(inImage.Width, inImage.Height, Aspose.Slides.SlideSizeScaleType.DoNotScale);

                                    slide.Shapes.AddPictureFrame(Aspose.Slides.ShapeType.Rectangle, 0, 0, inImage.Width, inImage.Height, inImage);
                                }


                                galleryDirectory.DirectoryFilesDelete();
                                galleryDirectory.DirectoryDelete();


                                pptPage.Save(destFilePath, Aspose.Slides.Export.SaveFormat.Pptx);

                                if (System.IO.File.Exists(destFilePath))
                                    generatedFiles.Add(destFilePath);
                            }
                        }
                        else if (format == ExportSaveFormat.Pdf || format == ExportSaveFormat.PdfA1)
                        {
                            var pdfOpts = GetPdfSaveOptions();
                            // With redaction settings the Author becomes the journal name and the
                            // publisher office name joined by a space, and carets in Subject
                            // become spaces before saving.
                            UpdateDocumentsBuildInProperties(_redactionSettings, doc.Document);

                            doc.Document.Save(destFilePath, pdfOpts);


                            if (System.IO.File.Exists(destFilePath))
                                generatedFiles.Add(destFilePath);
                        }
                        else
                        {
                            saveDocument(doc, format, destFilePath);

                            if (System.IO.File.Exists(destFilePath))
                                generatedFiles.Add(destFilePath);
                        }
                        // For the two bookmark HTML formats, bookmark page numbers are written
                        // into the saved output afterwards.
                        if (format == ExportSaveFormat.HtmlFixedAsBookmarks || format == ExportSaveFormat.HtmlFixedWithAttachmentsAsBookmarks)
                        {
                            doc.SetBookmarkPageNumbers(destFilePath);
                        }
                    }
                }
            }
            finally
            {
                // Restores the footer flag saved before the try, even when rendering or saving
                // throws.
                zipxConf.DocumentOptions.Footer.Visible = LegalActBuilder.PreviousFooterVisible;
            }

            return generatedFiles;
        }

        /// <summary>
        /// Does nothing without redaction settings. Example: a journal name "A" and an office name
        /// "B" give the Author "A B". An empty Subject is left untouched.
        /// </summary>
        private void UpdateDocumentsBuildInProperties(IRedactionSettings _redactionSettings, Aspose.Words.Document document)
        {
            if (_redactionSettings != null)
            {
                document.BuiltInDocumentProperties["Author"].Value = string.Format("{0} {1}", _redactionSettings.JournalName, _redactionSettings.PublisherOfficeName);

                var subject = document.BuiltInDocumentProperties.Subject;
                if (!String.IsNullOrEmpty(subject))
                {
                    subject = subject.Replace("^", " ");
                    document.BuiltInDocumentProperties["Subject"].Value = subject;
                }
            }
        }

        /// <summary>
        /// True only for HtmlFixedAsBookmarks and HtmlFixed.
        /// </summary>
        private static bool IsBookmarkSupportEnabled(ExportSaveFormat format)
        {
            bool bookmarkSupportEnabled = format == ExportSaveFormat.HtmlFixedAsBookmarks || format == ExportSaveFormat.HtmlFixed;
            return bookmarkSupportEnabled;
        }

        /// <summary>
        /// Renders a single part, usually attachment XML, into its own document and file. The
        /// builder is marked as a single attachment file with footnotes on. When mainDocumentXml is
        /// given, it receives that XML and metadata built from it. kind and orientation override
        /// the configured paper size and orientation. ODT throws, image formats write one file per
        /// page, Pdf uses the shared PDF options, and PdfA1 and the other formats go through
        /// saveDocument.
        /// </summary>
        public void ExportAttachment(ExportSaveFormat format, XElement xml, string basePath, IZipxConfiguration zipxConf, string destFilePath, bool landscapeSupport, bool withoutBinaryAttachments,
            SuteViewType viewType,
            XElement mainDocumentXml, IRedactionSettings redactionSettings = null,
            PaperKind? kind = null, PageOrientationOptions? orientation = null)
        {
            // Bookmarks are always off for attachments, whatever the format.
            bool bookmarkSupportEnabled = false;

            // The same static footer save and restore as in Export; fixed HTML hides the footer
            // while this part is rendered.
            LegalActBuilder.PreviousFooterVisible = zipxConf.DocumentOptions.Footer.Visible;
            try
            {
                if (format == ExportSaveFormat.HtmlFixed || format == ExportSaveFormat.HtmlFixedWithAttachments)
                {
                    //stopka nie jest wyświetlana na stronach redakcyjnych
                    zipxConf.DocumentOptions.Footer.Visible = false;
                }

                Aspose.Words.Document doc = new Aspose.Words.Document();

                // The last constructor argument is true for both Pdf and PdfA1, telling the
                // builder that its target is PDF.
                LegalActBuilder builder = new LegalActBuilder(zipxConf, doc, xml, basePath, format == ExportSaveFormat.PdfA1 || format == ExportSaveFormat.Pdf)
                {
                    LandscapeSupport = landscapeSupport,
                    ViewType = viewType,
                    ExportFormat = format,
                    IsLegislatorApplyFormatingMode = IsFormatingMode,
                    BookmarkSupport = bookmarkSupportEnabled,
                    IsLegislator = Utils.IsLegislator(),
                    IsSingleAttachmentFile = true,
                    FootnoteSupported = true,
                    RedactionSettings = redactionSettings

                };

                // Continues footnote and endnote numbering from the counter kept by ExportToPdf.
                // For example, when the main act has 5 footnotes the counter is 6, and this
                // attachment's first footnote is numbered 6.
                if (CurrentPdfFootnoteNumber != 0)
                {
                    builder.Document.FootnoteOptions.StartNumber = CurrentPdfFootnoteNumber;
                    builder.Document.EndnoteOptions.StartNumber = CurrentPdfFootnoteNumber;
                }

                if (mainDocumentXml.IsNotNull())
                {
                    builder.MainDocumentXml = mainDocumentXml;
                    // Metadata for headers and similar content is built from the main document's
                    // XML, not from the attachment.
                    builder.Metadata = Solmeren.Zipx.Package.RootElements.XmlFiles.LegalActController.CreateLegalAct(mainDocumentXml);
                }

                // createFooter is false here; in the PDF flow the footer is stamped later on the
                // merged file.
                getDocumentAttachment(builder, format, false, kind, orientation);

                if (builder.Document.IsNotNull())
                {
                    if (format == ExportSaveFormat.Odt)
                    {
                        throw new Exception("Format ODT nie jest obsługiwany");
                    }
                    else if (IsImageFormat(format))
                    {
                        var imgOpts = GetImageSaveFormat(format);
                        string dir = Path.GetDirectoryName(destFilePath);
                        string ext = Path.GetExtension(destFilePath).Remove(".").Trim();
                        for (int i = 0; i < builder.Document.PageCount; i++)
                        {
                            string file = Path.Combine(dir, "Strona" + (i + 1).ToString().PadLeft(2, '0') + "." + ext);
                            imgOpts.PageSet = new Aspose.Words.Saving.PageSet(i);
                            builder.Document.Save(file, imgOpts);
                        }
                    }
                    else if (format == ExportSaveFormat.Pdf)
                    {
                        var pdfOpts = GetPdfSaveOptions();
                        builder.Document.Save(destFilePath, pdfOpts);
                    }
                    else
                    {
                        saveDocument(builder, format, destFilePath);
                    }


                    // For the bookmark HTML formats, bookmark page numbers are written into the
                    // saved output.
                    if (format == ExportSaveFormat.HtmlFixedAsBookmarks || format == ExportSaveFormat.HtmlFixedWithAttachmentsAsBookmarks)
                    {
                        builder.SetBookmarkPageNumbers(destFilePath);
                    }
                }
            }
            finally
            {
                zipxConf.DocumentOptions.Footer.Visible = LegalActBuilder.PreviousFooterVisible;
            }
        }

        /// <summary>
        /// True for HtmlEmbeded, HtmlBinary and Docx; false for every other format.
        /// </summary>
        private static bool IsStandardFootNotesEnabled(ExportSaveFormat format)
        {
            switch (format)
            {
                case ExportSaveFormat.HtmlEmbeded:
                case ExportSaveFormat.HtmlBinary:
                    return true;
            }

            return format == ExportSaveFormat.Docx;
        }

        /// <summary>
        /// The same four formats that the image branch of Export tests.
        /// </summary>
        private static bool IsImageFormat(ExportSaveFormat format)
        {
            return format == ExportSaveFormat.Jpg || format == ExportSaveFormat.Gif || format == ExportSaveFormat.Png || format == ExportSaveFormat.Tiff;
        }

        /// <summary>
        /// The format value is cast straight to Aspose SaveFormat, so ExportSaveFormat must share
        /// Aspose's values for these formats. Output is 300 dpi and quality 100, and CCITT4
        /// compression takes effect only for TIFF. The page set chosen here is replaced by callers
        /// before each page is saved.
        /// </summary>
        private static Aspose.Words.Saving.ImageSaveOptions GetImageSaveFormat(ExportSaveFormat format)
        {
            Aspose.Words.Saving.ImageSaveOptions imgOpts = new Aspose.Words.Saving.ImageSaveOptions((SaveFormat)format);
            imgOpts.JpegQuality = 100;
            imgOpts.PageSet = new Aspose.Words.Saving.PageSet(1);
            imgOpts.Resolution = 300;
            imgOpts.TiffCompression = Aspose.Words.Saving.TiffCompression.Ccitt4;
            return imgOpts;
        }

        /// <summary>
        /// Shared PDF settings: PDF/A-1a compliance, JPEG quality 100, fonts not fully embedded and
        /// an opening zoom of 100 percent. Pending items in the static
        /// LegalActBuilder.DocumentOutlineItems become bookmark outline levels, and the list is
        /// then cleared, so the items apply only to the next document saved with these options.
        /// </summary>
        public static Aspose.Words.Saving.PdfSaveOptions GetPdfSaveOptions()
        {
            var pdfOpts = new Aspose.Words.Saving.PdfSaveOptions()
            {
                SaveFormat = Aspose.Words.SaveFormat.Pdf,
                JpegQuality = 100,
                EmbedFullFonts = false,
                Compliance = Aspose.Words.Saving.PdfCompliance.PdfA1a,
                ZoomBehavior = Aspose.Words.Saving.PdfZoomBehavior.ZoomFactor,
                ZoomFactor = 100,


            };

            if (LegalActBuilder.DocumentOutlineItems.IsNotNull() && LegalActBuilder.DocumentOutlineItems.Count > 0)
            {
                Aspose.Words.Saving.BookmarksOutlineLevelCollection op = pdfOpts.OutlineOptions.BookmarksOutlineLevels;
                foreach (Aspose.Words.DocumentOutlineItem outline in LegalActBuilder.DocumentOutlineItems)
                {
                    try
                    {
                        // Any item that Add rejects is skipped and the remaining items are still
                        // added.
                        op.Add(outline.Name, outline.Level);
                    }
                    catch { }
                }
                LegalActBuilder.DocumentOutlineItems.Clear();
            }
            return pdfOpts;
        }
        #endregion Publiczne metody

        #region Metody prywatne

        /// <summary>
        /// Reads the XML file and uses its folder as the base path for images and attachments
        /// referenced by the XML.
        /// </summary>
        public void ExportToWordML(ExportSaveFormat saveFormat, string xmlfilepath, IZipxConfiguration zipxConf, string outputFile, bool showMetric, IRedactionSettings redactionSettings = null)
        {

            string dir = Path.GetDirectoryName(xmlfilepath);
            XElement xml = XElementEx.ParseEx(File.ReadAllText(xmlfilepath));
            ExportToWordML(saveFormat, xml, dir, zipxConf, outputFile, showMetric, redactionSettings);
        }
        /// <summary>
        /// Defaults: no standard footnotes, no element bookmarks and the Legislator view.
        /// </summary>
        public void ExportToWordML(ExportSaveFormat saveFormat, XElement xml, string dir, IZipxConfiguration zipxConf, string outputFile, bool showMetric, IRedactionSettings redactionSettings = null)
        {
            ExportToWordML(saveFormat, xml, dir, zipxConf, outputFile, showMetric, false, false, SuteViewType.Legislator, redactionSettings);
        }
        /// <summary>
        /// Routes to the full overload with standardFootNotesEnabled set to false.
        /// </summary>
        public void ExportToWordML(ExportSaveFormat saveFormat, XElement xml, string dir, IZipxConfiguration zipxConf, string outputFile, bool showMetric, bool addElementsBookmarks, SuteViewType viewType, IRedactionSettings redactionSettings = null)
        {
            ExportToWordML(saveFormat, xml, dir, zipxConf, outputFile, showMetric, false, addElementsBookmarks, viewType, redactionSettings);
        }
        /// <summary>
        /// Full overload. It sets the metryka visibility attribute and builds the document with
        /// landscape support on and binary attachments excluded. A footer is added only outside
        /// formatting mode. Fixed HTML is saved with retries and then repaired; DOCX uses ISO 29500
        /// transitional options; the other formats are saved directly.
        /// </summary>
        public void ExportToWordML(ExportSaveFormat saveFormat, XElement xml, string dir, IZipxConfiguration zipxConf, string outputFile, bool showMetric, bool standardFootNotesEnabled, bool addElementsBookmarks, SuteViewType viewType, IRedactionSettings redactionSettings = null)
        {

            // obsługujemy sytuację, w której LAP zawiera element metryka o różnej nazwie,
            // w zależności od wybranego rozszerzenia edytowanego pliku: lapx - metryka, lapw - metryczka
            if (xml.VELVENEX_GetElement("metryka").IsNotNull())
            {
                //nadajemy wartość parametrowi  widoczny="no|yes" na wartości listy XSD
                XAttribute MetricDefault = xml.VELVENEX_GetElement("metryka").Attribute("widoczny");
                // An existing attribute follows showMetric; a missing one is added as visible,
                // whatever showMetric says. The caller's XElement is changed in place and keeps
                // the new attribute value.
                if (MetricDefault.IsNotNull())
                {
                    if (showMetric)
                    {
                        xml.VELVENEX_GetElement("metryka").Attribute("widoczny").Value = BooleanValues.True.GetDescription();
                    }
                    else
                    {
                        xml.VELVENEX_GetElement("metryka").Attribute("widoczny").Value = BooleanValues.False.GetDescription();
                    }
                }
                else
                {
                    xml.VELVENEX_GetElement("metryka").Add(new XAttribute("widoczny", BooleanValues.True.GetDescription()));
                }
            }

            // Builder arguments: bookmarks follow addElementsBookmarks, landscape support is on,
            // binary attachments are excluded, original image file names are kept, and a footer is
            // added unless the controller is in formatting mode.
            using (LegalActBuilder doc = GetDocument(xml, dir, zipxConf, addElementsBookmarks, standardFootNotesEnabled, true, true, saveFormat, viewType, true, !IsFormatingMode, redactionSettings))
            {
                if (saveFormat == ExportSaveFormat.HtmlFixed)
                {
                    // Images are written to the source directory, or to an empty path when there
                    // is none, so the HTML refers to them next to the XML.
                    var HtmlOpts = GetHtmlSaveOptions(dir.IsNotNull() ? dir : string.Empty, doc.SaveOriginalImageFileNames);
                    // Save is retried while it throws, with a 500 ms pause each time, for at most
                    // ten attempts (about five seconds). A failure on the last attempt is not
                    // rethrown.
                    int attempts = 10;

                    while (attempts > 0)
                    {
                        try
                        {
                            doc.Document.Save(outputFile, HtmlOpts);
                            break;
                        }
                        catch (Exception exc)
                        {
                            if (exc.Message.IsNotNull())
                            {
                                Thread.Sleep(500);
                                attempts--;
                            }
                            else
                                break;
                        }
                    }

                    // The repair runs even when every save attempt failed; it does nothing if no
                    // file exists at outputFile.
                    RepairHtmlFile(outputFile);
                }
                else
                {
                    if (saveFormat == ExportSaveFormat.Docx)
                    {
                        var opts = new Aspose.Words.Saving.OoxmlSaveOptions(Aspose.Words.SaveFormat.Docx);
                        opts.UseHighQualityRendering = true;
                        opts.Compliance = Aspose.Words.Saving.OoxmlCompliance.Iso29500_2008_Transitional;
                        doc.Document.Save(outputFile, opts);
                    }


                    // PDF uses the shared options and therefore also consumes any pending outline
                    // items.
                    if (saveFormat == ExportSaveFormat.Pdf)
                    {
                        doc.Document.Save(outputFile, GetPdfSaveOptions());
                    }
                    else
                    {
                        doc.Document.Save(outputFile, (SaveFormat)saveFormat);
                    }
                }
            }
        }

        /// <summary>
        /// Prepares page setup, the Normal style and footnote rules for a single-attachment
        /// builder, then renders its content. Paper size and orientation come from the options but
        /// can be overridden by kind and orientation; for example, A4 in the options with kind A3
        /// gives A3. A footer is drawn before and after the content only when createFooter is true.
        /// </summary>
        private void getDocumentAttachment(LegalActBuilder builder, ExportSaveFormat format, bool createFooter, PaperKind? kind = null, PageOrientationOptions? orientation = null)
        {
            if (builder.Document.IsNull())
                builder.Document = new Aspose.Words.Document();

            builder.Progress += Builder_Progress;
            // Document properties are filled from the builder before any page setup or content.
            CommonTools.CreateDocumentProperties(builder);

            builder.PageSetup.PaperSize = builder.Options.PageSetup.PaperSize == PaperKindSize.A3 ? Aspose.Words.PaperSize.A3 : Aspose.Words.PaperSize.A4;
            
            // kind.IsNotNull() and HasValue test the same thing on a nullable. Only A3 maps to A3;
            // every other paper kind maps to A4.
            if (kind.IsNotNull() && kind.HasValue)
                builder.PageSetup.PaperSize = kind.Value == System.Drawing.Printing.PaperKind.A3 ? Aspose.Words.PaperSize.A3 : Aspose.Words.PaperSize.A4;

            builder.PageSetup.Orientation = builder.Options.PageSetup.Orientation == PageOrientationOptions.Landscape ? Orientation.Landscape : Orientation.Portrait;

            if (orientation.IsNotNull() && orientation.HasValue)
                builder.PageSetup.Orientation = orientation.Value == PageOrientationOptions.Landscape ? Orientation.Landscape : Orientation.Portrait;

            // Margins in the options are in centimetres and converted to points; for example, 2.5
            // cm becomes about 70.9 pt.
            builder.PageSetup.LeftMargin = builder.Options.PageSetup.Margins.Left.CentimetersToPoints();
            builder.PageSetup.TopMargin = builder.Options.PageSetup.Margins.Top.CentimetersToPoints();
            builder.PageSetup.RightMargin = builder.Options.PageSetup.Margins.Right.CentimetersToPoints();
            builder.PageSetup.BottomMargin = builder.Options.PageSetup.Margins.Bottom.CentimetersToPoints();

            // Numbering restarts only when the start number is above 1; 0 or 1 keep the default
            // numbering.
            if (builder.Options.Footer.PageStartingNumber > 1) // numeracja stron
            {
                builder.PageSetup.RestartPageNumbering = true;
                builder.PageSetup.PageStartingNumber = builder.Options.Footer.PageStartingNumber;
            }

            if (createFooter)
                footerCreator.CreateFooter(builder, builder.Xml, builder.Options.Footer);

            //customize document style
            Aspose.Words.Style s = builder.Document.Styles[Aspose.Words.StyleIdentifier.Normal];
            if (s.IsNotNull())
            {
                var formatOptions = builder.Options.LegalActFormatting;
                if (formatOptions.IsNotNull())
                {
                    // The Normal style uses the configured font, or Times New Roman when the name
                    // is empty, with the configured size and alignment. Without formatting options
                    // it uses Times New Roman 11 pt, justified.
                    s.Font.Name = !string.IsNullOrEmpty(formatOptions.FontFamily) ? formatOptions.FontFamily : "Times New Roman";
                    s.Font.Size = formatOptions.FontSize;
                    s.ParagraphFormat.Alignment = CommonTools.TextAlignmentToParagraphAlignment(formatOptions.Alignment);
                }
                else
                {
                    s.Font.Name = "Times New Roman";
                    s.Font.Size = 11;
                    s.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Justify;
                }
            }

            // In PDF output hyperlinks are black and not underlined, like the surrounding text.
            if (format == ExportSaveFormat.Pdf)
            {
                Aspose.Words.Style s2 = builder.Document.Styles[Aspose.Words.StyleIdentifier.Hyperlink];
                s2.Font.Color = System.Drawing.Color.Black;
                s2.Font.Underline = Aspose.Words.Underline.None;
            }
            if (builder.FootnoteSupported && builder.Xml.IsNotNull())
            {
                // Footnote numbering restarts in every section unless continuous numbering is on.
                // It never restarts for roots named zalacznik, uzasadnienie or Part.
                if (!builder.Options.TrescPrzypisow.ContinuousNumbering && builder.Xml.Name.LocalName != "zalacznik" && builder.Xml.Name.LocalName != "uzasadnienie" && builder.Xml.Name.LocalName != "Part")
                {
                    builder.Document.FootnoteOptions.RestartRule = Aspose.Words.Notes.FootnoteNumberingRule.RestartSection;
                }
            }

            // Content is rendered before the second footer call, which needs the finished body.
            CreateContentAttachment(builder, builder.Xml, builder.Options, builder.BasePath);
            if (createFooter)
                footerCreator.CreateFooter(builder);
        }

        /// <summary>
        /// Saves the builder's document by format. Fixed HTML is retried up to ten times at 500 ms
        /// intervals and then repaired. PDF uses the shared options, and every other format is cast
        /// to Aspose SaveFormat.
        /// </summary>
        private void saveDocument(LegalActBuilder builder, ExportSaveFormat format, string destFilePath)
        {
            if (format == ExportSaveFormat.HtmlFixed)
            {
                var opts = GetHtmlSaveOptions(Path.GetDirectoryName(destFilePath), builder.SaveOriginalImageFileNames);
                int attempts = 10;
                while (attempts > 0)
                {
                    try
                    {
                        builder.Document.Save(destFilePath, opts);
                        break;
                    }
                    catch (Exception exc)
                    {
                        if (exc.Message.IsNotNull())
                        {
                            Thread.Sleep(500);
                            attempts--;
                        }
                        else
                            break;
                    }
                }
                RepairHtmlFile(destFilePath);
            }

            if (format == ExportSaveFormat.Pdf)
            {
                builder.Document.Save(destFilePath, GetPdfSaveOptions());
            }
            else
            {
                builder.Document.Save(destFilePath, (SaveFormat)format);
            }
        }

        /// <summary>
        /// HTML options: text form fields are exported as plain text, images go into folderPath,
        /// headers and footers are left out, and the output is XHTML transitional. When
        /// saveOrginalFileNames is true, HandleImageSaving decides the image file names.
        /// </summary>
        internal static Aspose.Words.Saving.HtmlSaveOptions GetHtmlSaveOptions(string folderPath, bool saveOrginalFileNames)
        {
            var opts = new Aspose.Words.Saving.HtmlSaveOptions(Aspose.Words.SaveFormat.Html)
            {
                ExportTextInputFormFieldAsText = true,
                ImagesFolder = folderPath, // plik doc zawiera obrazy stąd należy sprecyzować folder do przechowywania obrazów
                ExportHeadersFootersMode = Aspose.Words.Saving.ExportHeadersFootersMode.None,
                ExportXhtmlTransitional = true,
            };
            if (saveOrginalFileNames)
                opts.ImageSavingCallback = new HandleImageSaving();

            return opts;
        }

        /// <summary>
        /// Sprawia, że pliki generowane przez aspose html verity przechodzą walidację schematu xml
        /// </summary>
        internal static void RepairHtmlFile(string filePath)
        {
            // Rewrites the saved HTML only when something changed. Image sources that point to
            // existing files are cut to bare file names, and the generator meta tag receives this
            // program's name and version. Any parse or IO error leaves the file exactly as Aspose
            // wrote it.
            if (System.IO.File.Exists(filePath))
            {
                try
                {
                    bool change = false;

                    string html = System.IO.File.ReadAllText(filePath);

                    if (html.IsNotNullOrEmpty())
                    {
                        // The numeric reference for a non-breaking space is swapped for a caret,
                        // so it survives parsing and re-serialisation as text. It is swapped back
                        // before writing, which means a caret already present in the text also
                        // comes out as that reference.
                        html = html.Replace("&#xa0;", "^");

                        // The HTML must be well-formed XML; otherwise Parse throws and the catch
                        // leaves the file unchanged.
                        var xml = XElement.Parse(html.Trim()); // sprawdza poprawność

                        // zmieniam ścieżki do obrazów na same nazwy plików
                        var images = xml.Descendants().Where(xe => xe.Name.LocalName == "img");
                        // Only sources that resolve to an existing file are shortened; relative or
                        // missing paths are kept as they are.
                        foreach (var img in images)
                        {
                            string pathSrc = img.Attribute("src").Value;
                            if (!string.IsNullOrEmpty(pathSrc) && System.IO.File.Exists(pathSrc))
                            {
                                img.Attribute("src").Value = Path.GetFileName(pathSrc);
                                change = true;
                            }
                        }
                        //podmiana przypisanego generatora
                        var matchingContent = xml.Descendants().Where(xe => xe.Name.LocalName == "meta" && xe.Attribute("name").Value() == "generator").FirstOrDefault();
                        // A found generator tag always counts as a change, so a file holding such
                        // a tag is rewritten even when no image path changed.
                        if (matchingContent.IsNotNull())
                        {
                            matchingContent.Attribute("content").Value = Utils.GetProgramName() + " " + Utils.GetProgramVersion();
                            change = true;
                        }

                        if (change)
                        {
                            // Serialised without indentation, so whitespace inside the text is not
                            // altered.
                            string result = xml.ToString(SaveOptions.DisableFormatting);

                            // An XElement carries no DOCTYPE, so the XHTML transitional DOCTYPE is
                            // prepended before the UTF-8 file is written.
                            result = @"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">" + "\r\n" + result;
                            result = result.Replace("^", "&#xa0;");
                            System.IO.File.WriteAllText(filePath, result, System.Text.Encoding.UTF8);
                        }
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Renders an attachment root. The activator's element for the node is used when it returns
        /// one; otherwise a generic RootElement is used. Null XML renders nothing.
        /// </summary>
        private void CreateContentAttachment(LegalActBuilder builder, XElement xml, DocumentOptionsData options, string basePath)
        {
            if (xml.IsNotNull())
            {
                var createdElement = builder.Activator.CreateDocumentElement(xml);
                if (createdElement.IsNotNull())
                {
                    createdElement.Execute();
                    return;
                }

                new RootElement(xml.Name.LocalName, xml, builder).Execute();
            }
        }

        /// <summary>
        /// Prepares and renders a whole-document builder. In formatting mode multi-column layouts
        /// are forced to one column while the content is generated. With redaction settings,
        /// outside formatting mode, the first page gets its own header and footer. Fixed HTML never
        /// gets a footer.
        /// </summary>
        internal void getDocument(LegalActBuilder builder, ExportSaveFormat format, bool createFooter)
        {
            if (builder.Document.IsNull())
                builder.Document = new Aspose.Words.Document();

            builder.Progress += Builder_Progress;

            // The original column count is saved here and restored as the last step. If content
            // creation throws, the restore is not reached.
            int numberOfColumns = builder.Options.PageSetup.Columns;
            if (builder.IsLegislatorApplyFormatingMode)
                if (builder.Options.PageSetup.Columns > 1)
                    builder.Options.PageSetup.Columns = 1;

            CommonTools.CreateDocumentProperties(builder);

            if (builder.RedactionSettings.IsNotNull() && !builder.IsLegislatorApplyFormatingMode)
            {
                // The first page needs its own header and footer so the redaction vignette built
                // in CreateContent stays on page one.
                builder.PageSetup.DifferentFirstPageHeaderFooter = true;
            }

            builder.PageSetup.PaperSize = builder.Options.PageSetup.PaperSize == PaperKindSize.A3 ? Aspose.Words.PaperSize.A3 : Aspose.Words.PaperSize.A4;
            builder.PageSetup.Orientation = builder.Options.PageSetup.Orientation == PageOrientationOptions.Landscape ? Orientation.Landscape : Orientation.Portrait;

            builder.PageSetup.LeftMargin = builder.Options.PageSetup.Margins.Left.CentimetersToPoints();
            builder.PageSetup.TopMargin = builder.Options.PageSetup.Margins.Top.CentimetersToPoints();
            builder.PageSetup.RightMargin = builder.Options.PageSetup.Margins.Right.CentimetersToPoints();
            builder.PageSetup.BottomMargin = builder.Options.PageSetup.Margins.Bottom.CentimetersToPoints();

            if (builder.Options.Footer.PageStartingNumber > 1) // numeracja stron
            {
                builder.PageSetup.RestartPageNumbering = true;
                builder.PageSetup.PageStartingNumber = builder.Options.Footer.PageStartingNumber;
            }

            // The footer is drawn before the content and again after it; both calls are skipped
            // for fixed HTML.
            if (createFooter && format != ExportSaveFormat.HtmlFixed)
                footerCreator.CreateFooter(builder, builder.Xml, builder.Options.Footer);

            //customize document style
            var styleNormal = builder.Document.Styles[Aspose.Words.StyleIdentifier.Normal];
            if (styleNormal.IsNotNull())
            {
                var formatOptions = builder.Options.LegalActFormatting;
                if (formatOptions.IsNotNull())
                {
                    styleNormal.Font.Name = !string.IsNullOrEmpty(formatOptions.FontFamily) ? formatOptions.FontFamily : "Times New Roman";
                    styleNormal.Font.Size = formatOptions.FontSize;
                    styleNormal.ParagraphFormat.Alignment = CommonTools.TextAlignmentToParagraphAlignment(formatOptions.Alignment);
                }
                else
                {
                    styleNormal.Font.Name = "Times New Roman";
                    styleNormal.Font.Size = 11;
                    styleNormal.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Justify;
                }
            }

            if (format == ExportSaveFormat.Pdf)
            {
                Aspose.Words.Style pd = builder.Document.Styles[Aspose.Words.StyleIdentifier.Hyperlink];
                pd.Font.Color = System.Drawing.Color.Black;
                pd.Font.Underline = Aspose.Words.Underline.None;

            }

            // Content goes between the two footer calls; the second call works on the finished
            // body.
            CreateContent(builder, builder.Xml, builder.Options, builder.BasePath);

            if (createFooter && format != ExportSaveFormat.HtmlFixed)
                footerCreator.CreateFooter(builder);

            builder.Options.PageSetup.Columns = numberOfColumns;
        }

        /// <summary>
        /// Forwards builder progress with the current attachment caption on the first line and the
        /// builder's message on the next line.
        /// </summary>
        private void Builder_Progress(object sender, EventArgs<string> e)
        {
            if (this.ProgressMethod.IsNotNull())
            {
                this.ProgressMethod?.Invoke(this.AttachmentProgressCaption + "\r\n" + e.Entity);
            }
        }

        /// <summary>
        /// Writes the header material, then the body. Status and date come from metryka for main
        /// documents or from metryczka for attachments, and missing attributes leave them null. Any
        /// error while building the vignette, project note or stamp is swallowed, so the body is
        /// rendered regardless. Inline islands are inserted after the body.
        /// </summary>
        private void CreateContent(LegalActBuilder builder, XElement xml, DocumentOptionsData options, string basePath)
        {
            if (xml.IsNotNull())
            {
                try
                {
                    string status = null;
                    string date = null;

                    try
                    {
                        if (xml.VELVENEX_GetElement("metryka").IsNotNull()) // dokumenty główne
                        {
                            // Attribute reads use the Value() extension, so a missing attribute is
                            // expected to leave the variable null or empty rather than fail.
                            status = xml.VELVENEX_GetElement("metryka").Attribute("status-aktu").Value();
                            date = xml.VELVENEX_GetElement("metryka").Attribute("data").Value();
                        }
                        else if (xml.VELVENEX_GetElement("metryczka").IsNotNull()) // załączniki
                        {
                            status = xml.VELVENEX_GetElement("metryczka").Attribute("status-aktu").Value();
                            date = xml.VELVENEX_GetElement("metryczka").Attribute("data").Value();
                        }
                    }
                    catch { }
                    if (builder.RedactionSettings.IsNotNull())
                    {
                        // With redaction settings the first-page vignette is generated before any
                        // other content.
                        using (var vinieta = new RedactionFirstPageHeaderBuilder())
                        {
                            vinieta.GenerateRedactionVinieteHeader(builder.RedactionSettings, builder);
                        }
                    }

                    // The project note appears only when the status equals the description of
                    // Project and no redaction is active. CreateProjectNote also checks its own
                    // Visible flag and formatting mode.
                    if (status == LegalActStatus.Project.GetDescription() && builder.RedactionSettings.IsNull())
                        CreateProjectNote(builder, options.ProjectNote, date);

                    // The stamp is skipped in formatting mode.
                    if (!builder.IsLegislatorApplyFormatingMode)
                        CreateStamp(builder, date);
                }
                catch { }
                // The body is always rendered, even when the header stage failed.
                DocumentElements.DocumentElement element = new RootElement(xml.Name.LocalName, xml, builder).Execute();
                // Islands are inserted after the whole body exists.
                Wyspa.InsertInlineIslands(builder);
            }
        }

        /// <summary>
        /// Writes a two-cell header table: the left cell holds the optional emblem and the stamp
        /// lines, and the right cell stays blank. Missing stamp settings are replaced by an
        /// invisible default built from the formatting options. Nothing is drawn unless a stamp is
        /// configured as visible.
        /// </summary>
        private void CreateStamp(LegalActBuilder builder, string date)
        {
            if (builder.Options.LegalActHeader.Stamp.IsNull())
            {
                // The stored default is written into the options, so later calls see a non-null,
                // invisible stamp.
                builder.Options.LegalActHeader.Stamp = new LegalActHeaderOptions.StampSettings()
                {
                    FontFamily = builder.Options.LegalActFormatting.FontFamily,
                    FontSize = builder.Options.LegalActFormatting.FontSize,
                    LineSpacing = builder.Options.Title.LineSpacing,
                    ShowEmblem = false,
                    SpaceAfter = 0,
                    SpaceBefore = 0,
                    Text = string.Empty,
                    Visible = false,
                };
            }

            if (builder.Options.LegalActHeader.Stamp.IsNotNull() && builder.Options.LegalActHeader.Stamp.Visible)
            {
                try
                {
                    // Template placeholders: $FONT_FAMILY$ and $FONT_SIZE$ are replaced below, and
                    // $LEWA$ and $PRAWA$ mark the cells that are located after insertion.
                    string html = @"<table width='100%' cellpadding='0' cellspacing='0'>
<tr>
<td style='width: 50%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;'>$LEWA$</td>
<td style='width: 50%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;'>$PRAWA$</td>
</tr>
</table>";
                    // The literal uses single quotes, which are converted to double quotes before
                    // InsertHtml.
                    html = html.Replace("'", "\"");

                    html = html.Replace("$FONT_FAMILY$", builder.Options.LegalActHeader.Stamp.FontFamily);
                    html = html.Replace("$FONT_SIZE$", builder.Options.LegalActHeader.Stamp.FontSize.ToString());

                    builder.InsertHtml(html);

                    // The last table in the current story is taken to be the one just inserted.
                    var table = builder.CurrentStory.Tables[builder.CurrentStory.Tables.Count - 1];
                    if (table.IsNotNull())
                    {
                        var leftCell = DocumentElements.DocumentElement.FindCellByValue("$LEWA$", table);

                        if (leftCell.IsNotNull())
                        {
                            builder.MoveTo(leftCell.FirstParagraph);
                            // The cursor is moved into the paragraph first, then the placeholder
                            // is cleared, so later writes land in that cell.
                            leftCell.FirstParagraph.RemoveAllChildren();
                            leftCell.FirstParagraph.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Center;
                            leftCell.FirstParagraph.ParagraphFormat.SpaceAfter = builder.Options.LegalActHeader.Stamp.SpaceAfter;
                            leftCell.FirstParagraph.ParagraphFormat.SpaceBefore = builder.Options.LegalActHeader.Stamp.SpaceBefore;
                            leftCell.FirstParagraph.ParagraphFormat.LineSpacing = DocumentElement.GetLineSpacing(builder.Options.LegalActHeader.Stamp.LineSpacing);

                            if (builder.Options.LegalActHeader.Stamp.ShowEmblem)
                            {
                                // The emblem image is inserted at 36 by 39 points, followed by a
                                // line break so the text starts below it.
                                var shape = builder.InsertImage(Properties.Resources.orzel, 36, 39);
                                shape.ImageData.SourceFullName = @"Zalacznik_Godlo.png";
                                builder.InsertBreak(Aspose.Words.BreakType.LineBreak);
                            }

                            if (!string.IsNullOrEmpty(builder.Options.LegalActHeader.Stamp.Text))
                            {
                                // An empty stamp font falls back to the act's font and size, and
                                // the stored options are updated with that fallback.
                                if (string.IsNullOrEmpty(builder.Options.LegalActHeader.Stamp.FontFamily))
                                {
                                    builder.Options.LegalActHeader.Stamp.FontFamily = builder.Options.LegalActFormatting.FontFamily;
                                    builder.Options.LegalActHeader.Stamp.FontSize = builder.Options.LegalActFormatting.FontSize;
                                }
                                Aspose.Words.Font f = builder.Font;
                                f.Italic = false;
                                f.Bold = false;
                                f.Name = builder.Options.LegalActHeader.Stamp.FontFamily;
                                f.Size = builder.Options.LegalActHeader.Stamp.FontSize;
                                f.Underline = Aspose.Words.Underline.None;

                                // '|' separates lines, and [DATA] in any line becomes today's date
                                // as formatted by GetDateName. Example: "Projekt|z dnia [DATA]"
                                // gives two lines.
                                string[] tmpText = builder.Options.LegalActHeader.Stamp.Text.Split('|');
                                foreach (string str in tmpText)
                                {
                                    builder.Writeln(str.Replace("[DATA]", DateTime.Now.GetDateName(String.Empty)));
                                }
                            }
                        }
                        // The right cell is emptied of its placeholder.
                        var rightCell = DocumentElements.DocumentElement.FindCellByValue("$PRAWA$", table);
                        if (rightCell.IsNotNull())
                        {
                            builder.MoveTo(rightCell.FirstParagraph);
                            rightCell.FirstParagraph.RemoveAllChildren();
                            builder.WriteSpace(); // blad silnika renderujacego aspose.word
                        }
                    }
                }
                finally
                {
                    // In every case the cursor moves to the document end and a new paragraph
                    // follows the table, so the body does not continue inside it.
                    builder.MoveToDocumentEnd();
                    builder.InsertParagraph();
                }
            }
        }

        /// <summary>
        /// Draws the project note as a full-width, borderless, single-cell table, skipped when the
        /// note is hidden or the controller is in formatting mode. Width is the page width minus
        /// the left and right margins; for example, A4 (595.3 pt) with 2 cm margins (56.7 pt each)
        /// gives 481.9 pt.
        /// </summary>
        private void CreateProjectNote(LegalActBuilder builder, ProjectNoteOptions options, string date)
        {
            if (options.Visible && !this.IsFormatingMode)
            {
                try
                {
                    var setup = builder.CurrentSection.PageSetup;
                    double width = setup.PageWidth - (setup.LeftMargin + setup.RightMargin);

                    // The builder's current paragraph and font formatting are changed here and not
                    // reset; content written afterwards starts from the state left by the finally
                    // block.
                    builder.StartTable();
                    builder.InsertCell();
                    builder.CellFormat.Width = width;
                    builder.CellFormat.Borders.LineStyle = Aspose.Words.LineStyle.None;

                    Aspose.Words.ParagraphFormat f = builder.ParagraphFormat;
                    f.LeftIndent = options.LeftIndent.CentimetersToPoints();
                    f.RightIndent = options.RightIndent.CentimetersToPoints();
                    f.Alignment = CommonTools.TextAlignmentToParagraphAlignment(options.Alignment);
                    f.SpaceAfter = 0;
                    f.SpaceBefore = 0;

                    // An optional header line in its own font style, followed by an empty line;
                    // underlining uses the thick style.
                    if (options.HeaderVisible)
                    {
                        Aspose.Words.Font ff = builder.Font;
                        ff.Name = options.FontFamily;
                        ff.Size = options.FontSize;
                        ff.Italic = options.HeaderInItalics;
                        ff.Bold = options.HeaderIsBold;
                        ff.Underline = options.HeaderIsUnderlined ? Aspose.Words.Underline.Thick : Aspose.Words.Underline.None;
                        builder.Writeln(options.HeaderText);
                        builder.WritelnEmpty();
                    }
                    if (!string.IsNullOrEmpty(options.DetailedText))
                    {
                        Aspose.Words.Font ff = builder.Font;
                        ff.Italic = false;
                        ff.Bold = false;
                        ff.Name = options.FontFamily;
                        ff.Size = options.FontSize;
                        ff.Underline = Aspose.Words.Underline.None;

                        // The detail text uses '|' for line breaks and the [DATA] placeholder, as
                        // in the stamp.
                        string[] tmpText = options.DetailedText.Split('|');
                        foreach (string str in tmpText)
                        {
                            builder.Writeln(str.Replace("[DATA]", DateTime.Now.GetDateName(string.Empty)));
                        }
                    }

                    // The row and table are closed before the finally block moves past them.
                    builder.EndRow();
                    builder.EndTable();
                }
                finally
                {
                    builder.MoveToDocumentEnd();
                    builder.InsertParagraph();
                }
            }
        }

        /// <summary>
        /// Tries ODT directly. On any failure the document is saved as DOCX at the same path,
        /// reloaded and saved as ODT over it, so the DOCX does not remain.
        /// </summary>
        private void SaveOdt(LegalActBuilder builder, string destFilePath)
        {
            try
            {
                builder.Document.Save(destFilePath, Aspose.Words.SaveFormat.Odt);
            }
            catch
            {
                builder.Document.Save(destFilePath, Aspose.Words.SaveFormat.Docx);
                Aspose.Words.Document doc = new Aspose.Words.Document(destFilePath);
                doc.Save(destFilePath, Aspose.Words.SaveFormat.Odt);
            }
        }

        /// <summary>
        /// Loads the XML file with whitespace preserved, passing the caret character to the loader,
        /// and uses the file's folder as the base path. Returns null when the file is missing. Load
        /// or build errors are rethrown with a prefixed message and the original as the inner
        /// exception.
        /// </summary>
        private LegalActBuilder GetDocument(string filename, IZipxConfiguration zipxConf, bool bookmarkSupportEnabled, bool standardFootNotesEnabled, bool landscapeSupport, bool withoutBinaryAttachments, ExportSaveFormat format, SuteViewType viewType, bool saveOriginalImageFileNames,
            bool createFooter,
            IRedactionSettings redactionSettings)
        {
            LegalActBuilder builder = null;

            if (System.IO.File.Exists(filename))
            {
                try
                {
                    var xml = XElementEx.Load(filename, '^', true); // Load with preserving whitespaces
                    string dir = Path.GetDirectoryName(filename);
                    builder = GetDocument(xml, dir, zipxConf, bookmarkSupportEnabled, standardFootNotesEnabled, landscapeSupport, withoutBinaryAttachments, format, viewType, saveOriginalImageFileNames, createFooter, redactionSettings);
                }
                catch (Exception exc)
                {
                    throw new Exception("Błąd podczas tworzenia dokumentu. " + exc.Message, exc);
                }
            }
            else
                return null;

            return builder;
        }

        /// <summary>
        /// Creates a new Words document and a builder from the XML and flags, then renders it
        /// through getDocument. PdfA1 and Pdf both set the PDF flag on the builder. The returned
        /// builder is disposed by the caller.
        /// </summary>
        private LegalActBuilder GetDocument(XElement xml, string basePath, IZipxConfiguration zipxConf, bool bookmarkSupportEnabled, bool standardFootNotesEnabled, bool landscapeSupport, bool withoutBinaryAttachments, ExportSaveFormat format, SuteViewType viewType, bool saveOriginalImageFileNames,
            bool createFooter,
            IRedactionSettings redactionSettings)
        {
            Aspose.Words.Document doc = new Aspose.Words.Document();
            bool aapwPdf = format == ExportSaveFormat.PdfA1 || format == ExportSaveFormat.Pdf;

            LegalActBuilder builder = new LegalActBuilder(zipxConf, doc, xml, basePath, aapwPdf)
            {
                BookmarkSupport = bookmarkSupportEnabled,
                FootnoteSupported = standardFootNotesEnabled,
                LandscapeSupport = landscapeSupport,
                WithoutBinaryAttachments = withoutBinaryAttachments,
                ViewType = viewType,
                ExportFormat = format,
                SaveOriginalImageFileNames = saveOriginalImageFileNames,
                IsLegislatorApplyFormatingMode = this.IsFormatingMode,
                IsLegislator = Utils.IsLegislator(),
                RedactionSettings = redactionSettings

            };
            // generuj dokument wynikowy
            getDocument(builder, format, createFooter);
            return builder;

        }

        #endregion Metody prywatne


        public void Dispose()
        {
        }

        /// <summary>
        /// Attachment export with landscape on, without binary attachments, in the Legislator view
        /// and without main document XML.
        /// </summary>
        public void ExportAttachmentToWordMl(ExportSaveFormat format, XElement xml, string basePath, IZipxConfiguration zipxConf, string destPath)
        {
            ExportAttachment(format, xml, basePath, zipxConf, destPath, true, true, SuteViewType.Legislator, null);
        }

        /// <summary>
        /// Exports with the metryka made visible.
        /// </summary>
        public void ExportMarkToWordMl(ExportSaveFormat format, XElement xml, string basePath, IZipxConfiguration zipxConf, string destPath)
        {
            ExportToWordML(format, xml, basePath, zipxConf, destPath, true, null);
        }

        /// <summary>
        /// Writes an empty DOCX with ISO 29500 transitional compliance.
        /// </summary>
        public void CreateEmptyDocument(string desFilePath)
        {
            var document = new Aspose.Words.Document();
            document.Save(desFilePath, new Aspose.Words.Saving.OoxmlSaveOptions()
            {
                SaveFormat = Aspose.Words.SaveFormat.Docx,
                Compliance = Aspose.Words.Saving.OoxmlCompliance.Iso29500_2008_Transitional
            });
        }
        /// <summary>
        /// Same as the empty document, with optional text written into the first paragraph.
        /// </summary>
        public void CreateEmptyDocument(string desFilePath, string textToWrite)
        {
            var document = new Aspose.Words.DocumentBuilder(new Aspose.Words.Document());
            if (textToWrite.IsNotNullOrEmpty())
                document.Write(textToWrite);

            document.Document.Save(desFilePath, new Aspose.Words.Saving.OoxmlSaveOptions()
            {
                SaveFormat = Aspose.Words.SaveFormat.Docx,
                Compliance = Aspose.Words.Saving.OoxmlCompliance.Iso29500_2008_Transitional
            });
        }

        /// <summary>
        /// Same as the empty document, with document variables added from the dictionary; null adds
        /// none.
        /// </summary>
        public void CreateEmptyDocument(string desFilePath, IDictionary<string, string> variables)
        {
            var document = new Aspose.Words.DocumentBuilder(new Aspose.Words.Document());
            if (variables.IsNotNull())
            {
                foreach (var vm in variables)
                    document.Document.Variables.Add(vm.Key, vm.Value);
            }

            document.Document.Save(desFilePath, new Aspose.Words.Saving.OoxmlSaveOptions()
            {
                SaveFormat = Aspose.Words.SaveFormat.Docx,
                Compliance = Aspose.Words.Saving.OoxmlCompliance.Iso29500_2008_Transitional
            });
        }

        /// <summary>
        /// Embeds customXml into an existing DOCX package as a custom XML part and wires it up
        /// through relationships and content types. A missing file or null XML does nothing. Each
        /// step writes into the zip through the ArchiveHelper alias. The relationship and
        /// content-type entries are added only when absent, so repeated calls do not duplicate
        /// them.
        /// </summary>
        public void AddLegislatorInfoToWordDocument(XElement customXml, string fileName)
        {
            if (System.IO.File.Exists(fileName) && customXml.IsNotNull())
            {
                // w plikach DOCX wyodrębnia się elementy Xml pod nazwami:
                // customXml/item1.xml
                // customXml/_rels/item1.xml.rels
                // customXml/itemProps1.xml
                // w word/_rels/document.xml.rels -  <Relationship Target="../customXml/item1.xml" Type="http://schemas.openxmlformats.org/officeDocument/2006/relationships/customXml" Id="rId1" />
                // w [Content_Types].xml - <Override ContentType="application/vnd.openxmlformats-officedocument.customXmlProperties+xml" PartName="/customXml/itemProps1.xml" />

                // 1. Zapisywanie customXML do gałęzi customXml pod nazwa item1.xml.
                Check.AppendFile(fileName, @"customXml/item1.xml", customXml.ToByteArray());

                // 2. Tworzenie pliku itemProps1.xml
                string itemPropsStr = @"<?xml version='1.0' encoding='UTF-8' standalone='no'?>
<ds:datastoreItem ds:itemID='{0}' xmlns:ds='http://schemas.openxmlformats.org/officeDocument/2006/customXml'><ds:schemaRefs><ds:schemaRef ds:uri='http://schemas.microsoft.com/vsto/legislator'/></ds:schemaRefs></ds:datastoreItem>";
                // The itemID is a freshly generated id wrapped in braces. The template's single
                // quotes are converted to double quotes before parsing.
                var itemPropsRoot = XElement.Parse(string.Format(itemPropsStr, "{" + string.Empty.GenerateId() + "}").Replace("'", "\""));

                Check.AppendFile(fileName, @"customXml/itemProps1.xml", itemPropsRoot.ToByteArray());

                // 3. Utworzenie pliku customXml/_rels/item1.xml.rels
                string itemRelStr = @"<?xml version='1.0' encoding='UTF-8' standalone='yes'?>
<Relationships xmlns='http://schemas.openxmlformats.org/package/2006/relationships'><Relationship Id='rId1' Type='http://schemas.openxmlformats.org/officeDocument/2006/relationships/customXmlProps' Target='itemProps1.xml'/></Relationships>";
                // Links item1.xml to its properties part.
                var itemRelRoot = XElement.Parse(itemRelStr.Replace("'", "\""));

                Check.AppendFile(fileName, @"customXml/_rels/item1.xml.rels", itemRelRoot.ToByteArray());

                // 4. Powiązanie pliku item1.xml z dokumentem word/document.xml

                string rId = "rId";
                // Reads the document relationships from inside the package; when it cannot be
                // read, the document link step is skipped.
                var documentRelRoot = Check.GetFileData(fileName, @"word/_rels/document.xml.rels").ToXElement();

                if (documentRelRoot.IsNotNull())
                {
                    // Relationship ids must be unique, so the loop picks the first free rIdN; for
                    // example, with rId1 and rId2 present it picks rId3.
                    if (documentRelRoot.Elements().Where(x => x.Attribute("Target").Value() == "../customXml/item1.xml").Count() == 0)
                    {
                        int i = 1;
                        while (documentRelRoot.Elements().Where(x => x.Attribute("Id").Value() == rId + i.ToString()).Count() > 0)
                            i++;

                        rId += i.ToString();
                        documentRelRoot.Add(new XElement(XName.Get("Relationship", documentRelRoot.Name.NamespaceName), new XAttribute("Target", @"../customXml/item1.xml"), new XAttribute("Type", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/customXml"), new XAttribute("Id", rId)));
                        Check.AppendFile(fileName, @"word/_rels/document.xml.rels", documentRelRoot.ToByteArray());
                    }
                }

                // 5. Włączenie pliku z nowymi danymi do [Content_Types].xml

                var contentsRoot = Check.GetFileData(fileName, @"[Content_Types].xml").ToXElement();

                if (contentsRoot.IsNotNull())
                {
                    // The content-type override for the properties part is added once only.
                    if (contentsRoot.Elements().Where(x => x.Attribute("PartName").Value() == "/customXml/itemProps1.xml").Count() == 0)
                    {
                        contentsRoot.Add(new XElement(XName.Get("Override", contentsRoot.Name.NamespaceName), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.customXmlProperties+xml"), new XAttribute("PartName", "/customXml/itemProps1.xml")));
                        Check.AppendFile(fileName, @"[Content_Types].xml", contentsRoot.ToByteArray());
                    }
                }
            }
        }

        /// <summary>
        /// Renders the package XML as an editable DOCX inside the package directory in the mode
        /// flagged by IsMagicApplyFormatingMode, without a footer. A blocked package gets read-only
        /// protection. When the file exists, the custom XML is embedded. Each zalacznik_bin file
        /// named in the XML is then stored in the package's Word folder under its id plus its
        /// original extension.
        /// </summary>
        public void AppendMagicDocument(IZipxFileController zipx, IZipxConfiguration zipxConf, XElement customXml)
        {
            ExportSaveFormat format = ExportSaveFormat.Docx;
            string dir = zipx.Directory;
            // Word/document.docx zapisywany jest w katalogu zawartości pliku zipx

            string file = Path.Combine(zipx.Directory, "Word", ZipxFiles.WORD_EDIT.FileName);
            var xml = zipx.GetXml();

            Aspose.Words.Document doc = new Aspose.Words.Document();
            // Footnotes, landscape support and binary attachments are on, and bookmarks are off.
            LegalActBuilder builder = new LegalActBuilder(zipxConf, doc, xml, dir, false)
            {
                BookmarkSupport = false,
                FootnoteSupported = true,
                LandscapeSupport = true,
                WithoutBinaryAttachments = false,
                ViewType = SuteViewType.Legislator,
                ExportFormat = format,
                SaveOriginalImageFileNames = true,
                IsLegislatorApplyFormatingMode = false,
                IsLegislator = true,
                IsMagicApplyFormatingMode = true,
                RedactionSettings = null
            };

            getDocument(builder, format, false);
            if (zipx.IsBlocked)
            {
                // A blocked package yields a DOCX protected as read-only.
                builder.Document.Protect(Aspose.Words.ProtectionType.ReadOnly, "<DOCUMENT_PROTECTION_PASSWORD>");
            }
            saveDocument(builder, format, file);
            if (System.IO.File.Exists(file)) // nie zawsze ten plik powstaje - były takie przypadki
                AddLegislatorInfoToWordDocument(customXml, file);

            // we wczytanych danych szukamy załączników binarnych
            xml.Descendants().Where(x => x.Name.LocalName == "zalacznik_bin").Each(z =>
            {
                // nazwa is relative to the package directory.
                string src = z.Attribute("nazwa").Value();
                string srcfile = Path.Combine(zipx.Directory, src);
                string ext = src.FileGetExt(true);


                // Only files whose resolved path stays inside the package directory are copied, so
                // a nazwa such as "..\x.pdf" is ignored.
                if (IsPathInsideDirectory(zipx.Directory, srcfile) && System.IO.File.Exists(srcfile))
                    zipx.Save(new ZipxFileInfo("Word", z.Attribute("id").Value() + "." + ext), srcfile, false);
            });
        }

        /// <summary>
        /// Resolves both paths and checks that the full path starts with the base path plus a
        /// trailing separator, ignoring case. Example: base C:\pkg becomes "C:\pkg\".
        /// "C:\pkg\Word\a.png" passes, while "C:\pkg2\a.png" and "C:\pkg\..\a.png" (which resolves
        /// to C:\a.png) fail. An empty base is treated as the current directory.
        /// </summary>
        private static bool IsPathInsideDirectory(string baseDirectory, string path)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Builds Signatures.pdf in dir, listing the document's data and each XML signature, and
        /// returns its path. Returns null when the package is missing or unsigned, or when it has
        /// no XML or no signatures. Document data comes from conf.Mark, not from the signed XML.
        /// </summary>
        public string CreateSignatureInfoPdf(IZipxFileController zipx, IZipxConfiguration conf, string dir)
        {

            if (zipx.IsNotNull() && zipx.IsSigned)
            {
                var xml = zipx.GetXml();
                if (xml.IsNotNull())
                {
                    using (DigitalSignatures ds = new DigitalSignatures(xml))
                    {

                        // Signatures are parsed from the package XML.
                        Collection<DigitalSignature> signatureCollection = ds.DigitalSignatureCollection;
                        if (signatureCollection.IsNotNull() && signatureCollection.Count > 0)
                        {
                            string xmlInfoPath = Path.Combine(dir, "Signatures.pdf");

                            // A4 portrait with 1.5 cm margins and a 2.5 cm bottom margin; the
                            // act's font family and size are used throughout.
                            Aspose.Words.DocumentBuilder builder = new Aspose.Words.DocumentBuilder(new Aspose.Words.Document());
                            builder.PageSetup.PaperSize = Aspose.Words.PaperSize.A4;
                            builder.PageSetup.Orientation = Orientation.Portrait;
                            builder.PageSetup.LeftMargin = 1.5f.CentimetersToPoints();
                            builder.PageSetup.TopMargin = 1.5f.CentimetersToPoints();
                            builder.PageSetup.RightMargin = 1.5f.CentimetersToPoints();
                            builder.PageSetup.BottomMargin = 2.5f.CentimetersToPoints();

                            //customize document style
                            builder.Font.Name = conf.DocumentOptions.LegalActFormatting.FontFamily;
                            builder.Font.Size = conf.DocumentOptions.LegalActFormatting.FontSize;

                            // The first table is a borderless heading row: a certificate icon cell
                            // at automatic width and a text cell at 90 percent.
                            builder.StartTable();

                            // obrazek w komórce
                            var cellImage = builder.InsertCell();
                            cellImage.CellFormat.Borders.LineStyle = Aspose.Words.LineStyle.None;
                            cellImage.CellFormat.VerticalAlignment = Aspose.Words.Tables.CellVerticalAlignment.Center;
                            cellImage.CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.Auto;


                            builder.InsertImage(Properties.Resources.cert32);
                            var cell1 = builder.InsertCell();
                            cell1.CellFormat.Borders.LineStyle = Aspose.Words.LineStyle.None;
                            cell1.CellFormat.VerticalAlignment = Aspose.Words.Tables.CellVerticalAlignment.Center;
                            cell1.CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(90);

                            builder.Font.Bold = true;
                            builder.CurrentParagraph.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Left;
                            builder.Write("DOKUMENT PODPISANY ELEKTRONICZNIE");
                            builder.Font.Bold = false;
                            // The border setting applies to the row just ended.
                            builder.EndRow().RowFormat.Borders.LineStyle = Aspose.Words.LineStyle.None;

                            builder.EndTable().PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(100);
                            builder.Writeln(" ");

                            // The document-data table: its title row merges two cells horizontally
                            // (First, then Previous), followed by label and value rows at 30 and
                            // 70 percent.
                            builder.StartTable();
                            // połączenie kolumn

                            var mergedCell = builder.InsertCell();
                            mergedCell.CellFormat.HorizontalMerge = Aspose.Words.Tables.CellMerge.First;
                            mergedCell.CellFormat.VerticalAlignment = Aspose.Words.Tables.CellVerticalAlignment.Top;
                            mergedCell.CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                            mergedCell.CellFormat.Borders.LineStyle = Aspose.Words.LineStyle.None;

                            builder.Font.Bold = true;
                            builder.Write("Dane podpisywanego dokumentu");
                            builder.Font.Bold = false;

                            var mergedCell2 = builder.InsertCell();
                            mergedCell2.CellFormat.HorizontalMerge = Aspose.Words.Tables.CellMerge.Previous;
                            mergedCell2.CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                            builder.EndRow().RowFormat.Borders.LineStyle = Aspose.Words.LineStyle.None;




                            var cell1x = builder.InsertCell();
                            cell1x.CellFormat.HorizontalMerge = Aspose.Words.Tables.CellMerge.None;
                            cell1x.CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                            cell1x.CellFormat.Borders.LineStyle = Aspose.Words.LineStyle.Single;
                            builder.Write("Typ dokumentu");


                            var cellx = builder.InsertCell();
                            cellx.CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                            cell1x.CellFormat.Borders.LineStyle = Aspose.Words.LineStyle.Single;
                            builder.Write(conf.Mark.FullTitle.Type.GetDescription());

                            builder.EndRow();

                            builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                            builder.Write("Numer dokumentu");

                            builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                            builder.Write(conf.Mark.FullTitle.GetDefaultNumber());
                            builder.EndRow();

                            builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                            builder.Write("Data dokumentu");

                            builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                            builder.Write(conf.Mark.FullTitle.Date.ToShortDateStringPL());
                            builder.EndRow();

                            builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                            builder.Write("Organ wydający");

                            builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                            string authors = string.Empty;
                            // Distinct nominative names are joined by "; " and the final separator
                            // is removed; for example, A and B give "A; B".
                            foreach (string str in conf.Mark.FullTitle.LegislativeBodies.Select(x => x.Nominative).Distinct())
                            {
                                authors += str + "; ";
                            }

                            builder.Write(authors.Trim().RemoveLastChar(";"));
                            builder.EndRow();

                            builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                            builder.Write("Przedmiot regulacji");

                            builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                            builder.Write(conf.Mark.FullTitle.Title);
                            builder.EndRow();

                            builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                            builder.Write("Identyfikator dokumentu");

                            builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                            builder.Write(conf.Mark.Id);
                            builder.EndRow();

                            builder.EndTable().PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(100);

                            builder.Writeln(" ");
                            builder.Writeln(" ");
                            // ---------------------------SIGNATURES --------------

                            builder.StartTable();

                            var mergedCellSignatures = builder.InsertCell();
                            mergedCellSignatures.CellFormat.HorizontalMerge = Aspose.Words.Tables.CellMerge.First;
                            mergedCellSignatures.CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                            mergedCellSignatures.CellFormat.Borders.LineStyle = Aspose.Words.LineStyle.None;

                            builder.Font.Bold = true;
                            builder.Write("Informacje o złożonych podpisach elektronicznych");
                            builder.Font.Bold = false;

                            // drugi
                            var mergedCellSignatures2 = builder.InsertCell();
                            mergedCellSignatures2.CellFormat.HorizontalMerge = Aspose.Words.Tables.CellMerge.Previous;
                            mergedCellSignatures2.CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                            mergedCellSignatures2.CellFormat.Borders.LineStyle = Aspose.Words.LineStyle.None;

                            builder.EndRow().RowFormat.Borders.LineStyle = Aspose.Words.LineStyle.None;

                            // Each signature gets a merged title row followed by label and value
                            // rows.
                            foreach (DigitalSignature signature in signatureCollection)
                            {
                                // Counter-signatures are stripped from a clone before subject
                                // parsing, so only the main signer's data is read; the original
                                // element is left intact.
                                XElement signatureXElement = signature.DSSignatureElement.Clone();
                                signatureXElement.Descendants().Where(x => x.Name.LocalName == "CounterSignature").Remove();

                                XmlSignatureSubjectInfo signatureSubjectInfo = new XmlSignatureSubjectInfo(signatureXElement);

                                // When subject data cannot be read from the XML, the certificate's
                                // subject string is parsed instead.
                                if (!signatureSubjectInfo.Loaded)
                                {
                                    var cert = signature.Certificate;
                                    if (cert.IsNotNull())
                                        signatureSubjectInfo = new XmlSignatureSubjectInfo(cert.Subject);
                                }


                                var cell1Signatures = builder.InsertCell();
                                cell1Signatures.CellFormat.HorizontalMerge = Aspose.Words.Tables.CellMerge.First;
                                cell1Signatures.CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                                cell1Signatures.CellFormat.Borders.LineStyle = Aspose.Words.LineStyle.Single;

                                builder.Font.Bold = true;
                                builder.Write("Podpis:");

                                builder.Font.Bold = false;

                                // drugi
                                var cell2Signatures = builder.InsertCell();
                                cell2Signatures.CellFormat.HorizontalMerge = Aspose.Words.Tables.CellMerge.Previous;
                                cell2Signatures.CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                                cell2Signatures.CellFormat.Borders.LineStyle = Aspose.Words.LineStyle.Single;
                                builder.EndRow();

                                var cell1Signaturex = builder.InsertCell();
                                cell1Signaturex.CellFormat.HorizontalMerge = Aspose.Words.Tables.CellMerge.None;
                                cell1Signaturex.CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                                builder.Write("Sygnatura");


                                builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                                builder.Write(signature.DSSignatureElement.Attribute("Id").Value());
                                builder.EndRow();

                                builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                                builder.Write("Numer seryjny");

                                builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                                // The serial number is read from the signature's certificate.
                                builder.Write(signature.Certificate.SerialNumber);
                                builder.EndRow();


                                // Rows for signer, organisation, locality, region and country
                                // appear only when subject data was loaded and the field is not
                                // empty. A blank signer name falls back to the certificate CN.
                                if (signatureSubjectInfo.Loaded)
                                {
                                    builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                                    builder.Write("Osoba podpisująca");

                                    builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                                    string subj = signatureSubjectInfo.Subject;
                                    if (string.IsNullOrEmpty(subj.Trim()))
                                    {
                                        subj = signature.CnSubjectName;
                                    }

                                    builder.Write(subj);
                                    builder.EndRow();


                                    if (!string.IsNullOrEmpty(signatureSubjectInfo.Organization))
                                    {
                                        builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                                        builder.Write("Instytucja");

                                        builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                                        builder.Write(signatureSubjectInfo.Organization);
                                        builder.EndRow();
                                    }
                                    if (!string.IsNullOrEmpty(signatureSubjectInfo.Location))
                                    {
                                        builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                                        builder.Write("Miejscowość");

                                        builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                                        builder.Write(signatureSubjectInfo.Location);
                                        builder.EndRow();


                                    }
                                    if (!string.IsNullOrEmpty(signatureSubjectInfo.State))
                                    {
                                        builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                                        builder.Write("Województwo");

                                        builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                                        builder.Write(signatureSubjectInfo.State);
                                        builder.EndRow();


                                    }

                                    if (!string.IsNullOrEmpty(signatureSubjectInfo.Country))
                                    {
                                        builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                                        builder.Write("Kraj");

                                        builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                                        builder.Write(signatureSubjectInfo.Country);
                                        builder.EndRow();
                                    }
                                }

                                builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                                builder.Write("Data złożenia podpisu");

                                builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                                // Signing time uses the default ToString format of the current
                                // culture.
                                builder.Write(signature.SigningTime.ToString());
                                builder.EndRow();

                                builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                                builder.Write("Zakres podpisu");

                                builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                                // Signatures that exclude date and number are labelled as such;
                                // all others are labelled as covering the whole document.
                                builder.Write(signature.WithoutDateAndNumber ? "Kontrasygnata - z wyłączeniem daty i numeru" : "Cały dokument");
                                builder.EndRow();

                                builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(30);
                                builder.Write("Wystawca certyfikatu");

                                builder.InsertCell().CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(70);
                                // Issuer name parts are written as their values followed by
                                // spaces, in the order the collection returns them.
                                foreach (KeyValuePair<string, string> item in signature.X509IssuerName)
                                {
                                    builder.Write(item.Value + " ");
                                }

                                builder.EndRow();
                            }
                            builder.EndTable().PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(100);

                            // Sets a single level-1 outline entry, which GetPdfSaveOptions
                            // consumes and clears in the save that follows.
                            Aspose.Words.LegalActBuilder.DocumentOutlineItems = new List<Aspose.Words.DocumentOutlineItem>() { new Aspose.Words.DocumentOutlineItem() { Name = "Podpisy elektroniczne", Level = 1 } };
                            builder.Document.Save(xmlInfoPath, GetPdfSaveOptions());

                            return xmlInfoPath;
                        }
                    }

                }
            }

            return null;
        }

        /// <summary>
        /// Converts a standalone file to PDF by its lower-cased extension. Spreadsheets go through
        /// Aspose.Cells, lws through the legislator converter, text documents through Words, raster
        /// and metafile images through ImageToPdfService, and svg through its converter. Unknown
        /// extensions throw NotSupportedException; a missing source file does nothing.
        /// </summary>
        public void ExportFileToPdf(string srcFilePath, string destFilePath, DocumentOptionsData formatting)
        {


            if (System.IO.File.Exists(srcFilePath))
            {
                GetAsposeLicenses();
                // The extension is taken without its dot and lower-cased, so "A.DOCX" maps to the
                // docx case.
                string extension = Path.GetExtension(srcFilePath).Remove(".").ToLower();
                switch (extension)
                {
                    case "ods":
                    case "xls":
                    case "xlsx":
                        {
                            ExportWorkbookToPdf(srcFilePath, destFilePath);
                        }
                        break;

                    case "lws":
                        using (LegislatorExcelConverter converter = new LegislatorExcelConverter())
                            converter.ExportToPdf(srcFilePath, destFilePath, formatting, null);
                        break;

                    case "doc":
                    case "docx":
                    case "dotm":
                    case "docm":
                    case "dot":
                    case "rtf":
                    case "html":
                    case "odt":
                    case "txt":
                        {
                            ExportTextDocumentToPdf(formatting, srcFilePath, destFilePath);
                        }
                        break;
                    case "jpg":
                    case "jpeg":
                    case "png":
                    case "gif":
                    case "bmp":
                    case "tif":
                    case "tiff":
                    case "wmf":
                    case "emf":
                    case "ico":
                        {
                            ImageToPdfService.ExportImageToPdf(formatting, srcFilePath, destFilePath);
                        }
                        break;

                    case "svg":
                        {
                            using (SvgToPdfConverter svgToPdfConverter = new SvgToPdfConverter())
                            svgToPdfConverter.Execute(srcFilePath, destFilePath, formatting, null);                            
                        }
                        break;
                    default:
                        throw new NotSupportedException("Konwersja wskazanego pliku '" +
                        Path.GetFileName(srcFilePath) + "' do PDF nie jest obecnie wspierana!");

                }

            }
        }

        /// <summary>
        /// Stamps the footer and metadata onto an existing PDF and stores it in the package. When
        /// no footer is wanted, only the optional save into the package happens and true is
        /// returned. Otherwise the configuration id is refreshed unless the package is blocked, and
        /// the footer is skipped when a redaction file exists. The result is whether the PDF exists
        /// afterwards.
        /// </summary>
        public bool CreatePdfFooterAPI(string zipxFilePath, string pdfFilePath, bool saveToZipx, DocumentOptionsData formatting)
        {
            if (formatting.IsNull() || formatting.Footer.IsNull() || !formatting.Footer.Visible)
            {
                if (saveToZipx)
                {
                    using (IZipxFileController zipx = Solmeren.Zipx.ZipxFileController.Open(zipxFilePath, null, false, false, false))
                    {
                        zipx.Save(Solmeren.Zipx.ZipxFiles.PDF, pdfFilePath, false);
                    }
                }

                return true;
            }


            {
                using (IZipxFileController zipx = Solmeren.Zipx.ZipxFileController.Open(zipxFilePath, null, false, false, false))
                {
                    if (!zipx.IsBlocked)
                    {
                        // The configuration is reloaded from the package, given the mark's id and
                        // written back, but only for packages that are not blocked.
                        var zipxConf = new ZipxConfiguration();
                        zipxConf.LoadConfigurationFromZipx(zipx);
                        zipxConf.SetId(zipx.GetMark()?.Id);
                        zipxConf.AddToZipx(zipx);
                    }

                    var mark = zipx.GetMark();
                    bool hasRedactor = zipx.FileExists(Solmeren.Zipx.ZipxFiles.REDACTION);
                    var doc = new DocumentInfo
                    {
                        Formatting = formatting,
                        Id = mark.Id,
                        Status = mark.Status
                    };

                    // Fully or partially signed marks are shown as Signed in the stamped data.
                    if (mark.IsSigned || mark.IsSignedPartial)
                    {
                        doc.Status = LegalActStatus.Signed;
                    }

                    // The single part is the input file itself, so stamping and saving overwrite
                    // pdfFilePath.
                    doc.Parts.Add(new DocumentPartInfo(pdfFilePath));

                    using (var controller = new ControllerLegislator())
                    {
                        if (mark.IsNotNull())
                        {
                            // Licences are set, then PDF/A is attempted only if this single part
                            // already is PDF/A or PDF/UA.
                            GetAsposeLicenses();
                            // proces scalania plików wynikowych do jednego pliku PDF
                            bool savePdfa = controller.AllPdfFilesIsPdfa(doc);

                            if (System.IO.File.Exists(pdfFilePath))
                            {
                                using (var mergedDocInstnace = new PDF.Document(pdfFilePath))
                                {
                                    doc.Document = mergedDocInstnace;
                                    if (!hasRedactor)
                                    {
                                        using (var footerStamper = new FooterStamper())
                                            footerStamper.Add(doc, null);
                                    }

                                    controller.AppendPdfFileInfo(doc.Document, mark);
                                    controller.SetPdfLanguage(doc.Document, mark);
                                    controller.SaveAsPdfA(doc.Document, pdfFilePath, mark, savePdfa);
                                }
                                controller.ChangePdfProducerAndCreator(pdfFilePath);
                            }
                        }
                    }

                    // saveToZipx is passed through to the package's save of the PDF entry.
                    zipx.Save(Solmeren.Zipx.ZipxFiles.PDF, pdfFilePath, saveToZipx);


                    return System.IO.File.Exists(pdfFilePath);
                }
            }
        }

        /// <summary>
        /// Builds the full act PDF at outputPath and returns the path of the final file. It
        /// validates the inputs and loads configuration, then renders the main XML, minus the parts
        /// exported separately, to main.pdf with the footer off. Each attachment is rendered or
        /// converted to its own PDF with a bookmark, and a signatures page may be added. The parts
        /// are merged in order; link placeholders are then replaced by embedded files, and info,
        /// footer, language and PDF/A are applied. The footnote counter runs across attachments and
        /// is reset in finally.
        /// </summary>
        public string ExportToPdf(IEnumerable<IXmlInfo> infos, string outputPath, IZipxFileController zipx = null, IZipxConfiguration zipxConf = null, Func<string, int> progressMethod = null, SuteViewType suteViewType = SuteViewType.Legislator, IRedactionSettings redactionSettings = null)
        {

            // The callback is kept on the instance so Builder_Progress can forward builder
            // messages during this call.
            this.ProgressMethod = progressMethod;
            this.CurrentPdfFootnoteNumber = 0;
            bool savePdfa = false;
            try
            {
                // A package or a configuration is required; when only a package is given, the
                // configuration is loaded from it.
                if (zipx.IsNull() && zipxConf.IsNull())
                    throw new Exception("Nie przekazano instancji pliku ZIPX ani ustawień formatowania. Nie mozna wygenerować pliku PDF!");

                if (zipx.IsNotNull() && zipxConf.IsNull())
                {
                    zipxConf = new ZipxConfiguration();
                    zipxConf.LoadConfigurationFromZipx(zipx);
                }
                if (zipxConf.IsNull())
                    throw new Exception("Nie przekazano ustawień formatowania. Nie mozna wygenerować pliku PDF!");

                // Null or empty infos throws.
                if (infos.IsNull())
                    throw new ArgumentNullException("infos", "Nie przekazano listy informującej o częściach dokumentu!");
                else if (infos.Count() == 0)
                    throw new Exception("Nie przekazano kompletnej listy informującej o częściach dokumentu!");

                if (string.IsNullOrEmpty(outputPath))
                    throw new ArgumentNullException("path", "Nie przekazano ścieżki do docelowego pliku PDF!");

                // The first Main entry is the main document; without one the call throws.
                var main = infos.Where(x => x.RelationType == RelationsElements.InternalRelationType.Main).FirstOrDefault();
                if (main.IsNull())
                    throw new Exception("Nie przekazano kompletnej listy informującej o częściach dokumentu. Brakuje informacji o dokumencie głównym!");
                // Whether a signatures page is appended comes from the configuration settings.
                bool addSignatureInfoPdf = zipxConf.Settings.AppendSignatureListToPdf;
                XElement xmlZipx = main.Xml;
                // When a package is given, its XML replaces the main part's XML for status and
                // sub-attachment lookups.
                if (zipx.IsNotNull())
                    xmlZipx = zipx.GetXml();

                if (progressMethod.IsNotNull())
                    progressMethod?.Invoke("Przygotowanie...\r\nProszę czekać...");

                try
                {
                    // An old output file is removed first; a failed delete is ignored.
                    if (System.IO.File.Exists(outputPath))
                        System.IO.File.Delete(outputPath);
                }
                catch { }

                // PDF and Cells work follows, so all licences are set here.
                ControllerLegislator.GetAsposeLicenses();
                string dir = Path.GetDirectoryName(outputPath);

                // wczesniej zapisane info w pliku zipx - nie modyfikuj tego. plik zapisuj zawsze w katalogu z pozostałymi plikami z zipx'a
                if (zipx.IsNotNull() && dir != zipx.Directory)
                {
                    string wordInfoPath = Path.Combine(dir, ZipxFiles.WORD_FORMATTING.FileName);
                    zipx.SaveAs(ZipxFiles.WORD_FORMATTING, wordInfoPath);
                }

                // The intermediate main-part PDF lives in the output folder and is later moved or
                // merged into outputPath.
                string mainDocumentPath = Path.Combine(dir, "main.pdf");

                // The mark is taken from the main part or, failing that, from the first non-main
                // part that has one. That part's XML also becomes the package XML when none was
                // set. No mark anywhere throws.
                var mark = main.Xml.GetElement(false, "metryka", "metryczka");
                if (mark.IsNull())
                {
                    foreach (var part in infos)
                    {
                        if (part.RelationType != RelationsElements.InternalRelationType.Main)
                        {
                            mark = part.Xml.GetElement(false, "metryka", "metryczka");
                            if (mark.IsNotNull())
                            {
                                if (xmlZipx.IsNull())
                                    xmlZipx = part.Xml;
                                break;
                            }
                        }
                    }
                }

                if (mark.IsNull())
                    throw new Exception("Niepoprawny plik XML! Nie można utworzyć pliku PDF!");



                var metryka = new Mark();
                metryka.SetLegalActMark(mark);

                // The mark's own visibility decides whether the metryka is printed in the main
                // PDF.
                bool MetricaWidoczna = metryka.FullTitle.Visible;

                // The status comes from the mark's attributes, but any Signature element in the
                // package XML overrides it.
                string status = GetMarkStatusText(xmlZipx, mark);
                string id = main.Xml.Attribute("id").Value();

                var doc = new DocumentInfo
                {
                    Formatting = zipxConf.DocumentOptions,
                    Id = id,
                    Status = status.GetEnumByDescription<LegalActStatus>()
                };

                // Package attachments are extracted into the output folder, so later steps find
                // them by file name in dir.
                if (zipx.IsNotNull())
                    zipx.SaveAttachmentsTo(dir);

                // Records whether the footer flag was on, so it can be turned back on after the
                // main part is rendered.
                bool originalFooterVisibility = false;
                //stopka nie jest wyświetlana na potrzeby formatowania
                if (zipxConf.DocumentOptions.Footer.Visible)
                {
                    zipxConf.DocumentOptions.Footer.Visible = false;
                    originalFooterVisibility = true;
                }

                // A main XML with no child elements produces no main PDF and no Main part.
                if (main.Xml.Elements().Count() > 0)
                {
                    if (progressMethod.IsNotNull())
                        progressMethod?.Invoke("Utworzenie pliku PDF dokumentu głównego.\r\nProszę czekać...");

                    // the main part without the parts that follow it as PDFs of their own
                    var parts = new HashSet<XElement>(infos.Where(x => x != main).Select(x => x.Xml));
                    var mainXml = new XElement(main.Xml);
                    // Both trees list descendants in the same document order, so Zip pairs each
                    // copied node with its original. Copies whose original is another part's XML
                    // are collected and removed. Example: if the second zalacznik element is
                    // listed in infos, its copy is cut from mainXml, while main.Xml stays whole.
                    mainXml.Descendants().Zip(main.Xml.Descendants(), (copy, original) => parts.Contains(original) ? copy : null).Where(x => x != null).ToList().Remove();
                    // Rendered with standard footnotes on, without bookmarks and with the mark's
                    // visibility; rendering does not throw when the file comes out empty, which
                    // the check after it handles.
                    ExportToWordML(ExportSaveFormat.Pdf, mainXml, dir, zipxConf, mainDocumentPath, MetricaWidoczna, true, false, suteViewType, redactionSettings);
                    // Only a non-empty main.pdf becomes the Main part.
                    if (System.IO.File.Exists(mainDocumentPath) && new FileInfo(mainDocumentPath).Length > 0)
                        doc.Parts.Add(new DocumentPartInfo(mainDocumentPath) { RelationType = RelationsElements.InternalRelationType.Main });
                }

                //stopka - robiona jest później - jak wszyskie pliki już są połączone

                if (originalFooterVisibility)
                {
                    zipxConf.DocumentOptions.Footer.Visible = true;
                }

                // A single entry means only the main part exists. The signatures page may be
                // appended, PDF/A is chosen only if every part is PDF/A or PDF/UA, and then the
                // file is moved when it is alone or merged otherwise.
                if (infos.Count() == 1)
                {
                    if (addSignatureInfoPdf)
                    {
                        // utwórz plik zawierający informację o podpisach w akcie i dołóż do pliku wynikowego - info wyswietlujemy pomiędzy głowną częścią dokumentu a plikami
                        if (progressMethod.IsNotNull())
                            progressMethod?.Invoke("Dodanie informacji o podpisach.\r\nProszę czekać...");

                        string xmlInfoPath = CreateSignatureInfoPdf(zipx, zipxConf, dir);
                        if (xmlInfoPath.IsNotNullOrEmpty())
                            doc.Parts.Add(new DocumentPartInfo(xmlInfoPath) { RelationType = RelationsElements.InternalRelationType.Signature, FooterEnabled = false });
                    }
                    // sprawdzamy czy wszystkie części dokumentu są plikami PDF/A
                    // bo jak akt jest składany z kilku plików to nie ma sensu ustawiać PDFa na całość

                    savePdfa = AllPdfFilesIsPdfa(doc);

                    if (doc.Parts.Count == 1) // akt wystepuje w jednym wariancie
                    {
                        // After the move main.pdf no longer exists, and the part points at
                        // outputPath.
                        System.IO.File.Move(mainDocumentPath, outputPath);
                        doc.Parts[0].FileName = outputPath;
                    }
                    else
                    {
                        if (progressMethod.IsNotNull())
                            progressMethod?.Invoke("Utworzenie scalonego pliku PDF.\r\nProszę czekać...");

                        // The merge returns the path actually written, which replaces outputPath.
                        outputPath = MergePdfParts(doc, outputPath);
                    }
                    if (System.IO.File.Exists(outputPath))
                    {
                        using (var mergedDocInstnace = new PDF.Document(outputPath))
                        {
                            doc.Document = mergedDocInstnace;

                            if (progressMethod.IsNotNull())
                                progressMethod?.Invoke("Dodawanie właściwości pliku PDF.\r\nProszę czekać...");

                            // Document info is applied before the footer stamp; language and PDF/A
                            // follow the footer.
                            AppendPdfFileInfo(doc.Document, metryka);

                            if (progressMethod.IsNotNull())
                                progressMethod?.Invoke("Dodanie informacji w stopce pliku PDF.\r\nProszę czekać...");

                            using (var footerStamper = new FooterStamper())
                                footerStamper.Add(doc, null);

                            SetPdfLanguage(doc.Document, metryka);

                            SaveAsPdfA(doc.Document, outputPath, metryka, savePdfa);
                        }

                        ChangePdfProducerAndCreator(outputPath);

                    }
                }
                else
                {
                    if (progressMethod.IsNotNull())
                        progressMethod?.Invoke("Utworzenie plików PDF załączników.\r\nProszę czekać...");

                    // All non-main entries in infos order; this order becomes the order of parts
                    // in the merged PDF.
                    var attachments = infos.Where(x => x.RelationType != RelationsElements.InternalRelationType.Main);

                    foreach (IXmlInfo att in attachments)
                    {

                        if (progressMethod.IsNotNull())
                            progressMethod?.Invoke("Przygotowanie do utworzenia pliku PDF dla '" + att.RelationType.GetDescription() + "' nr " + att.Number + ".\r\nProszę czekać...");
                        // Cancellation is checked once per attachment, before it is rendered, and
                        // aborts the whole export with CancelByUserMessage.
                        if (redactionSettings.IsNotNull())
                        {
                            // sprawdzamy czy nie anulowano przez uzytkownika
                            if (redactionSettings.CancellationToken.IsCancellationRequested)
                                throw new Exception(CancelByUserMessage);
                        }
                        // nextAtt is used only to test whether the following item is an Appendix
                        // when the counter is advanced at the end of the loop.
                        IXmlInfo nextAtt = attachments.ToList().NextOf(att);

                        // With continuous numbering the counter is seeded once, after the main
                        // act's footnotes, and then keeps growing. Otherwise attachments,
                        // justifications and preambles restart at 1.
                        if (zipxConf.DocumentOptions.TrescPrzypisow.ContinuousNumbering)
                            initializeCurrentPdfFootnoteNumber(main);
                        else // rozpocznij aktualną numerację przypisów/odwołań do podstawy prawnej
                            if (att.RelationType == RelationsElements.InternalRelationType.Attachment || att.RelationType == RelationsElements.InternalRelationType.Justification || att.RelationType == RelationsElements.InternalRelationType.Preamble)
                            CurrentPdfFootnoteNumber = 1;

                        // Where the attachment's source file is expected after extraction into the
                        // output folder.
                        string attPath = Path.Combine(dir, att.FileName);
                        // Each attachment gets a uniquely named temporary PDF in the output
                        // folder.
                        string pdfFilePath = Path.Combine(dir, string.Empty.GenerateId() + ".pdf");

                        // XML-based parts. A part with a nazwa attribute, or with a file name when
                        // it has no XML, is first tried as an island DOCX taken from the package.
                        // Justifications shown like attachments, and parts with their own footnote
                        // content, are always rendered from XML. If the island conversion throws
                        // or the file is missing, the XML is rendered instead.
                        if (att.RelationType == RelationsElements.InternalRelationType.Attachment ||
                            att.RelationType == RelationsElements.InternalRelationType.Justification ||
                            att.RelationType == RelationsElements.InternalRelationType.Preamble ||
                            att.RelationType == RelationsElements.InternalRelationType.Signature)
                        {
                            //nazwa pliku nie może być mylona z XML pliku, bo nazwy w tym przypadku będą się znacznie różniły
                            string attachmentFileName = att.Xml.IsNotNull() ? att.Xml.Attribute("nazwa").Value() : att.FileName;

                            if (attachmentFileName.IsNotNullOrEmpty())
                            {
                                bool isImageIncludedInXML = att.RelationType == RelationsElements.InternalRelationType.Justification && zipxConf.DocumentOptions.Uzasadnienie.LikeAttachment;
                                if (isImageIncludedInXML || att.Xml.IsNotNull() && att.Xml.Elements().Where(x => x.Name.LocalName == "tresc-przypisow").Count() > 0)
                                    attachmentFileName = string.Empty;
                            }

                            bool renderingXml = true;
                            if (attachmentFileName.IsNotNullOrEmpty())
                            {
                                if (zipx.IsNotNull())
                                {
                                    // Extracts the island file from the package content folder to
                                    // attPath.
                                    zipx.SaveAs(ZipxFiles.GetContentFilePath(attachmentFileName), attPath);
                                }

                                if (System.IO.File.Exists(attPath))
                                {
                                    try
                                    {
                                        // A successful island conversion skips XML rendering; any
                                        // exception falls back to it.
                                        SaveIslandToPdf(metryka, zipxConf.DocumentOptions, attPath, pdfFilePath, redactionSettings);
                                        renderingXml = false;
                                    }
                                    catch
                                    { }
                                }
                            }
                            if (renderingXml)
                            {
                                //要素そのものでPdfを生成する場合
                                AttachmentProgressCaption = $@"Generowanie pliku PDF dla '{att.RelationType.GetDescription()}' nr {att.Number}.";

                                if (progressMethod.IsNotNull())
                                    progressMethod?.Invoke(AttachmentProgressCaption + "\r\nProszę czekać...");

                                // Rendered with landscape on, without binary attachments and with
                                // the package XML as main-document context; the part's own paper
                                // kind and orientation override the options.
                                ExportAttachment(ExportSaveFormat.Pdf, att.Xml, dir, zipxConf, pdfFilePath, true, true,
                                suteViewType, xmlZipx, null, att.Kind, att.Orientation);
                            }
                        }
                        else if (att.RelationType == RelationsElements.InternalRelationType.AttachmentBinary || att.RelationType == RelationsElements.InternalRelationType.Appendix)
                        {
                            // Binaries flagged to be drawn as a link are rendered as an XML page
                            // holding the link; the file itself is embedded after merging.
                            if (att.DrawBinaryAsLink)
                            {
                                ExportAttachment(ExportSaveFormat.Pdf, att.Xml, dir, zipxConf, pdfFilePath, true, true,
                                    suteViewType, xmlZipx);
                            }
                            else
                            {
                                // The conversion route is chosen from the file extension;
                                // workbooks in appendices are routed to the LWS converter.
                                var fileExportFormat = GetDocumentGenerationFormat(att);
                                switch (fileExportFormat)
                                {
                                    case DocumentGenerationFormat.PDF:
                                        {
                                            if (System.IO.File.Exists(attPath)) // najprostszy przypadek, nie trzeba konwertować
                                            {
                                                // An existing PDF is used as it is; the part then
                                                // points at the extracted file rather than a
                                                // temporary copy.
                                                pdfFilePath = attPath; // plik jest typu pdf i nie ma potrzeby jego konwertowania
                                            }
                                            else
                                            {
                                                // Falls back to the same name with Polish characters
                                                // removed, first on disk and then from the package.
                                                // A miss in the package throws
                                                // FileNotFoundException.
                                                var attPathShort = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(attPath), System.IO.Path.GetFileName(attPath).RemovePolishChars());
                                                if (System.IO.File.Exists(attPathShort))
                                                    System.IO.File.Copy(attPathShort, pdfFilePath, true);
                                                else if (zipx.IsNotNull())
                                                {
                                                    if (!zipx.SaveAs(new ZipxFileInfo(System.IO.Path.GetFileName(attPathShort)), pdfFilePath))
                                                        throw new FileNotFoundException($"Nie znaleziono pliku załącznika binarnego '{Path.GetFileName(attPath)}'!", attPath);
                                                }
                                            }
                                        }
                                        break;

                                    case DocumentGenerationFormat.WorkBook:
                                        {
                                            try
                                            {
                                                // Any workbook error is rethrown with the attachment
                                                // number and file name.
                                                ExportWorkbookToPdf(attPath, pdfFilePath);
                                            }
                                            catch (Exception wsEx)
                                            {
                                                throw new Exception($"Program nie potrafi przetworzyć arkusza kalkulacyjnego w załączniku binarnym nr {att.Number} (plik {att.FileName}) do formatu PDF. {wsEx.Message}", wsEx);
                                            }
                                        }
                                        break;

                                    case DocumentGenerationFormat.Text:
                                        {
                                            // Uses the Word converter first and the
                                            // margin-adjusted Aspose fallback second.
                                            ExportTextDocumentToPdf(zipxConf.DocumentOptions, attPath, pdfFilePath);
                                        }
                                        break;

                                    case DocumentGenerationFormat.Image:
                                        {
                                            try
                                            {
                                                // Any image error is rethrown with the attachment
                                                // number and file name.
                                                ImageToPdfService.ExportImageToPdf(zipxConf.DocumentOptions, attPath, pdfFilePath);
                                            }
                                            catch (Exception imEx)
                                            {
                                                throw new Exception($"Program nie potrafi przetworzyć obrazu w załączniku binarnym nr {att.Number} (plik {att.FileName}) do formatu PDF. {imEx.Message}", imEx);
                                            }
                                        }
                                        break;

                                    // A nested package is rendered by a recursive ExportToPdf into
                                    // its own subfolder, with its footer hidden, and then copied
                                    // to the part path.
                                    case DocumentGenerationFormat.Zipx:
                                        {
                                            using (var zipxAttachment = Solmeren.Zipx.ZipxFileController.Open(attPath, null, false, false, false))
                                            {
                                                var xmlAttachment = zipxAttachment.GetXml();
                                                // wygenerowanie pustego akapitu na początku załącznika
                                                if (xmlAttachment.IsNotNull())
                                                {
                                                    // An empty paragraph is added at the start of the
                                                    // nested document's XML before rendering.
                                                    new ExportPdfParagraphHelper().AddEmptyParagrafOnTheDocumentBeginning(xmlAttachment);
                                                    string separateAttachmentDirecotyr = Path.Combine(pdfFilePath.GetDirectory(), string.Empty.GenerateId());
                                                    separateAttachmentDirecotyr.DirectoryCreate();
                                                    zipxAttachment.SaveAttachmentsTo(separateAttachmentDirecotyr);
                                                    var separatePdfAttachmentPath = Path.Combine(separateAttachmentDirecotyr, pdfFilePath.FileGetName()); // tworzę podkatalog, w katalogu wynikowym pliku pdf przeznaczony dla danych załącznika


                                                    var xmlInfoFiles = new List<IXmlInfo>();
                                                    using (var xmlInfoController = new GetXmlInfoListBasedXmlFileController())
                                                        xmlInfoFiles = xmlInfoController.GetXmlInfoListBasedXmlFile(xmlAttachment);
                                                    var confAttachment = new ZipxConfiguration();
                                                    confAttachment.LoadConfigurationFromZipx(zipxAttachment);
                                                    confAttachment.DocumentOptions.Footer.Visible = false;

                                                    // The recursion shares this instance, so its
                                                    // footnote counter and progress callback are reset
                                                    // when the inner call ends.
                                                    separatePdfAttachmentPath = ExportToPdf(xmlInfoFiles, separatePdfAttachmentPath, zipxAttachment, confAttachment, progressMethod, suteViewType);
                                                    if (System.IO.File.Exists(separatePdfAttachmentPath))
                                                        separatePdfAttachmentPath.FileCopy(pdfFilePath);
                                                }
                                            }
                                        }
                                        break;
                                    case DocumentGenerationFormat.SVG:
                                        {
                                            using (SvgToPdfConverter svgToPdfConverter = new SvgToPdfConverter())
                                                svgToPdfConverter.Execute(attPath, pdfFilePath, zipxConf.DocumentOptions, att);
                                        }
                                        break;
                                    case DocumentGenerationFormat.LWS:
                                        using (LegislatorExcelConverter controller = new LegislatorExcelConverter())
                                            controller.ExportToPdf(attPath, pdfFilePath, zipxConf.DocumentOptions, att);
                                        break;

                                    default:
                                        // nieobsługiwany format - plik dołączany jest jako link
                                        if (att is Solmeren.Zipx.Common.XmlInfo)
                                            (att as Solmeren.Zipx.Common.XmlInfo).DrawBinaryAsLink = true;
                                        else if (att is VELVENEX.Export.Controllers.InternalRelationXmlInfo)
                                            (att as VELVENEX.Export.Controllers.InternalRelationXmlInfo).DrawBinaryAsLink = true;
                                        // Other formats fall back to link rendering. The flag is
                                        // set on the info object, so the embedding step after
                                        // merging also picks this attachment up.
                                        ExportAttachment(ExportSaveFormat.Pdf, att.Xml, dir, zipxConf, pdfFilePath, true, true,
                                        suteViewType, xmlZipx);
                                        break;
                                }
                                // Header and title are stamped only on converted binaries, not on
                                // those rendered as links.
                                if (!att.DrawBinaryAsLink)
                                    AppendBinaryHeaderAndTitle(zipxConf.DocumentOptions, metryka, attachments, att, pdfFilePath, redactionSettings.IsNotNull());
                            }

                        }
                        else if (att.RelationType == RelationsElements.InternalRelationType.AttachmentDescriptive)
                        {
                            // Descriptive attachments are DOCX islands. They are taken from the
                            // package by file name, then by the wyspa nazwa attribute, and finally
                            // decoded from the element's Base64 content. No resulting file throws.
                            var wyspa = att.Xml.GetElement(false, "wyspa");
                            string attachmentName = att.FileName;
                            if (zipx.IsNotNull())
                            {
                                if (!zipx.SaveAs(ZipxFiles.GetContentFilePath(attachmentName), attPath))
                                {
                                    if (wyspa.IsNotNull())
                                    {
                                        //próba pobrania pliku z nazwy w parametrze
                                        var attachmentNameParam = wyspa.Attribute("nazwa").Value();
                                        if (attachmentNameParam.IsNotNullOrEmpty())
                                            attachmentName = attachmentNameParam;
                                    }
                                    if (!zipx.SaveAs(ZipxFiles.GetContentFilePath(attachmentName), attPath))
                                        extractIslandFromElementValue(attPath, wyspa);
                                }
                            }
                            else
                                extractIslandFromElementValue(attPath, wyspa);

                            if (System.IO.File.Exists(attPath))
                            {
                                SaveIslandToPdf(metryka, zipxConf.DocumentOptions, attPath, pdfFilePath);
                                AppendBinaryHeaderAndTitle(zipxConf.DocumentOptions, metryka, attachments, att, pdfFilePath, redactionSettings.IsNotNull());
                            }
                            else
                                throw new Exception("Nie udało się wydobyć pliku z elementu 'Wyspa' w załączniku " + att.Number);
                        }





                        // Missing or empty PDFs are left out of the merge.
                        if (System.IO.File.Exists(pdfFilePath) && new FileInfo(pdfFilePath).Length > 0)
                        {
                            try
                            {
                                try
                                {
                                    // Lets the UI message loop run between attachments; failure is
                                    // ignored when there is no UI.
                                    System.Windows.Forms.Application.DoEvents();
                                }
                                catch { }
                                // Read through a memory copy, so the file is not held open while
                                // it is saved back below.
                                byte[] bytes = File.ReadAllBytes(pdfFilePath);
                                using (var pdf = new Aspose.Pdf.Document(new MemoryStream(bytes)))
                                {
                                    // A single bookmark pointing at page 1 is added only when the
                                    // part has no outline yet.
                                    if (pdf.Outlines.Count == 0)
                                    {

                                        String title = string.Empty;
                                        // Example: number "2" and title "Wykaz jednostek 3)" give
                                        // "Zalacznik 2 Wykaz jednostek". The last "digits)" group
                                        // is dropped and non-breaking spaces become spaces.
                                        title = ("Zalacznik " + att.GetFullNumber() + " " + att.Title.ReplaceLastRegex("[0-9]+\\)", "").Trim()).Replace('\u00A0', ' ').Trim();

                                        if (att.IsJustification)
                                            title = RedactionalUnit.Uzasadnienie.GetDescription();
                                        else if (att.IsOsr)
                                            title = RedactionalUnit.Regeneration.GetDescription();

                                        // For a part nested inside another attachment, the parent
                                        // attachment's nr is appended to the title.
                                        if (att.Xml.Parent.IsNotNull() && att.Xml.Parent.Parent.IsNotNull())
                                        {
                                            if (att.Xml.Parent.Parent.Name.LocalName == "zalacznik" || att.Xml.Parent.Parent.Name.LocalName == "zalacznik_bin")

                                                title += " do Załącznika " + att.Xml.Parent.Parent.Attribute("nr").Value();

                                        }

                                        var outline = new Aspose.Pdf.OutlineItemCollection(pdf.Outlines);

                                        outline.Title = title;

                                        outline.Action = new Aspose.Pdf.Annotations.GoToAction(pdf.Pages.First());

                                        pdf.Outlines.Add(outline);
                                        pdf.Save(pdfFilePath);
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                // Bookmark failures are logged, and the part is still added to the
                                // merge.
                                Utils.WriteException(exc);
                            }

                            // Pages from nested zipx binary attachments are excluded from the
                            // footer stamp of the merged file.
                            bool hasMagicExtension = att.RelationType == RelationsElements.InternalRelationType.AttachmentBinary && Path.GetExtension(att.FileName).Remove(".").ToLower() == "zipx";
                            doc.Parts.Add(new DocumentPartInfo(pdfFilePath) { RelationType = att.RelationType, FooterEnabled = !hasMagicExtension });
                        }

                        // The counter advances by the part's footnote count under continuous
                        // numbering, for signature parts, or when the next part is an Appendix.
                        // Otherwise, when the first attachment is an Appendix, the counter is
                        // seeded from the main act. Example: a counter of 6 and a part with 3
                        // footnotes gives 9.
                        if (zipxConf.DocumentOptions.TrescPrzypisow.ContinuousNumbering || att.RelationType == RelationsElements.InternalRelationType.Signature || nextAtt.IsNotNull() && nextAtt.RelationType == RelationsElements.InternalRelationType.Appendix)
                        {
                            XElement footnote = att.Xml.GetChildElement("tresc-przypisow");
                            if (footnote.IsNotNull())
                                CurrentPdfFootnoteNumber += footnote.Elements().Count();
                        }
                        else if (att == attachments.First() && att.RelationType == RelationsElements.InternalRelationType.Appendix)
                        {
                            initializeCurrentPdfFootnoteNumber(main);
                        }
                    }
                    // The signatures page comes after all attachments in the multi-part case.
                    if (addSignatureInfoPdf)
                    {
                        // utwórz plik zawierający informację o podpisach w akcie i dołóż do pliku wynikowego - info wyswietlujemy pomiędzy głowną częścią dokumentu a plikami
                        if (progressMethod.IsNotNull())
                            progressMethod?.Invoke("Dodanie informacji o podpisach.\r\nProszę czekać...");

                        string xmlInfoPath = CreateSignatureInfoPdf(zipx, zipxConf, dir);
                        if (xmlInfoPath.IsNotNullOrEmpty())
                            doc.Parts.Add(new DocumentPartInfo(xmlInfoPath) { RelationType = RelationsElements.InternalRelationType.Signature, FooterEnabled = false });
                    }

                    if (progressMethod.IsNotNull())
                        progressMethod?.Invoke("Utworzenie scalonego pliku PDF.\r\nProszę czekać...");
                    // sprawdzamy czy wszystkie części dokumentu są plikami PDF/A
                    // bo jak akt jest składany z kilku plików to nie ma sensu ustawiać PDFa na całość
                    savePdfa = AllPdfFilesIsPdfa(doc);

                    // PDF/A suitability was computed on the separate parts just before merging.
                    outputPath = MergePdfParts(doc, outputPath);
                    if (System.IO.File.Exists(outputPath))
                    {
                        // dołączenie pliku w postaci linku - inne niż te generowane w aspose
                        if (infos.Where(x => x.DrawBinaryAsLink).Count() > 0)
                        {
                            using (var pdfForAttachments = new Aspose.Pdf.Document(new MemoryStream(File.ReadAllBytes(outputPath))))
                            {
                                // For each link-mode attachment whose file lies inside dir, the
                                // link annotation pointing at the file name is replaced by a
                                // paperclip annotation that embeds the file.
                                foreach (var attachment in infos.Where(x => x.DrawBinaryAsLink))
                                {
                                    string attPath = Path.Combine(dir, attachment.FileName);
                                    if (IsPathInsideDirectory(dir, attPath) && System.IO.File.Exists(attPath))
                                    {
                                        // The embedded file keeps its name, and its description is
                                        // "Załącznik", the full number and the title.
                                        var fileSpec = new PDF.FileSpecification(new MemoryStream(attPath.FileGetBytes()), attachment.FileName, ("Załącznik " + attachment.GetFullNumber() + " " + attachment.Title).Trim());
                                        PDF.Page page = null;
                                        PDF.Rectangle rect = null;
                                        Aspose.Pdf.Annotations.LinkAnnotation annot = null;
                                        foreach (var p in pdfForAttachments.Pages)
                                        {

                                            foreach (var a in p.Annotations)
                                            {
                                                // szukam linka który zawiera link do pliku załącznika
                                                if (a is Aspose.Pdf.Annotations.LinkAnnotation)
                                                {
                                                    var act = (a as Aspose.Pdf.Annotations.LinkAnnotation).Action as Aspose.Pdf.Annotations.GoToURIAction;
                                                    // Only a link whose URI equals the attachment's file
                                                    // name is replaced; the first match across all pages
                                                    // wins.
                                                    if (act.IsNotNull() && act.URI == attachment.FileName)
                                                    {
                                                        page = p;
                                                        // The icon rectangle is 10 units wide and 16 high,
                                                        // directly below the link's lower-left corner.
                                                        rect = new Aspose.Pdf.Rectangle(a.Rect.LLX, a.Rect.LLY - 16, a.Rect.LLX + 10, a.Rect.LLY);
                                                        annot = a as Aspose.Pdf.Annotations.LinkAnnotation;
                                                        break;
                                                    }
                                                }
                                            }

                                            if (annot.IsNotNull())
                                                break;

                                        }

                                        if (annot.IsNotNull())
                                        {
                                            page.Annotations.Remove(annot);

                                            var attachAnnot = new Aspose.Pdf.Annotations.FileAttachmentAnnotation(page, rect, fileSpec)
                                            {
                                                Icon = Aspose.Pdf.Annotations.FileIcon.Paperclip,
                                                Color = Aspose.Pdf.Color.Transparent,
                                                Title = attachment.FileName
                                            };


                                            page.Annotations.Add(attachAnnot);

                                        }
                                    }
                                }

                                // Save is retried three times, one second apart; the last failure
                                // is rethrown.
                                int attemps = 3;
                                while (attemps > 0)
                                {
                                    try
                                    {
                                        pdfForAttachments.Save(outputPath);
                                        break;
                                    }
                                    catch (Exception exc)
                                    {
                                        attemps--;
                                        if (attemps <= 0)
                                            throw exc;
                                        else
                                            Thread.Sleep(1000);
                                    }
                                }
                            }
                        }
                        // Loaded from a memory copy, so SaveAsPdfA can write back to the same
                        // path.
                        using (var mergedDocInstnace = new PDF.Document(new MemoryStream(File.ReadAllBytes(outputPath))))
                        {
                            doc.Document = mergedDocInstnace;
                            if (progressMethod.IsNotNull())
                                progressMethod?.Invoke("Dodawanie właściwości scalonego pliku PDF.\r\nProszę czekać...");

                            AppendPdfFileInfo(doc.Document, metryka);
                            if (progressMethod.IsNotNull())
                                progressMethod?.Invoke("Dodanie informacji w stopce pliku PDF.\r\nProszę czekać...");

                            // The footer stamper receives the progress callback here, unlike the
                            // single-part path.
                            using (var footerStamper = new FooterStamper())
                                footerStamper.Add(doc, progressMethod);
                            // język ustawiamy po nałożeniu stopki
                            SetPdfLanguage(doc.Document, metryka);
                            // dokument w wersji pdf/A

                            if (progressMethod.IsNotNull())
                                progressMethod?.Invoke("Zapisywanie jako PDF/A.\r\nProszę czekać...");
                            // A PDF that now contains embedded file annotations is detected by
                            // SaveAsPdfA, which then skips PDF/A.
                            SaveAsPdfA(doc.Document, outputPath, metryka, savePdfa);
                        }
                        ChangePdfProducerAndCreator(outputPath);
                    }



                }

            }
            finally
            {
                // Resets the counter for the next call and forces a garbage collection after the
                // PDF work, on success and on failure alike.
                this.CurrentPdfFootnoteNumber = 0;
                GC.Collect();
            }
            return outputPath;

        }

        /// <summary>
        /// True when every part opens as PDF/A or PDF/UA. Parts that fail to open are skipped, and
        /// an empty part list gives true. The first non-compliant part ends the scan.
        /// </summary>
        private bool AllPdfFilesIsPdfa(DocumentInfo documentInfo)
        {
            bool result = true;
            foreach (var part in documentInfo.Parts)
            {
                try
                {
                    using (var subPdfDocument = new Aspose.Pdf.Document(part.FileName))
                    {
                        if (!subPdfDocument.IsPdfaCompliant && !subPdfDocument.IsPdfUaCompliant)
                        {
                            result = false;
                            break;
                        }
                    }
                }
                catch { }
            }
            return result;
        }

        /// <summary>
        /// Ustawia język dokumentu w pliku PDF (WCAG)
        /// </summary>
        internal void SetPdfLanguage(Aspose.Pdf.Document doc, Mark mark)
        {
            // WCAG (Web Content Accessibility Guidelines)
            try
            {
                // Applies the current UI culture name, for example pl-PL, as the document language
                // and on every structure element; errors are logged, not thrown.
                var taggedContent = doc.TaggedContent;
                var lang = System.Globalization.CultureInfo.CurrentUICulture.Name;
                taggedContent.SetLanguage(lang);
                SetPdfLanguage(taggedContent.RootElement, lang);
            }
            catch (Exception exc)
            {
                Utils.WriteException(exc);
            }
        }

        /// <summary>
        /// Recursive walk over the tagged structure tree; children that are not structure elements
        /// are skipped.
        /// </summary>
        private void SetPdfLanguage(Aspose.Pdf.LogicalStructure.StructureElement e, string lang)
        {
            if (e.IsNotNull())
            {
                e.Language = lang;
                if (e.ChildElements.IsNotNull())
                {
                    foreach (var element in e.ChildElements)
                    {
                        if (element is Aspose.Pdf.LogicalStructure.StructureElement)
                        {
                            Aspose.Pdf.LogicalStructure.StructureElement s = element as Aspose.Pdf.LogicalStructure.StructureElement;
                            SetPdfLanguage(s, lang);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Saves doc to outputPath, as PDF/A-3u when requested, unless the existing file already
        /// contains file-attachment annotations. Without PDF/A, all privileges may be applied
        /// through the security facade, depending on configuration. When saving fails, a plain save
        /// is tried and the error is logged.
        /// </summary>
        internal void SaveAsPdfA(Aspose.Pdf.Document doc, string outputPath, Mark mark, bool savePdfa)
        {
            try
            {
                if (savePdfa && outputPath.FileExists() && outputPath.FileReadText().Contains("/FileAttachment/"))
                    savePdfa = false;

                var logfile = Solmeren.Common.Utils.GetLogFilePath() + ".xml";
                if (savePdfa)
                {
                    // The conversion log goes to the log file path with .xml appended; content
                    // that cannot be converted is deleted.
                    doc.Convert(logfile, Aspose.Pdf.PdfFormat.PDF_A_3U, Aspose.Pdf.ConvertErrorAction.Delete);
                }
                else
                {
                    bool encrypting = true;
                    XElement confLegislator = Solmeren.Common.Utils.GetLegislatorConfig();
                    if (Utils.IsLegislator())
                    {
                        // Inside the Legislator program, when the current call stack mentions
                        // "sign", the SimpleSigning AppendPadesToPDF setting turns the privilege
                        // step off.
                        var stackTrace = new StackTrace().ToString();
                        if (stackTrace.ToLower().Contains("sign"))
                        {
                            if (confLegislator.IsNotNull())
                            {
                                var ss = confLegislator.Descendants().Where(x => x.Name.LocalName == "SimpleSigning").FirstOrDefault();
                                if (ss.IsNotNull())
                                    encrypting = !ss.Attribute("AppendPadesToPDF").Value().ToBool();
                            }
                        }
                    }
                    else if (Utils.IsProgram("Elektroniczny Dziennik Urzędowy"))
                    {
                        encrypting = false;
                    }
                    // Otherwise the SecurePdfFiles setting decides, and a missing setting means
                    // off.
                    if (encrypting && confLegislator.IsNotNull())
                    {
                        var securePdfFiles = confLegislator.Descendants().Where(x => x.Name.LocalName == "SecurePdfFiles").FirstOrDefault();
                        if (securePdfFiles.IsNotNull())
                        {
                            encrypting = securePdfFiles.Value.ToBool();
                        }
                        else encrypting = false;
                    }
                    if (encrypting)
                    {
                        var pc = Aspose.Pdf.Facades.DocumentPrivilege.AllowAll;
                        var acl = new Aspose.Pdf.Facades.PdfFileSecurity(doc);
                        acl.SetPrivilege(pc);
                    }
                }
                // The document is saved in every branch, with or without conversion.
                doc.Save(outputPath);
            }
            catch (Exception exc)
            {
                try
                {
                    doc.Save(outputPath);

                }
                catch
                { }
                Utils.WriteLogEntry("Nie udało się utworzyć dokumentu PDF/A");
                Utils.WriteException(exc);
            }
        }

        /// <summary>
        /// Opens the part PDF, stamps the header (with the ministry auto text for the first real
        /// attachment) and/or the title as the info requests, and saves it back. Nothing happens
        /// when neither is requested.
        /// </summary>
        internal void AppendBinaryHeaderAndTitle(DocumentOptionsData formatting, Mark mark, IEnumerable<IXmlInfo> attachments, IXmlInfo attachment, string destinationPdfFilePath, bool isRedactionalView)
        {
            if (attachment.DrawBinaryHeader || attachment.DrawBinaryTitle)
            {
                string title = attachment.Title;
                using (var pdfDoc = new PDF.Document(destinationPdfFilePath))
                {
                    if (attachment.DrawBinaryHeader)
                    {

                        // utworzenie nagłówka załącznika
                        using (AttachmentHeaderStamper aheader = new AttachmentHeaderStamper())
                        {
                            string autoText = null;

                            bool firstAttachment = IsFirtsAttachment(attachments, attachment);
                            if (firstAttachment)
                                autoText = aheader.GetMinistryAutoHeaderText(formatting, mark, GetHasOtherAttachments(attachments));

                            // An empty header text means no header is stamped.
                            var headerText = aheader.GetHeaderText(attachment, formatting, mark, GetHasOtherAttachments(attachments));
                            if (headerText.IsNotNullOrEmpty())
                                aheader.Add(pdfDoc, formatting, headerText,
                                    attachment.RelationType, autoText, isRedactionalView);
                        }
                    }
                    if (attachment.DrawBinaryTitle)
                    {
                        // utworzenie tytułu załącznika
                        if (title.IsNotNullOrEmpty())
                        {
                            using (AttachmentTitleStamper atitle = new AttachmentTitleStamper())
                                atitle.Add(pdfDoc, formatting, title, attachment.RelationType);
                        }
                    }
                    pdfDoc.Save(destinationPdfFilePath);
                }
            }
        }

        /// <summary>
        /// Counts attachments, non-justification binary attachments and descriptive attachments,
        /// and returns true for two or more. &amp;&amp; binds tighter than ||, so the justification
        /// test applies only to binary attachments.
        /// </summary>
        private bool GetHasOtherAttachments(IEnumerable<IXmlInfo> attachments)
        {
            return attachments.Where(x => x.RelationType == RelationsElements.InternalRelationType.Attachment || x.RelationType == RelationsElements.InternalRelationType.AttachmentBinary && !x.IsJustification || x.RelationType == RelationsElements.InternalRelationType.AttachmentDescriptive).Count() > 1;
        }

        /// <summary>
        /// True when attachment is the first entry of the kinds counted by GetHasOtherAttachments;
        /// false when none qualify.
        /// </summary>
        private bool IsFirtsAttachment(IEnumerable<IXmlInfo> attachments, IXmlInfo attachment)
        {
            foreach (var att in attachments)
            {
                if (att.RelationType == RelationsElements.InternalRelationType.Attachment || att.RelationType == RelationsElements.InternalRelationType.AttachmentBinary && !att.IsJustification || att.RelationType == RelationsElements.InternalRelationType.AttachmentDescriptive)
                    return att == attachment;
            }
            return false;
        }

        /// <summary>
        /// Maps the extension through the factory; for example, "xlsx" on an Appendix gives LWS.
        /// </summary>
        private DocumentGenerationFormat GetDocumentGenerationFormat(IXmlInfo attachment)
        {
            string ext = Path.GetExtension(attachment.FileName).Remove(".").ToLower();
            var factory = new ExtensionFormatMapperFactory();
            var genFormat = factory.GetDocumnetGenerationFormat(ext);
            if (attachment.RelationType == RelationsElements.InternalRelationType.Appendix && genFormat == DocumentGenerationFormat.WorkBook)
                genFormat = DocumentGenerationFormat.LWS;
            return genFormat;
        }

        /// <summary>
        /// Seeds the counter only while it is still 0, as the main footnote count plus one; for
        /// example, 5 footnotes give 6. When the main act has no footnote content the counter is 1.
        /// </summary>
        private void initializeCurrentPdfFootnoteNumber(IXmlInfo mainInfo)
        {
            if (CurrentPdfFootnoteNumber == 0)
            {
                XElement mainFootnote = mainInfo.Xml.GetChildElement("tresc-przypisow");
                if (mainFootnote.IsNotNull())
                    CurrentPdfFootnoteNumber = mainFootnote.Elements().Count() + 1;
                else CurrentPdfFootnoteNumber = 1;
            }
        }

        /// <summary>
        /// Status comes from status-aktu, else from status, with "projekt" as the default. Any
        /// Signature element anywhere in the whole XML turns it into "podpisany".
        /// </summary>
        private string GetMarkStatusText(XElement wholeXml, XElement xmlMark)
        {
            string status = "projekt";

            if (xmlMark.Attribute("status-aktu").IsNotNull())
                status = xmlMark.Attribute("status-aktu").Value("projekt");
            else if (xmlMark.Attribute("status").IsNotNull())
                status = xmlMark.Attribute("status").Value("projekt");

            // jeżeli w akcie znajduje się element signature
            if (wholeXml.GetAnyElement("Signature").IsNotNull())
                status = "podpisany";

            return status;
        }

        /// <summary>
        /// Tries the Word-to-PDF controller first. When it reports failure, the document is loaded
        /// with Aspose.Words, each section's top and bottom margins are raised to at least the
        /// configured values, and the result is saved with the shared PDF options.
        /// </summary>
        private void ExportTextDocumentToPdf(DocumentOptionsData formatting, string spath, string apath)
        {
            bool creationSuccessful = false;
            using (var controller = new ExportWordDocumentToPdfController())
            {
                creationSuccessful = controller.ExportWordDocumentToPdf(spath, apath);
            }

            if (!creationSuccessful) // należy zapewnić minimalne marginesy dokumentu
            {
                var document = new Aspose.Words.Document(spath);
                var documentBuilder = new Aspose.Words.DocumentBuilder(document);
                for (int i = 0; i < document.Sections.Count; i++)
                {
                    if (document.Sections[i].PageSetup.TopMargin < (float)formatting.PageSetup.Margins.Top)
                        document.Sections[i].PageSetup.TopMargin = (float)formatting.PageSetup.Margins.Top;

                    if (document.Sections[i].PageSetup.BottomMargin < (float)formatting.PageSetup.Margins.Bottom)
                        document.Sections[i].PageSetup.BottomMargin = (float)formatting.PageSetup.Margins.Bottom;
                }
                SaveToPdf(document, apath);
            }
        }

        /// <summary>
        /// Uses the shared options, so pending outline items are consumed here too.
        /// </summary>
        private void SaveToPdf(Aspose.Words.Document document, string path)
        {
            document.Save(path, GetPdfSaveOptions());
        }

        /// <summary>
        /// Uses the default Aspose.Cells PDF options; the workbook is disposed after saving.
        /// </summary>
        public void ExportWorkbookToPdf(string spath, string apath)
        {
            using (Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(spath))
            {
                Aspose.Cells.PdfSaveOptions pdfOptions = new Aspose.Cells.PdfSaveOptions();
                workbook.Save(apath, pdfOptions);
            }
        }

        /// <summary>
        /// Converts an island DOCX to PDF. DevExpress RichEdit replaces the [DATA] and [NR]
        /// placeholders and, with redaction, sets every section's top margin from the configured
        /// value. The result is written as a DOCX beside the output and rendered by Aspose.Words to
        /// PDF/A-1a with document structure.
        /// </summary>
        private void SaveIslandToPdf(Mark mark, DocumentOptionsData formatting, string inputPath, string outputPath, IRedactionSettings redactionSettings = null)
        {
            LegalActHeaderOptions options = formatting.LegalActHeader;

            // The intermediate DOCX uses the output's short name in the output folder, for example
            // x.pdf gives x.docx.
            string outnew = Path.Combine(outputPath.GetDirectory(), outputPath.FileGetShortName() + ".docx");
            using (var richEdit = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                richEdit.LoadDocument(inputPath, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);

                var date = mark.FullTitle.Date.GetDateName(string.Empty);

                // When the act has no date (MinValue), a blank date pattern replaces the formatted
                // date.
                if (mark.FullTitle.Date == DateTime.MinValue)
                    date = ApplayFormatingForActDate(options, date);

                string nr = ApplayFormatToActNumber(options, mark.FullTitle.GetDefaultNumber());
                if(redactionSettings!=null)
                {
                    for(var i = 0; i<richEdit.Document.Sections.Count;i++)
                    {
                        var section = richEdit.Document.Sections[i];

                        // The configured top margin is converted from centimetres to millimetres
                        // for RichEdit.
                        section.Margins.Top = Solmeren.CommonClasses.Extensions.UnitConverter.ConvertCentimeterToMilimeters(formatting.PageSetup.Margins.Top);
                    }
                }

                Regex regexData = new Regex(@"\[DATA\]");
                // Every [DATA] and [NR] occurrence in the whole document is replaced.
                richEdit.Document.ReplaceAll(regexData, date);
                Regex regexNr = new Regex(@"\[NR\]");
                richEdit.Document.ReplaceAll(regexNr, nr);

                richEdit.SaveDocument(outnew, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
            }

            var doc = new Aspose.Words.Document(outnew);
            doc.Save(outputPath, new Aspose.Words.Saving.PdfSaveOptions()
            {
                SaveFormat = Aspose.Words.SaveFormat.Pdf,
                Compliance = Aspose.Words.Saving.PdfCompliance.PdfA1a,
                ExportDocumentStructure = true,
                ImageCompression = Aspose.Words.Saving.PdfImageCompression.Auto,
                JpegQuality = 100,
                DisplayDocTitle = true,
                TextCompression = Aspose.Words.Saving.PdfTextCompression.None,
                UseHighQualityRendering = true
            });
        }

        /// <summary>
        /// Builds the blank date pattern: N dots or non-breaking spaces, then the current year or
        /// four fillers, then "r." or "roku". Example: Dot with a count of 6 and the year shown
        /// gives six dots, a non-breaking space, the year, a non-breaking space and "r.".
        /// </summary>
        private string ApplayFormatingForActDate(LegalActHeaderOptions optionsHeader, string date)
        {
            string sDataOpen = string.Empty;
            string sDataClose = string.Empty;

            if (optionsHeader.DateEmptySpace == EmptySpaceType.Dot)
            {
                sDataOpen += string.Empty.PadRight(optionsHeader.DateEmptySpaceCount, '.');

                sDataClose += string.Empty.PadRight(4, '.');
            }
            else if (optionsHeader.DateEmptySpace == EmptySpaceType.Space)
            {
                sDataOpen += string.Empty.PadRight(optionsHeader.DateEmptySpaceCount, '\u00A0');
                sDataClose += string.Empty.PadRight(4, '\u00A0');
            }
            string sDataOpenR = optionsHeader.Date.WithoutYearShortcut ? "roku" : "r.";
            // WithoutYearWhenDateIsEmpty puts four fillers in place of the year.
            string resInsertDateYearOpen = optionsHeader.Date.WithoutYearWhenDateIsEmpty ? sDataClose : DateTime.Now.Year.ToString();

            sDataOpen += "\u00A0" + resInsertDateYearOpen + "\u00A0" + sDataOpenR;
            date = sDataOpen;


            return date;
        }

        /// <summary>
        /// An empty number gives N dots or non-breaking spaces, or an empty string for any other
        /// space type. Otherwise "Nr " is prefixed, or a single space when the prefix is hidden;
        /// for example, "12" becomes "Nr 12".
        /// </summary>
        private string ApplayFormatToActNumber(LegalActHeaderOptions options, string nr)
        {
            if (string.IsNullOrEmpty(nr))
            {

                string sNrOpen = string.Empty;

                if (options.NumberEmptySpace == EmptySpaceType.Dot)
                {
                    sNrOpen = string.Empty.PadRight(options.NumberEmptySpaceCount, '.');

                }
                else if (options.NumberEmptySpace == EmptySpaceType.Space)
                {
                    sNrOpen = string.Empty.PadRight(options.NumberEmptySpaceCount, '\u00A0');
                }
                nr = sNrOpen;
            }
            else
            {
                string prefix = "Nr ";
                if (options.Number.DontShowPrefix)
                {
                    prefix = " ";
                }
                nr = prefix + nr;
            }
            return nr;
        }

        /// <summary>
        /// Decodes the island's Base64 content into spath; an empty or whitespace value writes
        /// nothing.
        /// </summary>
        private void extractIslandFromElementValue(string spath, XElement island)
        {
            if (island.IsNotNull() && island.Value().Trim().IsNotNullOrEmpty())
            {
                byte[] bytes = island.FromBase64();
                if (bytes.IsNotNull())
                    System.IO.File.WriteAllBytes(spath, bytes);
            }
        }

        /// <summary>
        /// Sets the PDF, Cells, Words and Imaging licences, each from a new stream over the same
        /// embedded bytes.
        /// </summary>
        public static void GetAsposeLicenses()
        {
            PDF.License pdfLicense = new PDF.License();
            pdfLicense.SetLicense(new MemoryStream(GetAsposeTotal()));

            Aspose.Cells.License tableLicense = new Aspose.Cells.License();
            tableLicense.SetLicense(new MemoryStream(GetAsposeTotal()));

            Aspose.Words.License docLicense = new Aspose.Words.License();
            docLicense.SetLicense(new MemoryStream(GetAsposeTotal()));

            Aspose.Imaging.License imagingLicense = new Aspose.Imaging.License();
            imagingLicense.SetLicense(new MemoryStream(GetAsposeTotal()));
        }

        /// <summary>
        /// Fills PDF info and custom entries from the mark. Title comes from type and number;
        /// Subject from type, number, date, the genitive body name and the title. Author uses the
        /// nominative body name, or the genitive when that is empty, and Polish characters are
        /// removed from most values. An open action with an explicit XYZ destination is also set.
        /// </summary>
        internal void AppendPdfFileInfo(PDF.Document doc, Mark mark)
        {
            if (mark.IsNotNull() && doc.IsNotNull())
            {
                // informacja co zawiera plik
                string title = mark.FullTitle.Type.GetDescription();
                if (!string.IsNullOrEmpty(mark.FullTitle.GetDefaultNumber()))
                {
                    title += " Nr " + mark.FullTitle.GetDefaultNumber();
                }

                if (mark.FullTitle.Date != DateTime.MinValue)
                    title += mark.FullTitle.Date.GetDateName(" z dnia");

                string auth = mark.FullTitle.GetLegislativeBodyNameNominative();
                if (string.IsNullOrEmpty(auth))
                    auth = mark.FullTitle.GetLegislativeBodyNameGenetive();

                // The subject always uses the genitive body name, even when Author used the
                // nominative.
                title += " " + mark.FullTitle.GetLegislativeBodyNameGenetive();
                title += " " + mark.FullTitle.Title.Replace("\r\n", " ").Replace('\u00A0', ' ').RemovePolishChars();

                PDF.Annotations.GoToAction action = new PDF.Annotations.GoToAction(new PDF.Annotations.XYZExplicitDestination(0, 0, 0, 1));

                doc.OpenAction = action;
                doc.Info.Author = auth.RemovePolishChars();
                doc.Info.ModDate = DateTime.Now;
                doc.Info.CreationDate = DateTime.Now;
                doc.Info.Title = (mark.FullTitle.Type.GetDescription().RemovePolishChars() + " " + mark.FullTitle.GetDefaultNumber()).Trim();
                doc.Info.Subject = title;
                doc.Info.Add("Id dokumentu", mark.Id);
                doc.Info.Add("Status dokumentu", mark.StatusText);
                doc.Info.Add("Typ dokumentu", mark.FullTitle.Type.GetDescription().RemovePolishChars());
                if (mark.FullTitle.GetDefaultNumber().IsNotNullOrEmpty())
                    doc.Info.Add("Numer dokumentu", mark.FullTitle.GetDefaultNumber());
                doc.Info.Add("Organ wydajacy", auth.RemovePolishChars());
                // The date entry is added only for a non-empty date, in the short Polish format.
                if (mark.FullTitle.Date.IsNotEmpty())
                    doc.Info.Add("Data dokumentu", mark.FullTitle.Date.ToShortDateStringPL());
                doc.Info.Add("Przedmiot regulacji", mark.FullTitle.Title.Replace("\r\n", " ").Replace('\u00A0', ' ').RemovePolishChars());
            }
        }

        private void ChangePdfProducerAndCreator(string path)
        {
        }

        /// <summary>
        /// Merges the part files in DocumentInfo order and returns the path reported by the merger.
        /// </summary>
        private string MergePdfParts(DocumentInfo documentInfo, string outpath)
        {
            using (var ctrl = new MergePdfFilesToOneController())
                outpath = ctrl.MergePdfFilesToOne(outpath, documentInfo.Parts.Select(x => x.FileName).ToList());

            return outpath;
        }

        /// <summary>
        /// Prints with the given settings. The requested copy count is printed as that many
        /// single-copy runs, and ps.Copies is left at 1 afterwards. Example: Copies 3 gives three
        /// print runs.
        /// </summary>
        public static void PrintPdfFile(string filePath, System.Drawing.Printing.PrinterSettings ps)
        {
            if (ps.IsNotNull() && filePath.IsNotNull() && System.IO.File.Exists(filePath))
            {
                PDF.License license = new PDF.License();
                license.SetLicense(new MemoryStream(GetAsposeTotal()));
                PdfViewer viewer = new PdfViewer
                {
                    AutoResize = true,
                    AutoRotate = true,
                    PrintPageDialog = false,
                };
                viewer.BindPdf(filePath);

                int copies = ps.Copies.ToInt();
                ps.Copies = 1;
                for (int i = 0; i < copies; i++)
                    viewer.PrintDocumentWithSettings(ps);

                viewer.Close();
            }
        }

        /// <summary>
        /// Shows the system print dialog and prints only when the user confirms with OK.
        /// </summary>
        public static void PrintPdfFile(string filePath)
        {
            if (filePath.IsNotNull() && System.IO.File.Exists(filePath))
            {
                using (PrintDialog dlg = new PrintDialog())
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        PrintPdfFile(filePath, dlg.PrinterSettings);
                    }
                }
            }
        }
    }
}
