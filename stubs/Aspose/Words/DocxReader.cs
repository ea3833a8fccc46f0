// Stand-in for Aspose.Words, written for this project from its callers: reads a WordprocessingML
// package (DOCX, DOCM, DOTX, DOTM) opened with DocumentFormat.OpenXml into the node tree.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Markup;
using Aspose.Words.Notes;
using Aspose.Words.Tables;
using DocumentFormat.OpenXml.Packaging;
using CustomPart = Aspose.Words.Markup.CustomPart;

namespace Aspose.Words
{
    /// <summary>
    /// Opens the package read-only from a byte array and copies the core properties and every part
    /// outside the body into the document. It reads the styles and the footnote and endnote texts
    /// first, because runs and notes in the body refer to them. It then walks the body blocks,
    /// closing a section at each paragraph-level sectPr and at the final one. Hyperlinks, pictures,
    /// headers and footers are resolved through the relationships of the part in the part field,
    /// which is swapped while a header or footer is read.
    /// </summary>
    internal sealed class DocxReader
    {
        static readonly XNamespace W = DocxWriter.W, R = DocxWriter.R;
        static readonly XNamespace A = "http://schemas.openxmlformats.org/drawingml/2006/main";
        static readonly XNamespace V = "urn:schemas-microsoft-com:vml";

        readonly Document doc;
        readonly Dictionary<string, string> styleNames = new Dictionary<string, string>();
        Dictionary<string, XElement> footnotes = new Dictionary<string, XElement>(), endnotes = new Dictionary<string, XElement>();
        OpenXmlPart part;

        DocxReader(Document doc) { this.doc = doc; }

        internal static void Read(Document doc, byte[] data)
        {
            using (var pkg = WordprocessingDocument.Open(new MemoryStream(data), false))
                new DocxReader(doc).ReadAll(pkg);
        }

        static XElement Load(OpenXmlPart p)
        {
            if (p == null) return null;
            using (var s = p.GetStream(FileMode.Open, FileAccess.Read)) return XDocument.Load(s).Root;
        }

        void ReadAll(WordprocessingDocument pkg)
        {
            var main = pkg.MainDocumentPart;
            var cp = pkg.PackageProperties;
            var props = doc.BuiltInDocumentProperties;
            props.Title = cp.Title ?? ""; props.Subject = cp.Subject ?? ""; props.Author = cp.Creator ?? ""; props.Keywords = cp.Keywords ?? "";
            props.Comments = cp.Description ?? ""; props.Category = cp.Category ?? ""; props.LastSavedBy = cp.LastModifiedBy ?? "";
            if (cp.Created.HasValue) props.CreatedTime = cp.Created.Value;
            // Only the signature parts are counted; Aspose.Words parses each signature and reports
            // whether it is valid.
            doc.DigitalSignatures.count = pkg.DigitalSignatureOriginPart?.XmlSignatureParts.Count() ?? 0;
            // Parts of the package outside the document body (such as a ribbon customization) are kept by name.
            foreach (var rel in pkg.Parts.Where(p => !(p.OpenXmlPart is MainDocumentPart) && !(p.OpenXmlPart is CoreFilePropertiesPart) && !(p.OpenXmlPart is ExtendedFilePropertiesPart) && !(p.OpenXmlPart is DigitalSignatureOriginPart)))
            {
                var ms = new MemoryStream();
                using (var s = rel.OpenXmlPart.GetStream(FileMode.Open, FileAccess.Read)) s.CopyTo(ms);
                doc.PackageCustomParts.Add(new CustomPart { Name = rel.OpenXmlPart.Uri.ToString(), ContentType = rel.OpenXmlPart.ContentType, RelationshipType = rel.OpenXmlPart.RelationshipType, Data = ms.ToArray() });
            }
            // Only styles and notes are read from the side parts. List numbering and comment texts
            // are not loaded, so lists and comments are lost, whereas Aspose.Words loads both into
            // the node tree.
            ReadStyles(Load(main.StyleDefinitionsPart));
            footnotes = Notes(Load(main.FootnotesPart), "footnote");
            endnotes = Notes(Load(main.EndnotesPart), "endnote");

            part = main;
            var body = Load(main)?.Element(W + "body");
            doc.RemoveAllChildren();
            var section = new Section(doc); var story = new Body(doc);
            section.AppendChild(story); doc.AppendChild(section);
            if (body == null) return;
            foreach (var el in body.Elements())
            {
                if (el.Name == W + "sectPr") { ReadSection(section, el, main); continue; }
                foreach (var n in Block(el)) story.AppendChild(n);
                var sp = el.Name == W + "p" ? el.Element(W + "pPr")?.Element(W + "sectPr") : null;
                if (sp != null)
                {
                    ReadSection(section, sp, main);
                    section = new Section(doc); story = new Body(doc);
                    section.AppendChild(story); doc.AppendChild(section);
                }
            }
        }

        static Dictionary<string, XElement> Notes(XElement root, string item) =>
            root?.Elements(W + item).Where(e => e.Attribute(W + "id") != null).GroupBy(e => (string)e.Attribute(W + "id")).ToDictionary(g => g.Key, g => g.First()) ?? new Dictionary<string, XElement>();

        #region Values

        static string Val(XElement e, string attr = "val") => (string)e?.Attribute(W + attr);
        static double Pt(string twips) => double.TryParse(twips, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v / 20.0 : 0;
        static bool On(XElement e) { var v = Val(e); return v == null || !(v == "0" || v == "false" || v == "off"); }
        static Color Col(string hex)
        {
            if (string.IsNullOrEmpty(hex) || hex == "auto" || hex.Length != 6) return Color.Empty;
            try { return Color.FromArgb(int.Parse(hex, NumberStyles.HexNumber) | unchecked((int)0xFF000000)); } catch { return Color.Empty; }
        }

        string StyleName(string id) => id != null && styleNames.TryGetValue(id, out var n) ? n : id;

        void ReadStyles(XElement root)
        {
            if (root == null) return;
            var defaults = root.Element(W + "docDefaults");
            RPr(defaults?.Element(W + "rPrDefault")?.Element(W + "rPr"), doc.Styles.defaultFontBag);
            PPr(defaults?.Element(W + "pPrDefault")?.Element(W + "pPr"), doc.Styles.defaultParaBag);
            foreach (var s in root.Elements(W + "style")) styleNames[(string)s.Attribute(W + "styleId") ?? ""] = Val(s.Element(W + "name")) ?? (string)s.Attribute(W + "styleId");
            foreach (var s in root.Elements(W + "style"))
            {
                var name = styleNames[(string)s.Attribute(W + "styleId") ?? ""];
                var t = (string)s.Attribute(W + "type");
                var type = t == "character" ? StyleType.Character : t == "table" ? StyleType.Table : t == "numbering" ? StyleType.List : StyleType.Paragraph;
                var style = doc.Styles.Find(name) ?? doc.Styles[name] ?? doc.Styles.Add(type, name);
                style.BaseStyleName = StyleName(Val(s.Element(W + "basedOn"))) ?? "";
                style.NextParagraphStyleName = StyleName(Val(s.Element(W + "next"))) ?? "";
                style.fontBag.Values.Clear(); style.paraBag.Values.Clear();
                PPr(s.Element(W + "pPr"), style.paraBag);
                RPr(s.Element(W + "rPr"), style.fontBag);
            }
        }

        static void Border(XElement e, PropBag b, string prefix)
        {
            if (e == null) return;
            var v = Val(e);
            var ls = v == null || v == "nil" || v == "none" ? LineStyle.None : v == "double" ? LineStyle.Double : v == "thick" ? LineStyle.Thick
                : v == "dotted" ? LineStyle.Dot : v == "dashed" ? LineStyle.DashSmallGap : LineStyle.Single;
            b.Set(prefix + "LineStyle", ls);
            if (double.TryParse(Val(e, "sz"), NumberStyles.Float, CultureInfo.InvariantCulture, out var sz)) b.Set(prefix + "LineWidth", sz / 8);
            var c = Col(Val(e, "color")); if (!c.IsEmpty) b.Set(prefix + "Color", c);
        }

        static void Borders(XElement e, PropBag b, string prefix)
        {
            if (e == null) return;
            foreach (var side in e.Elements())
            {
                var n = side.Name.LocalName;
                var key = n == "insideH" ? "Horizontal" : n == "insideV" ? "Vertical" : n == "start" ? "Left" : n == "end" ? "Right" : char.ToUpper(n[0]) + n.Substring(1);
                Border(side, b, prefix + key + ".");
            }
        }

        static void Shd(XElement e, PropBag b, string prefix)
        {
            var c = Col(Val(e, "fill"));
            if (!c.IsEmpty) b.Set(prefix + "BackgroundPatternColor", c);
        }

        void PPr(XElement e, PropBag b)
        {
            if (e == null) return;
            foreach (var x in e.Elements())
            {
                switch (x.Name.LocalName)
                {
                    case "pStyle": b.Set("StyleName", StyleName(Val(x))); break;
                    case "keepNext": b.Set("KeepWithNext", On(x)); break;
                    case "keepLines": b.Set("KeepTogether", On(x)); break;
                    case "pageBreakBefore": b.Set("PageBreakBefore", On(x)); break;
                    case "widowControl": b.Set("WidowControl", On(x)); break;
                    case "suppressAutoHyphens": b.Set("SuppressAutoHyphens", On(x)); break;
                    case "pBdr": Borders(x, b, "Borders."); break;
                    case "shd": Shd(x, b, "Shading."); break;
                    case "outlineLvl": if (int.TryParse(Val(x), out var ol)) b.Set("OutlineLevel", (OutlineLevel)Math.Min(9, ol)); break;
                    case "jc":
                        var v = Val(x);
                        b.Set("Alignment", v == "center" ? ParagraphAlignment.Center : v == "right" || v == "end" ? ParagraphAlignment.Right : v == "both" ? ParagraphAlignment.Justify : v == "distribute" ? ParagraphAlignment.Distributed : ParagraphAlignment.Left);
                        break;
                    case "spacing":
                        if (Val(x, "before") != null) b.Set("SpaceBefore", Pt(Val(x, "before")));
                        if (Val(x, "after") != null) b.Set("SpaceAfter", Pt(Val(x, "after")));
                        if (Val(x, "line") != null)
                        {
                            var rule = Val(x, "lineRule");
                            b.Set("LineSpacing", Pt(Val(x, "line")));
                            b.Set("LineSpacingRule", rule == "exact" ? LineSpacingRule.Exactly : rule == "atLeast" ? LineSpacingRule.AtLeast : LineSpacingRule.Multiple);
                        }
                        break;
                    case "ind":
                        var l = Val(x, "left") ?? Val(x, "start"); var r = Val(x, "right") ?? Val(x, "end");
                        if (l != null) b.Set("LeftIndent", Pt(l));
                        if (r != null) b.Set("RightIndent", Pt(r));
                        if (Val(x, "firstLine") != null) b.Set("FirstLineIndent", Pt(Val(x, "firstLine")));
                        if (Val(x, "hanging") != null) b.Set("FirstLineIndent", -Pt(Val(x, "hanging")));
                        break;
                    case "tabs":
                        var list = new List<TabStop>();
                        foreach (var t in x.Elements(W + "tab"))
                        {
                            var tv = Val(t);
                            if (tv == "clear") continue;
                            list.Add(new TabStop(Pt(Val(t, "pos")), tv == "right" || tv == "end" ? TabAlignment.Right : tv == "center" ? TabAlignment.Center : tv == "decimal" ? TabAlignment.Decimal : TabAlignment.Left,
                                Val(t, "leader") == "dot" ? TabLeader.Dots : TabLeader.None));
                        }
                        b.Set("TabStops", list);
                        break;
                }
            }
        }

        void RPr(XElement e, PropBag b)
        {
            if (e == null) return;
            foreach (var x in e.Elements())
            {
                switch (x.Name.LocalName)
                {
                    case "rStyle": b.Set("StyleName", StyleName(Val(x))); break;
                    case "rFonts":
                        var ascii = Val(x, "ascii"); var h = Val(x, "hAnsi");
                        if (ascii != null) { b.Set("Name", ascii); b.Set("NameAscii", ascii); }
                        if (h != null) b.Set("NameOther", h);
                        if (Val(x, "cs") != null) b.Set("NameBi", Val(x, "cs"));
                        if (Val(x, "eastAsia") != null) b.Set("NameFarEast", Val(x, "eastAsia"));
                        if (ascii == null && h != null) b.Set("Name", h);
                        break;
                    case "b": b.Set("Bold", On(x)); break;
                    case "bCs": b.Set("BoldBi", On(x)); break;
                    case "i": b.Set("Italic", On(x)); break;
                    case "iCs": b.Set("ItalicBi", On(x)); break;
                    case "caps": b.Set("AllCaps", On(x)); break;
                    case "smallCaps": b.Set("SmallCaps", On(x)); break;
                    case "strike": b.Set("StrikeThrough", On(x)); break;
                    case "dstrike": b.Set("DoubleStrikeThrough", On(x)); break;
                    case "vanish": b.Set("Hidden", On(x)); break;
                    case "outline": b.Set("Outline", On(x)); break;
                    case "shadow": b.Set("Shadow", On(x)); break;
                    case "emboss": b.Set("Emboss", On(x)); break;
                    case "imprint": b.Set("Engrave", On(x)); break;
                    case "noProof": b.Set("NoProofing", On(x)); break;
                    case "color": var c = Col(Val(x)); if (!c.IsEmpty) b.Set("Color", c); break;
                    case "sz": if (double.TryParse(Val(x), NumberStyles.Float, CultureInfo.InvariantCulture, out var sz)) b.Set("Size", sz / 2); break;
                    case "szCs": if (double.TryParse(Val(x), NumberStyles.Float, CultureInfo.InvariantCulture, out var szc)) b.Set("SizeBi", szc / 2); break;
                    case "spacing": b.Set("Spacing", Pt(Val(x))); break;
                    case "position": if (double.TryParse(Val(x), NumberStyles.Float, CultureInfo.InvariantCulture, out var pos)) b.Set("Position", pos / 2); break;
                    case "highlight": if (Val(x) != "none") b.Set("HighlightColor", DocxWriter.HighlightColor(Val(x))); break;
                    case "shd": Shd(x, b, "Shading."); break;
                    case "vertAlign":
                        if (Val(x) == "superscript") b.Set("Superscript", true); else if (Val(x) == "subscript") b.Set("Subscript", true);
                        break;
                    case "u":
                        var u = Val(x) ?? "single";
                        b.Set("Underline", Enum.TryParse<Underline>(u, true, out var ul) ? ul : u == "none" ? Underline.None : Underline.Single);
                        var uc = Col(Val(x, "color")); if (!uc.IsEmpty) b.Set("UnderlineColor", uc);
                        break;
                    case "lang":
                        try { if (Val(x) != null) b.Set("LocaleId", CultureInfo.GetCultureInfo(Val(x)).LCID); } catch { }
                        break;
                }
            }
        }

        #endregion

        #region Sections

        void ReadSection(Section s, XElement sp, MainDocumentPart main)
        {
            var ps = s.PageSetup;
            var sz = sp.Element(W + "pgSz");
            if (sz != null)
            {
                if (Val(sz, "orient") == "landscape") ps.bag.Set("Orientation", Orientation.Landscape);
                ps.bag.Set("PageWidth", Pt(Val(sz, "w"))); ps.bag.Set("PageHeight", Pt(Val(sz, "h")));
                var w = Pt(Val(sz, "w")); var h = Pt(Val(sz, "h"));
                ps.bag.Set("PaperSize", Math.Abs(Math.Min(w, h) - 595.3) < 3 && Math.Abs(Math.Max(w, h) - 841.9) < 3 ? PaperSize.A4
                    : Math.Abs(Math.Min(w, h) - 841.9) < 3 && Math.Abs(Math.Max(w, h) - 1190.55) < 3 ? PaperSize.A3 : PaperSize.Custom);
            }
            var m = sp.Element(W + "pgMar");
            if (m != null)
            {
                ps.TopMargin = Math.Abs(Pt(Val(m, "top"))); ps.BottomMargin = Math.Abs(Pt(Val(m, "bottom")));
                ps.LeftMargin = Pt(Val(m, "left") ?? Val(m, "start")); ps.RightMargin = Pt(Val(m, "right") ?? Val(m, "end"));
                if (Val(m, "header") != null) ps.HeaderDistance = Pt(Val(m, "header"));
                if (Val(m, "footer") != null) ps.FooterDistance = Pt(Val(m, "footer"));
                if (Val(m, "gutter") != null) ps.Gutter = Pt(Val(m, "gutter"));
            }
            var type = Val(sp.Element(W + "type"));
            ps.SectionStart = type == "continuous" ? SectionStart.Continuous : type == "nextColumn" ? SectionStart.NewColumn : type == "evenPage" ? SectionStart.EvenPage : type == "oddPage" ? SectionStart.OddPage : SectionStart.NewPage;
            if (sp.Element(W + "titlePg") != null) ps.DifferentFirstPageHeaderFooter = On(sp.Element(W + "titlePg"));
            var start = Val(sp.Element(W + "pgNumType"), "start");
            if (start != null && int.TryParse(start, out var st)) { ps.RestartPageNumbering = true; ps.PageStartingNumber = st; }
            var cols = sp.Element(W + "cols");
            if (cols != null && int.TryParse(Val(cols, "num"), out var num)) ps.TextColumns.SetCount(num);
            Borders(sp.Element(W + "pgBorders"), ps.bag, "Borders.");
            foreach (var r in sp.Elements().Where(e => e.Name == W + "headerReference" || e.Name == W + "footerReference"))
            {
                bool header = r.Name == W + "headerReference";
                var t = Val(r, "type");
                var hft = header ? (t == "first" ? HeaderFooterType.HeaderFirst : t == "even" ? HeaderFooterType.HeaderEven : HeaderFooterType.HeaderPrimary)
                                 : (t == "first" ? HeaderFooterType.FooterFirst : t == "even" ? HeaderFooterType.FooterEven : HeaderFooterType.FooterPrimary);
                var id = (string)r.Attribute(R + "id");
                OpenXmlPart p;
                try { p = main.GetPartById(id); } catch { continue; }
                var hf = new HeaderFooter(doc, hft);
                var saved = part; part = p;
                foreach (var el in Load(p).Elements()) foreach (var n in Block(el)) hf.AppendChild(n);
                part = saved;
                s.AppendChild(hf);
            }
        }

        #endregion

        #region Blocks

        IEnumerable<Node> Block(XElement el)
        {
            switch (el.Name.LocalName)
            {
                case "p": yield return Para(el); break;
                case "tbl": yield return Tbl(el); break;
                case "sdt":
                    var sdt = SdtNode(el, MarkupLevel.Block);
                    foreach (var c in el.Element(W + "sdtContent")?.Elements() ?? Enumerable.Empty<XElement>())
                        foreach (var n in Block(c)) sdt.AppendChild(n);
                    yield return sdt;
                    break;
                // Tracked insertions are unwrapped into plain content, so no revision is kept,
                // unlike Aspose.Words, which keeps them as revisions.
                case "customXml": case "ins": case "smartTag":
                    foreach (var c in el.Elements()) foreach (var n in Block(c)) yield return n;
                    break;
                case "bookmarkStart": case "bookmarkEnd":
                    var p = new Paragraph(doc); Inline(el, p, new FieldState()); yield return p; break;
            }
        }

        StructuredDocumentTag SdtNode(XElement el, MarkupLevel level)
        {
            var pr = el.Element(W + "sdtPr");
            var type = pr?.Element(W + "date") != null ? SdtType.Date : pr?.Element(W + "text") != null ? SdtType.PlainText : SdtType.RichText;
            return new StructuredDocumentTag(doc, type, level)
            {
                Title = Val(pr?.Element(W + "alias")) ?? "", Tag = Val(pr?.Element(W + "tag")) ?? "",
                IsShowingPlaceholderText = pr?.Element(W + "showingPlcHdr") != null,
                LockContents = (Val(pr?.Element(W + "lock")) ?? "").Contains("ontentLocked"),
            };
        }

        sealed class FieldState { internal Stack<FieldStart> Open = new Stack<FieldStart>(); internal bool InCode; internal string Code = ""; }

        Paragraph Para(XElement el)
        {
            var p = new Paragraph(doc);
            var ppr = el.Element(W + "pPr");
            PPr(ppr, p.paraBag);
            RPr(ppr?.Element(W + "rPr"), p.breakFontBag);
            var fs = new FieldState();
            foreach (var c in el.Elements()) Inline(c, p, fs);
            return p;
        }

        void Inline(XElement el, CompositeNode target, FieldState fs)
        {
            switch (el.Name.LocalName)
            {
                case "r": RunEl(el, target, fs); break;
                case "hyperlink":
                    var anchor = (string)el.Attribute(W + "anchor");
                    string url = null;
                    var rid = (string)el.Attribute(R + "id");
                    if (rid != null) url = part.HyperlinkRelationships.FirstOrDefault(h => h.Id == rid)?.Uri.ToString();
                    var code = anchor != null ? $"HYPERLINK \\l \"{anchor}\"" : $"HYPERLINK \"{url}\"";
                    AddField(target, code, () => { foreach (var c in el.Elements()) Inline(c, target, fs); });
                    break;
                case "fldSimple":
                    AddField(target, (string)el.Attribute(W + "instr") ?? "", () => { foreach (var c in el.Elements()) Inline(c, target, fs); });
                    break;
                case "bookmarkStart": target.AppendChild(new BookmarkStart(doc, Val(el, "name") ?? "")); break;
                case "bookmarkEnd":
                    var id = Val(el, "id");
                    var start = el.Document?.Descendants(W + "bookmarkStart").FirstOrDefault(b => Val(b, "id") == id);
                    if (start != null) target.AppendChild(new BookmarkEnd(doc, Val(start, "name") ?? ""));
                    break;
                case "commentRangeStart": if (int.TryParse(Val(el, "id"), out var cs)) target.AppendChild(new CommentRangeStart(doc, cs)); break;
                case "commentRangeEnd": if (int.TryParse(Val(el, "id"), out var ce)) target.AppendChild(new CommentRangeEnd(doc, ce)); break;
                case "sdt":
                    var sdt = SdtNode(el, MarkupLevel.Inline);
                    foreach (var c in el.Element(W + "sdtContent")?.Elements() ?? Enumerable.Empty<XElement>()) Inline(c, sdt, fs);
                    target.AppendChild(sdt);
                    break;
                case "ins": case "smartTag": case "customXml": case "dir": case "bdo":
                    foreach (var c in el.Elements()) Inline(c, target, fs);
                    break;
            }
        }

        void AddField(CompositeNode target, string code, Action result)
        {
            var type = Field.TypeOf(code);
            target.AppendChild(new FieldStart(doc, type));
            target.AppendChild(new Run(doc, code));
            target.AppendChild(new FieldSeparator(doc, type));
            result();
            target.AppendChild(new FieldEnd(doc, type));
        }

        void RunEl(XElement el, CompositeNode target, FieldState fs)
        {
            var bag = new PropBag();
            RPr(el.Element(W + "rPr"), bag);
            var sb = new System.Text.StringBuilder();
            void Flush()
            {
                if (sb.Length == 0) return;
                var r = new Run(doc, sb.ToString()); r.fontBag = bag.Copy(); target.AppendChild(r); sb.Clear();
            }
            var skip = new HashSet<XElement>();
            foreach (var x in el.Elements())
            {
                if (skip.Contains(x)) continue;
                switch (x.Name.LocalName)
                {
                    case "t": sb.Append(x.Value); break;
                    // Deleted text of a tracked change is dropped, whereas Aspose.Words keeps it
                    // as a deletion revision.
                    case "delText": break;
                    case "instrText": if (fs.InCode) { sb.Append(x.Value); fs.Code += x.Value; } break;
                    case "tab": sb.Append('\t'); break;
                    case "br":
                        var bt = Val(x, "type");
                        sb.Append(bt == "page" ? '\f' : bt == "column" ? '\u000e' : '\v');
                        break;
                    case "cr": sb.Append('\v'); break;
                    case "noBreakHyphen": sb.Append('\u001e'); break;
                    case "softHyphen": sb.Append('\u00ad'); break;
                    case "sym":
                        if (int.TryParse(Val(x, "char"), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var ch)) sb.Append((char)(ch >= 0xF000 ? ch - 0xF000 : ch));
                        break;
                    case "fldChar":
                        Flush();
                        var kind = Val(x, "fldCharType");
                        if (kind == "begin") { var f = new FieldStart(doc, FieldType.FieldUnknown) { fontBag = bag.Copy() }; target.AppendChild(f); fs.Open.Push(f); fs.InCode = true; fs.Code = ""; }
                        else if (kind == "separate")
                        {
                            var t = Field.TypeOf(fs.Code);
                            if (fs.Open.Count > 0) fs.Open.Peek().FieldType = t;
                            target.AppendChild(new FieldSeparator(doc, t) { fontBag = bag.Copy() }); fs.InCode = false;
                        }
                        else if (kind == "end")
                        {
                            var t = fs.Open.Count > 0 ? fs.Open.Pop().FieldType : FieldType.FieldUnknown;
                            if (fs.InCode) { t = Field.TypeOf(fs.Code); }
                            target.AppendChild(new FieldEnd(doc, t) { fontBag = bag.Copy() }); fs.InCode = false;
                        }
                        break;
                    case "drawing": case "pict": case "object":
                        Flush();
                        var shape = Picture(x);
                        if (shape != null) target.AppendChild(shape);
                        break;
                    case "footnoteReference": case "endnoteReference":
                        Flush();
                        bool foot = x.Name.LocalName == "footnoteReference";
                        var fn = new Footnote(doc, foot ? FootnoteType.Footnote : FootnoteType.Endnote) { fontBag = bag.Copy() };
                        var cmf = (string)x.Attribute(W + "customMarkFollows");
                        if (cmf == "1" || cmf == "true" || cmf == "on")
                        {
                            var marks = x.ElementsAfterSelf(W + "t").ToList();
                            fn.ReferenceMark = string.Concat(marks.Select(t => t.Value));
                            foreach (var t in marks) skip.Add(t);
                        }
                        if ((foot ? footnotes : endnotes).TryGetValue(Val(x, "id") ?? "", out var note))
                            foreach (var c in note.Elements()) foreach (var n in Block(c)) fn.AppendChild(n);
                        target.AppendChild(fn);
                        break;
                    case "footnoteRef": case "endnoteRef": case "separator": case "continuationSeparator": break;
                }
            }
            Flush();
        }

        /// <summary>
        /// Only a drawing with an embedded image or VML image data gives a shape; text boxes,
        /// charts and other shapes without one are dropped, which Aspose.Words keeps. An anchored
        /// picture keeps only its size, name and description, so it loses its position and
        /// wrapping.
        /// </summary>
        Shape Picture(XElement x)
        {
            var blip = x.Descendants(A + "blip").FirstOrDefault();
            var rid = (string)blip?.Attribute(R + "embed") ?? (string)x.Descendants(V + "imagedata").FirstOrDefault()?.Attribute(R + "id");
            if (rid == null) return null;
            OpenXmlPart img;
            try { img = part.GetPartById(rid); } catch { return null; }
            var ms = new MemoryStream();
            using (var s = img.GetStream(FileMode.Open, FileAccess.Read)) s.CopyTo(ms);
            var shape = new Shape(doc, ShapeType.Image);
            shape.ImageData.ImageBytes = ms.ToArray();
            var ext = x.Descendants().FirstOrDefault(e => e.Name.LocalName == "extent");
            if (ext != null && long.TryParse((string)ext.Attribute("cx"), out var cx) && long.TryParse((string)ext.Attribute("cy"), out var cy))
            { shape.Width = cx / 12700.0; shape.Height = cy / 12700.0; }
            else
            {
                try { var size = shape.ImageData.ImageSize; shape.Width = size.WidthPoints; shape.Height = size.HeightPoints; } catch { shape.Width = shape.Height = 72; }
            }
            var pr = x.Descendants().FirstOrDefault(e => e.Name.LocalName == "docPr");
            if (pr != null) { shape.Name = (string)pr.Attribute("name") ?? ""; shape.AlternativeText = (string)pr.Attribute("descr") ?? ""; }
            return shape;
        }

        Table Tbl(XElement el)
        {
            var t = new Table(doc);
            var pr = el.Element(W + "tblPr");
            var tw = pr?.Element(W + "tblW");
            if (tw != null)
            {
                var type = Val(tw, "type"); var w = Val(tw, "w") ?? "0";
                if (type == "pct") t.PreferredWidth = PreferredWidth.FromPercent(w.EndsWith("%") ? double.Parse(w.TrimEnd('%'), CultureInfo.InvariantCulture) : double.Parse(w, CultureInfo.InvariantCulture) / 50);
                else if (type == "dxa") t.PreferredWidth = PreferredWidth.FromPoints(Pt(w));
            }
            var jc = Val(pr?.Element(W + "jc"));
            if (jc == "center") t.Alignment = TableAlignment.Center; else if (jc == "right" || jc == "end") t.Alignment = TableAlignment.Right;
            if (pr?.Element(W + "tblInd") != null) t.LeftIndent = Pt(Val(pr.Element(W + "tblInd"), "w"));
            if (Val(pr?.Element(W + "tblLayout"), "type") == "fixed") t.AllowAutoFit = false;
            Borders(pr?.Element(W + "tblBorders"), t.bag, "Borders.");
            var mar = pr?.Element(W + "tblCellMar");
            if (mar != null)
            {
                foreach (var m in mar.Elements())
                {
                    var v = Pt(Val(m, "w"));
                    switch (m.Name.LocalName) { case "left": case "start": t.LeftPadding = v; break; case "right": case "end": t.RightPadding = v; break; case "top": t.TopPadding = v; break; case "bottom": t.BottomPadding = v; break; }
                }
            }
            foreach (var tr in el.Elements(W + "tr"))
            {
                var row = new Row(doc);
                var trPr = tr.Element(W + "trPr");
                var th = trPr?.Element(W + "trHeight");
                if (th != null) { row.RowFormat.Height = Pt(Val(th)); row.RowFormat.HeightRule = Val(th, "hRule") == "exact" ? HeightRule.Exactly : HeightRule.AtLeast; }
                if (trPr?.Element(W + "tblHeader") != null) row.RowFormat.HeadingFormat = On(trPr.Element(W + "tblHeader"));
                if (trPr?.Element(W + "cantSplit") != null) row.RowFormat.AllowBreakAcrossPages = !On(trPr.Element(W + "cantSplit"));
                t.AppendChild(row);
                foreach (var tc in tr.Elements().SelectMany(e => e.Name == W + "sdt" ? e.Element(W + "sdtContent")?.Elements(W + "tc") ?? Enumerable.Empty<XElement>() : new[] { e }).Where(e => e.Name == W + "tc"))
                {
                    var cell = new Cell(doc);
                    var cf = cell.CellFormat;
                    var tcPr = tc.Element(W + "tcPr");
                    var w = tcPr?.Element(W + "tcW");
                    if (w != null)
                    {
                        var type = Val(w, "type"); var v = Val(w, "w") ?? "0";
                        if (type == "pct") cf.PreferredWidth = PreferredWidth.FromPercent(v.EndsWith("%") ? double.Parse(v.TrimEnd('%'), CultureInfo.InvariantCulture) : double.Parse(v, CultureInfo.InvariantCulture) / 50);
                        else if (type == "dxa") { cf.Width = Pt(v); cf.PreferredWidth = PreferredWidth.FromPoints(Pt(v)); }
                    }
                    var vm = tcPr?.Element(W + "vMerge");
                    if (vm != null) cf.VerticalMerge = Val(vm) == "restart" ? CellMerge.First : CellMerge.Previous;
                    var hm = tcPr?.Element(W + "hMerge");
                    if (hm != null) cf.HorizontalMerge = Val(hm) == "restart" ? CellMerge.First : CellMerge.Previous;
                    Borders(tcPr?.Element(W + "tcBorders"), cell.bag, "Borders.");
                    if (tcPr?.Element(W + "shd") != null) Shd(tcPr.Element(W + "shd"), cell.bag, "Shading.");
                    var va = Val(tcPr?.Element(W + "vAlign"));
                    if (va == "center") cf.VerticalAlignment = CellVerticalAlignment.Center; else if (va == "bottom") cf.VerticalAlignment = CellVerticalAlignment.Bottom;
                    var td = Val(tcPr?.Element(W + "textDirection"));
                    if (td == "btLr") cf.Orientation = TextOrientation.Upward; else if (td == "tbRl") cf.Orientation = TextOrientation.Downward;
                    if (tcPr?.Element(W + "noWrap") != null) cf.WrapText = false;
                    foreach (var c in tc.Elements()) foreach (var n in Block(c)) cell.AppendChild(n);
                    cell.EnsureMinimum();
                    row.AppendChild(cell);
                    if (int.TryParse(Val(tcPr?.Element(W + "gridSpan")), out var span) && span > 1)
                    {
                        cf.HorizontalMerge = CellMerge.First;
                        if (cf.PreferredWidth.Type != PreferredWidthType.Auto) { var part1 = cf.PreferredWidth; cf.PreferredWidth = part1.Type == PreferredWidthType.Percent ? PreferredWidth.FromPercent(part1.Value / span) : PreferredWidth.FromPoints(part1.Value / span); cf.Width = cf.Width / span; }
                        for (int i = 1; i < span; i++)
                        {
                            var m = (Cell)cell.Clone(false);
                            m.CellFormat.HorizontalMerge = CellMerge.Previous;
                            m.EnsureMinimum();
                            row.AppendChild(m);
                        }
                    }
                }
            }
            return t;
        }

        #endregion
    }
}
