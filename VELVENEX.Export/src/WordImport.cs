/*
 * Imports a Word document into a zipx package by splitting it into a main part, attachment parts
 * and a justification part, each stored as its own .docx inside the package. GetWordDocumentParts
 * walks the body nodes of the source in order and copies each one into the current target
 * document. It starts a new target whenever a paragraph opens an attachment or a justification.
 * ImportWordDocument then handles each part in turn: for the main part it may recognize the act
 * title and write the act XML, ProcessFootnotes replaces Word footnotes by hyperlinks to package
 * footnote entries, and attachments and the justification get internal relations. The relations
 * and the mark are written back as package config before SaveAll.
 */
using Solmeren.Recognition.Services.Services;
using Solmeren.Recognition.Shared.Services;
using Solmeren.Zipx;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.RootElements.Common;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using Aspose.Words;
using CommonShared.Extensions;
using CommonShared.Models.Recognition.Regulation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using static Solmeren.Zipx.Package.RootElements.Common.NamespaceHelper;

namespace VELVENEX.Export
{
    public sealed class WordImport
    {
        #region Properties

        /// <summary>
        /// Role of a split-off part; it decides where the part is stored in the package, which
        /// footnote tab name it gets and which relation type is added for it.
        /// </summary>
        private enum DocumentType
        {
            Main = 0,
            Attachment = 1,
            Justification = 2
        }

        /// <summary>
        /// One target document built by GetWordDocumentParts, paired with the role it plays in the
        /// package.
        /// </summary>
        private class DocumentInfo
        {
            public Document Document { get; set; }
            public DocumentType DocumentType { get; set; }

            public DocumentInfo()
            {
            }
        }

        /// <summary>
        /// Pairs the package footnote entry created for a Word footnote with that Aspose footnote
        /// node, so the second pass in ProcessFootnotes can link the entry and then remove the
        /// node.
        /// </summary>
        private class FootnoteInfo
        {
            public Footnote FX { get; set; }
            public Aspose.Words.Notes.Footnote FN { get; set; }

            public FootnoteInfo()
            {
            }
        }

        /// <summary>
        /// Created on first access to Instance and reused afterwards; the private constructor
        /// leaves Instance as the only way to obtain one.
        /// </summary>
        private static WordImport m_Instance;
        public static WordImport Instance
        {
            get
            {
                if (m_Instance.IsNull())
                {
                    m_Instance = new WordImport();
                }
                return m_Instance;
            }
        }

        #endregion Properties

        #region Constructor

        private WordImport()
        {
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Creates an empty package when none exists, disposing the controller at once so the file
        /// is closed before ImportWordDocument checks for it and opens it again; an existing
        /// package is imported into as it stands.
        /// </summary>
        public void CreateZipxFromWordDocument(string filePath, string zipxFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                using (Solmeren.Zipx.ZipxFileController.Create(zipxFilePath))
                {
                }
            }
            ImportWordDocument(filePath, zipxFilePath);
        }

        /// <summary>
        /// The package must already exist, otherwise ArgumentException is thrown; a missing Word
        /// file is not an error, and the method then returns without touching the package.
        /// </summary>
        public void ImportWordDocument(string filePath, string zipxFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new ArgumentException("zipxFilePath");
            }

            // Licenses are loaded before any Aspose.Words document is opened in
            // GetWordDocumentParts.
            ControllerLegislator.GetAsposeLicenses();

            if (filePath.FileExists() && zipxFilePath.FileExists())
            {
                using (IZipxFileController zipx = ZipxFileController.Open(zipxFilePath))
                {
                    // A package without a mark gets a new one, with a new id.
                    Mark mark = zipx.GetMark() ?? new Mark();
                    // A package just made for the import has a mark without a title yet: the
                    // title is recognized from the document below.
                    if (mark.IsNotNull() && mark.FullTitle.IsNotNull())
                    {
                        mark.FullTitle.Visible = true;
                        // Makes sure the title has a Numbers collection, seeded with one default
                        // entry holding an empty number.
                        if (mark.FullTitle.Numbers.IsNull())
                        {
                            mark.FullTitle.Numbers = new MarkNumbers().Add(MarkNumberType.Default, string.Empty);
                        }
                    }

                    // Parts come back in source order with the main part always first, even when
                    // it stays empty.
                    List<DocumentInfo> docs = GetWordDocumentParts(filePath);

                    // Attachment counter starting at 1; it numbers tab names, content paths and
                    // relation numbers alike and grows only on attachment parts, e.g. main,
                    // attachment, justification, attachment give the numbers 1 and 2.
                    int attIdx = 1;
                    // Relations are collected across all parts and saved once after the loop;
                    // their Id ties them to the mark.
                    InternalRelations relations = new InternalRelations()
                    {
                        Id = mark.Id
                    };

                    foreach (var doc in docs)
                    {
                        if (doc.DocumentType == DocumentType.Main)
                        {
                            bool recognizeMark = false;
                            // Recognition runs only when the mark has no title or its title type
                            // is still Undefined, so a package whose title is already typed keeps
                            // it.
                            if (mark.IsNull() || mark.FullTitle.IsNull() || mark.FullTitle.Type == Solmeren.Common.Enumerations.LegalAct.LegalActType.Undefined)
                            {
                                recognizeMark = true;
                            }

                            if (recognizeMark)
                            {
                                LegalActTitleRecognitionService snt = new LegalActTitleRecognitionService(new JournalParser());
                                string txt = doc.Document.GetText().Trim();
                                if (txt.IsNotNullOrEmpty())
                                {
                                    // Only the heading is passed to recognition: the text is cut
                                    // before the first "Na podstawie", or kept whole when the
                                    // phrase is absent.
                                    int idx = txt.Length;
                                    if (txt.Contains("Na podstawie"))
                                    {
                                        idx = txt.IndexOf("Na podstawie");
                                    }
                                    txt = txt.Substring(0, idx);
                                    LegalActTitleRecognitionModel model = snt.GetLegalActRecognitionModel(txt);
                                    if (model.IsNotNull())
                                    {
                                        // Builds the root of the act XML, named after the
                                        // recognized act type, with a metadata child holding type,
                                        // date, issuing body and subject; the mark id serves as
                                        // the id of both, and a missing date becomes
                                        // DateTime.MinValue.
                                        XElement el = new XElement(N(model.LegalActType.GetElementName()),
                                                                    new XAttribute("widoczny", "tak"),
                                                                    new XAttribute("status", "projekt"),
                                                                    new XAttribute("uchylony", "nie"),
                                                                    new XAttribute("id", mark.Id),
                                                                    new XElement(N("metryka"),
                                                                                new XAttribute("widoczny", "tak"),
                                                                                new XAttribute("id", mark.Id),
                                                                                new XAttribute("status-aktu", "projekt"),
                                                                                new XAttribute("nazwa", model.LegalActType.GetElementName()),
                                                                                new XAttribute("opis-typu", model.LegalActType.GetDescription()),
                                                                                new XAttribute("data", (model.Date.HasValue ? model.Date : DateTime.MinValue)),
                                                                                new XAttribute("organ-wydajacy", ToTitleCase(model.LegislativeBodyName)),
                                                                                new XElement(N("organ-wydajacy"),
                                                                                                new XAttribute("glowny", "tak"),
                                                                                                new XText(ToTitleCase(model.LegislativeBodyName))),
                                                                                new XElement(N("tytul"),
                                                                                                new XText(model.Subject)))
                                                                );
                                        // The XML is stored in the package first, then turned into
                                        // a legal act whose mark is passed into the package mark
                                        // through SetLegalActMark.
                                        zipx.Save(ZipxFiles.XML, el, false);
                                        ILegalActXmlFile legalAct = LegalActController.CreateLegalAct(el);
                                        mark.SetLegalActMark(legalAct.Mark);
                                    }
                                }
                            }

                            // Footnotes are converted before saving, so the stored .docx holds
                            // hyperlinks instead of Word footnotes.
                            ProcessFootnotes(doc.Document, zipx, "tabEdit", mark);

                            // The part is serialized to .docx in memory and its bytes are written
                            // as the main edit file.
                            MemoryStream sw = new MemoryStream();
                            doc.Document.Save(sw, SaveFormat.Docx);
                            zipx.Save(ZipxFiles.MAIN_EDIT, sw.ToArray(), false);
                        }
                        else if (doc.DocumentType == DocumentType.Justification)
                        {
                            ProcessFootnotes(doc.Document, zipx, "tabUzasadnienie", mark);

                            MemoryStream sw2 = new MemoryStream();
                            doc.Document.Save(sw2, SaveFormat.Docx);
                            // The justification is always stored under the content file
                            // JustificationData.dat, and its relation points at that file name.
                            ZipxFileInfo zfi2 = ZipxFiles.GetContentFilePath("JustificationData.dat");
                            zipx.Save(zfi2, sw2.ToArray(), false);

                            // The justification relation has no number and no parent, and it gets
                            // a freshly generated id.
                            relations.Add(new InternalRelation()
                            {
                                AllowReplaceHeaderWhenMarkChanged = true,
                                AmendmentNumber = string.Empty,
                                BinaryAttachmentName = string.Empty,
                                DrawBinaryHeader = false,
                                DrawBinaryTitle = false,
                                FileName = zfi2.FileName,
                                GenerateSimpleXml = false,
                                Id = string.Empty.GenerateId(),
                                IsConsolidation = false,
                                IsFormatted = false,
                                IsJustificationBinary = false,
                                Number = string.Empty,
                                Parent = string.Empty,
                                RelationType = InternalRelationType.Justification,
                                Title = string.Empty,
                                Type = Solmeren.Common.Enumerations.SuperiorityType.Unspecified
                            });
                        }
                        else if (doc.DocumentType == DocumentType.Attachment)
                        {
                            // Attachment footnotes are tagged with the tab name for the current
                            // number, e.g. the second attachment uses GetAttachmentTabName("2").
                            ProcessFootnotes(doc.Document, zipx, TabName.GetAttachmentTabName(attIdx.ToString()), mark);

                            MemoryStream sw2 = new MemoryStream();
                            doc.Document.Save(sw2, SaveFormat.Docx);
                            ZipxFileInfo zfi2 = ZipxFiles.GetContentAttachmentPath(attIdx.ToString());
                            zipx.Save(zfi2, sw2.ToArray(), false);

                        // The appendix relation carries the same number as the content path, which
                        // ties the stored file to its attachment position.
                        relations.Add(new InternalRelation()
                        {
                            AllowReplaceHeaderWhenMarkChanged = true,
                            AmendmentNumber = string.Empty,
                            BinaryAttachmentName = string.Empty,
                            DrawBinaryHeader = false,
                            DrawBinaryTitle = false,
                            FileName = zfi2.FileName,
                            GenerateSimpleXml = false,
                            Id = string.Empty.GenerateId(),
                            IsConsolidation = false,
                            IsFormatted = false,
                            IsJustificationBinary = false,
                            Number = attIdx.ToString(),
                            Parent = string.Empty,
                            RelationType = InternalRelationType.Appendix,
                            Title = string.Empty,
                            Type = Solmeren.Common.Enumerations.SuperiorityType.Unspecified
                        });

                            attIdx++;
                        }
                    }

                    // Relations and mark are written only after every part is processed, because
                    // recognition may have filled the mark; SaveAll is the last call on the
                    // controller.
                    zipx.SaveConfig<InternalRelations>(relations, false);
                    zipx.SaveConfig<Mark>(mark, false);
                    zipx.SaveAll();
                }
            }
        }

        private string ToTitleCase(string text)
        {
            // ToLower comes first because ToTitleCase leaves words written fully in capitals
            // unchanged; with it, "MINISTER ZDROWIA" becomes "Minister Zdrowia" under Polish
            // casing rules.
            TextInfo textInfo = new CultureInfo("pl-PL", false).TextInfo;
            return textInfo.ToTitleCase(text.ToLower());
        }

        /// <summary>
        /// Copies the source node by node into a list of new documents; the current target is
        /// always the last entry, and BeginNewSection switches the builder, insertion node, story
        /// and importer over to a fresh one.
        /// </summary>
        private List<DocumentInfo> GetWordDocumentParts(string filePath)
        {
            List<DocumentInfo> documents = new List<DocumentInfo>();

            Document originalDoc = new Document(filePath);


            // The main part is created up front, so if the source opens with an attachment heading
            // the main part holds nothing but its empty paragraph.
            documents.Add(new DocumentInfo()
            {
                Document = new Document(),
                DocumentType = DocumentType.Main
            });

            DocumentBuilder builder = new DocumentBuilder(documents.Last().Document);
            builder.MoveToDocumentEnd();
            // A new document ends in one empty paragraph; imported nodes go after it, so each part
            // keeps that empty paragraph at its start.
            Node insertAfterNode = builder.CurrentParagraph;

            if (!insertAfterNode.NodeType.Equals(NodeType.Paragraph) & !insertAfterNode.NodeType.Equals(NodeType.Table))
            { throw new ArgumentException("Elementem docelowym musi być paragraf albo tabela."); }

            CompositeNode dstStory = insertAfterNode.ParentNode;
            // KeepSourceFormatting carries the source styles into the target; the importer is
            // bound to this target document and must be recreated whenever the target changes.
            NodeImporter importer = new NodeImporter(originalDoc, insertAfterNode.Document, ImportFormatMode.KeepSourceFormatting);

            foreach (Section originalSection in originalDoc.Sections)
            {
                // sectionChanged limits each source section to one section break in the target,
                // and it is also set when a new part begins, so no break follows later in that
                // source section.
                bool sectionChanged = false;
                // Stays set from a heading onward until a page break character has been removed,
                // so page breaks leading into a new part are dropped.
                bool beginNewSection = false;
                foreach (Node n in originalSection.Body)
                {
                    if (n.NodeType == NodeType.Paragraph)
                    {
                        Paragraph p = n as Paragraph;
                        string text = p.GetText();
                        // A paragraph outside tables whose text starts with "załącznik " opens an
                        // attachment; the trailing space is required, so "Załącznik nr 1" matches
                        // while a bare "Załącznik", whose text ends in the paragraph mark, does
                        // not.
                        if (p.Runs.Count > 0 && !p.IsInCell && text.TrimStartSpaces().ToLower().StartsWith("załącznik "))
                        {
                            BeginNewSection(documents, originalDoc, ref builder, ref insertAfterNode, ref dstStory, ref importer, originalSection, ref sectionChanged, DocumentType.Attachment);
                            beginNewSection = true;
                        }
                        else if (p.Runs.Count > 0 && !p.IsInCell && text.TrimStartSpaces().Trim().ToLower() == "uzasadnienie")
                        {
                            // A justification starts only when the whole paragraph text, trimmed
                            // and lowered, is "uzasadnienie", e.g. "Uzasadnienie" followed by its
                            // paragraph mark.
                            BeginNewSection(documents, originalDoc, ref builder, ref insertAfterNode, ref dstStory, ref importer, originalSection, ref sectionChanged, DocumentType.Justification);
                            beginNewSection = true;
                        }
                        else if (!sectionChanged && originalSection != originalDoc.FirstSection && text.TrimStartSpaces().IsNotNullOrEmpty() && documents.Last().Document.FirstSection.Body.Paragraphs.Count > 1)
                        {
                            // A later source section gets a new-page section break before its
                            // first non-empty paragraph, but only once the target's first section
                            // holds more than its starting empty paragraph.
                            InsertSectionPageBreak(builder, ref insertAfterNode, ref dstStory, originalSection, ref sectionChanged);
                        }
                    }
                    else if (!sectionChanged && n.NodeType == NodeType.Table && originalSection != originalDoc.FirstSection && documents.Last().Document.FirstSection.Body.Paragraphs.Count > 1)
                    {
                        // A table triggers the same break as a non-empty paragraph, and empty
                        // paragraphs before it stay in the previous target section.
                        InsertSectionPageBreak(builder, ref insertAfterNode, ref dstStory, originalSection, ref sectionChanged);
                    }

                    if (beginNewSection && n.NodeType == NodeType.Paragraph)
                    {
                        Paragraph p = n as Paragraph;
                        // The heading paragraph is copied into the new part as well, so the source
                        // node itself is edited before import, and the paragraphs after it are
                        // edited too until a page break character is removed.
                        if (p.ParagraphFormat.PageBreakBefore)
                        {
                            p.ParagraphFormat.PageBreakBefore = false;
                        }
                        foreach (Run r in p.Runs)
                        {
                            if (r.Text.Contains(ControlChar.PageBreak))
                            {
                                r.Text = r.Text.Replace(ControlChar.PageBreak, string.Empty);
                                beginNewSection = false;
                            }
                        }
                    }

                    // Every body node, headings included, is imported deeply and placed after the
                    // previous one, which keeps the source order inside the current target.
                    Node newNode = importer.ImportNode(n, true);
                    dstStory.InsertAfter(newNode, insertAfterNode);
                    insertAfterNode = newNode;
                }
            }

            return documents;
        }

        /// <summary>
        /// Starts a new part of the given type: sets sectionChanged, appends a blank document with
        /// the source section's orientation and paper size, and replaces through the ref parameters
        /// the builder, insertion node, story and importer the caller uses, since the old importer
        /// is bound to the previous target.
        /// </summary>
        private static void BeginNewSection(List<DocumentInfo> documents, Document sourceDocument, ref DocumentBuilder builder, ref Node insertAfterNode, ref CompositeNode dstStory, ref NodeImporter importer, Section section, ref bool sectionChanged, DocumentType type)
        {
            sectionChanged = true;
            documents.Add(new DocumentInfo()
            {
                Document = new Document(),
                DocumentType = type
            });
            builder = new DocumentBuilder(documents.Last().Document);
            builder.CurrentSection.PageSetup.Orientation = section.PageSetup.Orientation;
            builder.CurrentSection.PageSetup.PaperSize = section.PageSetup.PaperSize;
            builder.MoveToDocumentEnd();
            insertAfterNode = builder.CurrentParagraph;

            if (!insertAfterNode.NodeType.Equals(NodeType.Paragraph) & !insertAfterNode.NodeType.Equals(NodeType.Table))
            { throw new ArgumentException("Elementem docelowym musi być paragraf albo tabela."); }

            dstStory = insertAfterNode.ParentNode;
            importer = new NodeImporter(sourceDocument, insertAfterNode.Document, ImportFormatMode.KeepSourceFormatting);
        }

        /// <summary>
        /// Appends a new-page section break, gives the new section the source section's orientation
        /// and paper size, and moves insertAfterNode and dstStory to its empty paragraph so the
        /// following nodes land there; the importer stays usable because the target document is
        /// unchanged.
        /// </summary>
        private static void InsertSectionPageBreak(DocumentBuilder builder, ref Node insertAfterNode, ref CompositeNode dstStory, Section section, ref bool sectionChanged)
        {
            sectionChanged = true;
            builder.MoveToDocumentEnd();
            builder.InsertBreak(BreakType.SectionBreakNewPage);
            builder.MoveToDocumentEnd();
            builder.CurrentSection.PageSetup.Orientation = section.PageSetup.Orientation;
            builder.CurrentSection.PageSetup.PaperSize = section.PageSetup.PaperSize;
            builder.MoveToDocumentEnd();
            insertAfterNode = builder.CurrentParagraph;
            dstStory = insertAfterNode.ParentNode;
        }

        /// <summary>
        /// Turns every footnote of one part into a superscript hyperlink and records its text as a
        /// package footnote entry tagged with tabName; entries already in the package config are
        /// kept and the new ones are appended, or a new collection with the mark id is made.
        /// </summary>
        private void ProcessFootnotes(Document doc, IZipxFileController zipx, string tabName, Mark mark)
        {
            DocumentBuilder builder = new DocumentBuilder(doc);
            NodeCollection nodes = doc.GetChildNodes(NodeType.Footnote, true);
            Footnotes footnotes = zipx.GetConfigFile<Footnotes>();
            if (footnotes.IsNull())
            {
                footnotes = new Footnotes()
                {
                    Id = mark.Id
                };
            }

            List<FootnoteInfo> footnns = new List<FootnoteInfo>();

            foreach (Aspose.Words.Notes.Footnote fn in nodes)
            {
                string text = string.Empty;
                foreach (Paragraph p in fn.Paragraphs)
                {
                    text = text + p.GetText() + " ";
                }
                // Paragraph texts are joined with spaces, invalid XML characters are stripped and
                // a leading ")" is dropped, e.g. ") Text" becomes "Text".
                text = text.StripNonValidXMLCharacters().Trim();
                if (text.StartsWith(")"))
                {
                    text = text.Substring(1).Trim();
                }

                var footnote = new Footnote()
                {
                    Id = string.Empty.GenerateId(),
                    TabName = tabName,
                    Text = text,
                    Type = FootnoteType.Normal
                };
                footnotes.Add(footnote);

                footnns.Add(new FootnoteInfo()
                {
                    FX = footnote,
                    FN = fn
                });
            }

            var size = footnns.Count;
            // Links are numbered by list position, 1 for the first footnote of this part in
            // document order, so the numbering restarts in every part; the loop walks the list
            // backwards.
            for (int x = size - 1; x >= 0; x--)
            {
                builder.MoveTo(footnns[x].FN);
                // PushFont and PopFont restore the builder font after each link, so the hyperlink
                // style and superscript are set afresh for every footnote.
                builder.PushFont();
                builder.Font.StyleIdentifier = StyleIdentifier.Hyperlink;
                builder.Font.Superscript = true;
                builder.InsertHyperlink((x + 1).ToString(), "fnote://" + footnns[x].FX.Id, false);
                builder.PopFont();

                // Only the first run after the footnote is examined: it is removed when its text
                // is just ")", and either way the search stops; siblings that are not runs are
                // skipped.
                Node node = footnns[x].FN.NextSibling;
                while (node.IsNotNull())
                {
                    if (node is Run)
                    {
                        if (node.GetText().Trim() == ")")
                        {
                            node.Remove();
                        }
                        break;
                    }
                    node = node.NextSibling;
                }

                // The Word footnote itself is removed once its link is in place.
                footnns[x].FN.Remove();
            }

            zipx.SaveConfig<Footnotes>(footnotes, true);
        }

        #endregion Methods
    }
}
