// Stand-in for DevExpress (written for this project): look-and-feel settings (DevExpress.LookAndFeel) and skins (DevExpress.Skins).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }
    public enum ActiveLookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public interface ISupportLookAndFeel
    {
        bool IgnoreChildren { get; }
        UserLookAndFeel LookAndFeel { get; }
    }

    /// <summary>Skin and style of a control; unless UseDefaultLookAndFeel is off it follows its parent (finally UserLookAndFeel.Default).</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class UserLookAndFeel : Skins.ISkinProvider, IDisposable
    {
        static UserLookAndFeel defaultLookAndFeel;
        string skinName = "DevExpress Style";
        LookAndFeelStyle style = LookAndFeelStyle.Skin;
        bool useDefault = true, useXP;
        UserLookAndFeel parent;

        public UserLookAndFeel(object owner) { Owner = owner; }

        public static UserLookAndFeel Default => defaultLookAndFeel ?? (defaultLookAndFeel = new UserLookAndFeel(null) { useDefault = false });

        public event EventHandler StyleChanged;
        public object Owner { get; }

        public UserLookAndFeel ParentLookAndFeel
        {
            get => parent;
            set { if (parent != null) parent.StyleChanged -= OnParentChanged; parent = value; if (parent != null) parent.StyleChanged += OnParentChanged; OnStyleChanged(); }
        }
        void OnParentChanged(object sender, EventArgs e) { if (useDefault) OnStyleChanged(); }

        UserLookAndFeel Source => useDefault && this != Default ? (parent ?? Default) : this;

        public string SkinName { get => skinName; set { if (skinName == value) return; skinName = value; OnStyleChanged(); } }
        public LookAndFeelStyle Style { get => style; set { if (style == value) return; style = value; OnStyleChanged(); } }
        public bool UseDefaultLookAndFeel { get => useDefault; set { if (useDefault == value) return; useDefault = value; OnStyleChanged(); } }
        public bool UseWindowsXPTheme { get => useXP; set { useXP = value; OnStyleChanged(); } }

        public string ActiveSkinName => Source == this ? skinName : Source.ActiveSkinName;
        public ActiveLookAndFeelStyle ActiveStyle => (ActiveLookAndFeelStyle)(Source == this ? style : (LookAndFeelStyle)Source.ActiveStyle);
        string Skins.ISkinProvider.SkinName => ActiveSkinName;

        public void SetSkinStyle(string skinName) { this.skinName = skinName; style = LookAndFeelStyle.Skin; useDefault = false; OnStyleChanged(); }
        public void SetStyle(LookAndFeelStyle style, bool useXP, bool useDefault) { this.style = style; useWindowsXP(useXP); this.useDefault = useDefault; OnStyleChanged(); }
        public void SetStyle(LookAndFeelStyle style, bool useXP, bool useDefault, string skinName) { skinName = skinName ?? this.skinName; this.skinName = skinName; SetStyle(style, useXP, useDefault); }
        void useWindowsXP(bool v) => useXP = v;

        public void Assign(UserLookAndFeel source)
        {
            if (source == null) return;
            skinName = source.skinName; style = source.style; useDefault = source.useDefault; useXP = source.useXP; OnStyleChanged();
        }
        public void Reset() { skinName = "DevExpress Style"; style = LookAndFeelStyle.Skin; useDefault = true; OnStyleChanged(); }

        public Color GetForeColor() => Skins.CommonSkins.GetSkin(this).GetSystemColor(SystemColors.ControlText);
        public Color GetBackColor() => Skins.CommonSkins.GetSkin(this).GetSystemColor(SystemColors.Control);

        public UserLookAndFeel ActiveLookAndFeel => Source == this ? this : Source.ActiveLookAndFeel;

        protected virtual void OnStyleChanged() => StyleChanged?.Invoke(this, EventArgs.Empty);
        public void Dispose() { if (parent != null) parent.StyleChanged -= OnParentChanged; }
        public override string ToString() => ActiveSkinName;
    }

    public class ControlUserLookAndFeel : UserLookAndFeel
    {
        public ControlUserLookAndFeel(object owner) : base(owner) { }
    }

    /// <summary>The component designers drop on a main form to set the application-wide look and feel.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) : this() { container?.Add(this); }
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }

}

namespace DevExpress.Skins
{
    using DevExpress.LookAndFeel;

    public interface ISkinProvider { string SkinName { get; } }

    public class SkinImage
    {
        public SkinImage() { }
        public SkinImage(Image image) { Image = image; }
        public Image Image { get; set; }
    }

    public class SkinColors : Dictionary<string, Color>
    {
        public Color GetColor(string name) => TryGetValue(name, out var c) ? c : Color.Empty;
        public Color GetColor(string name, Color defaultColor) => TryGetValue(name, out var c) ? c : defaultColor;
    }

    public class SkinProperties : Dictionary<string, object>
    {
        public object GetObject(string name) => TryGetValue(name, out var v) ? v : null;
    }

    public class SkinElement
    {
        public SkinElement(string name) { ElementName = name; }
        public string ElementName { get; }
        public SkinImage Image { get; set; }
        public SkinImage Glyph { get; set; }
        public SkinProperties Properties { get; } = new SkinProperties();
        public Utils.AppearanceDefault Color { get; } = new Utils.AppearanceDefault();
        public Color GetForeColor(Color defaultColor) => Color.ForeColor.IsEmpty ? defaultColor : Color.ForeColor;
    }

    /// <summary>A named skin: system colours plus named elements (all plain: the stand-in paints with the system colours).</summary>
    public class Skin
    {
        readonly Dictionary<string, SkinElement> elements = new Dictionary<string, SkinElement>();
        public Skin(string name) { Name = name; }
        public string Name { get; }
        public SkinColors Colors { get; } = new SkinColors();
        public SkinProperties Properties { get; } = new SkinProperties();
        public SkinElement this[string elementName]
        {
            // Asking for an unknown element name creates and stores an empty element, so this
            // never returns null. DevExpress returns null for an element the skin lacks.
            get { if (!elements.TryGetValue(elementName, out var e)) elements[elementName] = e = new SkinElement(elementName); return e; }
        }
        public Color GetSystemColor(Color color) => Colors.TryGetValue(color.Name, out var c) ? c : color;
    }

    public class SkinContainer
    {
        public SkinContainer(string name) { SkinName = name; }
        public SkinContainer(string name, Assembly assembly) : this(name) { Assembly = assembly; }
        public string SkinName { get; }
        public Assembly Assembly { get; }
        internal readonly Dictionary<string, Skin> Products = new Dictionary<string, Skin>();
        /// <summary>
        /// The first request for a product creates an empty Skin with no colours, properties or
        /// elements. DevExpress loads these from the skin's data. As a result, GetSystemColor here
        /// returns the colour it was given unless code has filled Colors.
        /// </summary>
        public Skin GetSkin(string product) { if (!Products.TryGetValue(product, out var s)) Products[product] = s = new Skin(SkinName); return s; }
        public override string ToString() => SkinName;
    }

    public class SkinContainerCollection : List<SkinContainer>
    {
        public SkinContainer this[string name] => this.FirstOrDefault(s => string.Equals(s.SkinName, name, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>Knows the registered skins: the built-in names and those of registered skin assemblies (classes with a SkinInfo property).</summary>
    public class SkinManager
    {
        static SkinManager defaultManager;
        public static SkinManager Default => defaultManager ?? (defaultManager = new SkinManager());
        public static bool AllowFormSkins { get; private set; }
        /// <summary>
        /// This only sets the flag. In DevExpress the call also turns on skinned title bars and
        /// borders for XtraForm windows.
        /// </summary>
        public static void EnableFormSkins() => AllowFormSkins = true;

        public const string DefaultSkinName = "DevExpress Style";

        SkinManager()
        {
            foreach (var n in new[] { DefaultSkinName, "Office 2010 Blue", "Office 2010 Silver", "Office 2010 Black", "Office 2007 Blue", "Caramel", "Black", "Blue", "Seven", "VS2010" })
                Skins.Add(new SkinContainer(n));
        }

        public SkinContainerCollection Skins { get; } = new SkinContainerCollection();

        /// <summary>Reads the skin names an assembly offers: public classes of DevExpress.UserSkins with a string[] SkinInfo* property whose first entry is the name.</summary>
        public void RegisterAssembly(Assembly assembly)
        {
            if (assembly == null) return;
            Type[] types;
            try { types = assembly.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            foreach (var t in types)
            {
                if (!t.IsClass || t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null) continue;
                foreach (var p in t.GetProperties().Where(p => p.Name.StartsWith("SkinInfo") && p.PropertyType == typeof(string[])))
                {
                    object inst;
                    try { inst = Activator.CreateInstance(t); } catch { continue; }
                    var info = p.GetValue(inst) as string[];
                    if (info != null && info.Length > 0 && Skins[info[0]] == null) Skins.Add(new SkinContainer(info[0], assembly));
                }
            }
        }

        public Skin GetSkin(string product, string skinName) => (Skins[skinName ?? DefaultSkinName] ?? Skins[DefaultSkinName]).GetSkin(product);
        public Skin GetSkin(string product, ISkinProvider provider) => GetSkin(product, provider?.SkinName);
        public SkinContainer GetValidSkinContainer(string name) => Skins[name] ?? Skins[DefaultSkinName];
    }

    public class CommonSkins
    {
        public const string SkinButton = "Button", SkinForm = "Form", SkinLabel = "Label", SkinGroupPanel = "GroupPanel", SkinTextBorder = "TextBorder";
        public static Skin GetSkin(ISkinProvider provider) => SkinManager.Default.GetSkin("Common", provider);
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => SkinManager.Default.GetSkin("Common", lookAndFeel);
    }
    public class GridSkins
    {
        public static Skin GetSkin(ISkinProvider provider) => SkinManager.Default.GetSkin("Grid", provider);
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => SkinManager.Default.GetSkin("Grid", lookAndFeel);
    }
    public class RibbonSkins
    {
        public const string SkinQuickToolbarButtonGlyph = "QuickToolbarButtonGlyph", SkinFormApplicationButton = "FormApplicationButton";
        public static Skin GetSkin(ISkinProvider provider) => SkinManager.Default.GetSkin("Ribbon", provider);
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => SkinManager.Default.GetSkin("Ribbon", lookAndFeel);
    }
    public class DockingSkins
    {
        public const string SkinDockWindow = "DockWindow";
        public static Skin GetSkin(ISkinProvider provider) => SkinManager.Default.GetSkin("Docking", provider);
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => SkinManager.Default.GetSkin("Docking", lookAndFeel);
    }
    public class TabSkins
    {
        public const string SkinTabPane = "TabPane", SkinTabHeader = "TabHeader";
        public static Skin GetSkin(ISkinProvider provider) => SkinManager.Default.GetSkin("Tab", provider);
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => SkinManager.Default.GetSkin("Tab", lookAndFeel);
    }
}
