// Stand-in for DevExpress XtraRichEdit's internal model (building documents, copying content between them), written for this project.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Office.Model;

namespace DevExpress.XtraRichEdit.Model
{
    /// <summary>Builds a document from the front to the end; the readers of the file formats use it.</summary>
    internal class ModelBuilder
    {
        readonly PieceTable pt;
        Paragraph current;
        readonly Stack<TextRunBase[]> openFields = new Stack<TextRunBase[]>();
        Table table;
        TableRow row;

        internal ModelBuilder(DocumentModel model)
        {
            Model = model;
            pt = model.MainPieceTable;
            current = pt.paragraphs[0];
        }

        internal DocumentModel Model { get; private set; }
        internal TableCell Cell { get; set; }
        internal Paragraph Current { get { return current; } }

        internal void AddText(string text, CharacterFormattingInfo info)
        {
            if (string.IsNullOrEmpty(text)) return;
            var runs = current.runs;
            var last = runs.Count > 1 ? runs[runs.Count - 2] : null;
            if (last != null && last.IsText && ReferenceEquals(last.info, info)) last.text += text;
            else current.InsertRun(runs.Count - 1, new TextRun(text, info) { info = info });
            pt.Changed();
        }

        internal void AddRun(TextRunBase run) { current.InsertRun(current.runs.Count - 1, run); pt.Changed(); }

        internal void AddPicture(System.Drawing.Image image, System.Drawing.Size? sizeInDocuments, CharacterFormattingInfo info)
        {
            var run = new InlinePictureRun(new OfficeImage(image), info);
            if (sizeInDocuments.HasValue) run.ActualSize = sizeInDocuments.Value;
            AddRun(run);
        }

        internal void BeginField(CharacterFormattingInfo info) { var s = new FieldCodeStartRun(info); AddRun(s); openFields.Push(new TextRunBase[] { s, null }); }

        internal void FieldSeparator(CharacterFormattingInfo info)
        {
            if (openFields.Count == 0 || openFields.Peek()[1] != null) return;
            var sep = new FieldCodeEndRun(info);
            AddRun(sep);
            openFields.Peek()[1] = sep;
        }

        internal void EndField(CharacterFormattingInfo info)
        {
            if (openFields.Count == 0) return;
            if (openFields.Peek()[1] == null) FieldSeparator(info);
            var f = openFields.Pop();
            var end = new FieldResultEndRun(info);
            AddRun(end);
            pt.fields.Add(new Field(pt, (FieldCodeStartRun)f[0], (FieldCodeEndRun)f[1], end));
        }

        /// <summary>Ends the current paragraph with the given formatting and starts the next.</summary>
        internal void EndParagraph(ParagraphFormattingInfo info, CharacterFormattingInfo markInfo = null)
        {
            if (info != null) current.info = info.Clone();
            if (markInfo != null) current.runs[current.runs.Count - 1].info = markInfo.Clone();
            current.cell = Cell;
            var next = new Paragraph(pt, null, markInfo ?? current.runs[current.runs.Count - 1].info);
            pt.paragraphs.Add(next);
            current = next;
            pt.Changed();
        }

        internal Table BeginTable() { table = new Table(pt); pt.tables.Add(table); return table; }
        internal TableRow BeginRow() { row = new TableRow(table); table.rows.Add(row); return row; }
        internal TableCell BeginCell() { Cell = new TableCell(row); row.cells.Add(Cell); return Cell; }

        /// <summary>Ends a cell; a cell left without a paragraph gets an empty one.</summary>
        internal void EndCell()
        {
            if (Cell != null && !pt.paragraphs.Any(p => p.cell == Cell)) EndParagraph(null);
            Cell = null;
        }

        internal void EndTable() { table = null; row = null; Cell = null; }

        /// <summary>Ends a section after the paragraph just ended; its page settings are returned for the reader to set.</summary>
        internal Section EndSection()
        {
            var last = pt.paragraphs.Count > 1 ? pt.paragraphs[pt.paragraphs.Count - 2] : pt.paragraphs[0];
            var s = Model.sections[Model.sections.Count - 1];
            var next = new Section(Model, current);
            next.CopyPageFrom(s);
            s.lastParagraph = last;
            Model.sections.Add(next);
            return s;
        }

        /// <summary>Drops the empty paragraph left after the last one read, unless a table needs it after itself.</summary>
        internal DocumentModel Finish()
        {
            var paras = pt.paragraphs;
            if (paras.Count > 1 && current.runs.Count == 1 && paras[paras.Count - 2].cell == null)
            {
                var prev = paras[paras.Count - 2];
                paras.RemoveAt(paras.Count - 1);
                Model.ParagraphRemoved(current, prev);
            }
            foreach (var s in Model.sections.ToList())
                if (Model.sections.Count(x => x.lastParagraph == s.lastParagraph) > 1 && s != Model.sections.Last(x => x.lastParagraph == s.lastParagraph))
                    Model.sections.Remove(s);
            pt.Changed();
            pt.EnsureLayout();
            Model.History.Clear();
            return Model;
        }
    }

    public partial class DocumentModel
    {
        /// <summary>Takes over the main text, sections, lists, colours and comments of another model.</summary>
        internal void Adopt(DocumentModel other)
        {
            BeginUpdate();
            History.Suspended = true;
            try
            {
                var pt = MainPieceTable;
                var src = other.MainPieceTable;
                src.EnsureLayout();
                pt.Clear();
                pt.paragraphs.Clear();
                foreach (var p in src.paragraphs) { p.PieceTable = pt; pt.paragraphs.Add(p); }
                pt.tables.AddRange(src.tables.Select(t => t.MoveTo(pt)));
                pt.fields.AddRange(src.fields.Select(f => new Field(pt, f.startRun, f.separatorRun, f.endRun) { ShowCodes = f.ShowCodes }));
                pt.bookmarks.AddRange(src.bookmarks);
                sections.Clear();
                foreach (var s in other.sections)
                {
                    var n = new Section(this, s.lastParagraph);
                    n.CopyPageFrom(s);
                    sections.Add(n);
                }
                numberingLists.Clear();
                numberingLists.AddRange(other.numberingLists);
                comments.Clear();
                comments.AddRange(other.comments);
                paragraphStyles.Clear();
                paragraphStyles.AddRange(other.paragraphStyles);
                DefaultCharacterFormatting = other.DefaultCharacterFormatting.Clone();
                src.paragraphs.Clear();
                src.paragraphs.Add(new Paragraph(src, null, null));
                pt.Changed();
            }
            finally
            {
                History.Suspended = false;
                EndUpdate();
                History.Clear();
            }
        }
    }

    public partial class PieceTable
    {
        /// <summary>
        /// Copies a range of another piece table (runs with their formatting, paragraph marks with the paragraph's
        /// formatting, table cells, fields and pictures) to a position; returns the length inserted.
        /// </summary>
        internal int InsertContent(int pos, PieceTable source, int start, int end)
        {
            source.EnsureLayout();
            EnsureLayout();
            int before = DocumentEndLogPosition;
            var copy = new List<Paragraph>();
            foreach (var p in source.paragraphs)
            {
                if (p.logPosition >= end || p.logPosition + p.length <= start) continue;
                var c = new Paragraph(this, p.info, null) { cell = p.cell };
                c.runs.Clear();
                int at = p.logPosition;
                foreach (var r in p.runs)
                {
                    int rs = at, re = at + r.text.Length;
                    at = re;
                    if (re <= start || rs >= end) continue;
                    var rc = r.CloneEmpty();
                    rc.info = r.info.Clone();
                    rc.text = r.text.Substring(Math.Max(0, start - rs), Math.Min(re, end) - Math.Max(rs, start));
                    c.AddRun(rc);
                }
                copy.Add(c);
            }
            if (copy.Count == 0) return 0;
            BeforeChange();
            DocumentModel.BeginUpdate();
            try
            {
                // cells of the source tables get copies in this piece table
                var cellMap = new Dictionary<TableCell, TableCell>();
                foreach (var t in source.tables.Where(t => copy.Any(c => c.cell != null && c.cell.Table == t)))
                    tables.Add(t.CloneStructure(cellMap, this));
                foreach (var c in copy) c.cell = c.cell != null && cellMap.ContainsKey(c.cell) ? cellMap[c.cell] : null;

                Paragraph target;
                int at0 = SplitAt(Math.Max(0, Math.Min(pos, buffer.Length - 1)), out target);
                bool lastComplete = copy[copy.Count - 1].runs.Count > 0 && copy[copy.Count - 1].runs[copy[copy.Count - 1].runs.Count - 1] is ParagraphRun;
                int index = paragraphs.IndexOf(target);
                var headRuns = target.runs.Take(at0).ToList();
                var tailRuns = target.runs.Skip(at0).ToList();
                var created = new List<Paragraph>();
                for (int i = 0; i < copy.Count; i++)
                {
                    var c = copy[i];
                    bool complete = c.runs.Count > 0 && c.runs[c.runs.Count - 1] is ParagraphRun;
                    if (complete) created.Add(c);
                    else
                    {
                        // an unfinished last paragraph joins the text after the position
                        for (int k = c.runs.Count - 1; k >= 0; k--) tailRuns.Insert(0, c.runs[k]);
                    }
                }
                if (created.Count > 0)
                {
                    // the first copied paragraph starts with the text before the position
                    for (int k = headRuns.Count - 1; k >= 0; k--) created[0].InsertRun(0, headRuns[k]);
                    foreach (var p in created) if (p.cell == null) p.cell = target.cell;
                    target.runs.Clear();
                    foreach (var r in tailRuns) target.AddRun(r);
                    paragraphs.InsertRange(index, created);
                }
                else
                {
                    target.runs.Clear();
                    foreach (var r in headRuns) target.AddRun(r);
                    foreach (var r in tailRuns) target.AddRun(r);
                }
                foreach (var p in created) foreach (var r in p.runs.ToList()) r.paragraph = p;
                foreach (var r in target.runs) r.paragraph = target;
                // fields whose three marks were copied
                var starts = new Stack<TextRunBase[]>();
                foreach (var r in created.SelectMany(p => p.runs).Concat(target.runs))
                {
                    if (r is FieldCodeStartRun) starts.Push(new TextRunBase[] { r, null });
                    else if (r is FieldCodeEndRun && starts.Count > 0) starts.Peek()[1] = r;
                    else if (r is FieldResultEndRun && starts.Count > 0)
                    {
                        var f = starts.Pop();
                        if (f[1] != null && !fields.Any(x => x.startRun == f[0])) fields.Add(new Field(this, (FieldCodeStartRun)f[0], (FieldCodeEndRun)f[1], (FieldResultEndRun)r));
                    }
                }
                dirty = true;
                EnsureLayout();
                int inserted = DocumentEndLogPosition - before;
                ShiftAnchors(pos, inserted);
                Changed();
                return inserted;
            }
            finally { DocumentModel.EndUpdate(); }
        }
    }
}
