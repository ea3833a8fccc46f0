// Stand-in for DevExpress (written for this project): painting helpers of DevExpress.Utils.Drawing/Paint, look-and-feel painters and editor painters/view infos.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Shares fonts derived from others (same font and style give the same instance).</summary>
    public class ResourceCache
    {
        readonly Dictionary<KeyValuePair<Font, FontStyle>, Font> fonts = new Dictionary<KeyValuePair<Font, FontStyle>, Font>();
        public static ResourceCache DefaultCache { get; } = new ResourceCache();
        public Font GetFont(Font font, FontStyle style)
        {
            if (font.Style == style) return font;
            var key = new KeyValuePair<Font, FontStyle>(font, style);
            if (!fonts.TryGetValue(key, out var f)) fonts[key] = f = new Font(font, style);
            return f;
        }
    }

    public partial class AppearanceObject
    {
        public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds, Font font, Brush brush, StringFormat format) => cache.Graphics.DrawString(text ?? "", font, brush, bounds, format);
        public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds) => DrawString(cache.Graphics, text, bounds);
        public StringFormat GetStringFormat(TextOptions defaultOptions) => (Options.UseTextOptions ? TextOptions : defaultOptions ?? TextOptions).GetStringFormat();
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ProgressAnimationMode { Default, Cycle, PingPong }
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    /// <summary>A Graphics with cached brushes and pens.</summary>
    public class GraphicsCache : IDisposable
    {
        readonly Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();
        readonly Dictionary<Color, Pen> pens = new Dictionary<Color, Pen>();
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public GraphicsCache(PaintEventArgs e) : this(e.Graphics) { }
        public Graphics Graphics { get; }
        public Brush GetSolidBrush(Color color) { if (!brushes.TryGetValue(color, out var b)) brushes[color] = b = new SolidBrush(color); return b; }
        public Pen GetPen(Color color) { if (!pens.TryGetValue(color, out var p)) pens[color] = p = new Pen(color); return p; }
        public void FillRectangle(Color color, Rectangle r) => Graphics.FillRectangle(GetSolidBrush(color), r);
        public void DrawRectangle(Color color, Rectangle r) => Graphics.DrawRectangle(GetPen(color), r);
        public void DrawString(string text, Font font, Brush brush, Rectangle r, StringFormat format) => Graphics.DrawString(text ?? "", font, brush, r, format);
        public void Dispose() { foreach (var b in brushes.Values) b.Dispose(); foreach (var p in pens.Values) p.Dispose(); brushes.Clear(); pens.Clear(); }
    }

    public class ObjectInfoArgs
    {
        public ObjectInfoArgs() { }
        public ObjectInfoArgs(GraphicsCache cache) { Cache = cache; }
        public ObjectInfoArgs(GraphicsCache cache, Rectangle bounds, ObjectState state) { Cache = cache; Bounds = bounds; State = state; }
        public GraphicsCache Cache { get; set; }
        public Graphics Graphics => Cache?.Graphics;
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }
    }

    public class StyleObjectInfoArgs : ObjectInfoArgs
    {
        public StyleObjectInfoArgs() { }
        public StyleObjectInfoArgs(GraphicsCache cache) : base(cache) { }
        public StyleObjectInfoArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance) : base(cache) { Bounds = bounds; Appearance = appearance; }
        public AppearanceObject Appearance { get; set; } = new AppearanceObject();
    }

    /// <summary>Draws one kind of element (panel, border, button) with system colours.</summary>
    public class ObjectPainter
    {
        readonly Action<ObjectInfoArgs> draw;
        public ObjectPainter() : this(e => { }) { }
        internal ObjectPainter(Action<ObjectInfoArgs> draw) { this.draw = draw; }
        public virtual void DrawObject(ObjectInfoArgs e) { if (e?.Cache != null) draw(e); }
    }

    /// <summary>The painters of a look and feel.</summary>
    public class BaseLookAndFeelPainters
    {
        /// <summary>
        /// These painters always draw with system colours through WinForms ControlPaint, whatever
        /// the look and feel, unlike DevExpress, whose painters follow the active skin or style.
        /// </summary>
        public ObjectPainter GroupPanel { get; } = new ObjectPainter(e => e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds));
        public ObjectPainter Border { get; } = new ObjectPainter(e => ControlPaint.DrawBorder(e.Graphics, e.Bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid));
        public ObjectPainter Button { get; } = new ObjectPainter(e => ControlPaint.DrawButton(e.Graphics, e.Bounds, (e.State & ObjectState.Pressed) != 0 ? ButtonState.Pushed : ButtonState.Normal));
        public ObjectPainter Header { get; } = new ObjectPainter(e => e.Graphics.FillRectangle(SystemBrushes.ControlLight, e.Bounds));
    }
}

namespace DevExpress.Utils.Paint
{
    /// <summary>Text painting helpers.</summary>
    public class XPaint
    {
        public static XPaint Graphics { get; } = new XPaint();
        public void DrawString(System.Drawing.Graphics g, string text, Font font, Brush brush, Rectangle r, StringFormat format) => g.DrawString(text ?? "", font, brush, r, format);
        public SizeF MeasureString(System.Drawing.Graphics g, string text, Font font, int width, StringFormat format) => g.MeasureString(text ?? "", font, width, format);
    }
}

namespace DevExpress.Utils.Commands
{
    public enum CommandSourceType { Unknown, Menu, Keyboard, Mouse }
}

namespace DevExpress.LookAndFeel
{
    public partial class UserLookAndFeel
    {
        /// <summary>
        /// One static set of painters serves every UserLookAndFeel, so changing a look and feel
        /// never changes how its Painter draws.
        /// </summary>
        static readonly Utils.Drawing.BaseLookAndFeelPainters painters = new Utils.Drawing.BaseLookAndFeelPainters();
        public Utils.Drawing.BaseLookAndFeelPainters Painter => painters;
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;

    /// <summary>What an editor painter needs to know about the edited value.</summary>
    public class BaseEditViewInfo
    {
        public BaseEditViewInfo(RepositoryItem item) { Item = item; }
        public RepositoryItem Item { get; }
        public BaseEdit OwnerEdit => Item?.OwnerEdit;
        public object EditValue { get; set; }
        public string DisplayText => Item?.GetDisplayText(EditValue) ?? "";
        public Rectangle Bounds { get; set; }
        public bool IsCellSelected { get; set; }
        public TextOptions DefaultTextOptions { get; } = new TextOptions();
        public AppearanceObject PaintAppearance => Item?.Appearance ?? new AppearanceObject();
    }
    public class TextEditViewInfo : BaseEditViewInfo { public TextEditViewInfo(RepositoryItem item) : base(item) { } }
    public class ButtonEditViewInfo : TextEditViewInfo { public ButtonEditViewInfo(RepositoryItem item) : base(item) { } }
    public class HyperLinkEditViewInfo : ButtonEditViewInfo
    {
        public HyperLinkEditViewInfo(RepositoryItem item) : base(item) { }
        public Color GetTextColor() => (Item as RepositoryItemHyperLinkEdit)?.LinkColor ?? Color.Blue;
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Drawing;

    /// <summary>Draws an editor's value as text (grids use it for cells).</summary>
    public class BaseEditPainter
    {
        /// <summary>
        /// Every painter here draws only the background and the display text. DevExpress editor
        /// painters also draw borders and, for button editors, the buttons.
        /// </summary>
        public virtual void Draw(ControlGraphicsInfoArgs info)
        {
            var a = info.ViewInfo.PaintAppearance;
            a.FillRectangle(info.Graphics, info.Bounds);
            DrawString(info, info.Bounds, info.ViewInfo.DisplayText, a);
        }
        protected virtual void DrawString(ControlGraphicsInfoArgs info, Rectangle bounds, string text, AppearanceObject appearance)
            => appearance.DrawString(info.Cache, text, bounds, appearance.Font, info.Cache.GetSolidBrush(appearance.GetForeColor()), appearance.GetStringFormat(info.ViewInfo.DefaultTextOptions));
    }
    public class TextEditPainter : BaseEditPainter { }
    public class ButtonEditPainter : TextEditPainter { }
    public class HyperLinkEditPainter : ButtonEditPainter
    {
        protected override void DrawString(ControlGraphicsInfoArgs info, Rectangle bounds, string text, AppearanceObject appearance)
        {
            var vi = info.ViewInfo as HyperLinkEditViewInfo;
            var font = ResourceCache.DefaultCache.GetFont(appearance.Font, appearance.Font.Style | FontStyle.Underline);
            appearance.DrawString(info.Cache, text, bounds, font, info.Cache.GetSolidBrush(vi?.GetTextColor() ?? Color.Blue), appearance.GetStringFormat(info.ViewInfo.DefaultTextOptions));
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    using DevExpress.Utils;
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraEditors.ViewInfo;

    public class ControlGraphicsInfoArgs : ObjectInfoArgs
    {
        public ControlGraphicsInfoArgs(BaseEditViewInfo viewInfo, GraphicsCache cache, Rectangle bounds) : base(cache) { ViewInfo = viewInfo; Bounds = bounds; }
        public BaseEditViewInfo ViewInfo { get; }
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using DevExpress.XtraEditors.ViewInfo;

    /// <summary>An editor kind: its control, repository item, view info and painter classes under a name.</summary>
    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image)
        { Name = name; EditorType = editorType; PropertiesType = propertiesType; ViewInfoType = viewInfoType; Painter = painter; DesignTimeVisible = designTimeVisible; Image = image; }
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, null) { }
        public string Name { get; }
        public Type EditorType { get; }
        public Type PropertiesType { get; }
        public Type ViewInfoType { get; }
        public BaseEditPainter Painter { get; }
        public bool DesignTimeVisible { get; }
        public Image Image { get; }
    }

    public class EditorClassInfoCollection : Collection<EditorClassInfo>
    {
        public EditorClassInfo this[string name] => this.FirstOrDefault(e => e.Name == name);
        protected override void InsertItem(int index, EditorClassInfo item)
        {
            var old = this[item.Name];
            if (old != null) Remove(old);
            base.InsertItem(Math.Min(index, Count), item);
        }
    }

    public class EditorRegistrationInfo
    {
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();
        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
    }
}

namespace DevExpress.XtraEditors.Container
{
    /// <summary>A control that hosts in-place editors (grids, trees).</summary>
    public class EditorContainer : DevExpress.XtraEditors.BaseControl
    {
        public Repository.RepositoryItemCollection RepositoryItems { get; } = new Repository.RepositoryItemCollection();
    }
    public class ComponentEditorContainer : EditorContainer { }
}

namespace DevExpress.XtraEditors.Helpers
{
    /// <summary>Applies a look and feel to a control tree (the namespace is imported by callers).</summary>
    public static class ControlHelper
    {
        public static void ApplyLookAndFeel(System.Windows.Forms.Control control, DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel)
        {
            if (control is DevExpress.LookAndFeel.ISupportLookAndFeel s) s.LookAndFeel.Assign(lookAndFeel);
            foreach (System.Windows.Forms.Control c in control.Controls) ApplyLookAndFeel(c, lookAndFeel);
        }
    }
}

namespace DevExpress.XtraEditors.Calendar
{
    public class CustomDrawDayNumberCellEventArgs : EventArgs
    {
        public DateTime Date { get; set; }
        public bool Handled { get; set; }
        public Graphics Graphics { get; set; }
        public Rectangle Bounds { get; set; }
    }
    public delegate void CustomDrawDayNumberCellEventHandler(object sender, CustomDrawDayNumberCellEventArgs e);
}
