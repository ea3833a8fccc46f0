// Stand-in for DevExpress XtraBars (written for this project, not DevExpress code): item links.
// A link is one appearance of an item in a holder (ribbon group, bar, menu, sub item, status bar).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarItemLink
    {
        private bool beginGroup, visible = true;

        private string userCaption = string.Empty;

        internal BarItemLink(BarItem item, BarItemLinkCollection links) { Item = item; Links = links; }

        public BarItem Item { get; private set; }
        public BarItemLinkCollection Links { get; internal set; }
        internal object Holder { get { return Links != null ? Links.Owner : null; } }
        /// <summary>Caption of this link only; empty means the item's caption.</summary>
        public string UserCaption { get { return userCaption; } set { userCaption = value ?? string.Empty; Changed(); } }
        public bool MostRecentlyUsed { get; set; } = true;
        public int RecentIndex { get; set; }
        public object Data { get; set; }
        internal BarLinkUserDefines UserDefine { get; set; }
        internal BarItemPaintStyle UserPaintStyle { get; set; }
        public int Width { get; set; }

        public bool BeginGroup { get { return beginGroup; } set { beginGroup = value; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public string Caption
        {
            get { return userCaption.Length > 0 ? userCaption : Item.Caption; }
            set { UserCaption = value; }
        }
        public bool Enabled { get { return Item.Enabled; } }

        /// <summary>Screen rectangle of this link's view when it is shown, else empty.</summary>
        internal Rectangle ScreenBounds
        {
            get
            {
                ToolStripItem view = Links != null ? Links.FindView(this) : null;
                if (view == null || view.Owner == null || !view.Owner.IsHandleCreated) return Rectangle.Empty;
                return view.Owner.RectangleToScreen(view.Bounds);
            }
        }

        private void Changed() { if (Links != null) Links.OnChanged(); }
    }

    public class BarButtonItemLink : BarItemLink
    {
        internal BarButtonItemLink(BarButtonItem item, BarItemLinkCollection links) : base(item, links) { }
        public new BarButtonItem Item { get { return (BarButtonItem)base.Item; } }
    }

    /// <summary>Links of a holder; any change tells the holder to rebuild its view.</summary>
    public class BarItemLinkCollection : IEnumerable
    {
        private readonly List<BarItemLink> list = new List<BarItemLink>();
        private readonly List<ToolStripItem> shownViews = new List<ToolStripItem>();

        internal BarItemLinkCollection(object owner) { Owner = owner; }

        internal object Owner { get; private set; }
        internal event EventHandler Changed;

        public int Count { get { return list.Count; } }
        public BarItemLink this[int index] { get { return list[index]; } }
        public BarItemLink this[BarItem item] { get { return list.Find(l => l.Item == item); } }

        public BarItemLink Add(BarItem item) { return Insert(list.Count, item); }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = Add(item);
            link.BeginGroup = beginGroup;
            return link;
        }

        /// <summary>
        /// The keyTip argument is ignored in this stub, unlike DevExpress, which gives it to the
        /// new link as its key tip.
        /// </summary>
        public BarItemLink Add(BarItem item, bool beginGroup, string keyTip) { return Add(item, beginGroup); }

        public void AddRange(BarItem[] items) { foreach (BarItem item in items) Add(item); }

        public BarItemLink Insert(BarItemLink before, BarItem item)
        {
            int index = list.IndexOf(before);
            return Insert(index < 0 ? list.Count : index, item);
        }

        public BarItemLink Insert(int index, BarItem item)
        {
            BarItemLink link = item.CreateLink(this);
            list.Insert(index, link);
            item.Links.Add(link);
            OnChanged();
            return link;
        }

        public int IndexOf(BarItemLink link) { return list.IndexOf(link); }
        public bool Contains(BarItemLink link) { return list.Contains(link); }

        public void Remove(BarItemLink link)
        {
            if (!list.Remove(link)) return;
            link.Item.Links.Remove(link);
            link.Links = null;
            OnChanged();
        }

        public void Remove(BarItem item)
        {
            BarItemLink link = this[item];
            if (link != null) Remove(link);
        }

        public void RemoveAt(int index) { Remove(list[index]); }

        public void Clear()
        {
            foreach (BarItemLink link in list) { link.Item.Links.Remove(link); link.Links = null; }
            list.Clear();
            OnChanged();
        }

        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }

        internal void OnChanged()
        {
            var handler = Changed;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        internal ToolStripItem FindView(BarItemLink link)
        {
            return shownViews.Find(v => !v.IsDisposed && v.Tag == link);
        }

        /// <summary>Fills a tool strip collection with views of the visible links, with separators for groups.</summary>
        internal void FillViews(ToolStripItemCollection target, bool inMenu)
        {
            shownViews.RemoveAll(v => v.IsDisposed);
            foreach (BarItemLink link in list)
            {
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                ToolStripItem view = link.Item.CreateView(link, inMenu);
                shownViews.Add(view);
                target.Add(view);
            }
        }
    }

    /// <summary>Designer record of a link: item plus its begin-group flag.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle)
            : this(item, false) { UserDefine = userDefine; PaintStyle = paintStyle; }
        /// <summary>
        /// visible, mostRecentlyUsed and glyph are dropped in this stub, whereas DevExpress keeps
        /// them in the record and applies them to the link it restores.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, Image glyph, BarItemPaintStyle paintStyle)
            : this(item, beginGroup) { UserDefine = userDefine; Caption = caption; Width = width; PaintStyle = paintStyle; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; private set; }
        public BarLinkUserDefines UserDefine { get; private set; }
        public BarItemPaintStyle PaintStyle { get; private set; }
        public string Caption { get; private set; }
        public int Width { get; private set; }

        internal void AddTo(BarItemLinkCollection links)
        {
            BarItemLink link = links.Add(Item, BeginGroup);
            link.UserDefine = UserDefine;
            link.UserPaintStyle = PaintStyle;
            link.Width = Width;
            if ((UserDefine & BarLinkUserDefines.Caption) != 0) link.Caption = Caption;
        }
    }

    /// <summary>The designer's LinksPersistInfo list: adding records adds links to the holder.</summary>
    public class LinksInfo : List<LinkPersistInfo>
    {
        private readonly BarItemLinkCollection links;
        internal LinksInfo(BarItemLinkCollection links) { this.links = links; }
        public new void Add(LinkPersistInfo info) { base.Add(info); info.AddTo(links); }
        public new void AddRange(IEnumerable<LinkPersistInfo> infos) { foreach (LinkPersistInfo info in infos) Add(info); }
    }
}
