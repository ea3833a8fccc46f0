// Stand-in for DevExpress XtraRichEdit API.Native (the main document: caret, selection, sections, load and save), written for this project.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit.API.Native
{
    public interface Document : SubDocument
    {
        DocumentPosition CaretPosition { get; set; }
        DocumentRange Selection { get; set; }
        SectionCollection Sections { get; }
        CommentCollection Comments { get; }
        NumberingListCollection NumberingLists { get; }
        ParagraphStyleCollection ParagraphStyles { get; }
        CharacterPropertiesBase DefaultCharacterProperties { get; }
        string Text { get; set; }
        string RtfText { get; set; }
        string HtmlText { get; set; }
        string WordMLText { get; set; }
        byte[] OpenXmlBytes { get; set; }
        bool IsEmpty { get; }
        Section AppendSection();
        Section InsertSection(DocumentPosition pos);
        Section GetSection(DocumentPosition pos);
        void LoadDocument(string fileName, DocumentFormat format);
        void LoadDocument(Stream stream, DocumentFormat format);
        void SaveDocument(string fileName, DocumentFormat format);
        void SaveDocument(Stream stream, DocumentFormat format);
        void AppendDocumentContent(Stream stream, DocumentFormat format);
        SubDocument CreateNewDocument();
        void Paste();
        void Paste(DocumentFormat format);
        void Copy();
        void Copy(DocumentRange range);
        void Cut();
        void SelectAll();
        void RemoveHyperlink(Hyperlink hyperlink);
        DocumentRange[] GetSelectionRanges();
        void ChangeActiveDocument(SubDocument document);
    }
}

namespace DevExpress.XtraRichEdit.API.Native.Implementation
{
    /// <summary>The main document of an editor or document server.</summary>
    public class NativeDocument : NativeSubDocument, Document
    {
        DocumentPosition caret;
        DocumentRange selection;

        internal NativeDocument(DocumentModel model) : base(model, model.MainPieceTable)
        {
            caret = new DocumentPosition(this, 0, true);
            Sections = new SectionCollection(this);
            Comments = new CommentCollection(this);
            NumberingLists = new NumberingListCollection(this);
            ParagraphStyles = new ParagraphStyleCollection(model);
            DefaultCharacterProperties = new DefaultCharacterProperties(model);
        }

        internal event EventHandler SelectionChanged;

        public SectionCollection Sections { get; private set; }
        public CommentCollection Comments { get; private set; }
        public NumberingListCollection NumberingLists { get; private set; }
        public ParagraphStyleCollection ParagraphStyles { get; private set; }
        public CharacterPropertiesBase DefaultCharacterProperties { get; private set; }
        public bool IsEmpty { get { return PieceTable.DocumentEndLogPosition <= 1 && PieceTable.paragraphs.Count == 1; } }

        /// <summary>Setting the caret empties the selection at that place.</summary>
        public DocumentPosition CaretPosition
        {
            get { return caret; }
            set
            {
                caret = new DocumentPosition(this, Clamp(value.ToInt()), true);
                selection = null;
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The selected range; setting it moves the caret to its end.</summary>
        public DocumentRange Selection
        {
            get { return selection ?? MakeRange(caret.ToInt(), caret.ToInt()); }
            set
            {
                selection = value == null ? null : MakeRange(Clamp(value.Start.ToInt()), Math.Min(value.End.ToInt(), PieceTable.DocumentEndLogPosition));
                caret = new DocumentPosition(this, Clamp(value != null ? value.End.ToInt() : caret.ToInt()), true);
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void SetSelection(int anchor, int caretPos)
        {
            int s = Clamp(Math.Min(anchor, caretPos)), e = Math.Min(Math.Max(anchor, caretPos), PieceTable.DocumentEndLogPosition);
            selection = s == e ? null : MakeRange(s, e);
            caret = new DocumentPosition(this, Clamp(caretPos), true);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Always returns a one-item array built from Selection, so a multiple selection never
        /// shows up here, unlike DevExpress, where GetSelectionRanges returns every range of a
        /// multi-range selection.
        /// </summary>
        public DocumentRange[] GetSelectionRanges() { return new[] { Selection }; }
        public override void SelectAll() { Selection = Range; }

        /// <summary>The editor shows and edits only the main document, so only it can be made the active one, and it always is.</summary>
        public void ChangeActiveDocument(SubDocument document)
        {
            if (document != null && document != (SubDocument)this) throw new NotSupportedException("Only the main document can be edited in this editor.");
        }

        public string Text
        {
            get { return GetText(Range); }
            set { Replace(value, m => m.MainPieceTable.InsertText(0, value ?? string.Empty)); }
        }

        public string RtfText { get { return GetRtfText(Range); } set { Load(Formats.RtfFormat.Import(value ?? string.Empty)); } }
        public string HtmlText { get { return GetHtmlText(Range, null); } set { Load(Formats.HtmlFormat.Import(value ?? string.Empty)); } }
        public string WordMLText { get { return GetWordMLText(Range); } set { Load(Formats.WordMLFormat.Import(value ?? string.Empty)); } }
        public byte[] OpenXmlBytes
        {
            get { using (var ms = new MemoryStream()) { Formats.OpenXmlFormat.Export(PieceTable, 0, PieceTable.DocumentEndLogPosition, ms); return ms.ToArray(); } }
            set { Load(Formats.OpenXmlFormat.Import(new MemoryStream(value))); }
        }

        void Replace(string unused, Action<DocumentModel> fill)
        {
            var m = new DocumentModel();
            fill(m);
            Load(m);
        }

        /// <summary>Takes over the content of a loaded model; the caret goes to the start.</summary>
        internal void Load(DocumentModel loaded)
        {
            DocumentModel.Adopt(loaded);
            caret = new DocumentPosition(this, 0, true);
            selection = null;
            DocumentLoaded?.Invoke(this, EventArgs.Empty);
        }

        internal event EventHandler DocumentLoaded;

        public void LoadDocument(string fileName, DocumentFormat format)
        {
            using (var s = File.OpenRead(fileName)) Load(Formats.DocumentIO.Load(s, Formats.DocumentIO.Detect(fileName, format)));
        }

        public void LoadDocument(Stream stream, DocumentFormat format) { Load(Formats.DocumentIO.Load(stream, format)); }

        public void SaveDocument(string fileName, DocumentFormat format)
        {
            using (var s = File.Create(fileName)) SaveDocument(s, Formats.DocumentIO.Detect(fileName, format));
        }

        public void SaveDocument(Stream stream, DocumentFormat format) { Formats.DocumentIO.Save(DocumentModel, stream, format); }

        public void AppendDocumentContent(Stream stream, DocumentFormat format) { InsertModel(Range.End.ToInt(), Formats.DocumentIO.Load(stream, format)); }

        public SubDocument CreateNewDocument() { return new NativeDocument(new DocumentModel()); }

        public Section AppendSection()
        {
            AppendParagraph();
            var model = DocumentModel;
            var pt = PieceTable;
            pt.EnsureLayout();
            var last = model.sections[model.sections.Count - 1];
            var newSection = new Model.Section(model, pt.paragraphs[pt.paragraphs.Count - 1]);
            newSection.CopyPageFrom(last);
            last.lastParagraph = pt.paragraphs[pt.paragraphs.Count - 2];
            model.sections.Add(newSection);
            pt.Changed(false);
            return new Section(this, newSection);
        }

        /// <summary>Ends a section at a position: the text before it forms a new section with the same page settings.</summary>
        public Section InsertSection(DocumentPosition pos)
        {
            int p = Clamp(pos.ToInt());
            PieceTable.InsertParagraph(p);
            var head = PieceTable.FindParagraph(p);
            var model = DocumentModel;
            var owner = model.sections.First(s => s.lastParagraph.Index >= head.Index);
            var section = new Model.Section(model, head);
            section.CopyPageFrom(owner);
            model.sections.Insert(model.sections.IndexOf(owner), section);
            PieceTable.Changed(false);
            return new Section(this, owner);
        }

        public Section GetSection(DocumentPosition pos)
        {
            var index = PieceTable.FindParagraph(pos.ToInt()).Index;
            var s = DocumentModel.sections.FirstOrDefault(x => x.lastParagraph.Index >= index) ?? DocumentModel.sections.Last();
            return new Section(this, s);
        }

        public void Copy() { Copy(Selection); }

        public void Copy(DocumentRange range)
        {
            if (range.Length == 0) return;
            var data = new System.Windows.Forms.DataObject();
            data.SetData(System.Windows.Forms.DataFormats.Rtf, GetRtfText(range));
            data.SetData(System.Windows.Forms.DataFormats.UnicodeText, GetText(range));
            try { System.Windows.Forms.Clipboard.SetDataObject(data, true); }
            catch (Exception) { }
        }

        public void Cut()
        {
            var range = Selection;
            if (range.Length == 0) return;
            Copy(range);
            Delete(range);
        }

        public void Paste() { Paste(DocumentFormat.Undefined); }

        /// <summary>Pastes the clipboard's RTF, HTML or text over the selection.</summary>
        public void Paste(DocumentFormat format)
        {
            System.Windows.Forms.IDataObject data;
            try { data = System.Windows.Forms.Clipboard.GetDataObject(); }
            catch (Exception) { return; }
            if (data == null) return;
            DocumentModel.BeginUpdate();
            try
            {
                var sel = Selection;
                int at = sel.Start.ToInt();
                if (sel.Length > 0) Delete(sel);
                DocumentRange inserted;
                if ((format == DocumentFormat.Undefined || format == DocumentFormat.Rtf) && data.GetDataPresent(System.Windows.Forms.DataFormats.Rtf))
                    inserted = InsertRtfText(CreatePosition(at), (string)data.GetData(System.Windows.Forms.DataFormats.Rtf));
                else if ((format == DocumentFormat.Undefined || format == DocumentFormat.Html) && data.GetDataPresent(System.Windows.Forms.DataFormats.Html))
                    inserted = InsertHtmlText(CreatePosition(at), Formats.HtmlFormat.FromClipboard((string)data.GetData(System.Windows.Forms.DataFormats.Html)));
                else if (data.GetDataPresent(System.Windows.Forms.DataFormats.UnicodeText))
                    inserted = InsertText(CreatePosition(at), (string)data.GetData(System.Windows.Forms.DataFormats.UnicodeText));
                else if (data.GetDataPresent(System.Windows.Forms.DataFormats.Bitmap))
                    inserted = Images.Insert(CreatePosition(at), (System.Drawing.Image)data.GetData(System.Windows.Forms.DataFormats.Bitmap)).Range;
                else return;
                CaretPosition = inserted.End;
            }
            finally { DocumentModel.EndUpdate(); }
        }

        public void RemoveHyperlink(Hyperlink hyperlink) { Hyperlinks.Remove(hyperlink); }
    }
}
