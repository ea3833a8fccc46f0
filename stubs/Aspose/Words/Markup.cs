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
        public string DateDisplayFormat { get; set; } = "dd.MM.yyyy";
        public int DateDisplayLocale { get; set; } = 1045;
        public SdtCalendarType CalendarType { get; set; }
        public DateTime FullDate { get; set; } = DateTime.Now;
        public int Id { get; } = Math.Abs(Guid.NewGuid().GetHashCode());
        internal PropBag contentsBag = new PropBag();

        /// <summary>Character formatting the runs put into the control take where they set none of their own.</summary>
        public Font ContentsFont => new Font(contentsBag, null, doc);

        /// <summary>
        /// Copies the control's contents formatting into each appended inline node's own formatting
        /// wherever that node sets none, and only through AppendChild; in Aspose.Words, AppendChild
        /// leaves the child's formatting unchanged.
        /// </summary>
        public override Node AppendChild(Node newChild)
        {
            if (newChild is Inline i)
                foreach (var kv in contentsBag.Values) if (!i.fontBag.Values.ContainsKey(kv.Key)) i.fontBag.Values[kv.Key] = kv.Value;
            return base.AppendChild(newChild);
        }
    }

    public class CustomPart
    {
        public string Name { get; set; }
        public byte[] Data { get; set; }
        /// <summary>
        /// These two properties are internal in this stub, while in Aspose.Words both are public.
        /// </summary>
        internal string ContentType { get; set; }
        internal string RelationshipType { get; set; }
    }

    public class CustomPartCollection : IEnumerable<CustomPart>
    {
        readonly List<CustomPart> list = new List<CustomPart>();
        public int Count => list.Count;
        public CustomPart this[int index] => list[index];
        public void Add(CustomPart part) => list.Add(part);
        public void RemoveAt(int index) => list.RemoveAt(index);
        public IEnumerator<CustomPart> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
