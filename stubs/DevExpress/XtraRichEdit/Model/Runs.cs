// Stand-in for DevExpress XtraRichEdit's internal model (runs and paragraphs), written for this project.
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using DevExpress.Office.Model;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit.Model
{
    /// <summary>A piece of a paragraph sharing one character formatting; StartIndex is its place in the piece table's text.</summary>
    public abstract class TextRunBase
    {
        internal string text;
        internal CharacterFormattingInfo info;
        internal Paragraph paragraph;
        internal int startIndex;
        internal RunIndex index;

        protected TextRunBase(string text, CharacterFormattingInfo info)
        {
            this.text = text;
            this.info = info != null ? info.Clone() : new CharacterFormattingInfo();
        }

        public Paragraph Paragraph { get { return paragraph; } }
        public PieceTable PieceTable { get { return paragraph != null ? paragraph.PieceTable : null; } }
        public int StartIndex { get { Layout(); return startIndex; } }
        public int EndIndex { get { Layout(); return startIndex + text.Length - 1; } }
        public int Length { get { return text.Length; } }
        public RunIndex Index { get { Layout(); return index; } }
        void Layout() { if (paragraph != null) paragraph.PieceTable.EnsureLayout(); }

        /// <summary>The run's text; a paragraph mark reads as a line break ("\r\n"), as the document's text gives it.</summary>
        public string GetPlainText(StringBuilder buffer) { return buffer.ToString(StartIndex, text.Length).Replace(PieceTable.ParagraphMark.ToString(), "\r\n"); }
        public string GetText() { return text; }

        public TextRunCharacterProperties CharacterProperties { get { return new TextRunCharacterProperties(this); } }
        public CharacterFormattingInfo CharacterFormattingInfo { get { return info; } }
        public string FontName { get { return info.FontName; } }
        public int DoubleFontSize { get { return info.DoubleFontSize; } }
        public bool FontBold { get { return info.FontBold; } }
        public bool FontItalic { get { return info.FontItalic; } }
        public UnderlineType FontUnderlineType { get { return info.FontUnderlineType; } }
        public StrikeoutType FontStrikeoutType { get { return info.FontStrikeoutType; } }
        public bool AllCaps { get { return info.AllCaps; } }
        public bool Hidden { get { return info.Hidden; } }
        public CharacterFormattingScript Script { get { return info.Script; } }
        public int ForeColorIndex { get { return DocumentModel.GetColorIndex(info.ForeColor); } }
        public int BackColorIndex { get { return DocumentModel.GetColorIndex(info.BackColor); } }
        public int UnderlineColorIndex { get { return DocumentModel.GetColorIndex(info.UnderlineColor); } }
        DocumentModel DocumentModel { get { return PieceTable != null ? PieceTable.DocumentModel : DocumentModel.Shared; } }

        internal abstract TextRunBase CloneEmpty();
        internal virtual bool IsText { get { return false; } }
    }

    public class TextRun : TextRunBase
    {
        public TextRun(string text, CharacterFormattingInfo info) : base(text, info) { }
        internal override TextRunBase CloneEmpty() { return new TextRun("", info); }
        internal override bool IsText { get { return true; } }
    }

    /// <summary>The paragraph mark ending each paragraph.</summary>
    public class ParagraphRun : TextRunBase
    {
        public ParagraphRun(CharacterFormattingInfo info) : base(PieceTable.ParagraphMark.ToString(), info) { }
        internal override TextRunBase CloneEmpty() { return new ParagraphRun(info); }
    }

    /// <summary>Marks the start of a field's code.</summary>
    public class FieldCodeStartRun : TextRunBase
    {
        public FieldCodeStartRun(CharacterFormattingInfo info) : base(PieceTable.FieldStartMark.ToString(), info) { }
        internal override TextRunBase CloneEmpty() { return new FieldCodeStartRun(info); }
    }

    /// <summary>Separates a field's code from its result.</summary>
    public class FieldCodeEndRun : TextRunBase
    {
        public FieldCodeEndRun(CharacterFormattingInfo info) : base(PieceTable.FieldSeparatorMark.ToString(), info) { }
        internal override TextRunBase CloneEmpty() { return new FieldCodeEndRun(info); }
    }

    /// <summary>Marks the end of a field's result.</summary>
    public class FieldResultEndRun : TextRunBase
    {
        public FieldResultEndRun(CharacterFormattingInfo info) : base(PieceTable.FieldEndMark.ToString(), info) { }
        internal override TextRunBase CloneEmpty() { return new FieldResultEndRun(info); }
    }

    /// <summary>A picture standing in the text as one character; sizes are in document units.</summary>
    public class InlinePictureRun : TextRunBase
    {
        public InlinePictureRun(OfficeImage image, CharacterFormattingInfo info) : base(PieceTable.ObjectMark.ToString(), info)
        {
            Image = image;
            OriginalSize = image.SizeInDocuments;
            ScaleX = ScaleY = 100f;
        }
        public OfficeImage Image { get; internal set; }
        public Size OriginalSize { get; internal set; }
        public DevExpress.XtraPrinting.ImageSizeMode Sizing { get; set; }
        public float ScaleX { get; set; }
        public float ScaleY { get; set; }
        public Size ActualSize
        {
            get { return new Size((int)(OriginalSize.Width * ScaleX / 100f), (int)(OriginalSize.Height * ScaleY / 100f)); }
            set
            {
                if (OriginalSize.Width > 0) ScaleX = value.Width * 100f / OriginalSize.Width;
                if (OriginalSize.Height > 0) ScaleY = value.Height * 100f / OriginalSize.Height;
            }
        }
        internal override TextRunBase CloneEmpty() { return new InlinePictureRun(Image, info); }
    }

    /// <summary>A run's character formatting seen through the API.</summary>
    public class TextRunCharacterProperties : CharacterProperties
    {
        readonly TextRunBase run;
        internal TextRunCharacterProperties(TextRunBase run) : base(run.PieceTable, run.startIndex, run.Length) { this.run = run; }
        public int DoubleFontSize { get { return run.info.DoubleFontSize; } }
        public bool FontBold { get { return run.info.FontBold; } }
        internal override IEnumerable<TextRunBase> TargetRuns() { yield return run; }
    }

    /// <summary>A paragraph of a piece table: its runs end with the paragraph mark.</summary>
    public class Paragraph
    {
        internal readonly List<TextRunBase> runs = new List<TextRunBase>();
        internal ParagraphFormattingInfo info;
        internal TableCell cell;
        internal ParagraphIndex index;
        internal RunIndex firstRun, lastRun;
        internal int logPosition, length;

        internal Paragraph(PieceTable pieceTable, ParagraphFormattingInfo info, CharacterFormattingInfo markFormatting)
        {
            PieceTable = pieceTable;
            this.info = info != null ? info.Clone() : new ParagraphFormattingInfo();
            AddRun(new ParagraphRun(markFormatting));
        }

        public PieceTable PieceTable { get; internal set; }
        public DocumentModel DocumentModel { get { return PieceTable.DocumentModel; } }
        public ParagraphIndex Index { get { PieceTable.EnsureLayout(); return index; } }
        public RunIndex FirstRunIndex { get { PieceTable.EnsureLayout(); return firstRun; } }
        public RunIndex LastRunIndex { get { PieceTable.EnsureLayout(); return lastRun; } }
        public int LogPosition { get { PieceTable.EnsureLayout(); return logPosition; } }
        public int EndLogPosition { get { PieceTable.EnsureLayout(); return logPosition + length - 1; } }
        public int Length { get { PieceTable.EnsureLayout(); return length; } }
        public ParagraphAlignment Alignment { get { return info.Alignment; } set { info.Alignment = value; PieceTable.Changed(false); } }
        public ParagraphFormattingInfo ParagraphFormattingInfo { get { return info; } }
        /// <summary>The paragraph's formatting; indents and spacing in document units.</summary>
        public ParagraphFormattingInfo ParagraphProperties { get { return info; } }
        public int SpacingBefore { get { return (int)System.Math.Round(info.SpacingBefore); } }
        public int SpacingAfter { get { return (int)System.Math.Round(info.SpacingAfter); } }
        public TableCell GetCell() { return cell; }
        public bool IsInCell() { return cell != null; }
        public bool IsInList() { return info.NumberingListIndex >= 0; }
        public bool HasNumberingListIndex() { return info.NumberingListIndex >= 0; }
        public int GetNumberingListIndex() { return info.NumberingListIndex; }
        public int GetListLevelIndex() { return info.ListLevelIndex; }
        public MergedCharacterProperties GetMergedCharacterProperties() { return new MergedCharacterProperties(runs[0].info.Clone()); }
        public IList<TextRunBase> Runs { get { return runs.AsReadOnly(); } }

        /// <summary>The list marker the paragraph shows: a bullet, or its ordinal among the earlier paragraphs of the same list and level.</summary>
        public string GetNumberingListTextEx()
        {
            // This stub returns a fixed bullet for any bullet list and never looks at the list
            // level's format, bullet character or start value. For numbered lists, it counts the
            // earlier paragraphs with the same list and level, and restarts the count at a
            // paragraph of that list with a lower level. DevExpress builds the marker text from
            // the list level's own display format and numbering settings.
            if (!HasNumberingListIndex()) return string.Empty;
            var list = DocumentModel.GetNumberingList(info.NumberingListIndex);
            if (list == null) return string.Empty;
            if (list.Bullet) return "\u2022 ";
            int number = 0;
            foreach (var p in PieceTable.paragraphs)
            {
                if (p.info.NumberingListIndex == info.NumberingListIndex && p.info.ListLevelIndex == info.ListLevelIndex) number++;
                else if (p.info.NumberingListIndex == info.NumberingListIndex && p.info.ListLevelIndex < info.ListLevelIndex) number = 0;
                if (p == this) break;
            }
            return list.Format(number) + " ";
        }

        internal string GetText()
        {
            var sb = new StringBuilder();
            foreach (var r in runs) sb.Append(r.text);
            return sb.ToString();
        }

        internal void AddRun(TextRunBase run) { InsertRun(runs.Count, run); }
        internal void InsertRun(int at, TextRunBase run) { run.paragraph = this; runs.Insert(at, run); }
        internal int TextLength { get { int n = 0; foreach (var r in runs) n += r.text.Length; return n; } }
    }
}

namespace DevExpress.Office.Model
{
    /// <summary>A picture held by the document, with its resolution.</summary>
    public class OfficeImage
    {
        public OfficeImage(Image image) { NativeImage = image; }
        public Image NativeImage { get; private set; }
        public float HorizontalResolution { get { return NativeImage.HorizontalResolution > 0 ? NativeImage.HorizontalResolution : 96f; } }
        public float VerticalResolution { get { return NativeImage.VerticalResolution > 0 ? NativeImage.VerticalResolution : 96f; } }
        public Size SizeInDocuments
        {
            get
            {
                return new Size((int)(NativeImage.Width * DevExpress.Office.Utils.Units.DocumentsPerInch / HorizontalResolution),
                    (int)(NativeImage.Height * DevExpress.Office.Utils.Units.DocumentsPerInch / VerticalResolution));
            }
        }
    }
}
