// Stand-in for DevExpress XtraBars Ribbon (written for this project, not DevExpress code): pages, page
// groups and page categories of a ribbon, with their collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice, TabletOffice, OfficeUniversal, Office2019 }
    public enum RibbonMdiMergeStyle { Default, Always, OnlyWhenMaximized, Never }
    public enum RibbonPageCategoryAlignment { Default, Left, Right, Center }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
    public enum RibbonControlColorScheme { Default, Yellow, Blue, Green, Orange, Purple, DarkBlue }
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }

    public delegate void RibbonPageGroupEventHandler(object sender, RibbonPageGroupEventArgs e);
    public class RibbonPageGroupEventArgs : EventArgs
    {
        public RibbonPageGroupEventArgs(RibbonPageGroup group) { PageGroup = group; }
        public RibbonPageGroup PageGroup { get; private set; }
    }

    /// <summary>List with change notice used by the ribbon collections.</summary>
    public class RibbonCollection<T> : IEnumerable<T>, IEnumerable where T : class
    {
        private readonly List<T> list = new List<T>();
        internal event EventHandler Changed;
        internal Action<T> Attached, Detached;

        public int Count { get { return list.Count; } }
        public T this[int index] { get { return list[index]; } }
        public void Add(T item) { Insert(list.Count, item); }
        public void AddRange(T[] items) { foreach (T item in items) Add(item); }
        public void Insert(int index, T item)
        {
            if (item == null || list.Contains(item)) return;
            list.Insert(Math.Min(index, list.Count), item);
            if (Attached != null) Attached(item);
            OnChanged();
        }
        public void Remove(T item)
        {
            if (!list.Remove(item)) return;
            if (Detached != null) Detached(item);
            OnChanged();
        }
        public void RemoveAt(int index) { Remove(list[index]); }
        public void Clear()
        {
            foreach (T item in list.ToArray()) { list.Remove(item); if (Detached != null) Detached(item); }
            OnChanged();
        }
        public bool Contains(T item) { return list.Contains(item); }
        public int IndexOf(T item) { return list.IndexOf(item); }
        public IEnumerator<T> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
        internal void OnChanged() { var h = Changed; if (h != null) h(this, EventArgs.Empty); }
    }

    public class RibbonPageGroupCollection : RibbonCollection<RibbonPageGroup>
    {
        /// <summary>Group by its Name.</summary>
        public RibbonPageGroup this[string name] { get { foreach (RibbonPageGroup g in this) if (g.Name == name) return g; return null; } }
    }

    public class RibbonPageCollection : RibbonCollection<RibbonPage>
    {
        /// <summary>Page by its Text.</summary>
        public RibbonPage this[string text] { get { foreach (RibbonPage p in this) if (p.Text == text) return p; return null; } }
    }

    public class RibbonPageCategoryCollection : RibbonCollection<RibbonPageCategory>
    {
        /// <summary>Category by its Text.</summary>
        public RibbonPageCategory this[string text] { get { foreach (RibbonPageCategory c in this) if (c.Text == text) return c; return null; } }
    }

    /// <summary>A ribbon tab holding page groups.</summary>
    public class RibbonPage : Component
    {
        private string text = string.Empty;
        private bool visible = true;

        public RibbonPage() : this(string.Empty) { }
        public RibbonPage(string text)
        {
            this.text = text;
            Groups = new RibbonPageGroupCollection();
            Groups.Attached = g => { g.Page = this; g.Changed += OnChildChanged; };
            Groups.Detached = g => { if (g.Page == this) g.Page = null; g.Changed -= OnChildChanged; };
            Groups.Changed += OnChildChanged;
            MergedGroups = new RibbonPageGroupCollection();
        }

        internal event EventHandler Changed;

        public string Name { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public SuperToolTip SuperTip { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public RibbonPageGroupCollection Groups { get; private set; }
        public RibbonPageGroupCollection MergedGroups { get; private set; }
        public RibbonPageCategory Category { get; internal set; }
        internal RibbonControl OwnerRibbon { get; set; }
        public RibbonControl Ribbon { get { return OwnerRibbon ?? (Category != null ? Category.Ribbon : null); } }

        public string Text { get { return text; } set { text = value ?? string.Empty; OnChildChanged(this, EventArgs.Empty); } }
        public bool Visible { get { return visible; } set { if (visible == value) return; visible = value; OnChildChanged(this, EventArgs.Empty); } }

        internal RibbonPageGroup GetGroupByName(string name) { return Groups[name] ?? MergedGroups[name]; }

        private void OnChildChanged(object sender, EventArgs e) { var h = Changed; if (h != null) h(this, e); }

        public override string ToString() { return text; }
    }

    /// <summary>A titled block of item links inside a page.</summary>
    public class RibbonPageGroup : Component
    {
        private string text = string.Empty;
        private bool visible = true, showCaptionButton = true;

        public RibbonPageGroup() : this(string.Empty) { }
        public RibbonPageGroup(string text)
        {
            this.text = text;
            ItemLinks = new BarItemLinkCollection(this);
            ItemLinks.Changed += (s, e) => OnChanged();
        }

        internal event EventHandler Changed;
        public event RibbonPageGroupEventHandler CaptionButtonClick;

        public string Name { get; set; }
        public object Tag { get; set; }
        public Image Glyph { get; set; }
        public int ImageIndex { get; set; } = -1;
        public SuperToolTip SuperTip { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public RibbonPage Page { get; internal set; }
        public RibbonControl Ribbon { get { return Page != null ? Page.Ribbon : null; } }

        public string Text { get { return text; } set { text = value ?? string.Empty; OnChanged(); } }
        public bool Visible { get { return visible; } set { if (visible == value) return; visible = value; OnChanged(); } }
        public bool ShowCaptionButton { get { return showCaptionButton; } set { showCaptionButton = value; OnChanged(); } }

        internal bool HasCaptionButtonClick { get { return CaptionButtonClick != null; } }

        internal void RaiseCaptionButtonClick()
        {
            var handler = CaptionButtonClick;
            if (handler != null) handler(this, new RibbonPageGroupEventArgs(this));
        }

        private void OnChanged() { var h = Changed; if (h != null) h(this, EventArgs.Empty); }

        public override string ToString() { return text; }
    }

    /// <summary>A named set of pages (contextual tabs) shown after the ribbon's own pages.</summary>
    public class RibbonPageCategory : Component
    {
        private string text = string.Empty;
        private bool visible = true;

        public RibbonPageCategory() : this(string.Empty, Color.Empty) { }
        public RibbonPageCategory(string text, Color color) : this(text, color, true) { }
        public RibbonPageCategory(string text, Color color, bool visible)
        {
            this.text = text;
            Color = color;
            this.visible = visible;
            Pages = new RibbonPageCollection();
            Pages.Attached = p => { p.Category = this; p.Changed += OnChildChanged; };
            Pages.Detached = p => { if (p.Category == this) p.Category = null; p.Changed -= OnChildChanged; };
            Pages.Changed += OnChildChanged;
        }

        /// <summary>A category that only lists pages (the ribbon's TotalPageCategory) and does not own them.</summary>
        internal RibbonPageCategory(bool listOnly) : this()
        {
            if (!listOnly) return;
            Pages.Attached = null;
            Pages.Detached = null;
        }

        internal event EventHandler Changed;

        public string Name { get; set; }
        public object Tag { get; set; }
        public Color Color { get; set; }
        public RibbonPageCategoryAlignment Alignment { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public RibbonPageCollection Pages { get; private set; }
        public RibbonControl Ribbon { get; internal set; }

        public string Text { get { return text; } set { text = value ?? string.Empty; OnChildChanged(this, EventArgs.Empty); } }
        public bool Visible { get { return visible; } set { if (visible == value) return; visible = value; OnChildChanged(this, EventArgs.Empty); } }

        private void OnChildChanged(object sender, EventArgs e) { var h = Changed; if (h != null) h(this, e); }

        public override string ToString() { return text; }
    }
}
