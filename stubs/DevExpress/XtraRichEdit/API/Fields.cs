// Stand-in for DevExpress XtraRichEdit API.Native (fields, hyperlinks, bookmarks, images, sections, comments, lists), written for this project.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using Model = DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>A field: its code and its result, both ranges of the text.</summary>
    public class Field
    {
        readonly NativeSubDocument document;
        internal Field(NativeSubDocument document, Model.Field field) { this.document = document; Inner = field; }
        internal Model.Field Inner { get; private set; }
        public DocumentRange Range { get { return document.MakeRange(Inner.Start, Inner.End); } }
        public DocumentRange CodeRange { get { return document.MakeRange(Inner.CodeStart, Inner.CodeEnd); } }
        public DocumentRange ResultRange { get { return document.MakeRange(Inner.ResultStart, Inner.ResultEnd); } }
        public bool ShowCodes { get { return Inner.ShowCodes; } set { Inner.ShowCodes = value; document.PieceTable.Changed(false); } }
        public bool Locked { get { return Inner.Locked; } set { Inner.Locked = value; } }
        public Field Parent { get { var f = document.PieceTable.Fields.LastOrDefault(x => x != Inner && x.Start < Inner.Start && x.End > Inner.End); return f != null ? new Field(document, f) : null; } }
        /// <summary>Updating keeps the result: this editor computes no field codes.</summary>
        public void Update() { }
        public override bool Equals(object obj) { var f = obj as Field; return f != null && f.Inner == Inner; }
        public override int GetHashCode() { return Inner.GetHashCode(); }
    }

    public class FieldCollection : IEnumerable<Field>
    {
        readonly NativeSubDocument document;
        internal FieldCollection(NativeSubDocument document) { this.document = document; }
        public int Count { get { return document.PieceTable.Fields.Count; } }
        public Field this[int index] { get { return new Field(document, document.PieceTable.Fields[index]); } }
        public Field Create(DocumentPosition start, string code) { return new Field(document, document.PieceTable.InsertField(start.ToInt(), code)); }

        /// <summary>Makes a field whose code is the text of a range.</summary>
        public Field Create(DocumentRange codeRange)
        {
            string code = document.GetText(codeRange);
            int start = codeRange.Start.ToInt();
            document.BeginUpdate();
            try
            {
                document.Delete(codeRange);
                return Create(document.CreatePosition(start), code);
            }
            finally { document.EndUpdate(); }
        }

        /// <summary>
        /// Does nothing in this stub, so field results stay as they are, unlike DevExpress, where
        /// FieldCollection.Update recalculates the results of the fields.
        /// </summary>
        public void Update() { }
        public IEnumerable<Field> Get(DocumentRange range) { return this.Where(f => f.Range.Start.ToInt() >= range.Start.ToInt() && f.Range.End.ToInt() <= range.End.ToInt()).ToList(); }
        public IEnumerator<Field> GetEnumerator() { return document.PieceTable.Fields.ToList().Select(f => new Field(document, f)).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A hyperlink: a HYPERLINK field whose code holds the address, anchor and tooltip, and whose result is the link text.</summary>
    public class Hyperlink
    {
        readonly NativeSubDocument document;
        internal Hyperlink(NativeSubDocument document, Model.Field field) { this.document = document; Inner = field; }
        /// <summary>For callers that keep a hyperlink's data in a class of their own (VELVENEX.Editor.Core HyperlinkInfo); such an object has no field in a document.</summary>
        protected Hyperlink() { }
        internal Model.Field Inner { get; private set; }
        public Field Field { get { return new Field(document, Inner); } }
        public DocumentRange Range { get { return document.MakeRange(Inner.ResultStart, Inner.ResultEnd); } }

        internal static string Part(string code, string key)
        {
            var m = key == null ? Regex.Match(code, "^\\s*HYPERLINK\\s+\"([^\"]*)\"", RegexOptions.IgnoreCase) : Regex.Match(code, "\\\\" + key + "\\s+\"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : string.Empty;
        }

        string Code { get { return Inner.Code; } }

        void SetCode(string uri, string anchor, string tooltip, string target)
        {
            string code = "HYPERLINK \"" + (uri ?? "") + "\"";
            if (!string.IsNullOrEmpty(anchor)) code += " \\l \"" + anchor + "\"";
            if (!string.IsNullOrEmpty(tooltip)) code += " \\o \"" + tooltip + "\"";
            if (!string.IsNullOrEmpty(target)) code += " \\t \"" + target + "\"";
            var pt = document.PieceTable;
            int start = Inner.CodeStart, len = Inner.CodeEnd - Inner.CodeStart;
            var info = pt.RunsIn(start, 1, false).Select(r => r.info).FirstOrDefault();
            pt.DocumentModel.BeginUpdate();
            try
            {
                pt.Delete(start, len);
                pt.InsertText(start, code, info);
            }
            finally { pt.DocumentModel.EndUpdate(); }
        }

        public string NavigateUri { get { return Part(Code, null); } set { SetCode(value, Anchor, ToolTip, Target); } }
        public string Anchor { get { return Part(Code, "l"); } set { SetCode(NavigateUri, value, ToolTip, Target); } }
        public string ToolTip { get { return Part(Code, "o"); } set { SetCode(NavigateUri, Anchor, value, Target); } }
        public string Target { get { return Part(Code, "t"); } set { SetCode(NavigateUri, Anchor, ToolTip, value); } }
        public bool Visited { get; set; }

        public override bool Equals(object obj) { var h = obj as Hyperlink; return h != null && h.Inner == Inner; }
        public override int GetHashCode() { return Inner.GetHashCode(); }
    }

    public class HyperlinkCollection : IEnumerable<Hyperlink>
    {
        readonly NativeSubDocument document;
        internal HyperlinkCollection(NativeSubDocument document) { this.document = document; }

        IEnumerable<Model.Field> Links { get { return document.PieceTable.Fields.Where(f => Regex.IsMatch(f.Code, "^\\s*HYPERLINK\\b", RegexOptions.IgnoreCase)); } }
        public int Count { get { return Links.Count(); } }
        public Hyperlink this[int index] { get { return new Hyperlink(document, Links.ElementAt(index)); } }

        /// <summary>Turns the text of a range into a link's text; the address is set afterwards through NavigateUri.</summary>
        public Hyperlink Create(DocumentRange range)
        {
            int start = range.Start.ToInt(), length = range.Length;
            var pt = document.PieceTable;
            pt.DocumentModel.BeginUpdate();
            try
            {
                var info = pt.RunsIn(start, Math.Max(1, length), false).Select(r => r.info).FirstOrDefault();
                var startRun = (Model.FieldCodeStartRun)pt.InsertSpecialRun(start, new Model.FieldCodeStartRun(info));
                int len = pt.InsertText(start + 1, "HYPERLINK \"\"", info);
                var sep = (Model.FieldCodeEndRun)pt.InsertSpecialRun(start + 1 + len, new Model.FieldCodeEndRun(info));
                var end = (Model.FieldResultEndRun)pt.InsertSpecialRun(start + 2 + len + length, new Model.FieldResultEndRun(info));
                var field = new Model.Field(pt, startRun, sep, end);
                pt.fields.Add(field);
                pt.Changed();
                return new Hyperlink(document, field);
            }
            finally { pt.DocumentModel.EndUpdate(); }
        }

        public Hyperlink Create(DocumentPosition start, int length) { return Create(document.CreateRange(start, length)); }

        /// <summary>Removes the link but keeps its text.</summary>
        public void Remove(Hyperlink hyperlink)
        {
            var f = hyperlink.Inner;
            var pt = document.PieceTable;
            pt.DocumentModel.BeginUpdate();
            try
            {
                int resultEnd = f.ResultEnd, start = f.Start, resultStart = f.ResultStart;
                pt.Delete(resultEnd, 1);
                pt.Delete(start, resultStart - start);
            }
            finally { pt.DocumentModel.EndUpdate(); }
        }

        public IEnumerable<Hyperlink> Get(DocumentRange range) { return this.Where(h => h.Range.Start.ToInt() >= range.Start.ToInt() && h.Range.Start.ToInt() <= range.End.ToInt()).ToList(); }
        public IEnumerator<Hyperlink> GetEnumerator() { return Links.ToList().Select(f => new Hyperlink(document, f)).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Bookmark
    {
        readonly NativeSubDocument document;
        internal Bookmark(NativeSubDocument document, Model.Bookmark bookmark) { this.document = document; Inner = bookmark; }
        internal Model.Bookmark Inner { get; private set; }
        public string Name { get { return Inner.Name; } }
        public DocumentRange Range { get { return document.MakeRange(Inner.StartPosition.ToInt(), Inner.EndPosition.ToInt()); } }
    }

    public class BookmarkCollection : IEnumerable<Bookmark>
    {
        readonly NativeSubDocument document;
        internal BookmarkCollection(NativeSubDocument document) { this.document = document; }
        List<Model.Bookmark> List { get { return document.PieceTable.bookmarks; } }
        public int Count { get { return List.Count; } }
        public Bookmark this[int index] { get { return new Bookmark(document, List[index]); } }
        public Bookmark this[string name] { get { var b = List.FirstOrDefault(x => x.Name == name); return b != null ? new Bookmark(document, b) : null; } }
        public Bookmark Create(DocumentRange range, string name)
        {
            var b = new Model.Bookmark(name) { StartPosition = document.CreatePosition(range.Start.ToInt()), EndPosition = document.CreatePosition(range.End.ToInt()) };
            List.Add(b);
            return new Bookmark(document, b);
        }
        public void Remove(Bookmark bookmark) { List.Remove(bookmark.Inner); }
        public IEnumerator<Bookmark> GetEnumerator() { return List.ToList().Select(b => new Bookmark(document, b)).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A picture in the text.</summary>
    public class DocumentImage
    {
        readonly NativeSubDocument document;
        internal DocumentImage(NativeSubDocument document, Model.InlinePictureRun run) { this.document = document; Inner = run; }
        internal Model.InlinePictureRun Inner { get; private set; }
        public DocumentRange Range { get { return document.MakeRange(Inner.StartIndex, Inner.StartIndex + 1); } }
        public DevExpress.Office.Model.OfficeImage Image { get { return Inner.Image; } }
        public SizeF OriginalSize { get { return new SizeF(document.ToUnits(Inner.OriginalSize.Width), document.ToUnits(Inner.OriginalSize.Height)); } }
        /// <summary>The shown size in the document's units.</summary>
        public SizeF Size
        {
            get { var s = Inner.ActualSize; return new SizeF(document.ToUnits(s.Width), document.ToUnits(s.Height)); }
            set { Inner.ActualSize = new Size((int)document.FromUnits(value.Width), (int)document.FromUnits(value.Height)); document.PieceTable.Changed(false); }
        }
        public float ScaleX { get { return Inner.ScaleX / 100f; } set { Inner.ScaleX = value * 100f; document.PieceTable.Changed(false); } }
        public float ScaleY { get { return Inner.ScaleY / 100f; } set { Inner.ScaleY = value * 100f; document.PieceTable.Changed(false); } }
    }

    public class DocumentImageCollection : IEnumerable<DocumentImage>
    {
        readonly NativeSubDocument document;
        internal DocumentImageCollection(NativeSubDocument document) { this.document = document; }
        IEnumerable<Model.InlinePictureRun> Runs { get { return document.PieceTable.Runs.OfType<Model.InlinePictureRun>(); } }
        public int Count { get { return Runs.Count(); } }
        public DocumentImage this[int index] { get { return new DocumentImage(document, Runs.ElementAt(index)); } }
        public DocumentImage Insert(DocumentPosition pos, Image image)
        {
            var run = (Model.InlinePictureRun)document.PieceTable.InsertSpecialRun(document.Clamp(pos.ToInt()), new Model.InlinePictureRun(new DevExpress.Office.Model.OfficeImage(image), null));
            return new DocumentImage(document, run);
        }
        public DocumentImage Append(Image image) { return Insert(document.Range.End, image); }
        public IEnumerable<DocumentImage> Get(DocumentRange range) { return this.Where(i => range.Contains(i.Range.Start)).ToList(); }
        public IEnumerator<DocumentImage> GetEnumerator() { return Runs.ToList().Select(r => new DocumentImage(document, r)).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public enum SectionStartType { NextPage, Continuous, Column, EvenPage, OddPage }

    public class Section
    {
        readonly NativeSubDocument document;
        internal Section(NativeSubDocument document, Model.Section section)
        {
            this.document = document;
            Inner = section;
            Page = new SectionPage(document, section.Page);
            Margins = new SectionMargins(document, section.Margins);
        }
        internal Model.Section Inner { get; private set; }
        public SectionPage Page { get; private set; }
        public SectionMargins Margins { get; private set; }
        /// <summary>
        /// A plain auto-property that is not stored in the model. Each Section is a new wrapper, so
        /// a value set here is gone the next time the section is fetched from SectionCollection,
        /// unlike DevExpress, where the start type is kept with the section.
        /// </summary>
        public SectionStartType StartType { get; set; }
        public DocumentRange Range
        {
            get
            {
                var pt = document.PieceTable;
                var first = pt.Paragraphs[Inner.FirstParagraphIndex];
                var last = pt.Paragraphs[Inner.LastParagraphIndex];
                return document.MakeRange(first.LogPosition, last.LogPosition + last.Length);
            }
        }
        /// <summary>
        /// Returns the paragraph collection of the whole document, not only the paragraphs inside
        /// this section as in DevExpress.
        /// </summary>
        public ParagraphCollection Paragraphs { get { return document.Paragraphs; } }
        public override bool Equals(object obj) { var s = obj as Section; return s != null && s.Inner == Inner; }
        public override int GetHashCode() { return Inner.GetHashCode(); }
    }

    public class SectionPage
    {
        readonly NativeSubDocument document;
        readonly Model.SectionPage page;
        internal SectionPage(NativeSubDocument document, Model.SectionPage page) { this.document = document; this.page = page; }
        public float Width { get { return document.ToUnits(page.Width); } set { page.Width = document.FromUnits(value); } }
        public float Height { get { return document.ToUnits(page.Height); } set { page.Height = document.FromUnits(value); } }
        public bool Landscape { get { return page.Landscape; } set { page.Landscape = value; document.PieceTable.Changed(false); } }
        public PaperKind PaperKind { get { return page.PaperKind; } set { page.PaperKind = value; document.PieceTable.Changed(false); } }
    }

    public class SectionMargins
    {
        readonly NativeSubDocument document;
        readonly Model.SectionMargins margins;
        internal SectionMargins(NativeSubDocument document, Model.SectionMargins margins) { this.document = document; this.margins = margins; }
        public float Left { get { return document.ToUnits(margins.Left); } set { margins.Left = document.FromUnits(value); } }
        public float Right { get { return document.ToUnits(margins.Right); } set { margins.Right = document.FromUnits(value); } }
        public float Top { get { return document.ToUnits(margins.Top); } set { margins.Top = document.FromUnits(value); } }
        public float Bottom { get { return document.ToUnits(margins.Bottom); } set { margins.Bottom = document.FromUnits(value); } }
        public float HeaderOffset { get { return document.ToUnits(margins.Header); } set { margins.Header = document.FromUnits(value); } }
        public float FooterOffset { get { return document.ToUnits(margins.Footer); } set { margins.Footer = document.FromUnits(value); } }
    }

    public class SectionCollection : IEnumerable<Section>
    {
        readonly NativeSubDocument document;
        internal SectionCollection(NativeSubDocument document) { this.document = document; }
        public int Count { get { return document.DocumentModel.sections.Count; } }
        public Section this[int index] { get { return new Section(document, document.DocumentModel.sections[index]); } }
        public Section First { get { return this[0]; } }
        public Section Last { get { return this[Count - 1]; } }
        public IEnumerator<Section> GetEnumerator() { return document.DocumentModel.sections.ToList().Select(s => new Section(document, s)).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A comment on a range of the main text, with its own text.</summary>
    public class Comment
    {
        readonly NativeDocument document;
        internal Comment(NativeDocument document, Model.CommentInfo info) { this.document = document; Inner = info; }
        internal Model.CommentInfo Inner { get; private set; }
        public DocumentRange Range { get { return document.MakeRange(Inner.Range.Start, Inner.Range.End); } }
        public string Author { get { return Inner.Author; } set { Inner.Author = value; } }
        public string Name { get { return Inner.Name; } set { Inner.Name = value; } }
        public DateTime Date { get { return Inner.Date; } set { Inner.Date = value; } }
        public SubDocument BeginUpdate() { return new NativeSubDocument(document.DocumentModel, Inner.Content); }
        /// <summary>
        /// Does nothing and ignores its argument. The sub-document from BeginUpdate already edits
        /// the comment's content directly, so nothing is left to finish here, whereas DevExpress
        /// uses EndUpdate to complete the edit of the comment's content.
        /// </summary>
        public void EndUpdate(SubDocument document) { }
    }

    public class CommentCollection : IEnumerable<Comment>
    {
        readonly NativeDocument document;
        internal CommentCollection(NativeDocument document) { this.document = document; }
        List<Model.CommentInfo> List { get { return document.DocumentModel.comments; } }
        public int Count { get { return List.Count; } }
        public Comment this[int index] { get { return new Comment(document, List[index]); } }

        public Comment Create(DocumentRange range, string author)
        {
            var info = new Model.CommentInfo(document.DocumentModel) { Author = author, Date = DateTime.Now, Range = new AnchoredRange(document, range) };
            List.Add(info);
            return new Comment(document, info);
        }

        public Comment Create(DocumentRange range, string author, DateTime date) { var c = Create(range, author); c.Date = date; return c; }
        public void Remove(Comment comment) { List.Remove(comment.Inner); }
        public IEnumerable<Comment> Get(DocumentRange range) { return this.Where(c => c.Range.Start.ToInt() >= range.Start.ToInt() && c.Range.End.ToInt() <= range.End.ToInt()).ToList(); }
        public IEnumerator<Comment> GetEnumerator() { return List.ToList().Select(c => new Comment(document, c)).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    internal class AnchoredRange : Model.IAnchoredRange
    {
        readonly DocumentPosition start, end;
        internal AnchoredRange(NativeSubDocument document, DocumentRange range) : this(document, range.Start.ToInt(), range.End.ToInt()) { }
        internal AnchoredRange(NativeSubDocument document, int start, int end)
        {
            this.start = new DocumentPosition(document, start);
            this.end = new DocumentPosition(document, end);
        }
        public int Start { get { return start.ToInt(); } }
        public int End { get { return end.ToInt(); } }
    }

    public class NumberingList
    {
        readonly Model.NumberingList list;
        internal NumberingList(Model.NumberingList list, int index) { this.list = list; Index = index; }
        public int Index { get; private set; }
        public NumberingType NumberingType { get { return list.Bullet ? NumberingType.Bullet : (NumberingType)list.NumberingType; } set { list.Bullet = value == NumberingType.Bullet; list.NumberingType = (int)value; } }
    }

    public class NumberingListCollection : IEnumerable<NumberingList>
    {
        readonly NativeDocument document;
        internal NumberingListCollection(NativeDocument document) { this.document = document; }
        List<Model.NumberingList> List { get { return document.DocumentModel.numberingLists; } }
        public int Count { get { return List.Count; } }
        public NumberingList this[int index] { get { return new NumberingList(List[index], index); } }

        public NumberingList Add(NumberingType type)
        {
            List.Add(new Model.NumberingList { Bullet = type == NumberingType.Bullet, NumberingType = (int)type });
            return this[List.Count - 1];
        }

        /// <summary>Puts the paragraphs a range touches into a list.</summary>
        public void AddParagraphsToList(DocumentRange range, NumberingList list, int level)
        {
            foreach (var p in document.PieceTable.ParagraphsIn(range.Start.ToInt(), range.Length))
            {
                p.info.NumberingListIndex = list.Index;
                p.info.ListLevelIndex = level;
            }
            document.PieceTable.Changed(false);
        }

        public void RemoveNumberingFromParagraph(Paragraph paragraph)
        {
            ((NativeParagraph)paragraph).ListIndex = -1;
            document.PieceTable.Changed(false);
        }

        public IEnumerator<NumberingList> GetEnumerator() { for (int i = 0; i < List.Count; i++) yield return this[i]; }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
