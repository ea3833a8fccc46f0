// Stand-in for Aspose.Words, written for this project from its callers: character, paragraph,
// border and shading formatting kept as property bags that fall back to styles and defaults.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Aspose.Words
{
    /// <summary>
    /// Keeps character, paragraph, border, shading and tab-stop formatting as keyed values in a
    /// PropBag, and each Set also copies the value into the bag's Mirror when one is attached.
    /// FormatBase looks up a key in its own bag first. If the key is not there, it walks the Parent
    /// chain, up to twelve levels, before falling back to the getter's default, so unset properties
    /// show style values. Border, BorderCollection and Shading reach the same bag through key
    /// prefixes such as "Borders.Top.". TabStopCollection keeps its list, sorted by position, in
    /// the bag under "TabStops".
    /// </summary>
    public enum Underline { None, Single, Words, Double, Dotted, Thick, Dash, DotDash, DotDotDash, Wavy, WavyDouble }
    public enum ParagraphAlignment { Left, Center, Right, Justify, Distributed, ArabicMediumKashida, ArabicHighKashida, ArabicLowKashida, ThaiDistributed }
    public enum LineSpacingRule { AtLeast, Exactly, Multiple }
    public enum LineStyle { None, Single, Thick, Double, Hairline, Dot, DashLargeGap, DotDash, DotDotDash, Triple, ThinThickSmallGap, ThickThinSmallGap, Wave, DoubleWave, DashSmallGap, Outset, Inset }
    public enum BorderType { Bottom, Left, Right, Top, Horizontal, Vertical, DiagonalDown, DiagonalUp, None }
    public enum TextEffect { None, LasVegasLights, BlinkingBackground, SparkleText, MarchingBlackAnts, MarchingRedAnts, Shimmer }
    public enum OutlineLevel { Level1, Level2, Level3, Level4, Level5, Level6, Level7, Level8, Level9, BodyText }
    public enum TabAlignment { Left, Center, Right, Decimal, Bar, List, Clear }
    public enum TabLeader { None, Dots, Dashes, Line, Heavy, MiddleDot }
    public enum HeightRule { AtLeast, Exactly, Auto }
    public enum TextOrientation { Horizontal, Downward, Upward, HorizontalRotatedFarEast, VerticalFarEast, VerticalRotatedFarEast }

    /// <summary>Named values with an optional bag every write also goes to (the builder writes through to the node).</summary>
    internal class PropBag
    {
        internal Dictionary<string, object> Values = new Dictionary<string, object>();
        internal PropBag Mirror;

        internal bool TryGet(string key, out object v) => Values.TryGetValue(key, out v);

        internal void Set(string key, object value)
        {
            Values[key] = value;
            if (Mirror != null && Mirror != this) Mirror.Values[key] = value;
        }

        internal void Clear(string prefix = null)
        {
            foreach (var k in Values.Keys.Where(k => prefix == null || k.StartsWith(prefix)).ToList()) Values.Remove(k);
            if (Mirror != null && Mirror != this) Mirror.Clear(prefix);
        }

        internal void CopyFrom(PropBag other, bool replace = true)
        {
            if (replace) Values.Clear();
            foreach (var kv in other.Values) Values[kv.Key] = kv.Value;
        }

        internal PropBag Copy() { var b = new PropBag(); b.CopyFrom(this); return b; }
    }

    /// <summary>Base of the formatting objects: own values first, then the parent chain (style, defaults).</summary>
    public abstract class FormatBase
    {
        internal PropBag Bag;
        internal Func<FormatBase> Parent;
        internal string Prefix = "";

        internal FormatBase(PropBag bag, Func<FormatBase> parent) { Bag = bag ?? new PropBag(); Parent = parent; }

        internal T Get<T>(string key, T def) => GetAt(Prefix + key, def, 0);

        internal T GetAt<T>(string key, T def, int depth)
        {
            object v;
            if (Bag.TryGet(key, out v) && v is T) return (T)v;
            var p = depth < 12 ? Parent?.Invoke() : null;
            return p != null && p != this ? p.GetAt(key, def, depth + 1) : def;
        }

        internal bool Has(string key) => Bag.Values.ContainsKey(Prefix + key);
        internal void Set(string key, object value) => Bag.Set(Prefix + key, value);
    }

    public class Font : FormatBase
    {
        internal DocumentBase doc;
        internal Font(PropBag bag, Func<FormatBase> parent, DocumentBase doc) : base(bag, parent) { this.doc = doc; }

        public bool AllCaps { get => Get("AllCaps", false); set => Set("AllCaps", value); }
        public bool Bidi { get => Get("Bidi", false); set => Set("Bidi", value); }
        public bool Bold { get => Get("Bold", false); set => Set("Bold", value); }
        public bool BoldBi { get => Get("BoldBi", false); set => Set("BoldBi", value); }
        public Color Color { get => Get("Color", Color.Empty); set => Set("Color", value); }
        public bool ComplexScript { get => Get("ComplexScript", false); set => Set("ComplexScript", value); }
        public bool DoubleStrikeThrough { get => Get("DoubleStrikeThrough", false); set => Set("DoubleStrikeThrough", value); }
        public bool Emboss { get => Get("Emboss", false); set => Set("Emboss", value); }
        public bool Engrave { get => Get("Engrave", false); set => Set("Engrave", value); }
        public bool Hidden { get => Get("Hidden", false); set => Set("Hidden", value); }
        public Color HighlightColor { get => Get("HighlightColor", Color.Empty); set => Set("HighlightColor", value); }
        public bool Italic { get => Get("Italic", false); set => Set("Italic", value); }
        public bool ItalicBi { get => Get("ItalicBi", false); set => Set("ItalicBi", value); }
        public double Kerning { get => Get("Kerning", 0d); set => Set("Kerning", value); }
        public int LocaleId { get => Get("LocaleId", 1033); set => Set("LocaleId", value); }
        public int LocaleIdBi { get => Get("LocaleIdBi", 1033); set => Set("LocaleIdBi", value); }
        public int LocaleIdFarEast { get => Get("LocaleIdFarEast", 1033); set => Set("LocaleIdFarEast", value); }
        /// <summary>
        /// Setting Name here writes only Name, NameAscii and NameOther, so NameBi and NameFarEast
        /// keep any value of their own; Aspose.Words sets those two as well. Reading Name here
        /// returns its own key, while Aspose.Words returns NameAscii.
        /// </summary>
        public string Name { get => Get("Name", "Times New Roman"); set { Set("Name", value); Set("NameAscii", value); Set("NameOther", value); } }
        public string NameAscii { get => Get("NameAscii", Name); set => Set("NameAscii", value); }
        public string NameBi { get => Get("NameBi", Name); set => Set("NameBi", value); }
        public string NameFarEast { get => Get("NameFarEast", Name); set => Set("NameFarEast", value); }
        public string NameOther { get => Get("NameOther", Name); set => Set("NameOther", value); }
        public bool NoProofing { get => Get("NoProofing", false); set => Set("NoProofing", value); }
        public bool Outline { get => Get("Outline", false); set => Set("Outline", value); }
        public double Position { get => Get("Position", 0d); set => Set("Position", value); }
        public int Scaling { get => Get("Scaling", 100); set => Set("Scaling", value); }
        public bool Shadow { get => Get("Shadow", false); set => Set("Shadow", value); }
        public double Size { get => Get("Size", 12d); set => Set("Size", value); }
        public double SizeBi { get => Get("SizeBi", Size); set => Set("SizeBi", value); }
        public bool SmallCaps { get => Get("SmallCaps", false); set => Set("SmallCaps", value); }
        public double Spacing { get => Get("Spacing", 0d); set => Set("Spacing", value); }
        public bool StrikeThrough { get => Get("StrikeThrough", false); set => Set("StrikeThrough", value); }
        public bool Subscript { get => Get("Subscript", false); set { Set("Subscript", value); if (value) Set("Superscript", false); } }
        public bool Superscript { get => Get("Superscript", false); set { Set("Superscript", value); if (value) Set("Subscript", false); } }
        public TextEffect TextEffect { get => Get("TextEffect", TextEffect.None); set => Set("TextEffect", value); }
        public Underline Underline { get => Get("Underline", Underline.None); set => Set("Underline", value); }
        public Color UnderlineColor { get => Get("UnderlineColor", Color.Empty); set => Set("UnderlineColor", value); }
        public Border Border => new Border(Bag, Prefix + "Border.", null);
        public Shading Shading => new Shading(Bag, Prefix + "Shading.");

        /// <summary>Name of the character style the text takes.</summary>
        public string StyleName
        {
            get => Bag.TryGet(Prefix + "StyleName", out var v) ? (string)v : "Default Paragraph Font";
            set => Set("StyleName", value);
        }

        public Style Style
        {
            get => doc?.Styles[StyleName];
            set => Set("StyleName", value?.Name);
        }

        public StyleIdentifier StyleIdentifier
        {
            get => Style?.StyleIdentifier ?? StyleIdentifier.DefaultParagraphFont;
            set
            {
                if (value == StyleIdentifier.DefaultParagraphFont) { Bag.Clear(Prefix + "StyleName"); return; }
                var s = doc?.Styles[value];
                Set("StyleName", s != null ? s.Name : StyleCollection.BuiltInName(value));
            }
        }

        public void ClearFormatting() => Bag.Clear(Prefix == "" ? null : Prefix);
    }

    public class ParagraphFormat : FormatBase
    {
        internal DocumentBase doc;
        internal ParagraphFormat(PropBag bag, Func<FormatBase> parent, DocumentBase doc) : base(bag, parent) { this.doc = doc; }

        public ParagraphAlignment Alignment { get => Get("Alignment", ParagraphAlignment.Left); set => Set("Alignment", value); }
        public double SpaceBefore { get => Get("SpaceBefore", 0d); set => Set("SpaceBefore", value); }
        public double SpaceAfter { get => Get("SpaceAfter", 0d); set => Set("SpaceAfter", value); }
        public double LineSpacing { get => Get("LineSpacing", 12d); set => Set("LineSpacing", value); }
        public LineSpacingRule LineSpacingRule { get => Get("LineSpacingRule", LineSpacingRule.Multiple); set => Set("LineSpacingRule", value); }
        public double LeftIndent { get => Get("LeftIndent", 0d); set => Set("LeftIndent", value); }
        public double RightIndent { get => Get("RightIndent", 0d); set => Set("RightIndent", value); }
        public double FirstLineIndent { get => Get("FirstLineIndent", 0d); set => Set("FirstLineIndent", value); }
        public bool KeepTogether { get => Get("KeepTogether", false); set => Set("KeepTogether", value); }
        public bool KeepWithNext { get => Get("KeepWithNext", false); set => Set("KeepWithNext", value); }
        public bool PageBreakBefore { get => Get("PageBreakBefore", false); set => Set("PageBreakBefore", value); }
        public bool WidowControl { get => Get("WidowControl", true); set => Set("WidowControl", value); }
        public bool SuppressAutoHyphens { get => Get("SuppressAutoHyphens", false); set => Set("SuppressAutoHyphens", value); }
        public OutlineLevel OutlineLevel { get => Get("OutlineLevel", OutlineLevel.BodyText); set => Set("OutlineLevel", value); }
        public BorderCollection Borders => new BorderCollection(Bag, Prefix + "Borders.");
        public Shading Shading => new Shading(Bag, Prefix + "Shading.");
        public TabStopCollection TabStops => new TabStopCollection(this);
        public bool IsHeading => StyleIdentifier >= StyleIdentifier.Heading1 && StyleIdentifier <= StyleIdentifier.Heading9;

        public string StyleName
        {
            get => Bag.TryGet(Prefix + "StyleName", out var v) ? (string)v : "Normal";
            set => Set("StyleName", value);
        }

        public Style Style
        {
            get => doc?.Styles[StyleName];
            set => Set("StyleName", value?.Name);
        }

        public StyleIdentifier StyleIdentifier
        {
            get => Style?.StyleIdentifier ?? StyleCollection.IdentifierOf(StyleName);
            set
            {
                var s = doc?.Styles[value];
                Set("StyleName", s != null ? s.Name : StyleCollection.BuiltInName(value));
            }
        }

        public void ClearFormatting() => Bag.Clear(Prefix == "" ? null : Prefix);
    }

    public class Border
    {
        readonly PropBag bag; readonly string p; readonly Func<Border> parent;
        internal Border(PropBag bag, string prefix, Func<Border> parent) { this.bag = bag; p = prefix; this.parent = parent; }

        T Get<T>(string k, T def)
        {
            if (bag.TryGet(p + k, out var v) && v is T) return (T)v;
            var b = parent?.Invoke();
            return b != null ? b.Get(k, def) : def;
        }

        public LineStyle LineStyle { get => Get("LineStyle", LineStyle.None); set { bag.Set(p + "LineStyle", value); if (value != LineStyle.None && !bag.Values.ContainsKey(p + "LineWidth")) bag.Set(p + "LineWidth", 0.5d); } }
        public double LineWidth { get => Get("LineWidth", 0d); set => bag.Set(p + "LineWidth", value); }
        public Color Color { get => Get("Color", Color.Empty); set => bag.Set(p + "Color", value); }
        public double DistanceFromText { get => Get("DistanceFromText", 0d); set => bag.Set(p + "DistanceFromText", value); }
        public bool Shadow { get => Get("Shadow", false); set => bag.Set(p + "Shadow", value); }
        public bool IsVisible => LineStyle != LineStyle.None;
        public void ClearFormatting() => bag.Clear(p);
    }

    public class BorderCollection : IEnumerable<Border>
    {
        readonly PropBag bag; readonly string p;
        internal BorderCollection(PropBag bag, string prefix) { this.bag = bag; this.p = prefix; }

        public Border this[BorderType type] => new Border(bag, p + type + ".", null);
        public Border Top => this[BorderType.Top];
        public Border Bottom => this[BorderType.Bottom];
        public Border Left => this[BorderType.Left];
        public Border Right => this[BorderType.Right];
        public Border Horizontal => this[BorderType.Horizontal];
        public Border Vertical => this[BorderType.Vertical];
        public int Count => 6;

        IEnumerable<Border> Sides => new[] { Top, Bottom, Left, Right, Horizontal, Vertical };

        public LineStyle LineStyle { get => Top.LineStyle; set { foreach (var b in Sides) b.LineStyle = value; } }
        public double LineWidth { get => Top.LineWidth; set { foreach (var b in Sides) b.LineWidth = value; } }
        public Color Color { get => Top.Color; set { foreach (var b in Sides) b.Color = value; } }
        public double DistanceFromText { get => Top.DistanceFromText; set { foreach (var b in Sides) b.DistanceFromText = value; } }
        public void ClearFormatting() => bag.Clear(p);
        public IEnumerator<Border> GetEnumerator() => Sides.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Shading
    {
        readonly PropBag bag; readonly string p;
        internal Shading(PropBag bag, string prefix) { this.bag = bag; p = prefix; }
        T Get<T>(string k, T def) => bag.TryGet(p + k, out var v) && v is T ? (T)v : def;
        public Color BackgroundPatternColor { get => Get("BackgroundPatternColor", Color.Empty); set => bag.Set(p + "BackgroundPatternColor", value); }
        public Color ForegroundPatternColor { get => Get("ForegroundPatternColor", Color.Empty); set => bag.Set(p + "ForegroundPatternColor", value); }
        public void ClearFormatting() => bag.Clear(p);
    }

    public class TabStop
    {
        public TabStop(double position) : this(position, TabAlignment.Left, TabLeader.None) { }
        public TabStop(double position, TabAlignment alignment, TabLeader leader) { Position = position; Alignment = alignment; Leader = leader; }
        public double Position { get; }
        public TabAlignment Alignment { get; set; }
        public TabLeader Leader { get; set; }
    }

    public class TabStopCollection : IEnumerable<TabStop>
    {
        readonly ParagraphFormat f;
        internal TabStopCollection(ParagraphFormat f) { this.f = f; }
        List<TabStop> List
        {
            get
            {
                if (!f.Bag.TryGet(f.Prefix + "TabStops", out var v)) { v = new List<TabStop>(); f.Bag.Set(f.Prefix + "TabStops", v); }
                return (List<TabStop>)v;
            }
        }
        public int Count => List.Count;
        public TabStop this[int index] => List[index];
        /// <summary>
        /// A tab stop at a position already in the list is kept next to the old one here, whereas
        /// Aspose.Words replaces the existing tab stop at that position.
        /// </summary>
        public void Add(TabStop tabStop) { List.Add(tabStop); List.Sort((a, b) => a.Position.CompareTo(b.Position)); }
        public TabStop Add(double position, TabAlignment alignment, TabLeader leader) { var t = new TabStop(position, alignment, leader); Add(t); return t; }
        public void Clear() => List.Clear();
        public IEnumerator<TabStop> GetEnumerator() => List.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
