// Stand-in for Aspose.Words, written for this project from its callers: HTML read into the
// builder (paragraphs, character styles, tables, lists, links, pictures) and the node tree
// written as HTML.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Markup;
using Aspose.Words.Notes;
using Aspose.Words.Saving;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    /// <summary>
    /// Converts between HTML text and the node tree. HtmlReader splits markup into tokens with a
    /// regex and drives a DocumentBuilder. Start tags push font state and an entry on an open-tag
    /// stack, and block tags start paragraphs. Table tags feed a stack of table contexts that track
    /// the column and pending row spans. Anchors become HYPERLINK fields, which are closed when the
    /// matching end tag pops the stack. HtmlWriter walks sections, paragraphs, runs and tables,
    /// turning formatting into inline CSS, field code runs into links and merged cells into colspan
    /// and rowspan. It collects footnotes and lists them after the body.
    /// </summary>
    internal sealed class HtmlReader
    {
        static readonly Regex Token = new Regex(@"<!--.*?-->|<!\[CDATA\[.*?\]\]>|<![^>]*>|<\?[^>]*>|<(/?)([a-zA-Z][a-zA-Z0-9:]*)((?:[^>""']|""[^""]*""|'[^']*')*)>|[^<]+|<", RegexOptions.Singleline | RegexOptions.Compiled);
        static readonly Regex Attr = new Regex(@"([a-zA-Z_:][-a-zA-Z0-9_:.]*)\s*(?:=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+)))?", RegexOptions.Compiled);

        readonly DocumentBuilder b;
        readonly Stack<string> open = new Stack<string>();
        readonly Stack<TableCtx> tables = new Stack<TableCtx>();
        readonly Stack<int> lists = new Stack<int>();
        readonly Stack<FieldStart> links = new Stack<FieldStart>();
        int skip, pre;
        bool blockStarted;

        sealed class TableCtx
        {
            internal Dictionary<int, int> RowSpans = new Dictionary<int, int>();
            internal int Col; internal bool RowOpen; internal bool Border; internal Table Table;
            internal Dictionary<int, double> SpanWidths = new Dictionary<int, double>();
        }

        HtmlReader(DocumentBuilder b) { this.b = b; }

        internal static void Insert(DocumentBuilder builder, string html)
        {
            builder.PushFont();
            new HtmlReader(builder).Run(html ?? "");
            builder.PopFont();
        }

        static Dictionary<string, string> Attrs(string s)
        {
            var d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match m in Attr.Matches(s ?? ""))
                d[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value);
            return d;
        }

        static Dictionary<string, string> Css(string style)
        {
            var d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var part in (style ?? "").Split(';'))
            {
                int i = part.IndexOf(':');
                if (i > 0) d[part.Substring(0, i).Trim()] = part.Substring(i + 1).Trim();
            }
            return d;
        }

        internal static double? Length(string v, double percentOf = 0)
        {
            if (string.IsNullOrEmpty(v)) return null;
            var m = Regex.Match(v.Trim(), @"^(-?[0-9]*\.?[0-9]+)\s*(pt|px|cm|mm|in|em|%)?", RegexOptions.IgnoreCase);
            if (!m.Success) return null;
            double n = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            switch (m.Groups[2].Value.ToLowerInvariant())
            {
                case "pt": return n;
                case "cm": return n * 72 / 2.54;
                case "mm": return n * 72 / 25.4;
                case "in": return n * 72;
                // An em is always taken as 12pt here, whatever the current font size; in CSS,
                // which Aspose.Words follows, an em scales with the font size of the element.
                case "em": return n * 12;
                case "%": return percentOf * n / 100;
                default: return n * 0.75;
            }
        }

        internal static Color ParseColor(string v)
        {
            if (string.IsNullOrEmpty(v)) return Color.Empty;
            v = v.Trim();
            try
            {
                if (v.StartsWith("#"))
                {
                    var h = v.Substring(1);
                    if (h.Length == 3) h = string.Concat(h.Select(c => new string(c, 2)));
                    return Color.FromArgb(int.Parse(h.Substring(0, 6), NumberStyles.HexNumber) | unchecked((int)0xFF000000));
                }
                var m = Regex.Match(v, @"rgba?\(\s*(\d+)\s*,\s*(\d+)\s*,\s*(\d+)");
                if (m.Success) return Color.FromArgb(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value));
                var c = Color.FromName(v);
                return c.IsKnownColor ? c : Color.Empty;
            }
            catch { return Color.Empty; }
        }

        void ApplyFont(string tag, Dictionary<string, string> a)
        {
            var f = b.Font;
            switch (tag)
            {
                case "b": case "strong": case "th": f.Bold = true; break;
                case "i": case "em": case "cite": case "var": f.Italic = true; break;
                case "u": case "ins": f.Underline = Underline.Single; break;
                case "s": case "strike": case "del": f.StrikeThrough = true; break;
                case "sup": f.Superscript = true; break;
                case "sub": f.Subscript = true; break;
                case "code": case "tt": case "pre": f.Name = "Courier New"; break;
                case "font":
                    if (a.TryGetValue("face", out var face)) f.Name = face.Split(',')[0].Trim().Trim('\'', '"');
                    if (a.TryGetValue("color", out var col)) f.Color = ParseColor(col);
                    if (a.TryGetValue("size", out var sz) && int.TryParse(sz, out var n)) f.Size = new[] { 7.5, 10, 12, 13.5, 18, 24, 36 }[Math.Max(1, Math.Min(7, n)) - 1];
                    break;
            }
            if (tag.Length == 2 && tag[0] == 'h' && char.IsDigit(tag[1])) { f.Bold = true; f.Size = new[] { 24, 18, 14, 12, 10, 8 }[Math.Min(6, tag[1] - '0') - 1]; }
            if (!a.TryGetValue("style", out var style)) return;
            var css = Css(style);
            if (css.TryGetValue("font-family", out var fam)) f.Name = fam.Split(',')[0].Trim().Trim('\'', '"');
            if (css.TryGetValue("font-size", out var fs) && Length(fs, f.Size) is double size && size > 0) f.Size = size;
            if (css.TryGetValue("font-weight", out var fw)) f.Bold = fw == "bold" || fw == "bolder" || (int.TryParse(fw, out var w) && w >= 600);
            if (css.TryGetValue("font-style", out var fst)) f.Italic = fst == "italic" || fst == "oblique";
            if (css.TryGetValue("text-decoration", out var td))
            {
                if (td.Contains("underline")) f.Underline = Underline.Single; else if (td.Contains("none")) f.Underline = Underline.None;
                if (td.Contains("line-through")) f.StrikeThrough = true;
            }
            if (css.TryGetValue("color", out var c)) f.Color = ParseColor(c);
            if (css.TryGetValue("background-color", out var bg) && tag == "span") { var hc = ParseColor(bg); if (!hc.IsEmpty) f.HighlightColor = hc; }
            if (css.TryGetValue("vertical-align", out var va)) { if (va == "super") f.Superscript = true; else if (va == "sub") f.Subscript = true; }
            if (css.TryGetValue("text-transform", out var tt) && tt == "uppercase") f.AllCaps = true;
        }

        void ApplyParagraph(Dictionary<string, string> a, string tag)
        {
            var pf = b.ParagraphFormat;
            string align = a.TryGetValue("align", out var al) ? al : null;
            var css = Css(a.TryGetValue("style", out var st) ? st : null);
            if (css.TryGetValue("text-align", out var ta)) align = ta;
            if (align != null)
                pf.Alignment = align.StartsWith("center") ? ParagraphAlignment.Center : align.StartsWith("right") ? ParagraphAlignment.Right : align.StartsWith("justify") ? ParagraphAlignment.Justify : ParagraphAlignment.Left;
            if (css.TryGetValue("margin-left", out var ml) && Length(ml) is double l) pf.LeftIndent = l;
            if (css.TryGetValue("text-indent", out var ti) && Length(ti) is double i) pf.FirstLineIndent = i;
            if (css.TryGetValue("margin-top", out var mt) && Length(mt) is double t) pf.SpaceBefore = t;
            if (css.TryGetValue("margin-bottom", out var mb) && Length(mb) is double bt) pf.SpaceAfter = bt;
            if (css.TryGetValue("line-height", out var lh))
            {
                if (double.TryParse(lh, NumberStyles.Float, CultureInfo.InvariantCulture, out var mul)) { pf.LineSpacingRule = LineSpacingRule.Multiple; pf.LineSpacing = mul * 12; }
                else if (Length(lh) is double lv) { pf.LineSpacingRule = LineSpacingRule.AtLeast; pf.LineSpacing = lv; }
            }
            if (css.TryGetValue("page-break-before", out var pbb) && pbb == "always") pf.PageBreakBefore = true;
            if (tag.Length == 2 && tag[0] == 'h' && char.IsDigit(tag[1]) && tag[1] <= '6')
                pf.StyleIdentifier = StyleIdentifier.Heading1 + (tag[1] - '1');
        }

        bool ParagraphHasContent => b.CurrentParagraph != null && b.CurrentParagraph.HasChildNodes;

        void StartBlock(string tag, Dictionary<string, string> a)
        {
            if (ParagraphHasContent || blockStarted) b.InsertParagraph();
            b.ParagraphFormat.ClearFormatting();
            ApplyParagraph(a, tag);
            blockStarted = false;
        }

        void EndBlock()
        {
            if (ParagraphHasContent) { b.InsertParagraph(); b.ParagraphFormat.ClearFormatting(); }
            blockStarted = false;
        }

        void Text(string s)
        {
            if (skip > 0) return;
            s = WebUtility.HtmlDecode(s);
            if (pre == 0)
            {
                s = Regex.Replace(s, @"[ \t\r\n\f]+", " ");
                if (!ParagraphHasContent) s = s.TrimStart(' ');
                if (s.Length == 0) return;
                if (tables.Count > 0 && !tables.Peek().RowOpen) return;
                if (tables.Count > 0 && b.CurrentParagraph.ParentNode is Story && s.Trim().Length == 0) return;
            }
            var parts = s.Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < parts.Length; i++)
            {
                if (i > 0) b.InsertBreak(BreakType.LineBreak);
                if (parts[i].Length > 0) b.InsertInline(new Run(b.Document, parts[i]) { Font = b.Font });
            }
        }

        void Run(string html)
        {
            foreach (Match m in Token.Matches(html))
            {
                if (!m.Groups[2].Success)
                {
                    if (!m.Value.StartsWith("<!") && !m.Value.StartsWith("<?")) Text(m.Value);
                    continue;
                }
                bool end = m.Groups[1].Value == "/";
                var tag = m.Groups[2].Value.ToLowerInvariant();
                var rest = m.Groups[3].Value;
                bool selfClosing = rest.TrimEnd().EndsWith("/");
                var a = Attrs(rest.TrimEnd('/'));
                // The content of style elements is dropped along with script, head and title, so
                // only inline style attributes affect formatting here; Aspose.Words also applies
                // rules from style sheets in the document.
                if (tag == "script" || tag == "style" || tag == "head" || tag == "title") { skip += end ? -1 : 1; if (skip < 0) skip = 0; continue; }
                if (skip > 0) continue;
                if (end) End(tag); else { Start(tag, a); if (selfClosing || IsVoid(tag)) End(tag, true); }
            }
            while (tables.Count > 0) { var t = tables.Pop(); if (t.RowOpen) b.EndRow(); b.EndTable(); }
        }

        static bool IsVoid(string tag) => tag == "br" || tag == "img" || tag == "hr" || tag == "meta" || tag == "link" || tag == "input" || tag == "col";

        void Start(string tag, Dictionary<string, string> a)
        {
            switch (tag)
            {
                case "br": b.InsertBreak(BreakType.LineBreak); return;
                case "hr":
                    StartBlock(tag, a);
                    b.ParagraphFormat.Borders.Bottom.LineStyle = LineStyle.Single;
                    blockStarted = true;
                    return;
                case "img": Image(a); return;
                case "table": Table(a); return;
                case "tr":
                    if (tables.Count == 0) return;
                    var tc = tables.Peek();
                    if (tc.RowOpen) b.EndRow();
                    tc.RowOpen = true; tc.Col = 0;
                    b.RowFormat.ClearFormatting();
                    return;
                case "td": case "th": Cell(tag, a); return;
                case "a":
                    if (a.TryGetValue("href", out var href))
                    {
                        bool local = href.StartsWith("#");
                        var code = local ? $"HYPERLINK \\l \"{href.Substring(1)}\"" : $"HYPERLINK \"{href}\"";
                        var fs = new FieldStart(b.Document, FieldType.FieldHyperlink);
                        b.InsertInline(fs);
                        b.InsertInline(new Run(b.Document, code));
                        b.InsertInline(new FieldSeparator(b.Document, FieldType.FieldHyperlink));
                        links.Push(fs);
                        b.PushFont();
                        b.Font.Color = Color.Blue; b.Font.Underline = Underline.Single;
                        open.Push("a+");
                        return;
                    }
                    if (a.TryGetValue("name", out var name)) { b.StartBookmark(name); b.EndBookmark(name); }
                    open.Push("a");
                    return;
                case "ul": case "ol":
                    if (ParagraphHasContent) b.InsertParagraph();
                    lists.Push(tag == "ol" ? 1 : 0);
                    return;
                case "li":
                    StartBlock(tag, a);
                    b.ParagraphFormat.LeftIndent = 18 * Math.Max(1, lists.Count);
                    b.ParagraphFormat.FirstLineIndent = -14;
                    // List items become ordinary indented paragraphs that start with a literal
                    // bullet or number followed by a tab, rather than paragraphs with real list
                    // numbering as Aspose.Words creates on import.
                    if (lists.Count > 0 && lists.Peek() > 0) { int n = lists.Pop(); lists.Push(n + 1); b.Write(n + ".\t"); }
                    else b.Write("•\t");
                    blockStarted = true;
                    return;
                case "pre": pre++; break;
            }
            if (IsBlock(tag)) { StartBlock(tag, a); blockStarted = true; }
            b.PushFont();
            ApplyFont(tag, a);
            open.Push(tag);
        }

        static bool IsBlock(string tag) => tag == "p" || tag == "div" || tag == "blockquote" || tag == "pre" || tag == "center" || tag == "address"
            || (tag.Length == 2 && tag[0] == 'h' && tag[1] >= '1' && tag[1] <= '6');

        void End(string tag, bool voidTag = false)
        {
            if (voidTag) return;
            switch (tag)
            {
                case "table":
                    if (tables.Count == 0) return;
                    var t = tables.Pop();
                    if (t.RowOpen) b.EndRow();
                    b.EndTable();
                    return;
                case "tr":
                    if (tables.Count > 0 && tables.Peek().RowOpen)
                    {
                        var tc = tables.Peek();
                        FillSpans(tc, int.MaxValue);
                        b.EndRow(); tc.RowOpen = false;
                    }
                    return;
                case "td": case "th": CloseTo(tag); return;
                case "ul": case "ol": if (lists.Count > 0) lists.Pop(); EndBlock(); return;
                case "li": EndBlock(); return;
                case "a":
                    if (open.Count > 0 && open.Peek() == "a+")
                    {
                        open.Pop(); b.PopFont();
                        if (links.Count > 0) b.InsertInline(new FieldEnd(b.Document, links.Pop().FieldType));
                    }
                    else if (open.Count > 0 && open.Peek() == "a") open.Pop();
                    return;
            }
            if (!open.Contains(tag)) return;
            CloseTo(tag);
            if (tag == "pre") pre = Math.Max(0, pre - 1);
            if (IsBlock(tag)) EndBlock();
        }

        void CloseTo(string tag)
        {
            while (open.Count > 0)
            {
                var top = open.Pop();
                if (top == "a+") { if (links.Count > 0) b.InsertInline(new FieldEnd(b.Document, links.Pop().FieldType)); }
                if (top != "a") b.PopFont();
                if (top == tag || top == "td" || top == "th") break;
            }
        }

        void Table(Dictionary<string, string> a)
        {
            var css = Css(a.TryGetValue("style", out var st) ? st : null);
            bool border = (a.TryGetValue("border", out var bd) && bd != "0")
                || (css.TryGetValue("border", out var cb) && !Regex.IsMatch(cb, @"^\s*(0|0px|none)\b"));
            var t = b.StartTable();
            var ctx = new TableCtx { Border = border, Table = t };
            tables.Push(ctx);
            string w = a.TryGetValue("width", out var wa) ? wa : css.TryGetValue("width", out var wc) ? wc : null;
            if (w != null)
            {
                if (w.Trim().EndsWith("%") && double.TryParse(w.Trim().TrimEnd('%'), NumberStyles.Float, CultureInfo.InvariantCulture, out var pct)) t.PreferredWidth = PreferredWidth.FromPercent(pct);
                else if (Length(w) is double pts) t.PreferredWidth = PreferredWidth.FromPoints(pts);
            }
            if (a.TryGetValue("align", out var al)) t.Alignment = al == "center" ? TableAlignment.Center : al == "right" ? TableAlignment.Right : TableAlignment.Left;
            if (a.TryGetValue("cellpadding", out var cp) && double.TryParse(cp, out var pad)) { t.LeftPadding = t.RightPadding = pad * 0.75; t.TopPadding = t.BottomPadding = pad * 0.75; }
            if (border) t.Borders.LineStyle = LineStyle.Single;
            b.CellFormat.ClearFormatting();
        }

        /// <summary>Puts merged placeholder cells for row spans coming from rows above, up to the given column.</summary>
        void FillSpans(TableCtx tc, int uptoCol)
        {
            while (tc.Col < uptoCol && tc.RowSpans.TryGetValue(tc.Col, out var left) && left > 0)
            {
                var c = b.InsertCell();
                c.CellFormat.ClearFormatting();
                c.CellFormat.VerticalMerge = CellMerge.Previous;
                if (tc.SpanWidths.TryGetValue(tc.Col, out var sw)) c.CellFormat.PreferredWidth = PreferredWidth.FromPercent(sw);
                if (tc.Border) c.CellFormat.Borders.LineStyle = LineStyle.Single;
                tc.RowSpans[tc.Col] = left - 1;
                tc.Col++;
            }
        }

        void Cell(string tag, Dictionary<string, string> a)
        {
            if (tables.Count == 0) return;
            var tc = tables.Peek();
            if (!tc.RowOpen) { tc.RowOpen = true; tc.Col = 0; }
            CloseTo(open.Contains("td") ? "td" : open.Contains("th") ? "th" : "\0");
            FillSpans(tc, int.MaxValue);
            var cell = b.InsertCell();
            var cf = cell.CellFormat;
            cf.ClearFormatting();
            var css = Css(a.TryGetValue("style", out var st) ? st : null);
            string w = css.TryGetValue("width", out var wc) ? wc : a.TryGetValue("width", out var wa) ? wa : null;
            int colspan = a.TryGetValue("colspan", out var cs) && int.TryParse(cs, out var csn) ? Math.Max(1, csn) : 1;
            int rowspan = a.TryGetValue("rowspan", out var rs) && int.TryParse(rs, out var rsn) ? Math.Max(1, rsn) : 1;
            double pct = -1;
            if (w != null)
            {
                if (w.Trim().EndsWith("%") && double.TryParse(w.Trim().TrimEnd('%'), NumberStyles.Float, CultureInfo.InvariantCulture, out var p)) pct = p / colspan;
                else if (Length(w) is double pts) { cf.PreferredWidth = PreferredWidth.FromPoints(pts / colspan); cf.Width = pts / colspan; }
            }
            if (pct >= 0) cf.PreferredWidth = PreferredWidth.FromPercent(pct);
            var valign = a.TryGetValue("valign", out var va) ? va : css.TryGetValue("vertical-align", out var cva) ? cva : null;
            if (valign == "middle" || valign == "center") cf.VerticalAlignment = CellVerticalAlignment.Center;
            else if (valign == "bottom") cf.VerticalAlignment = CellVerticalAlignment.Bottom;
            var bg = a.TryGetValue("bgcolor", out var bgc) ? bgc : css.TryGetValue("background-color", out var cbg) ? cbg : css.TryGetValue("background", out var cb2) ? cb2 : null;
            var shade = ParseColor(bg);
            if (!shade.IsEmpty) cf.Shading.BackgroundPatternColor = shade;
            bool border = tc.Border;
            if (css.TryGetValue("border", out var bd)) border = !Regex.IsMatch(bd, @"^\s*(0|0px|none)\b");
            if (border) cf.Borders.LineStyle = LineStyle.Single;
            foreach (var side in new[] { "top", "bottom", "left", "right" })
                if (css.TryGetValue("border-" + side, out var sv))
                {
                    var bs = cf.Borders[side == "top" ? BorderType.Top : side == "bottom" ? BorderType.Bottom : side == "left" ? BorderType.Left : BorderType.Right];
                    bs.LineStyle = Regex.IsMatch(sv, @"^\s*(0|0px|none)\b") ? LineStyle.None : LineStyle.Single;
                    if (Length(sv) is double lw && lw > 0) bs.LineWidth = lw;
                }
            if (css.TryGetValue("padding", out var pd) && Length(pd) is double pv) { cf.LeftPadding = cf.RightPadding = cf.TopPadding = cf.BottomPadding = pv; }
            if (rowspan > 1) { cf.VerticalMerge = CellMerge.First; tc.RowSpans[tc.Col] = rowspan - 1; if (pct >= 0) tc.SpanWidths[tc.Col] = pct; }
            if (colspan > 1) cf.HorizontalMerge = CellMerge.First;
            tc.Col++;
            var first = cell;
            for (int i = 1; i < colspan; i++)
            {
                var m = b.InsertCell();
                m.CellFormat.ClearFormatting();
                m.bag.CopyFrom(first.bag);
                m.CellFormat.HorizontalMerge = CellMerge.Previous;
                if (rowspan > 1) tc.RowSpans[tc.Col] = rowspan - 1;
                tc.Col++;
            }
            b.MoveTo(first.FirstParagraph);
            ApplyParagraph(a, tag);
            b.PushFont();
            ApplyFont(tag, a);
            open.Push(tag);
        }

        void Image(Dictionary<string, string> a)
        {
            if (!a.TryGetValue("src", out var src) || string.IsNullOrEmpty(src)) return;
            byte[] data = null;
            try
            {
                if (src.StartsWith("data:")) data = Convert.FromBase64String(src.Substring(src.IndexOf(',') + 1));
                else
                {
                    var path = src.StartsWith("file:") ? new Uri(src).LocalPath : src;
                    if (File.Exists(path)) data = File.ReadAllBytes(path);
                }
            }
            catch { }
            if (data == null) return;
            double w = a.TryGetValue("width", out var ws) && Length(ws) is double wv ? wv : -1;
            double h = a.TryGetValue("height", out var hs) && Length(hs) is double hv ? hv : -1;
            var shape = b.InsertImage(new MemoryStream(data), w, h);
            if (w >= 0 && h < 0) shape.Height = shape.ImageData.ImageSize.HeightPoints * w / Math.Max(1, shape.ImageData.ImageSize.WidthPoints);
            if (h >= 0 && w < 0) shape.Width = shape.ImageData.ImageSize.WidthPoints * h / Math.Max(1, shape.ImageData.ImageSize.HeightPoints);
            if (!src.StartsWith("data:")) shape.ImageData.SourceFullName = src;
        }
    }

    internal sealed class HtmlWriter
    {
        readonly StringBuilder sb = new StringBuilder();
        readonly HtmlSaveOptions o;
        readonly string fileName;
        readonly List<Footnote> notes = new List<Footnote>();
        int images;

        HtmlWriter(HtmlSaveOptions o, string fileName) { this.o = o ?? new HtmlSaveOptions(); this.fileName = fileName; }

        internal static string Fragment(Node n)
        {
            var w = new HtmlWriter(new HtmlSaveOptions { ExportImagesAsBase64 = true }, null);
            w.Node(n);
            return w.sb.ToString();
        }

        internal static void Write(Document doc, Stream stream, HtmlSaveOptions o, string fileName)
        {
            var w = new HtmlWriter(o, fileName);
            var enc = w.o.Encoding ?? new UTF8Encoding(false);
            w.sb.Append("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=").Append(enc.WebName).Append("\" />\r\n<title>")
                .Append(WebUtility.HtmlEncode(doc.BuiltInDocumentProperties.Title)).Append("</title>\r\n</head>\r\n<body>\r\n");
            foreach (Section s in doc.Sections)
            {
                bool hf = w.o.ExportHeadersFootersMode != ExportHeadersFootersMode.None;
                if (hf && s.HeadersFooters[HeaderFooterType.HeaderPrimary] is HeaderFooter h) { w.sb.Append("<div class=\"header\">"); w.Children(h); w.sb.Append("</div>\r\n"); }
                w.sb.Append("<div>\r\n");
                if (s.Body != null) w.Children(s.Body);
                w.sb.Append("</div>\r\n");
                if (hf && s.HeadersFooters[HeaderFooterType.FooterPrimary] is HeaderFooter f) { w.sb.Append("<div class=\"footer\">"); w.Children(f); w.sb.Append("</div>\r\n"); }
            }
            if (w.notes.Count > 0)
            {
                w.sb.Append("<hr />\r\n");
                for (int i = 0; i < w.notes.Count; i++)
                {
                    var n = w.notes[i];
                    w.sb.Append("<div id=\"footnote-").Append(i + 1).Append("\"><sup>").Append(WebUtility.HtmlEncode(string.IsNullOrEmpty(n.ReferenceMark) ? (i + 1).ToString() : n.ReferenceMark)).Append("</sup> ");
                    w.Children(n);
                    w.sb.Append("</div>\r\n");
                }
            }
            w.sb.Append("</body>\r\n</html>\r\n");
            var bytes = enc.GetBytes(w.sb.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        void Children(CompositeNode c) { foreach (var n in c.children) Node(n); }

        static string Pt(double v) => v.ToString("0.##", CultureInfo.InvariantCulture) + "pt";
        static string Hex(Color c) => $"#{c.R:X2}{c.G:X2}{c.B:X2}";

        static string FontCss(Font f)
        {
            var s = new StringBuilder();
            s.Append("font-family:'").Append(f.Name).Append("'; font-size:").Append(Pt(f.Size)).Append(';');
            if (f.Bold) s.Append(" font-weight:bold;");
            if (f.Italic) s.Append(" font-style:italic;");
            var deco = (f.Underline != Underline.None ? "underline " : "") + (f.StrikeThrough ? "line-through" : "");
            if (deco.Length > 0) s.Append(" text-decoration:").Append(deco.Trim()).Append(';');
            if (!f.Color.IsEmpty) s.Append(" color:").Append(Hex(f.Color)).Append(';');
            if (!f.HighlightColor.IsEmpty) s.Append(" background-color:").Append(Hex(f.HighlightColor)).Append(';');
            if (f.Superscript) s.Append(" vertical-align:super;");
            if (f.Subscript) s.Append(" vertical-align:sub;");
            if (f.AllCaps) s.Append(" text-transform:uppercase;");
            return s.ToString();
        }

        void Node(Node n)
        {
            switch (n)
            {
                case Paragraph p: Para(p); break;
                case Table t: Tbl(t); break;
                case StructuredDocumentTag sdt: Children(sdt); break;
                case Section s: if (s.Body != null) Children(s.Body); break;
                case Story st: Children(st); break;
                case Document d: foreach (Section s in d.Sections) Node(s); break;
                default: Inline(n, new Stack<bool>()); break;
            }
        }

        void Para(Paragraph p)
        {
            var pf = p.ParagraphFormat;
            var tag = pf.IsHeading ? "h" + Math.Min(6, (int)pf.StyleIdentifier) : "p";
            var al = pf.Alignment == ParagraphAlignment.Center ? "center" : pf.Alignment == ParagraphAlignment.Right ? "right" : pf.Alignment == ParagraphAlignment.Justify ? "justify" : "left";
            sb.Append('<').Append(tag).Append(" style=\"margin-top:").Append(Pt(pf.SpaceBefore)).Append("; margin-bottom:").Append(Pt(pf.SpaceAfter))
                .Append("; margin-left:").Append(Pt(pf.LeftIndent)).Append("; margin-right:").Append(Pt(pf.RightIndent))
                .Append("; text-indent:").Append(Pt(pf.FirstLineIndent)).Append("; text-align:").Append(al).Append(pf.PageBreakBefore ? "; page-break-before:always" : "").Append("\">");
            var fields = new Stack<bool>();
            foreach (var c in p.children) Inline(c, fields);
            if (!p.HasChildNodes) sb.Append("&#xa0;");
            sb.Append("</").Append(tag).Append(">\r\n");
        }

        void Inline(Node n, Stack<bool> fields)
        {
            switch (n)
            {
                case FieldStart _: fields.Push(true); break;
                case FieldSeparator _:
                    if (fields.Count > 0) fields.Pop();
                    fields.Push(false);
                    var code = LastCode ?? "";
                    if (Field.TypeOf(code) == FieldType.FieldHyperlink)
                    {
                        var parts = code.Split('"');
                        var target = parts.Length > 1 ? parts[1] : "";
                        sb.Append("<a href=\"").Append(WebUtility.HtmlEncode(code.Contains("\\l") ? "#" + target : target)).Append("\">");
                        openLinks++;
                    }
                    LastCode = null;
                    break;
                case FieldEnd _:
                    if (fields.Count > 0) fields.Pop();
                    if (openLinks > 0) { sb.Append("</a>"); openLinks--; }
                    break;
                case Run r:
                    if (fields.Count > 0 && fields.Peek()) { LastCode = (LastCode ?? "") + r.Text; break; }
                    if (r.Font.Hidden) break;
                    sb.Append("<span style=\"").Append(FontCss(r.Font)).Append("\">");
                    foreach (var ch in r.Text ?? "")
                    {
                        if (ch == '\v' || ch == '\n' || ch == '\r') sb.Append("<br />");
                        else if (ch == '\f') sb.Append("<br style=\"page-break-before:always; clear:both\" />");
                        else if (ch == '\t') sb.Append("&#x9;");
                        else if (ch == ' ' ) sb.Append(' ');
                        else if (ch >= ' ' && ch != '\u00ad') sb.Append(WebUtility.HtmlEncode(ch.ToString()));
                    }
                    sb.Append("</span>");
                    break;
                case BookmarkStart bs: sb.Append("<a name=\"").Append(WebUtility.HtmlEncode(bs.Name)).Append("\"></a>"); break;
                case Footnote fn:
                    notes.Add(fn);
                    var mark = string.IsNullOrEmpty(fn.ReferenceMark) ? notes.Count.ToString() : fn.ReferenceMark;
                    sb.Append("<a href=\"#footnote-").Append(notes.Count).Append("\"><sup>").Append(WebUtility.HtmlEncode(mark)).Append("</sup></a>");
                    break;
                case Shape s when s.ImageData.HasImage: Img(s); break;
                case StructuredDocumentTag sdt: foreach (var c in sdt.children) Inline(c, fields); break;
            }
        }

        string LastCode;
        int openLinks;

        void Img(Shape s)
        {
            string src;
            var ext = s.ImageData.Extension;
            if (o.ExportImagesAsBase64 || fileName == null)
                src = "data:image/" + ext.TrimStart('.') + ";base64," + Convert.ToBase64String(s.ImageData.ImageBytes);
            else
            {
                var name = Path.GetFileNameWithoutExtension(fileName) + "." + (++images).ToString("000") + ext;
                var args = new ImageSavingArgs(s, name);
                o.ImageSavingCallback?.ImageSaving(args);
                var folder = string.IsNullOrEmpty(o.ImagesFolder) ? Path.GetDirectoryName(Path.GetFullPath(fileName)) : o.ImagesFolder;
                Directory.CreateDirectory(folder);
                var target = Path.Combine(folder, Path.GetFileName(args.ImageFileName));
                File.WriteAllBytes(target, s.ImageData.ImageBytes);
                src = string.IsNullOrEmpty(o.ImagesFolder) ? Path.GetFileName(target) : target;
            }
            sb.Append("<img src=\"").Append(WebUtility.HtmlEncode(src)).Append("\" width=\"").Append((int)(s.Width / 0.75)).Append("\" height=\"").Append((int)(s.Height / 0.75))
                .Append("\" alt=\"").Append(WebUtility.HtmlEncode(s.AlternativeText)).Append("\" />");
        }

        static string BorderCss(Border b) => b.LineStyle == LineStyle.None ? "none" : Pt(Math.Max(0.5, b.LineWidth)) + " " + (b.LineStyle == LineStyle.Double ? "double" : b.LineStyle == LineStyle.Dot ? "dotted" : "solid") + " " + Hex(b.Color.IsEmpty ? Color.Black : b.Color);

        void Tbl(Table t)
        {
            var pw = t.PreferredWidth;
            sb.Append("<table style=\"border-collapse:collapse").Append(pw.Type == PreferredWidthType.Percent ? "; width:" + pw.Value.ToString(CultureInfo.InvariantCulture) + "%" : pw.Type == PreferredWidthType.Points ? "; width:" + Pt(pw.Value) : "").Append("\">\r\n");
            var rows = t.children.OfType<Row>().ToList();
            for (int r = 0; r < rows.Count; r++)
            {
                sb.Append("<tr>");
                var cells = rows[r].children.OfType<Cell>().ToList();
                for (int i = 0; i < cells.Count; i++)
                {
                    var c = cells[i]; var cf = c.CellFormat;
                    if (cf.HorizontalMerge == CellMerge.Previous || cf.VerticalMerge == CellMerge.Previous) continue;
                    int colspan = 1; while (i + colspan < cells.Count && cells[i + colspan].CellFormat.HorizontalMerge == CellMerge.Previous) colspan++;
                    int rowspan = 1;
                    if (cf.VerticalMerge == CellMerge.First)
                        while (r + rowspan < rows.Count && rows[r + rowspan].children.OfType<Cell>().ElementAtOrDefault(i) is Cell below && below.CellFormat.VerticalMerge == CellMerge.Previous) rowspan++;
                    var cpw = cf.PreferredWidth;
                    sb.Append("<td").Append(colspan > 1 ? " colspan=\"" + colspan + "\"" : "").Append(rowspan > 1 ? " rowspan=\"" + rowspan + "\"" : "")
                        .Append(" style=\"vertical-align:").Append(cf.VerticalAlignment == CellVerticalAlignment.Center ? "middle" : cf.VerticalAlignment.ToString().ToLowerInvariant())
                        .Append("; border-top:").Append(BorderCss(cf.Borders.Top)).Append("; border-bottom:").Append(BorderCss(cf.Borders.Bottom))
                        .Append("; border-left:").Append(BorderCss(cf.Borders.Left)).Append("; border-right:").Append(BorderCss(cf.Borders.Right))
                        .Append(cpw.Type == PreferredWidthType.Percent ? "; width:" + (cpw.Value * colspan).ToString(CultureInfo.InvariantCulture) + "%" : cpw.Type == PreferredWidthType.Points ? "; width:" + Pt(cpw.Value * colspan) : "")
                        .Append(cf.Shading.BackgroundPatternColor.IsEmpty ? "" : "; background-color:" + Hex(cf.Shading.BackgroundPatternColor))
                        .Append("; padding:").Append(Pt(cf.TopPadding)).Append(' ').Append(Pt(cf.RightPadding)).Append(' ').Append(Pt(cf.BottomPadding)).Append(' ').Append(Pt(cf.LeftPadding)).Append("\">");
                    Children(c);
                    sb.Append("</td>");
                }
                sb.Append("</tr>\r\n");
            }
            sb.Append("</table>\r\n");
        }
    }
}
