// Stand-in for Aspose.Words, written for this project from its callers: footnotes and endnotes.
using System.Linq;

namespace Aspose.Words.Notes
{
    public enum FootnoteType { Footnote, Endnote }
    public enum FootnoteNumberingRule { Continuous, RestartSection, RestartPage, Default }

    /// <summary>A note anchored in a paragraph; it holds its own paragraphs.</summary>
    public class Footnote : CompositeNode
    {
        internal PropBag fontBag = new PropBag();

        public Footnote(DocumentBase doc, FootnoteType footnoteType) : base(doc) { FootnoteType = footnoteType; }

        public override NodeType NodeType => NodeType.Footnote;
        public FootnoteType FootnoteType { get; }
        public string ReferenceMark { get; set; } = "";
        public Font Font => new Font(fontBag, () => doc?.Styles[FootnoteType == FootnoteType.Footnote ? StyleIdentifier.FootnoteReference : StyleIdentifier.EndnoteReference].Font, doc);
        public Paragraph ParentParagraph => (Paragraph)GetAncestor(NodeType.Paragraph);
        public ParagraphCollection Paragraphs => new ParagraphCollection(this, false);
        public Tables.TableCollection Tables => new Tables.TableCollection(this);
        public Paragraph FirstParagraph => (Paragraph)children.FirstOrDefault(n => n is Paragraph);
        public Paragraph LastParagraph => (Paragraph)children.LastOrDefault(n => n is Paragraph);
        public void EnsureMinimum() { if (!(LastChild is Paragraph)) AppendChild(new Paragraph(doc)); }
        internal override void CopyState(Node source, bool deep) { base.CopyState(source, deep); fontBag = ((Footnote)source).fontBag.Copy(); }
        public override string GetText() => "\u0002" + base.GetText();
    }

    public class FootnoteOptions
    {
        public int StartNumber { get; set; } = 1;
        public FootnoteNumberingRule RestartRule { get; set; } = FootnoteNumberingRule.Continuous;
        public NumberStyle NumberStyle { get; set; } = NumberStyle.Arabic;
    }

    /// <summary>
    /// Endnotes inherit footnote defaults here, so they number from 1 in Arabic digits. Word
    /// numbers new endnotes in lowercase Roman numerals by default.
    /// </summary>
    public class EndnoteOptions : FootnoteOptions
    {
    }
}
