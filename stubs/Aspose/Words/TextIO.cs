// Stand-in for Aspose.Words, written for this project from its callers: plain text, RTF and
// ODT in and out, and HTML documents read through the HTML reader.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Aspose.Words.Fields;
using Aspose.Words.Markup;
using Aspose.Words.Notes;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    internal static class TextWriter
    {
        /// <summary>Text without field codes; each paragraph ends with CR LF.</summary>
        internal static string PlainText(Node n)
        {
            var sb = new StringBuilder();
            Walk(n, sb, new Stack<bool>());
            return sb.ToString();
        }

        static void Walk(Node n, StringBuilder sb, Stack<bool> fields)
        {
            switch (n)
            {
                case FieldStart _: fields.Push(true); return;
                case FieldSeparator _: if (fields.Count > 0) fields.Pop(); fields.Push(false); return;
                case FieldEnd _: if (fields.Count > 0) fields.Pop(); return;
                case Run r:
                    if (fields.Count > 0 && fields.Peek()) return;
                    foreach (var c in r.Text ?? "")
                        if (c == '\v' || c == '\r') sb.Append("\r\n"); else if (c == '\f' || c == '\a' || c == '\u000e') { } else sb.Append(c);
                    return;
                case Footnote f: sb.Append(f.ReferenceMark); return;
                case Comment _: return;
                case Paragraph p:
                    var inner = new Stack<bool>();
                    foreach (var c in p.children) Walk(c, sb, inner);
                    sb.Append("\r\n");
                    return;
                case Section s: if (s.Body != null) Walk(s.Body, sb, fields); return;
                case CompositeNode c2: foreach (var c in c2.children) Walk(c, sb, fields); return;
            }
        }

        internal static void WriteText(Document doc, Stream stream)
        {
            var bytes = new UTF8Encoding(true).GetPreamble().Concat(Encoding.UTF8.GetBytes(PlainText(doc))).ToArray();
            stream.Write(bytes, 0, bytes.Length);
        }

        #region RTF

        static string Esc(string s)
        {
            var sb = new StringBuilder();
            foreach (var c in s ?? "")
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\t') sb.Append("\\tab ");
                else if (c == '\v' || c == '\n' || c == '\r') sb.Append("\\line ");
                else if (c == '\f') sb.Append("\\page ");
                else if (c == '\u00a0') sb.Append("\\~");
                else if (c > 127) sb.Append("\\u").Append((short)c).Append('?');
                else if (c >= ' ') sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Only section page size and margins, paragraphs with their alignment, indents and
        /// spacing, runs with basic font formatting, and tables are written. Headers, footers,
        /// images, lists and styles are dropped, whereas RTF saved by Aspose.Words keeps them.
        /// </summary>
        internal static void WriteRtf(Document doc, Stream stream)
        {
            var fonts = new List<string> { "Times New Roman" };
            var colors = new List<Color> { Color.Black };
            var body = new StringBuilder();
            int F(string name) { var i = fonts.IndexOf(name); if (i < 0) { fonts.Add(name); i = fonts.Count - 1; } return i; }
            int C(Color c) { if (c.IsEmpty) return 0; var i = colors.FindIndex(x => x.ToArgb() == c.ToArgb()); if (i < 0) { colors.Add(c); i = colors.Count - 1; } return i + 1; }
            void Para(Paragraph p, bool inCell)
            {
                var pf = p.ParagraphFormat;
                body.Append("\\pard").Append(inCell ? "\\intbl" : "").Append(pf.Alignment == ParagraphAlignment.Center ? "\\qc" : pf.Alignment == ParagraphAlignment.Right ? "\\qr" : pf.Alignment == ParagraphAlignment.Justify ? "\\qj" : "\\ql")
                    .Append("\\li").Append((int)(pf.LeftIndent * 20)).Append("\\ri").Append((int)(pf.RightIndent * 20)).Append("\\fi").Append((int)(pf.FirstLineIndent * 20))
                    .Append("\\sb").Append((int)(pf.SpaceBefore * 20)).Append("\\sa").Append((int)(pf.SpaceAfter * 20)).Append(' ');
                var fields = new Stack<bool>();
                foreach (var n in p.Descendants())
                {
                    if (n is FieldStart) fields.Push(true);
                    else if (n is FieldSeparator) { if (fields.Count > 0) fields.Pop(); fields.Push(false); }
                    else if (n is FieldEnd) { if (fields.Count > 0) fields.Pop(); }
                    else if (n is Run r && !(fields.Count > 0 && fields.Peek()))
                    {
                        var f = r.Font;
                        body.Append("{\\f").Append(F(f.Name)).Append("\\fs").Append((int)Math.Round(f.Size * 2)).Append(f.Bold ? "\\b" : "").Append(f.Italic ? "\\i" : "")
                            .Append(f.Underline != Underline.None ? "\\ul" : "").Append(f.StrikeThrough ? "\\strike" : "").Append(f.Superscript ? "\\super" : f.Subscript ? "\\sub" : "")
                            .Append("\\cf").Append(C(f.Color)).Append(' ').Append(Esc(r.Text)).Append('}');
                    }
                }
                if (!inCell || !p.IsEndOfCell) body.Append("\\par\r\n");
            }
            void Blocks(IEnumerable<Node> nodes, bool inCell)
            {
                foreach (var n in nodes)
                {
                    if (n is Paragraph p) Para(p, inCell);
                    else if (n is StructuredDocumentTag sdt) Blocks(sdt.children, inCell);
                    else if (n is Table t)
                        foreach (var row in t.children.OfType<Row>())
                        {
                            body.Append("\\trowd\\trgaph108");
                            double x = 0;
                            foreach (var c in row.children.OfType<Cell>())
                            {
                                var w = c.CellFormat.PreferredWidth.Type == PreferredWidthType.Points ? c.CellFormat.PreferredWidth.Value : c.CellFormat.Width > 0 ? c.CellFormat.Width : 450.0 / Math.Max(1, row.Count);
                                x += w;
                                body.Append(c.CellFormat.Borders.Top.LineStyle != LineStyle.None ? "\\clbrdrt\\brdrs\\clbrdrl\\brdrs\\clbrdrb\\brdrs\\clbrdrr\\brdrs" : "").Append("\\cellx").Append((int)(x * 20));
                            }
                            body.Append("\r\n");
                            foreach (var c in row.children.OfType<Cell>()) { Blocks(c.children, true); body.Append("\\cell "); }
                            body.Append("\\row\r\n");
                        }
                }
            }
            foreach (Section s in doc.Sections)
            {
                var ps = s.PageSetup;
                body.Append("\\sectd\\pgwsxn").Append((int)(ps.PageWidth * 20)).Append("\\pghsxn").Append((int)(ps.PageHeight * 20))
                    .Append("\\marglsxn").Append((int)(ps.LeftMargin * 20)).Append("\\margrsxn").Append((int)(ps.RightMargin * 20))
                    .Append("\\margtsxn").Append((int)(ps.TopMargin * 20)).Append("\\margbsxn").Append((int)(ps.BottomMargin * 20)).Append("\r\n");
                if (s.Body != null) Blocks(s.Body.children, false);
                if (s.NextSibling != null) body.Append("\\sect\r\n");
            }
            var head = new StringBuilder("{\\rtf1\\ansi\\ansicpg1250\\deff0{\\fonttbl");
            for (int i = 0; i < fonts.Count; i++) head.Append("{\\f").Append(i).Append("\\fnil\\fcharset238 ").Append(Esc(fonts[i])).Append(";}");
            head.Append("}{\\colortbl;");
            foreach (var c in colors) head.Append("\\red").Append(c.R).Append("\\green").Append(c.G).Append("\\blue").Append(c.B).Append(';');
            head.Append("}\r\n");
            var bytes = Encoding.ASCII.GetBytes(head.ToString() + body + "}");
            stream.Write(bytes, 0, bytes.Length);
        }

        #endregion

        #region ODT

        static readonly XNamespace Office = "urn:oasis:names:tc:opendocument:xmlns:office:1.0", Text = "urn:oasis:names:tc:opendocument:xmlns:text:1.0",
            TableNs = "urn:oasis:names:tc:opendocument:xmlns:table:1.0", Style = "urn:oasis:names:tc:opendocument:xmlns:style:1.0",
            Fo = "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0", Manifest = "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0";

        /// <summary>
        /// Only content.xml and a manifest go into the package, with no styles.xml or page layout.
        /// Page setup, headers, footers and images are therefore lost, whereas Aspose.Words writes
        /// these parts when saving ODT.
        /// </summary>
        internal static void WriteOdt(Document doc, Stream stream)
        {
            var autos = new XElement(Office + "automatic-styles");
            var styleKeys = new Dictionary<string, string>();
            string StyleOf(string family, params XAttribute[] props)
            {
                var key = family + string.Join("|", props.Select(p => p.ToString()));
                if (styleKeys.TryGetValue(key, out var name)) return name;
                name = (family == "text" ? "T" : "P") + (styleKeys.Count + 1);
                styleKeys[key] = name;
                autos.Add(new XElement(Style + "style", new XAttribute(Style + "name", name), new XAttribute(Style + "family", family),
                    new XElement(Style + (family == "text" ? "text-properties" : "paragraph-properties"), props)));
                return name;
            }
            XElement Para(Paragraph p)
            {
                var pf = p.ParagraphFormat;
                var el = new XElement(Text + "p", new XAttribute(Text + "style-name", StyleOf("paragraph",
                    new XAttribute(Fo + "text-align", pf.Alignment == ParagraphAlignment.Center ? "center" : pf.Alignment == ParagraphAlignment.Right ? "end" : pf.Alignment == ParagraphAlignment.Justify ? "justify" : "start"),
                    new XAttribute(Fo + "margin-left", pf.LeftIndent.ToString(CultureInfo.InvariantCulture) + "pt"),
                    new XAttribute(Fo + "margin-top", pf.SpaceBefore.ToString(CultureInfo.InvariantCulture) + "pt"),
                    new XAttribute(Fo + "margin-bottom", pf.SpaceAfter.ToString(CultureInfo.InvariantCulture) + "pt"))));
                var fields = new Stack<bool>();
                foreach (var n in p.Descendants())
                {
                    if (n is FieldStart) fields.Push(true);
                    else if (n is FieldSeparator) { if (fields.Count > 0) fields.Pop(); fields.Push(false); }
                    else if (n is FieldEnd) { if (fields.Count > 0) fields.Pop(); }
                    else if (n is Run r && !(fields.Count > 0 && fields.Peek()))
                    {
                        var f = r.Font;
                        var span = new XElement(Text + "span", new XAttribute(Text + "style-name", StyleOf("text",
                            new XAttribute(Style + "font-name", f.Name), new XAttribute(Fo + "font-family", f.Name), new XAttribute(Fo + "font-size", f.Size.ToString(CultureInfo.InvariantCulture) + "pt"),
                            new XAttribute(Fo + "font-weight", f.Bold ? "bold" : "normal"), new XAttribute(Fo + "font-style", f.Italic ? "italic" : "normal"),
                            new XAttribute(Style + "text-underline-style", f.Underline != Underline.None ? "solid" : "none"),
                            new XAttribute(Fo + "color", f.Color.IsEmpty ? "#000000" : $"#{f.Color.R:X2}{f.Color.G:X2}{f.Color.B:X2}"))));
                        var sb = new StringBuilder();
                        foreach (var c in r.Text ?? "")
                        {
                            if (c == '\t' || c == '\v' || c == '\f' || c == '\n') { if (sb.Length > 0) { span.Add(sb.ToString()); sb.Clear(); } span.Add(new XElement(Text + (c == '\t' ? "tab" : "line-break"))); }
                            else if (c >= ' ') sb.Append(c);
                        }
                        if (sb.Length > 0) span.Add(sb.ToString());
                        el.Add(span);
                    }
                }
                return el;
            }
            IEnumerable<XElement> Blocks(IEnumerable<Node> nodes)
            {
                foreach (var n in nodes)
                {
                    if (n is Paragraph p) yield return Para(p);
                    else if (n is StructuredDocumentTag sdt) foreach (var x in Blocks(sdt.children)) yield return x;
                    else if (n is Table t)
                    {
                        int cols = t.children.OfType<Row>().Select(r => r.Count).DefaultIfEmpty(1).Max();
                        yield return new XElement(TableNs + "table", new XElement(TableNs + "table-column", new XAttribute(TableNs + "number-columns-repeated", cols)),
                            t.children.OfType<Row>().Select(r => new XElement(TableNs + "table-row",
                                r.children.OfType<Cell>().Select(c => new XElement(TableNs + "table-cell", new XAttribute(Office + "value-type", "string"), Blocks(c.children).DefaultIfEmpty(new XElement(Text + "p")))))));
                    }
                }
            }
            var text = new XElement(Office + "text", doc.Sections.ToArray().SelectMany(s => Blocks(s.Body?.children ?? new List<Node>())).ToList());
            var content = new XElement(Office + "document-content", new XAttribute(XNamespace.Xmlns + "office", Office), new XAttribute(XNamespace.Xmlns + "text", Text),
                new XAttribute(XNamespace.Xmlns + "table", TableNs), new XAttribute(XNamespace.Xmlns + "style", Style), new XAttribute(XNamespace.Xmlns + "fo", Fo),
                new XAttribute(Office + "version", "1.2"), autos, new XElement(Office + "body", text));
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                var mt = zip.CreateEntry("mimetype", CompressionLevel.NoCompression);
                using (var s = mt.Open()) { var b = Encoding.ASCII.GetBytes("application/vnd.oasis.opendocument.text"); s.Write(b, 0, b.Length); }
                using (var s = zip.CreateEntry("content.xml").Open()) new XDocument(content).Save(s);
                using (var s = zip.CreateEntry("META-INF/manifest.xml").Open())
                    new XDocument(new XElement(Manifest + "manifest", new XAttribute(XNamespace.Xmlns + "manifest", Manifest), new XAttribute(Manifest + "version", "1.2"),
                        new XElement(Manifest + "file-entry", new XAttribute(Manifest + "full-path", "/"), new XAttribute(Manifest + "media-type", "application/vnd.oasis.opendocument.text")),
                        new XElement(Manifest + "file-entry", new XAttribute(Manifest + "full-path", "content.xml"), new XAttribute(Manifest + "media-type", "text/xml")))).Save(s);
            }
            ms.Position = 0; ms.CopyTo(stream);
        }

        #endregion
    }

    internal static class TextReaders
    {
        static DocumentBuilder Fresh(Document doc)
        {
            doc.RemoveAllChildren();
            var s = new Section(doc); doc.AppendChild(s); s.EnsureMinimum();
            return new DocumentBuilder(doc);
        }

        internal static void ReadText(Document doc, byte[] data)
        {
            var text = new StreamReader(new MemoryStream(data), Encoding.UTF8, true).ReadToEnd();
            var b = Fresh(doc);
            b.Write(text.TrimEnd('\r', '\n'));
        }

        internal static void ReadHtml(Document doc, byte[] data)
        {
            var head = Encoding.ASCII.GetString(data, 0, Math.Min(data.Length, 1024));
            var m = System.Text.RegularExpressions.Regex.Match(head, "charset=[\"']?([-a-zA-Z0-9_]+)");
            Encoding enc = Encoding.UTF8;
            if (m.Success) try { enc = Encoding.GetEncoding(m.Groups[1].Value); } catch { }
            var html = new StreamReader(new MemoryStream(data), enc, true).ReadToEnd();
            var b = Fresh(doc);
            b.InsertHtml(html);
        }

        /// <summary>Reads the text and the character formatting of RTF; tables come out as paragraphs of their cells.</summary>
        internal static void ReadRtf(Document doc, byte[] data)
        {
            var b = Fresh(doc);
            var s = Encoding.GetEncoding(28591).GetString(data);
            var fonts = new Dictionary<int, string>();
            var colors = new List<Color>();
            Encoding cp = CodePage(1250);
            var stack = new Stack<Tuple<PropBag, int, string>>();
            string dest = null; int uc = 1; int skipChars = 0;
            var text = new StringBuilder();
            PropBag state = new PropBag();
            void Flush()
            {
                if (text.Length == 0) return;
                var r = new Run(doc, text.ToString()); r.fontBag = state.Copy(); b.InsertInline(r); text.Clear();
            }
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '{') { stack.Push(Tuple.Create(state.Copy(), uc, dest)); continue; }
                if (c == '}')
                {
                    if (dest == null) Flush();
                    if (stack.Count > 0) { var t = stack.Pop(); if (dest == null) Flush(); state = t.Item1; uc = t.Item2; dest = t.Item3; }
                    continue;
                }
                if (c == '\r' || c == '\n') continue;
                if (c != '\\')
                {
                    if (skipChars > 0) { skipChars--; continue; }
                    if (dest == null) text.Append(c);
                    else if (dest == "fonttbl" && c != ';') text.Append(c);
                    else if (dest == "fonttbl" && c == ';') { fonts[state.TryGet("__f", out var fi) ? (int)fi : fonts.Count] = text.ToString().Trim(); text.Clear(); }
                    else if (dest == "colortbl" && c == ';')
                    {
                        state.TryGet("__r", out var rr); state.TryGet("__g", out var gg); state.TryGet("__b", out var bb);
                        colors.Add(Color.FromArgb(rr as int? ?? 0, gg as int? ?? 0, bb as int? ?? 0));
                    }
                    continue;
                }
                if (i + 1 >= s.Length) break;
                char n = s[i + 1];
                if (n == '\\' || n == '{' || n == '}') { i++; if (dest == null) text.Append(n); continue; }
                if (n == '~') { i++; if (dest == null) text.Append('\u00a0'); continue; }
                if (n == '-') { i++; continue; }
                if (n == '_') { i++; if (dest == null) text.Append('\u001e'); continue; }
                if (n == '*') { i++; dest = dest ?? "skip"; continue; }
                if (n == '\'')
                {
                    if (i + 3 < s.Length && int.TryParse(s.Substring(i + 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var code))
                    { if (skipChars > 0) skipChars--; else if (dest == null || dest == "fonttbl") text.Append(cp.GetString(new[] { (byte)code })); }
                    i += 3; continue;
                }
                int j = i + 1;
                while (j < s.Length && char.IsLetter(s[j])) j++;
                var word = s.Substring(i + 1, j - i - 1);
                int k = j;
                if (k < s.Length && (s[k] == '-' || char.IsDigit(s[k]))) { k++; while (k < s.Length && char.IsDigit(s[k])) k++; }
                int? arg = k > j ? int.Parse(s.Substring(j, k - j)) : (int?)null;
                if (k < s.Length && s[k] == ' ') k++;
                i = k - 1;
                if (word.Length == 0) continue;
                switch (word)
                {
                    case "fonttbl": case "colortbl": dest = word; text.Clear(); break;
                    // Headers, footers, pictures, objects, list tables and the stylesheet are
                    // skipped whole, so their content and any list numbering never reach the
                    // document. Aspose.Words loads them from RTF.
                    case "stylesheet": case "info": case "pict": case "header": case "footer": case "headerl": case "headerr": case "footerl": case "footerr":
                    case "object": case "themedata": case "datastore": case "latentstyles": case "listtable": case "listoverridetable": case "rsidtbl": case "generator":
                        dest = "skip"; break;
                    case "ansicpg": if (arg.HasValue) cp = CodePage(arg.Value); break;
                    case "f": if (dest == "fonttbl") state.Set("__f", arg ?? 0); else if (dest == null && fonts.TryGetValue(arg ?? 0, out var fn)) { Flush(); state.Set("Name", fn); } break;
                    case "red": state.Set("__r", arg ?? 0); break;
                    case "green": state.Set("__g", arg ?? 0); break;
                    case "blue": state.Set("__b", arg ?? 0); break;
                    case "uc": uc = arg ?? 1; break;
                    case "u": if (dest == null) { text.Append((char)(arg < 0 ? arg + 65536 : arg ?? '?')); skipChars = uc; } break;
                }
                if (dest != null) continue;
                switch (word)
                {
                    case "par": case "row": Flush(); b.InsertParagraph(); break;
                    case "cell": text.Append(' '); break;
                    case "line": text.Append('\v'); break;
                    case "page": text.Append('\f'); break;
                    case "tab": text.Append('\t'); break;
                    case "emdash": text.Append('—'); break;
                    case "endash": text.Append('–'); break;
                    case "bullet": text.Append('•'); break;
                    case "lquote": text.Append('‘'); break;
                    case "rquote": text.Append('’'); break;
                    case "ldblquote": text.Append('“'); break;
                    case "rdblquote": text.Append('”'); break;
                    case "plain": Flush(); state.Values.Clear(); break;
                    case "pard": b.ParagraphFormat.ClearFormatting(); break;
                    case "b": Flush(); state.Set("Bold", arg != 0); break;
                    case "i": Flush(); state.Set("Italic", arg != 0); break;
                    case "ul": Flush(); state.Set("Underline", arg == 0 ? Underline.None : Underline.Single); break;
                    case "ulnone": Flush(); state.Set("Underline", Underline.None); break;
                    case "strike": Flush(); state.Set("StrikeThrough", arg != 0); break;
                    case "super": Flush(); state.Set("Superscript", true); break;
                    case "sub": Flush(); state.Set("Subscript", true); break;
                    case "nosupersub": Flush(); state.Set("Superscript", false); state.Set("Subscript", false); break;
                    case "fs": Flush(); state.Set("Size", (arg ?? 24) / 2.0); break;
                    case "cf": Flush(); if (arg > 0 && arg <= colors.Count) state.Set("Color", colors[arg.Value - 1]); break;
                    case "qc": b.ParagraphFormat.Alignment = ParagraphAlignment.Center; break;
                    case "qr": b.ParagraphFormat.Alignment = ParagraphAlignment.Right; break;
                    case "qj": b.ParagraphFormat.Alignment = ParagraphAlignment.Justify; break;
                    case "ql": b.ParagraphFormat.Alignment = ParagraphAlignment.Left; break;
                    case "li": b.ParagraphFormat.LeftIndent = (arg ?? 0) / 20.0; break;
                    case "ri": b.ParagraphFormat.RightIndent = (arg ?? 0) / 20.0; break;
                    case "fi": b.ParagraphFormat.FirstLineIndent = (arg ?? 0) / 20.0; break;
                    case "sb": b.ParagraphFormat.SpaceBefore = (arg ?? 0) / 20.0; break;
                    case "sa": b.ParagraphFormat.SpaceAfter = (arg ?? 0) / 20.0; break;
                }
            }
            Flush();
            var last = b.CurrentParagraph;
            if (last != null && !last.HasChildNodes && last.PreviousSibling != null) last.Remove();
        }

        static Encoding CodePage(int number)
        {
            try { return Encoding.GetEncoding(number); } catch { return Encoding.GetEncoding(28591); }
        }

        /// <summary>
        /// Only text, tabs, spaces, line breaks, list and section contents, and table structure are
        /// read. Styles, and with them all character and paragraph formatting, are ignored, and
        /// notes are dropped. Aspose.Words keeps these when loading ODT.
        /// </summary>
        internal static void ReadOdt(Document doc, byte[] data)
        {
            XNamespace text = "urn:oasis:names:tc:opendocument:xmlns:text:1.0", table = "urn:oasis:names:tc:opendocument:xmlns:table:1.0", office = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";
            XElement content;
            using (var zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
            using (var s = zip.GetEntry("content.xml").Open()) content = XDocument.Load(s).Root;
            var b = Fresh(doc);
            bool first = true;
            void Inline(XElement el)
            {
                foreach (var n in el.Nodes())
                {
                    if (n is XText t) b.Write(t.Value);
                    else if (n is XElement e)
                    {
                        var ln = e.Name.LocalName;
                        if (ln == "tab") b.Write("\t");
                        else if (ln == "line-break") b.InsertBreak(BreakType.LineBreak);
                        else if (ln == "s") b.Write(new string(' ', int.TryParse((string)e.Attribute(text + "c"), out var c) ? c : 1));
                        else if (ln != "note") Inline(e);
                    }
                }
            }
            void Blocks(XElement parent)
            {
                foreach (var e in parent.Elements())
                {
                    if (e.Name == text + "p" || e.Name == text + "h")
                    {
                        if (!first) b.InsertParagraph();
                        first = false;
                        Inline(e);
                    }
                    else if (e.Name == text + "list" || e.Name == text + "list-item" || e.Name == text + "section") Blocks(e);
                    else if (e.Name == table + "table")
                    {
                        if (!first) b.InsertParagraph();
                        b.StartTable();
                        foreach (var row in e.Descendants(table + "table-row"))
                        {
                            foreach (var cell in row.Elements(table + "table-cell"))
                            {
                                b.InsertCell();
                                // Every imported cell gets single borders whatever the source
                                // table specifies, whereas Aspose.Words takes borders from the ODT
                                // cell styles.
                                b.CellFormat.Borders.LineStyle = LineStyle.Single;
                                first = true; Blocks(cell);
                            }
                            b.EndRow();
                        }
                        b.EndTable();
                        first = true;
                    }
                }
            }
            var body = content?.Element(office + "body")?.Element(office + "text");
            if (body != null) Blocks(body);
        }
    }
}
