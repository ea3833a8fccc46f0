// Stand-in for DevExpress XtraBars (written for this project, not DevExpress code): the item kinds.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarButtonItem : BarItem
    {
        private BarButtonStyle buttonStyle;
        private bool down;

        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) : this(manager, caption, -1) { }
        public BarButtonItem(BarManager manager, string caption, int imageIndex) : this(manager, caption, imageIndex, null) { }
        public BarButtonItem(BarManager manager, string caption, int imageIndex, BarShortcut shortcut)
        {
            Caption = caption;
            ImageIndex = imageIndex;
            ItemShortcut = shortcut;
            if (manager != null) manager.Items.Add(this);
        }

        internal override BarItemLink CreateLink(BarItemLinkCollection links) { return new BarButtonItemLink(this, links); }

        public event ItemClickEventHandler DownChanged;

        public virtual BarButtonStyle ButtonStyle { get { return buttonStyle; } set { buttonStyle = value; UpdateViews(); } }
        public bool ActAsDropDown { get; set; }
        /// <summary>Menu or popup container dropped down by the arrow of a DropDown-style button.</summary>
        public IPopupControl DropDownControl { get; set; }

        /// <summary>Pressed state of a Check-style button.</summary>
        public bool Down
        {
            get { return down; }
            set
            {
                if (down == value) return;
                down = value;
                UpdateViews();
                var handler = DownChanged;
                if (handler != null) handler(this, new ItemClickEventArgs(this, null));
            }
        }

        public override void PerformClick(BarItemLink link)
        {
            if (!Enabled) return;
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown) Down = !down;
            if (ActAsDropDown && DropDownControl != null) { ShowDropDown(link); return; }
            OnClick(link);
        }

        private void ShowDropDown(BarItemLink link)
        {
            Rectangle bounds = link != null ? link.ScreenBounds : Rectangle.Empty;
            DropDownControl.ShowPopup(new Point(bounds.Left, bounds.Bottom));
        }

        protected override ToolStripItem CreateViewCore(BarItemLink link, bool inMenu)
        {
            var popup = DropDownControl as PopupMenuBase;
            // Only a PopupMenuBase drop-down gets an arrow in this stub; any other IPopupControl,
            // such as a popup container, falls through to the plain view, whereas DevExpress opens
            // it from the button's arrow too.
            if (ButtonStyle == BarButtonStyle.DropDown && popup != null && !inMenu)
            {
                var split = new ToolStripSplitButton();
                split.ButtonClick += (s, e) => PerformClick(link);
                split.DropDownOpening += (s, e) => popup.FillDropDown(split.DropDown);
                split.DropDownItems.Add(new ToolStripMenuItem());
                return split;
            }
            if (ButtonStyle == BarButtonStyle.DropDown && popup != null)
            {
                var menu = new ToolStripMenuItem();
                menu.Click += (s, e) => PerformClick(link);
                menu.DropDownOpening += (s, e) => popup.FillDropDown(menu.DropDown);
                menu.DropDownItems.Add(new ToolStripMenuItem());
                return menu;
            }
            return base.CreateViewCore(link, inMenu);
        }

        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            var button = view as ToolStripButton;
            if (button != null) button.Checked = down;
            var menu = view as ToolStripMenuItem;
            if (menu != null) menu.Checked = down;
        }
    }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;
        public BarCheckItem() { }
        public BarCheckItem(BarManager manager, bool isChecked) { this.isChecked = isChecked; if (manager != null) manager.Items.Add(this); }
        public event ItemClickEventHandler CheckedChanged;
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                UpdateViews();
                var handler = CheckedChanged;
                if (handler != null) handler(this, new ItemClickEventArgs(this, null));
            }
        }

        public override void PerformClick(BarItemLink link)
        {
            if (!Enabled) return;
            Checked = !Checked;
            OnClick(link);
        }

        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            var button = view as ToolStripButton;
            if (button != null) button.Checked = isChecked;
            var menu = view as ToolStripMenuItem;
            if (menu != null) menu.Checked = isChecked;
        }
    }

    /// <summary>
    /// It adds nothing to BarCheckItem here, so it shows as a checked button or menu item, unlike
    /// DevExpress, which draws a toggle switch.
    /// </summary>
    public class BarToggleSwitchItem : BarCheckItem { }

    public class BarStaticItem : BarItem
    {
        /// <summary>
        /// AutoSize, Border, AllowHtmlText and the two indents are only stored in this stub, and
        /// only TextAlignment reaches the view, while DevExpress uses them to size, frame, indent
        /// and format the text.
        /// </summary>
        public bool AutoSize { get; set; } = true;
        public StringAlignment TextAlignment { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowHtmlText { get; set; }
        public int LeftIndent { get; set; }
        public int RightIndent { get; set; }

        protected override ToolStripItem CreateViewCore(BarItemLink link, bool inMenu)
        {
            var label = new ToolStripLabel();
            label.Click += (s, e) => PerformClick(link);
            return label;
        }

        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            view.TextAlign = TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight
                : TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
        }
    }

    /// <summary>An editor in a bar: holds EditValue and shows it next to the caption.</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        public BarEditItem() { }
        public BarEditItem(BarManager manager, RepositoryItem edit) { Edit = edit; if (manager != null) manager.Items.Add(this); }
        public event EventHandler EditValueChanged;
        public RepositoryItem Edit { get; set; }
        public bool AutoFillWidth { get; set; }
        public DevExpress.Utils.DefaultBoolean AutoFillWidthInMenu { get; set; }
        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                UpdateViews();
                var handler = EditValueChanged;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        /// <summary>A list editor (look-up or combo box) is shown as a drop-down list, a progress bar editor as a
        /// progress bar, anything else as a label with the value.</summary>
        protected override ToolStripItem CreateViewCore(BarItemLink link, bool inMenu)
        {
            int width = link != null && link.Width > 0 ? link.Width : Width > 0 ? Width : 150;
            if (Edit is RepositoryItemLookUpEditBase || Edit is RepositoryItemComboBox)
            {
                var combo = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false, Width = width };
                combo.DropDown += (s, e) => FillChoices(combo);
                combo.SelectedIndexChanged += (s, e) => { if (!filling && combo.SelectedIndex >= 0) EditValue = ValueAt(combo.SelectedIndex); };
                return combo;
            }
            var progress = Edit as RepositoryItemBaseProgressBar;
            if (progress != null)
                return new ToolStripProgressBar { AutoSize = false, Width = width, Style = progress is RepositoryItemMarqueeProgressBar ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous };
            // Any other editor, such as a text or spin edit, becomes a read-only label here that
            // shows the caption and EditValue, unlike DevExpress, which shows the real in-place
            // editor.
            return new ToolStripLabel();
        }

        private bool filling;

        private IList Choices
        {
            get
            {
                var lookUp = Edit as RepositoryItemLookUpEditBase;
                if (lookUp != null) return lookUp.GetRows();
                var combo = Edit as RepositoryItemComboBox;
                return combo != null ? (IList)combo.Items : new object[0];
            }
        }

        private object ValueAt(int index)
        {
            var lookUp = Edit as RepositoryItemLookUpEditBase;
            return lookUp != null ? lookUp.GetKeyValue(index) : Choices[index];
        }

        private string DisplayOf(object choice)
        {
            var lookUp = Edit as RepositoryItemLookUpEditBase;
            if (lookUp == null || string.IsNullOrEmpty(lookUp.DisplayMember) || choice == null) return Convert.ToString(choice);
            PropertyDescriptor property = TypeDescriptor.GetProperties(choice).Find(lookUp.DisplayMember, true);
            return property != null ? Convert.ToString(property.GetValue(choice)) : Convert.ToString(choice);
        }

        /// <summary>Refills the list from the editor's data (which may change after the view was made) and selects EditValue.</summary>
        private void FillChoices(ToolStripComboBox combo)
        {
            filling = true;
            try
            {
                IList choices = Choices;
                combo.Items.Clear();
                int selected = -1;
                for (int i = 0; i < choices.Count; i++)
                {
                    combo.Items.Add(DisplayOf(choices[i]));
                    object value = ValueAt(i);
                    if (editValue != null && (Equals(value, editValue) || Equals(Convert.ToString(value), Convert.ToString(editValue)))) selected = i;
                }
                combo.SelectedIndex = selected;
            }
            finally { filling = false; }
        }

        protected override void UpdateView(ToolStripItem view)
        {
            var combo = view as ToolStripComboBox;
            if (combo != null)
            {
                combo.Enabled = Enabled;
                combo.Visible = IsVisibleAtRuntime;
                combo.ToolTipText = ToolTipText ?? Caption;
                FillChoices(combo);
                return;
            }
            base.UpdateView(view);
            var bar = view as ToolStripProgressBar;
            if (bar != null)
            {
                var edit = Edit as RepositoryItemProgressBar;
                if (edit != null) { bar.Minimum = edit.Minimum; bar.Maximum = Math.Max(edit.Minimum, edit.Maximum); }
                int value = 0;
                try { value = Convert.ToInt32(editValue); } catch (Exception) { }
                bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value));
                return;
            }
            if (editValue != null) view.Text = (string.IsNullOrEmpty(Caption) ? string.Empty : Caption + " ") + editValue;
        }
    }

    /// <summary>A drop-down holding other items' links.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }
        public BarSubItem(BarManager manager, string caption) : this()
        {
            Caption = caption;
            if (manager != null) manager.Items.Add(this);
        }

        /// <summary>Raised before the sub menu opens, so handlers may fill it.</summary>
        public event EventHandler Popup;

        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public MenuAppearance MenuAppearance { get; } = new MenuAppearance();

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }

        public override void PerformClick(BarItemLink link)
        {
            if (!Enabled) return;
            OnClick(link);
        }

        protected virtual void OnPopup()
        {
            var handler = Popup;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected override ToolStripItem CreateViewCore(BarItemLink link, bool inMenu)
        {
            ToolStripDropDownItem view = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            view.DropDownItems.Add(new ToolStripMenuItem());
            view.DropDownOpening += (s, e) =>
            {
                OnClick(link);
                OnPopup();
                FillSubMenu(view.DropDownItems);
            };
            return view;
        }

        protected virtual void FillSubMenu(ToolStripItemCollection items)
        {
            BarItemLinkView.Clear(items);
            ItemLinks.FillViews(items, true);
        }
    }

    /// <summary>Lists the MDI children of the form that holds the bars; choosing one activates it.</summary>
    public class BarMdiChildrenListItem : BarSubItem
    {
        protected override void FillSubMenu(ToolStripItemCollection items)
        {
            BarItemLinkView.Clear(items);
            Form form = Manager != null ? Manager.Form as Form : null;
            if (form == null) return;
            foreach (Form child in form.MdiChildren)
            {
                Form target = child;
                var entry = new ToolStripMenuItem(child.Text) { Checked = child == form.ActiveMdiChild };
                entry.Click += (s, e) => target.Activate();
                items.Add(entry);
            }
        }
    }

    public class MenuAppearance
    {
        public BarItemAppearance AppearanceMenu { get; } = new BarItemAppearance();
    }

    /// <summary>Gallery of items in a bar (skins gallery and the like); a click on an entry raises the gallery's ItemClick.</summary>
    public class RibbonGalleryBarItem : BarItem
    {
        public RibbonGalleryBarItem() { Gallery = new InRibbonGallery(); }
        public RibbonGalleryBarItem(BarManager manager) : this() { if (manager != null) manager.Items.Add(this); }
        public InRibbonGallery Gallery { get; private set; }

        protected override ToolStripItem CreateViewCore(BarItemLink link, bool inMenu)
        {
            // The gallery is shown only as a drop-down list here, unlike DevExpress, which can
            // show gallery items inside the bar or ribbon.
            ToolStripDropDownItem view = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            view.DropDownItems.Add(new ToolStripMenuItem());
            view.DropDownOpening += (s, e) => Gallery.FillDropDown(view.DropDownItems);
            return view;
        }
    }
}

namespace DevExpress.XtraBars.Helpers
{
    /// <summary>Disposes the old views of a holder before it is filled again.</summary>
    internal static class BarItemLinkView
    {
        internal static void Clear(ToolStripItemCollection items)
        {
            foreach (ToolStripItem old in items.Cast<ToolStripItem>().ToArray()) old.Dispose();
            items.Clear();
        }
    }
}
