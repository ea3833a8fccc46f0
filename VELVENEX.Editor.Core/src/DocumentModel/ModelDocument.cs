using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using Solmeren.CommonClasses;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.RootElements.Common;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.LogicElements;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.HigherOrderUnits;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.LowerOrderUnits;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits;
using VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers;
using ModelTable = DevExpress.XtraRichEdit.Model.Table;
using Paragraph = DevExpress.XtraRichEdit.API.Native.Paragraph;

namespace VELVENEX.Editor.Core.DocumentModel
{
    /// <summary>
    /// The document of an editor read as a legal act: its paragraphs and tables become document
    /// elements, each element gets the logic element its text shows (article, paragraph, point...),
    /// and the logic elements give the act's XML, flat first and then nested by unit order.
    /// </summary>
    public class ModelDocument
    {
        /// <summary>
        /// The order in which a paragraph's text is tried against the units; the first match wins,
        /// so the longer dash runs come before the shorter and the plain paragraph is last.
        /// </summary>
        private static readonly KeyValuePair<Func<string, bool>, Type>[] LogicElementClasses = new[]
        {
            Class(SectionPageBreakLogicElement.IsAs, typeof(SectionPageBreakLogicElement)),
            Class(AttachmentUnitLogicElement.IsAs, typeof(AttachmentUnitLogicElement)),
            Class(AttachmentNameLogicElement.IsAs, typeof(AttachmentNameLogicElement)),
            Class(JustificationUnitLogicElement.IsAs, typeof(JustificationUnitLogicElement)),
            Class(OsrUnitLogicElement.IsAs, typeof(OsrUnitLogicElement)),
            Class(CommentUnitLogicElement.IsAs, typeof(CommentUnitLogicElement)),
            Class(LegalBasisLogicElement.IsAs, typeof(LegalBasisLogicElement)),
            Class(BookUnitLogicElement.IsAs, typeof(BookUnitLogicElement)),
            Class(PartUnitLogicElement.IsAs, typeof(PartUnitLogicElement)),
            Class(SectionUnitLogicElement.IsAs, typeof(SectionUnitLogicElement)),
            Class(TitleUnitLogicElement.IsAs, typeof(TitleUnitLogicElement)),
            Class(ChapterUnitLogicElement.IsAs, typeof(ChapterUnitLogicElement)),
            Class(SeparationUnitLogicElement.IsAs, typeof(SeparationUnitLogicElement)),
            Class(ArticleUnitLogicElement.IsAs, typeof(ArticleUnitLogicElement)),
            Class(ParagraphUnitLogicElement.IsAs, typeof(ParagraphUnitLogicElement)),
            Class(SubParagraphUnitLogicElement.IsAs, typeof(SubParagraphUnitLogicElement)),
            Class(PointUnitLogicElement.IsAs, typeof(PointUnitLogicElement)),
            Class(LetterUnitLogicElement.IsAs, typeof(LetterUnitLogicElement)),
            Class(BigLetterUnitLogicElement.IsAs, typeof(BigLetterUnitLogicElement)),
            Class(RomanNumberUnitLogicElement.IsAs, typeof(RomanNumberUnitLogicElement)),
            Class(FiveDashUnitLogicElement.IsAs, typeof(FiveDashUnitLogicElement)),
            Class(FourDashUnitLogicElement.IsAs, typeof(FourDashUnitLogicElement)),
            Class(ThreeDashUnitLogicElement.IsAs, typeof(ThreeDashUnitLogicElement)),
            Class(DoubleDashUnitLogicElement.IsAs, typeof(DoubleDashUnitLogicElement)),
            Class(DashUnitLogicElement.IsAs, typeof(DashUnitLogicElement)),
            Class(EmdashUnitLogicElement.IsAs, typeof(EmdashUnitLogicElement)),
            Class(EndashUnitLogicElement.IsAs, typeof(EndashUnitLogicElement)),
            Class(ParagraphLogicElement.IsAs, typeof(ParagraphLogicElement)),
        };

        private static KeyValuePair<Func<string, bool>, Type> Class(Func<string, bool> isAs, Type type)
        {
            return new KeyValuePair<Func<string, bool>, Type>(isAs, type);
        }

        private ReadOnlyCollection<DocumentElement> m_Elements;

        public event EventHandler XmlGenerateProgressChanged;

        public event EventHandler LocateUnclosedCitationNeeded;

        public EditorControl Control { get; private set; }

        public NativeSubDocument InnerDocument { get; private set; }

        public bool SaveImages { get; private set; }

        /// <summary>The number the next plain paragraph (akapit) gets.</summary>
        public int ParagraphInterator { get; set; }

        /// <summary>While IsParagraphContent is set, the next plain paragraph's runs go into this element.</summary>
        public XElement ParagraphContentXmlElement { get; set; }

        public bool IsParagraphContent { get; set; }

        public ModelDocument(EditorControl control) : this(control, true)
        {
        }

        /// <param name="readElements">false when the document is only the owner of single elements
        /// (the callers wrap one paragraph), so its elements are not read up front.</param>
        public ModelDocument(EditorControl control, bool readElements)
        {
            Control = control;
            InnerDocument = control?.Document as NativeSubDocument;
            ParagraphInterator = 1;
            if (!readElements)
            {
                m_Elements = new ReadOnlyCollection<DocumentElement>(new List<DocumentElement>());
            }
        }

        /// <summary>
        /// The paragraphs of the document in order, a table standing once for all its paragraphs and a
        /// section break giving a page break element with the next section's orientation.
        /// </summary>
        public ReadOnlyCollection<DocumentElement> Elements
        {
            get
            {
                if (m_Elements == null)
                {
                    m_Elements = new ReadOnlyCollection<DocumentElement>(ReadElements());
                }
                return m_Elements;
            }
        }

        private List<DocumentElement> ReadElements()
        {
            var elements = new List<DocumentElement>();
            if (InnerDocument == null)
            {
                return elements;
            }
            var tables = new List<ModelTable>();
            var document = InnerDocument as Document;
            int sectionIndex = 0;
            foreach (Paragraph paragraph in InnerDocument.Paragraphs)
            {
                var inner = (paragraph as NativeParagraph)?.InnerParagraph;
                var table = inner != null && inner.IsInCell() ? inner.GetCell().Table : null;
                if (table != null)
                {
                    if (!tables.Contains(table))
                    {
                        tables.Add(table);
                        elements.Add(new TableElement(this, table, tables.Count - 1));
                    }
                    continue;
                }
                elements.Add(new ParagraphElement(this, paragraph));
                if (document != null && sectionIndex + 1 < document.Sections.Count
                    && document.Sections[sectionIndex].Range.End.ToInt() <= paragraph.Range.End.ToInt() + 1)
                {
                    sectionIndex++;
                    elements.Add(new PageBreakElement(this, document.Sections[sectionIndex].Page.Landscape));
                }
            }
            return elements;
        }

        /// <summary>
        /// The type of the logic element a text starts like; the plain paragraph when no unit fits.
        /// </summary>
        public static Type GetLogicElementClassType(string text)
        {
            if (text == null)
            {
                return null;
            }
            foreach (var item in LogicElementClasses)
            {
                if (item.Key(text))
                {
                    return item.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// The logic element of a document element: tables, page breaks and attachment heads by
        /// their kind, paragraphs by the unit their text (with its list number) starts like.
        /// </summary>
        public static ILogicElement GetLogicElementClass(DocumentElement element)
        {
            if (element == null)
            {
                return null;
            }
            Type type;
            switch (element.ElementType)
            {
                case DocumentElementType.Table:
                    type = typeof(TableLogicElement);
                    break;
                case DocumentElementType.PageBreak:
                    type = typeof(SectionPageBreakLogicElement);
                    break;
                case DocumentElementType.Attachment:
                    type = typeof(AttachmentUnitLogicElement);
                    break;
                case DocumentElementType.AttachmentName:
                    type = typeof(AttachmentNameLogicElement);
                    break;
                default:
                    string text = element.GetSingleLineText();
                    if (string.IsNullOrWhiteSpace(text) && string.IsNullOrEmpty(element.NumberingListText))
                    {
                        type = typeof(ParagraphLogicElement);
                        break;
                    }
                    type = GetLogicElementClassType((element.NumberingListText ?? string.Empty) + text) ?? typeof(ParagraphLogicElement);
                    break;
            }
            return Activator.CreateInstance(type, element) as ILogicElement;
        }

        /// <summary>The table the paragraph stands in, or null.</summary>
        public static ModelTable GetCurrentTable(Paragraph paragraph)
        {
            var inner = (paragraph as NativeParagraph)?.InnerParagraph;
            return inner != null && inner.IsInCell() ? inner.GetCell().Table : null;
        }

        /// <summary>The table the caret stands in, or null.</summary>
        public static ModelTable GetCurrentTable(EditorControl control)
        {
            return GetCurrentTable(control.Document.Paragraphs.Get(control.Document.CaretPosition));
        }

        private void OnXmlGenerateProgressChanged(string text, object[] args)
        {
            XmlGenerateProgressChanged?.Invoke(this, new EventArgs<string>(args == null || args.Length == 0 ? text : string.Format(text, args)));
        }

        private List<ILogicElement> CreateLogicElements(IEnumerable<DocumentElement> elements)
        {
            using (var controller = new CreateLogicElementsController(OnXmlGenerateProgressChanged))
            {
                return controller.CreateLogicElements(elements);
            }
        }

        /// <summary>
        /// The main text as the act's XML: the act's empty document (root and metryka from the mark)
        /// with the units of the text added, nested by unit order and numbered.
        /// </summary>
        public XElement GetLegalActXml(bool saveImages)
        {
            SaveImages = saveImages;
            var mark = Control?.ZipxConf?.Mark;
            XElement xml = mark?.GetEmptyLegalActWithNamespaces();
            if (xml == null)
            {
                string rootName = mark?.FullTitle != null ? mark.FullTitle.Type.GetElementName() : null;
                xml = new XElement(NamespaceHelper.N(string.IsNullOrEmpty(rootName) ? "dokument" : rootName), new XAttribute("id", string.Empty.GenerateId()));
            }
            // With the full title shown, the paragraphs before the act's content (the editor's
            // GetDocumentStartIndex) are the heading drawn from the mark, which the XML holds as its
            // metryka: they make no elements of the text.
            int contentStart = mark?.FullTitle != null && mark.FullTitle.Visible && mark.FullTitle.Title != null ? Control.GetDocumentStartIndex() : -1;
            var logicElements = CreateLogicElements(Elements.Where(e => contentStart <= 0 || e.Range == null || e.Range.Start.ToInt() >= contentStart));
            using (var controller = new GetFlattenXmlController(OnXmlGenerateProgressChanged, logicElements, false))
            {
                xml = controller.GetRepairedXml(xml);
            }
            return Structure(xml);
        }

        /// <summary>
        /// An attachment's text as XML: an attachment (zalacznik) head with the relation's number
        /// before the text, or the justification/OSR root, then the units nested as in the main text.
        /// The attachment's header at the top of its text ("Załącznik Nr 1 do uchwały ...") is its
        /// do-aktu, not a paragraph of the text.
        /// </summary>
        public XElement GetLegalActAttachmentXml(bool saveImages, InternalRelation attachmentInfo)
        {
            SaveImages = saveImages;
            var elements = new List<DocumentElement>();
            IEnumerable<DocumentElement> text = Elements;
            if (attachmentInfo.RelationType != InternalRelationType.Justification && attachmentInfo.RelationType != InternalRelationType.OsrDocument)
            {
                elements.Add(new AttachmentElement(this, attachmentInfo.Number));
                var header = Control != null ? RecognizeAttachmentMark(Control) : null;
                if (header != null)
                {
                    var head = Control.Document.Paragraphs.Get(header.Range.Start);
                    var name = new AttachmentNameElement(this, header.ToTheAct);
                    name.SetLastRunIndex(((NativeParagraph)head).InnerParagraph.LastRunIndex);
                    elements.Add(name);
                    text = Elements.Where(e => e.Range == null || e.Range.Start.ToInt() >= head.Range.End.ToInt());
                }
            }
            elements.AddRange(text);
            var logicElements = CreateLogicElements(elements);
            XElement xml;
            var settings = Control?.ZipxConf?.Settings;
            using (var controller = new GetFlattenXmlController(OnXmlGenerateProgressChanged, logicElements, settings != null && settings.GenerateSimpleXmlInAttachments, attachmentInfo, new List<XElement>()))
            {
                xml = controller.GetRepairedXml(null);
            }
            if (xml == null)
            {
                return null;
            }
            return attachmentInfo.GenerateSimpleXml ? xml : Structure(xml);
        }

        /// <summary>A graphic attachment: the attachment element naming its file in the package and its hash.</summary>
        public XElement GetBinaryAttachmentXml(InternalRelation attachmentInfo, string hash, CommonShared.Enumerations.PageOrientationOptions worksheetOrientation)
        {
            OnXmlGenerateProgressChanged("Przygotowanie załącznika graficznego...", null);
            var xml = new XElement(NamespaceHelper.N("zalacznik-bin"),
                new XAttribute("id", string.Empty.GenerateId()),
                new XAttribute("nazwa", attachmentInfo.FileName ?? string.Empty),
                new XAttribute("hash", hash ?? string.Empty));
            if (!string.IsNullOrEmpty(attachmentInfo.Number))
            {
                xml.Add(new XAttribute("nr", attachmentInfo.Number));
            }
            if (!string.IsNullOrEmpty(attachmentInfo.Title))
            {
                xml.Add(new XAttribute("tytul", attachmentInfo.Title));
            }
            if (worksheetOrientation != CommonShared.Enumerations.PageOrientationOptions.Unknown)
            {
                xml.Add(new XAttribute("orientacja", worksheetOrientation.ToString().ToLower()));
            }
            return xml;
        }

        /// <summary>A descriptive attachment: its number and title with the editor's text as paragraphs.</summary>
        public XElement GetAttachmentDescriptiveXML(object hashOrData, InternalRelation attachmentInfo)
        {
            var xml = new XElement(NamespaceHelper.N("zalacznik-opisowy"),
                new XAttribute("id", string.Empty.GenerateId()));
            if (!string.IsNullOrEmpty(attachmentInfo.Number))
            {
                xml.Add(new XAttribute("nr", attachmentInfo.Number));
            }
            if (!string.IsNullOrEmpty(attachmentInfo.Title))
            {
                xml.Add(new XAttribute("tytul", attachmentInfo.Title));
            }
            if (hashOrData is string && !string.IsNullOrEmpty((string)hashOrData))
            {
                xml.Add(new XAttribute("href", hashOrData));
            }
            foreach (var logicElement in CreateLogicElements(Elements))
            {
                var element = logicElement.GetSimpleXml();
                if (element != null)
                {
                    xml.Add(element);
                }
            }
            return xml;
        }

        private XElement Structure(XElement xml)
        {
            var settings = Control?.ZipxConf?.Settings;
            using (var controller = new XmlStructuringController(OnXmlGenerateProgressChanged, false,
                settings != null && settings.AllowAttachmentsParagraphs, settings != null && settings.AllowParagraphs))
            {
                controller.LocateUnclosedCitationNeeded += (o, a) => LocateUnclosedCitationNeeded?.Invoke(o, a);
                xml = controller.GetRepairedXml(xml);
            }
            using (var controller = new CreateSubtitlesController(OnXmlGenerateProgressChanged))
            {
                xml = controller.GetRepairedXml(xml);
            }
            using (var controller = new MoveElementsController(OnXmlGenerateProgressChanged))
            {
                xml = controller.GetRepairedXml(xml);
            }
            using (var controller = new MergeSameSuccessiveElementsController(OnXmlGenerateProgressChanged))
            {
                xml = controller.GetRepairedXml(xml);
            }
            return xml;
        }

        /// <summary>
        /// Numbers the units of the XML again in their order: articles and paragraphs (§) run through
        /// the whole act (each attachment starting anew), the lower units start at 1 in each parent,
        /// letters as a, b, c.
        /// </summary>
        public XElement Renumbering(XElement xml)
        {
            if (xml == null)
            {
                return null;
            }
            foreach (var scope in xml.DescendantsAndSelf().Where(x => x == xml || x.Name.LocalName == "zalacznik"))
            {
                foreach (var unit in new[] { "artykul", "paragraf" })
                {
                    int i = 1;
                    foreach (var element in scope.Descendants().Where(x => x.Name.LocalName == unit && x.Ancestors().FirstOrDefault(a => a.Name.LocalName == "zalacznik" || a == xml) == scope))
                    {
                        element.SetAttributeValue("nr", i++);
                    }
                }
            }
            foreach (var parent in xml.DescendantsAndSelf().ToList())
            {
                foreach (var unit in new[] { "ustep", "punkt", "litera" })
                {
                    int i = 1;
                    foreach (var element in parent.Elements().Where(x => x.Name.LocalName == unit))
                    {
                        element.SetAttributeValue("nr", unit == "litera" ? ((char)('a' + (i - 1) % 26)).ToString() : i.ToString());
                        i++;
                    }
                }
            }
            return xml;
        }

        /// <summary>The attachments (zalaczniki) container of the act, added at its end when missing.</summary>
        public static XElement GetAttachmentsContainer(XElement root)
        {
            var container = root.Elements().FirstOrDefault(x => x.Name.LocalName == "zalaczniki");
            if (container == null)
            {
                container = new XElement(XName.Get("zalaczniki", root.Name.NamespaceName), new XAttribute("id", string.Empty.GenerateId()));
                root.Add(container);
            }
            return container;
        }

        /// <summary>Sets the margins of every section, in centimetres.</summary>
        public static void SetPageMargins(EditorControl control, float left, float top, float right, float bottom)
        {
            var document = control.Document;
            var unit = document.Unit;
            document.Unit = DevExpress.Office.DocumentUnit.Centimeter;
            try
            {
                foreach (Section section in document.Sections)
                {
                    section.Margins.Left = left;
                    section.Margins.Top = top;
                    section.Margins.Right = right;
                    section.Margins.Bottom = bottom;
                }
            }
            finally
            {
                document.Unit = unit;
            }
        }

        /// <summary>Reads the document again from its own content, so the model is rebuilt (e.g. after footnote fields changed).</summary>
        public static void ReloadDocument(EditorControl control)
        {
            var content = control.Document.GetOpenXmlBytes(control.Document.Range);
            using (var stream = new System.IO.MemoryStream(content))
            {
                control.LoadDocument(stream, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
            }
        }

        /// <summary>What the head of an attachment's text says: "Załącznik nr 2 do uchwały ..." and the title after it.</summary>
        public class AttachmentMark
        {
            public string Number { get; set; }
            public string ToTheAct { get; set; }
            public string Title { get; set; }
            public DocumentRange Range { get; set; }
        }

        private static readonly Regex AttachmentMarkRegex = new Regex(@"^\s*Za[łl][ąa]cznik(\s+nr\s+(?<numer>[^\s]+))?(?<doaktu>\s+do\s+.*)?$", RegexOptions.IgnoreCase);

        /// <summary>
        /// Finds the attachment head among the first non-empty paragraphs; the next non-empty
        /// paragraph after it is the attachment's title. Null when the text has no such head.
        /// </summary>
        public static AttachmentMark RecognizeAttachmentMark(EditorControl control)
        {
            var model = new ModelDocument(control, false);
            Paragraph head = null;
            AttachmentMark mark = null;
            int checkedParagraphs = 0;
            foreach (Paragraph paragraph in control.Document.Paragraphs)
            {
                string text = new ParagraphElement(model, paragraph).GetSingleLineText().Trim();
                if (text.Length == 0)
                {
                    continue;
                }
                if (mark == null)
                {
                    var match = AttachmentMarkRegex.Match(text);
                    if (match.Success)
                    {
                        head = paragraph;
                        mark = new AttachmentMark
                        {
                            Number = match.Groups["numer"].Success ? match.Groups["numer"].Value.TrimEnd('.', ',') : string.Empty,
                            ToTheAct = match.Groups["doaktu"].Success ? match.Groups["doaktu"].Value.Trim() : string.Empty,
                        };
                    }
                    else if (++checkedParagraphs >= 3)
                    {
                        return null;
                    }
                    continue;
                }
                mark.Title = text;
                mark.Range = control.Document.CreateRange(head.Range.Start, paragraph.Range.End.ToInt() - head.Range.Start.ToInt());
                return mark;
            }
            if (mark != null)
            {
                mark.Range = head.Range;
            }
            return mark;
        }

        /// <summary>The range of the attachment head and its title, or null.</summary>
        public static DocumentRange GetAttachmentMarkRange(EditorControl control)
        {
            return RecognizeAttachmentMark(control)?.Range;
        }

        private static readonly Regex DateRegex = new Regex(@"^\s*z\s+dnia\s+(?<dzien>\d{1,2})\s+(?<miesiac>\w+)\s+(?<rok>\d{4})", RegexOptions.IgnoreCase);
        private static readonly string[] MonthNames = { "stycznia", "lutego", "marca", "kwietnia", "maja", "czerwca", "lipca", "sierpnia", "września", "października", "listopada", "grudnia" };

        /// <summary>
        /// Reads the act's head from the first paragraphs before the first unit ("UCHWAŁA NR ...",
        /// the issuing body, "z dnia ...", "w sprawie ...") into the mark: number, date, title and,
        /// when its name is one of the listed bodies, the issuing body. A body not on the list is
        /// handed back in newLegislativebodyFound.
        /// </summary>
        public static void RecognizeLegalActMark(EditorControl control, Dictionary<string, string> legislativeBodyList, out string newLegislativebodyFound)
        {
            newLegislativebodyFound = null;
            var fullTitle = control.ZipxConf?.Mark?.FullTitle;
            if (fullTitle == null)
            {
                return;
            }
            var model = new ModelDocument(control, false);
            var lines = new List<string>();
            foreach (Paragraph paragraph in control.Document.Paragraphs)
            {
                var element = new ParagraphElement(model, paragraph);
                string text = element.GetSingleLineText().Trim();
                if (text.Length == 0)
                {
                    continue;
                }
                var type = GetLogicElementClassType(text);
                if (type != null && type != typeof(ParagraphLogicElement))
                {
                    break;
                }
                lines.Add(text);
                if (lines.Count == 6)
                {
                    break;
                }
            }
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i];
                var number = Regex.Match(line, @"\b(NR|Nr|nr)\s+(?<numer>\S+)");
                if (i == 0 && number.Success)
                {
                    var markNumber = fullTitle.Numbers.GetNumber(Solmeren.Zipx.Package.Properties.MarkElements.MarkNumberType.Default);
                    if (markNumber != null)
                    {
                        markNumber.Number = number.Groups["numer"].Value;
                    }
                    else
                    {
                        fullTitle.Numbers.Add(Solmeren.Zipx.Package.Properties.MarkElements.MarkNumberType.Default, number.Groups["numer"].Value);
                    }
                    continue;
                }
                var date = DateRegex.Match(line);
                if (date.Success)
                {
                    int month = Array.IndexOf(MonthNames, date.Groups["miesiac"].Value.ToLower()) + 1;
                    if (month > 0)
                    {
                        fullTitle.Date = new DateTime(int.Parse(date.Groups["rok"].Value), month, int.Parse(date.Groups["dzien"].Value));
                    }
                    continue;
                }
                if (line.StartsWith("w sprawie", StringComparison.OrdinalIgnoreCase) || line.StartsWith("o ", StringComparison.Ordinal))
                {
                    fullTitle.Title = line;
                    continue;
                }
                if (i > 0 && legislativeBodyList != null && line == line.ToUpper())
                {
                    var body = legislativeBodyList.FirstOrDefault(x => string.Equals(x.Key, line, StringComparison.OrdinalIgnoreCase) || string.Equals(x.Value, line, StringComparison.OrdinalIgnoreCase));
                    if (body.Key == null)
                    {
                        newLegislativebodyFound = line;
                    }
                }
            }
        }
    }
}
