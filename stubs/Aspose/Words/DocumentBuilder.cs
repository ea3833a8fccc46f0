// Stand-in for Aspose.Words, written for this project from its callers: the builder that
// writes text, breaks, tables, fields, footnotes and pictures at a cursor in the node tree.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Notes;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    /// <summary>
    /// Keeps a cursor made of a paragraph and the inline node that the next insert goes before, and
    /// routes every run, field, footnote, bookmark and picture through Place. Place inserts before
    /// that node, or appends at the paragraph end when there is no node. Block inserts such as
    /// tables, nodes and documents first split the paragraph so they land before the current one.
    /// Font, cell and row settings live in property bags that are copied onto each new run, cell
    /// and row. A stack of open tables holds the row and cell being built, in the order StartTable,
    /// InsertCell, EndRow, EndTable.
    /// </summary>
    public class DocumentBuilder
    {
        Document document;
        Paragraph para;
        Node before;                   // inline node the next insert goes before; null means the paragraph end
        readonly PropBag fontBag = new PropBag();
        readonly PropBag cellBag = new PropBag();
        readonly PropBag rowBag = new PropBag();
        readonly Stack<PropBag> fontStack = new Stack<PropBag>();
        readonly Stack<TableState> tables = new Stack<TableState>();

        class TableState { public Table Table; public Row Row; public Cell Cell; public bool RowEnded = true; }

        public DocumentBuilder() : this(new Document()) { }

        public DocumentBuilder(Document doc) { Document = doc; }

        public Document Document
        {
            get => document;
            set
            {
                document = value;
                tables.Clear();
                fontBag.Values.Clear();
                if (document != null) MoveToDocumentStart();
            }
        }

        #region Cursor

        public Paragraph CurrentParagraph => para;
        public Story CurrentStory => para?.ParentStory;
        public Section CurrentSection => (Section)para?.GetAncestor(NodeType.Section) ?? document.LastSection;
        public bool IsAtStartOfParagraph => para != null && (before == null ? para.Count == 0 : para.IndexOf(before) == 0);

        void SetCursor(Paragraph p, Node b)
        {
            para = p; before = b;
        }

        public void MoveToDocumentStart()
        {
            var body = document.FirstSection?.Body;
            if (body == null) { document.EnsureMinimum(); body = document.FirstSection.Body; }
            var p = body.GetChildNodes(NodeType.Paragraph, true).Cast<Paragraph>().FirstOrDefault();
            if (p == null) { body.EnsureMinimum(); p = body.LastParagraph; }
            SetCursor(p, p.FirstChild);
        }

        public void MoveToDocumentEnd()
        {
            var body = document.LastSection?.Body;
            if (body == null) { document.EnsureMinimum(); body = document.LastSection.Body; }
            body.EnsureMinimum();
            SetCursor(body.LastParagraph, null);
        }


        public void MoveToSection(int sectionIndex)
        {
            var s = document.Sections[sectionIndex];
            s.EnsureMinimum();
            SetCursor(s.Body.FirstParagraph, s.Body.FirstParagraph.FirstChild);
        }

        /// <summary>Moves into a header or footer of the current section, making it when missing.</summary>
        public void MoveToHeaderFooter(HeaderFooterType headerFooterType)
        {
            var s = CurrentSection;
            var hf = s.HeadersFooters[headerFooterType];
            if (hf == null) { hf = new HeaderFooter(document, headerFooterType); s.AppendChild(hf); }
            hf.EnsureMinimum();
            SetCursor(hf.LastParagraph, null);
        }

        /// <summary>A paragraph puts the cursor at its end; an inline node puts it before that node.</summary>
        public void MoveTo(Node node)
        {
            if (node is Paragraph p) { SetCursor(p, null); return; }
            if (node.ParentNode is Paragraph pp) { SetCursor(pp, node); return; }
            if (node is CompositeNode c)
            {
                var first = c.GetChildNodes(NodeType.Paragraph, true).Cast<Paragraph>().FirstOrDefault();
                if (first != null) { SetCursor(first, null); return; }
            }
            var anc = (Paragraph)node.GetAncestor(NodeType.Paragraph);
            if (anc != null) SetCursor(anc, null);
        }




        #endregion

        #region Formatting

        public Font Font => new Font(fontBag, () => para?.StyleFont ?? document.Styles[StyleIdentifier.Normal].Font, document);
        public ParagraphFormat ParagraphFormat => para.ParagraphFormat;
        public PageSetup PageSetup => CurrentSection.PageSetup;

        public CellFormat CellFormat
        {
            get
            {
                cellBag.Mirror = tables.Count > 0 ? tables.Peek().Cell?.bag : null;
                return new CellFormat(cellBag);
            }
        }

        public RowFormat RowFormat
        {
            get
            {
                rowBag.Mirror = tables.Count > 0 ? tables.Peek().Row?.bag : null;
                return new RowFormat(rowBag);
            }
        }

        public bool Bold { get => Font.Bold; set => Font.Bold = value; }
        public bool Italic { get => Font.Italic; set => Font.Italic = value; }
        public Underline Underline { get => Font.Underline; set => Font.Underline = value; }

        public void PushFont() => fontStack.Push(fontBag.Copy());

        public void PopFont()
        {
            if (fontStack.Count > 0) fontBag.CopyFrom(fontStack.Pop());
        }

        #endregion

        #region Inline content

        T Place<T>(T node) where T : Node
        {
            if (para == null) MoveToDocumentEnd();
            if (before != null && before.ParentNode == para) para.InsertBefore(node, before);
            else { before = null; para.AppendChild(node); }
            return node;
        }

        internal T InsertInline<T>(T node) where T : Node => Place(node);

        Run NewRun(string text) => new Run(document, text) { Font = Font };

        public void Write(string text)
        {
            if (string.IsNullOrEmpty(text)) return;
            var parts = text.Replace("\r\n", "\r").Split('\r', '\n');
            for (int i = 0; i < parts.Length; i++)
            {
                if (i > 0) InsertParagraph();
                if (parts[i].Length > 0) Place(NewRun(parts[i]));
            }
        }

        public void Writeln() => InsertParagraph();

        public void Writeln(string text)
        {
            Write(text);
            InsertParagraph();
        }


        /// <summary>Ends the paragraph at the cursor; the text after the cursor goes to the new paragraph, which becomes current.</summary>
        public Paragraph InsertParagraph()
        {
            if (para == null) MoveToDocumentEnd();
            var np = new Paragraph(document);
            np.paraBag = para.paraBag.Copy();
            np.breakFontBag = fontBag.Copy();
            para.ParentNode.InsertAfter(np, para);
            if (before != null && before.ParentNode == para)
            {
                var rest = para.children.Skip(para.IndexOf(before)).ToList();
                foreach (var n in rest) np.AppendChild(n);
                SetCursor(np, np.FirstChild);
            }
            else SetCursor(np, null);
            return np;
        }

        public void InsertBreak(BreakType breakType)
        {
            switch (breakType)
            {
                case BreakType.ParagraphBreak: InsertParagraph(); break;
                case BreakType.LineBreak: Place(NewRun(ControlChar.LineBreak)); break;
                case BreakType.PageBreak: Place(NewRun(ControlChar.PageBreak)); break;
                case BreakType.ColumnBreak: Place(NewRun(ControlChar.ColumnBreak)); break;
                default: InsertSectionBreak(breakType); break;
            }
        }

        void InsertSectionBreak(BreakType type)
        {
            var cur = CurrentSection;
            if (para?.ParentNode != cur.Body) MoveToDocumentEnd();
            var ns = new Section(document);
            ns.pageBag = cur.pageBag.Copy();
            ns.PageSetup.RestartPageNumbering = false;
            ns.PageSetup.SectionStart = type == BreakType.SectionBreakContinuous ? SectionStart.Continuous
                : type == BreakType.SectionBreakNewColumn ? SectionStart.NewColumn
                : type == BreakType.SectionBreakEvenPage ? SectionStart.EvenPage
                : type == BreakType.SectionBreakOddPage ? SectionStart.OddPage : SectionStart.NewPage;
            document.InsertAfter(ns, cur);
            var body = new Body(document);
            ns.AppendChild(body);
            var np = InsertParagraph();
            var moving = cur.Body.children.Skip(cur.Body.IndexOf(np)).ToList();
            foreach (var n in moving) body.AppendChild(n);
            cur.Body.EnsureMinimum();
        }

        /// <summary>
        /// No field is evaluated here: the result is the given value or empty, with "1" for PAGE
        /// and NUMPAGES. Aspose.Words updates the field result after inserting when only a code is
        /// given.
        /// </summary>
        public Field InsertField(string fieldCode) => InsertField(fieldCode, null);

        public Field InsertField(string fieldCode, string fieldValue)
        {
            var type = Field.TypeOf(fieldCode);
            var start = Place(new FieldStart(document, type) { Font = Font });
            Place(NewRun(fieldCode));
            Place(new FieldSeparator(document, type) { Font = Font });
            Place(NewRun(fieldValue ?? (type == FieldType.FieldPage || type == FieldType.FieldNumPages ? "1" : "")));
            Place(new FieldEnd(document, type) { Font = Font });
            return new Field(start);
        }

        public Field InsertHyperlink(string displayText, string urlOrBookmark, bool isBookmark)
        {
            var code = isBookmark ? $"HYPERLINK \\l \"{urlOrBookmark}\"" : $"HYPERLINK \"{urlOrBookmark}\"";
            return InsertField(code, displayText);
        }

        public BookmarkStart StartBookmark(string bookmarkName) => Place(new BookmarkStart(document, bookmarkName));

        public BookmarkEnd EndBookmark(string bookmarkName) => Place(new BookmarkEnd(document, bookmarkName));

        public Footnote InsertFootnote(FootnoteType footnoteType, string footnoteText) => InsertFootnote(footnoteType, footnoteText, null);

        public Footnote InsertFootnote(FootnoteType footnoteType, string footnoteText, string referenceMark)
        {
            var fn = new Footnote(document, footnoteType) { ReferenceMark = referenceMark ?? "" };
            var p = new Paragraph(document);
            p.ParagraphFormat.StyleIdentifier = footnoteType == FootnoteType.Footnote ? StyleIdentifier.FootnoteText : StyleIdentifier.EndnoteText;
            fn.AppendChild(p);
            if (!string.IsNullOrEmpty(footnoteText)) p.AppendChild(new Run(document, footnoteText));
            return Place(fn);
        }

        /// <summary>Puts a node at the cursor: inline nodes into the paragraph, block nodes before it.</summary>
        public void InsertNode(Node node)
        {
            if (node is Paragraph || node is Table || (node is Markup.StructuredDocumentTag sdt && sdt.Level == Markup.MarkupLevel.Block))
            {
                if (!IsAtStartOfParagraph) InsertParagraph();
                para.ParentNode.InsertBefore(node, para);
            }
            else Place(node);
        }

        /// <summary>Puts the body content of another document at the cursor; returns the first node put in.</summary>
        public Node InsertDocument(Document srcDoc, ImportFormatMode importFormatMode)
        {
            if (!IsAtStartOfParagraph) InsertParagraph();
            Node first = null;
            foreach (Section s in srcDoc.Sections)
                foreach (var n in s.Body.ToList())
                {
                    var imp = document.ImportNode(n, true, importFormatMode);
                    para.ParentNode.InsertBefore(imp, para);
                    first = first ?? imp;
                }
            return first;
        }

        public void InsertHtml(string html) => HtmlReader.Insert(this, html);

        #endregion

        #region Pictures

        public Shape InsertImage(Image image) => InsertImage(image, -1, -1);

        public Shape InsertImage(Image image, double width, double height)
        {
            var s = new Shape(document, ShapeType.Image);
            s.ImageData.SetImage(image);
            return PlaceImage(s, width, height);
        }

        public Shape InsertImage(string fileName) => InsertImage(fileName, -1, -1);

        public Shape InsertImage(string fileName, double width, double height)
        {
            var s = new Shape(document, ShapeType.Image);
            s.ImageData.SetImage(fileName);
            return PlaceImage(s, width, height);
        }

        public Shape InsertImage(Stream stream) => InsertImage(stream, -1, -1);

        public Shape InsertImage(Stream stream, double width, double height)
        {
            var s = new Shape(document, ShapeType.Image);
            s.ImageData.SetImage(stream);
            return PlaceImage(s, width, height);
        }


        /// <summary>
        /// A width or height of zero is kept as zero here, while a negative one takes the picture's
        /// own size; Aspose.Words takes zero the same way as a negative value, as the picture's own
        /// size.
        /// </summary>
        Shape PlaceImage(Shape s, double width, double height)
        {
            var size = s.ImageData.ImageSize;
            s.Width = width >= 0 ? width : size.WidthPoints;
            s.Height = height >= 0 ? height : size.HeightPoints;
            return Place(s);
        }

        /// <summary>Keeps the embedded file with its picture (or a plain box when none is given).</summary>
        public Shape InsertOleObject(Stream stream, string progId, bool asIcon, Stream presentation)
        {
            // asIcon is never read here, whereas Aspose.Words uses it to show the object as an
            // icon.
            var ms = new MemoryStream(); stream.CopyTo(ms);
            var s = new Shape(document, ShapeType.OleObject) { OleFormat = new OleFormat(ms.ToArray(), progId) };
            if (presentation != null) s.ImageData.SetImage(presentation);
            else using (var bmp = new Bitmap(32, 32)) { using (var g = Graphics.FromImage(bmp)) g.Clear(Color.LightGray); s.ImageData.SetImage(bmp); }
            return PlaceImage(s, -1, -1);
        }

        #endregion

        #region Tables

        public Table StartTable()
        {
            if (para == null) MoveToDocumentEnd();
            if (!IsAtStartOfParagraph) InsertParagraph();
            var t = new Table(document);
            para.ParentNode.InsertBefore(t, para);
            tables.Push(new TableState { Table = t });
            return t;
        }

        public Cell InsertCell()
        {
            if (tables.Count == 0) StartTable();
            var st = tables.Peek();
            if (st.RowEnded)
            {
                st.Row = new Row(document);
                st.Row.bag.CopyFrom(rowBag);
                st.Table.AppendChild(st.Row);
                st.RowEnded = false;
            }
            var c = new Cell(document);
            c.bag.CopyFrom(cellBag);
            st.Row.AppendChild(c);
            var p = new Paragraph(document);
            var after = st.Table.NextSibling as Paragraph;
            if (after != null) p.paraBag = after.paraBag.Copy();
            c.AppendChild(p);
            st.Cell = c;
            SetCursor(p, null);
            return c;
        }

        public Row EndRow()
        {
            if (tables.Count == 0) throw new InvalidOperationException("Cannot end a row when not in a table.");
            var st = tables.Peek();
            if (st.Row != null) foreach (var kv in rowBag.Values) st.Row.bag.Values[kv.Key] = kv.Value;
            st.RowEnded = true;
            return st.Row;
        }

        public Table EndTable()
        {
            if (tables.Count == 0) throw new InvalidOperationException("Cannot end a table when not in a table.");
            var st = tables.Pop();
            if (!st.RowEnded) EndRow();
            st.Table.EnsureMinimum();
            var next = st.Table.NextSibling as Paragraph;
            if (next == null) { next = new Paragraph(document); st.Table.ParentNode.InsertAfter(next, st.Table); }
            SetCursor(next, null);
            return st.Table;
        }

        #endregion
    }
}
