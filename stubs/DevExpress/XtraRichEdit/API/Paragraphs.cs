// Stand-in for DevExpress XtraRichEdit API.Native (paragraphs and character/paragraph formatting), written for this project.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Model;
using ModelParagraph = DevExpress.XtraRichEdit.Model.Paragraph;

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>
    /// Wraps the document model's paragraphs, paragraph styles and character runs in API objects.
    /// Range-based property objects read a value as common to every targeted run or paragraph, or
    /// null when the values differ, and write every target between the piece table's BeforeChange
    /// and Changed calls. NativeParagraph does the same for one model paragraph.
    /// </summary>
    public enum ParagraphAlignment { Left, Right, Center, Justify }
    public enum UnderlineType { None, Single, Double, Dotted, Dashed, Thick, Wave }
    public enum StrikeoutType { None, Single, Double }
    public enum ParagraphLineSpacing { Single, Sesquialteral, Double, Multiple, Exactly, AtLeast }
    public enum ParagraphFirstLineIndent { None, Indented, Hanging }
    public enum NumberingType { MultiLevel, Simple, Bullet }

    public interface Paragraph
    {
        DocumentRange Range { get; }
        int Index { get; }
        ParagraphAlignment Alignment { get; set; }
        bool IsInList { get; }
        int ListIndex { get; }
        int ListLevel { get; set; }
        float LeftIndent { get; set; }
        float RightIndent { get; set; }
        float FirstLineIndent { get; set; }
        ParagraphFirstLineIndent FirstLineIndentType { get; set; }
        float SpacingBefore { get; set; }
        float SpacingAfter { get; set; }
        ParagraphLineSpacing LineSpacingType { get; set; }
        float LineSpacing { get; set; }
        float LineSpacingMultiplier { get; set; }
        int OutlineLevel { get; set; }
        bool PageBreakBefore { get; set; }
        bool KeepLinesTogether { get; set; }
        ParagraphStyle Style { get; set; }
        void Reset();
    }

    /// <summary>A paragraph style of the document: its name and the character formatting it sets, null where it sets none.</summary>
    public class ParagraphStyle
    {
        internal ParagraphStyle(ParagraphStyleInfo style) { Inner = style; }
        internal ParagraphStyleInfo Inner { get; private set; }
        public string Name { get { return Inner.Name; } }
        public string FontName { get { return Inner.FontName; } set { Inner.FontName = value; } }
        public float? FontSize { get { return Inner.FontSize; } set { Inner.FontSize = value; } }
        public bool? Bold { get { return Inner.Bold; } set { Inner.Bold = value; } }
        public Color? ForeColor { get { return Inner.ForeColor; } set { Inner.ForeColor = value; } }
        public override bool Equals(object obj) { var s = obj as ParagraphStyle; return s != null && s.Inner == Inner; }
        public override int GetHashCode() { return Inner.GetHashCode(); }
    }

    public class ParagraphStyleCollection : IEnumerable<ParagraphStyle>
    {
        readonly DocumentModel model;
        internal ParagraphStyleCollection(DocumentModel model) { this.model = model; }
        public int Count { get { return model.paragraphStyles.Count; } }
        public ParagraphStyle this[int index] { get { return new ParagraphStyle(model.paragraphStyles[index]); } }
        public ParagraphStyle this[string name] { get { var s = model.paragraphStyles.FirstOrDefault(x => x.Name == name); return s != null ? new ParagraphStyle(s) : null; } }
        public IEnumerator<ParagraphStyle> GetEnumerator() { return model.paragraphStyles.ToList().Select(s => new ParagraphStyle(s)).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ParagraphCollection : IEnumerable<Paragraph>
    {
        readonly NativeSubDocument document;
        internal ParagraphCollection(NativeSubDocument document) { this.document = document; }
        public int Count { get { return document.PieceTable.paragraphs.Count; } }
        public Paragraph this[int index] { get { document.PieceTable.EnsureLayout(); return new NativeParagraph(document, document.PieceTable.paragraphs[index]); } }
        public Paragraph First { get { return this[0]; } }
        public Paragraph Last { get { return this[Count - 1]; } }
        public Paragraph Get(DocumentPosition pos) { return document.GetParagraph(pos); }
        public Paragraph Insert(DocumentPosition pos) { return document.InsertParagraph(pos); }
        public Paragraph Append() { return document.AppendParagraph(); }
        public IList<Paragraph> Get(DocumentRange range)
        {
            return document.PieceTable.ParagraphsIn(range.Start.ToInt(), range.Length).Select(p => (Paragraph)new NativeParagraph(document, p)).ToList();
        }
        public IEnumerator<Paragraph> GetEnumerator()
        {
            document.PieceTable.EnsureLayout();
            return document.PieceTable.paragraphs.ToList().Select(p => (Paragraph)new NativeParagraph(document, p)).GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Character formatting values; null where a range mixes values.</summary>
    public interface CharacterPropertiesBase
    {
        string FontName { get; set; }
        float? FontSize { get; set; }
        bool? Bold { get; set; }
        bool? Italic { get; set; }
        UnderlineType? Underline { get; set; }
        StrikeoutType? Strikeout { get; set; }
        bool? AllCaps { get; set; }
        bool? Hidden { get; set; }
        bool? Subscript { get; set; }
        bool? Superscript { get; set; }
        Color? ForeColor { get; set; }
        Color? BackColor { get; set; }
        Color? HighlightColor { get; set; }
        Color? UnderlineColor { get; set; }
        string Style { get; set; }
    }

    /// <summary>The character formatting of a range: reading merges its runs, setting changes them all.</summary>
    public class CharacterProperties : CharacterPropertiesBase
    {
        readonly PieceTable pieceTable;
        readonly int start, length;

        internal CharacterProperties(PieceTable pieceTable, int start, int length)
        {
            this.pieceTable = pieceTable;
            this.start = start;
            this.length = length;
        }

        internal virtual IEnumerable<TextRunBase> TargetRuns()
        {
            var runs = pieceTable.RunsIn(start, length, false);
            // for a range over text, the paragraph marks do not decide the merged values
            var text = runs.Where(r => !(r is ParagraphRun)).ToList();
            return text.Count > 0 ? text : runs;
        }

        T? Get<T>(Func<CharacterFormattingInfo, T> read) where T : struct
        {
            var values = TargetRuns().Select(r => read(r.info)).Distinct().ToList();
            return values.Count == 1 ? values[0] : (T?)null;
        }

        void Set(Action<CharacterFormattingInfo> write)
        {
            pieceTable.BeforeChange();
            var runs = length > 0 ? pieceTable.RunsIn(start, length, true) : TargetRuns().ToList();
            foreach (var r in runs)
            {
                r.info = r.info.Clone();
                write(r.info);
            }
            pieceTable.Changed(false);
        }

        public string FontName
        {
            get { var v = TargetRuns().Select(r => r.info.FontName).Distinct().ToList(); return v.Count == 1 ? v[0] : null; }
            set { Set(i => i.FontName = value); }
        }
        public float? FontSize { get { return Get(i => i.DoubleFontSize / 2f); } set { if (value.HasValue) Set(i => i.DoubleFontSize = (int)Math.Round(value.Value * 2)); } }
        public bool? Bold { get { return Get(i => i.FontBold); } set { if (value.HasValue) Set(i => i.FontBold = value.Value); } }
        public bool? Italic { get { return Get(i => i.FontItalic); } set { if (value.HasValue) Set(i => i.FontItalic = value.Value); } }
        public UnderlineType? Underline { get { return Get(i => (UnderlineType)i.FontUnderlineType); } set { if (value.HasValue) Set(i => i.FontUnderlineType = (Model.UnderlineType)value.Value); } }
        public StrikeoutType? Strikeout { get { return Get(i => (StrikeoutType)i.FontStrikeoutType); } set { if (value.HasValue) Set(i => i.FontStrikeoutType = (Model.StrikeoutType)value.Value); } }
        public bool? AllCaps { get { return Get(i => i.AllCaps); } set { if (value.HasValue) Set(i => i.AllCaps = value.Value); } }
        public bool? Hidden { get { return Get(i => i.Hidden); } set { if (value.HasValue) Set(i => i.Hidden = value.Value); } }
        public bool? Subscript
        {
            get { return Get(i => i.Script == CharacterFormattingScript.Subscript); }
            set { if (value.HasValue) Set(i => i.Script = value.Value ? CharacterFormattingScript.Subscript : CharacterFormattingScript.Normal); }
        }
        public bool? Superscript
        {
            get { return Get(i => i.Script == CharacterFormattingScript.Superscript); }
            set { if (value.HasValue) Set(i => i.Script = value.Value ? CharacterFormattingScript.Superscript : CharacterFormattingScript.Normal); }
        }
        public Color? ForeColor { get { return Get(i => i.ForeColor); } set { if (value.HasValue) Set(i => i.ForeColor = value.Value); } }
        public Color? BackColor { get { return Get(i => i.BackColor); } set { if (value.HasValue) Set(i => i.BackColor = value.Value); } }
        public Color? HighlightColor { get { return BackColor; } set { BackColor = value; } }
        public Color? UnderlineColor { get { return Get(i => i.UnderlineColor); } set { if (value.HasValue) Set(i => i.UnderlineColor = value.Value); } }
        public string Style
        {
            get { var v = TargetRuns().Select(r => r.info.StyleName).Distinct().ToList(); return v.Count == 1 ? v[0] : null; }
            set { Set(i => i.StyleName = value); }
        }

        /// <summary>Returns the range to the document's default character formatting.</summary>
        public void Reset()
        {
            var d = pieceTable.DocumentModel.DefaultCharacterFormatting;
            Set(i => { var c = d.Clone(); i.FontName = c.FontName; i.DoubleFontSize = c.DoubleFontSize; i.FontBold = c.FontBold; i.FontItalic = c.FontItalic; i.FontUnderlineType = c.FontUnderlineType; i.FontStrikeoutType = c.FontStrikeoutType; i.AllCaps = c.AllCaps; i.Hidden = c.Hidden; i.Script = c.Script; i.ForeColor = c.ForeColor; i.BackColor = c.BackColor; i.UnderlineColor = c.UnderlineColor; });
        }
    }

    /// <summary>The formatting new documents and unformatted text start with.</summary>
    public class DefaultCharacterProperties : CharacterPropertiesBase
    {
        readonly DocumentModel model;
        internal DefaultCharacterProperties(DocumentModel model) { this.model = model; }
        CharacterFormattingInfo I { get { return model.DefaultCharacterFormatting; } }
        public string FontName { get { return I.FontName; } set { I.FontName = value; } }
        public float? FontSize { get { return I.DoubleFontSize / 2f; } set { if (value.HasValue) I.DoubleFontSize = (int)Math.Round(value.Value * 2); } }
        public bool? Bold { get { return I.FontBold; } set { I.FontBold = value ?? false; } }
        public bool? Italic { get { return I.FontItalic; } set { I.FontItalic = value ?? false; } }
        public UnderlineType? Underline { get { return (UnderlineType)I.FontUnderlineType; } set { I.FontUnderlineType = (Model.UnderlineType)(value ?? UnderlineType.None); } }
        public StrikeoutType? Strikeout { get { return (StrikeoutType)I.FontStrikeoutType; } set { I.FontStrikeoutType = (Model.StrikeoutType)(value ?? StrikeoutType.None); } }
        public bool? AllCaps { get { return I.AllCaps; } set { I.AllCaps = value ?? false; } }
        public bool? Hidden { get { return I.Hidden; } set { I.Hidden = value ?? false; } }
        public bool? Subscript { get { return I.Script == CharacterFormattingScript.Subscript; } set { I.Script = value == true ? CharacterFormattingScript.Subscript : CharacterFormattingScript.Normal; } }
        public bool? Superscript { get { return I.Script == CharacterFormattingScript.Superscript; } set { I.Script = value == true ? CharacterFormattingScript.Superscript : CharacterFormattingScript.Normal; } }
        public Color? ForeColor { get { return I.ForeColor; } set { I.ForeColor = value ?? Color.Empty; } }
        public Color? BackColor { get { return I.BackColor; } set { I.BackColor = value ?? Color.Empty; } }
        public Color? HighlightColor { get { return I.BackColor; } set { I.BackColor = value ?? Color.Empty; } }
        public Color? UnderlineColor { get { return I.UnderlineColor; } set { I.UnderlineColor = value ?? Color.Empty; } }
        public string Style { get { return I.StyleName; } set { I.StyleName = value; } }
    }

    /// <summary>The paragraph formatting of the paragraphs a range touches; lengths in the document's units.</summary>
    public class ParagraphProperties
    {
        readonly NativeSubDocument document;
        readonly int start, length;

        internal ParagraphProperties(NativeSubDocument document, int start, int length)
        {
            this.document = document;
            this.start = start;
            this.length = length;
        }

        IEnumerable<ModelParagraph> Targets { get { return document.PieceTable.ParagraphsIn(start, length); } }

        T? Get<T>(Func<ParagraphFormattingInfo, T> read) where T : struct
        {
            var v = Targets.Select(p => read(p.info)).Distinct().ToList();
            return v.Count == 1 ? v[0] : (T?)null;
        }

        void Set(Action<ParagraphFormattingInfo> write)
        {
            document.PieceTable.BeforeChange();
            foreach (var p in Targets) write(p.info);
            document.PieceTable.Changed(false);
        }

        public ParagraphAlignment? Alignment { get { return Get(i => (ParagraphAlignment)i.Alignment); } set { if (value.HasValue) Set(i => i.Alignment = (Model.ParagraphAlignment)value.Value); } }
        public float? LeftIndent { get { return Get(i => document.ToUnits(i.LeftIndent)); } set { if (value.HasValue) Set(i => i.LeftIndent = document.FromUnits(value.Value)); } }
        public float? RightIndent { get { return Get(i => document.ToUnits(i.RightIndent)); } set { if (value.HasValue) Set(i => i.RightIndent = document.FromUnits(value.Value)); } }
        public float? FirstLineIndent { get { return Get(i => document.ToUnits(i.FirstLineIndent)); } set { if (value.HasValue) Set(i => i.FirstLineIndent = document.FromUnits(value.Value)); } }
        public ParagraphFirstLineIndent? FirstLineIndentType { get { return Get(i => (ParagraphFirstLineIndent)i.FirstLineIndentType); } set { if (value.HasValue) Set(i => i.FirstLineIndentType = (int)value.Value); } }
        public float? SpacingBefore { get { return Get(i => document.ToUnits(i.SpacingBefore)); } set { if (value.HasValue) Set(i => i.SpacingBefore = document.FromUnits(value.Value)); } }
        public float? SpacingAfter { get { return Get(i => document.ToUnits(i.SpacingAfter)); } set { if (value.HasValue) Set(i => i.SpacingAfter = document.FromUnits(value.Value)); } }
        public ParagraphLineSpacing? LineSpacingType { get { return Get(i => (ParagraphLineSpacing)i.LineSpacingType); } set { if (value.HasValue) Set(i => i.LineSpacingType = (int)value.Value); } }
        public float? LineSpacing { get { return Get(i => i.LineSpacing); } set { if (value.HasValue) Set(i => i.LineSpacing = value.Value); } }
        /// <summary>
        /// Reads and writes the same stored value as LineSpacing, with no unit conversion, whereas
        /// DevExpress keeps the multiplier separate from the spacing given in document units.
        /// </summary>
        public float? LineSpacingMultiplier { get { return LineSpacing; } set { LineSpacing = value; } }
        public int? OutlineLevel { get { return Get(i => i.OutlineLevel); } set { if (value.HasValue) Set(i => i.OutlineLevel = value.Value); } }
        public bool? PageBreakBefore { get { return Get(i => i.PageBreakBefore); } set { if (value.HasValue) Set(i => i.PageBreakBefore = value.Value); } }
        public bool? KeepLinesTogether { get { return Get(i => i.KeepLinesTogether); } set { if (value.HasValue) Set(i => i.KeepLinesTogether = value.Value); } }
        public bool? SuppressHyphenation { get { return Get(i => i.SuppressHyphenation); } set { if (value.HasValue) Set(i => i.SuppressHyphenation = value.Value); } }
        public bool? WidowOrphanControl { get { return Get(i => i.WidowOrphanControl); } set { if (value.HasValue) Set(i => i.WidowOrphanControl = value.Value); } }
        public Color? BackColor { get { return Get(i => i.BackColor); } set { if (value.HasValue) Set(i => i.BackColor = value.Value); } }
        public ParagraphStyle Style
        {
            get { var v = Targets.Select(p => p.info.StyleName).Distinct().ToList(); return v.Count == 1 ? new ParagraphStyle(document.DocumentModel.GetParagraphStyle(v[0])) : null; }
            set { Set(i => i.StyleName = value != null ? value.Name : null); }
        }

        public void Reset() { Set(i => { var d = new ParagraphFormattingInfo(); i.Alignment = d.Alignment; i.LeftIndent = i.RightIndent = i.FirstLineIndent = i.SpacingBefore = i.SpacingAfter = 0; i.FirstLineIndentType = 0; i.LineSpacingType = 0; i.LineSpacing = 1; }); }
    }
}

namespace DevExpress.XtraRichEdit.API.Native.Implementation
{
    /// <summary>A paragraph of a sub-document, over the model paragraph.</summary>
    public class NativeParagraph : Paragraph
    {
        readonly NativeSubDocument document;

        internal NativeParagraph(NativeSubDocument document, ModelParagraph paragraph)
        {
            this.document = document;
            InnerParagraph = paragraph;
        }

        public ModelParagraph InnerParagraph { get; private set; }
        ParagraphFormattingInfo I { get { return InnerParagraph.info; } }
        void Changed() { document.PieceTable.Changed(false); }
        void Before() { document.PieceTable.BeforeChange(); }

        /// <summary>The paragraph's text with its mark.</summary>
        public DocumentRange Range { get { var p = InnerParagraph; return document.MakeRange(p.LogPosition, p.LogPosition + p.Length); } }
        public int Index { get { return InnerParagraph.Index.Value; } }
        public ParagraphAlignment Alignment { get { return (ParagraphAlignment)I.Alignment; } set { Before(); I.Alignment = (Model.ParagraphAlignment)value; Changed(); } }
        public bool IsInList { get { return I.NumberingListIndex >= 0; } }
        public int ListIndex { get { return I.NumberingListIndex; } internal set { I.NumberingListIndex = value; } }
        public int ListLevel { get { return I.ListLevelIndex; } set { Before(); I.ListLevelIndex = value; Changed(); } }
        public float LeftIndent { get { return document.ToUnits(I.LeftIndent); } set { Before(); I.LeftIndent = document.FromUnits(value); Changed(); } }
        public float RightIndent { get { return document.ToUnits(I.RightIndent); } set { Before(); I.RightIndent = document.FromUnits(value); Changed(); } }
        public float FirstLineIndent { get { return document.ToUnits(I.FirstLineIndent); } set { Before(); I.FirstLineIndent = document.FromUnits(value); Changed(); } }
        public ParagraphFirstLineIndent FirstLineIndentType { get { return (ParagraphFirstLineIndent)I.FirstLineIndentType; } set { Before(); I.FirstLineIndentType = (int)value; Changed(); } }
        public float SpacingBefore { get { return document.ToUnits(I.SpacingBefore); } set { Before(); I.SpacingBefore = document.FromUnits(value); Changed(); } }
        public float SpacingAfter { get { return document.ToUnits(I.SpacingAfter); } set { Before(); I.SpacingAfter = document.FromUnits(value); Changed(); } }
        public ParagraphLineSpacing LineSpacingType { get { return (ParagraphLineSpacing)I.LineSpacingType; } set { Before(); I.LineSpacingType = (int)value; Changed(); } }
        public float LineSpacing { get { return I.LineSpacing; } set { Before(); I.LineSpacing = value; Changed(); } }
        /// <summary>
        /// Shares the stored value with LineSpacing, with no unit conversion, whereas DevExpress
        /// keeps the line spacing multiplier separate from the spacing given in document units.
        /// </summary>
        public float LineSpacingMultiplier { get { return I.LineSpacing; } set { Before(); I.LineSpacing = value; Changed(); } }
        public int OutlineLevel { get { return I.OutlineLevel; } set { Before(); I.OutlineLevel = value; Changed(); } }
        public bool PageBreakBefore { get { return I.PageBreakBefore; } set { Before(); I.PageBreakBefore = value; Changed(); } }
        public bool KeepLinesTogether { get { return I.KeepLinesTogether; } set { Before(); I.KeepLinesTogether = value; Changed(); } }
        public ParagraphStyle Style { get { return new ParagraphStyle(document.DocumentModel.GetParagraphStyle(I.StyleName)); } set { Before(); I.StyleName = value != null ? value.Name : null; Changed(); } }
        public void Reset() { Before(); InnerParagraph.info = new ParagraphFormattingInfo(); Changed(); }

        public override bool Equals(object obj) { var p = obj as NativeParagraph; return p != null && p.InnerParagraph == InnerParagraph; }
        public override int GetHashCode() { return InnerParagraph.GetHashCode(); }
    }
}
