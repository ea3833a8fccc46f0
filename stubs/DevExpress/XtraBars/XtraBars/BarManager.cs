// Stand-in for DevExpress XtraBars (written for this project, not DevExpress code): the bar manager,
// its bars and dock controls. Each bar is shown as a WinForms ToolStrip in the dock control it is docked to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Helpers;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    public class BarItems : List<BarItem>
    {
        private readonly BarManager manager;
        internal BarItems(BarManager manager) { this.manager = manager; }
        public new void Add(BarItem item)
        {
            if (item == null || Contains(item)) return;
            base.Add(item);
            item.Manager = manager;
            if (manager.MaxItemId <= item.Id) manager.MaxItemId = item.Id + 1;
        }
        public new void AddRange(IEnumerable<BarItem> items) { foreach (BarItem item in items) Add(item); }
        /// <summary>An item taken from its manager leaves every bar and menu that shows it.</summary>
        public new bool Remove(BarItem item)
        {
            if (!base.Remove(item)) return false;
            foreach (BarItemLink link in item.Links.ToArray())
                if (link.Links != null) link.Links.Remove(link);
            if (item.Manager == manager) item.Manager = null;
            return true;
        }
        public new void Clear() { foreach (BarItem item in ToArray()) Remove(item); }
        public BarItem this[string name] { get { return Find(i => i.Name == name); } }
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public BarAndDockingController() { }
        public BarAndDockingController(IContainer container) { if (container != null) container.Add(this); }
        public BarManagerPropertiesCollection PropertiesBar { get; } = new BarManagerPropertiesCollection();
        public BarManagerAppearances AppearancesBar { get; } = new BarManagerAppearances();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
    }

    public class BarManagerPropertiesCollection
    {
        public bool AllowLinkLighting { get; set; }
        public Size DefaultGlyphSize { get; set; } = new Size(16, 16);
        public Size DefaultLargeGlyphSize { get; set; } = new Size(32, 32);
    }

    public class BarManagerAppearances
    {
        /// <summary>Font of bar items; the bars' tool strips use the system menu font.</summary>
        public Font ItemsFont { get { return SystemFonts.MenuFont; } }
    }

    /// <summary>Holds the items and bars of a form; runs the items' shortcuts while its form is active.</summary>
    public class BarManager : Component, ISupportInitialize, IMessageFilter, IDXMenuManager
    {
        private Control form;
        private int initCount;
        private bool filterAdded;

        public BarManager() { Items = new BarItems(this); Bars = new Bars(this); DockControls = new BarDockControls(this); }
        public BarManager(IContainer container) : this() { if (container != null) container.Add(this); }

        public event ItemClickEventHandler ItemClick;

        public BarItems Items { get; private set; }
        public Bars Bars { get; private set; }
        public BarDockControls DockControls { get; private set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public int MaxItemId { get; set; }
        public BarAndDockingController Controller { get; set; }
        public List<DevExpress.XtraEditors.Repository.RepositoryItem> RepositoryItems { get; } = new List<DevExpress.XtraEditors.Repository.RepositoryItem>();

        /// <summary>The controller in use: the one set, else a shared default.</summary>
        public BarAndDockingController GetController() { return Controller ?? DefaultController; }
        private static readonly BarAndDockingController DefaultController = new BarAndDockingController();
        /// <summary>
        /// These customization and screen-tip flags are only stored; nothing in this stub reads
        /// them, while DevExpress uses them to allow or block customization and to show shortcuts
        /// in screen tips.
        /// </summary>
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public bool AllowMoveBarOnToolbar { get; set; } = true;
        public bool ShowScreenTipsInToolbars { get; set; } = true;
        public bool ShowShortcutInScreenTips { get; set; } = true;
        public bool IsLoading { get { return initCount > 0; } }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public object ToolTipController { get; set; }
        public Control SynchronizingObject { get; set; }

        /// <summary>The form (or control) whose key presses run the items' shortcuts.</summary>
        public virtual Control Form
        {
            get { return form; }
            set
            {
                form = value;
                if (form != null && !filterAdded && !DesignMode)
                {
                    Application.AddMessageFilter(this);
                    filterAdded = true;
                }
            }
        }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (--initCount <= 0) { initCount = 0; Bars.Rebuild(); } }
        public void BeginUpdate() { initCount++; }
        public void EndUpdate() { EndInit(); }
        public void ForceInitialize() { Bars.Rebuild(); }

        /// <summary>Right click on the control shows the popup menu at the mouse.</summary>
        public void SetPopupContextMenu(Control control, PopupMenuBase menu)
        {
            if (control == null) return;
            control.MouseUp += (s, e) =>
            {
                if (e.Button == MouseButtons.Right && menu != null) menu.ShowPopup(Control.MousePosition);
            };
        }

        internal void OnItemClick(BarItem item, BarItemLink link)
        {
            var handler = ItemClick;
            if (handler != null) handler(this, new ItemClickEventArgs(item, link));
        }

        internal Image GetImage(int index, bool large)
        {
            object images = large ? LargeImages ?? Images : Images;
            return ImageOf(images, index);
        }

        internal static Image ImageOf(object images, int index)
        {
            if (index < 0 || images == null) return null;
            var imageList = images as ImageList;
            if (imageList != null) return index < imageList.Images.Count ? imageList.Images[index] : null;
            var collection = images as ImageCollection;
            if (collection != null) return index < collection.Images.Count ? collection.Images[index] : null;
            return null;
        }

        /// <summary>Forms whose key presses count as this manager's: its own form and that form's MDI children.</summary>
        protected virtual bool OwnsForm(Form target)
        {
            Form own = form as Form ?? (form != null ? form.FindForm() : null);
            return own != null && (target == own || target.MdiParent == own);
        }

        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;
            if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) return false;
            Control target = Control.FromChildHandle(m.HWnd);
            Form targetForm = target != null ? target.FindForm() : null;
            if (targetForm == null || !OwnsForm(targetForm)) return false;
            Keys keys = (Keys)(int)m.WParam & Keys.KeyCode | Control.ModifierKeys;
            if (keys == Keys.None) return false;
            return RunShortcut(keys);
        }

        internal virtual bool RunShortcut(Keys keys)
        {
            foreach (BarItem item in Items.ToArray())
            {
                if (item.ItemShortcut != null && item.ItemShortcut.Key == keys && item.Enabled && item.IsVisibleAtRuntime)
                {
                    item.PerformClick();
                    return true;
                }
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && filterAdded) { Application.RemoveMessageFilter(this); filterAdded = false; }
            base.Dispose(disposing);
        }
    }

    public class Bars : List<Bar>
    {
        private readonly BarManager manager;
        internal Bars(BarManager manager) { this.manager = manager; }
        public new void Add(Bar bar) { base.Add(bar); bar.Manager = manager; bar.Rebuild(); }
        public new void AddRange(IEnumerable<Bar> bars) { foreach (Bar bar in bars) Add(bar); }
        public Bar this[string name] { get { return Find(b => b.BarName == name); } }
        internal void Rebuild() { foreach (Bar bar in this) bar.Rebuild(); }
    }

    public class BarDockControls : List<BarDockControl>
    {
        private readonly BarManager manager;
        internal BarDockControls(BarManager manager) { this.manager = manager; }
        public new void Add(BarDockControl control) { base.Add(control); control.Manager = manager; }
        public new void AddRange(IEnumerable<BarDockControl> controls) { foreach (BarDockControl c in controls) Add(c); }
    }

    public class BarOptions
    {
        /// <summary>
        /// Of these options only UseWholeRow is read in this stub, to stretch the tool strip; the
        /// others are stored with no effect, unlike DevExpress, where they change the bar's
        /// borders, wrapping and customization.
        /// </summary>
        public bool UseWholeRow { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool DrawBorder { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowRename { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
    }

    /// <summary>A tool bar; shown as a ToolStrip in its dock control.</summary>
    public class Bar
    {
        private readonly ToolStrip strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = System.Windows.Forms.DockStyle.Top, CanOverflow = true };
        private bool visible = true;
        private BarDockStyle dockStyle = BarDockStyle.Top;
        private StandaloneBarDockControl standalone;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            ItemLinks.Changed += (s, e) => Rebuild();
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }
        public Bar(BarManager manager) : this() { if (manager != null) manager.Bars.Add(this); }
        public Bar(BarManager manager, string name) : this(manager) { BarName = name; Text = name; }

        public BarManager Manager { get; internal set; }
        public string BarName { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// DockCol, DockRow, FloatLocation and Offset are only stored here, whereas DevExpress
        /// places docked and floating bars by them.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public Point FloatLocation { get; set; }
        public int Offset { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        internal bool IsMainMenu { get { return Manager != null && Manager.MainMenu == this; } }

        public BarDockStyle DockStyle { get { return dockStyle; } set { dockStyle = value; Rebuild(); } }
        public StandaloneBarDockControl StandaloneBarDockControl { get { return standalone; } set { standalone = value; Rebuild(); } }
        public bool Visible { get { return visible; } set { visible = value; strip.Visible = value; } }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }

        /// <summary>Puts this bar's tool strip into its dock control, filled with views of its links.</summary>
        internal void Rebuild()
        {
            if (Manager == null || Manager.IsLoading) return;
            // A bar with BarDockStyle.None has no floating window in this stub: it goes to a dock
            // control whose Dock is None or Fill if one exists and otherwise is not shown, while
            // DevExpress floats such a bar in its own window.
            BarDockControl host = dockStyle == BarDockStyle.Standalone ? standalone
                : Manager.DockControls.FirstOrDefault(d => !(d is StandaloneBarDockControl) && d.DockStyleOfBars == dockStyle);
            BarItemLinkView.Clear(strip.Items);
            ItemLinks.FillViews(strip.Items, IsMainMenu);
            strip.Visible = visible;
            strip.Stretch = OptionsBar.UseWholeRow;
            if (host != null && strip.Parent != host) host.AddBar(strip);
        }
    }

    /// <summary>Area at a form edge (or anywhere, when standalone) holding the tool strips of its bars.</summary>
    [ToolboxItem(false)]
    public class BarDockControl : Control
    {
        public BarDockControl() { SetStyle(ControlStyles.Selectable, false); TabStop = false; }
        public BarManager Manager { get; set; }

        internal BarDockStyle DockStyleOfBars
        {
            get
            {
                switch (Dock)
                {
                    case DockStyle.Left: return BarDockStyle.Left;
                    case DockStyle.Right: return BarDockStyle.Right;
                    case DockStyle.Bottom: return BarDockStyle.Bottom;
                    case DockStyle.Top: return BarDockStyle.Top;
                    default: return BarDockStyle.None;
                }
            }
        }

        internal void AddBar(ToolStrip strip)
        {
            bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
            strip.Dock = vertical ? DockStyle.Left : DockStyle.Top;
            if (vertical) strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            Controls.Add(strip);
            strip.VisibleChanged += (s, e) => FitToBars();
            strip.SizeChanged += (s, e) => FitToBars();
            FitToBars();
        }

        private void FitToBars()
        {
            bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
            int extent = Controls.Cast<Control>().Where(c => c.Visible).Sum(c => vertical ? c.Width : c.Height);
            if (vertical) Width = extent; else if (Dock != DockStyle.Fill && Dock != DockStyle.None || this is StandaloneBarDockControl) Height = extent;
        }
    }

    public class StandaloneBarDockControl : BarDockControl { }
}
