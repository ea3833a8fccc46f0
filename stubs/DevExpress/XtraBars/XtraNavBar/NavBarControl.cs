// Stand-in for DevExpress XtraNavBar (written for this project, not DevExpress code): a navigation bar
// whose groups hold control containers. In the navigation pane view the active group's container fills
// the control and a button per group sits at the bottom; other views stack the groups with header buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, LargeIconsList, SmallIconsList, ControlContainer }
    public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }
    public enum NavBarImage { Default, Small, Large }
    public enum SkinExplorerBarViewScrollStyle { Default, Buttons, ScrollBar }

    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);
    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; private set; }
    }

    public class NavPaneOptions
    {
        public int ExpandedWidth { get; set; }
        public bool ShowExpandButton { get; set; } = true;
        public bool ShowOverflowButton { get; set; } = true;
        public bool ShowSplitter { get; set; } = true;
    }

    public class NavBarAppearances
    {
        public AppearanceObject GroupHeader { get; } = new AppearanceObject();
        public AppearanceObject GroupHeaderActive { get; } = new AppearanceObject();
        public AppearanceObject GroupHeaderPressed { get; } = new AppearanceObject();
        public AppearanceObject GroupHeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject GroupBackground { get; } = new AppearanceObject();
        public AppearanceObject Background { get; } = new AppearanceObject();
        public AppearanceObject NavigationPaneHeader { get; } = new AppearanceObject();
    }

    public class NavBarGroupCollection : IEnumerable<NavBarGroup>, IEnumerable
    {
        private readonly List<NavBarGroup> list = new List<NavBarGroup>();
        private readonly NavBarControl owner;
        internal NavBarGroupCollection(NavBarControl owner) { this.owner = owner; }
        public int Count { get { return list.Count; } }
        public NavBarGroup this[int index] { get { return list[index]; } }
        public NavBarGroup this[string name] { get { return list.Find(g => g.Name == name); } }
        public NavBarGroup Add() { var group = new NavBarGroup(); Add(group); return group; }
        public void Add(NavBarGroup group) { if (group == null || list.Contains(group)) return; list.Add(group); group.NavBar = owner; owner.RefreshView(); }
        public void AddRange(NavBarGroup[] groups) { foreach (NavBarGroup g in groups) Add(g); }
        public void Remove(NavBarGroup group) { if (list.Remove(group)) { group.NavBar = null; owner.RefreshView(); } }
        public void Clear() { foreach (NavBarGroup g in list.ToArray()) Remove(g); }
        public int IndexOf(NavBarGroup group) { return list.IndexOf(group); }
        public bool Contains(NavBarGroup group) { return list.Contains(group); }
        public IEnumerator<NavBarGroup> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class NavBarGroup : Component
    {
        private string caption = string.Empty;
        private bool visible = true, expanded = true;
        private NavBarGroupControlContainer container;

        public NavBarGroup() { }
        public NavBarGroup(string caption) { this.caption = caption; }

        public string Name { get; set; }
        public object Tag { get; set; }
        public string Hint { get; set; }
        /// <summary>
        /// GroupStyle is only stored. This stub has no item links and shows a group only through
        /// its ControlContainer, while in DevExpress the other styles list the group's links as
        /// icons with text.
        /// </summary>
        public NavBarGroupStyle GroupStyle { get; set; }
        public int GroupClientHeight { get; set; } = 100;
        public int LargeImageIndex { get; set; } = -1;
        public int SmallImageIndex { get; set; } = -1;
        public Image LargeImage { get; set; }
        public Image SmallImage { get; set; }
        public NavBarImage GroupCaptionUseImage { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        internal NavBarControl NavBar { get; set; }

        public string Caption { get { return caption; } set { caption = value ?? string.Empty; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public bool Expanded { get { return expanded; } set { expanded = value; Changed(); } }
        public NavBarGroupControlContainer ControlContainer { get { return container; } set { container = value; Changed(); } }

        private void Changed() { if (NavBar != null) NavBar.RefreshView(); }

        public override string ToString() { return caption; }
    }

    /// <summary>Holds the controls of a ControlContainer-style group.</summary>
    public class NavBarGroupControlContainer : ScrollableControl { }

    public class NavBarControl : Control, ISupportInitialize
    {
        private readonly Panel buttons = new Panel { Dock = DockStyle.Bottom };
        private NavBarGroup activeGroup;
        private NavBarViewKind paintStyleKind;
        private bool hideGroupCaptions, initializing;
        private readonly Dictionary<NavBarGroup, Button> headers = new Dictionary<NavBarGroup, Button>();

        public NavBarControl()
        {
            Groups = new NavBarGroupCollection(this);
            Controls.Add(buttons);
        }

        public event NavBarGroupEventHandler ActiveGroupChanged;

        public NavBarGroupCollection Groups { get; private set; }
        /// <summary>
        /// OptionsNavPane is only stored, and this stub never builds an expand button, an overflow
        /// button or a splitter; DevExpress shows these in the navigation pane when their flags are
        /// true.
        /// </summary>
        public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();
        /// <summary>
        /// These appearances are kept but never applied. Headers use the control's font, in bold
        /// for the active group, unlike DevExpress, which paints headers and backgrounds from these
        /// settings.
        /// </summary>
        public NavBarAppearances Appearance { get; } = new NavBarAppearances();
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        /// <summary>
        /// NavigationPaneMaxVisibleGroups is only stored, so every visible group gets a bottom
        /// button here; DevExpress moves the groups beyond this count to the overflow panel.
        /// </summary>
        public int NavigationPaneMaxVisibleGroups { get; set; } = -1;
        public bool NavigationPaneOverflowPanelUseSmallImages { get; set; } = true;
        public int NavigationPaneGroupClientHeight { get; set; }
        public SkinExplorerBarViewScrollStyle SkinExplorerBarViewScrollStyle { get; set; }
        /// <summary>
        /// PaintStyleName is only stored in this stub. The look is chosen only by PaintStyleKind or
        /// View, whereas DevExpress also selects the paint style by this name.
        /// </summary>
        public string PaintStyleName { get; set; }
        public bool StoreDefaultPaintStyleName { get; set; }
        public string ContentButtonHint { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public BaseViewInfoRegistrator View { get; set; }

        public NavBarViewKind PaintStyleKind { get { return paintStyleKind; } set { paintStyleKind = value; RefreshView(); } }
        public bool HideGroupCaptions { get { return hideGroupCaptions; } set { hideGroupCaptions = value; RefreshView(); } }

        public NavBarGroup ActiveGroup
        {
            get { return activeGroup; }
            set
            {
                if (activeGroup == value) return;
                activeGroup = value;
                RefreshView();
                var handler = ActiveGroupChanged;
                if (handler != null && value != null) handler(this, new NavBarGroupEventArgs(value));
            }
        }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; RefreshView(); }
        public void BeginUpdate() { BeginInit(); }
        public void EndUpdate() { EndInit(); }

        private bool IsNavigationPane
        {
            get
            {
                if (paintStyleKind == NavBarViewKind.NavigationPane) return true;
                if (paintStyleKind != NavBarViewKind.Default) return false;
                return View != null && View.ViewName.IndexOf("NavigationPane", StringComparison.Ordinal) >= 0;
            }
        }

        /// <summary>Re-arranges the group containers and header buttons for the current view.</summary>
        internal void RefreshView()
        {
            if (initializing || IsDisposed) return;
            SuspendLayout();
            foreach (Button b in headers.Values) b.Dispose();
            headers.Clear();
            List<NavBarGroup> visible = Groups.Where(g => g.Visible).ToList();
            if (activeGroup == null || !visible.Contains(activeGroup)) activeGroup = visible.FirstOrDefault();
            bool pane = IsNavigationPane;
            buttons.Visible = pane && !hideGroupCaptions && visible.Count > 1;
            int bottom = 0;
            foreach (NavBarGroup group in visible.AsEnumerable().Reverse())
            {
                Button header = CreateHeader(group);
                headers[group] = header;
                if (pane)
                {
                    header.Dock = DockStyle.Top;
                    buttons.Controls.Add(header);
                    bottom += header.Height;
                }
            }
            buttons.Height = bottom;
            foreach (NavBarGroup group in Groups)
            {
                NavBarGroupControlContainer container = group.ControlContainer;
                if (container == null) continue;
                if (container.Parent != this) Controls.Add(container);
                bool show = group.Visible && (pane ? group == activeGroup : group.Expanded);
                container.Visible = show;
                container.Dock = pane ? DockStyle.Fill : DockStyle.Top;
                if (!pane) container.Height = group.GroupClientHeight;
            }
            if (pane)
            {
                if (activeGroup != null && activeGroup.ControlContainer != null) activeGroup.ControlContainer.BringToFront();
            }
            else
            {
                // Stacked view: each group's header above its container, first group at the top.
                foreach (NavBarGroup group in visible.AsEnumerable().Reverse())
                {
                    if (group.ControlContainer != null) group.ControlContainer.BringToFront();
                    Button header = headers[group];
                    header.Dock = DockStyle.Top;
                    header.Visible = !hideGroupCaptions;
                    Controls.Add(header);
                    header.BringToFront();
                }
            }
            ResumeLayout(true);
        }

        private Button CreateHeader(NavBarGroup group)
        {
            var header = new Button
            {
                Text = group.Caption,
                Height = 28,
                FlatStyle = FlatStyle.Flat,
                TextAlign = ContentAlignment.MiddleLeft,
                ImageAlign = ContentAlignment.MiddleLeft,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                Image = group.SmallImage ?? DevExpress.XtraBars.BarManager.ImageOf(SmallImages, group.SmallImageIndex),
                Font = new Font(Font, group == activeGroup ? FontStyle.Bold : FontStyle.Regular),
                TabStop = false
            };
            header.Click += (s, e) => OnHeaderClick(group);
            return header;
        }

        private void OnHeaderClick(NavBarGroup group)
        {
            if (IsNavigationPane) { ActiveGroup = group; return; }
            group.Expanded = !group.Expanded;
        }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    /// <summary>Names the look of a nav bar; the stand-in only tells pane views from stacked ones.</summary>
    public class BaseViewInfoRegistrator
    {
        internal virtual string ViewName { get { return "Base"; } }
    }

    public class SkinNavigationPaneViewInfoRegistrator : BaseViewInfoRegistrator
    {
        internal override string ViewName { get { return "SkinNavigationPane"; } }
    }
}
