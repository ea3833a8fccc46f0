// Stand-in for DevExpress (written for this project): appearance settings and alignment enums of DevExpress.Utils.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum HKeyPrefix { Default, None, Show, Hide }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum GroupElementLocation { Default, BeforeText, AfterText }

    public class TextOptions
    {
        HorzAlignment h; VertAlignment v; WordWrap wrap; Trimming trimming; HKeyPrefix prefix;
        readonly Action changed;
        public TextOptions() { }
        internal TextOptions(Action changed) { this.changed = changed; }
        public HorzAlignment HAlignment { get => h; set { h = value; changed?.Invoke(); } }
        public VertAlignment VAlignment { get => v; set { v = value; changed?.Invoke(); } }
        public WordWrap WordWrap { get => wrap; set { wrap = value; changed?.Invoke(); } }
        public Trimming Trimming { get => trimming; set { trimming = value; changed?.Invoke(); } }
        public void Assign(TextOptions o) { h = o.h; v = o.v; wrap = o.wrap; trimming = o.trimming; prefix = o.prefix; changed?.Invoke(); }

        public StringFormat GetStringFormat()
        {
            var f = new StringFormat();
            f.Alignment = HAlignment == HorzAlignment.Far ? StringAlignment.Far : HAlignment == HorzAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
            f.LineAlignment = VAlignment == VertAlignment.Bottom ? StringAlignment.Far : VAlignment == VertAlignment.Top ? StringAlignment.Near : StringAlignment.Center;
            if (WordWrap == WordWrap.NoWrap) f.FormatFlags |= StringFormatFlags.NoWrap;
            // Only the two ellipsis modes are mapped. None, Character, Word and EllipsisPath leave
            // StringFormat's own trimming in place, whereas DevExpress maps each Trimming value to
            // its StringTrimming counterpart.
            if (Trimming == Trimming.EllipsisCharacter) f.Trimming = StringTrimming.EllipsisCharacter;
            else if (Trimming == Trimming.EllipsisWord) f.Trimming = StringTrimming.EllipsisWord;
            return f;
        }
    }

    public class AppearanceOptions
    {
        bool font, fore, back, border, text, image;
        readonly Action changed;
        public AppearanceOptions() { }
        internal AppearanceOptions(Action changed) { this.changed = changed; }
        public bool UseFont { get => font; set { font = value; changed?.Invoke(); } }
        public bool UseForeColor { get => fore; set { fore = value; changed?.Invoke(); } }
        public bool UseBackColor { get => back; set { back = value; changed?.Invoke(); } }
        public bool UseBorderColor { get => border; set { border = value; changed?.Invoke(); } }
        public bool UseTextOptions { get => text; set { text = value; changed?.Invoke(); } }
        public bool UseImage { get => image; set { image = value; changed?.Invoke(); } }
        public void Assign(AppearanceOptions o) { font = o.font; fore = o.fore; back = o.back; border = o.border; text = o.text; image = o.image; changed?.Invoke(); }
        public void Reset() { font = fore = back = border = text = image = false; changed?.Invoke(); }
    }

    /// <summary>Holds the look of one element; setting a value also marks its Use* option, and Changed tells the owner.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class AppearanceObject : IDisposable
    {
        Color backColor = Color.Empty, backColor2 = Color.Empty, foreColor = Color.Empty, borderColor = Color.Empty;
        Font font;
        Image image;
        LinearGradientMode gradientMode = LinearGradientMode.Horizontal;

        public AppearanceObject() { TextOptions = new TextOptions(OnSubChanged); Options = new AppearanceOptions(OnSubChanged); }
        int lockSub;
        void OnSubChanged() { if (lockSub == 0) OnChanged(); }
        public AppearanceObject(string name) : this() { Name = name; }
        public AppearanceObject(AppearanceObject parent) : this() { ParentAppearance = parent; }

        public event EventHandler Changed;
        public string Name { get; set; }
        public AppearanceObject ParentAppearance { get; set; }
        public TextOptions TextOptions { get; }
        public AppearanceOptions Options { get; }
        public ContentAlignment ImageAlign { get; set; } = ContentAlignment.MiddleCenter;

        public Color BackColor { get => backColor; set { backColor = value; lockSub++; Options.UseBackColor = !value.IsEmpty; lockSub--; OnChanged(); } }
        public Color BackColor2 { get => backColor2; set { backColor2 = value; OnChanged(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; lockSub++; Options.UseForeColor = !value.IsEmpty; lockSub--; OnChanged(); } }
        public Color BorderColor { get => borderColor; set { borderColor = value; lockSub++; Options.UseBorderColor = !value.IsEmpty; lockSub--; OnChanged(); } }
        public Font Font { get => font ?? ParentAppearance?.Font ?? DefaultFont; set { font = value; lockSub++; Options.UseFont = value != null; lockSub--; OnChanged(); } }
        public Image Image { get => image; set { image = value; lockSub++; Options.UseImage = value != null; lockSub--; OnChanged(); } }
        public LinearGradientMode GradientMode { get => gradientMode; set { gradientMode = value; OnChanged(); } }

        public static Font DefaultFont { get; set; } = SystemFonts.DefaultFont;
        public bool IsFontSet => font != null;

        public Color GetBackColor() => !backColor.IsEmpty ? backColor : ParentAppearance?.GetBackColor() ?? Color.Empty;
        public Color GetForeColor() => !foreColor.IsEmpty ? foreColor : ParentAppearance?.GetForeColor() ?? SystemColors.ControlText;
        public Font GetFont() => Font;
        public StringFormat GetStringFormat() => TextOptions.GetStringFormat();

        public virtual void Assign(AppearanceObject source)
        {
            if (source == null) return;
            backColor = source.backColor; backColor2 = source.backColor2; foreColor = source.foreColor; borderColor = source.borderColor;
            font = source.font; image = source.image; gradientMode = source.gradientMode; ImageAlign = source.ImageAlign;
            lockSub++;
            try { TextOptions.Assign(source.TextOptions); Options.Assign(source.Options); } finally { lockSub--; }
            OnChanged();
        }

        public virtual void Reset()
        {
            backColor = backColor2 = foreColor = borderColor = Color.Empty; font = null; image = null;
            lockSub++; Options.Reset(); lockSub--; OnChanged();
        }

        public AppearanceObject Clone() { var a = new AppearanceObject(); a.Assign(this); return a; }
        /// <summary>
        /// BeginUpdate and CancelUpdate do nothing in this stub, so every property set during an
        /// update still raises Changed, and EndUpdate raises it once more. DevExpress holds Changed
        /// back until EndUpdate, and CancelUpdate ends the update without raising it.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { OnChanged(); }
        public void CancelUpdate() { }

        public void DrawString(Graphics g, string text, Rectangle bounds) => DrawString(g, text, bounds, GetStringFormat());
        public void DrawString(Graphics g, string text, Rectangle bounds, StringFormat format)
        {
            using (var b = new SolidBrush(GetForeColor())) g.DrawString(text ?? "", Font, b, bounds, format);
        }
        public void FillRectangle(Graphics g, Rectangle bounds)
        {
            var c = GetBackColor();
            if (c.IsEmpty) return;
            using (var b = new SolidBrush(c)) g.FillRectangle(b, bounds);
        }

        protected virtual void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        public void Dispose() { }
        public override string ToString() => Name ?? "Appearance";
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
        public SerializableAppearanceObject() { }
        public SerializableAppearanceObject(AppearanceObject source) { Assign(source); }
    }

    public class AppearanceObjectEx : AppearanceObject { }

    public class AppearanceDefault
    {
        public AppearanceDefault() { }
        public AppearanceDefault(Color foreColor, Color backColor) { ForeColor = foreColor; BackColor = backColor; }
        public AppearanceDefault(Color foreColor, Color backColor, HorzAlignment h) : this(foreColor, backColor) { HAlignment = h; }
        public AppearanceDefault(Color foreColor, Color backColor, Font font) : this(foreColor, backColor) { Font = font; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    /// <summary>A named set of appearances, used by controls that have several (grid rows, tab pages, ...).</summary>
    public class BaseAppearanceCollection : IDisposable
    {
        readonly System.Collections.Generic.Dictionary<string, AppearanceObject> items = new System.Collections.Generic.Dictionary<string, AppearanceObject>();
        public event EventHandler Changed;
        protected AppearanceObject Get(string name)
        {
            if (!items.TryGetValue(name, out var a)) { a = new AppearanceObject(name); a.Changed += (s, e) => Changed?.Invoke(this, e); items[name] = a; }
            return a;
        }
        public AppearanceObject this[string name] => Get(name);
        public virtual void Assign(BaseAppearanceCollection source) { foreach (var kv in source.items) Get(kv.Key).Assign(kv.Value); }
        public void Reset() { foreach (var a in items.Values) a.Reset(); }
        public void Dispose() { }
    }
}
