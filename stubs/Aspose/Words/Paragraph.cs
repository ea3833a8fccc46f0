// Stand-in for Aspose.Words, written for this project from its callers: paragraphs and the
// inline nodes inside them (runs, breaks, bookmarks, fields, comments).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Aspose.Words.Fields;

namespace Aspose.Words
{
    public class Paragraph : CompositeNode
    {
        internal PropBag paraBag = new PropBag(), breakFontBag = new PropBag();

        public Paragraph(DocumentBase doc) : base(doc) { }

        public override NodeType NodeType => NodeType.Paragraph;

        public ParagraphFormat ParagraphFormat => new ParagraphFormat(paraBag, () => doc?.Styles[new ParagraphFormat(paraBag, null, doc).StyleName]?.ParagraphFormat, doc);

        /// <summary>Formatting of the paragraph mark.</summary>
        public Font ParagraphBreakFont => new Font(breakFontBag, () => StyleFont, doc);

        internal FormatBase StyleFont => doc?.Styles[ParagraphFormat.StyleName]?.Font ?? doc?.Styles.DefaultFont;

        public RunCollection Runs => new RunCollection(this);
        public Story ParentStory => (Story)GetAncestor(typeof(Story));
        public Section ParentSection => (Section)GetAncestor(NodeType.Section);
        public bool IsInCell => ParentNode is Tables.Cell;
        public bool IsEndOfCell => ParentNode is Tables.Cell && ParentNode.LastChild == this;
        public bool IsEndOfSection => ParentNode is Body && ParentNode.LastChild == this;
        public bool IsEndOfDocument => IsEndOfSection && ParentSection != null && ParentSection.NextSibling == null;

        public override string GetText()
        {
            var t = base.GetText();
            if (IsEndOfCell) return t + ControlChar.Cell;
            return t + (IsEndOfSection && ParentSection?.NextSibling == null ? "\f" : "\r");
        }



        internal override void CopyState(Node source, bool deep)
        {
            base.CopyState(source, deep);
            var p = (Paragraph)source;
            paraBag = p.paraBag.Copy(); breakFontBag = p.breakFontBag.Copy();
        }
    }

    public class RunCollection : NodeCollection<Run>
    {
        internal RunCollection(Paragraph p) : base(p, NodeType.Run, false) { }
    }

    /// <summary>Base of the nodes inside a paragraph that carry character formatting.</summary>
    public abstract class Inline : Node
    {
        internal PropBag fontBag = new PropBag();
        protected Inline(DocumentBase doc) : base(doc) { }

        /// <summary>Character formatting: own values, then the character style, the paragraph style and the defaults.</summary>
        public Font Font
        {
            get
            {
                return new Font(fontBag, () =>
                {
                    var own = new Font(fontBag, null, doc);
                    if (own.Has("StyleName") && doc?.Styles[own.StyleName] is Style cs) return cs.Font;
                    return ParentParagraph?.StyleFont ?? doc?.Styles[StyleIdentifier.Normal].Font;
                }, doc);
            }
            internal set { fontBag = value.Bag.Copy(); }
        }

        public Paragraph ParentParagraph => (Paragraph)GetAncestor(NodeType.Paragraph);

        internal override void CopyState(Node source, bool deep) { fontBag = ((Inline)source).fontBag.Copy(); }
    }

    public class Run : Inline
    {
        public Run(DocumentBase doc) : this(doc, "") { }
        public Run(DocumentBase doc, string text) : base(doc) { Text = text; }

        public override NodeType NodeType => NodeType.Run;
        public string Text { get; set; }
        public override string GetText() => Text ?? "";
    }

    public class SpecialChar : Inline
    {
        internal string ch;
        internal SpecialChar(DocumentBase doc, string ch) : base(doc) { this.ch = ch; }
        public override NodeType NodeType => NodeType.SpecialChar;
        public override string GetText() => ch;
    }

    public class BookmarkStart : Node
    {
        public BookmarkStart(DocumentBase doc, string name) : base(doc) { Name = name; }
        public override NodeType NodeType => NodeType.BookmarkStart;
        public string Name { get; set; }
    }

    public class BookmarkEnd : Node
    {
        public BookmarkEnd(DocumentBase doc, string name) : base(doc) { Name = name; }
        public override NodeType NodeType => NodeType.BookmarkEnd;
        public string Name { get; set; }
    }



    public class Comment : CompositeNode
    {
        public Comment(DocumentBase doc) : this(doc, "", "", DateTime.Now) { }
        public Comment(DocumentBase doc, string author, string initial, DateTime dateTime) : base(doc)
        {
            Author = author; Initial = initial; DateTime = dateTime;
        }
        public override NodeType NodeType => NodeType.Comment;
        public int Id { get; internal set; }
        public string Author { get; set; }
        public string Initial { get; set; }
        public DateTime DateTime { get; set; }
        public ParagraphCollection Paragraphs => new ParagraphCollection(this, false);
    }

    public class CommentRangeStart : Node
    {
        public CommentRangeStart(DocumentBase doc, int id) : base(doc) { Id = id; }
        public override NodeType NodeType => NodeType.CommentRangeStart;
        public int Id { get; set; }
    }

    public class CommentRangeEnd : Node
    {
        public CommentRangeEnd(DocumentBase doc, int id) : base(doc) { Id = id; }
        public override NodeType NodeType => NodeType.CommentRangeEnd;
        public int Id { get; set; }
    }
}
