// Stand-in for DevExpress XtraBars (written for this project, not DevExpress code): bar items.
// An item is a component; each place that shows it (ribbon group, toolbar, menu, status bar) asks it
// for a WinForms ToolStripItem view, and a click on any view raises the item's ItemClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum MenuDrawMode { Default, SmallImagesText, LargeImagesText, LargeImagesTextDescription }
    [Flags]
    public enum BarLinkUserDefines { None = 0, PaintStyle = 1, Width = 2, Caption = 4, Glyph = 8 }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    /// <summary>Keys that trigger an item from its form.</summary>
    public class BarShortcut
    {
        public static readonly BarShortcut Empty = new BarShortcut(Keys.None);
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
        internal bool IsExist { get { return Key != Keys.None; } }
        public override string ToString() { return Key == Keys.None ? string.Empty : new KeysConverter().ConvertToString(Key); }
    }

    public class BarItem : Component
    {
        private string caption = string.Empty;
        private bool enabled = true;
        private BarItemVisibility visibility;
        private Image glyph, largeGlyph;
        private int imageIndex = -1, largeImageIndex = -1;
        private BarItemPaintStyle paintStyle;
        private RibbonItemStyles ribbonStyle = RibbonItemStyles.All;
        private readonly List<ToolStripItem> views = new List<ToolStripItem>();

        public BarItem() { Links = new List<BarItemLink>(); Tag = null; }

        public event ItemClickEventHandler ItemClick;

        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Description { get; set; }
        public string Hint { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public RibbonItemStyles RibbonStyle { get { return ribbonStyle; } set { ribbonStyle = value; UpdateViews(); } }
        public BarItemPaintStyle PaintStyle { get { return paintStyle; } set { paintStyle = value; UpdateViews(); } }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarItemAppearance ItemAppearance { get; } = new BarItemAppearance();
        public AppearanceObject Appearance { get { return ItemAppearance.Normal; } }
        public int Width { get; set; }
        public MenuDrawMode MenuDrawMode { get; set; }
        public List<BarItemLink> Links { get; private set; }

        /// <summary>The ribbon or bar manager holding this item in its Items.</summary>
        public BarManager Manager { get; internal set; }
        public RibbonControl Ribbon { get { var m = Manager as RibbonBarManager; return m != null ? m.Ribbon : null; } }

        public string Caption { get { return caption; } set { caption = value ?? string.Empty; UpdateViews(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; UpdateViews(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; UpdateViews(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; UpdateViews(); } }
        public Image LargeGlyph { get { return largeGlyph; } set { largeGlyph = value; UpdateViews(); } }
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; UpdateViews(); } }
        public int LargeImageIndex { get { return largeImageIndex; } set { largeImageIndex = value; UpdateViews(); } }
        public int ImageIndexDisabled { get; set; } = -1;

        internal bool IsVisibleAtRuntime { get { return visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime; } }

        /// <summary>Raises ItemClick as a click on the item's first link does.</summary>
        public void PerformClick() { PerformClick(Links.Count > 0 ? Links[0] : null); }

        public virtual void PerformClick(BarItemLink link)
        {
            if (!enabled) return;
            OnClick(link);
        }

        protected virtual void OnClick(BarItemLink link)
        {
            var handler = ItemClick;
            if (handler != null) handler(this, new ItemClickEventArgs(this, link));
        }

        public virtual void Refresh() { UpdateViews(); }

        internal virtual BarItemLink CreateLink(BarItemLinkCollection links) { return new BarItemLink(this, links); }

        // ---------- views ----------

        /// <summary>Image shown for the item: its glyph, or the entry of the holder's image collection.</summary>
        internal Image GetImage(bool large)
        {
            if (large)
            {
                if (largeGlyph != null) return largeGlyph;
                Image img = Manager != null ? Manager.GetImage(largeImageIndex, true) : null;
                if (img != null) return img;
            }
            if (glyph != null) return glyph;
            return Manager != null ? Manager.GetImage(imageIndex, false) : null;
        }

        /// <summary>
        /// The tooltip text comes from Hint, then Description, and SuperTip plays no part in it
        /// here; in DevExpress an assigned SuperTip is shown as the item's tooltip.
        /// </summary>
        internal string ToolTipText
        {
            get
            {
                if (!string.IsNullOrEmpty(Hint)) return Hint;
                return string.IsNullOrEmpty(Description) ? null : Description;
            }
        }

        /// <summary>Makes the WinForms view of one link of this item.</summary>
        internal ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            ToolStripItem view = CreateViewCore(link, inMenu);
            view.Tag = link;
            view.Name = Name;
            views.Add(view);
            view.Disposed += (s, e) => views.Remove((ToolStripItem)s);
            UpdateView(view);
            return view;
        }

        protected virtual ToolStripItem CreateViewCore(BarItemLink link, bool inMenu)
        {
            ToolStripItem view = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            view.Click += (s, e) => PerformClick(link);
            return view;
        }

        protected void UpdateViews()
        {
            foreach (ToolStripItem view in views.ToArray()) UpdateView(view);
        }

        protected virtual void UpdateView(ToolStripItem view)
        {
            var link = view.Tag as BarItemLink;
            bool inMenu = view.Owner is ToolStripDropDown || view is ToolStripMenuItem;
            bool inRibbon = link != null && link.Holder is RibbonPageGroup;
            RibbonItemStyles style = RibbonStyle == RibbonItemStyles.Default ? RibbonItemStyles.All : RibbonStyle;
            bool large = inRibbon && !inMenu && (style & RibbonItemStyles.Large) != 0
                && (style == RibbonItemStyles.Large || largeGlyph != null || largeImageIndex >= 0);
            Image image = GetImage(large);
            bool showText = true, showImage = image != null;
            if (inRibbon && !inMenu && style == RibbonItemStyles.SmallWithoutText && image != null) showText = false;
            if (link != null && link.Holder is Bar && !inMenu)
            {
                BarItemPaintStyle paint = (link.UserDefine & BarLinkUserDefines.PaintStyle) != 0 ? link.UserPaintStyle : PaintStyle;
                if (paint == BarItemPaintStyle.Caption || paint == BarItemPaintStyle.CaptionInMenu && image == null) showImage = false;
                if (paint == BarItemPaintStyle.Standard && image != null) showText = false;
            }
            view.Text = showText ? (link != null ? link.Caption : caption) : string.Empty;
            view.Image = showImage ? image : null;
            view.ImageScaling = large ? ToolStripItemImageScaling.None : ToolStripItemImageScaling.SizeToFit;
            view.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            view.DisplayStyle = !showImage ? ToolStripItemDisplayStyle.Text : showText ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
            view.Enabled = enabled;
            view.Visible = IsVisibleAtRuntime && (link == null || link.Visible);
            view.ToolTipText = ToolTipText ?? caption;
            view.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            var menuItem = view as ToolStripMenuItem;
            if (menuItem != null && ItemShortcut != null && ItemShortcut.IsExist) menuItem.ShortcutKeyDisplayString = ItemShortcut.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (BarItemLink link in Links.ToArray())
                    if (link.Links != null) link.Links.Remove(link);
                if (Manager != null) Manager.Items.Remove(this);
            }
            base.Dispose(disposing);
        }
    }

    public class BarItemAppearance
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }
}
