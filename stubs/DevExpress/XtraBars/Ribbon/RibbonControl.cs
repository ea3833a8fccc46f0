// Stand-in for DevExpress XtraBars Ribbon (written for this project, not DevExpress code): the ribbon.
// Shown as WinForms controls: a header strip (application button, quick access toolbar, page header
// items) above a TabControl with one tab per visible page; each tab holds one box per visible group,
// and each box a ToolStrip of the group's item links, so a click on a button raises the item's ItemClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraBars.Ribbon.Drawing;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    public delegate void RibbonMergeEventHandler(object sender, RibbonMergeEventArgs e);
    public class RibbonMergeEventArgs : EventArgs
    {
        public RibbonMergeEventArgs(RibbonControl mergedChild) { MergedChild = mergedChild; }
        public RibbonControl MergedChild { get; private set; }
    }

    public delegate void RibbonPageChangingEventHandler(object sender, RibbonPageChangingEventArgs e);
    public class RibbonPageChangingEventArgs : CancelEventArgs
    {
        public RibbonPageChangingEventArgs(RibbonPage page) { Page = page; }
        public RibbonPage Page { get; private set; }
    }

    /// <summary>The manager behind a ribbon: its Items, images and shortcuts.</summary>
    public class RibbonBarManager : BarManager
    {
        internal RibbonBarManager(RibbonControl ribbon) { Ribbon = ribbon; }
        public RibbonControl Ribbon { get; private set; }
        public bool ShowScreenTipsInMenus { get; set; } = true;
        public override Control Form { get { return Ribbon; } set { } }

        protected override bool OwnsForm(Form target)
        {
            if (!Ribbon.IsHandleCreated || Ribbon.MergeOwner != null) return false;
            Form own = Ribbon.FindForm();
            return own != null && (target == own || target.MdiParent == own);
        }

        internal override bool RunShortcut(Keys keys)
        {
            if (base.RunShortcut(keys)) return true;
            RibbonControl merged = Ribbon.MergedRibbon;
            return merged != null && merged.Manager.RunShortcut(keys);
        }

        internal void Attach() { base.Form = Ribbon; }
    }

    /// <summary>Key tips (keyboard access letters); the stand-in shows none, so hiding them leaves nothing on screen.</summary>
    public class RibbonKeyTipManager
    {
        public void HideKeyTips() { }
    }

    /// <summary>Quick access toolbar.</summary>
    public class RibbonQuickToolbar
    {
        internal RibbonQuickToolbar(RibbonControl ribbon) { ItemLinks = new BarItemLinkCollection(this); ItemLinks.Changed += (s, e) => ribbon.RequestRebuild(); }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public bool ShowCustomizeItem { get; set; } = true;
    }

    public class RibbonControl : Control, ISupportInitialize, IDXMenuManager
    {
        private const int HeaderHeight = 26, PageHeight = 96;
        private readonly RibbonBarManager manager;
        private readonly ToolStrip header;
        private readonly ToolStripButton appButton;
        private readonly TabControl tabs;
        private readonly RibbonViewInfo viewInfo;
        private readonly List<RibbonPage> shownPages = new List<RibbonPage>();
        private RibbonPage selectedPage;
        private bool minimized, rebuildPending, rebuilding, hiddenByMerge;
        private int initCount;
        private string applicationButtonText;
        private object applicationContent;
        private DefaultBoolean showApplicationButton = DefaultBoolean.Default;
        private ShowPageHeadersMode showPageHeadersMode;
        private RibbonQuickAccessToolbarLocation toolbarLocation;

        public RibbonControl()
        {
            manager = new RibbonBarManager(this);
            Pages = new RibbonPageCollection();
            Pages.Attached = p => { p.OwnerRibbon = this; p.Changed += OnStructureChanged; };
            Pages.Detached = p => { if (p.OwnerRibbon == this) p.OwnerRibbon = null; p.Changed -= OnStructureChanged; };
            Pages.Changed += OnStructureChanged;
            PageCategories = new RibbonPageCategoryCollection();
            PageCategories.Attached = c => { c.Ribbon = this; c.Changed += OnStructureChanged; };
            PageCategories.Detached = c => { if (c.Ribbon == this) c.Ribbon = null; c.Changed -= OnStructureChanged; };
            PageCategories.Changed += OnStructureChanged;
            MergedPages = new RibbonPageCollection();
            MergedCategories = new RibbonPageCategoryCollection();
            TotalPageCategory = new RibbonPageCategory(true);
            PageHeaderItemLinks = new BarItemLinkCollection(this);
            PageHeaderItemLinks.Changed += OnStructureChanged;
            Toolbar = new RibbonQuickToolbar(this);
            ExpandCollapseItem = new BarButtonItem { Caption = "^", Name = "ExpandCollapseItem" };
            ExpandCollapseItem.ItemClick += (s, e) => { if (AllowMinimizeRibbon) Minimized = !Minimized; };
            viewInfo = new RibbonViewInfo(this);

            header = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, AutoSize = false, Height = HeaderHeight, CanOverflow = true };
            appButton = new ToolStripButton("File") { Font = new Font(Control.DefaultFont, FontStyle.Bold), Margin = new Padding(2, 1, 8, 2) };
            appButton.Click += (s, e) => ShowApplicationButtonContentControl();
            tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.Selecting += OnTabSelecting;
            tabs.SelectedIndexChanged += OnTabSelected;
            tabs.MouseDoubleClick += (s, e) => { if (AllowMinimizeRibbon) Minimized = !Minimized; };
            Controls.Add(tabs);
            Controls.Add(header);
            Dock = DockStyle.Top;
            Height = HeaderHeight + PageHeight + 26;
        }

        public event EventHandler SelectedPageChanged;
        public event RibbonPageChangingEventHandler SelectedPageChanging;
        public event EventHandler MinimizedChanged;
        public event EventHandler ApplicationButtonClick;
        public event EventHandler BeforeApplicationButtonContentControlShow;
        public event EventHandler AfterApplicationButtonContentControlHidden;
        public event RibbonMergeEventHandler Merge;
        public event RibbonMergeEventHandler UnMerge;
        public event ItemClickEventHandler ItemClick { add { manager.ItemClick += value; } remove { manager.ItemClick -= value; } }

        public RibbonBarManager Manager { get { return manager; } }
        public BarItems Items { get { return manager.Items; } }
        public object Images { get { return manager.Images; } set { manager.Images = value; } }
        public object LargeImages { get { return manager.LargeImages; } set { manager.LargeImages = value; } }
        public int MaxItemId { get { return manager.MaxItemId; } set { manager.MaxItemId = value; } }
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public RibbonPageCollection Pages { get; private set; }
        public RibbonPageCategoryCollection PageCategories { get; private set; }
        public RibbonPageCategoryCollection Categories { get { return PageCategories; } }
        /// <summary>All pages the ribbon shows (own, in categories and merged), refreshed on each rebuild.</summary>
        public RibbonPageCategory TotalPageCategory { get; private set; }
        public RibbonPageCollection MergedPages { get; private set; }
        public RibbonPageCategoryCollection MergedCategories { get; private set; }
        public RibbonControl MergedRibbon { get; private set; }
        public RibbonControl MergeOwner { get; private set; }
        public BarItemLinkCollection PageHeaderItemLinks { get; private set; }
        public RibbonQuickToolbar Toolbar { get; private set; }
        public BarButtonItem ExpandCollapseItem { get; private set; }
        public RibbonStatusBar StatusBar { get; set; }
        public RibbonViewInfo ViewInfo { get { viewInfo.Update(); return viewInfo; } }

        public SuperToolTip ApplicationButtonSuperTip { get; set; }
        public string ApplicationCaption { get; set; }
        public Image ApplicationIcon { get; set; }
        /// <summary>Backstage view, application menu or popup shown by the application button; a control is hidden until then.</summary>
        public object ApplicationButtonDropDownControl
        {
            get { return applicationContent; }
            set
            {
                applicationContent = value;
                var control = value as Control;
                if (control != null && !DesignMode) control.Visible = false;
            }
        }
        /// <summary>
        /// RibbonStyle and ColorScheme are only stored in this stub and change nothing on screen,
        /// whereas in DevExpress they choose the ribbon's layout and colors.
        /// </summary>
        public RibbonControlStyle RibbonStyle { get; set; }
        public RibbonControlColorScheme ColorScheme { get; set; }
        public RibbonMdiMergeStyle MdiMergeStyle { get; set; }
        public RibbonPageCategoryAlignment PageCategoryAlignment { get; set; }
        /// <summary>
        /// These three settings are only stored; this stub never puts an expand/collapse, full
        /// screen or display options button on screen, while in DevExpress they decide whether such
        /// buttons appear.
        /// </summary>
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public DefaultBoolean ShowFullScreenButton { get; set; }
        public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
        /// <summary>
        /// Both are only stored; this stub offers no customize menu for the quick access toolbar,
        /// while DevExpress shows one with these options.
        /// </summary>
        public bool ShowToolbarCustomizeItem { get; set; } = true;
        public bool ShowQatLocationSelector { get; set; } = true;
        /// <summary>
        /// Only stored; this stub shows no key tips at all, while DevExpress shows them when this
        /// is true.
        /// </summary>
        public bool AllowKeyTips { get; set; } = true;
        public bool AllowMinimizeRibbon { get; set; } = true;
        public bool AutoSizeItems { get; set; }
        /// <summary>
        /// The four animation lengths are only stored; this stub runs no animations, while
        /// DevExpress uses them as the durations of its item, group, gallery and application button
        /// animations.
        /// </summary>
        public int ItemAnimationLength { get; set; }
        public int GroupAnimationLength { get; set; }
        public int GalleryAnimationLength { get; set; }
        public int ApplicationButtonAnimationLength { get; set; }
        public BarAndDockingController Controller { get { return manager.Controller; } set { manager.Controller = value; } }
        public RibbonKeyTipManager KeyTipManager { get; } = new RibbonKeyTipManager();

        public string ApplicationButtonText { get { return applicationButtonText; } set { applicationButtonText = value; RequestRebuild(); } }
        public DefaultBoolean ShowApplicationButton { get { return showApplicationButton; } set { showApplicationButton = value; RequestRebuild(); } }
        public ShowPageHeadersMode ShowPageHeadersMode { get { return showPageHeadersMode; } set { showPageHeadersMode = value; RequestRebuild(); } }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get { return toolbarLocation; } set { toolbarLocation = value; RequestRebuild(); } }

        public RibbonPage SelectedPage
        {
            get { return selectedPage; }
            set
            {
                if (value == selectedPage) return;
                var changing = SelectedPageChanging;
                if (changing != null)
                {
                    var e = new RibbonPageChangingEventArgs(value);
                    changing(this, e);
                    if (e.Cancel) return;
                }
                selectedPage = value;
                SyncSelectedTab();
                var changed = SelectedPageChanged;
                if (changed != null) changed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Minimizing here only shrinks the control to its header and tab rows through FitHeight,
        /// so no page can be opened while minimized, whereas clicking a page header of a minimized
        /// DevExpress ribbon shows that page as a popup.
        /// </summary>
        public bool Minimized
        {
            get { return minimized; }
            set
            {
                if (minimized == value) return;
                minimized = value;
                FitHeight();
                var handler = MinimizedChanged;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (--initCount <= 0) { initCount = 0; RequestRebuild(); } }
        public void ForceInitialize() { Rebuild(); }

        public RibbonPageGroup GetGroupByName(string name)
        {
            foreach (RibbonPage page in AllPages())
            {
                RibbonPageGroup group = page.GetGroupByName(name);
                if (group != null) return group;
            }
            return null;
        }

        // ---------- application button ----------

        /// <summary>Application button: raises ApplicationButtonClick, then shows (or, when shown, hides) its content.</summary>
        public void ShowApplicationButtonContentControl()
        {
            var click = ApplicationButtonClick;
            if (click != null) click(this, EventArgs.Empty);
            object content = ApplicationButtonDropDownControl;
            var control = content as Control;
            if (control != null && control.Visible && control.Parent != null) { HideApplicationButtonContentControl(); return; }
            if (content == null) return;
            var before = BeforeApplicationButtonContentControlShow;
            if (before != null) before(this, EventArgs.Empty);
            var backstage = content as BackstageViewControl;
            if (backstage != null) { backstage.Ribbon = backstage.Ribbon ?? this; backstage.ShowView(); return; }
            if (control != null)
            {
                Form form = FindForm();
                if (form != null && control.Parent == null) form.Controls.Add(control);
                control.Dock = DockStyle.Fill;
                control.Visible = true;
                control.BringToFront();
                return;
            }
            var popup = content as IPopupControl;
            if (popup != null && header.IsHandleCreated)
                popup.ShowPopup(header.PointToScreen(new Point(appButton.Bounds.Left, appButton.Bounds.Bottom)));
        }

        public void HideApplicationButtonContentControl()
        {
            var backstage = ApplicationButtonDropDownControl as BackstageViewControl;
            if (backstage != null) { backstage.HideView(); return; }
            var control = ApplicationButtonDropDownControl as Control;
            if (control != null)
            {
                if (!control.Visible) return;
                control.Visible = false;
                OnApplicationContentHidden();
                return;
            }
            var popup = ApplicationButtonDropDownControl as IPopupControl;
            if (popup != null) popup.HidePopup();
        }

        internal void OnApplicationContentHidden()
        {
            var handler = AfterApplicationButtonContentControlHidden;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        // ---------- merging (MDI) ----------

        /// <summary>Shows the child's pages and categories in this ribbon and hides the child's own ribbon.</summary>
        public virtual void MergeRibbon(RibbonControl ribbon)
        {
            if (ribbon == null || ribbon == this || ribbon == MergedRibbon) return;
            UnMergeRibbon();
            MergedRibbon = ribbon;
            ribbon.MergeOwner = this;
            foreach (RibbonPage page in ribbon.Pages) MergedPages.Add(page);
            foreach (RibbonPageCategory category in ribbon.PageCategories) MergedCategories.Add(category);
            if (ribbon.Visible) { ribbon.hiddenByMerge = true; ribbon.Visible = false; }
            Rebuild();
            var handler = Merge;
            if (handler != null) handler(this, new RibbonMergeEventArgs(ribbon));
        }

        public virtual void UnMergeRibbon()
        {
            RibbonControl ribbon = MergedRibbon;
            if (ribbon == null) return;
            MergedRibbon = null;
            ribbon.MergeOwner = null;
            MergedPages.Clear();
            MergedCategories.Clear();
            if (ribbon.hiddenByMerge && !ribbon.IsDisposed) { ribbon.hiddenByMerge = false; ribbon.Visible = true; }
            if (selectedPage != null && !AllPages().Contains(selectedPage)) selectedPage = null;
            Rebuild();
            var handler = UnMerge;
            if (handler != null) handler(this, new RibbonMergeEventArgs(ribbon));
        }

        // ---------- building the view ----------

        internal IEnumerable<RibbonPage> AllPages()
        {
            foreach (RibbonPage p in Pages) yield return p;
            foreach (RibbonPageCategory c in PageCategories) foreach (RibbonPage p in c.Pages) yield return p;
            foreach (RibbonPage p in MergedPages) yield return p;
            foreach (RibbonPageCategory c in MergedCategories) foreach (RibbonPage p in c.Pages) yield return p;
        }

        private IEnumerable<RibbonPage> VisiblePages()
        {
            return AllPages().Where(p => p.Visible && (p.Category == null || p.Category.Visible));
        }

        private void OnStructureChanged(object sender, EventArgs e) { RequestRebuild(); }

        internal void RequestRebuild()
        {
            if (MergeOwner != null) MergeOwner.RequestRebuild();
            if (initCount > 0 || rebuildPending || rebuilding) return;
            if (!IsHandleCreated) return;
            rebuildPending = true;
            BeginInvoke((MethodInvoker)(() => { rebuildPending = false; Rebuild(); }));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            manager.Attach();
            Rebuild();
        }

        /// <summary>Re-creates the header strip and the page tabs from the current pages, groups and links.</summary>
        internal void Rebuild()
        {
            if (rebuilding || IsDisposed) return;
            rebuilding = true;
            SuspendLayout();
            try
            {
                TotalPageCategory.Pages.Clear();
                foreach (RibbonPage page in AllPages()) TotalPageCategory.Pages.Add(page);
                BuildHeader();
                BuildTabs();
            }
            finally
            {
                rebuilding = false;
                ResumeLayout(true);
            }
            FitHeight();
        }

        private void BuildHeader()
        {
            header.Items.Remove(appButton);
            BarItemLinkView.Clear(header.Items);
            appButton.Text = string.IsNullOrEmpty(applicationButtonText) ? "File" : applicationButtonText;
            appButton.ToolTipText = ApplicationCaption;
            bool showApp = showApplicationButton != DefaultBoolean.False;
            if (showApp) header.Items.Add(appButton);
            // Above and Below both put the quick access toolbar into the header strip here and
            // only Hidden leaves it out, whereas DevExpress draws the toolbar above or below the
            // ribbon as chosen.
            if (toolbarLocation != RibbonQuickAccessToolbarLocation.Hidden) Toolbar.ItemLinks.FillViews(header.Items, false);
            var right = new ToolStrip();
            PageHeaderItemLinks.FillViews(right.Items, false);
            foreach (ToolStripItem item in right.Items.Cast<ToolStripItem>().ToArray())
            {
                item.Alignment = ToolStripItemAlignment.Right;
                header.Items.Add(item);
            }
            right.Dispose();
        }

        private void BuildTabs()
        {
            List<RibbonPage> pages = VisiblePages().ToList();
            shownPages.Clear();
            foreach (TabPage old in tabs.TabPages.Cast<TabPage>().ToArray()) { tabs.TabPages.Remove(old); old.Dispose(); }
            foreach (RibbonPage page in pages)
            {
                // A category's pages carry the category text in parentheses on their own tab in
                // this stub, whereas DevExpress shows the category caption as a colored header
                // spanning its pages.
                var tab = new TabPage(page.Category != null && !string.IsNullOrEmpty(page.Category.Text) ? page.Text + " (" + page.Category.Text + ")" : page.Text) { Tag = page, Name = page.Name };
                tab.Controls.Add(BuildPagePanel(page));
                shownPages.Add(page);
                tabs.TabPages.Add(tab);
            }
            // The tab row stays visible whenever any page is visible, even with
            // ShowPageHeadersMode.Hide, whereas DevExpress hides the page headers in that mode.
            tabs.Visible = showPageHeadersMode != ShowPageHeadersMode.Hide || pages.Count > 0;
            if (selectedPage == null || !shownPages.Contains(selectedPage))
            {
                RibbonPage first = shownPages.FirstOrDefault();
                if (first != selectedPage)
                {
                    selectedPage = first;
                    var changed = SelectedPageChanged;
                    if (changed != null && first != null) changed(this, EventArgs.Empty);
                }
            }
            SyncSelectedTab();
        }

        private Control BuildPagePanel(RibbonPage page)
        {
            // When the groups are wider than the page, this stub's panel scrolls sideways, whereas
            // DevExpress shrinks items and collapses groups into drop-down buttons.
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true, Padding = new Padding(1) };
            foreach (RibbonPageGroup group in page.Groups.Concat(page.MergedGroups))
                if (group.Visible) panel.Controls.Add(new RibbonGroupBox(group));
            return panel;
        }

        private void SyncSelectedTab()
        {
            int index = selectedPage != null ? shownPages.IndexOf(selectedPage) : -1;
            if (index >= 0 && tabs.SelectedIndex != index)
            {
                rebuilding = true;
                try { tabs.SelectedIndex = index; } finally { rebuilding = false; }
            }
        }

        private void OnTabSelecting(object sender, TabControlCancelEventArgs e)
        {
            if (rebuilding || e.TabPage == null) return;
            var page = e.TabPage.Tag as RibbonPage;
            var changing = SelectedPageChanging;
            if (changing == null || page == selectedPage) return;
            var args = new RibbonPageChangingEventArgs(page);
            changing(this, args);
            e.Cancel = args.Cancel;
        }

        private void OnTabSelected(object sender, EventArgs e)
        {
            if (rebuilding || tabs.SelectedTab == null) return;
            var page = tabs.SelectedTab.Tag as RibbonPage;
            if (page == null || page == selectedPage) return;
            selectedPage = page;
            var changed = SelectedPageChanged;
            if (changed != null) changed(this, EventArgs.Empty);
        }

        private void FitHeight()
        {
            int tabHeader = tabs.Visible ? tabs.ItemSize.Height + 6 : 0;
            Height = HeaderHeight + (minimized || !tabs.Visible ? tabHeader : tabHeader + PageHeight);
        }

        internal Rectangle PanelBounds
        {
            get
            {
                if (tabs.SelectedTab == null || minimized) return Rectangle.Empty;
                Rectangle r = tabs.SelectedTab.Bounds;
                r.Offset(tabs.Left, tabs.Top);
                return r;
            }
        }

        internal IEnumerable<Rectangle> GroupBounds()
        {
            if (tabs.SelectedTab == null || tabs.SelectedTab.Controls.Count == 0) yield break;
            Control panel = tabs.SelectedTab.Controls[0];
            foreach (Control box in panel.Controls)
                yield return RectangleToClient(box.RectangleToScreen(box.ClientRectangle));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { UnMergeRibbon(); manager.Dispose(); }
            base.Dispose(disposing);
        }
    }

    /// <summary>View of one page group: its item links in a ToolStrip above the caption.</summary>
    internal class RibbonGroupBox : Panel
    {
        internal RibbonGroupBox(RibbonPageGroup group)
        {
            Group = group;
            Name = group.Name;
            Margin = new Padding(1, 0, 1, 0);
            var strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, LayoutStyle = ToolStripLayoutStyle.Flow, AutoSize = false, BackColor = SystemColors.Control };
            group.ItemLinks.FillViews(strip.Items, false);
            var caption = new Panel { Dock = DockStyle.Bottom, Height = 16 };
            var label = new Label { Text = group.Text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, ForeColor = RibbonPaintColors.Caption, AutoEllipsis = true };
            caption.Controls.Add(label);
            if (group.ShowCaptionButton && group.HasCaptionButtonClick)
            {
                var button = new Button { Text = "\u2198", Dock = DockStyle.Right, Width = 16, FlatStyle = FlatStyle.Flat, TabStop = false };
                button.FlatAppearance.BorderSize = 0;
                button.Click += (s, e) => group.RaiseCaptionButtonClick();
                caption.Controls.Add(button);
            }
            Controls.Add(strip);
            Controls.Add(caption);
            Height = 94;
            int width = 0, column = 0, columnHeight = 0;
            foreach (ToolStripItem item in strip.Items)
            {
                Size size = item.GetPreferredSize(Size.Empty);
                if (item.TextImageRelation == TextImageRelation.ImageAboveText) { width += column + size.Width + 4; column = 0; columnHeight = 0; continue; }
                if (columnHeight + size.Height > 74) { width += column; column = 0; columnHeight = 0; }
                column = Math.Max(column, size.Width + 4);
                columnHeight += size.Height + 2;
            }
            width += column;
            Width = Math.Max(Math.Max(width + 8, TextRenderer.MeasureText(group.Text, Font).Width + 24), 40);
            Paint += (s, e) => ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(Width - 2, 2, 2, Height - 4), Border3DStyle.Etched, Border3DSide.Left);
        }

        internal RibbonPageGroup Group { get; private set; }
    }
}
