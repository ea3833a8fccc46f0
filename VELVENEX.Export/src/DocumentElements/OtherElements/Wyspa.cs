/*
 * Renders a "wyspa" (island) element of a legal act into the Aspose.Words document held by
 * LegalActBuilder. Execute first checks for legislator formatting mode with "w-tresci" set, where
 * only a coloured placeholder hyperlink is written. Otherwise it dispatches on the "typ"
 * attribute: XHTML is normalised and inserted as HTML, ODF, DOC, RTF and WordML payloads are
 * decoded and appended as documents, DOCX and Excel files are read from the builder's base path,
 * and PDF becomes a hyperlink. A DOCX island not placed directly in a "zalacznik" element is
 * deferred: its file name is written as text and the element is queued in builder.InlineIslands.
 * The static InsertInlineIslands later finds that text and replaces its paragraph with the file's
 * body through InsertDocumentAtReplaceHandler. Files are opened only when their full path lies
 * under the base path.
 */
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Pdf.Devices;
using Aspose.Words;
using Aspose.Words.Drawing.Ole;
using Aspose.Words.Replacing;
using Ionic.Zip;
using System;
using Aspose.Words.Loading;
using System.Xml.Linq;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using VELVENEX.Export.DocumentElements.OtherElements.AttachmentTools;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Pdf = Aspose.Pdf;
using System.Drawing;
using Solmeren.Zipx;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
    [ElementName("wyspa", TextAlignment.Undefined)]
    public sealed class Wyspa : DocumentElement
    {
        /// <summary>
        /// Used by DrawHeaderDelegate to format the header paragraph of the parent attachment on
        /// Excel sheets.
        /// </summary>
        readonly HeaderFormatingService headerFormatingService = new HeaderFormatingService();

        /// <summary>
        /// Writes the standard attachment header in DrawHeaderDelegate. It is created once per
        /// element from the same builder.
        /// </summary>
        AttachmentHeaderGenerator headerGenerator;

        public Wyspa(XElement element, LegalActBuilder builder)
            : base("wyspa", element, builder)
        {
            this.headerGenerator = new AttachmentHeaderGenerator(builder);
        }

        public override DocumentElement Execute()
        {
            // This check comes first and returns early, so in this mode the type dispatch, the
            // cursor move and the page numbering field are all skipped.
            if (this.Builder.IsLegislatorApplyFormatingMode &&
                this.Element.Attribute("w-tresci").Value().ToBool())
            {
                this.InsertInlineIslandWhenIsLegislatorFormattingMode();

                return this;
            }

            // A missing or unrecognised "typ" matches no branch, so nothing is inserted, but the
            // tail below still runs.
            var type = this.Element.Attribute("typ").Value();

            if (type == IslandAttribute.GetValue(IslandTypeValues.XHtml))
            {
                this.GenerateXHtmlDocument();
            }
            else if (type == IslandAttribute.GetValue(IslandTypeValues.Odf))
            {
                this.GenerateOdfDocument();
            }
            else if (type == IslandAttribute.GetValue(IslandTypeValues.WordML))
            {
                this.GenerateWordMlDocument();
            }
            else if (type == IslandAttribute.GetValue(IslandTypeValues.Rtf))
            {
                this.GenerateRtfDocument();
            }
            else if (type == IslandAttribute.GetValue(IslandTypeValues.Doc))
            {
                this.GenerateDocDocument();
            }
            else if (type == IslandAttribute.GetValue(IslandTypeValues.Latex))
            {
                throw new NotSupportedException("Format LATEX nie jest obsługiwany w elemencie wyspa!");
            }
            else if (type == IslandAttribute.GetValue(IslandTypeValues.EXCEL))
            {
                this.GenerateExcelDocument();
            }
            else if (type == IslandAttribute.GetValue(IslandTypeValues.Docx))
            {
                this.GenerateDocxDocument();
            }
            else if (type == IslandAttribute.GetValue(IslandTypeValues.PDF))
            {
                this.GeneratePdfHyperlink(false);
            }

            // Moves the cursor so that the page numbering field and later elements come after
            // whatever the chosen generator added, not at the earlier cursor position.
            this.Builder.MoveToDocumentEnd();

            // restart page numbering
            if (this.Parent is Zalacznik || this.Parent is ZalacznikOpisowy)
            {
                if (this.Builder.Options.Footer.RestartPageNumberingForAttachments)
                {
                    // The field is only emitted for islands whose parent is Zalacznik or
                    // ZalacznikOpisowy, and only when the footer option requests it.
                    this.Builder.InsertField("MERGEFIELD RestartPageNumbering \\* MERGEFORMAT", string.Empty);
                }
            }

            return this;
        }

        private void InsertInlineIslandWhenIsLegislatorFormattingMode()
        {
            // The colour follows the file extension: .docx gives dark blue, .xlsx dark green, .pdf
            // dark red, and anything else stays black. EndsWith is case-sensitive here, so
            // "A.DOCX" stays black.
            Color color = Color.Black;
            var fileName = this.Element.Attribute("nazwa").Value();
            if (fileName.EndsWith(".docx"))
            {
                color = Color.DarkBlue;
            }
            else if (fileName.EndsWith(".xlsx"))
            {
                color = Color.DarkGreen;
            }
            else if (fileName.EndsWith(".pdf"))
            {
                color = Color.DarkRed;
            }

            var p = this.Builder.InsertParagraph();
            p.ParagraphFormat.Alignment = ParagraphAlignment.Right;
            // PushFont and PopFont bracket the hyperlink styling, so the text written afterwards
            // keeps the previous font.
            this.Builder.PushFont();
            this.Builder.Font.StyleIdentifier = StyleIdentifier.Hyperlink;
            this.Builder.Font.Color = color;
            this.Builder.InsertHyperlink("[Załącznik wyspa]", "island://" + this.Element.Attribute("nazwa").Value(), false);
            this.Builder.PopFont();
        }

        private void GenerateXHtmlDocument()
        {
            this.Builder.InsertParagraph();
            this.Element.RemoveEmptyElementsAndChildren("b", "u", "i");
            this.Element.Descendants().Each(x =>
            {
                // Lowercases the name of any element whose first letter is uppercase and keeps its
                // namespace, so "DIV" becomes "div" and the div/li test below matches. A name such
                // as "dIV" is left unchanged.
                if (Char.IsUpper(x.Name.LocalName[0]))
                {
                    x.Name = XName.Get(x.Name.LocalName.ToLower(), x.Name.NamespaceName);
                }

                if (x.Name.LocalName == "div" || x.Name.LocalName == "li")
                {
                    // The align attribute is turned into CSS, with "left" when it is absent.
                    // Example: div align="center" style="color:red" ends up with style
                    // "color:red;text-align: center;" and no align attribute.
                    var align = x.Attribute("align").Value().IsNotNullOrEmpty() ? x.Attribute("align").Value() : "left";

                    if (x.Attribute("align").Value().IsNotNullOrEmpty())
                    {
                        x.Attribute("align").Remove();
                    }

                    if (x.Attribute("style").IsNull())
                    {
                        x.Add(new XAttribute("style", "text-align: " + align + ";"));
                    }
                    else
                    {
                        // If the style already has any text-align (case-insensitive), it is kept
                        // as is and the align value is simply dropped.
                        if (!x.Attribute("style").Value().ToLower().Contains("text-align"))
                        {
                            if (!x.Attribute("style").Value().Trim().EndsWith(";"))
                            {
                                x.Attribute("style").Value += ";";
                            }

                            x.Attribute("style").Value += "text-align: " + align + ";";
                        }
                    }
                }
            });

            // The whole element is serialised, including its own wyspa wrapper, and each caret
            // becomes the non-breaking space entity before the HTML is inserted.
            this.Builder.InsertHtml(this.Element.ToString().Trim().Replace("^", "&#160;"));
        }

        private void GenerateExcelDocument()
        {
            var excelFileName = this.Element.Attribute("nazwa").Value();
            string wszystkieWyspy = Path.Combine(this.Builder.BasePath, excelFileName);
            // A missing file or a path outside the base directory makes the method return with
            // nothing inserted. Execute still continues with its tail.
            if (!IsWithinBasePath(this.Builder.BasePath, wszystkieWyspy) || !File.Exists(wszystkieWyspy))
            {
                return;
            }

            this.Builder.InsertParagraph();
            this.InsertSectionBreak();
            bool isExportMode = this.Element.Attribute("w-tresci").Value().ToBool();
            // The header delegate is passed only when "w-tresci" is false, so sheets placed inline
            // in the text get no attachment header.
            LegislatorExcelConverter.AddWorksheetToDocumentBuilder(wszystkieWyspy, this.Builder, !isExportMode ? new Action<DocumentBuilder>(DrawHeaderDelegate) : null);
            this.Builder.InsertBreak(BreakType.PageBreak);
        }

        void DrawHeaderDelegate(DocumentBuilder docBuilder)
        {
            // The cast throws if a builder of another type is passed in.
            var builder = (LegalActBuilder)docBuilder;
            Zalacznik attachment = Parent as Zalacznik;
            // Only a Zalacznik parent gets a header. For any other parent, including
            // ZalacznikOpisowy, the delegate does nothing.
            if (attachment.IsNull()) return;
            string pageOrientation = attachment.GetAttachmentPageOrientation();
            AttachmentElementFormatting formatting = attachment.GetElementFormatting();
                // Formatting, header and title all target the current paragraph of the builder
                // passed in, in that order.
                this.headerFormatingService.SetHeaderFormatting(builder.CurrentParagraph.ParagraphFormat, this.Builder, attachment.Element);
                this.headerGenerator.ExecuteStandardHeader(builder.CurrentParagraph, attachment.GetAttachmentModel());
                attachment.ExecuteTitle(builder.CurrentParagraph.ParagraphFormat);
            
        }

        /// <summary>
        /// Execute always passes false, so from there only the hyperlink branch runs. The OLE
        /// branch renders page 1 (Aspose.Pdf pages are 1-based) at 300 dpi into a 400x600 JPEG at
        /// quality 100. That image is the displayed picture of the embedded PDF.
        /// </summary>
        private void GeneratePdfHyperlink(bool insertOleObject = false)
        {
            var pdfFileName = this.Element.Attribute("nazwa").Value();
            string path = Path.Combine(this.Builder.BasePath, pdfFileName);
            //Open using PDF API
            if (insertOleObject)
            {
                using (Pdf::Document doc = new Pdf::Document(path))
                {

                    Pdf::Devices.Resolution resolution = new Pdf::Devices.Resolution(300);
                    Pdf::Devices.JpegDevice jpg2 = new JpegDevice(400, 600, resolution, 100);
                    using (MemoryStream imgStream = new MemoryStream())
                    {
                        jpg2.Process(doc.Pages[1], imgStream);


                        this.Builder.InsertParagraph();
                        MemoryStream fileStream = new MemoryStream(File.ReadAllBytes(path));

                        this.Builder.InsertOleObject(fileStream, "AcroExch.Document.7", true, imgStream);
                        this.Builder.InsertParagraph();
                    }
                }
            }
            else
            {
                var p = this.Builder.InsertParagraph();
                p.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                this.Builder.PushFont();
                this.Builder.Font.StyleIdentifier = StyleIdentifier.Hyperlink;
                this.Builder.Font.Color = Color.DarkRed;
                this.Builder.InsertHyperlink("[Załącznik wyspa]", pdfFileName, false);
                this.Builder.PopFont();
                this.Builder.InsertParagraph();
            }


        }

        private void GenerateDocxDocument()
        {
            // With "w-tresci" true, the file is appended directly and followed by a page break.
            if (this.Element.Attribute("w-tresci").Value().ToBool())
            {
                this.AppendDocxFileToCurrentDocument();
                this.Builder.InsertBreak(BreakType.PageBreak);
            }
            else
            {
                // An island whose XML parent is not "zalacznik" is deferred. Its name is written
                // as placeholder text, which InsertInlineIslands later searches for. An element
                // with no parent falls through to a direct append.
                if (this.Element.Parent.IsNotNull() && this.Element.Parent.Name.LocalName != "zalacznik")
                {
                    string name = this.Element.Attribute("nazwa").Value();
                    this.Builder.Write(name);
                    if (this.Builder.InlineIslands.IsNull())
                    {
                        this.Builder.InlineIslands = new List<XElement>();
                    }
                    this.Builder.InlineIslands.Add(this.Element);

                    return;
                }

                this.AppendDocxFileToCurrentDocument();
            }
        }

        private void AppendDocxFileToCurrentDocument()
        {
            string filepath = string.Empty;
            var fileName = this.Element.Attribute("nazwa").Value();

            filepath = Path.Combine(this.Builder.BasePath, fileName);

            if (!IsWithinBasePath(this.Builder.BasePath, filepath))
            {
                return;
            }

            // When the file does not exist yet, it is created in the base path from the base64
            // element content. Later lookups by name, including the inline replacement, therefore
            // find it on disk.
            if (!filepath.FileExists())
            {
                File.WriteAllBytes(filepath, Convert.FromBase64String(this.Element.Value));
            }

            // Only a non-empty file is repaired and appended.
            if (filepath.FileExistsAndIsNotEmpty())
            {
                RepairDocxAndAppedToCurrentDocument(filepath, this.Builder);
            }
        }

        /// <summary>
        /// Example: base "C:\acts" gives root "C:\acts\". Then "C:\acts\..\x.docx" normalises to
        /// "C:\x.docx" and is rejected. The added trailing separator stops "C:\acts2\a.docx" from
        /// matching. The comparison ignores case, and an empty base means the current directory.
        /// </summary>
        private static bool IsWithinBasePath(string basePath, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }

            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Metoda ma za zadanie naprawić plik docx oraz dopisać go do aktualnego dokumentu
        /// w ramach wpisania go jako załącznik.
        /// Wykonywane są opracji takie jak:
        /// - uzupełnienie wartości atrybutu nsid w pliku numbering.xml zerami do 8 znaków
        /// - sprawdzenie czy elementy shape w document.xml mają atrybut spt, jeśli nie to dodaje go
        /// - podmiana znaczników [DATA] i [NR] na datę i numer aktu
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="builder"></param>
        internal static void RepairDocxAndAppedToCurrentDocument(string filepath, LegalActBuilder builder)
        {
            //// repair numbering.xml for attmenents
            // sprawdzenie czy dany plik zawiera plik numbering.xml
            bool repaired = false;
            // The null check lets a docx without a numbering part skip this step.
            byte[] numberingBytes = ArchiveHelper.GetFileData(filepath, @"word\numbering.xml");
            if (numberingBytes.IsNotNull())
            {
                var numbering = numberingBytes.ToXElement();
                var listOfAbstractNum = from xe in numbering.Elements()
                                        where xe.Name.LocalName == "abstractNum" && xe.Element(XName.Get("nsid", numbering.Name.NamespaceName)).IsNotNull()
                                        select new
                                        {
                                            NSID = xe.Element(XName.Get("nsid", numbering.Name.NamespaceName))
                                        };
                foreach (var nsid in listOfAbstractNum)
                {
                    var nsidValueAsttribute = nsid.NSID.Attribute(XName.Get("val", numbering.Name.NamespaceName));
                    if (nsidValueAsttribute.IsNotNull())
                    {
                        // Example: "1A2B" becomes "00001A2B", while values of 8 or more characters
                        // stay unchanged. The flag is set whenever any nsid has a val attribute,
                        // so the part is rewritten even if no value actually grew.
                        nsidValueAsttribute.Value = nsidValueAsttribute.Value.PadLeft(8, '0');
                        if (!repaired)
                        {
                            repaired = true;
                        }
                    }
                }

                if (repaired)
                {
                    // The numbering part is written back into the archive only when the flag is
                    // set.
                    ArchiveHelper.AppendFile(filepath, @"word\numbering.xml", numbering.ToByteArray());
                }
            }

            //// repair document.xml for attachments
            repaired = false;
            byte[] documentXmlBytes = ArchiveHelper.GetFileData(filepath, @"word\document.xml");
            if (documentXmlBytes.IsNotNull())
            {
                var documentXml = documentXmlBytes.ToXElement();
                var shapeElements = documentXml.Descendants()
                    .Where(xe => xe.Name.LocalName == "shape");
                // Every shape element, in any namespace, that lacks o:spt is given the value
                // "100". The flag then makes the document part be written back.
                if (shapeElements.Count() > 0)
                {
                    foreach (var shape in shapeElements)
                    {
                        var officeNameSpace = "urn:schemas-microsoft-com:office:office";
                        var sptAttribute = shape.Attribute(XName.Get("spt", officeNameSpace));
                        if (sptAttribute.IsNull())
                        {
                            shape.Add(new XAttribute(XName.Get("spt", officeNameSpace), "100"));
                            if (!repaired)
                            {
                                repaired = true;
                            }
                        }
                    }
                }

                if (repaired)
                {
                    ArchiveHelper.AppendFile(filepath, @"word\document.xml", documentXml.ToByteArray());
                }
            }
            // The file is loaded only after both archive rewrites, so the repaired parts are the
            // ones read. The [DATA] and [NR] placeholders are matched literally and
            // case-sensitively.
            var doc = new Document(filepath);
            var docDateRegex = new Regex(@"\[DATA\]", RegexOptions.None);
            doc.Range.Replace(docDateRegex, builder.LegalActDate.GetDateName(), new FindReplaceOptions());

            var docNumberRegex = new Regex(@"\[NR\]", RegexOptions.None);
            doc.Range.Replace(docNumberRegex, builder.LegalActNumber, new FindReplaceOptions());


            // In single-attachment mode this document replaces the builder's document outright.
            // Only the top and bottom margins of each section are reset, from centimetres in the
            // options converted to points.
            if (builder.IsSingleAttachmentFile)
            {
                builder.Document = doc;
                for (int i = 0; i < doc.Sections.Count; i++)
                {
                    doc.Sections[i].PageSetup.TopMargin = (float)builder.Options.PageSetup.Margins.Top.CentimetersToPoints();
                    doc.Sections[i].PageSetup.BottomMargin = (float)builder.Options.PageSetup.Margins.Bottom.CentimetersToPoints();
                }
            }
            else
            {
                // Otherwise the document is added as new sections with its own formatting, and the
                // cursor is moved to the end of the combined document.
                builder.Document.AppendDocument(doc, ImportFormatMode.KeepSourceFormatting);
                builder.MoveToDocumentEnd();
            }
        }

        private void GenerateDocDocument()
        {
            // The element text must be valid base64. The load format is detected from the decoded
            // bytes.
            var buffer = Convert.FromBase64String(this.Element.Value);
            if (buffer.IsNotNull())
            {
                using (var stream = new MemoryStream(buffer))
                {
                    var doc = new Document(stream);
                    this.Builder.Document.AppendDocument(doc, ImportFormatMode.KeepSourceFormatting);
                }
            }
        }

        private void GenerateWordMlDocument()
        {
            // The child nodes themselves, not the element text, form the WordML payload that is
            // loaded.
            using (var memoryStream = new MemoryStream(this.Element.Nodes().ToByteArray()))
            {
                var doc = new Document(memoryStream);
                this.Builder.Document.AppendDocument(doc, ImportFormatMode.KeepSourceFormatting);
            }
        }


        private void GenerateRtfDocument()
        {
            byte[] buffer = null;

            try
            {
                // Base64 is tried first. If decoding throws, the empty catch leaves buffer null
                // and the trimmed text is then taken as raw ASCII RTF, so both encoded and plain
                // RTF are accepted.
                buffer = Convert.FromBase64String(this.Element.Value().Trim());
            }
            catch { }

            if (buffer.IsNull())
            {
                buffer = this.Element.Value().Trim().ToByteArray(Encoding.ASCII);
            }

            if (buffer.IsNotNull())
            {
                using (var stream = new MemoryStream(buffer))
                {
                    // The load format is forced to RTF rather than detected.
                    var doc = new Document(stream, new Aspose.Words.Loading.LoadOptions()
                    {
                        LoadFormat = LoadFormat.Rtf
                    });

                    if (doc.IsNotNull())
                    {
                        this.Builder.Document.AppendDocument(doc, ImportFormatMode.KeepSourceFormatting);
                    }
                }
            }
        }

        private void GenerateOdfDocument()
        {
            var buffer = Convert.FromBase64String(this.Element.Value);
            if (buffer.IsNotNull())
            {
                using (var stream = new MemoryStream(buffer))
                {
                    // The load format is forced to ODT.
                    var doc = new Document(stream, new Aspose.Words.Loading.LoadOptions() { LoadFormat = LoadFormat.Odt });
                    this.Builder.Document.AppendDocument(doc, ImportFormatMode.KeepSourceFormatting);
                }
            }
        }

        /// <summary>
        /// When a merge cell is held and colSpan is above 1, gridSpan children are removed from its
        /// tcPr. The same cell reference is returned.
        /// </summary>
        private XElement closeSpan(ref int colSpan, ref XElement hMergeCell)
        {
            // finish span
            if (hMergeCell.IsNotNull())
            {
                if (colSpan > 1)
                {
                    hMergeCell.Element(XName.Get("tcPr", hMergeCell.Name.NamespaceName)).RemoveElements(false, "gridSpan");
                }
            }

            return hMergeCell;
        }

        /// <summary>
        /// Must run after the deferred placeholders have been written. Entries with an empty name
        /// are skipped.
        /// </summary>
        internal static void InsertInlineIslands(LegalActBuilder builder)
        {
            if (builder.InlineIslands.IsNotNull())
            {
                foreach (var inlineIsland in builder.InlineIslands)
                {
                    string fileName = inlineIsland.Attribute("nazwa").Value();
                    if (fileName.IsNotNullOrEmpty())
                    {
                        // The name is escaped, so "a.docx" matches only itself, with the dot taken
                        // literally. The match ignores case and searches the whole document.
                        string processedFileName = Regex.Escape(fileName);

                        Regex regex = new Regex(processedFileName, RegexOptions.IgnoreCase);
                        builder.Document.Range.Replace(regex, string.Empty, new FindReplaceOptions()
                        {
                            ReplacingCallback = new InsertDocumentAtReplaceHandler() { Builder = builder, InlineIsland = inlineIsland }
                        });
                    }
                }

            }
        }
    }

    /// <summary>
    /// Replacement callback that swaps the paragraph holding a placeholder file name for the body
    /// of that file.
    /// </summary>
    internal class InsertDocumentAtReplaceHandler : IReplacingCallback
    {
        ReplaceAction IReplacingCallback.Replacing(ReplacingArgs e)
        {
            // The cast expects the matched node to sit directly in a paragraph.
            Paragraph paragraph = (Paragraph)e.MatchNode.ParentNode;
            string fileName = this.InlineIsland.Attribute("nazwa").Value();
            string fullPath = Path.Combine(this.Builder.BasePath, fileName);
            if (IsWithinBasePath(this.Builder.BasePath, fullPath) && fullPath.FileExists())
            {
                InsertDocument(paragraph, new Document(fullPath));
            }
            // The paragraph is removed even when the file is missing or outside the base path, so
            // the placeholder disappears in every case. Skip leaves the match text alone, since
            // its paragraph is already gone.
            paragraph.Remove();

            return ReplaceAction.Skip;
        }

        /// <summary>
        /// Same rule as Wyspa.IsWithinBasePath, which is private to that class.
        /// </summary>
        private static bool IsWithinBasePath(string basePath, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }

            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Each body node of every source section is imported with source formatting and inserted
        /// after the anchor. The anchor then moves to the new node, so the original order is kept.
        /// Empty end-of-section paragraphs are skipped.
        /// </summary>
        private void InsertDocument(Node insertAfterNode, Document srcDoc)
        {
            if (!insertAfterNode.NodeType.Equals(NodeType.Paragraph) & !insertAfterNode.NodeType.Equals(NodeType.Table))
                throw new ArgumentException("The destination node should be either a paragraph or table.");
            CompositeNode dstStory = insertAfterNode.ParentNode;
            NodeImporter importer = new NodeImporter(srcDoc, insertAfterNode.Document, ImportFormatMode.KeepSourceFormatting);
            foreach (Section srcSection in srcDoc.Sections)
            {
                foreach (Node srcNode in srcSection.Body)
                {
                    if (srcNode.NodeType.Equals(NodeType.Paragraph))
                    {
                        Paragraph para = (Paragraph)srcNode;
                        if (para.IsEndOfSection && !para.HasChildNodes) continue;
                    }
                    Node newNode = importer.ImportNode(srcNode, true);
                    dstStory.InsertAfter(newNode, insertAfterNode);
                    insertAfterNode = newNode;
                }
            }
            // This runs once for every match, so each inserted island also adds an empty paragraph
            // at the document end.
            this.Builder.MoveToDocumentEnd();
            this.Builder.InsertParagraph();
        }

        /// <summary>
        /// Set by InsertInlineIslands. It supplies the base path, and its cursor is moved after
        /// each insertion.
        /// </summary>
        public LegalActBuilder Builder
        {
            get;
            set;
        }

        /// <summary>
        /// The queued wyspa element, whose "nazwa" attribute names the file to insert.
        /// </summary>
        public XElement InlineIsland
        {
            get;
            set;
        }
    }
}
