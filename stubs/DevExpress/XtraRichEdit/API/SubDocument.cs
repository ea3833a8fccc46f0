// Stand-in for DevExpress XtraRichEdit API.Native (the sub-document: text editing, search and formatting of ranges), written for this project.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.Office;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit.API.Native
{
    [Flags]
    public enum SearchOptions { None = 0, CaseSensitive = 1, WholeWord = 2 }

    public interface SubDocument
    {
        DocumentRange Range { get; }
        DocumentUnit Unit { get; set; }
        ParagraphCollection Paragraphs { get; }
        TableCollection Tables { get; }
        FieldCollection Fields { get; }
        HyperlinkCollection Hyperlinks { get; }
        BookmarkCollection Bookmarks { get; }
        DocumentImageCollection Images { get; }
        DocumentPosition CreatePosition(int start);
        DocumentRange CreateRange(int start, int length);
        DocumentRange CreateRange(DocumentPosition start, int length);
        string GetText(DocumentRange range);
        string GetRtfText(DocumentRange range);
        string GetHtmlText(DocumentRange range, object uriProvider);
        string GetWordMLText(DocumentRange range);
        string GetOpenXmlText(DocumentRange range);
        byte[] GetOpenXmlBytes(DocumentRange range);
        DocumentRange InsertText(DocumentPosition pos, string text);
        DocumentRange AppendText(string text);
        Paragraph InsertParagraph(DocumentPosition pos);
        Paragraph AppendParagraph();
        DocumentRange InsertHtmlText(DocumentPosition pos, string htmlText);
        DocumentRange InsertRtfText(DocumentPosition pos, string rtfText);
        DocumentRange AppendHtmlText(string htmlText);
        DocumentRange AppendRtfText(string rtfText);
        DocumentRange InsertDocumentContent(DocumentPosition pos, DocumentRange range);
        DocumentRange InsertDocumentContent(DocumentPosition pos, string content, DocumentFormat format);
        DocumentRange AppendDocumentContent(DocumentRange range);
        DocumentRange AppendDocumentContent(string fileName, DocumentFormat format);
        void Delete(DocumentRange range);
        void Replace(DocumentRange range, string text);
        void SelectAll();
        Hyperlink CreateHyperlink(DocumentRange range);
        DocumentRange[] FindAll(string text, SearchOptions options);
        DocumentRange[] FindAll(string text, SearchOptions options, DocumentRange range);
        DocumentRange[] FindAll(Regex regex);
        DocumentRange[] FindAll(Regex regex, DocumentRange range);
        int ReplaceAll(string text, string replaceWith, SearchOptions options);
        int ReplaceAll(string text, string replaceWith, SearchOptions options, DocumentRange range);
        int ReplaceAll(Regex regex, string replaceWith);
        Paragraph GetParagraph(DocumentPosition pos);
        CharacterProperties BeginUpdateCharacters(DocumentRange range);
        CharacterProperties BeginUpdateCharacters(DocumentPosition start, int length);
        CharacterProperties BeginUpdateCharacters(int start, int length);
        void EndUpdateCharacters(CharacterProperties properties);
        ParagraphProperties BeginUpdateParagraphs(DocumentRange range);
        void EndUpdateParagraphs(ParagraphProperties properties);
        void BeginUpdate();
        void EndUpdate();
    }
}

namespace DevExpress.XtraRichEdit.API.Native.Implementation
{
    /// <summary>A sub-document over one piece table of a document model.</summary>
    public class NativeSubDocument : SubDocument
    {
        internal NativeSubDocument(DocumentModel model, PieceTable pieceTable)
        {
            DocumentModel = model;
            PieceTable = pieceTable;
            Paragraphs = new ParagraphCollection(this);
            Tables = new TableCollection(this);
            Fields = new FieldCollection(this);
            Hyperlinks = new HyperlinkCollection(this);
            Bookmarks = new BookmarkCollection(this);
            Images = new DocumentImageCollection(this);
        }

        internal DocumentModel DocumentModel { get; private set; }
        internal PieceTable PieceTable { get; private set; }
        public DocumentUnit Unit { get; set; }
        public ParagraphCollection Paragraphs { get; private set; }
        public TableCollection Tables { get; private set; }
        public FieldCollection Fields { get; private set; }
        public HyperlinkCollection Hyperlinks { get; private set; }
        public BookmarkCollection Bookmarks { get; private set; }
        public DocumentImageCollection Images { get; private set; }

        /// <summary>The whole text up to, not including, the last paragraph mark.</summary>
        public DocumentRange Range { get { return new NativeDocumentRange(this, 0, PieceTable.DocumentEndLogPosition - 1); } }

        internal int Clamp(int pos) { return Math.Max(0, Math.Min(pos, PieceTable.DocumentEndLogPosition - 1)); }
        internal float ToUnits(float modelValue) { return DevExpress.Office.Utils.Units.ToUnit(modelValue, Unit); }
        internal float FromUnits(float value) { return DevExpress.Office.Utils.Units.FromUnit(value, Unit); }
        internal NativeDocumentRange MakeRange(int start, int end) { return new NativeDocumentRange(this, start, end); }

        public DocumentPosition CreatePosition(int start) { return new DocumentPosition(this, Clamp(start)); }
        public DocumentRange CreateRange(int start, int length) { start = Clamp(start); return MakeRange(start, Math.Min(start + Math.Max(0, length), PieceTable.DocumentEndLogPosition)); }
        public DocumentRange CreateRange(DocumentPosition start, int length) { return CreateRange(start.ToInt(), length); }

        public string GetText(DocumentRange range) { return PieceTable.GetVisibleText(range.Start.ToInt(), range.Length); }
        public string GetRtfText(DocumentRange range) { return Formats.RtfFormat.Export(PieceTable, range.Start.ToInt(), range.End.ToInt()); }
        /// <summary>
        /// The uriProvider argument is ignored in this stub, so the export never asks it for image
        /// or style locations. DevExpress uses that provider to decide where exported images and
        /// styles are referenced.
        /// </summary>
        public string GetHtmlText(DocumentRange range, object uriProvider) { return Formats.HtmlFormat.Export(PieceTable, range.Start.ToInt(), range.End.ToInt()); }
        public string GetWordMLText(DocumentRange range) { return Formats.WordMLFormat.Export(PieceTable, range.Start.ToInt(), range.End.ToInt()); }
        public string GetOpenXmlText(DocumentRange range) { return Convert.ToBase64String(GetOpenXmlBytes(range)); }
        public byte[] GetOpenXmlBytes(DocumentRange range)
        {
            using (var ms = new MemoryStream())
            {
                Formats.OpenXmlFormat.Export(PieceTable, range.Start.ToInt(), range.End.ToInt(), ms);
                return ms.ToArray();
            }
        }

        public DocumentRange InsertText(DocumentPosition pos, string text)
        {
            int start = Clamp(pos.ToInt());
            int len = PieceTable.InsertText(start, text);
            return MakeRange(start, start + len);
        }

        public DocumentRange AppendText(string text) { return InsertText(Range.End, text); }

        public Paragraph InsertParagraph(DocumentPosition pos)
        {
            int p = Clamp(pos.ToInt());
            PieceTable.InsertParagraph(p);
            return new NativeParagraph(this, PieceTable.FindParagraph(p));
        }

        public Paragraph AppendParagraph()
        {
            int end = PieceTable.DocumentEndLogPosition - 1;
            PieceTable.InsertParagraph(end);
            return new NativeParagraph(this, PieceTable.FindParagraph(end + 1));
        }

        public DocumentRange InsertHtmlText(DocumentPosition pos, string htmlText) { return InsertModel(pos.ToInt(), Formats.HtmlFormat.Import(htmlText)); }
        public DocumentRange InsertRtfText(DocumentPosition pos, string rtfText) { return InsertModel(pos.ToInt(), Formats.RtfFormat.Import(rtfText)); }
        public DocumentRange AppendHtmlText(string htmlText) { return InsertHtmlText(Range.End, htmlText); }
        public DocumentRange AppendRtfText(string rtfText) { return InsertRtfText(Range.End, rtfText); }

        public DocumentRange InsertDocumentContent(DocumentPosition pos, DocumentRange range)
        {
            var source = ((NativeDocumentRange)range).Document;
            int start = Clamp(pos.ToInt());
            int len = PieceTable.InsertContent(start, source.PieceTable, range.Start.ToInt(), range.End.ToInt());
            return MakeRange(start, start + len);
        }

        /// <summary>Inserts the document of a file (as the editor's InsertDocument hands it); a string that names no file is taken as the content itself.</summary>
        public DocumentRange InsertDocumentContent(DocumentPosition pos, string content, DocumentFormat format)
        {
            if (File.Exists(content))
            {
                using (var s = File.OpenRead(content)) return InsertModel(pos.ToInt(), Formats.DocumentIO.Load(s, Formats.DocumentIO.Detect(content, format)));
            }
            var model = Formats.DocumentIO.Load(new MemoryStream(Formats.DocumentIO.ContentBytes(content, format)), format);
            return InsertModel(pos.ToInt(), model);
        }

        public DocumentRange AppendDocumentContent(DocumentRange range) { return InsertDocumentContent(Range.End, range); }

        public DocumentRange AppendDocumentContent(string fileName, DocumentFormat format)
        {
            using (var s = File.OpenRead(fileName)) return InsertModel(Range.End.ToInt(), Formats.DocumentIO.Load(s, Formats.DocumentIO.Detect(fileName, format)));
        }

        /// <summary>Inserts the whole text of another model, without its last paragraph mark.</summary>
        internal DocumentRange InsertModel(int pos, DocumentModel model)
        {
            int start = Clamp(pos);
            var src = model.MainPieceTable;
            int len = PieceTable.InsertContent(start, src, 0, src.DocumentEndLogPosition - 1);
            return MakeRange(start, start + len);
        }

        public void Delete(DocumentRange range) { PieceTable.Delete(range.Start.ToInt(), range.Length); }

        /// <summary>Selects the whole text; only the main document keeps a selection, so for others this does nothing.</summary>
        public virtual void SelectAll() { }

        public Hyperlink CreateHyperlink(DocumentRange range) { return Hyperlinks.Create(range); }

        public void Replace(DocumentRange range, string text)
        {
            int start = range.Start.ToInt();
            DocumentModel.BeginUpdate();
            try
            {
                var format = PieceTable.RunsIn(start, range.Length, false).Select(r => r.info).FirstOrDefault();
                PieceTable.Delete(start, range.Length);
                PieceTable.InsertText(start, text, format);
            }
            finally { DocumentModel.EndUpdate(); }
        }

        public DocumentRange[] FindAll(string text, SearchOptions options) { return FindAll(text, options, Range); }

        public DocumentRange[] FindAll(string text, SearchOptions options, DocumentRange range)
        {
            string pattern = Regex.Escape(text);
            if ((options & SearchOptions.WholeWord) != 0) pattern = "\\b" + pattern + "\\b";
            var regex = new Regex(pattern, (options & SearchOptions.CaseSensitive) != 0 ? RegexOptions.None : RegexOptions.IgnoreCase);
            return FindAll(regex, range);
        }

        public DocumentRange[] FindAll(Regex regex) { return FindAll(regex, Range); }

        /// <summary>Searches the raw text of the range, so found offsets are document positions.</summary>
        public DocumentRange[] FindAll(Regex regex, DocumentRange range)
        {
            int start = range.Start.ToInt();
            string text = PieceTable.TextBuffer.ToString(start, Math.Min(range.Length, PieceTable.TextBuffer.Length - start));
            return regex.Matches(text).Cast<Match>().Where(m => m.Length > 0)
                .Select(m => (DocumentRange)MakeRange(start + m.Index, start + m.Index + m.Length)).ToArray();
        }

        public int ReplaceAll(string text, string replaceWith, SearchOptions options) { return ReplaceAll(text, replaceWith, options, Range); }

        public int ReplaceAll(string text, string replaceWith, SearchOptions options, DocumentRange range)
        {
            var found = FindAll(text, options, range);
            ReplaceFound(found, m => replaceWith);
            return found.Length;
        }

        public int ReplaceAll(Regex regex, string replaceWith)
        {
            var found = FindAll(regex);
            ReplaceFound(found, r => regex.Replace(GetText(r), replaceWith));
            return found.Length;
        }

        void ReplaceFound(DocumentRange[] found, Func<DocumentRange, string> replacement)
        {
            DocumentModel.BeginUpdate();
            try
            {
                for (int i = found.Length - 1; i >= 0; i--) Replace(found[i], replacement(found[i]));
            }
            finally { DocumentModel.EndUpdate(); }
        }

        public Paragraph GetParagraph(DocumentPosition pos) { return new NativeParagraph(this, PieceTable.FindParagraph(pos.ToInt())); }

        public CharacterProperties BeginUpdateCharacters(DocumentRange range) { return new CharacterProperties(PieceTable, range.Start.ToInt(), range.Length); }
        public CharacterProperties BeginUpdateCharacters(DocumentPosition start, int length) { return new CharacterProperties(PieceTable, start.ToInt(), length); }
        public CharacterProperties BeginUpdateCharacters(int start, int length) { return new CharacterProperties(PieceTable, start, length); }
        /// <summary>
        /// EndUpdateCharacters here, and EndUpdateParagraphs two lines below, do nothing in this
        /// stub. In DevExpress these calls apply and finish the changes made through the properties
        /// object that the matching BeginUpdate call returned.
        /// </summary>
        public void EndUpdateCharacters(CharacterProperties properties) { }
        public ParagraphProperties BeginUpdateParagraphs(DocumentRange range) { return new ParagraphProperties(this, range.Start.ToInt(), range.Length); }
        public void EndUpdateParagraphs(ParagraphProperties properties) { }
        public void BeginUpdate() { DocumentModel.BeginUpdate(); }
        public void EndUpdate() { DocumentModel.EndUpdate(); }
    }
}
