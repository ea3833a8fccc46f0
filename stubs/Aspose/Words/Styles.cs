// Stand-in for Aspose.Words, written for this project from its callers: styles and lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Words
{
    public enum StyleType { Paragraph = 1, Character, Table, List }

    public enum StyleIdentifier
    {
        Normal = 0, Heading1, Heading2, Heading3, Heading4, Heading5, Heading6, Heading7, Heading8, Heading9,
        Title = 62, Subtitle = 74, Hyperlink = 84, FootnoteText = 29, FootnoteReference = 38, EndnoteText = 43,
        EndnoteReference = 42, Header = 31, Footer = 32, CommentText = 30, Caption = 34, ListParagraph = 179,
        Strong = 86, Emphasis = 87, TableGrid = 154, NoSpacing = 157, Quote = 180, BodyText = 66,
        DefaultParagraphFont = 65, Toc1 = 19, Toc2, Toc3, Toc4, Toc5, Toc6, Toc7, Toc8, Toc9,
        User = 4094, Nil = 4095
    }

    public class Style
    {
        internal StyleCollection owner;
        internal PropBag fontBag = new PropBag(), paraBag = new PropBag();
        string name;

        internal Style(StyleCollection owner, StyleType type, string name, StyleIdentifier id)
        {
            this.owner = owner; Type = type; this.name = name; StyleIdentifier = id;
            Font = new Font(fontBag, () => BaseStyle?.Font ?? (type == StyleType.Paragraph && id != StyleIdentifier.Normal ? owner.NormalFont : owner.DefaultFont), owner.doc);
            ParagraphFormat = new ParagraphFormat(paraBag, () => (FormatBase)BaseStyle?.ParagraphFormat ?? (id != StyleIdentifier.Normal ? owner.NormalPara : owner.DefaultParagraphFormat), owner.doc);
        }

        public string Name
        {
            get => name;
            set { name = value; }
        }

        public StyleIdentifier StyleIdentifier { get; internal set; }
        public StyleType Type { get; }
        public Font Font { get; }
        public ParagraphFormat ParagraphFormat { get; }
        public string BaseStyleName { get; set; } = "";
        public string NextParagraphStyleName { get; set; } = "";
        public bool IsHeading => StyleIdentifier >= StyleIdentifier.Heading1 && StyleIdentifier <= StyleIdentifier.Heading9;
        public DocumentBase Document => owner.doc;
        public StyleCollection Styles => owner;

        internal Style BaseStyle => string.IsNullOrEmpty(BaseStyleName) || BaseStyleName == name ? null : owner.Find(BaseStyleName);

    }

    public class StyleCollection : IEnumerable<Style>
    {
        internal readonly DocumentBase doc;
        internal readonly List<Style> list = new List<Style>();
        internal PropBag defaultFontBag = new PropBag(), defaultParaBag = new PropBag();

        static readonly Dictionary<StyleIdentifier, string> builtIn = new Dictionary<StyleIdentifier, string>
        {
            { StyleIdentifier.Normal, "Normal" }, { StyleIdentifier.Title, "Title" }, { StyleIdentifier.Subtitle, "Subtitle" },
            { StyleIdentifier.Hyperlink, "Hyperlink" }, { StyleIdentifier.FootnoteText, "Footnote Text" },
            { StyleIdentifier.FootnoteReference, "Footnote Reference" }, { StyleIdentifier.EndnoteText, "Endnote Text" },
            { StyleIdentifier.EndnoteReference, "Endnote Reference" }, { StyleIdentifier.Header, "Header" },
            { StyleIdentifier.Footer, "Footer" }, { StyleIdentifier.CommentText, "Comment Text" }, { StyleIdentifier.Caption, "Caption" },
            { StyleIdentifier.ListParagraph, "List Paragraph" }, { StyleIdentifier.Strong, "Strong" }, { StyleIdentifier.Emphasis, "Emphasis" },
            { StyleIdentifier.TableGrid, "Table Grid" }, { StyleIdentifier.NoSpacing, "No Spacing" }, { StyleIdentifier.Quote, "Quote" },
            { StyleIdentifier.BodyText, "Body Text" }, { StyleIdentifier.DefaultParagraphFont, "Default Paragraph Font" },
        };

        internal StyleCollection(DocumentBase doc)
        {
            this.doc = doc;
            DefaultFont = new Font(defaultFontBag, null, doc);
            DefaultParagraphFormat = new ParagraphFormat(defaultParaBag, null, doc);
            Add(StyleIdentifier.Normal);
            Add(StyleIdentifier.DefaultParagraphFont);
        }

        public Font DefaultFont { get; }
        public ParagraphFormat DefaultParagraphFormat { get; }
        internal Font NormalFont => this[StyleIdentifier.Normal].Font;
        internal ParagraphFormat NormalPara => this[StyleIdentifier.Normal].ParagraphFormat;
        public DocumentBase Document => doc;
        public int Count => list.Count;

        internal static string BuiltInName(StyleIdentifier id)
        {
            if (builtIn.TryGetValue(id, out var n)) return n;
            if (id >= StyleIdentifier.Heading1 && id <= StyleIdentifier.Heading9) return "Heading " + (int)id;
            if (id >= StyleIdentifier.Toc1 && id <= StyleIdentifier.Toc9) return "TOC " + (id - StyleIdentifier.Toc1 + 1);
            return id.ToString();
        }

        internal static StyleIdentifier IdentifierOf(string name)
        {
            foreach (StyleIdentifier id in Enum.GetValues(typeof(StyleIdentifier)))
                if (id != StyleIdentifier.User && id != StyleIdentifier.Nil && string.Equals(BuiltInName(id), name, StringComparison.OrdinalIgnoreCase)) return id;
            return StyleIdentifier.User;
        }

        internal Style Find(string name) => list.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));

        Style Add(StyleIdentifier id)
        {
            var type = id == StyleIdentifier.Hyperlink || id == StyleIdentifier.FootnoteReference || id == StyleIdentifier.EndnoteReference
                || id == StyleIdentifier.Strong || id == StyleIdentifier.Emphasis || id == StyleIdentifier.DefaultParagraphFont ? StyleType.Character
                : id == StyleIdentifier.TableGrid ? StyleType.Table : StyleType.Paragraph;
            var s = new Style(this, type, BuiltInName(id), id);
            if (type == StyleType.Paragraph && id != StyleIdentifier.Normal) s.BaseStyleName = "Normal";
            if (id == StyleIdentifier.Hyperlink) { s.Font.Color = System.Drawing.Color.Blue; s.Font.Underline = Underline.Single; }
            if (id >= StyleIdentifier.Heading1 && id <= StyleIdentifier.Heading9)
            {
                s.Font.Bold = true; s.Font.Size = Math.Max(11, 18 - 2 * ((int)id - 1));
                s.ParagraphFormat.SpaceBefore = 12; s.ParagraphFormat.SpaceAfter = 3; s.ParagraphFormat.KeepWithNext = true;
                s.ParagraphFormat.OutlineLevel = (OutlineLevel)((int)id - 1);
            }
            if (id == StyleIdentifier.Title) { s.Font.Size = 26; }
            if (id == StyleIdentifier.FootnoteText || id == StyleIdentifier.EndnoteText) s.Font.Size = 10;
            if (id == StyleIdentifier.FootnoteReference || id == StyleIdentifier.EndnoteReference) s.Font.Superscript = true;
            list.Add(s);
            return s;
        }

        /// <summary>
        /// Names are matched without regard to case here, both in Find and when a name is taken for
        /// a built-in style. Aspose.Words looks styles up by name case-sensitively. As in
        /// Aspose.Words, a built-in style name that is not in the list yet adds that style, and any
        /// other unknown name gives null.
        /// </summary>
        public Style this[string name] => Find(name) ?? (IdentifierOf(name) is var id && id != StyleIdentifier.User ? Add(id) : null);

        public Style this[StyleIdentifier sti] => list.FirstOrDefault(s => s.StyleIdentifier == sti) ?? (sti == StyleIdentifier.User || sti == StyleIdentifier.Nil ? null : Add(sti));

        public Style this[int index] => list[index];

        public Style Add(StyleType type, string name)
        {
            if (Find(name) != null) throw new ArgumentException("A style with this name already exists.");
            var s = new Style(this, type, name, StyleIdentifier.User);
            if (type == StyleType.Paragraph) s.BaseStyleName = "Normal";
            list.Add(s);
            return s;
        }

        public Style AddCopy(Style style)
        {
            var name = style.Name;
            for (int i = 1; Find(name) != null; i++) name = style.Name + "_" + i;
            var s = new Style(this, style.Type, name, Find(style.Name) == null ? style.StyleIdentifier : StyleIdentifier.User);
            s.fontBag.CopyFrom(style.fontBag); s.paraBag.CopyFrom(style.paraBag);
            s.BaseStyleName = style.BaseStyleName;
            list.Add(s);
            return s;
        }

        /// <summary>Brings a style of another document over, by name.</summary>
        internal Style Import(Style style)
        {
            if (style == null || style.owner == this) return style;
            return Find(style.Name) ?? AddCopy(style);
        }

        public IEnumerator<Style> GetEnumerator() => list.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
