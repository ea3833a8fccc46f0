// Stand-in for Aspose.Words, written for this project from its callers: lays the node tree out
// on pages (paragraph lines with wrapping and alignment, tables, pictures, footnotes, headers
// and footers) as drawing operations that the PDF and picture writers render.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Markup;
using Aspose.Words.Notes;
using Aspose.Words.Tables;
using PdfSharp.Drawing;

namespace Aspose.Words
{
    internal abstract class LOp { internal double X, Y; internal abstract LOp Moved(double dx, double dy); }

    internal sealed class TextOp : LOp
    {
        internal string Text, Family; internal double Size; internal bool Bold, Italic; internal Color Color;
        internal override LOp Moved(double dx, double dy) { var o = (TextOp)MemberwiseClone(); o.X += dx; o.Y += dy; return o; }
    }

    internal sealed class LineOp : LOp
    {
        internal double X2, Y2, Width; internal Color Color;
        internal override LOp Moved(double dx, double dy) { var o = (LineOp)MemberwiseClone(); o.X += dx; o.Y += dy; o.X2 += dx; o.Y2 += dy; return o; }
    }

    internal sealed class RectOp : LOp
    {
        internal double W, H; internal Color Fill;
        internal override LOp Moved(double dx, double dy) { var o = (RectOp)MemberwiseClone(); o.X += dx; o.Y += dy; return o; }
    }

    internal sealed class ImageOp : LOp
    {
        internal double W, H; internal byte[] Data;
        internal override LOp Moved(double dx, double dy) { var o = (ImageOp)MemberwiseClone(); o.X += dx; o.Y += dy; return o; }
    }

    internal sealed class LinkOp : LOp
    {
        internal double W, H; internal string Url, Bookmark;
        internal override LOp Moved(double dx, double dy) { var o = (LinkOp)MemberwiseClone(); o.X += dx; o.Y += dy; return o; }
    }

    internal sealed class MarkOp : LOp
    {
        internal string Name;
        internal override LOp Moved(double dx, double dy) { var o = (MarkOp)MemberwiseClone(); o.X += dx; o.Y += dy; return o; }
    }

    internal sealed class LPage
    {
        internal double W, H;
        internal readonly List<LOp> Ops = new List<LOp>();
        internal Section Section;
        internal int Number, IndexInSection;
        internal readonly List<LBox> Notes = new List<LBox>();
    }

    /// <summary>A piece of laid-out content of known height: a paragraph line, a table row or a spacer.</summary>
    internal sealed class LBox
    {
        internal double Height;
        internal readonly List<LOp> Ops = new List<LOp>();
        internal readonly List<Footnote> Notes = new List<Footnote>();
        internal bool BreakBefore, Spacer;
    }

    internal sealed class PageLayout
    {
        readonly Document doc;
        readonly List<LPage> pages = new List<LPage>();
        readonly Dictionary<Footnote, string> noteMarks = new Dictionary<Footnote, string>();
        readonly List<Footnote> endnotes = new List<Footnote>();
        int noteCounter;
        LPage page;
        double y, top, bottom, left, width, reserved;
        int pageNoForFields = 1, totalPages = 1;

        static readonly Dictionary<Document, Tuple<int, PageLayout>> cache = new Dictionary<Document, Tuple<int, PageLayout>>();

        internal static List<LPage> Pages(Document doc)
        {
            lock (cache)
            {
                if (cache.TryGetValue(doc, out var c) && c.Item1 == doc.version) return c.Item2.pages;
                var l = new PageLayout(doc);
                l.Run();
                if (cache.Count > 8) cache.Clear();
                cache[doc] = Tuple.Create(doc.version, l);
                return l.pages;
            }
        }

        PageLayout(Document doc) { this.doc = doc; noteCounter = doc.FootnoteOptions.StartNumber - 1; }

        void Run()
        {
            FontFiles.Ensure();
            int number = 1;
            foreach (Section s in doc.Sections)
            {
                var ps = s.PageSetup;
                if (doc.FootnoteOptions.RestartRule == FootnoteNumberingRule.RestartSection) noteCounter = doc.FootnoteOptions.StartNumber - 1;
                if (ps.RestartPageNumbering) number = ps.PageStartingNumber;
                bool continuous = page != null && ps.SectionStart == SectionStart.Continuous;
                if (!continuous) NewPage(s, ref number);
                else { page.Section = page.Section ?? s; }
                left = ps.LeftMargin; width = Math.Max(20, ps.PageWidth - ps.LeftMargin - ps.RightMargin);
                if (s.Body != null)
                    foreach (var box in Blocks(s.Body.children, width))
                        Place(box, s, ref number);
            }
            if (page == null) { var s = doc.FirstSection ?? new Section(doc); NewPage(s, ref number); }
            if (endnotes.Count > 0)
            {
                var s = page.Section;
                foreach (var n in endnotes)
                    foreach (var box in NoteBoxes(n, width)) Place(box, s, ref number);
            }
            FinishPage();
            totalPages = pages.Count;
            foreach (var p in pages) HeadersFooters(p);
        }

        void NewPage(Section s, ref int number)
        {
            FinishPage();
            var ps = s.PageSetup;
            page = new LPage { W = ps.PageWidth, H = ps.PageHeight, Section = s, Number = number++ };
            page.IndexInSection = pages.Count(p => p.Section == s);
            pages.Add(page);
            top = ps.TopMargin; bottom = ps.PageHeight - ps.BottomMargin; y = top; reserved = 0;
            pageNoForFields = page.Number;
        }

        void FinishPage()
        {
            if (page == null || page.Notes.Count == 0) return;
            double h = page.Notes.Sum(b => b.Height) + 8;
            double ny = bottom - h;
            page.Ops.Add(new LineOp { X = left, Y = ny + 3, X2 = left + 144, Y2 = ny + 3, Width = 0.5, Color = Color.Black });
            ny += 8;
            foreach (var b in page.Notes) { foreach (var o in b.Ops) page.Ops.Add(o.Moved(left, ny)); ny += b.Height; }
            page.Notes.Clear();
        }

        void Place(LBox box, Section s, ref int number)
        {
            if (box.BreakBefore && !(y <= top + 0.01 && page.Ops.Count == 0)) NewPage(s, ref number);
            if (box.Spacer && y <= top + 0.01) return;
            var notes = box.Notes.SelectMany(n => NoteBoxes(n, width)).ToList();
            double need = box.Height + notes.Sum(n => n.Height) + (notes.Count > 0 && reserved == 0 ? 8 : 0);
            if (y + need > bottom - reserved && y > top + 0.01)
            {
                NewPage(s, ref number);
                if (box.Spacer) return;
            }
            foreach (var o in box.Ops) page.Ops.Add(o.Moved(left, y));
            y += box.Height;
            if (notes.Count > 0) { if (reserved == 0) reserved = 8; reserved += notes.Sum(n => n.Height); page.Notes.AddRange(notes); }
        }

        #region Blocks

        IEnumerable<LBox> Blocks(IEnumerable<Node> nodes, double w)
        {
            foreach (var n in nodes)
            {
                if (n is Paragraph p) foreach (var b in ParagraphBoxes(p, w)) yield return b;
                else if (n is Table t) foreach (var b in TableBoxes(t, w)) yield return b;
                else if (n is StructuredDocumentTag sdt) foreach (var b in Blocks(sdt.children, w)) yield return b;
            }
        }

        /// <summary>Lays nodes out in one column without pages; returns the operations and the height.</summary>
        List<LOp> Stack(IEnumerable<Node> nodes, double w, out double height, List<Footnote> notes = null)
        {
            var ops = new List<LOp>(); double yy = 0;
            foreach (var b in Blocks(nodes, w))
            {
                foreach (var o in b.Ops) ops.Add(o.Moved(0, yy));
                yy += b.Height;
                notes?.AddRange(b.Notes);
            }
            height = yy;
            return ops;
        }

        IEnumerable<LBox> NoteBoxes(Footnote n, double w)
        {
            var mark = noteMarks.TryGetValue(n, out var m) ? m : n.ReferenceMark;
            bool first = true;
            foreach (var node in n.children)
            {
                if (node is Paragraph p)
                    foreach (var b in ParagraphBoxes(p, w, first ? mark : null)) yield return b;
                else foreach (var b in Blocks(new[] { node }, w)) yield return b;
                first = false;
            }
        }

        #endregion

        #region Paragraphs

        sealed class Piece
        {
            internal string Text = "";
            internal XFont Font; internal string Family; internal double Size; internal bool Bold, Italic, Underline, Strike;
            internal Color Color, Highlight; internal double Rise;
            internal double W, Asc, Desc;
            internal bool Space, Tab, LineBreak, PageBreak;
            internal byte[] Image;
            internal Footnote Note;
            internal string Url, Bookmark, Mark;
            internal Piece Copy() => (Piece)MemberwiseClone();
        }

        Piece Styled(Font f, string text)
        {
            bool sup = f.Superscript, sub = f.Subscript;
            double size = f.Size * (sup || sub ? 0.65 : 1);
            var p = new Piece
            {
                Text = f.AllCaps || f.SmallCaps ? text.ToUpperInvariant() : text,
                Family = f.Name, Size = size, Bold = f.Bold, Italic = f.Italic,
                Underline = f.Underline != Underline.None, Strike = f.StrikeThrough || f.DoubleStrikeThrough,
                Color = f.Color, Highlight = f.HighlightColor.IsEmpty ? f.Shading.BackgroundPatternColor : f.HighlightColor,
                Rise = sup ? -f.Size * 0.35 : sub ? f.Size * 0.14 : -f.Position
            };
            p.Font = FontFiles.Get(p.Family, size, p.Bold, p.Italic);
            var met = p.Font.Metrics;
            p.Asc = size * met.Ascent / met.UnitsPerEm - Math.Min(0, p.Rise);
            p.Desc = size * Math.Abs(met.Descent) / met.UnitsPerEm + Math.Max(0, p.Rise);
            p.W = p.Text.Length == 0 ? 0 : FontFiles.Width(p.Text, p.Font);
            return p;
        }

        void Collect(CompositeNode parent, List<Piece> pieces, ref int fieldDepth, Stack<string> codes, ref string url, ref string bookmark)
        {
            foreach (var n in parent.children)
            {
                if (n is FieldStart) { codes.Push(""); fieldDepth++; continue; }
                if (n is FieldSeparator)
                {
                    var code = codes.Count > 0 ? codes.Peek().Trim() : "";
                    var type = Field.TypeOf(code);
                    if (type == FieldType.FieldHyperlink)
                    {
                        var parts = code.Split('"');
                        if (code.Contains("\\l")) bookmark = parts.Length > 1 ? parts[1] : null; else url = parts.Length > 1 ? parts[1] : null;
                    }
                    if (codes.Count > 0) { codes.Pop(); codes.Push("\u0001" + code); }
                    continue;
                }
                if (n is FieldEnd) { if (codes.Count > 0) codes.Pop(); fieldDepth--; url = null; bookmark = null; continue; }
                bool inCode = codes.Count > 0 && !codes.Peek().StartsWith("\u0001");
                if (n is Run r)
                {
                    if (inCode) { var c = codes.Pop(); codes.Push(c + r.Text); continue; }
                    var f = r.Font;
                    if (f.Hidden) continue;
                    var text = r.Text ?? "";
                    var resultOf = codes.Count > 0 ? Field.TypeOf(codes.Peek().Substring(1)) : FieldType.FieldNone;
                    if (resultOf == FieldType.FieldPage) text = pageNoForFields.ToString();
                    else if (resultOf == FieldType.FieldNumPages) text = totalPages.ToString();
                    else if (resultOf == FieldType.FieldSectionPages) text = pages.Count(p => p.Section == page?.Section).ToString();
                    Split(text, f, pieces, url, bookmark);
                }
                else if (inCode) continue;
                else if (n is Footnote fn)
                {
                    string mark = fn.ReferenceMark;
                    if (string.IsNullOrEmpty(mark)) mark = (++noteCounter).ToString();
                    noteMarks[fn] = mark;
                    var pc = Styled(fn.Font, mark);
                    if (fn.FootnoteType == FootnoteType.Endnote) endnotes.Add(fn); else pc.Note = fn;
                    pieces.Add(pc);
                }
                else if (n is Shape s)
                {
                    if (s.ImageData.HasImage)
                        pieces.Add(new Piece { Image = s.ImageData.ImageBytes, W = s.Width, Asc = s.Height, Url = url, Bookmark = bookmark });
                }
                else if (n is BookmarkStart bs) pieces.Add(new Piece { Mark = bs.Name });
                else if (n is Comment) continue;
                else if (n is CompositeNode cn) Collect(cn, pieces, ref fieldDepth, codes, ref url, ref bookmark);
            }
        }

        void Split(string text, Font f, List<Piece> pieces, string url, string bookmark)
        {
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (c == ' ') { var p = Styled(f, " "); p.Space = true; p.Url = url; p.Bookmark = bookmark; pieces.Add(p); i++; continue; }
                if (c == '\t') { var p = Styled(f, ""); p.Tab = true; pieces.Add(p); i++; continue; }
                if (c == '\v' || c == '\n' || c == '\u000e' || c == '\r') { var p = Styled(f, ""); p.LineBreak = true; pieces.Add(p); i++; continue; }
                if (c == '\f') { pieces.Add(new Piece { PageBreak = true }); i++; continue; }
                int j = i;
                var sb = new System.Text.StringBuilder();
                while (j < text.Length && text[j] != ' ' && text[j] != '\t' && text[j] != '\v' && text[j] != '\n' && text[j] != '\r' && text[j] != '\f' && text[j] != '\u000e')
                {
                    char d = text[j];
                    if (d == '\u001e') sb.Append('-');
                    else if (d == '\u00ad' || d < ' ') { }
                    else sb.Append(d);
                    j++;
                }
                if (sb.Length > 0) { var p = Styled(f, sb.ToString()); p.Url = url; p.Bookmark = bookmark; pieces.Add(p); }
                i = j;
            }
        }

        sealed class Line { internal List<Piece> Pieces = new List<Piece>(); internal bool Hard; internal bool PageBreakAfter; }

        IEnumerable<LBox> ParagraphBoxes(Paragraph para, double w, string notePrefix = null)
        {
            var pf = para.ParagraphFormat;
            var pieces = new List<Piece>();
            if (notePrefix != null)
            {
                var nf = new Font(new PropBag(), () => para.StyleFont, doc); nf.Superscript = true;
                pieces.Add(Styled(nf, notePrefix)); var sp = Styled(para.ParagraphBreakFont, " "); sp.Space = true; pieces.Add(sp);
            }
            int depth = 0; string url = null, bm = null;
            Collect(para, pieces, ref depth, new Stack<string>(), ref url, ref bm);

            double li = pf.LeftIndent, ri = pf.RightIndent, fi = pf.FirstLineIndent;
            double avail = Math.Max(10, w - li - ri);
            var lines = new List<Line>();
            var cur = new Line();
            double x = 0;
            Func<double> cap = () => avail - (lines.Count == 0 ? fi : 0);
            int lastBreak = -1;
            foreach (var p in pieces)
            {
                if (p.PageBreak) { cur.Hard = true; cur.PageBreakAfter = true; lines.Add(cur); cur = new Line(); x = 0; lastBreak = -1; continue; }
                if (p.LineBreak) { cur.Pieces.Add(p); cur.Hard = true; lines.Add(cur); cur = new Line(); x = 0; lastBreak = -1; continue; }
                if (p.Tab) { double nx = NextTab(pf, x + li) - li; p.W = Math.Max(1, nx - x); }
                if (!p.Space && !p.Tab && x + p.W > cap() + 0.01 && cur.Pieces.Count > 0)
                {
                    if (lastBreak >= 0)
                    {
                        var carry = cur.Pieces.Skip(lastBreak + 1).ToList();
                        cur.Pieces.RemoveRange(lastBreak + 1, cur.Pieces.Count - lastBreak - 1);
                        lines.Add(cur); cur = new Line(); cur.Pieces.AddRange(carry);
                        x = carry.Sum(c => c.W);
                    }
                    else { lines.Add(cur); cur = new Line(); x = 0; }
                    lastBreak = -1;
                }
                if (!p.Space && !p.Tab && p.W > cap() && p.Image == null && p.Text.Length > 1 && cur.Pieces.Count == 0)
                {
                    // A word wider than the line is cut by characters.
                    foreach (var part in CutWord(p, cap())) { if (cur.Pieces.Count > 0) { lines.Add(cur); cur = new Line(); } cur.Pieces.Add(part); x = part.W; }
                    continue;
                }
                cur.Pieces.Add(p); x += p.W;
                if (p.Space || p.Tab || p.Image != null) lastBreak = cur.Pieces.Count - 1;
            }
            cur.Hard = true; lines.Add(cur);

            bool pending = pf.PageBreakBefore;
            if (pf.SpaceBefore > 0) { yield return new LBox { Height = pf.SpaceBefore, Spacer = true, BreakBefore = pending }; pending = false; }
            var breakFont = Styled(para.ParagraphBreakFont, "");
            for (int i = 0; i < lines.Count; i++)
            {
                var box = LineBox(lines[i], pf, i == 0, li, avail, fi, breakFont, i == lines.Count - 1 || lines[i].Hard);
                box.BreakBefore = pending;
                pending = lines[i].PageBreakAfter;
                yield return box;
            }
            if (pf.SpaceAfter > 0) yield return new LBox { Height = pf.SpaceAfter, Spacer = true };
            if (pending) yield return new LBox { BreakBefore = true };
        }

        static IEnumerable<Piece> CutWord(Piece p, double avail)
        {
            int start = 0;
            while (start < p.Text.Length)
            {
                int len = 1;
                while (start + len < p.Text.Length && FontFiles.Width(p.Text.Substring(start, len + 1), p.Font) <= avail) len++;
                var q = p.Copy(); q.Text = p.Text.Substring(start, len); q.W = FontFiles.Width(q.Text, q.Font);
                yield return q;
                start += len;
            }
        }

        static double NextTab(ParagraphFormat pf, double x)
        {
            foreach (var t in pf.TabStops) if (t.Position > x + 0.5) return t.Position;
            // Default tab stops fall every 36 points from the indent origin in this stub.
            // Aspose.Words takes that interval from Document.DefaultTabStop, so a document that
            // sets a different DefaultTabStop tabs differently here than in Aspose.Words.
            return (Math.Floor(x / 36) + 1) * 36;
        }

        LBox LineBox(Line line, ParagraphFormat pf, bool first, double li, double avail, double fi, Piece breakFont, bool last)
        {
            var ps = line.Pieces;
            double asc = ps.Count == 0 ? breakFont.Asc : ps.Max(p => p.Asc), desc = ps.Count == 0 ? breakFont.Desc : ps.Max(p => p.Desc);
            if (ps.All(p => p.Image == null && p.Text.Length == 0 && !p.Space)) { asc = Math.Max(asc, breakFont.Asc); desc = Math.Max(desc, breakFont.Desc); }
            double natural = asc + desc;
            double h;
            switch (pf.LineSpacingRule)
            {
                case LineSpacingRule.Exactly: h = pf.LineSpacing; break;
                case LineSpacingRule.AtLeast: h = Math.Max(pf.LineSpacing, natural * 1.07); break;
                default: h = natural * 1.07 * Math.Max(0.5, pf.LineSpacing / 12.0); break;
            }
            double baseline = pf.LineSpacingRule == LineSpacingRule.Exactly ? h * 0.8 : Math.Min(asc + (h - natural) * 0.1, h);
            int end = ps.Count; while (end > 0 && ps[end - 1].Space) end--;
            double used = ps.Take(end).Sum(p => p.W);
            double x0 = li + (first ? fi : 0);
            double room = avail - (first ? fi : 0);
            double extra = 0;
            var al = pf.Alignment;
            if (al == ParagraphAlignment.Center) x0 += Math.Max(0, (room - used) / 2);
            else if (al == ParagraphAlignment.Right) x0 += Math.Max(0, room - used);
            else if ((al == ParagraphAlignment.Justify || al == ParagraphAlignment.Distributed) && !last)
            {
                int spaces = ps.Take(end).Count(p => p.Space);
                if (spaces > 0 && !ps.Take(end).Any(p => p.Tab)) extra = Math.Max(0, (room - used) / spaces);
            }
            var box = new LBox { Height = h };
            double x = x0;
            for (int i = 0; i < ps.Count; i++)
            {
                var p = ps[i];
                if (p.Note != null) box.Notes.Add(p.Note);
                double pw = p.W + (p.Space && i < end ? extra : 0);
                if (p.Mark != null) box.Ops.Add(new MarkOp { X = x, Y = 0, Name = p.Mark });
                if (p.Image != null)
                    box.Ops.Add(new ImageOp { X = x, Y = baseline - p.Asc, W = p.W, H = p.Asc, Data = p.Image });
                else if (p.Text.Length > 0 && !p.Space)
                {
                    if (!p.Highlight.IsEmpty) box.Ops.Add(new RectOp { X = x, Y = baseline - p.Asc, W = pw, H = p.Asc + p.Desc, Fill = p.Highlight });
                    box.Ops.Add(new TextOp { X = x, Y = baseline + p.Rise, Text = p.Text, Family = p.Family, Size = p.Size, Bold = p.Bold, Italic = p.Italic, Color = p.Color });
                }
                if ((p.Underline || p.Strike) && (i < end) && pw > 0 && !p.Tab)
                {
                    var c = p.Color.IsEmpty ? Color.Black : p.Color;
                    if (p.Underline) box.Ops.Add(new LineOp { X = x, Y = baseline + p.Size * 0.12, X2 = x + pw, Y2 = baseline + p.Size * 0.12, Width = Math.Max(0.4, p.Size / 18), Color = c });
                    if (p.Strike) box.Ops.Add(new LineOp { X = x, Y = baseline - p.Size * 0.28, X2 = x + pw, Y2 = baseline - p.Size * 0.28, Width = Math.Max(0.4, p.Size / 18), Color = c });
                }
                if ((p.Url != null || p.Bookmark != null) && pw > 0)
                    box.Ops.Add(new LinkOp { X = x, Y = baseline - p.Asc, W = pw, H = p.Asc + p.Desc, Url = p.Url, Bookmark = p.Bookmark });
                x += pw;
            }
            return box;
        }

        #endregion

        #region Tables

        static double CellWidth(Cell c, double tableWidth)
        {
            var pw = c.CellFormat.PreferredWidth;
            if (pw.Type == PreferredWidthType.Percent) return tableWidth * pw.Value / 100;
            if (pw.Type == PreferredWidthType.Points) return pw.Value;
            var w = c.CellFormat.Width;
            return w > 0 ? w : double.NaN;
        }

        sealed class CellPlace { internal Cell Cell; internal double X, W; internal List<LOp> Ops; internal double ContentH; internal int Row; internal int Span = 1; }

        IEnumerable<LBox> TableBoxes(Table t, double avail)
        {
            var rows = t.children.OfType<Row>().ToList();
            if (rows.Count == 0) yield break;
            double tw;
            var tp = t.PreferredWidth;
            if (tp.Type == PreferredWidthType.Percent) tw = avail * tp.Value / 100;
            else if (tp.Type == PreferredWidthType.Points) tw = tp.Value;
            else
            {
                var sums = rows.Select(r => r.children.OfType<Cell>().Select(c => CellWidth(c, avail)).ToList()).Where(l => l.All(v => !double.IsNaN(v))).Select(l => l.Sum()).ToList();
                tw = sums.Count > 0 ? Math.Min(avail, sums.Max()) : avail;
            }
            tw = Math.Max(10, Math.Min(tw, avail - Math.Max(0, t.LeftIndent)));
            double tx = t.LeftIndent + (t.Alignment == TableAlignment.Center ? (avail - tw) / 2 : t.Alignment == TableAlignment.Right ? avail - tw : 0);

            var grid = new List<List<CellPlace>>();
            var byCount = new Dictionary<int, List<double>>();
            for (int ri = 0; ri < rows.Count; ri++)
            {
                var cells = rows[ri].children.OfType<Cell>().ToList();
                var widths = cells.Select(c => CellWidth(c, tw)).ToList();
                // A row that gives no widths takes those of an earlier row with as many cells.
                if (widths.All(double.IsNaN) && byCount.TryGetValue(cells.Count, out var earlier)) widths = earlier.ToList();
                double known = widths.Where(v => !double.IsNaN(v)).Sum();
                int unknown = widths.Count(double.IsNaN);
                double share = unknown > 0 ? Math.Max(12, (tw - known) / unknown) : 0;
                for (int i = 0; i < widths.Count; i++) if (double.IsNaN(widths[i])) widths[i] = share;
                double total = widths.Sum();
                if (total > tw + 0.5 || (unknown == 0 && total < tw - 0.5 && tp.Type == PreferredWidthType.Percent)) for (int i = 0; i < widths.Count; i++) widths[i] *= tw / total;
                if (!byCount.ContainsKey(cells.Count)) byCount[cells.Count] = widths.ToList();
                var placed = new List<CellPlace>();
                double x = tx;
                for (int i = 0; i < cells.Count; i++)
                {
                    if (cells[i].CellFormat.HorizontalMerge == CellMerge.Previous && placed.Count > 0) { placed[placed.Count - 1].W += widths[i]; x += widths[i]; continue; }
                    placed.Add(new CellPlace { Cell = cells[i], X = x, W = widths[i], Row = ri });
                    x += widths[i];
                }
                grid.Add(placed);
            }

            // Contents, then vertical merges: a first cell spans the rows below whose cell at the same place continues it.
            var heights = new double[rows.Count];
            foreach (var row in grid)
                foreach (var cp in row)
                {
                    var cf = cp.Cell.CellFormat;
                    double lp = cf.LeftPadding, rp = cf.RightPadding;
                    cp.Ops = Stack(cp.Cell.children, Math.Max(5, cp.W - lp - rp), out var ch);
                    cp.ContentH = ch + cf.TopPadding + cf.BottomPadding;
                    if (cf.VerticalMerge == CellMerge.First)
                    {
                        for (int r = cp.Row + 1; r < grid.Count; r++)
                        {
                            var below = grid[r].FirstOrDefault(c => Math.Abs(c.X - cp.X) < 1);
                            if (below == null || below.Cell.CellFormat.VerticalMerge != CellMerge.Previous) break;
                            cp.Span++;
                        }
                    }
                }
            for (int r = 0; r < grid.Count; r++)
            {
                var rf = rows[r].RowFormat;
                double h = grid[r].Where(c => c.Span == 1 && c.Cell.CellFormat.VerticalMerge != CellMerge.Previous).Select(c => c.ContentH).DefaultIfEmpty(0).Max();
                h = Math.Max(h, 2);
                if (rf.HeightRule == HeightRule.Exactly && rf.Height > 0) h = rf.Height;
                else if (rf.HeightRule == HeightRule.AtLeast) h = Math.Max(h, rf.Height);
                heights[r] = h;
            }
            foreach (var cp in grid.SelectMany(r => r).Where(c => c.Span > 1))
            {
                double spanH = Enumerable.Range(cp.Row, cp.Span).Sum(r => heights[r]);
                if (cp.ContentH > spanH) heights[cp.Row + cp.Span - 1] += cp.ContentH - spanH;
            }

            for (int r = 0; r < grid.Count; r++)
            {
                var box = new LBox { Height = heights[r] };
                foreach (var cp in grid[r])
                {
                    var cf = cp.Cell.CellFormat;
                    bool continued = cf.VerticalMerge == CellMerge.Previous;
                    double h = cp.Span > 1 ? Enumerable.Range(cp.Row, cp.Span).Sum(i => heights[i]) : heights[r];
                    var shade = cf.Shading.BackgroundPatternColor;
                    if (!shade.IsEmpty && shade.A > 0 && !continued) box.Ops.Add(new RectOp { X = cp.X, Y = 0, W = cp.W, H = h, Fill = shade });
                    if (!continued)
                    {
                        double off = cf.TopPadding;
                        double inner = cp.ContentH - cf.TopPadding - cf.BottomPadding;
                        if (cf.VerticalAlignment == CellVerticalAlignment.Center) off = Math.Max(off, (h - inner) / 2);
                        else if (cf.VerticalAlignment == CellVerticalAlignment.Bottom) off = Math.Max(off, h - inner - cf.BottomPadding);
                        foreach (var o in cp.Ops) box.Ops.Add(o.Moved(cp.X + cf.LeftPadding, off));
                    }
                    bool nextContinues = r + 1 < grid.Count && grid[r + 1].Any(c => Math.Abs(c.X - cp.X) < 1 && c.Cell.CellFormat.VerticalMerge == CellMerge.Previous);
                    double bh = heights[r];
                    Edge(box, cp.Cell, t, BorderType.Top, r == 0, cp.X, 0, cp.X + cp.W, 0, continued);
                    Edge(box, cp.Cell, t, BorderType.Bottom, r == grid.Count - 1, cp.X, bh, cp.X + cp.W, bh, nextContinues);
                    Edge(box, cp.Cell, t, BorderType.Left, cp == grid[r][0], cp.X, 0, cp.X, bh, false);
                    Edge(box, cp.Cell, t, BorderType.Right, cp == grid[r][grid[r].Count - 1], cp.X + cp.W, 0, cp.X + cp.W, bh, false);
                }
                yield return box;
            }
        }

        static void Edge(LBox box, Cell c, Table t, BorderType side, bool outer, double x1, double y1, double x2, double y2, bool skip)
        {
            if (skip) return;
            Border b = c.bag.Values.ContainsKey("Borders." + side + ".LineStyle") ? c.CellFormat.Borders[side]
                : t.Borders[outer ? side : side == BorderType.Top || side == BorderType.Bottom ? BorderType.Horizontal : BorderType.Vertical];
            if (b.LineStyle == LineStyle.None) return;
            box.Ops.Add(new LineOp { X = x1, Y = y1, X2 = x2, Y2 = y2, Width = Math.Max(0.25, b.LineWidth), Color = b.Color.IsEmpty ? Color.Black : b.Color });
        }

        #endregion

        #region Headers and footers

        HeaderFooter Find(Section s, bool header, LPage p)
        {
            var ps = s.PageSetup;
            HeaderFooterType type = header ? HeaderFooterType.HeaderPrimary : HeaderFooterType.FooterPrimary;
            if (ps.DifferentFirstPageHeaderFooter && p.IndexInSection == 0) type = header ? HeaderFooterType.HeaderFirst : HeaderFooterType.FooterFirst;
            else if (ps.OddAndEvenPagesHeaderFooter && p.Number % 2 == 0) type = header ? HeaderFooterType.HeaderEven : HeaderFooterType.FooterEven;
            for (Node n = s; n != null; n = n.PreviousSibling)
                if (n is Section sec && sec.HeadersFooters[type] is HeaderFooter hf) return hf;
            return null;
        }

        void HeadersFooters(LPage p)
        {
            var s = p.Section; var ps = s.PageSetup;
            double w = Math.Max(20, ps.PageWidth - ps.LeftMargin - ps.RightMargin);
            pageNoForFields = p.Number;
            var saved = page; page = p;
            var h = Find(s, true, p);
            if (h != null)
            {
                var ops = Stack(h.children, w, out var hh);
                foreach (var o in ops) p.Ops.Add(o.Moved(ps.LeftMargin, ps.HeaderDistance));
            }
            var f = Find(s, false, p);
            if (f != null)
            {
                var ops = Stack(f.children, w, out var fh);
                foreach (var o in ops) p.Ops.Add(o.Moved(ps.LeftMargin, ps.PageHeight - ps.FooterDistance - fh));
            }
            page = saved;
        }

        #endregion
    }
}
