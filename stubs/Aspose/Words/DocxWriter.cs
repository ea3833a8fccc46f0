// Stand-in for Aspose.Words, written for this project from its callers: writes the node tree as
// WordprocessingML into a package made with DocumentFormat.OpenXml (styles, sections, headers
// and footers, tables, fields, bookmarks, footnotes, comments, content controls, pictures).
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
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;

namespace Aspose.Words
{
    internal sealed class DocxWriter
    {
        internal static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        internal static readonly XNamespace R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        static readonly XNamespace WP = "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing";
        static readonly XNamespace A = "http://schemas.openxmlformats.org/drawingml/2006/main";
        static readonly XNamespace PIC = "http://schemas.openxmlformats.org/drawingml/2006/picture";

        readonly Document doc;
        readonly MainDocumentPart main;
        OpenXmlPart current;
        readonly Dictionary<string, int> bookmarkIds = new Dictionary<string, int>();
        readonly List<XElement> footnotes = new List<XElement>(), endnotes = new List<XElement>(), comments = new List<XElement>();
        int drawingId = 1, commentId = 0;

        DocxWriter(Document doc, MainDocumentPart main) { this.doc = doc; this.main = main; }

        internal static void Write(Document doc, Stream stream, SaveFormat format)
        {
            var type = format == SaveFormat.Docm ? WordprocessingDocumentType.MacroEnabledDocument
                : format == SaveFormat.Dotx ? WordprocessingDocumentType.Template
                : format == SaveFormat.Dotm ? WordprocessingDocumentType.MacroEnabledTemplate : WordprocessingDocumentType.Document;
            var ms = new MemoryStream();
            using (var pkg = WordprocessingDocument.Create(ms, type))
            {
                var main = pkg.AddMainDocumentPart();
                new DocxWriter(doc, main).WriteAll();
                foreach (var cp in doc.PackageCustomParts)
                {
                    // A part the package model will not take as an extended part is left out.
                    try
                    {
                        var part = pkg.AddExtendedPart(cp.RelationshipType, cp.ContentType, Path.GetExtension(cp.Name).TrimStart('.'));
                        using (var ps = part.GetStream(FileMode.Create, FileAccess.Write)) ps.Write(cp.Data, 0, cp.Data.Length);
                    }
                    catch (Exception) { }
                }
                // Only these core package properties are written, and Modified is always set to
                // the current time. Aspose by default leaves the stored last-saved time alone
                // (SaveOptions.UpdateLastSavedTimeProperty is false). It also writes extended and
                // custom document properties, while this stub adds no app or custom properties
                // part.
                var p = doc.BuiltInDocumentProperties;
                pkg.PackageProperties.Title = p.Title; pkg.PackageProperties.Subject = p.Subject; pkg.PackageProperties.Creator = p.Author;
                pkg.PackageProperties.Keywords = p.Keywords; pkg.PackageProperties.Description = p.Comments; pkg.PackageProperties.Category = p.Category;
                pkg.PackageProperties.LastModifiedBy = p.LastSavedBy; pkg.PackageProperties.Created = p.CreatedTime; pkg.PackageProperties.Modified = DateTime.Now;
            }
            ms.Position = 0;
            ms.CopyTo(stream);
        }

        static void Feed(OpenXmlPart part, XElement root)
        {
            using (var s = part.GetStream(FileMode.Create, FileAccess.Write))
                new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root).Save(s);
        }

        static string Tw(double pt) => ((int)Math.Round(pt * 20)).ToString(CultureInfo.InvariantCulture);
        static string Hex(Color c) => c.IsEmpty ? "auto" : $"{c.R:X2}{c.G:X2}{c.B:X2}";
        internal static string StyleId(string name) => new string((name ?? "").Where(char.IsLetterOrDigit).ToArray()) is var s && s.Length > 0 ? s : "Style" + Math.Abs((name ?? "").GetHashCode());

        void WriteAll()
        {
            current = main;
            var body = new XElement(W + "body");
            var sections = doc.Sections.ToArray();
            for (int i = 0; i < sections.Length; i++)
            {
                var s = sections[i];
                var blocks = Blocks(s.Body?.children ?? new List<Node>()).ToList();
                var sectPr = SectPr(s);
                if (i < sections.Length - 1)
                {
                    var lastP = blocks.LastOrDefault(b => b.Name == W + "p");
                    if (lastP == null || blocks.Last() != lastP) { lastP = new XElement(W + "p"); blocks.Add(lastP); }
                    var ppr = lastP.Element(W + "pPr");
                    if (ppr == null) { ppr = new XElement(W + "pPr"); lastP.AddFirst(ppr); }
                    ppr.Add(sectPr);
                }
                body.Add(blocks);
                if (i == sections.Length - 1) body.Add(sectPr);
            }
            var root = new XElement(W + "document", NsAttrs(), body);

            var styles = main.AddNewPart<StyleDefinitionsPart>();
            Feed(styles, Styles());
            var settings = main.AddNewPart<DocumentSettingsPart>();
            var prot = doc.ProtectionType;
            Feed(settings, new XElement(W + "settings", new XAttribute(XNamespace.Xmlns + "w", W),
                prot == ProtectionType.NoProtection ? null : new XElement(W + "documentProtection", new XAttribute(W + "edit",
                    prot == ProtectionType.ReadOnly ? "readOnly" : prot == ProtectionType.AllowOnlyComments ? "comments" : prot == ProtectionType.AllowOnlyFormFields ? "forms" : "trackedChanges"), new XAttribute(W + "enforcement", "1")),
                sections.Any(s => s.PageSetup.OddAndEvenPagesHeaderFooter) ? new XElement(W + "evenAndOddHeaders") : null,
                new XElement(W + "defaultTabStop", new XAttribute(W + "val", "708")),
                new XElement(W + "footnotePr", new XElement(W + "footnote", new XAttribute(W + "id", "-1")), new XElement(W + "footnote", new XAttribute(W + "id", "0"))),
                new XElement(W + "endnotePr", new XElement(W + "endnote", new XAttribute(W + "id", "-1")), new XElement(W + "endnote", new XAttribute(W + "id", "0"))),
                new XElement(W + "compat", new XElement(W + "compatSetting", new XAttribute(W + "name", "compatibilityMode"),
                    new XAttribute(W + "uri", "http://schemas.microsoft.com/office/word"), new XAttribute(W + "val", "15")))));
            Feed(main.AddNewPart<FootnotesPart>(), Notes("footnotes", "footnote", footnotes));
            Feed(main.AddNewPart<EndnotesPart>(), Notes("endnotes", "endnote", endnotes));
            if (comments.Count > 0) Feed(main.AddNewPart<WordprocessingCommentsPart>(), new XElement(W + "comments", NsAttrs(), comments));
            Feed(main, root);
        }

        static object[] NsAttrs() => new object[] { new XAttribute(XNamespace.Xmlns + "w", W), new XAttribute(XNamespace.Xmlns + "r", R),
            new XAttribute(XNamespace.Xmlns + "wp", WP), new XAttribute(XNamespace.Xmlns + "a", A), new XAttribute(XNamespace.Xmlns + "pic", PIC) };

        static XElement Notes(string root, string item, List<XElement> list)
        {
            XElement Sep(int id, string kind) => new XElement(W + item, new XAttribute(W + "type", kind), new XAttribute(W + "id", id),
                new XElement(W + "p", new XElement(W + "r", new XElement(W + (kind == "separator" ? "separator" : "continuationSeparator")))));
            return new XElement(W + root, NsAttrs(), Sep(-1, "separator"), Sep(0, "continuationSeparator"), list);
        }

        #region Styles and formatting

        XElement Styles()
        {
            var st = doc.Styles;
            var el = new XElement(W + "styles", NsAttrs(),
                new XElement(W + "docDefaults",
                    new XElement(W + "rPrDefault", RPr(st.defaultFontBag, "", null) ?? new XElement(W + "rPr")),
                    new XElement(W + "pPrDefault", PPr(st.defaultParaBag, null) ?? new XElement(W + "pPr"))));
            foreach (var s in st)
            {
                var type = s.Type == StyleType.Character ? "character" : s.Type == StyleType.Table ? "table" : s.Type == StyleType.List ? "numbering" : "paragraph";
                el.Add(new XElement(W + "style", new XAttribute(W + "type", type), new XAttribute(W + "styleId", StyleId(s.Name)),
                    s.StyleIdentifier == StyleIdentifier.Normal || s.StyleIdentifier == StyleIdentifier.DefaultParagraphFont ? new XAttribute(W + "default", "1") : null,
                    new XElement(W + "name", new XAttribute(W + "val", s.Name)),
                    string.IsNullOrEmpty(s.BaseStyleName) ? null : new XElement(W + "basedOn", new XAttribute(W + "val", StyleId(s.BaseStyleName))),
                    string.IsNullOrEmpty(s.NextParagraphStyleName) ? null : new XElement(W + "next", new XAttribute(W + "val", StyleId(s.NextParagraphStyleName))),
                    new XElement(W + "qFormat"),
                    s.Type == StyleType.Character ? null : PPr(s.paraBag, null),
                    RPr(s.fontBag, "", null)));
            }
            return el;
        }

        static bool TryGet<T>(PropBag b, string key, out T v)
        {
            if (b.TryGet(key, out var o) && o is T t) { v = t; return true; }
            v = default(T); return false;
        }

        static XElement Border(PropBag b, string prefix, string name)
        {
            if (!TryGet<LineStyle>(b, prefix + "LineStyle", out var ls)) return null;
            TryGet<double>(b, prefix + "LineWidth", out var lw);
            TryGet<Color>(b, prefix + "Color", out var c);
            string val = ls == LineStyle.None ? "nil" : ls == LineStyle.Double ? "double" : ls == LineStyle.Thick ? "thick" : ls == LineStyle.Dot ? "dotted"
                : ls == LineStyle.DashSmallGap || ls == LineStyle.DashLargeGap ? "dashed" : "single";
            return new XElement(W + name, new XAttribute(W + "val", val), new XAttribute(W + "sz", Math.Max(2, (int)Math.Round(lw * 8))),
                new XAttribute(W + "space", "0"), new XAttribute(W + "color", Hex(c)));
        }

        static XElement Borders(PropBag b, string prefix, string name, params string[] sides)
        {
            var el = new XElement(W + name, sides.Select(s => Border(b, prefix + (s == "insideH" ? "Horizontal" : s == "insideV" ? "Vertical" : char.ToUpper(s[0]) + s.Substring(1)) + ".", s)));
            return el.HasElements ? el : null;
        }

        static XElement Shd(PropBag b, string prefix)
        {
            if (!TryGet<Color>(b, prefix + "BackgroundPatternColor", out var c) || c.IsEmpty) return null;
            return new XElement(W + "shd", new XAttribute(W + "val", "clear"), new XAttribute(W + "color", "auto"), new XAttribute(W + "fill", Hex(c)));
        }

        XElement PPr(PropBag b, XElement extra)
        {
            var el = new XElement(W + "pPr");
            if (TryGet<string>(b, "StyleName", out var sn)) el.Add(new XElement(W + "pStyle", new XAttribute(W + "val", StyleId(sn))));
            if (TryGet<bool>(b, "KeepWithNext", out var kn)) el.Add(new XElement(W + "keepNext", new XAttribute(W + "val", kn ? "1" : "0")));
            if (TryGet<bool>(b, "KeepTogether", out var kt)) el.Add(new XElement(W + "keepLines", new XAttribute(W + "val", kt ? "1" : "0")));
            if (TryGet<bool>(b, "PageBreakBefore", out var pb)) el.Add(new XElement(W + "pageBreakBefore", new XAttribute(W + "val", pb ? "1" : "0")));
            if (TryGet<bool>(b, "WidowControl", out var wc)) el.Add(new XElement(W + "widowControl", new XAttribute(W + "val", wc ? "1" : "0")));
            el.Add(Borders(b, "Borders.", "pBdr", "top", "left", "bottom", "right"));
            el.Add(Shd(b, "Shading."));
            if (TryGet<List<TabStop>>(b, "TabStops", out var tabs) && tabs.Count > 0)
                el.Add(new XElement(W + "tabs", tabs.Select(t => new XElement(W + "tab", new XAttribute(W + "val", t.Alignment == TabAlignment.Right ? "right" : t.Alignment == TabAlignment.Center ? "center" : t.Alignment == TabAlignment.Decimal ? "decimal" : "left"),
                    t.Leader == TabLeader.Dots ? new XAttribute(W + "leader", "dot") : null, new XAttribute(W + "pos", Tw(t.Position))))));
            if (TryGet<bool>(b, "SuppressAutoHyphens", out var sah)) el.Add(new XElement(W + "suppressAutoHyphens", new XAttribute(W + "val", sah ? "1" : "0")));
            var sp = new XElement(W + "spacing");
            if (TryGet<double>(b, "SpaceBefore", out var sb)) sp.Add(new XAttribute(W + "before", Tw(sb)));
            if (TryGet<double>(b, "SpaceAfter", out var sa)) sp.Add(new XAttribute(W + "after", Tw(sa)));
            if (TryGet<double>(b, "LineSpacing", out var ls))
            {
                TryGet<LineSpacingRule>(b, "LineSpacingRule", out var rule);
                if (!b.Values.ContainsKey("LineSpacingRule")) rule = LineSpacingRule.Multiple;
                sp.Add(new XAttribute(W + "line", Tw(ls)), new XAttribute(W + "lineRule", rule == LineSpacingRule.Exactly ? "exact" : rule == LineSpacingRule.AtLeast ? "atLeast" : "auto"));
            }
            if (sp.HasAttributes) el.Add(sp);
            var ind = new XElement(W + "ind");
            if (TryGet<double>(b, "LeftIndent", out var li)) ind.Add(new XAttribute(W + "left", Tw(li)));
            if (TryGet<double>(b, "RightIndent", out var ri)) ind.Add(new XAttribute(W + "right", Tw(ri)));
            if (TryGet<double>(b, "FirstLineIndent", out var fi)) ind.Add(fi >= 0 ? new XAttribute(W + "firstLine", Tw(fi)) : new XAttribute(W + "hanging", Tw(-fi)));
            if (ind.HasAttributes) el.Add(ind);
            if (TryGet<ParagraphAlignment>(b, "Alignment", out var al))
                el.Add(new XElement(W + "jc", new XAttribute(W + "val", al == ParagraphAlignment.Center ? "center" : al == ParagraphAlignment.Right ? "right" : al == ParagraphAlignment.Justify ? "both" : al == ParagraphAlignment.Distributed ? "distribute" : "left")));
            if (TryGet<OutlineLevel>(b, "OutlineLevel", out var ol) && ol != OutlineLevel.BodyText) el.Add(new XElement(W + "outlineLvl", new XAttribute(W + "val", (int)ol)));
            if (extra != null) el.Add(extra);
            return el.HasElements ? el : null;
        }

        static XElement Toggle(PropBag b, string key, string name) => TryGet<bool>(b, key, out var v) ? new XElement(W + name, new XAttribute(W + "val", v ? "1" : "0")) : null;

        static readonly Dictionary<string, Color> highlights = new Dictionary<string, Color>
        {
            { "yellow", Color.Yellow }, { "green", Color.Lime }, { "cyan", Color.Cyan }, { "magenta", Color.Magenta }, { "blue", Color.Blue },
            { "red", Color.Red }, { "darkBlue", Color.Navy }, { "darkCyan", Color.Teal }, { "darkGreen", Color.Green }, { "darkMagenta", Color.Purple },
            { "darkRed", Color.Maroon }, { "darkYellow", Color.Olive }, { "darkGray", Color.Gray }, { "lightGray", Color.Silver }, { "black", Color.Black }, { "white", Color.White },
        };

        internal static string HighlightName(Color c) => highlights.OrderBy(h => Math.Abs(h.Value.R - c.R) + Math.Abs(h.Value.G - c.G) + Math.Abs(h.Value.B - c.B)).First().Key;
        internal static Color HighlightColor(string name) => highlights.TryGetValue(name ?? "", out var c) ? c : Color.Yellow;

        static XElement RPr(PropBag b, string p, XElement extra)
        {
            var el = new XElement(W + "rPr");
            if (TryGet<string>(b, p + "StyleName", out var sn)) el.Add(new XElement(W + "rStyle", new XAttribute(W + "val", StyleId(sn))));
            if (TryGet<string>(b, p + "Name", out var name) || b.Values.ContainsKey(p + "NameAscii"))
            {
                TryGet<string>(b, p + "NameAscii", out var ascii); TryGet<string>(b, p + "NameBi", out var bi);
                TryGet<string>(b, p + "NameFarEast", out var fe); TryGet<string>(b, p + "NameOther", out var other);
                el.Add(new XElement(W + "rFonts", new XAttribute(W + "ascii", ascii ?? name), new XAttribute(W + "hAnsi", other ?? ascii ?? name),
                    new XAttribute(W + "cs", bi ?? name ?? ascii), new XAttribute(W + "eastAsia", fe ?? name ?? ascii)));
            }
            el.Add(Toggle(b, p + "Bold", "b"), Toggle(b, p + "BoldBi", "bCs"), Toggle(b, p + "Italic", "i"), Toggle(b, p + "ItalicBi", "iCs"),
                Toggle(b, p + "AllCaps", "caps"), Toggle(b, p + "SmallCaps", "smallCaps"), Toggle(b, p + "StrikeThrough", "strike"),
                Toggle(b, p + "DoubleStrikeThrough", "dstrike"), Toggle(b, p + "Outline", "outline"), Toggle(b, p + "Shadow", "shadow"),
                Toggle(b, p + "Emboss", "emboss"), Toggle(b, p + "Engrave", "imprint"), Toggle(b, p + "NoProofing", "noProof"), Toggle(b, p + "Hidden", "vanish"));
            if (TryGet<Color>(b, p + "Color", out var c)) el.Add(new XElement(W + "color", new XAttribute(W + "val", Hex(c))));
            if (TryGet<double>(b, p + "Spacing", out var spc)) el.Add(new XElement(W + "spacing", new XAttribute(W + "val", Tw(spc))));
            if (TryGet<int>(b, p + "Scaling", out var sc)) el.Add(new XElement(W + "w", new XAttribute(W + "val", sc)));
            if (TryGet<double>(b, p + "Kerning", out var k) && k > 0) el.Add(new XElement(W + "kern", new XAttribute(W + "val", (int)(k * 2))));
            if (TryGet<double>(b, p + "Position", out var pos)) el.Add(new XElement(W + "position", new XAttribute(W + "val", (int)(pos * 2))));
            if (TryGet<double>(b, p + "Size", out var sz)) el.Add(new XElement(W + "sz", new XAttribute(W + "val", (int)Math.Round(sz * 2))));
            if (TryGet<double>(b, p + "SizeBi", out var szb) || TryGet<double>(b, p + "Size", out szb)) el.Add(new XElement(W + "szCs", new XAttribute(W + "val", (int)Math.Round(szb * 2))));
            if (TryGet<Color>(b, p + "HighlightColor", out var hc) && !hc.IsEmpty) el.Add(new XElement(W + "highlight", new XAttribute(W + "val", HighlightName(hc))));
            if (TryGet<Underline>(b, p + "Underline", out var u))
            {
                TryGet<Color>(b, p + "UnderlineColor", out var uc);
                el.Add(new XElement(W + "u", new XAttribute(W + "val", u == Underline.None ? "none" : char.ToLower(u.ToString()[0]) + u.ToString().Substring(1)),
                    uc.IsEmpty ? null : new XAttribute(W + "color", Hex(uc))));
            }
            el.Add(Shd(b, p + "Shading."));
            if (TryGet<bool>(b, p + "Superscript", out var sup) && sup) el.Add(new XElement(W + "vertAlign", new XAttribute(W + "val", "superscript")));
            else if (TryGet<bool>(b, p + "Subscript", out var sub) && sub) el.Add(new XElement(W + "vertAlign", new XAttribute(W + "val", "subscript")));
            if (TryGet<int>(b, p + "LocaleId", out var lid))
            {
                string Tag(int id) { try { return CultureInfo.GetCultureInfo(id).Name; } catch { return "pl-PL"; } }
                TryGet<int>(b, p + "LocaleIdFarEast", out var lfe); TryGet<int>(b, p + "LocaleIdBi", out var lbi);
                el.Add(new XElement(W + "lang", new XAttribute(W + "val", Tag(lid)), lfe > 0 ? new XAttribute(W + "eastAsia", Tag(lfe)) : null, lbi > 0 ? new XAttribute(W + "bidi", Tag(lbi)) : null));
            }
            if (extra != null) el.Add(extra);
            return el.HasElements ? el : null;
        }

        #endregion

        #region Sections

        XElement SectPr(Section s)
        {
            var ps = s.PageSetup;
            var el = new XElement(W + "sectPr");
            foreach (var hf in s.HeadersFooters)
            {
                bool header = hf.IsHeader;
                OpenXmlPart part = header ? (OpenXmlPart)main.AddNewPart<HeaderPart>() : main.AddNewPart<FooterPart>();
                var saved = current; current = part;
                Feed(part, new XElement(W + (header ? "hdr" : "ftr"), NsAttrs(), Blocks(hf.children).DefaultIfEmpty(new XElement(W + "p"))));
                current = saved;
                var t = hf.HeaderFooterType;
                string type = t == HeaderFooterType.HeaderFirst || t == HeaderFooterType.FooterFirst ? "first" : t == HeaderFooterType.HeaderEven || t == HeaderFooterType.FooterEven ? "even" : "default";
                el.Add(new XElement(W + (header ? "headerReference" : "footerReference"), new XAttribute(W + "type", type), new XAttribute(R + "id", main.GetIdOfPart(part))));
            }
            var start = ps.SectionStart;
            el.Add(new XElement(W + "type", new XAttribute(W + "val", start == SectionStart.Continuous ? "continuous" : start == SectionStart.NewColumn ? "nextColumn" : start == SectionStart.EvenPage ? "evenPage" : start == SectionStart.OddPage ? "oddPage" : "nextPage")));
            el.Add(new XElement(W + "pgSz", new XAttribute(W + "w", Tw(ps.PageWidth)), new XAttribute(W + "h", Tw(ps.PageHeight)),
                ps.Orientation == Orientation.Landscape ? new XAttribute(W + "orient", "landscape") : null));
            el.Add(new XElement(W + "pgMar", new XAttribute(W + "top", Tw(ps.TopMargin)), new XAttribute(W + "right", Tw(ps.RightMargin)),
                new XAttribute(W + "bottom", Tw(ps.BottomMargin)), new XAttribute(W + "left", Tw(ps.LeftMargin)),
                new XAttribute(W + "header", Tw(ps.HeaderDistance)), new XAttribute(W + "footer", Tw(ps.FooterDistance)), new XAttribute(W + "gutter", Tw(ps.Gutter))));
            el.Add(Borders(ps.bag, "Borders.", "pgBorders", "top", "left", "bottom", "right"));
            if (ps.RestartPageNumbering) el.Add(new XElement(W + "pgNumType", new XAttribute(W + "start", ps.PageStartingNumber)));
            var cols = ps.TextColumns;
            el.Add(new XElement(W + "cols", new XAttribute(W + "space", Tw(cols.Spacing)), cols.Count > 1 ? new XAttribute(W + "num", cols.Count) : null,
                cols.LineBetween ? new XAttribute(W + "sep", "1") : null));
            if (ps.DifferentFirstPageHeaderFooter) el.Add(new XElement(W + "titlePg"));
            return el;
        }

        #endregion

        #region Blocks and inlines

        IEnumerable<XElement> Blocks(IEnumerable<Node> nodes)
        {
            foreach (var n in nodes)
            {
                if (n is Paragraph p) yield return Para(p);
                else if (n is Table t) yield return Tbl(t);
                else if (n is StructuredDocumentTag sdt) yield return Sdt(sdt, Blocks(sdt.children).ToList());
                else if (n is BookmarkStart || n is BookmarkEnd) yield return new XElement(W + "p", Inline(n));
            }
        }

        XElement Sdt(StructuredDocumentTag sdt, List<XElement> content)
        {
            // The date control always gets a pl-PL display locale and a Gregorian calendar, and
            // its full date uses one fixed pattern. Aspose takes these from the tag's
            // DateDisplayLocale, CalendarType and DateStorageFormat. Only date, plain-text and
            // rich-text tags get a type element here. Other kinds, such as check boxes or
            // drop-down lists, lose their type, whereas Aspose writes their own elements.
            var pr = new XElement(W + "sdtPr", RPr(sdt.contentsBag, "", null),
                string.IsNullOrEmpty(sdt.Title) ? null : new XElement(W + "alias", new XAttribute(W + "val", sdt.Title)),
                string.IsNullOrEmpty(sdt.Tag) ? null : new XElement(W + "tag", new XAttribute(W + "val", sdt.Tag)),
                new XElement(W + "id", new XAttribute(W + "val", sdt.Id)),
                sdt.LockContents ? new XElement(W + "lock", new XAttribute(W + "val", "contentLocked")) : null,
                sdt.IsShowingPlaceholderText ? new XElement(W + "showingPlcHdr") : null,
                sdt.SdtType == SdtType.Date ? new XElement(W + "date", new XAttribute(W + "fullDate", sdt.FullDate.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'")),
                    new XElement(W + "dateFormat", new XAttribute(W + "val", sdt.DateDisplayFormat)), new XElement(W + "lid", new XAttribute(W + "val", "pl-PL")),
                    new XElement(W + "calendar", new XAttribute(W + "val", "gregorian")))
                : sdt.SdtType == SdtType.PlainText ? new XElement(W + "text") : sdt.SdtType == SdtType.RichText ? new XElement(W + "richText") : null);
            return new XElement(W + "sdt", pr, new XElement(W + "sdtContent", content));
        }

        XElement Para(Paragraph p)
        {
            var mark = RPr(p.breakFontBag, "", null);
            var el = new XElement(W + "p", PPr(p.paraBag, mark));
            var stack = new Stack<bool>();
            foreach (var n in p.children) el.Add(Inline(n, stack));
            return el;
        }

        IEnumerable<XElement> Inline(Node n, Stack<bool> fields = null)
        {
            fields = fields ?? new Stack<bool>();
            switch (n)
            {
                case FieldStart fs:
                    fields.Push(true);
                    yield return new XElement(W + "r", RPr(fs.fontBag, "", null), new XElement(W + "fldChar", new XAttribute(W + "fldCharType", "begin")));
                    break;
                case FieldSeparator sep:
                    if (fields.Count > 0) { fields.Pop(); fields.Push(false); }
                    yield return new XElement(W + "r", RPr(sep.fontBag, "", null), new XElement(W + "fldChar", new XAttribute(W + "fldCharType", "separate")));
                    break;
                case FieldEnd fe:
                    if (fields.Count > 0) fields.Pop();
                    yield return new XElement(W + "r", RPr(fe.fontBag, "", null), new XElement(W + "fldChar", new XAttribute(W + "fldCharType", "end")));
                    break;
                case Run r:
                    bool code = fields.Count > 0 && fields.Peek();
                    yield return new XElement(W + "r", RPr(r.fontBag, "", null), code ? new object[] { new XElement(W + "instrText", new XAttribute(XNamespace.Xml + "space", "preserve"), r.Text) } : RunText(r.Text));
                    break;
                case BookmarkStart bs:
                    if (!bookmarkIds.TryGetValue(bs.Name, out var id)) bookmarkIds[bs.Name] = id = bookmarkIds.Count;
                    yield return new XElement(W + "bookmarkStart", new XAttribute(W + "id", id), new XAttribute(W + "name", bs.Name));
                    break;
                case BookmarkEnd be:
                    if (bookmarkIds.TryGetValue(be.Name, out var bid)) yield return new XElement(W + "bookmarkEnd", new XAttribute(W + "id", bid));
                    break;
                case Footnote fn:
                    bool foot = fn.FootnoteType == FootnoteType.Footnote;
                    var list = foot ? footnotes : endnotes;
                    int nid = list.Count + 1;
                    var custom = !string.IsNullOrEmpty(fn.ReferenceMark);
                    var refStyle = foot ? "FootnoteReference" : "EndnoteReference";
                    _ = doc.Styles[foot ? StyleIdentifier.FootnoteReference : StyleIdentifier.EndnoteReference];
                    var markRun = new XElement(W + "r", new XElement(W + "rPr", new XElement(W + "rStyle", new XAttribute(W + "val", refStyle))),
                        custom ? (object)new XElement(W + "t", fn.ReferenceMark) : new XElement(W + (foot ? "footnoteRef" : "endnoteRef")));
                    var body = Blocks(fn.children).ToList();
                    var first = body.FirstOrDefault(b => b.Name == W + "p");
                    if (first == null) body.Insert(0, first = new XElement(W + "p"));
                    var ppr = first.Element(W + "pPr");
                    if (ppr != null) ppr.AddAfterSelf(markRun, new XElement(W + "r", new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), " ")));
                    else first.AddFirst(markRun, new XElement(W + "r", new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), " ")));
                    list.Add(new XElement(W + (foot ? "footnote" : "endnote"), new XAttribute(W + "id", nid), body));
                    var rpr = RPr(fn.fontBag, "", null) ?? new XElement(W + "rPr");
                    if (rpr.Element(W + "rStyle") == null) rpr.AddFirst(new XElement(W + "rStyle", new XAttribute(W + "val", refStyle)));
                    yield return new XElement(W + "r", rpr, new XElement(W + (foot ? "footnoteReference" : "endnoteReference"),
                        custom ? new XAttribute(W + "customMarkFollows", "1") : null, new XAttribute(W + "id", nid)), custom ? new XElement(W + "t", fn.ReferenceMark) : null);
                    break;
                case Comment c:
                    int cid = commentId++;
                    comments.Add(new XElement(W + "comment", new XAttribute(W + "id", cid), new XAttribute(W + "author", c.Author ?? ""),
                        new XAttribute(W + "initials", c.Initial ?? ""), new XAttribute(W + "date", c.DateTime.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'")), Blocks(c.children).DefaultIfEmpty(new XElement(W + "p"))));
                    yield return new XElement(W + "r", new XElement(W + "commentReference", new XAttribute(W + "id", cid)));
                    break;
                case CommentRangeStart crs:
                    yield return new XElement(W + "commentRangeStart", new XAttribute(W + "id", crs.Id));
                    break;
                case CommentRangeEnd cre:
                    yield return new XElement(W + "commentRangeEnd", new XAttribute(W + "id", cre.Id));
                    break;
                // A shape with no image is dropped, and a picture is always written as an inline
                // drawing with its position and wrapping ignored. Aspose also saves floating
                // shapes, text boxes and other non-picture shapes.
                case Shape s:
                    if (s.ImageData.HasImage) yield return new XElement(W + "r", Drawing(s));
                    break;
                case StructuredDocumentTag sdt:
                    var inner = new List<XElement>();
                    foreach (var k in sdt.children) inner.AddRange(Inline(k, fields));
                    yield return Sdt(sdt, inner);
                    break;
            }
        }

        static IEnumerable<XElement> RunText(string text)
        {
            var sb = new System.Text.StringBuilder();
            var list = new List<XElement>();
            void Flush() { if (sb.Length > 0) { list.Add(new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), sb.ToString())); sb.Clear(); } }
            foreach (var c in text ?? "")
            {
                switch (c)
                {
                    case '\t': Flush(); list.Add(new XElement(W + "tab")); break;
                    case '\v': case '\n': case '\r': Flush(); list.Add(new XElement(W + "br")); break;
                    case '\f': Flush(); list.Add(new XElement(W + "br", new XAttribute(W + "type", "page"))); break;
                    case '\u000e': Flush(); list.Add(new XElement(W + "br", new XAttribute(W + "type", "column"))); break;
                    case '\u001e': Flush(); list.Add(new XElement(W + "noBreakHyphen")); break;
                    case '\u00ad': Flush(); list.Add(new XElement(W + "softHyphen")); break;
                    default: if (c >= ' ' || c == '\u0009') sb.Append(c); break;
                }
            }
            Flush();
            return list;
        }

        XElement Drawing(Shape s)
        {
            var data = s.ImageData.ImageBytes;
            var ext = s.ImageData.Extension;
            // Any extension other than .jpeg, .gif or .bmp is stored in a part typed as PNG,
            // whatever the bytes are. Aspose keeps formats such as EMF or WMF under their own
            // types.
            var type = ext == ".jpeg" ? ImagePartType.Jpeg : ext == ".gif" ? ImagePartType.Gif : ext == ".bmp" ? ImagePartType.Bmp : ImagePartType.Png;
            ImagePart part = current is HeaderPart hp ? hp.AddImagePart(type) : current is FooterPart fp ? fp.AddImagePart(type) : main.AddImagePart(type);
            using (var ps = part.GetStream(FileMode.Create, FileAccess.Write)) ps.Write(data, 0, data.Length);
            var rid = current.GetIdOfPart(part);
            long cx = (long)(s.Width * 12700), cy = (long)(s.Height * 12700);
            int id = drawingId++;
            var name = string.IsNullOrEmpty(s.ImageData.SourceFullName) ? "Obraz " + id : Path.GetFileName(s.ImageData.SourceFullName);
            return new XElement(W + "drawing",
                new XElement(WP + "inline", new XAttribute("distT", 0), new XAttribute("distB", 0), new XAttribute("distL", 0), new XAttribute("distR", 0),
                    new XElement(WP + "extent", new XAttribute("cx", cx), new XAttribute("cy", cy)),
                    new XElement(WP + "docPr", new XAttribute("id", id), new XAttribute("name", name), string.IsNullOrEmpty(s.AlternativeText) ? null : new XAttribute("descr", s.AlternativeText)),
                    new XElement(A + "graphic", new XElement(A + "graphicData", new XAttribute("uri", PIC.NamespaceName),
                        new XElement(PIC + "pic",
                            new XElement(PIC + "nvPicPr", new XElement(PIC + "cNvPr", new XAttribute("id", id), new XAttribute("name", name)), new XElement(PIC + "cNvPicPr")),
                            new XElement(PIC + "blipFill", new XElement(A + "blip", new XAttribute(R + "embed", rid)), new XElement(A + "stretch", new XElement(A + "fillRect"))),
                            new XElement(PIC + "spPr", new XElement(A + "xfrm", new XElement(A + "off", new XAttribute("x", 0), new XAttribute("y", 0)),
                                new XElement(A + "ext", new XAttribute("cx", cx), new XAttribute("cy", cy))),
                                new XElement(A + "prstGeom", new XAttribute("prst", "rect"), new XElement(A + "avLst"))))))));
        }

        XElement Tbl(Table t)
        {
            var rows = t.children.OfType<Row>().ToList();
            var pw = t.PreferredWidth;
            var tblPr = new XElement(W + "tblPr",
                new XElement(W + "tblW", new XAttribute(W + "w", pw.Type == PreferredWidthType.Percent ? ((int)(pw.Value * 50)).ToString() : pw.Type == PreferredWidthType.Points ? Tw(pw.Value) : "0"),
                    new XAttribute(W + "type", pw.Type == PreferredWidthType.Percent ? "pct" : pw.Type == PreferredWidthType.Points ? "dxa" : "auto")),
                t.Alignment != TableAlignment.Left ? new XElement(W + "jc", new XAttribute(W + "val", t.Alignment == TableAlignment.Center ? "center" : "right")) : null,
                t.LeftIndent != 0 ? new XElement(W + "tblInd", new XAttribute(W + "w", Tw(t.LeftIndent)), new XAttribute(W + "type", "dxa")) : null,
                Borders(t.bag, "Borders.", "tblBorders", "top", "left", "bottom", "right", "insideH", "insideV"),
                t.AllowAutoFit ? null : new XElement(W + "tblLayout", new XAttribute(W + "type", "fixed")),
                new XElement(W + "tblCellMar",
                    new XElement(W + "top", new XAttribute(W + "w", Tw(t.TopPadding)), new XAttribute(W + "type", "dxa")),
                    new XElement(W + "left", new XAttribute(W + "w", Tw(t.LeftPadding)), new XAttribute(W + "type", "dxa")),
                    new XElement(W + "bottom", new XAttribute(W + "w", Tw(t.BottomPadding)), new XAttribute(W + "type", "dxa")),
                    new XElement(W + "right", new XAttribute(W + "w", Tw(t.RightPadding)), new XAttribute(W + "type", "dxa"))),
                string.IsNullOrEmpty(t.Title) ? null : new XElement(W + "tblCaption", new XAttribute(W + "val", t.Title)));
            int cols = rows.Select(r => r.children.OfType<Cell>().Count()).DefaultIfEmpty(1).Max();
            var firstCells = rows.OrderByDescending(r => r.children.OfType<Cell>().Count()).FirstOrDefault()?.children.OfType<Cell>().ToList() ?? new List<Cell>();
            var grid = new XElement(W + "tblGrid", firstCells.Select(c => new XElement(W + "gridCol", new XAttribute(W + "w", Tw(c.CellFormat.Width > 0 ? c.CellFormat.Width : 450.0 / Math.Max(1, cols))))));
            var el = new XElement(W + "tbl", tblPr, grid);
            foreach (var r in rows)
            {
                var rf = r.RowFormat;
                var trPr = new XElement(W + "trPr",
                    rf.Height > 0 && rf.HeightRule != HeightRule.Auto ? new XElement(W + "trHeight", new XAttribute(W + "val", Tw(rf.Height)), new XAttribute(W + "hRule", rf.HeightRule == HeightRule.Exactly ? "exact" : "atLeast")) : null,
                    rf.HeadingFormat ? new XElement(W + "tblHeader") : null,
                    rf.AllowBreakAcrossPages ? null : new XElement(W + "cantSplit"));
                var tr = new XElement(W + "tr", trPr.HasElements ? trPr : null);
                foreach (var c in r.children.OfType<Cell>())
                {
                    var cf = c.CellFormat; var b = c.bag;
                    var cpw = cf.PreferredWidth;
                    var tcPr = new XElement(W + "tcPr",
                        new XElement(W + "tcW", new XAttribute(W + "w", cpw.Type == PreferredWidthType.Percent ? ((int)(cpw.Value * 50)).ToString() : cpw.Type == PreferredWidthType.Points ? Tw(cpw.Value) : cf.Width > 0 ? Tw(cf.Width) : "0"),
                            new XAttribute(W + "type", cpw.Type == PreferredWidthType.Percent ? "pct" : cpw.Type == PreferredWidthType.Points || cf.Width > 0 ? "dxa" : "auto")),
                        cf.HorizontalMerge != CellMerge.None ? new XElement(W + "hMerge", new XAttribute(W + "val", cf.HorizontalMerge == CellMerge.First ? "restart" : "continue")) : null,
                        cf.VerticalMerge != CellMerge.None ? new XElement(W + "vMerge", new XAttribute(W + "val", cf.VerticalMerge == CellMerge.First ? "restart" : "continue")) : null,
                        Borders(b, "Borders.", "tcBorders", "top", "left", "bottom", "right"),
                        Shd(b, "Shading."),
                        cf.WrapText ? null : new XElement(W + "noWrap"),
                        b.Values.Keys.Any(k => k.EndsWith("Padding")) ? new XElement(W + "tcMar",
                            new XElement(W + "top", new XAttribute(W + "w", Tw(cf.TopPadding)), new XAttribute(W + "type", "dxa")),
                            new XElement(W + "left", new XAttribute(W + "w", Tw(cf.LeftPadding)), new XAttribute(W + "type", "dxa")),
                            new XElement(W + "bottom", new XAttribute(W + "w", Tw(cf.BottomPadding)), new XAttribute(W + "type", "dxa")),
                            new XElement(W + "right", new XAttribute(W + "w", Tw(cf.RightPadding)), new XAttribute(W + "type", "dxa"))) : null,
                        cf.Orientation == TextOrientation.Upward ? new XElement(W + "textDirection", new XAttribute(W + "val", "btLr"))
                            : cf.Orientation == TextOrientation.Downward ? new XElement(W + "textDirection", new XAttribute(W + "val", "tbRl")) : null,
                        cf.FitText ? new XElement(W + "tcFitText") : null,
                        cf.VerticalAlignment != CellVerticalAlignment.Top ? new XElement(W + "vAlign", new XAttribute(W + "val", cf.VerticalAlignment == CellVerticalAlignment.Center ? "center" : "bottom")) : null);
                    var content = Blocks(c.children).ToList();
                    if (content.Count == 0 || content.Last().Name != W + "p") content.Add(new XElement(W + "p"));
                    tr.Add(new XElement(W + "tc", tcPr, content));
                }
                el.Add(tr);
            }
            return el;
        }

        #endregion
    }
}
