// Stand-in for DevExpress XtraBars Ribbon (written for this project, not DevExpress code): the backstage
// view. A left pane lists the items as buttons; a tab item shows its client control in the right pane.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    public enum BackstageViewStyle { Default, Office2010, Office2013 }

    public delegate void BackstageViewItemEventHandler(object sender, BackstageViewItemEventArgs e);
    public class BackstageViewItemEventArgs : EventArgs
    {
        public BackstageViewItemEventArgs(BackstageViewItemBase item) { Item = item; }
        public BackstageViewItemBase Item { get; private set; }
    }

    public abstract class BackstageViewItemBase : Component
    {
        private string caption = string.Empty;
        private bool visible = true, enabled = true;
        private Image glyph;

        public string Name { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// SuperTip is only kept here, and no tooltip ever appears over the item's button, whereas
        /// DevExpress shows an item's super tooltip on hover.
        /// </summary>
        public SuperToolTip SuperTip { get; set; }
        public int ImageIndex { get; set; } = -1;
        public BackstageViewControl Control { get; internal set; }
        /// <summary>
        /// Appearance and AppearanceDisabled are never applied to the item's button in this stub,
        /// which always uses the left pane's own font and colours, while in DevExpress these
        /// objects set the caption's font and colours.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public Image GlyphDisabled { get; set; }

        public string Caption { get { return caption; } set { caption = value ?? string.Empty; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; Changed(); } }

        internal void Changed() { if (Control != null) Control.UpdateItemView(this); }

        public override string ToString() { return caption; }
    }

    public class BackstageViewItemSeparator : BackstageViewItemBase { }

    public class BackstageViewButtonItem : BackstageViewItemBase
    {
        public event BackstageViewItemEventHandler ItemClick;

        internal void RaiseItemClick()
        {
            var handler = ItemClick;
            if (handler != null) handler(this, new BackstageViewItemEventArgs(this));
        }
    }

    public class BackstageViewTabItem : BackstageViewItemBase
    {
        private BackstageViewClientControl content;
        private bool selected;

        public event BackstageViewItemEventHandler SelectedChanged;

        public BackstageViewClientControl ContentControl
        {
            get { return content; }
            set { content = value; if (Control != null) Control.AttachContent(this); }
        }

        /// <summary>Selecting a tab deselects the control's other tabs and shows this tab's content.</summary>
        public bool Selected
        {
            get { return selected; }
            set
            {
                if (selected == value) return;
                if (value && Control != null) { Control.SelectedTab = this; return; }
                SetSelected(value);
            }
        }

        internal void SetSelected(bool value)
        {
            selected = value;
            Changed();
            var handler = SelectedChanged;
            if (handler != null) handler(this, new BackstageViewItemEventArgs(this));
        }
    }

    /// <summary>Right-pane content of a tab item.</summary>
    public class BackstageViewClientControl : ScrollableControl
    {
        public BackstageViewClientControl() { Dock = DockStyle.Fill; Visible = false; }
    }

    public class BackstageViewItemCollection : IEnumerable<BackstageViewItemBase>, IEnumerable
    {
        private readonly List<BackstageViewItemBase> list = new List<BackstageViewItemBase>();
        private readonly BackstageViewControl owner;
        internal BackstageViewItemCollection(BackstageViewControl owner) { this.owner = owner; }

        public int Count { get { return list.Count; } }
        public int TabCount { get { return list.OfType<BackstageViewTabItem>().Count(); } }
        public BackstageViewItemBase this[int index] { get { return list[index]; } }
        public void Add(BackstageViewItemBase item) { Insert(list.Count, item); }
        public void AddRange(BackstageViewItemBase[] items) { foreach (BackstageViewItemBase item in items) Add(item); }
        public void Insert(int index, BackstageViewItemBase item)
        {
            if (item == null || list.Contains(item)) return;
            list.Insert(index, item);
            item.Control = owner;
            owner.OnItemsChanged(item, true);
        }
        public void Remove(BackstageViewItemBase item)
        {
            if (!list.Remove(item)) return;
            owner.OnItemsChanged(item, false);
            item.Control = null;
        }
        public void Clear() { foreach (BackstageViewItemBase item in list.ToArray()) Remove(item); }
        public bool Contains(BackstageViewItemBase item) { return list.Contains(item); }
        public int IndexOf(BackstageViewItemBase item) { return list.IndexOf(item); }
        public IEnumerator<BackstageViewItemBase> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class BackstageViewControl : Control
    {
        private readonly FlowLayoutPanel leftPane;
        private readonly Panel clientPane;
        private readonly Button backButton;
        private readonly Dictionary<BackstageViewItemBase, Control> itemViews = new Dictionary<BackstageViewItemBase, Control>();
        private BackstageViewTabItem selectedTab;
        private bool showBackButton = true;

        public BackstageViewControl()
        {
            Items = new BackstageViewItemCollection(this);
            clientPane = new Panel { Dock = DockStyle.Fill, BackColor = SystemColors.Window };
            leftPane = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 150, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, BackColor = SystemColors.ControlDark };
            backButton = new Button { Text = "\u2190", Width = 40, Height = 30, FlatStyle = FlatStyle.Flat, ForeColor = SystemColors.ControlLightLight, TabStop = false };
            backButton.Click += (s, e) => OnBackButtonClick();
            leftPane.Controls.Add(backButton);
            base.Controls.Add(clientPane);
            base.Controls.Add(leftPane);
            Dock = DockStyle.Fill;
        }

        public event BackstageViewItemEventHandler ItemClick;
        public event BackstageViewItemEventHandler SelectedTabChanged;
        public event EventHandler Shown;
        public event EventHandler Hidden;
        public event EventHandler BackButtonClick;

        public BackstageViewItemCollection Items { get; private set; }
        public RibbonControl Ribbon { get; set; }
        /// <summary>
        /// ColorScheme is only stored in this stub and never changes how the view is drawn, unlike
        /// DevExpress, where it recolours the backstage view.
        /// </summary>
        public RibbonControlColorScheme ColorScheme { get; set; }
        /// <summary>
        /// Style is stored but ignored here, so every style gives the same button-list layout,
        /// whereas in DevExpress the style changes how the backstage view looks.
        /// </summary>
        public BackstageViewStyle Style { get; set; }
        public object Images { get; set; }
        public object Controller { get; set; }
        public int LeftPaneMinWidth { get { return leftPane.Width; } set { leftPane.Width = Math.Max(value, 60); } }
        public bool ShowBackButton { get { return showBackButton; } set { showBackButton = value; backButton.Visible = value; } }

        public BackstageViewTabItem SelectedTab
        {
            get { return selectedTab; }
            set
            {
                if (value == selectedTab) return;
                BackstageViewTabItem old = selectedTab;
                selectedTab = value;
                if (old != null) old.SetSelected(false);
                ShowSelectedContent();
                if (value != null) value.SetSelected(true);
                var handler = SelectedTabChanged;
                if (handler != null) handler(this, new BackstageViewItemEventArgs(value));
            }
        }

        public int SelectedTabIndex
        {
            get { return selectedTab != null ? Items.IndexOf(selectedTab) : -1; }
            set { SelectedTab = value >= 0 && value < Items.Count ? Items[value] as BackstageViewTabItem : null; }
        }

        /// <summary>Client controls added by the designer go to the right pane.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control == clientPane || e.Control == leftPane) return;
            var content = e.Control as BackstageViewClientControl;
            if (content == null) return;
            clientPane.Controls.Add(content);
            content.Dock = DockStyle.Fill;
            content.Visible = selectedTab != null && selectedTab.ContentControl == content;
        }

        /// <summary>Shows this view over its form, in front of everything but the ribbon.</summary>
        internal void ShowView()
        {
            Form form = Ribbon != null ? Ribbon.FindForm() : FindForm();
            if (form != null && Parent == null) form.Controls.Add(this);
            Dock = DockStyle.Fill;
            Visible = true;
            BringToFront();
            if (selectedTab == null) SelectedTab = Items.OfType<BackstageViewTabItem>().FirstOrDefault(t => t.Visible);
            var handler = Shown;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        internal void HideView()
        {
            if (!Visible) return;
            Visible = false;
            var handler = Hidden;
            if (handler != null) handler(this, EventArgs.Empty);
            if (Ribbon != null) Ribbon.OnApplicationContentHidden();
        }

        public void Close() { HideView(); }

        protected virtual void OnBackButtonClick()
        {
            var handler = BackButtonClick;
            if (handler != null) handler(this, EventArgs.Empty);
            HideView();
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape && Visible) { OnBackButtonClick(); return true; }
            return base.ProcessDialogKey(keyData);
        }

        internal void OnItemsChanged(BackstageViewItemBase item, bool added)
        {
            Control view;
            if (itemViews.TryGetValue(item, out view)) { itemViews.Remove(item); view.Dispose(); }
            if (!added)
            {
                if (item == selectedTab) SelectedTab = null;
                return;
            }
            view = CreateItemView(item);
            itemViews[item] = view;
            leftPane.Controls.Add(view);
            leftPane.Controls.SetChildIndex(view, Items.IndexOf(item) + 1);
            var tab = item as BackstageViewTabItem;
            if (tab != null)
            {
                AttachContent(tab);
                if (tab.Selected) { tab.SetSelected(false); SelectedTab = tab; }
            }
            UpdateItemView(item);
        }

        internal void AttachContent(BackstageViewTabItem tab)
        {
            BackstageViewClientControl content = tab.ContentControl;
            if (content == null) return;
            if (content.Parent != clientPane) clientPane.Controls.Add(content);
            content.Dock = DockStyle.Fill;
            content.Visible = tab == selectedTab;
        }

        private Control CreateItemView(BackstageViewItemBase item)
        {
            if (item is BackstageViewItemSeparator)
                return new Label { AutoSize = false, Height = 2, Width = leftPane.Width - 10, BorderStyle = BorderStyle.Fixed3D, Margin = new Padding(5, 4, 5, 4) };
            var button = new RadioButton { Appearance = Appearance.Button, AutoCheck = false, FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.MiddleLeft, ImageAlign = ContentAlignment.MiddleLeft, TextImageRelation = TextImageRelation.ImageBeforeText, Width = leftPane.Width - 8, Height = 34, Margin = new Padding(2), ForeColor = SystemColors.ControlLightLight };
            button.FlatAppearance.BorderSize = 0;
            button.FlatAppearance.CheckedBackColor = SystemColors.Highlight;
            button.Click += (s, e) => OnItemViewClick(item);
            return button;
        }

        private void OnItemViewClick(BackstageViewItemBase item)
        {
            if (!item.Enabled) return;
            var tab = item as BackstageViewTabItem;
            if (tab != null) SelectedTab = tab;
            var handler = ItemClick;
            if (handler != null) handler(this, new BackstageViewItemEventArgs(item));
            var button = item as BackstageViewButtonItem;
            if (button != null)
            {
                button.RaiseItemClick();
                if (Ribbon != null && Ribbon.ApplicationButtonDropDownControl == this) HideView();
            }
        }

        internal void UpdateItemView(BackstageViewItemBase item)
        {
            Control view;
            if (!itemViews.TryGetValue(item, out view)) return;
            view.Visible = item.Visible;
            view.Enabled = item.Enabled;
            var button = view as RadioButton;
            if (button == null) return;
            button.Text = item.Caption;
            button.Image = (!item.Enabled && item.GlyphDisabled != null ? item.GlyphDisabled : item.Glyph) ?? BarManager.ImageOf(Images, item.ImageIndex);
            button.Height = Math.Max(34, TextRenderer.MeasureText(item.Caption, button.Font).Height + 12);
            button.Checked = item == selectedTab;
        }

        private void ShowSelectedContent()
        {
            foreach (BackstageViewTabItem tab in Items.OfType<BackstageViewTabItem>())
                if (tab.ContentControl != null) tab.ContentControl.Visible = tab == selectedTab;
        }
    }
}
