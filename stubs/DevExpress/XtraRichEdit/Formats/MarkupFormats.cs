// Stand-in for DevExpress XtraRichEdit (HTML, WordML 2003 and ODT in their plainest working form), written for this project.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit.Formats
{
    internal static class HtmlFormat
    {
        internal static string Export(PieceTable pt, int start, int end)
        {
            var sb = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body>\r\n");
            foreach (var b in ExportWalker.Blocks(pt, start, end))
            {
                var ep = b as ExportParagraph;
                if (ep != null) { WriteParagraph(sb, ep); continue; }
                sb.Append("<table border=\"1\" cellspacing=\"0\" style=\"border-collapse:collapse\">\r\n");
                foreach (var row in ((ExportTable)b).Rows)
                {
                    sb.Append("<tr>");
                    foreach (var cell in row)
                    {
                        sb.Append("<td" + (cell.Key.ColumnSpan > 1 ? " colspan=\"" + cell.Key.ColumnSpan + "\"" : "") + ">");
                        foreach (var p in cell.Value) WriteParagraph(sb, p);
                        sb.Append("</td>");
                    }
                    sb.Append("</tr>\r\n");
                }
                sb.Append("</table>\r\n");
            }
            return sb.Append("</body></html>").ToString();
        }

        static void WriteParagraph(StringBuilder sb, ExportParagraph ep)
        {
            var i = ep.Paragraph.info;
            sb.Append("<p style=\"margin:0;text-align:" + i.Alignment.ToString().ToLowerInvariant() + "\">");
            string code = null;
            bool inCode = false;
            foreach (var kv in ep.Runs)
            {
                var r = kv.Key;
                if (r is FieldCodeStartRun) { inCode = true; code = ""; continue; }
                if (r is FieldCodeEndRun)
                {
                    inCode = false;
                    string href = API.Native.Hyperlink.Part(code, null);
                    code = href.Length > 0 ? href : null;
                    if (code != null) sb.Append("<a href=\"" + WebUtility.HtmlEncode(code) + "\">");
                    continue;
                }
                if (r is FieldResultEndRun) { if (code != null) sb.Append("</a>"); code = null; continue; }
                if (inCode) { code += kv.Value; continue; }
                var pic = r as InlinePictureRun;
                if (pic != null)
                {
                    using (var ms = new MemoryStream())
                    {
                        new Bitmap(pic.Image.NativeImage).Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        sb.Append("<img src=\"data:image/png;base64," + Convert.ToBase64String(ms.ToArray()) + "\"/>");
                    }
                    continue;
                }
                var f = r.info;
                var style = "font-family:'" + f.FontName + "';font-size:" + (f.DoubleFontSize / 2f).ToString(CultureInfo.InvariantCulture) + "pt";
                if (f.FontBold) style += ";font-weight:bold";
                if (f.FontItalic) style += ";font-style:italic";
                if (f.FontUnderlineType != UnderlineType.None || f.FontStrikeoutType != StrikeoutType.None)
                    style += ";text-decoration:" + (f.FontUnderlineType != UnderlineType.None ? "underline " : "") + (f.FontStrikeoutType != StrikeoutType.None ? "line-through" : "");
                if (!f.ForeColor.IsEmpty) style += ";color:" + ColorTranslator.ToHtml(Color.FromArgb(f.ForeColor.ToArgb()));
                if (!f.BackColor.IsEmpty) style += ";background-color:" + ColorTranslator.ToHtml(Color.FromArgb(f.BackColor.ToArgb()));
                if (f.AllCaps) style += ";text-transform:uppercase";
                if (f.Script != CharacterFormattingScript.Normal) style += ";vertical-align:" + (f.Script == CharacterFormattingScript.Superscript ? "super" : "sub");
                if (f.Hidden) style += ";display:none";
                sb.Append("<span style=\"" + style + "\">" + WebUtility.HtmlEncode(kv.Value).Replace("\v", "<br/>").Replace("\t", "&#9;") + "</span>");
            }
            if (ep.Runs.Count == 0) sb.Append("&nbsp;");
            sb.Append("</p>\r\n");
        }

        /// <summary>The HTML fragment of the clipboard's "HTML Format" text.</summary>
        internal static string FromClipboard(string data)
        {
            var m = Regex.Match(data ?? "", "StartFragment:(\\d+)[\\s\\S]*?EndFragment:(\\d+)");
            if (!m.Success) return data;
            var bytes = Encoding.UTF8.GetBytes(data);
            int s = int.Parse(m.Groups[1].Value), e = int.Parse(m.Groups[2].Value);
            if (s < 0 || e > bytes.Length || e < s) return data;
            return Encoding.UTF8.GetString(bytes, s, e - s);
        }

        static readonly Regex Token = new Regex("<!--[\\s\\S]*?-->|<(/?)([a-zA-Z0-9]+)([^>]*)>|([^<]+)", RegexOptions.Compiled);

        internal static DocumentModel Import(string html)
        {
            var b = new ModelBuilder(new DocumentModel());
            var chars = new Stack<CharacterFormattingInfo>();
            chars.Push(b.Model.DefaultCharacterFormatting.Clone());
            var para = new ParagraphFormattingInfo();
            bool hasContent = false, inTable = false, skip = false, inBody = !Regex.IsMatch(html ?? "", "<body", RegexOptions.IgnoreCase);
            var hrefs = new Stack<bool>();
            Action endPara = () => { if (hasContent) { b.EndParagraph(para); hasContent = false; } para = new ParagraphFormattingInfo(); };
            foreach (Match m in Token.Matches(html ?? ""))
            {
                if (m.Value.StartsWith("<!--")) continue;
                if (m.Groups[4].Success)
                {
                    if (skip || !inBody) continue;
                    string text = WebUtility.HtmlDecode(Regex.Replace(m.Groups[4].Value, "[\\r\\n\\t ]+", " "));
                    if (!hasContent) text = text.TrimStart();
                    if (text.Length == 0) continue;
                    if (inTable && b.Cell == null) continue;
                    b.AddText(text, chars.Peek().Clone());
                    hasContent = true;
                    continue;
                }
                bool close = m.Groups[1].Value == "/";
                string tag = m.Groups[2].Value.ToLowerInvariant();
                string attrs = m.Groups[3].Value;
                var f = chars.Peek().Clone();
                switch (tag)
                {
                    case "body": inBody = !close; break;
                    // The contents of style elements are skipped, so stylesheet rules never reach
                    // the text and only inline style attributes count. DevExpress applies CSS
                    // rules from style elements when it imports HTML.
                    case "style": case "script": case "head": case "title": skip = !close; break;
                    // A li item becomes a plain paragraph with no bullet or number. DevExpress
                    // imports list items as bulleted or numbered list paragraphs.
                    case "p": case "div": case "h1": case "h2": case "h3": case "h4": case "h5": case "h6": case "li":
                        endPara();
                        if (!close)
                        {
                            var align = Regex.Match(attrs, "text-align:\\s*(\\w+)|align=\"?(\\w+)", RegexOptions.IgnoreCase);
                            string a = align.Success ? (align.Groups[1].Success ? align.Groups[1].Value : align.Groups[2].Value).ToLowerInvariant() : "";
                            para.Alignment = a == "center" ? ParagraphAlignment.Center : a == "right" ? ParagraphAlignment.Right : a == "justify" ? ParagraphAlignment.Justify : ParagraphAlignment.Left;
                            if (tag[0] == 'h' && tag.Length == 2) { var hf = f.Clone(); hf.FontBold = true; hf.DoubleFontSize = 48 - 4 * (tag[1] - '0'); chars.Push(hf); }
                        }
                        else if (tag[0] == 'h' && tag.Length == 2 && chars.Count > 1) chars.Pop();
                        break;
                    case "br": if (hasContent || !close) { b.AddText("\v", f); hasContent = true; } break;
                    case "table": endPara(); if (!close) { b.BeginTable(); inTable = true; } else { b.EndTable(); inTable = false; } break;
                    case "tr": if (!close && inTable) b.BeginRow(); break;
                    // Colspan and rowspan are not read here, so a spanning cell comes in as one
                    // ordinary cell, even though Export writes colspan. DevExpress keeps merged
                    // cells from HTML.
                    case "td": case "th":
                        if (!inTable) break;
                        if (!close) { b.BeginCell(); hasContent = false; }
                        else { if (hasContent || !b.Model.MainPieceTable.paragraphs.Any(p => p.cell == b.Cell)) { hasContent = true; endPara(); } b.EndCell(); }
                        break;
                    case "b": case "strong": case "i": case "em": case "u": case "s": case "strike": case "del": case "sup": case "sub": case "span": case "font": case "a":
                        if (close)
                        {
                            if (chars.Count > 1) chars.Pop();
                            if (tag == "a" && hrefs.Count > 0 && hrefs.Pop()) b.EndField(f);
                            break;
                        }
                        if (tag == "b" || tag == "strong") f.FontBold = true;
                        if (tag == "i" || tag == "em") f.FontItalic = true;
                        if (tag == "u") f.FontUnderlineType = UnderlineType.Single;
                        if (tag == "s" || tag == "strike" || tag == "del") f.FontStrikeoutType = StrikeoutType.Single;
                        if (tag == "sup") f.Script = CharacterFormattingScript.Superscript;
                        if (tag == "sub") f.Script = CharacterFormattingScript.Subscript;
                        ApplyStyle(f, attrs);
                        chars.Push(f);
                        if (tag == "a")
                        {
                            var href = Regex.Match(attrs, "href=\"([^\"]*)\"", RegexOptions.IgnoreCase);
                            hrefs.Push(href.Success);
                            if (href.Success)
                            {
                                b.BeginField(f);
                                b.AddText("HYPERLINK \"" + WebUtility.HtmlDecode(href.Groups[1].Value) + "\"", f);
                                b.FieldSeparator(f);
                                hasContent = true;
                            }
                        }
                        break;
                    case "img":
                        // Only data URIs are taken, so an img whose src names a file or a web
                        // address is dropped. DevExpress loads images from such locations.
                        var src = Regex.Match(attrs, "src=\"data:image/[a-z]+;base64,([^\"]+)\"", RegexOptions.IgnoreCase);
                        if (src.Success)
                        {
                            try { b.AddPicture(new Bitmap(new MemoryStream(Convert.FromBase64String(src.Groups[1].Value))), null, f); hasContent = true; }
                            catch (Exception) { }
                        }
                        break;
                }
            }
            if (hasContent) b.EndParagraph(para);
            return b.Finish();
        }

        static void ApplyStyle(CharacterFormattingInfo f, string attrs)
        {
            var style = Regex.Match(attrs, "style=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            if (!style.Success) return;
            foreach (var decl in style.Groups[1].Value.Split(';'))
            {
                int colon = decl.IndexOf(':');
                if (colon < 0) continue;
                string name = decl.Substring(0, colon).Trim().ToLowerInvariant(), value = decl.Substring(colon + 1).Trim().Trim('\'', '"');
                try
                {
                    switch (name)
                    {
                        case "font-weight": f.FontBold = value == "bold" || value == "700" || value == "800" || value == "900"; break;
                        case "font-style": f.FontItalic = value == "italic"; break;
                        case "text-decoration": f.FontUnderlineType = value.Contains("underline") ? UnderlineType.Single : UnderlineType.None; f.FontStrikeoutType = value.Contains("line-through") ? StrikeoutType.Single : StrikeoutType.None; break;
                        case "font-family": f.FontName = value.Split(',')[0].Trim('\'', '"', ' '); break;
                        case "font-size": if (value.EndsWith("pt")) f.DoubleFontSize = (int)Math.Round(float.Parse(value.Replace("pt", ""), CultureInfo.InvariantCulture) * 2); break;
                        case "color": f.ForeColor = ColorTranslator.FromHtml(value); break;
                        case "background-color": case "background": f.BackColor = ColorTranslator.FromHtml(value); break;
                        case "vertical-align": f.Script = value == "super" ? CharacterFormattingScript.Superscript : value == "sub" ? CharacterFormattingScript.Subscript : CharacterFormattingScript.Normal; break;
                        case "text-transform": f.AllCaps = value == "uppercase"; break;
                    }
                }
                catch (Exception) { }
            }
        }
    }

    /// <summary>Word 2003 XML; the reader also takes the flat OpenXml form, whose elements have the same names.</summary>
    internal static class WordMLFormat
    {
        static readonly XNamespace w = "http://schemas.microsoft.com/office/word/2003/wordml";

        internal static string Export(PieceTable pt, int start, int end)
        {
            var body = new XElement(w + "body");
            foreach (var b in ExportWalker.Blocks(pt, start, end))
            {
                var ep = b as ExportParagraph;
                if (ep != null) { body.Add(Paragraph(ep)); continue; }
                var tbl = new XElement(w + "tbl", new XElement(w + "tblPr", new XElement(w + "tblBorders",
                    new[] { "top", "left", "bottom", "right", "insideH", "insideV" }.Select(n => new XElement(w + n, new XAttribute(w + "val", "single"), new XAttribute(w + "sz", "4"))))));
                foreach (var row in ((ExportTable)b).Rows)
                    tbl.Add(new XElement(w + "tr", row.Select(cell => new XElement(w + "tc",
                        new XElement(w + "tcPr", new XElement(w + "tcW", new XAttribute(w + "w", cell.Key.PreferredWidth), new XAttribute(w + "type", "dxa")),
                            cell.Key.ColumnSpan > 1 ? new XElement(w + "gridSpan", new XAttribute(w + "val", cell.Key.ColumnSpan)) : null),
                        cell.Value.Select(Paragraph)))));
                body.Add(tbl);
            }
            // No page setup, style definitions or font table is written, only the body with direct
            // formatting. DevExpress's WordML export includes section and page settings and the
            // document's styles.
            var doc = new XElement(w + "wordDocument", new XAttribute(XNamespace.Xmlns + "w", w.NamespaceName), body);
            return "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?><?mso-application progid=\"Word.Document\"?>" + doc.ToString(SaveOptions.DisableFormatting);
        }

        static XElement Paragraph(ExportParagraph ep)
        {
            var i = ep.Paragraph.info;
            var p = new XElement(w + "p", new XElement(w + "pPr",
                new XElement(w + "jc", new XAttribute(w + "val", i.Alignment == ParagraphAlignment.Justify ? "both" : i.Alignment.ToString().ToLowerInvariant())),
                new XElement(w + "ind", new XAttribute(w + "left", DocumentModelUnits.ToTwips(i.LeftIndent)), new XAttribute(w + "right", DocumentModelUnits.ToTwips(i.RightIndent)))));
            bool inCode = false;
            foreach (var kv in ep.Runs)
            {
                var r = kv.Key;
                var f = r.info;
                var rPr = new XElement(w + "rPr",
                    new XElement(w + "rFonts", new XAttribute(w + "ascii", f.FontName ?? ""), new XAttribute(w + "h-ansi", f.FontName ?? "")),
                    f.FontBold ? new XElement(w + "b") : null, f.FontItalic ? new XElement(w + "i") : null, f.AllCaps ? new XElement(w + "caps") : null,
                    f.FontStrikeoutType != StrikeoutType.None ? new XElement(w + "strike") : null, f.Hidden ? new XElement(w + "vanish") : null,
                    !f.ForeColor.IsEmpty ? new XElement(w + "color", new XAttribute(w + "val", f.ForeColor.R.ToString("X2") + f.ForeColor.G.ToString("X2") + f.ForeColor.B.ToString("X2"))) : null,
                    new XElement(w + "sz", new XAttribute(w + "val", f.DoubleFontSize)),
                    f.FontUnderlineType != UnderlineType.None ? new XElement(w + "u", new XAttribute(w + "val", f.FontUnderlineType == UnderlineType.Double ? "double" : "single")) : null,
                    f.Script != CharacterFormattingScript.Normal ? new XElement(w + "vertAlign", new XAttribute(w + "val", f.Script == CharacterFormattingScript.Superscript ? "superscript" : "subscript")) : null);
                var run = new XElement(w + "r", rPr);
                if (r is FieldCodeStartRun) { inCode = true; run.Add(new XElement(w + "fldChar", new XAttribute(w + "fldCharType", "begin"))); }
                else if (r is FieldCodeEndRun) { inCode = false; run.Add(new XElement(w + "fldChar", new XAttribute(w + "fldCharType", "separate"))); }
                else if (r is FieldResultEndRun) run.Add(new XElement(w + "fldChar", new XAttribute(w + "fldCharType", "end")));
                else if (r is InlinePictureRun) continue;
                else
                {
                    var parts = Regex.Split(kv.Value, "([\t\v\f])");
                    foreach (var part in parts)
                    {
                        if (part == "\t") run.Add(new XElement(w + "tab"));
                        else if (part == "\v") run.Add(new XElement(w + "br"));
                        else if (part == "\f") run.Add(new XElement(w + "br", new XAttribute(w + "type", "page")));
                        else if (part.Length > 0) run.Add(new XElement(w + (inCode ? "instrText" : "t"), part));
                    }
                }
                p.Add(run);
            }
            return p;
        }

        internal static DocumentModel Import(string xml)
        {
            var root = XElement.Parse(xml);
            var ns = root.Name.Namespace;
            var b = new ModelBuilder(new DocumentModel());
            var body = root.Descendants(ns + "body").FirstOrDefault() ?? root;
            ReadBlocks(b, body, ns);
            return b.Finish();
        }

        static string Val(XElement e, XNamespace ns) { return e == null ? null : (string)e.Attribute(ns + "val"); }

        static void ReadBlocks(ModelBuilder b, XElement parent, XNamespace ns)
        {
            foreach (var e in parent.Elements())
            {
                if (e.Name == ns + "p") ReadParagraph(b, e, ns);
                else if (e.Name == ns + "tbl" && b.Cell == null)
                {
                    b.BeginTable();
                    foreach (var tr in e.Elements(ns + "tr"))
                    {
                        b.BeginRow();
                        foreach (var tc in tr.Elements(ns + "tc"))
                        {
                            var cell = b.BeginCell();
                            int v;
                            if (int.TryParse((string)tc.Element(ns + "tcPr")?.Element(ns + "tcW")?.Attribute(ns + "w"), out v)) cell.PreferredWidth = v;
                            if (int.TryParse(Val(tc.Element(ns + "tcPr")?.Element(ns + "gridSpan"), ns), out v)) cell.ColumnSpan = v;
                            ReadBlocks(b, tc, ns);
                            b.EndCell();
                        }
                    }
                    b.EndTable();
                }
                else if (e.Name == ns + "tbl") foreach (var p in e.Descendants(ns + "p")) ReadParagraph(b, p, ns);
                else if (e.Name.LocalName == "sect" || e.Name.LocalName == "sub-section" || e.Name.LocalName == "sdt" || e.Name.LocalName == "sdtContent") ReadBlocks(b, e, ns);
            }
        }

        static void ReadParagraph(ModelBuilder b, XElement p, XNamespace ns)
        {
            var info = new ParagraphFormattingInfo();
            var pPr = p.Element(ns + "pPr");
            string jc = Val(pPr?.Element(ns + "jc"), ns);
            info.Alignment = jc == "center" ? ParagraphAlignment.Center : jc == "right" ? ParagraphAlignment.Right : jc == "both" || jc == "distribute" ? ParagraphAlignment.Justify : ParagraphAlignment.Left;
            int v;
            if (int.TryParse((string)pPr?.Element(ns + "ind")?.Attribute(ns + "left"), out v)) info.LeftIndent = DocumentModelUnits.FromTwips(v);
            if (int.TryParse((string)pPr?.Element(ns + "ind")?.Attribute(ns + "right"), out v)) info.RightIndent = DocumentModelUnits.FromTwips(v);
            ReadInlines(b, p, ns);
            b.EndParagraph(info);
        }

        static void ReadInlines(ModelBuilder b, XElement parent, XNamespace ns)
        {
            foreach (var e in parent.Elements())
            {
                if (e.Name == ns + "r") ReadRun(b, e, ns);
                else if (e.Name.LocalName == "hlink" || e.Name.LocalName == "hyperlink")
                {
                    var f = b.Model.DefaultCharacterFormatting.Clone();
                    string dest = (string)e.Attribute(ns + "dest") ?? (string)e.Attributes().FirstOrDefault(a => a.Name.LocalName == "id") ?? "";
                    b.BeginField(f);
                    b.AddText("HYPERLINK \"" + dest + "\"", f);
                    b.FieldSeparator(f);
                    ReadInlines(b, e, ns);
                    b.EndField(f);
                }
                else if (e.Name.LocalName == "fldSimple")
                {
                    var f = b.Model.DefaultCharacterFormatting.Clone();
                    b.BeginField(f);
                    b.AddText(((string)e.Attribute(ns + "instr") ?? "").Trim(), f);
                    b.FieldSeparator(f);
                    ReadInlines(b, e, ns);
                    b.EndField(f);
                }
                else if (e.Name.LocalName == "smartTag" || e.Name.LocalName == "sdt" || e.Name.LocalName == "sdtContent") ReadInlines(b, e, ns);
            }
        }

        static void ReadRun(ModelBuilder b, XElement r, XNamespace ns)
        {
            var f = b.Model.DefaultCharacterFormatting.Clone();
            var rPr = r.Element(ns + "rPr");
            if (rPr != null)
            {
                Func<string, bool> on = n => { var x = rPr.Element(ns + n); if (x == null) return false; var val = Val(x, ns); return val == null || val == "on" || val == "1" || val == "true"; };
                f.FontBold = on("b");
                f.FontItalic = on("i");
                f.AllCaps = on("caps");
                f.Hidden = on("vanish");
                if (on("strike")) f.FontStrikeoutType = StrikeoutType.Single;
                string u = Val(rPr.Element(ns + "u"), ns);
                if (u != null && u != "none") f.FontUnderlineType = u == "double" ? UnderlineType.Double : UnderlineType.Single;
                int sz;
                if (int.TryParse(Val(rPr.Element(ns + "sz"), ns), out sz)) f.DoubleFontSize = sz;
                string font = (string)rPr.Element(ns + "rFonts")?.Attribute(ns + "ascii");
                if (!string.IsNullOrEmpty(font)) f.FontName = font;
                string color = Val(rPr.Element(ns + "color"), ns);
                if (color != null && color != "auto") try { f.ForeColor = ColorTranslator.FromHtml("#" + color); } catch (Exception) { }
                string va = Val(rPr.Element(ns + "vertAlign"), ns);
                if (va == "superscript") f.Script = CharacterFormattingScript.Superscript;
                if (va == "subscript") f.Script = CharacterFormattingScript.Subscript;
            }
            foreach (var e in r.Elements())
            {
                // Only text, tabs, breaks and field characters are read, so pictures and other run
                // content in WordML are dropped. DevExpress imports embedded pictures.
                switch (e.Name.LocalName)
                {
                    case "t": case "instrText": b.AddText(e.Value, f); break;
                    case "tab": b.AddText("\t", f); break;
                    case "br": b.AddText((string)e.Attribute(ns + "type") == "page" ? "\f" : "\v", f); break;
                    case "fldChar":
                        string t = (string)e.Attribute(ns + "fldCharType");
                        if (t == "begin") b.BeginField(f); else if (t == "separate") b.FieldSeparator(f); else if (t == "end") b.EndField(f);
                        break;
                }
            }
        }
    }

    /// <summary>OpenDocument text: paragraphs, bold/italic/underline spans and tables.</summary>
    internal static class OdtFormat
    {
        static readonly XNamespace office = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";
        static readonly XNamespace text = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
        static readonly XNamespace table = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";
        static readonly XNamespace style = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";
        static readonly XNamespace fo = "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0";
        static readonly XNamespace manifest = "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0";

        internal static void Export(PieceTable pt, int start, int end, Stream stream)
        {
            var styles = new XElement(office + "automatic-styles");
            var names = new Dictionary<string, string>();
            Func<CharacterFormattingInfo, string> spanStyle = f =>
            {
                // Only bold, italic, underline, font name and size reach ODT. Colors, strikeout,
                // superscript and subscript, caps and hidden text are lost, whereas DevExpress
                // writes them as text properties.
                string key = (f.FontBold ? "b" : "") + (f.FontItalic ? "i" : "") + (f.FontUnderlineType != UnderlineType.None ? "u" : "") + "|" + f.FontName + "|" + f.DoubleFontSize;
                string name;
                if (names.TryGetValue(key, out name)) return name;
                name = "T" + (names.Count + 1);
                names[key] = name;
                styles.Add(new XElement(style + "style", new XAttribute(style + "name", name), new XAttribute(style + "family", "text"),
                    new XElement(style + "text-properties", new XAttribute(style + "font-name", f.FontName ?? ""), new XAttribute(fo + "font-size", (f.DoubleFontSize / 2f).ToString(CultureInfo.InvariantCulture) + "pt"),
                        f.FontBold ? new XAttribute(fo + "font-weight", "bold") : null, f.FontItalic ? new XAttribute(fo + "font-style", "italic") : null,
                        f.FontUnderlineType != UnderlineType.None ? new XAttribute(style + "text-underline-style", "solid") : null)));
                return name;
            };
            Func<ExportParagraph, XElement> para = ep =>
            {
                string align = ep.Paragraph.info.Alignment == ParagraphAlignment.Center ? "center" : ep.Paragraph.info.Alignment == ParagraphAlignment.Right ? "end" : ep.Paragraph.info.Alignment == ParagraphAlignment.Justify ? "justify" : "start";
                string pname = "P" + align;
                if (!styles.Elements().Any(x => (string)x.Attribute(style + "name") == pname))
                    styles.Add(new XElement(style + "style", new XAttribute(style + "name", pname), new XAttribute(style + "family", "paragraph"), new XElement(style + "paragraph-properties", new XAttribute(fo + "text-align", align))));
                var p = new XElement(text + "p", new XAttribute(text + "style-name", pname));
                bool code = false;
                foreach (var kv in ep.Runs)
                {
                    if (kv.Key is FieldCodeStartRun) { code = true; continue; }
                    if (kv.Key is FieldCodeEndRun) { code = false; continue; }
                    // Field codes and pictures are dropped, so a hyperlink's result text is
                    // written as plain spans with no link. DevExpress exports hyperlinks and
                    // images to ODT.
                    if (code || kv.Key is FieldResultEndRun || kv.Key is InlinePictureRun) continue;
                    p.Add(new XElement(text + "span", new XAttribute(text + "style-name", spanStyle(kv.Key.info)), kv.Value));
                }
                return p;
            };
            var body = new XElement(office + "text");
            foreach (var b in ExportWalker.Blocks(pt, start, end))
            {
                var ep = b as ExportParagraph;
                if (ep != null) { body.Add(para(ep)); continue; }
                var et = (ExportTable)b;
                var t = new XElement(table + "table", new XElement(table + "table-column", new XAttribute(table + "number-columns-repeated", et.Rows.Max(r => r.Count))));
                foreach (var row in et.Rows) t.Add(new XElement(table + "table-row", row.Select(c => new XElement(table + "table-cell", c.Value.Select(para)))));
                body.Add(t);
            }
            var content = new XDocument(new XElement(office + "document-content",
                new XAttribute(XNamespace.Xmlns + "office", office), new XAttribute(XNamespace.Xmlns + "text", text), new XAttribute(XNamespace.Xmlns + "table", table),
                new XAttribute(XNamespace.Xmlns + "style", style), new XAttribute(XNamespace.Xmlns + "fo", fo), new XAttribute(office + "version", "1.2"),
                styles, new XElement(office + "body", body)));
            var mf = new XDocument(new XElement(manifest + "manifest", new XAttribute(XNamespace.Xmlns + "manifest", manifest), new XAttribute(manifest + "version", "1.2"),
                new XElement(manifest + "file-entry", new XAttribute(manifest + "full-path", "/"), new XAttribute(manifest + "media-type", "application/vnd.oasis.opendocument.text")),
                new XElement(manifest + "file-entry", new XAttribute(manifest + "full-path", "content.xml"), new XAttribute(manifest + "media-type", "text/xml"))));
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                using (var w = new StreamWriter(zip.CreateEntry("mimetype", CompressionLevel.NoCompression).Open())) w.Write("application/vnd.oasis.opendocument.text");
                using (var s = zip.CreateEntry("content.xml").Open()) content.Save(s);
                using (var s = zip.CreateEntry("META-INF/manifest.xml").Open()) mf.Save(s);
            }
            ms.Position = 0;
            ms.CopyTo(stream);
        }

        internal static DocumentModel Import(Stream stream)
        {
            XDocument content;
            // Only content.xml is read, so named styles in styles.xml are ignored, as are embedded
            // pictures. DevExpress also reads the package's style and picture parts.
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Read, true))
            using (var s = zip.GetEntry("content.xml").Open())
                content = XDocument.Load(s);
            var textStyles = new Dictionary<string, XElement>();
            foreach (var st in content.Descendants(style + "style"))
                textStyles[(string)st.Attribute(style + "name") ?? ""] = st;
            var b = new ModelBuilder(new DocumentModel());
            var body = content.Descendants(office + "text").FirstOrDefault();
            if (body != null) ReadBlocks(b, body, textStyles);
            return b.Finish();
        }

        static void ReadBlocks(ModelBuilder b, XElement parent, Dictionary<string, XElement> styles)
        {
            foreach (var e in parent.Elements())
            {
                if (e.Name == text + "p" || e.Name == text + "h")
                {
                    var info = new ParagraphFormattingInfo();
                    XElement ps;
                    if (styles.TryGetValue((string)e.Attribute(text + "style-name") ?? "", out ps))
                    {
                        string a = (string)ps.Element(style + "paragraph-properties")?.Attribute(fo + "text-align");
                        // Only alignment is taken from a paragraph style, so indents and spacing
                        // are lost. DevExpress imports those paragraph properties.
                        info.Alignment = a == "center" ? ParagraphAlignment.Center : a == "end" || a == "right" ? ParagraphAlignment.Right : a == "justify" ? ParagraphAlignment.Justify : ParagraphAlignment.Left;
                    }
                    ReadSpans(b, e, b.Model.DefaultCharacterFormatting.Clone(), styles);
                    b.EndParagraph(info);
                }
                else if (e.Name == table + "table" && b.Cell == null)
                {
                    b.BeginTable();
                    foreach (var row in e.Descendants(table + "table-row"))
                    {
                        b.BeginRow();
                        // A spanned cell's span is not read and covered cells are not skipped, so
                        // merged ODT cells come in as separate cells. DevExpress keeps such
                        // merges.
                        foreach (var cell in row.Elements(table + "table-cell")) { b.BeginCell(); ReadBlocks(b, cell, styles); b.EndCell(); }
                    }
                    b.EndTable();
                }
                else if (e.Name == text + "list" || e.Name == text + "list-item" || e.Name == text + "section") ReadBlocks(b, e, styles);
            }
        }

        static void ReadSpans(ModelBuilder b, XElement parent, CharacterFormattingInfo f, Dictionary<string, XElement> styles)
        {
            foreach (var n in parent.Nodes())
            {
                var t = n as XText;
                if (t != null) { b.AddText(t.Value, f); continue; }
                var e = n as XElement;
                if (e == null) continue;
                if (e.Name == text + "s") b.AddText(new string(' ', (int?)e.Attribute(text + "c") ?? 1), f);
                else if (e.Name == text + "tab") b.AddText("\t", f);
                else if (e.Name == text + "line-break") b.AddText("\v", f);
                else
                {
                    // Any other element, including a text:a link, only passes on formatting, so
                    // links come in as plain text. Of a text style, only bold, italic, underline
                    // and font name are read here; size and color are ignored. DevExpress keeps
                    // hyperlinks and those properties.
                    var sf = f.Clone();
                    XElement st;
                    if (styles.TryGetValue((string)e.Attribute(text + "style-name") ?? "", out st))
                    {
                        var tp = st.Element(style + "text-properties");
                        if (tp != null)
                        {
                            if ((string)tp.Attribute(fo + "font-weight") == "bold") sf.FontBold = true;
                            if ((string)tp.Attribute(fo + "font-style") == "italic") sf.FontItalic = true;
                            if (tp.Attribute(style + "text-underline-style") != null && (string)tp.Attribute(style + "text-underline-style") != "none") sf.FontUnderlineType = UnderlineType.Single;
                            if (tp.Attribute(style + "font-name") != null) sf.FontName = (string)tp.Attribute(style + "font-name");
                        }
                    }
                    ReadSpans(b, e, sf, styles);
                }
            }
        }
    }
}
