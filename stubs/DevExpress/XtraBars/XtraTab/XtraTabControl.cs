// Stand-in for DevExpress XtraTab (written for this project, not DevExpress code): a tab control whose
// pages are panels; a ToolStrip of check buttons (one per visible page) is the header, and the selected
// page fills the rest of the control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }
    public enum TabOrientation { Default, Horizontal, Vertical }
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InTabControlHeader, InAllTabPagesAndTabControlHeader, InActiveTabPageAndTabControlHeader, InActiveTabPageHeaderAndOnMouseHover }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage Page { get; private set; }
        public XtraTabPage PrevPage { get; private set; }
    }

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);
    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
        public bool Cancel { get; set; }
    }

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();
        public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    public class XtraTabPageCollection : IEnumerable<XtraTabPage>, IEnumerable
    {
        private readonly List<XtraTabPage> list = new List<XtraTabPage>();
        private readonly XtraTabControl owner;
        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

        public int Count { get { return list.Count; } }
        public XtraTabPage this[int index] { get { return list[index]; } }
        public XtraTabPage this[string name] { get { return list.Find(p => p.Name == name); } }

        public XtraTabPage Add() { return Add(string.Empty); }
        public XtraTabPage Add(string text) { var page = new XtraTabPage { Text = text }; Add(page); return page; }
        public void Add(XtraTabPage page) { Insert(list.Count, page); }
        public void AddRange(XtraTabPage[] pages) { foreach (XtraTabPage page in pages) Add(page); }

        public void Insert(int index, XtraTabPage page)
        {
            if (page == null || list.Contains(page)) return;
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), page);
            owner.OnPageAdded(page);
        }

        /// <summary>Puts the page at the given position (0 based, clamped to the list).</summary>
        public void Move(int newIndex, XtraTabPage page)
        {
            int old = list.IndexOf(page);
            if (old < 0) return;
            list.RemoveAt(old);
            list.Insert(Math.Max(0, Math.Min(newIndex > old ? newIndex - 1 : newIndex, list.Count)), page);
            owner.RefreshHeaders();
        }

        public void Remove(XtraTabPage page)
        {
            if (!list.Remove(page)) return;
            owner.OnPageRemoved(page);
        }

        public void RemoveAt(int index) { Remove(list[index]); }
        public void Clear() { foreach (XtraTabPage page in list.ToArray()) Remove(page); }
        public bool Contains(XtraTabPage page) { return list.Contains(page); }
        public int IndexOf(XtraTabPage page) { return list.IndexOf(page); }
        public IEnumerator<XtraTabPage> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class XtraTabControl : Control, ISupportInitialize
    {
        private readonly ToolStrip header;
        private XtraTabPage selected;
        private TabHeaderLocation headerLocation;
        private DefaultBoolean showTabHeader = DefaultBoolean.Default;
        private bool updating;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            // Headers are ToolStrip buttons, which move to the strip's overflow drop-down when
            // they do not fit; DevExpress draws its own tab headers instead.
            header = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, CanOverflow = true, RenderMode = ToolStripRenderMode.System };
            Controls.Add(header);
        }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;

        public XtraTabPageCollection TabPages { get; private set; }
        /// <summary>
        /// AppearancePage, Appearance and LookAndFeel are kept but never applied. Header buttons
        /// use the ToolStrip's system rendering, unlike DevExpress, which paints tabs from these
        /// settings.
        /// </summary>
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public object Images { get; set; }
        /// <summary>
        /// BorderStyle and BorderStylePage are only stored, and no border is drawn in this stub;
        /// DevExpress draws the chosen border around the control and around its pages.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles BorderStylePage { get; set; }
        /// <summary>
        /// HeaderOrientation is only stored. Header text always runs horizontally here, even when
        /// the strip is docked left or right, whereas DevExpress can draw header text vertically.
        /// </summary>
        public TabOrientation HeaderOrientation { get; set; }

        public TabHeaderLocation HeaderLocation { get { return headerLocation; } set { headerLocation = value; RefreshHeaders(); } }
        public DefaultBoolean ShowTabHeader { get { return showTabHeader; } set { showTabHeader = value; RefreshHeaders(); } }

        public XtraTabPage SelectedTabPage
        {
            get { return selected; }
            set { SelectPage(value, true); }
        }

        public int SelectedTabPageIndex
        {
            get { return selected != null ? TabPages.IndexOf(selected) : -1; }
            set { SelectedTabPage = value >= 0 && value < TabPages.Count ? TabPages[value] : null; }
        }

        public void BeginInit() { updating = true; }
        public void EndInit() { updating = false; RefreshHeaders(); }
        public void BeginUpdate() { BeginInit(); }
        public void EndUpdate() { EndInit(); }

        public void ShowTabHeaders() { ShowTabHeader = DefaultBoolean.True; }

        private bool SelectPage(XtraTabPage page, bool raiseChanging)
        {
            if (page == selected) return true;
            if (page != null && !TabPages.Contains(page)) return false;
            XtraTabPage prev = selected;
            if (raiseChanging)
            {
                var changing = SelectedPageChanging;
                if (changing != null)
                {
                    var e = new TabPageChangingEventArgs(prev, page);
                    changing(this, e);
                    if (e.Cancel) { RefreshHeaders(); return false; }
                }
            }
            selected = page;
            ShowSelected();
            RefreshHeaders();
            var changed = SelectedPageChanged;
            if (changed != null) changed(this, new TabPageChangedEventArgs(prev, page));
            return true;
        }

        internal void OnPageAdded(XtraTabPage page)
        {
            page.TabControl = this;
            page.Dock = DockStyle.Fill;
            page.Visible = false;
            if (page.Parent != this) Controls.Add(page);
            if (selected == null && page.PageVisible) SelectPage(page, false);
            else { ShowSelected(); RefreshHeaders(); }
        }

        internal void OnPageRemoved(XtraTabPage page)
        {
            if (page.Parent == this) Controls.Remove(page);
            page.TabControl = null;
            if (page == selected) SelectPage(TabPages.FirstOrDefault(p => p.PageVisible), false);
            else RefreshHeaders();
        }

        /// <summary>A page the designer adds to Controls joins the pages.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            var page = e.Control as XtraTabPage;
            if (page != null && !TabPages.Contains(page)) TabPages.Add(page);
        }

        internal void OnPageVisibleChanged(XtraTabPage page)
        {
            if (page == selected && !page.PageVisible)
                SelectPage(TabPages.FirstOrDefault(p => p.PageVisible), false);
            else if (selected == null && page.PageVisible)
                SelectPage(page, false);
            else RefreshHeaders();
        }

        private void ShowSelected()
        {
            foreach (XtraTabPage page in TabPages) page.Visible = page == selected;
            if (selected != null) selected.BringToFront();
        }

        /// <summary>Re-creates the header buttons from the visible pages.</summary>
        internal void RefreshHeaders()
        {
            if (updating || IsDisposed) return;
            header.SuspendLayout();
            foreach (ToolStripItem item in header.Items.Cast<ToolStripItem>().ToArray()) item.Dispose();
            header.Items.Clear();
            foreach (XtraTabPage page in TabPages.Where(p => p.PageVisible))
            {
                XtraTabPage target = page;
                var button = new ToolStripButton(page.Text, page.Image ?? DevExpress.XtraBars.BarManager.ImageOf(Images, page.ImageIndex))
                {
                    Checked = page == selected,
                    Tag = page,
                    Font = page == selected ? new Font(header.Font, FontStyle.Bold) : header.Font
                };
                button.Click += (s, e) => SelectPage(target, true);
                header.Items.Add(button);
            }
            bool vertical = headerLocation == TabHeaderLocation.Left || headerLocation == TabHeaderLocation.Right;
            header.LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
            header.Dock = TabHeaderLayout.DockOf(headerLocation);
            header.Visible = showTabHeader != DefaultBoolean.False;
            header.ResumeLayout();
            header.SendToBack();
        }
    }

    /// <summary>One page: a panel shown while it is the selected page.</summary>
    public class XtraTabPage : Panel
    {
        private bool pageVisible = true;
        private Image image;
        private int imageIndex = -1;

        public XtraTabPage() { }

        public PageAppearance Appearance { get; } = new PageAppearance();
        public XtraTabControl TabControl { get; internal set; }

        public override string Text { get { return base.Text; } set { base.Text = value; Refresh(); } }
        public bool PageVisible { get { return pageVisible; } set { if (pageVisible == value) return; pageVisible = value; if (TabControl != null) TabControl.OnPageVisibleChanged(this); } }
        public Image Image { get { return image; } set { image = value; Refresh(); } }
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; Refresh(); } }

        public override void Refresh()
        {
            base.Refresh();
            if (TabControl != null) TabControl.RefreshHeaders();
        }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    /// <summary>Where a tab header strip docks for a header location.</summary>
    internal static class TabHeaderLayout
    {
        internal static DockStyle DockOf(TabHeaderLocation location)
        {
            switch (location)
            {
                case TabHeaderLocation.Bottom: return DockStyle.Bottom;
                case TabHeaderLocation.Left: return DockStyle.Left;
                case TabHeaderLocation.Right: return DockStyle.Right;
                default: return DockStyle.Top;
            }
        }
    }
}
