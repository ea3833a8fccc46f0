// Stand-in for Aspose.Words, written for this project from its callers: content controls
// (structured document tags) and custom XML parts.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Aspose.Words.Markup
{
    public enum SdtType { None, Bibliography, Citation, Equation, DropDownList, ComboBox, Date, BuildingBlockGallery, DocPartObj, Group, Picture, RichText, PlainText, Checkbox }
    public enum MarkupLevel { Unknown, Inline, Block, Row, Cell }
    public enum SdtCalendarType { Default, Gregorian }
    public enum SdtDateStorageFormat { Date, DateTime, Text }

    /// <summary>A content control; block ones hold paragraphs and tables, inline ones hold runs.</summary>
    public class StructuredDocumentTag : CompositeNode
    {
        public StructuredDocumentTag(DocumentBase doc, SdtType type, MarkupLevel level) : base(doc) { SdtType = type; Level = level; }
        public override NodeType NodeType => NodeType.StructuredDocumentTag;
        public SdtType SdtType { get; }
        public MarkupLevel Level { get; }
        public string Tag { get; set; } = "";
        public string Title { get; set; } = "";
        public bool IsShowingPlaceholderText { get; set; }
        public bool LockContents { get; set; }
        public bool LockContentControl { get; set; }
        public string DateDisplayFormat { get; set; } = "dd.MM.yyyy";
        public int DateDisplayLocale { get; set; } = 1045;
        public SdtCalendarType CalendarType { get; set; }
        public SdtDateStorageFormat DateStorageFormat { get; set; }
        public DateTime FullDate { get; set; } = DateTime.Now;
        public int Id { get; } = Math.Abs(Guid.NewGuid().GetHashCode());
        public Font ContentsFont => new Font(new PropBag(), null, doc);
    }

    public class CustomPart
    {
        public string Name { get; set; }
        public string ContentType { get; set; }
        public string RelationshipType { get; set; }
        public bool IsExternal { get; set; }
        public byte[] Data { get; set; }
    }

    public class CustomPartCollection : IEnumerable<CustomPart>
    {
        readonly List<CustomPart> list = new List<CustomPart>();
        public int Count => list.Count;
        public CustomPart this[int index] => list[index];
        public void Add(CustomPart part) => list.Add(part);
        public void RemoveAt(int index) => list.RemoveAt(index);
        public void Clear() => list.Clear();
        public IEnumerator<CustomPart> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
