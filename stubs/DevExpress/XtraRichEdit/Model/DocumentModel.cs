// Stand-in for DevExpress XtraRichEdit's internal model (the document, its sections, colours, lists and history), written for this project.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.XtraRichEdit.Model.History;

namespace DevExpress.XtraRichEdit.Model
{
    /// <summary>The whole document: the main piece table, its sections, the colour table, numbering lists, comments and the undo history.</summary>
    public partial class DocumentModel
    {
        internal static readonly DocumentModel Shared = new DocumentModel();
        readonly List<Color> colors = new List<Color> { Color.Empty };
        internal readonly List<NumberingList> numberingLists = new List<NumberingList>();
        internal readonly List<Section> sections = new List<Section>();
        internal readonly List<CommentInfo> comments = new List<CommentInfo>();
        internal readonly List<ParagraphStyleInfo> paragraphStyles = new List<ParagraphStyleInfo> { new ParagraphStyleInfo(ParagraphStyleInfo.Normal) };
        internal CharacterFormattingInfo DefaultCharacterFormatting = new CharacterFormattingInfo();
        int updateLevel;
        bool changedInUpdate;

        public DocumentModel()
        {
            MainPieceTable = new PieceTable(this);
            sections.Add(new Section(this, MainPieceTable.paragraphs[0]));
            Sections = new ModelSectionCollection(this);
            History = new DocumentHistory(this);
            UnitConverter = new DocumentModelUnitConverter();
        }

        public PieceTable MainPieceTable { get; private set; }
        public ModelSectionCollection Sections { get; private set; }
        public DocumentHistory History { get; private set; }
        public DocumentModelUnitConverter UnitConverter { get; private set; }
        public bool IsUpdateLocked { get { return updateLevel > 0; } }

        /// <summary>Raised after a change once no update is open.</summary>
        public event EventHandler ContentChanged;
        /// <summary>Raised for each change, with the piece table that changed.</summary>
        internal event EventHandler<PieceTable> PieceTableChanged;

        public Color GetColor(int index) { return index >= 0 && index < colors.Count ? colors[index] : Color.Empty; }

        internal int GetColorIndex(Color color)
        {
            int i = colors.IndexOf(color);
            if (i >= 0) return i;
            colors.Add(color);
            return colors.Count - 1;
        }

        /// <summary>The paragraph style of a name (Normal when none is named); a name the document does not know yet is added.</summary>
        internal ParagraphStyleInfo GetParagraphStyle(string name)
        {
            name = name ?? ParagraphStyleInfo.Normal;
            var style = paragraphStyles.FirstOrDefault(s => s.Name == name);
            if (style == null) paragraphStyles.Add(style = new ParagraphStyleInfo(name));
            return style;
        }

        internal NumberingList GetNumberingList(int index) { return index >= 0 && index < numberingLists.Count ? numberingLists[index] : null; }

        public void BeginUpdate() { updateLevel++; }

        public void EndUpdate()
        {
            if (updateLevel > 0) updateLevel--;
            if (updateLevel == 0 && changedInUpdate)
            {
                changedInUpdate = false;
                History.Record();
                ContentChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void RaiseChanged(PieceTable pieceTable)
        {
            PieceTableChanged?.Invoke(this, pieceTable);
            if (updateLevel > 0) changedInUpdate = true;
            else
            {
                History.Record();
                ContentChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void ParagraphRemoved(Paragraph removed, Paragraph next)
        {
            foreach (var s in sections.Where(s => s.lastParagraph == removed).ToList())
            {
                if (sections.Any(o => o != s && o.lastParagraph == next)) sections.Remove(s);
                else s.lastParagraph = next;
            }
        }

        /// <summary>Empties the document: one empty paragraph in one section, no lists, comments or history.</summary>
        internal void Clear()
        {
            History.Suspended = true;
            BeginUpdate();
            MainPieceTable.Clear();
            var page = sections.Count > 0 ? sections[0] : null;
            sections.Clear();
            var s = new Section(this, MainPieceTable.paragraphs[0]);
            if (page != null) s.CopyPageFrom(page);
            sections.Add(s);
            numberingLists.Clear();
            comments.Clear();
            paragraphStyles.RemoveAll(x => x.Name != ParagraphStyleInfo.Normal);
            paragraphStyles[0] = new ParagraphStyleInfo(ParagraphStyleInfo.Normal);
            EndUpdate();
            History.Suspended = false;
            History.Clear();
        }
    }

    public class ModelSectionCollection : IEnumerable<Section>
    {
        readonly DocumentModel model;
        internal ModelSectionCollection(DocumentModel model) { this.model = model; }
        public int Count { get { return model.sections.Count; } }
        public Section this[SectionIndex index] { get { return model.sections[index.Value]; } }
        public Section First { get { return model.sections[0]; } }
        public Section Last { get { return model.sections[model.sections.Count - 1]; } }
        public IEnumerator<Section> GetEnumerator() { return model.sections.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A section: the paragraphs up to its last paragraph, with page size and margins in document units.</summary>
    public class Section
    {
        readonly DocumentModel model;
        internal Paragraph lastParagraph;

        internal Section(DocumentModel model, Paragraph lastParagraph)
        {
            this.model = model;
            this.lastParagraph = lastParagraph;
            Page = new SectionPage();
            Margins = new SectionMargins();
        }

        public SectionPage Page { get; private set; }
        public SectionMargins Margins { get; private set; }
        public int StartPageNumber { get; set; }

        public ParagraphIndex LastParagraphIndex { get { return lastParagraph.Index; } }
        public ParagraphIndex FirstParagraphIndex
        {
            get
            {
                int i = model.sections.IndexOf(this);
                return i <= 0 ? ParagraphIndex.Zero : model.sections[i - 1].lastParagraph.Index + 1;
            }
        }

        internal void CopyPageFrom(Section other)
        {
            Page.Width = other.Page.Width; Page.Height = other.Page.Height; Page.Landscape = other.Page.Landscape; Page.PaperKind = other.Page.PaperKind;
            Margins.Left = other.Margins.Left; Margins.Right = other.Margins.Right; Margins.Top = other.Margins.Top; Margins.Bottom = other.Margins.Bottom;
            Margins.Header = other.Margins.Header; Margins.Footer = other.Margins.Footer;
        }
    }

    public class SectionPage
    {
        float width = 2480f, height = 3508f;
        bool landscape;
        PaperKind paperKind = PaperKind.A4;

        public float Width { get { return width; } set { width = value; paperKind = PaperKind.Custom; } }
        public float Height { get { return height; } set { height = value; paperKind = PaperKind.Custom; } }

        /// <summary>Turning the page swaps its width and height.</summary>
        public bool Landscape
        {
            get { return landscape; }
            set
            {
                if (landscape == value) return;
                landscape = value;
                float w = width; width = height; height = w;
            }
        }

        /// <summary>Setting a known paper kind sets the page size (A4, A3, A5, Letter, Legal).</summary>
        public PaperKind PaperKind
        {
            get { return paperKind; }
            set
            {
                SizeF mm;
                switch (value)
                {
                    case PaperKind.A3: mm = new SizeF(297f, 420f); break;
                    case PaperKind.A5: mm = new SizeF(148f, 210f); break;
                    case PaperKind.Letter: mm = new SizeF(215.9f, 279.4f); break;
                    case PaperKind.Legal: mm = new SizeF(215.9f, 355.6f); break;
                    case PaperKind.A4: mm = new SizeF(210f, 297f); break;
                    default: paperKind = value; return;
                }
                float w = DevExpress.Office.Utils.Units.MillimetersToDocumentsF(mm.Width), h = DevExpress.Office.Utils.Units.MillimetersToDocumentsF(mm.Height);
                width = landscape ? h : w;
                height = landscape ? w : h;
                paperKind = value;
            }
        }
    }

    public class SectionMargins
    {
        public float Left = 354f, Right = 354f, Top = 354f, Bottom = 354f, Header = 150f, Footer = 150f;
    }

    /// <summary>Converts model units (1/300 inch) to other units.</summary>
    public class DocumentModelUnitConverter
    {
        public float ModelUnitsToCentimetersF(float value) { return DevExpress.Office.Utils.Units.DocumentsToMillimetersF(value) / 10f; }
        public float ModelUnitsToMillimetersF(float value) { return DevExpress.Office.Utils.Units.DocumentsToMillimetersF(value); }
        public float ModelUnitsToPointsF(float value) { return DevExpress.Office.Utils.Units.DocumentsToPointsF(value); }
        public int ModelUnitsToTwips(int value) { return DevExpress.Office.Utils.Units.DocumentsToTwips(value); }
        public int TwipsToModelUnits(int value) { return DevExpress.Office.Utils.Units.TwipsToDocuments(value); }
    }

    /// <summary>A numbering list: bulleted or numbered with a format such as "{0}." or "{0})".</summary>
    public class NumberingList
    {
        public bool Bullet;
        public string NumberFormat = "{0}.";
        public int NumberingType;
        public int Start = 1;
        public string Format(int number) { return string.Format(NumberFormat, Start + number - 1); }
    }

    /// <summary>A paragraph style: its name and the character formatting it sets (null where it sets none).</summary>
    public class ParagraphStyleInfo
    {
        internal const string Normal = "Normal";
        internal ParagraphStyleInfo(string name) { Name = name; }
        public string Name { get; private set; }
        public string FontName;
        public float? FontSize;
        public bool? Bold;
        public Color? ForeColor;
    }

    /// <summary>A comment: an anchored range of the main text and its own text.</summary>
    public class CommentInfo
    {
        internal CommentInfo(DocumentModel model) { Content = new PieceTable(model); }
        internal PieceTable Content { get; private set; }
        internal IAnchoredRange Range;
        public string Author { get; set; }
        public string Name { get; set; }
        public DateTime Date { get; set; }
    }

    internal interface IAnchoredRange
    {
        int Start { get; }
        int End { get; }
    }

    /// <summary>A copy of the main text's paragraphs, tables and fields.</summary>
    internal class DocumentSnapshot
    {
        List<Paragraph> paragraphs;
        List<Table> tables;
        List<Field> fields;
        List<int> sectionEnds;

        internal static DocumentSnapshot Take(DocumentModel model)
        {
            var pt = model.MainPieceTable;
            pt.EnsureLayout();
            var s = new DocumentSnapshot { paragraphs = new List<Paragraph>(), tables = new List<Table>(), fields = new List<Field>(),
                sectionEnds = model.sections.Select(x => x.lastParagraph.index.Value).ToList() };
            var runMap = new Dictionary<TextRunBase, TextRunBase>();
            var cellMap = new Dictionary<TableCell, TableCell>();
            foreach (var t in pt.tables) s.tables.Add(t.CloneStructure(cellMap));
            foreach (var p in pt.paragraphs)
            {
                var c = new Paragraph(pt, p.info, null) { cell = p.cell != null && cellMap.ContainsKey(p.cell) ? cellMap[p.cell] : null };
                c.runs.Clear();
                foreach (var r in p.runs)
                {
                    var rc = r.CloneEmpty();
                    rc.text = r.text;
                    rc.info = r.info.Clone();
                    rc.paragraph = c;
                    c.runs.Add(rc);
                    runMap[r] = rc;
                }
                s.paragraphs.Add(c);
            }
            foreach (var f in pt.fields.Where(f => f.IsAlive))
                s.fields.Add(new Field(pt, (FieldCodeStartRun)runMap[f.startRun], (FieldCodeEndRun)runMap[f.separatorRun], (FieldResultEndRun)runMap[f.endRun]) { ShowCodes = f.ShowCodes });
            return s;
        }

        internal void Restore(DocumentModel model)
        {
            var pt = model.MainPieceTable;
            var last = pt.paragraphs[pt.paragraphs.Count - 1];
            pt.paragraphs.Clear();
            pt.paragraphs.AddRange(paragraphs);
            pt.tables.Clear();
            pt.tables.AddRange(tables);
            pt.fields.Clear();
            pt.fields.AddRange(fields);
            while (model.sections.Count > sectionEnds.Count) model.sections.RemoveAt(model.sections.Count - 1);
            for (int i = 0; i < model.sections.Count; i++)
                model.sections[i].lastParagraph = paragraphs[Math.Min(sectionEnds[i], paragraphs.Count - 1)];
            pt.Changed();
        }
    }
}

namespace DevExpress.XtraRichEdit.Model.History
{
    /// <summary>Undo history: the state of the main text before each change, restored by Undo.</summary>
    public class DocumentHistory
    {
        readonly DocumentModel model;
        readonly List<DocumentSnapshot> undo = new List<DocumentSnapshot>();
        readonly List<DocumentSnapshot> redo = new List<DocumentSnapshot>();
        DocumentSnapshot current;
        bool restoring;
        const int Depth = 50;

        internal DocumentHistory(DocumentModel model) { this.model = model; }

        public bool CanUndo { get { return undo.Count > 0; } }
        public bool CanRedo { get { return redo.Count > 0; } }
        public bool Suspended { get; set; }

        internal void Record()
        {
            if (restoring || Suspended) return;
            if (current != null)
            {
                undo.Add(current);
                if (undo.Count > Depth) undo.RemoveAt(0);
            }
            current = null;
            redo.Clear();
        }

        /// <summary>Takes the state that the next change will be measured from.</summary>
        internal void Mark()
        {
            if (restoring || Suspended || current != null) return;
            current = DocumentSnapshot.Take(model);
        }

        /// <summary>
        /// Undo and Redo swap whole snapshots of the main text, holding only its paragraphs, runs
        /// with their formatting, tables, fields and where each section ends. Section page
        /// settings, numbering lists, comments, colours and other piece tables are never restored
        /// here, unlike DevExpress, whose history undoes changes to these as well.
        /// </summary>
        public void Undo()
        {
            if (undo.Count == 0) return;
            var now = DocumentSnapshot.Take(model);
            var s = undo[undo.Count - 1];
            undo.RemoveAt(undo.Count - 1);
            redo.Add(now);
            Restore(s);
        }

        public void Redo()
        {
            if (redo.Count == 0) return;
            var now = DocumentSnapshot.Take(model);
            var s = redo[redo.Count - 1];
            redo.RemoveAt(redo.Count - 1);
            undo.Add(now);
            Restore(s);
        }

        void Restore(DocumentSnapshot s)
        {
            restoring = true;
            try { s.Restore(model); }
            finally { restoring = false; current = null; }
        }

        public void Clear()
        {
            undo.Clear();
            redo.Clear();
            current = null;
        }
    }
}
