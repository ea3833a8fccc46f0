// Stand-in for DevExpress XtraRichEdit API.Native (positions and ranges), written for this project.
using System;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>A place in a sub-document's text. It follows edits made before it.</summary>
    public class DocumentPosition : PieceTable.IAnchor, IComparable<DocumentPosition>
    {
        int position;

        internal DocumentPosition(NativeSubDocument document, int position, bool stickRight = false)
        {
            Document = document;
            this.position = position;
            StickRight = stickRight;
            document.PieceTable.AddAnchor(this);
        }

        internal NativeSubDocument Document { get; private set; }
        int PieceTable.IAnchor.Position { get { return position; } set { position = value; } }
        public bool StickRight { get; private set; }

        public int ToInt() { return position; }
        public SubDocument BeginUpdateDocument() { return Document; }
        /// <summary>
        /// In this stub, BeginUpdateDocument only hands back the sub-document and EndUpdateDocument
        /// does nothing, and NativeDocumentRange below does the same. In DevExpress the pair opens
        /// and closes an update of the document, and every BeginUpdateDocument must be matched by
        /// an EndUpdateDocument.
        /// </summary>
        public void EndUpdateDocument(SubDocument document) { }
        public int CompareTo(DocumentPosition other) { return position.CompareTo(other.position); }
        public override string ToString() { return position.ToString(); }
        public override bool Equals(object obj) { var p = obj as DocumentPosition; return p != null && p.position == position; }
        public override int GetHashCode() { return position; }

        public static bool operator ==(DocumentPosition a, DocumentPosition b)
        {
            if (ReferenceEquals(a, null)) return ReferenceEquals(b, null);
            return !ReferenceEquals(b, null) && a.position == b.position;
        }
        public static bool operator !=(DocumentPosition a, DocumentPosition b) { return !(a == b); }
        public static bool operator <(DocumentPosition a, DocumentPosition b) { return a.position < b.position; }
        public static bool operator >(DocumentPosition a, DocumentPosition b) { return a.position > b.position; }
        public static bool operator <=(DocumentPosition a, DocumentPosition b) { return a.position <= b.position; }
        public static bool operator >=(DocumentPosition a, DocumentPosition b) { return a.position >= b.position; }
    }

    /// <summary>A stretch of a sub-document's text.</summary>
    public interface DocumentRange
    {
        DocumentPosition Start { get; }
        DocumentPosition End { get; }
        int Length { get; }
        bool Contains(DocumentPosition position);
        SubDocument BeginUpdateDocument();
        void EndUpdateDocument(SubDocument document);
    }
}

namespace DevExpress.XtraRichEdit.API.Native.Implementation
{
    public class NativeDocumentRange : DocumentRange
    {
        internal NativeDocumentRange(NativeSubDocument document, int start, int end)
        {
            if (end < start) { int t = start; start = end; end = t; }
            Document = document;
            Start = new DocumentPosition(document, start);
            End = new DocumentPosition(document, end);
        }

        NativeDocumentRange(NativeSubDocument document, DocumentModelPosition start, DocumentModelPosition end)
            : this(document, start.LogPosition, end.LogPosition) { }

        internal NativeSubDocument Document { get; private set; }
        public DocumentPosition Start { get; private set; }
        public DocumentPosition End { get; private set; }
        public int Length { get { return Math.Max(0, End.ToInt() - Start.ToInt()); } }
        public bool Contains(DocumentPosition position) { return position.ToInt() >= Start.ToInt() && position.ToInt() < End.ToInt(); }
        public SubDocument BeginUpdateDocument() { return Document; }
        public void EndUpdateDocument(SubDocument document) { }
        public override string ToString() { return "[" + Start + ", " + End + ")"; }
    }
}

namespace DevExpress.XtraRichEdit.Model
{
    /// <summary>A position in a piece table: its offset and the paragraph holding it.</summary>
    public class DocumentModelPosition
    {
        public DocumentModelPosition(PieceTable pieceTable) { PieceTable = pieceTable; }
        public PieceTable PieceTable { get; private set; }
        public int LogPosition { get; set; }
        public ParagraphIndex ParagraphIndex { get; set; }

        public static DocumentModelPosition FromParagraphStart(PieceTable pieceTable, ParagraphIndex index)
        {
            var p = pieceTable.Paragraphs[index];
            return new DocumentModelPosition(pieceTable) { LogPosition = p.LogPosition, ParagraphIndex = index };
        }

        public static DocumentModelPosition FromParagraphEnd(PieceTable pieceTable, ParagraphIndex index)
        {
            var p = pieceTable.Paragraphs[index];
            return new DocumentModelPosition(pieceTable) { LogPosition = p.LogPosition + p.Length, ParagraphIndex = index };
        }
    }
}
