// Stand-in for Aspose.Words, written for this project from its callers: fields as start,
// code, separator, result and end nodes inside a paragraph.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Aspose.Words.Fields
{
    /// <summary>
    /// These members are numbered in order from zero, unlike Aspose.Words, where each field type
    /// has its own fixed number, so casting a FieldType to or from int won't give the library's
    /// values.
    /// </summary>
    public enum FieldType { FieldNone, FieldMergeField, FieldPage, FieldNumPages, FieldSectionPages, FieldHyperlink, FieldDate, FieldTime, FieldRef, FieldPageRef, FieldToc, FieldSection, FieldUnknown }

    public abstract class FieldChar : SpecialChar
    {
        internal FieldChar(DocumentBase doc, string ch, FieldType type) : base(doc, ch) { FieldType = type; }
        public FieldType FieldType { get; internal set; }

        /// <summary>The field this character belongs to, found from its start.</summary>
        public Field GetField()
        {
            Node n = this;
            int depth = 0;
            if (this is FieldStart) return new Field((FieldStart)this);
            for (n = PreviousSibling; n != null; n = n.PreviousSibling)
            {
                if (n is FieldEnd) depth++;
                else if (n is FieldStart fs) { if (depth == 0) return new Field(fs); depth--; }
            }
            return null;
        }
    }

    public class FieldStart : FieldChar
    {
        internal FieldStart(DocumentBase doc, FieldType type) : base(doc, "\u0013", type) { }
        public override NodeType NodeType => NodeType.FieldStart;
    }

    public class FieldSeparator : FieldChar
    {
        internal FieldSeparator(DocumentBase doc, FieldType type) : base(doc, "\u0014", type) { }
        public override NodeType NodeType => NodeType.FieldSeparator;
    }

    public class FieldEnd : FieldChar
    {
        internal FieldEnd(DocumentBase doc, FieldType type) : base(doc, "\u0015", type) { }
        public override NodeType NodeType => NodeType.FieldEnd;
    }

    public class Field
    {
        internal Field(FieldStart start)
        {
            Start = start;
            int depth = 0;
            // Only the start's following siblings are searched, so a field that runs past the end
            // of its paragraph gets a null End in this stub, whereas Aspose.Words finds the end of
            // a field that spans paragraphs.
            for (var n = start.NextSibling; n != null; n = n.NextSibling)
            {
                if (n is FieldStart) depth++;
                else if (n is FieldSeparator s && depth == 0 && Separator == null) Separator = s;
                else if (n is FieldEnd e) { if (depth == 0) { End = e; break; } depth--; }
            }
        }

        public FieldStart Start { get; }
        public FieldSeparator Separator { get; }
        public FieldEnd End { get; }
        public FieldType Type => Start.FieldType;

        IEnumerable<Node> Between(Node from, Node to)
        {
            for (var n = from?.NextSibling; n != null && n != to; n = n.NextSibling) yield return n;
        }

        public string GetFieldCode() => string.Concat(Between(Start, (Node)Separator ?? End).OfType<Run>().Select(r => r.Text));

        public string Result
        {
            get => Separator == null ? "" : string.Concat(Between(Separator, End).OfType<Run>().Select(r => r.Text));
            set
            {
                if (Separator == null) return;
                var runs = Between(Separator, End).ToList();
                var first = runs.OfType<Run>().FirstOrDefault();
                foreach (var n in runs) if (n != first) n.Remove();
                if (first == null) { first = new Run(Start.Document, ""); End.ParentNode.InsertBefore(first, End); }
                first.Text = value ?? "";
            }
        }


        /// <summary>Page fields are worked out when the document is laid out; the others keep their result.</summary>
        public void Update() { }

        /// <summary>
        /// This stub returns nothing, unlike Aspose.Words, whose Field.Remove returns the node
        /// right after the removed field.
        /// </summary>
        public void Remove()
        {
            foreach (var n in Between(Start, End).ToList()) n.Remove();
            End?.Remove(); Start.Remove();
        }


        internal static FieldType TypeOf(string code)
        {
            var w = (code ?? "").Trim().Split(' ')[0].ToUpperInvariant();
            switch (w)
            {
                case "MERGEFIELD": return FieldType.FieldMergeField;
                case "PAGE": return FieldType.FieldPage;
                case "NUMPAGES": return FieldType.FieldNumPages;
                case "SECTIONPAGES": return FieldType.FieldSectionPages;
                case "HYPERLINK": return FieldType.FieldHyperlink;
                case "DATE": return FieldType.FieldDate;
                case "TIME": return FieldType.FieldTime;
                case "REF": return FieldType.FieldRef;
                case "PAGEREF": return FieldType.FieldPageRef;
                case "TOC": return FieldType.FieldToc;
                case "SECTION": return FieldType.FieldSection;
                default: return FieldType.FieldUnknown;
            }
        }
    }

}
