// Stand-in for DevExpress XtraRichEdit's internal model (formatting values), written for this project.
using System.Drawing;

namespace DevExpress.XtraRichEdit.Model
{
    public enum ParagraphAlignment { Left, Right, Center, Justify }
    public enum UnderlineType { None, Single, Double, Dotted, Dashed, Thick, Wave }
    public enum StrikeoutType { None, Single, Double }
    public enum CharacterFormattingScript { Normal, Subscript, Superscript }
    public enum VerticalAlignment { Top, Both, Center, Bottom }
    public enum BorderLineStyle { Nil, None, Single, Double, Dotted, Dashed, Thick }
    public enum HeightUnitType { Auto, Minimum, Exact }
    public enum MergingState { None, Continue, Restart }

    /// <summary>The character formatting a run carries.</summary>
    public class CharacterFormattingInfo
    {
        public string FontName = "Times New Roman";
        public int DoubleFontSize = 24;
        public bool FontBold;
        public bool FontItalic;
        public UnderlineType FontUnderlineType;
        public StrikeoutType FontStrikeoutType;
        public bool AllCaps;
        public bool Hidden;
        public CharacterFormattingScript Script;
        public Color ForeColor = Color.Empty;
        public Color BackColor = Color.Empty;
        public Color UnderlineColor = Color.Empty;
        public string StyleName;

        public CharacterFormattingInfo Clone() { return (CharacterFormattingInfo)MemberwiseClone(); }
    }

    /// <summary>The merged character formatting of a paragraph, as read by the editor.</summary>
    public class MergedCharacterProperties
    {
        public MergedCharacterProperties(CharacterFormattingInfo info) { Info = info; }
        public CharacterFormattingInfo Info { get; private set; }
    }

    /// <summary>The paragraph formatting a paragraph mark carries; lengths are in document units (1/300 inch).</summary>
    public class ParagraphFormattingInfo
    {
        public ParagraphAlignment Alignment = ParagraphAlignment.Left;
        public float LeftIndent, RightIndent, FirstLineIndent, SpacingBefore, SpacingAfter;
        public int FirstLineIndentType; // 0 none, 1 indented, 2 hanging
        public int LineSpacingType; // 0 single, 1 sesquialteral, 2 double, 3 multiple, 4 exactly, 5 at least
        public float LineSpacing = 1f;
        public int NumberingListIndex = -1;
        public int ListLevelIndex;
        public int OutlineLevel;
        public bool PageBreakBefore, KeepLinesTogether, KeepWithNext, SuppressHyphenation, WidowOrphanControl;
        public string StyleName;
        public Color BackColor = Color.Empty;

        public ParagraphFormattingInfo Clone() { return (ParagraphFormattingInfo)MemberwiseClone(); }
    }
}
