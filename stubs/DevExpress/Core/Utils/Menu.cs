// Stand-in for DevExpress (written for this project): DevExpress.Utils.Menu (menu items and popup menus shown as ContextMenuStrips).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public enum DXMenuItemPriority { Low, Normal, High }

    public class DXMenuItem
    {
        string caption;
        public DXMenuItem() : this("") { }
        public DXMenuItem(string caption) { this.caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
        public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click) { Image = image; }
        public DXMenuItem(string caption, EventHandler click, Image image, Image imageDisabled) : this(caption, click, image) { }

        public event EventHandler Click;
        public string Caption { get => caption; set => caption = value; }
        public bool BeginGroup { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
        public object Tag { get; set; }
        public Keys Shortcut { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public SuperToolTip SuperTip { get; set; }
        public DXSubMenuItem Collection { get; internal set; }

        protected virtual void OnClick() => Click?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Only the caption, image, enabled and visible flags and shortcut reach the ToolStrip item
        /// in this stub. Appearance and SuperTip are stored but never drawn or shown, unlike
        /// DevExpress, which applies them to the menu item.
        /// </summary>
        internal virtual ToolStripItem CreateToolStripItem()
        {
            var t = new ToolStripMenuItem(caption, Image) { Enabled = Enabled, Visible = Visible, Tag = this, ShortcutKeys = IsValidShortcut(Shortcut) ? Shortcut : Keys.None };
            t.Click += (s, e) => OnClick();
            return t;
        }
        static bool IsValidShortcut(Keys k) { try { return k != Keys.None && ToolStripManager.IsValidShortcut(k); } catch (Exception) { return false; } }
        public override string ToString() => caption;
    }

    public class DXMenuCheckItem : DXMenuItem
    {
        bool isChecked;
        public DXMenuCheckItem() { }
        public DXMenuCheckItem(string caption) : base(caption) { }
        public DXMenuCheckItem(string caption, bool check) : base(caption) { isChecked = check; }
        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler checkedChanged) : this(caption, check) { Image = image; if (checkedChanged != null) CheckedChanged += checkedChanged; }
        public event EventHandler CheckedChanged;
        public bool Checked { get => isChecked; set { if (isChecked == value) return; isChecked = value; CheckedChanged?.Invoke(this, EventArgs.Empty); } }
        protected override void OnClick() { Checked = !Checked; base.OnClick(); }
        internal override ToolStripItem CreateToolStripItem() { var t = (ToolStripMenuItem)base.CreateToolStripItem(); t.Checked = isChecked; return t; }
    }

    public class DXMenuItemCollection : IEnumerable<DXMenuItem>, IEnumerable
    {
        readonly List<DXMenuItem> list = new List<DXMenuItem>();
        readonly DXSubMenuItem owner;
        internal DXMenuItemCollection(DXSubMenuItem owner) { this.owner = owner; }
        public int Count => list.Count;
        public DXMenuItem this[int index] => list[index];
        public DXMenuItem this[string caption] => list.Find(i => i.Caption == caption);
        public int Add(DXMenuItem item) { item.Collection = owner; list.Add(item); return list.Count - 1; }
        public void AddRange(IEnumerable<DXMenuItem> items) { foreach (var i in items) Add(i); }
        public void Insert(int index, DXMenuItem item) { item.Collection = owner; list.Insert(index, item); }
        public void Remove(DXMenuItem item) => list.Remove(item);
        public void RemoveAt(int index) => list.RemoveAt(index);
        public bool Contains(DXMenuItem item) => list.Contains(item);
        public int IndexOf(DXMenuItem item) => list.IndexOf(item);
        public void Clear() => list.Clear();
        public IEnumerator<DXMenuItem> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { Items = new DXMenuItemCollection(this); }
        public DXSubMenuItem(string caption) : base(caption) { Items = new DXMenuItemCollection(this); }
        public DXSubMenuItem(string caption, EventHandler click) : base(caption, click) { Items = new DXMenuItemCollection(this); }
        public DXMenuItemCollection Items { get; }
        public event EventHandler BeforePopup;
        internal void RaiseBeforePopup() => BeforePopup?.Invoke(this, EventArgs.Empty);

        internal override ToolStripItem CreateToolStripItem()
        {
            var t = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible, Tag = this };
            t.DropDownOpening += (s, e) => { RaiseBeforePopup(); t.DropDownItems.Clear(); DXPopupMenu.Fill(t.DropDownItems, Items); };
            t.DropDownItems.Add(new ToolStripSeparator());
            return t;
        }
    }

    public enum MenuViewType { Menu, Toolbar, RadialMenu }

    /// <summary>A popup menu; ShowPopup shows it as a ContextMenuStrip.</summary>
    public class DXPopupMenu : DXSubMenuItem, IDXDropDownControl
    {
        ContextMenuStrip strip;
        public DXPopupMenu() { }
        public DXPopupMenu(EventHandler beforePopup) { if (beforePopup != null) BeforePopup += beforePopup; }
        /// <summary>
        /// MenuViewType is only stored in this stub: ShowPopup always shows a plain
        /// ContextMenuStrip. DevExpress can instead show a toolbar or radial menu for the Toolbar
        /// and RadialMenu values.
        /// </summary>
        public MenuViewType MenuViewType { get; set; }
        public event EventHandler CloseUp;

        internal static void Fill(ToolStripItemCollection target, DXMenuItemCollection items)
        {
            foreach (var item in items)
            {
                if (!item.Visible) continue;
                if (item.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(item.CreateToolStripItem());
            }
        }

        public void ShowPopup(Control control, Point pos)
        {
            RaiseBeforePopup();
            strip?.Dispose();
            strip = new ContextMenuStrip();
            Fill(strip.Items, Items);
            strip.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            if (control != null) strip.Show(control, pos); else strip.Show(pos);
        }
        public void HidePopup() => strip?.Close();

        /// <summary>
        /// The manager argument is ignored in this stub. DevExpress uses the menu manager to decide
        /// how the popup is drawn.
        /// </summary>
        void IDXDropDownControl.Show(IDXMenuManager manager, Control control, Point pos) => ShowPopup(control, pos);
        void IDXDropDownControl.Hide() => HidePopup();
        bool IDXDropDownControl.Visible => strip != null && strip.Visible;
    }

}
