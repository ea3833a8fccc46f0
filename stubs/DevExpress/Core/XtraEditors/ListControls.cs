// Stand-in for DevExpress (written for this project): list boxes, message box and error provider of DevExpress.XtraEditors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>The items of a ListBoxControl; changes are shown by the owner at once.</summary>
    public class ListBoxItemCollection : CollectionBase
    {
        internal Action Changed;
        int update;
        public object this[int index] { get => List[index]; set => List[index] = value; }
        public int Add(object item) => List.Add(item);
        public void AddRange(object[] items) { BeginUpdate(); try { foreach (var i in items) List.Add(i); } finally { EndUpdate(); } }
        public void Insert(int index, object item) => List.Insert(index, item);
        public void Remove(object item) => List.Remove(item);
        public bool Contains(object item) => List.Contains(item);
        public int IndexOf(object item) => List.IndexOf(item);
        public void BeginUpdate() => update++;
        public void EndUpdate() { if (--update == 0) Changed?.Invoke(); }
        protected override void OnInsertComplete(int index, object value) { if (update == 0) Changed?.Invoke(); }
        protected override void OnRemoveComplete(int index, object value) { if (update == 0) Changed?.Invoke(); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { if (update == 0) Changed?.Invoke(); }
        protected override void OnClearComplete() { if (update == 0) Changed?.Invoke(); }
    }

    public class ImageListBoxItemCollection : ListBoxItemCollection
    {
        public int Add(object value, int imageIndex) => Add(new ImageListBoxItem(value, imageIndex));
    }

    public class CheckedListBoxItemCollection : ListBoxItemCollection
    {
        public new CheckedListBoxItem this[int index] { get => (CheckedListBoxItem)List[index]; set => List[index] = value; }
        public int Add(object value, bool isChecked) => Add(value is CheckedListBoxItem c ? c : new CheckedListBoxItem(value, isChecked));
        public int Add(object value, string description) => Add(new CheckedListBoxItem(value, description));
        public int Add(object value, string description, CheckState state, bool enabled) => Add(new CheckedListBoxItem(value, description, state, enabled));
        public void AddRange(CheckedListBoxItem[] items) => base.AddRange(items);
        protected override void OnValidate(object value) { base.OnValidate(value); }
    }

    /// <summary>A list box (hosting a WinForms ListBox) showing Items or the rows of DataSource.</summary>
    public class BaseListBoxControl : BaseStyleControl
    {
        protected readonly ListBox box;
        object dataSource;
        string displayMember = "", valueMember = "";

        public BaseListBoxControl()
        {
            box = CreateListBox();
            box.Dock = DockStyle.Fill;
            box.IntegralHeight = false;
            box.SelectedIndexChanged += (s, e) => { OnSelectedIndexChanged(); };
            box.DoubleClick += (s, e) => OnDoubleClick(e);
            box.Click += (s, e) => OnClick(e);
            box.MouseDown += (s, e) => OnMouseDown(e);
            box.MouseUp += (s, e) => OnMouseUp(e);
            box.MouseMove += (s, e) => OnMouseMove(e);
            box.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            box.KeyDown += (s, e) => OnKeyDown(e);
            box.KeyPress += (s, e) => OnKeyPress(e);
            box.DrawItem += (s, e) => DrawItem(e);
            Controls.Add(box);
            Items = CreateItems();
            Items.Changed = RefreshItems;
        }

        protected virtual ListBox CreateListBox() => new ListBox();
        protected virtual ListBoxItemCollection CreateItems() => new ListBoxItemCollection();

        public ListBoxItemCollection Items { get; }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        public event EventHandler<ListBoxDrawItemEventArgs> CustomDrawItem;

        public object DataSource { get => dataSource; set { dataSource = value; RefreshItems(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; RefreshItems(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? ""; } }
        public SelectionMode SelectionMode { get => box.SelectionMode; set => box.SelectionMode = value; }
        public bool MultiColumn { get => box.MultiColumn; set => box.MultiColumn = value; }
        public int ItemHeight { get => box.ItemHeight; set { if (value > 0) box.ItemHeight = value; } }
        /// <summary>
        /// HotTrackItems and HighlightedItemStyle are only stored in this stub and change nothing
        /// that is drawn, unlike DevExpress, where hot tracking highlights the item under the mouse
        /// pointer.
        /// </summary>
        public bool HotTrackItems { get; set; }
        public HighlightStyle HighlightedItemStyle { get; set; }
        public int TopIndex { get => box.TopIndex; set => box.TopIndex = value; }
        public int ItemCount => box.Items.Count;
        public override ContextMenuStrip ContextMenuStrip { get => base.ContextMenuStrip; set { base.ContextMenuStrip = value; box.ContextMenuStrip = value; } }

        IList Source
        {
            get
            {
                object ds = dataSource;
                if (ds is IListSource ls) ds = ls.GetList();
                if (ds is IList l) return l;
                if (ds is IEnumerable e) return e.Cast<object>().ToList();
                return Items.Cast<object>().ToList();
            }
        }

        sealed class Entry
        {
            public object Item; public string Text;
            public override string ToString() => Text;
        }

        /// <summary>Shows the current items (or data source rows) in the hosted list box, keeping the selection when it can.</summary>
        protected void RefreshItems()
        {
            var sel = SelectedItem;
            box.BeginUpdate();
            box.Items.Clear();
            foreach (var item in Source) box.Items.Add(new Entry { Item = item, Text = GetItemTextCore(item) });
            box.EndUpdate();
            if (sel != null) { int i = IndexOf(sel); if (i >= 0) box.SelectedIndex = i; }
            OnItemsRefreshed();
        }
        protected virtual void OnItemsRefreshed() { }

        string GetItemTextCore(object item)
        {
            if (item == null) return "";
            if (!string.IsNullOrEmpty(displayMember)) return Convert.ToString(Repository.RepositoryItemLookUpEditBase.GetMemberValue(item, displayMember)) ?? "";
            return item.ToString();
        }

        int IndexOf(object item) { for (int i = 0; i < box.Items.Count; i++) if (Equals(((Entry)box.Items[i]).Item, item)) return i; return -1; }

        public object GetItem(int index) => index >= 0 && index < box.Items.Count ? ((Entry)box.Items[index]).Item : null;
        public string GetItemText(int index) => index >= 0 && index < box.Items.Count ? ((Entry)box.Items[index]).Text : "";
        public object GetItemValue(int index) { var item = GetItem(index); return string.IsNullOrEmpty(valueMember) ? (item is ListBoxItem li ? li.Value : item) : Repository.RepositoryItemLookUpEditBase.GetMemberValue(item, valueMember); }
        public int IndexFromPoint(Point p) => box.IndexFromPoint(p);
        public Rectangle GetItemRectangle(int index) => box.GetItemRectangle(index);
        public int FindString(string s) => box.FindString(s);
        public int FindStringExact(string s) => box.FindStringExact(s);

        public int SelectedIndex { get => box.SelectedIndex; set => box.SelectedIndex = value < box.Items.Count ? value : -1; }
        public object SelectedItem { get => GetItem(box.SelectedIndex); set => box.SelectedIndex = IndexOf(value); }
        public object SelectedValue
        {
            get => GetItemValue(box.SelectedIndex);
            set { for (int i = 0; i < box.Items.Count; i++) if (Equals(GetItemValue(i), value)) { box.SelectedIndex = i; return; } box.SelectedIndex = -1; }
        }
        public IList<object> SelectedItems => box.SelectedItems.Cast<Entry>().Select(e => e.Item).ToList();
        public IList<int> SelectedIndices => box.SelectedIndices.Cast<int>().ToList();
        public void SetSelected(int index, bool value) => box.SetSelected(index, value);
        public bool IsSelected(int index) => box.GetSelected(index);
        public void SelectAll() { for (int i = 0; i < box.Items.Count; i++) box.SetSelected(i, true); }
        public void BeginUpdate() => box.BeginUpdate();
        public void EndUpdate() => box.EndUpdate();

        protected virtual void OnSelectedIndexChanged()
        {
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }

        void DrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            var args = new ListBoxDrawItemEventArgs(e.Graphics, Appearance, e.Bounds, GetItem(e.Index), e.Index, e.State);
            CustomDrawItem?.Invoke(this, args);
            if (args.Handled) return;
            e.DrawBackground();
            DrawItemContent(e, args);
            e.DrawFocusRectangle();
        }
        protected virtual void DrawItemContent(DrawItemEventArgs e, ListBoxDrawItemEventArgs args)
            => TextRenderer.DrawText(e.Graphics, GetItemText(e.Index), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); box.Focus(); }
        protected override void OnAppearanceChanged() { base.OnAppearanceChanged(); if (Appearance.IsFontSet) box.Font = Appearance.Font; }
    }

    public class ListBoxControl : BaseListBoxControl { }

    /// <summary>A list box whose items have images (from ImageList) drawn beside the text.</summary>
    public class ImageListBoxControl : BaseListBoxControl
    {
        object imageList;
        protected override ListBox CreateListBox() => new ListBox { DrawMode = DrawMode.OwnerDrawFixed, ItemHeight = 18 };
        protected override ListBoxItemCollection CreateItems() => new ImageListBoxItemCollection();
        public new ImageListBoxItemCollection Items => (ImageListBoxItemCollection)base.Items;
        public object ImageList { get => imageList; set { imageList = value; var sz = ImageCollection.GetImageListSize(value); if (sz.Height > 0) ItemHeight = Math.Max(sz.Height + 2, Font.Height + 2); box.Invalidate(); } }
        protected override void DrawItemContent(DrawItemEventArgs e, ListBoxDrawItemEventArgs args)
        {
            int x = e.Bounds.X + 2;
            int imageIndex = args.Item is ImageListBoxItem ii ? ii.ImageIndex : -1;
            var img = ImageCollection.GetImageListImage(imageList, imageIndex);
            if (img != null) { e.Graphics.DrawImage(img, x, e.Bounds.Y + (e.Bounds.Height - img.Height) / 2, img.Width, img.Height); x += img.Width + 4; }
            else { var sz = ImageCollection.GetImageListSize(imageList); if (sz.Width > 0) x += sz.Width + 4; }
            TextRenderer.DrawText(e.Graphics, GetItemText(e.Index), e.Font, new Rectangle(x, e.Bounds.Y, e.Bounds.Right - x, e.Bounds.Height), e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>A list box with a check box per item (hosting a CheckedListBox); ItemCheck tells of changes.</summary>
    public class CheckedListBoxControl : BaseListBoxControl
    {
        int syncing;
        public CheckedListBoxControl()
        {
            var clb = (CheckedListBox)box;
            clb.CheckOnClick = true;
            clb.ItemCheck += (s, e) =>
            {
                if (syncing > 0) return;
                var item = GetItem(e.Index) as CheckedListBoxItem;
                var checking = new ItemCheckingEventArgs(e.Index, e.NewValue, e.CurrentValue);
                ItemChecking?.Invoke(this, checking);
                if (checking.Cancel || (item != null && !item.Enabled)) { e.NewValue = e.CurrentValue; return; }
                if (item != null) item.CheckState = e.NewValue;
                BeginInvokeSafe(() => ItemCheck?.Invoke(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(e.Index, e.NewValue)));
            };
        }
        void BeginInvokeSafe(Action a) { if (IsHandleCreated) BeginInvoke(a); else a(); }

        protected override ListBox CreateListBox() => new CheckedListBox();
        protected override ListBoxItemCollection CreateItems() => new CheckedListBoxItemCollection();
        public new CheckedListBoxItemCollection Items => (CheckedListBoxItemCollection)base.Items;
        public event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;
        public event ItemCheckingEventHandler ItemChecking;
        public bool CheckOnClick { get => ((CheckedListBox)box).CheckOnClick; set => ((CheckedListBox)box).CheckOnClick = value; }

        protected override void OnItemsRefreshed()
        {
            var clb = (CheckedListBox)box;
            syncing++;
            try { for (int i = 0; i < clb.Items.Count; i++) if (GetItem(i) is CheckedListBoxItem c) clb.SetItemCheckState(i, c.CheckState); }
            finally { syncing--; }
        }

        public CheckState GetItemCheckState(int index) => ((CheckedListBox)box).GetItemCheckState(index);
        public bool GetItemChecked(int index) => ((CheckedListBox)box).GetItemChecked(index);
        public void SetItemChecked(int index, bool value) => SetItemCheckState(index, value ? CheckState.Checked : CheckState.Unchecked);
        public void SetItemCheckState(int index, CheckState state) => ((CheckedListBox)box).SetItemCheckState(index, state);
        public void CheckAll() { for (int i = 0; i < ItemCount; i++) SetItemChecked(i, true); }
        public void UnCheckAll() { for (int i = 0; i < ItemCount; i++) SetItemChecked(i, false); }
        public IList<object> CheckedItems => Enumerable.Range(0, ItemCount).Where(GetItemChecked).Select(GetItem).ToList();
        public IList<int> CheckedIndices => Enumerable.Range(0, ItemCount).Where(GetItemChecked).ToList();
    }

    /// <summary>Message boxes (the WinForms MessageBox does the work).</summary>
    public static class XtraMessageBox
    {
        /// <summary>
        /// Setting this has no effect in this stub, because the text always goes to the WinForms
        /// MessageBox as plain text; in DevExpress it lets the message text carry HTML formatting
        /// tags.
        /// </summary>
        public static bool AllowHtmlText { get; set; }
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(text, caption, buttons, icon, defaultButton);
        public static DialogResult Show(IWin32Window owner, string text) => MessageBox.Show(owner, text);
        public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(owner, text, caption, buttons);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        /// <summary>
        /// This stub ignores the look-and-feel argument here and in the next overload and shows the
        /// plain WinForms box, unlike DevExpress, which paints the message box with that look and
        /// feel's skin.
        /// </summary>
        public static DialogResult Show(LookAndFeel.UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(LookAndFeel.UserLookAndFeel lookAndFeel, IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    /// <summary>Shows error icons beside controls (a WinForms ErrorProvider does the work).</summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        readonly ErrorProvider provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        readonly Dictionary<Control, KeyValuePair<string, ErrorType>> errors = new Dictionary<Control, KeyValuePair<string, ErrorType>>();
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) : this() { container?.Add(this); }
        public DXErrorProvider(ContainerControl parent) : this() { ContainerControl = parent; }

        public ContainerControl ContainerControl { get => provider.ContainerControl; set => provider.ContainerControl = value; }
        public object DataSource { get => provider.DataSource; set => provider.DataSource = value; }
        public string DataMember { get => provider.DataMember; set => provider.DataMember = value; }

        public void SetError(Control control, string errorText) => SetError(control, errorText, ErrorType.Default);
        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            if (string.IsNullOrEmpty(errorText) || errorType == ErrorType.None) errors.Remove(control); else errors[control] = new KeyValuePair<string, ErrorType>(errorText, errorType);
            // This stub shows the same standard WinForms error icon for every ErrorType other than
            // None and only keeps the type in errors, unlike DevExpress, which shows a different
            // icon for information, warning and critical errors.
            provider.SetError(control, errorType == ErrorType.None ? "" : errorText ?? "");
        }
        public void SetIconAlignment(Control control, ErrorIconAlignment value) => provider.SetIconAlignment(control, value);
        public void BeginInit() { }
        public void EndInit() { }
        protected override void Dispose(bool disposing) { if (disposing) provider.Dispose(); base.Dispose(disposing); }
    }
}
