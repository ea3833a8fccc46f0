// Stand-in for DevExpress XtraRichEdit's internal model (the piece table that holds and edits the text), written for this project.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DevExpress.XtraRichEdit.Model
{
    /// <summary>
    /// The text of one sub-document: paragraphs (each a list of runs ending with its mark), the tables whose cells
    /// hold some of those paragraphs and the fields marked in the runs. A position is an offset into TextBuffer,
    /// which is the runs' text in order; it is rebuilt after each change.
    /// </summary>
    public partial class PieceTable
    {
        public const char ParagraphMark = '\r';
        public const char FieldStartMark = '\u0013';
        public const char FieldSeparatorMark = '\u0014';
        public const char FieldEndMark = '\u0015';
        public const char ObjectMark = '\uFFFC';

        internal readonly List<Paragraph> paragraphs = new List<Paragraph>();
        internal readonly List<Table> tables = new List<Table>();
        internal readonly List<Field> fields = new List<Field>();
        internal readonly List<Bookmark> bookmarks = new List<Bookmark>();
        readonly List<TextRunBase> flatRuns = new List<TextRunBase>();
        readonly StringBuilder buffer = new StringBuilder();
        readonly List<WeakReference> anchors = new List<WeakReference>();
        int anchorPrune = 256;
        bool dirty = true;

        public PieceTable(DocumentModel documentModel)
        {
            DocumentModel = documentModel;
            paragraphs.Add(new Paragraph(this, null, null));
            Runs = new RunCollection(this);
            Paragraphs = new ModelParagraphCollection(this);
        }

        public DocumentModel DocumentModel { get; private set; }
        public StringBuilder TextBuffer { get { EnsureLayout(); return buffer; } }
        public RunCollection Runs { get; private set; }
        public ModelParagraphCollection Paragraphs { get; private set; }
        public List<Table> Tables { get { EnsureLayout(); return tables; } }
        public List<Field> Fields { get { EnsureLayout(); return fields; } }
        public bool IsMain { get { return DocumentModel.MainPieceTable == this; } }
        /// <summary>The length of the text, including the last paragraph's mark.</summary>
        public int DocumentEndLogPosition { get { EnsureLayout(); return buffer.Length; } }

        internal void Changed(bool text = true)
        {
            if (text) dirty = true;
            DocumentModel.RaiseChanged(this);
        }

        internal void EnsureLayout()
        {
            if (!dirty) return;
            dirty = false;
            buffer.Length = 0;
            flatRuns.Clear();
            foreach (var t in tables)
                foreach (var r in t.rows)
                    foreach (var c in r.cells) c.start = c.end = new ParagraphIndex(-1);
            for (int p = 0; p < paragraphs.Count; p++)
            {
                var par = paragraphs[p];
                par.PieceTable = this;
                par.index = new ParagraphIndex(p);
                par.logPosition = buffer.Length;
                par.firstRun = new RunIndex(flatRuns.Count);
                foreach (var run in par.runs)
                {
                    run.paragraph = par;
                    run.startIndex = buffer.Length;
                    run.index = new RunIndex(flatRuns.Count);
                    flatRuns.Add(run);
                    buffer.Append(run.text);
                }
                par.lastRun = new RunIndex(flatRuns.Count - 1);
                if (par.cell != null)
                {
                    if (par.cell.start.Value < 0) par.cell.start = par.index;
                    par.cell.end = par.index;
                }
                par.length = buffer.Length - par.logPosition;
            }
            // Tables keep only the cells and rows that still hold paragraphs, in document order.
            foreach (var table in tables) table.Layout();
            tables.RemoveAll(t => t.Rows.Count == 0);
            tables.Sort((a, b) => a.StartParagraphIndex.CompareTo(b.StartParagraphIndex));
            fields.RemoveAll(f => !f.IsAlive);
            fields.Sort((a, b) => a.Start.CompareTo(b.Start));
        }

        #region positions
        internal interface IAnchor
        {
            int Position { get; set; }
            bool StickRight { get; }
        }

        internal void AddAnchor(IAnchor anchor)
        {
            if (anchors.Count >= anchorPrune)
            {
                anchors.RemoveAll(w => !w.IsAlive);
                anchorPrune = Math.Max(256, anchors.Count * 2);
            }
            anchors.Add(new WeakReference(anchor));
        }

        void ShiftAnchors(int pos, int delta)
        {
            foreach (var w in anchors)
            {
                var a = w.Target as IAnchor;
                if (a == null) continue;
                if (delta > 0)
                {
                    if (a.Position > pos || (a.Position == pos && a.StickRight)) a.Position += delta;
                }
                else
                {
                    int end = pos - delta;
                    if (a.Position >= end) a.Position += delta;
                    else if (a.Position > pos) a.Position = pos;
                }
            }
        }

        /// <summary>Finds the paragraph holding a position and the run index (inside the paragraph) and offset there.</summary>
        internal Paragraph Locate(int pos, out int runAt, out int offset)
        {
            EnsureLayout();
            pos = Math.Max(0, Math.Min(pos, buffer.Length - 1));
            int lo = 0, hi = paragraphs.Count - 1;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (paragraphs[mid].logPosition <= pos) lo = mid; else hi = mid - 1;
            }
            var par = paragraphs[lo];
            int at = par.logPosition;
            for (int i = 0; i < par.runs.Count; i++)
            {
                int len = par.runs[i].text.Length;
                if (pos < at + len) { runAt = i; offset = pos - at; return par; }
                at += len;
            }
            runAt = par.runs.Count - 1;
            offset = 0;
            return par;
        }

        public Paragraph FindParagraph(int pos)
        {
            int r, o;
            return Locate(pos, out r, out o);
        }

        /// <summary>Splits the run at a position so that a run starts there; returns that run's index inside its paragraph.</summary>
        internal int SplitAt(int pos, out Paragraph par)
        {
            int at, offset;
            par = Locate(pos, out at, out offset);
            if (offset == 0) return at;
            var run = par.runs[at];
            var tail = run.CloneEmpty();
            tail.text = run.text.Substring(offset);
            run.text = run.text.Substring(0, offset);
            par.InsertRun(at + 1, tail);
            dirty = true;
            return at + 1;
        }
        #endregion

        #region editing
        internal void BeforeChange()
        {
            if (IsMain) DocumentModel.History.Mark();
        }

        /// <summary>Inserts text; line ends start new paragraphs. The text takes the formatting given, else that of the text before it.</summary>
        public int InsertText(int pos, string text, CharacterFormattingInfo formatting = null)
        {
            if (string.IsNullOrEmpty(text)) return 0;
            BeforeChange();
            EnsureLayout();
            pos = Math.Max(0, Math.Min(pos, buffer.Length - 1));
            string normalized = text.Replace("\r\n", "\r").Replace('\n', '\r');
            int cursor = pos;
            var parts = normalized.Split(ParagraphMark);
            for (int i = 0; i < parts.Length; i++)
            {
                if (i > 0) { SplitParagraph(cursor); cursor++; }
                if (parts[i].Length > 0) { InsertPlain(cursor, parts[i], formatting); cursor += parts[i].Length; }
            }
            dirty = true;
            ShiftAnchors(pos, normalized.Length);
            Changed();
            return normalized.Length;
        }

        void InsertPlain(int pos, string text, CharacterFormattingInfo formatting)
        {
            Paragraph par;
            int at = SplitAt(pos, out par);
            TextRunBase before = at > 0 ? par.runs[at - 1] : null;
            if (formatting == null && before != null && before.IsText)
            {
                before.text += text;
            }
            else
            {
                var source = formatting ?? (before != null ? before.info : par.runs[at].info);
                par.InsertRun(at, new TextRun(text, source));
            }
            dirty = true;
        }

        /// <summary>Inserts a run (a field mark or a picture) at a position.</summary>
        internal TextRunBase InsertSpecialRun(int pos, TextRunBase run)
        {
            BeforeChange();
            Paragraph par;
            int at = SplitAt(pos, out par);
            if (run.info == null || run.info.FontName == null) run.info = (at > 0 ? par.runs[at - 1] : par.runs[at]).info.Clone();
            par.InsertRun(at, run);
            dirty = true;
            ShiftAnchors(pos, run.text.Length);
            Changed();
            return run;
        }

        /// <summary>Ends the paragraph at a position: the text before it becomes a new paragraph with the same formatting and cell.</summary>
        void SplitParagraph(int pos)
        {
            Paragraph par;
            int at = SplitAt(pos, out par);
            var markFormatting = at > 0 ? par.runs[at - 1].info : par.runs[at].info;
            var head = new Paragraph(this, par.info, markFormatting) { cell = par.cell };
            head.runs.Clear();
            for (int i = 0; i < at; i++) head.AddRun(par.runs[i]);
            head.AddRun(new ParagraphRun(markFormatting));
            par.runs.RemoveRange(0, at);
            paragraphs.Insert(paragraphs.IndexOf(par), head);
            dirty = true;
        }

        /// <summary>Inserts a paragraph mark at a position.</summary>
        public void InsertParagraph(int pos)
        {
            BeforeChange();
            EnsureLayout();
            pos = Math.Max(0, Math.Min(pos, buffer.Length - 1));
            SplitParagraph(pos);
            ShiftAnchors(pos, 1);
            Changed();
        }

        /// <summary>
        /// Deletes text. A deleted paragraph mark joins the paragraph with the next one, except the document's last mark
        /// and marks ending a table cell; a table whose paragraphs are all covered goes whole.
        /// </summary>
        public void Delete(int pos, int length)
        {
            EnsureLayout();
            if (length <= 0) return;
            BeforeChange();
            pos = Math.Max(0, pos);
            int end = Math.Min(pos + length, buffer.Length);
            if (end <= pos) return;
            int before = buffer.Length;
            Paragraph p1, p2;
            SplitAt(pos, out p1);
            if (end < buffer.Length) SplitAt(end, out p2);
            dirty = true;
            EnsureLayout();
            // whole tables inside the range
            foreach (var table in tables.ToList())
            {
                var first = paragraphs[table.StartParagraphIndex.Value];
                var last = paragraphs[table.EndParagraphIndex.Value];
                if (first.logPosition >= pos && last.logPosition + last.length <= end)
                {
                    for (int i = table.EndParagraphIndex.Value; i >= table.StartParagraphIndex.Value; i--) paragraphs.RemoveAt(i);
                    tables.Remove(table);
                    dirty = true;
                }
            }
            EnsureLayout();
            var joins = new List<Paragraph>();
            foreach (var par in paragraphs.ToList())
            {
                if (par.logPosition >= end || par.logPosition + par.length <= pos) continue;
                int at = par.logPosition;
                foreach (var run in par.runs.ToList())
                {
                    int rs = at, re = at + run.text.Length;
                    at = re;
                    if (rs < pos || re > end) continue;
                    if (run is ParagraphRun) joins.Add(par);
                    else { par.runs.Remove(run); run.paragraph = null; }
                }
            }
            foreach (var par in joins)
            {
                int i = paragraphs.IndexOf(par);
                if (i < 0 || i == paragraphs.Count - 1) continue;
                var next = paragraphs[i + 1];
                if (par.cell != next.cell) continue;
                var mark = par.runs[par.runs.Count - 1];
                mark.paragraph = null;
                par.runs.RemoveAt(par.runs.Count - 1);
                for (int k = par.runs.Count - 1; k >= 0; k--) next.InsertRun(0, par.runs[k]);
                paragraphs.RemoveAt(i);
                DocumentModel.ParagraphRemoved(par, next);
            }
            MergeRuns();
            dirty = true;
            EnsureLayout();
            ShiftAnchors(pos, buffer.Length - before);
            Changed();
        }

        /// <summary>Joins neighbouring text runs of equal formatting and drops empty ones.</summary>
        void MergeRuns()
        {
            foreach (var par in paragraphs)
            {
                for (int i = par.runs.Count - 1; i >= 0; i--)
                {
                    var run = par.runs[i];
                    if (run.IsText && run.text.Length == 0) { par.runs.RemoveAt(i); continue; }
                    if (i > 0 && run.IsText && par.runs[i - 1].IsText && SameFormatting(run.info, par.runs[i - 1].info))
                    {
                        par.runs[i - 1].text += run.text;
                        par.runs.RemoveAt(i);
                    }
                }
            }
        }

        static bool SameFormatting(CharacterFormattingInfo a, CharacterFormattingInfo b)
        {
            return a.FontName == b.FontName && a.DoubleFontSize == b.DoubleFontSize && a.FontBold == b.FontBold && a.FontItalic == b.FontItalic
                && a.FontUnderlineType == b.FontUnderlineType && a.FontStrikeoutType == b.FontStrikeoutType && a.AllCaps == b.AllCaps
                && a.Hidden == b.Hidden && a.Script == b.Script && a.ForeColor == b.ForeColor && a.BackColor == b.BackColor
                && a.UnderlineColor == b.UnderlineColor && a.StyleName == b.StyleName;
        }

        /// <summary>Runs covering a range, split at its ends.</summary>
        internal List<TextRunBase> RunsIn(int pos, int length, bool split)
        {
            EnsureLayout();
            int end = Math.Min(pos + length, buffer.Length);
            if (split && length > 0)
            {
                Paragraph p;
                SplitAt(pos, out p);
                if (end < buffer.Length) SplitAt(end, out p);
                EnsureLayout();
            }
            var result = new List<TextRunBase>();
            foreach (var run in flatRuns)
            {
                int rs = run.startIndex, re = rs + run.text.Length;
                if (length <= 0 ? (pos >= rs && pos < re) : (re > pos && rs < end)) result.Add(run);
            }
            return result;
        }

        internal IEnumerable<Paragraph> ParagraphsIn(int pos, int length)
        {
            EnsureLayout();
            int end = pos + Math.Max(length, 1);
            return paragraphs.Where(p => p.logPosition < end && p.logPosition + p.length > pos).ToList();
        }

        /// <summary>The visible text of a range: field marks and hidden field codes are left out, paragraph marks become line ends.</summary>
        internal string GetVisibleText(int pos, int length)
        {
            EnsureLayout();
            pos = Math.Max(0, Math.Min(pos, buffer.Length));
            int end = Math.Max(pos, Math.Min(pos + length, buffer.Length));
            var hidden = new List<KeyValuePair<int, int>>();
            foreach (var f in fields)
                if (!f.ShowCodes) hidden.Add(new KeyValuePair<int, int>(f.CodeStart, f.CodeEnd));
            var sb = new StringBuilder(end - pos);
            for (int i = pos; i < end; i++)
            {
                char c = buffer[i];
                if (c == FieldStartMark || c == FieldSeparatorMark || c == FieldEndMark) continue;
                if (hidden.Count > 0 && hidden.Any(h => i >= h.Key && i < h.Value)) continue;
                if (c == ParagraphMark) { sb.Append("\r\n"); continue; }
                sb.Append(c);
            }
            return sb.ToString();
        }

        internal void Clear()
        {
            EnsureLayout();
            foreach (var r in flatRuns) r.paragraph = null;
            paragraphs.Clear();
            tables.Clear();
            fields.Clear();
            bookmarks.Clear();
            paragraphs.Add(new Paragraph(this, null, DocumentModel.DefaultCharacterFormatting));
            dirty = true;
            foreach (var w in anchors) { var a = w.Target as IAnchor; if (a != null) a.Position = 0; }
            Changed();
        }

        /// <summary>Inserts a field with the given code and an empty result.</summary>
        internal Field InsertField(int pos, string code)
        {
            BeforeChange();
            DocumentModel.BeginUpdate();
            try
            {
                var start = (FieldCodeStartRun)InsertSpecialRun(pos, new FieldCodeStartRun(null));
                int len = code != null ? InsertText(pos + 1, code, start.info) : 0;
                var sep = (FieldCodeEndRun)InsertSpecialRun(pos + 1 + len, new FieldCodeEndRun(start.info));
                var end = (FieldResultEndRun)InsertSpecialRun(pos + 2 + len, new FieldResultEndRun(start.info));
                var field = new Field(this, start, sep, end);
                fields.Add(field);
                dirty = true;
                return field;
            }
            finally { DocumentModel.EndUpdate(); }
        }

        /// <summary>Inserts a table of empty cells before the paragraph at a position (splitting it there when the position is inside it).</summary>
        internal Table InsertTable(int pos, int rowCount, int columnCount)
        {
            BeforeChange();
            EnsureLayout();
            var par = FindParagraph(pos);
            if (pos > par.logPosition && pos < par.logPosition + par.length - 1 || par.cell != null && pos > par.logPosition)
            {
                InsertParagraph(pos);
                EnsureLayout();
                par = FindParagraph(pos + 1);
            }
            int at = paragraphs.IndexOf(par);
            var table = new Table(this);
            var format = par.runs[0].info;
            var inserted = 0;
            for (int r = 0; r < rowCount; r++)
            {
                var row = new TableRow(table);
                for (int c = 0; c < columnCount; c++)
                {
                    var cell = new TableCell(row) { PreferredWidth = 9000 / Math.Max(1, columnCount) };
                    row.cells.Add(cell);
                    var p = new Paragraph(this, par.info, format) { cell = cell };
                    p.info.NumberingListIndex = -1;
                    paragraphs.Insert(at + inserted++, p);
                }
                table.rows.Add(row);
            }
            tables.Add(table);
            dirty = true;
            EnsureLayout();
            ShiftAnchors(paragraphs[at].logPosition, inserted);
            Changed();
            return table;
        }

        internal TextRunBase RunAt(int i) { EnsureLayout(); return i >= 0 && i < flatRuns.Count ? flatRuns[i] : null; }
        internal int RunCount { get { EnsureLayout(); return flatRuns.Count; } }
        #endregion
    }

    public class RunCollection : IEnumerable<TextRunBase>
    {
        readonly PieceTable owner;
        internal RunCollection(PieceTable owner) { this.owner = owner; }
        public TextRunBase this[RunIndex index] { get { return owner.RunAt(index.Value); } }
        public int Count { get { return owner.RunCount; } }
        public RunIndex Last { get { return new RunIndex(owner.RunCount - 1); } }
        public IEnumerator<TextRunBase> GetEnumerator() { for (int i = 0; i < owner.RunCount; i++) yield return owner.RunAt(i); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ModelParagraphCollection : IEnumerable<Paragraph>
    {
        readonly PieceTable owner;
        internal ModelParagraphCollection(PieceTable owner) { this.owner = owner; }
        public Paragraph this[ParagraphIndex index] { get { owner.EnsureLayout(); return owner.paragraphs[index.Value]; } }
        public int Count { get { return owner.paragraphs.Count; } }
        public Paragraph First { get { return owner.paragraphs[0]; } }
        public Paragraph Last { get { return owner.paragraphs[owner.paragraphs.Count - 1]; } }
        public IEnumerator<Paragraph> GetEnumerator() { owner.EnsureLayout(); return owner.paragraphs.ToList().GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
