// Stand-in for DevExpress (written for this project): DevExpress.XtraEditors.Controls (editor buttons, list items, enums, event args).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum ButtonPredefines { Glyph, Ellipsis, Close, Combo, DropDown, SpinUp, SpinDown, SpinLeft, SpinRight, Left, Right, Up, Down, OK, Plus, Minus, Undo, Redo, Delete, Search, Clear, Separator }
    public enum SpinStyles { Vertical, Horizontal }
    public enum CheckStyles { Standard, Radio, UserDefined, Style1, Style2, Style3, Style4, Style5, Style6, Style7, Style8, Style9, Style10, Style11, Style12, Style13, Style14, Style15, Style16 }
    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
    public enum PopupCloseMode { Normal, Cancel, Immediate, ButtonClick, CloseUpKey }
    public enum BestFitMode { None, BestFit, BestFitResizePopup }
    public enum SearchMode { None, OnlyInPopup, AutoComplete, AutoFilter, AutoSearch }
    public enum ExceptionMode { Default, DisplayError, ThrowException, NoAction, Ignore }
    public enum ShowDropDown { Never, SingleClick, DoubleClick }
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum HighlightStyle { Default, Standard, Skinned }

    /// <summary>A button beside the text of a ButtonEdit (and its descendants).</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        /// <summary>
        /// The enableImageTransparency argument is dropped by this stub. DevExpress keeps it on the
        /// button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; ImageLocation = imageLocation;
            Image = image; Shortcut = shortcut; if (appearance != null) Appearance.Assign(appearance); ToolTip = toolTip; Tag = tag; SuperTip = superTip;
        }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, shortcut, appearance, toolTip, tag, superTip, true) { }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, null, null, null, null, null, true) { }
        public EditorButton(object tag, ButtonPredefines kind) : this(kind) { Tag = tag; }

        public event EventHandler Changed;
        ButtonPredefines kind; bool enabled = true, visible = true; string caption; Image image;
        public ButtonPredefines Kind { get => kind; set { kind = value; OnChanged(); } }
        public string Caption { get => caption; set { caption = value; OnChanged(); } }
        public Image Image { get => image; set { image = value; OnChanged(); } }
        public bool Enabled { get => enabled; set { enabled = value; OnChanged(); } }
        public bool Visible { get => visible; set { visible = value; OnChanged(); } }
        /// <summary>
        /// Width, IsLeft, ImageLocation and the properties after them do not raise Changed in this
        /// stub; only Kind, Caption, Image, Enabled and Visible do. The DevExpress EditorButton
        /// reports a change to any of its properties.
        /// </summary>
        public int Width { get; set; } = -1;
        public bool IsLeft { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public AppearanceObject Appearance { get; } = new SerializableAppearanceObject();
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public int Index => Collection?.IndexOf(this) ?? -1;
        internal EditorButtonCollection Collection;
        void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        /// <summary>The text shown on the button: its caption, else a sign for its kind.</summary>
        public string GetDisplayCaption()
        {
            if (!string.IsNullOrEmpty(Caption)) return Caption;
            switch (Kind)
            {
                case ButtonPredefines.Ellipsis: return "...";
                case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "×";
                case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: case ButtonPredefines.SpinDown: return "▼";
                case ButtonPredefines.Up: case ButtonPredefines.SpinUp: return "▲";
                case ButtonPredefines.Left: case ButtonPredefines.SpinLeft: return "◄";
                case ButtonPredefines.Right: case ButtonPredefines.SpinRight: return "►";
                case ButtonPredefines.OK: return "OK";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.Search: return "?";
                case ButtonPredefines.Undo: return "↶";
                case ButtonPredefines.Redo: return "↷";
                default: return "";
            }
        }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public event CollectionChangeEventHandler CollectionChanged;
        /// <summary>Called before buttons are added (the owner drops its default button when a designer adds its own).</summary>
        internal Action BeforeAdd;
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
        public int VisibleCount => this.Count(b => b.Visible);
        protected override void InsertItem(int index, EditorButton item) { BeforeAdd?.Invoke(); index = Math.Min(index, Count); item.Collection = this; base.InsertItem(index, item); Raise(CollectionChangeAction.Add, item); }
        protected override void RemoveItem(int index) { var b = this[index]; base.RemoveItem(index); Raise(CollectionChangeAction.Remove, b); }
        protected override void ClearItems() { base.ClearItems(); Raise(CollectionChangeAction.Refresh, null); }
        protected override void SetItem(int index, EditorButton item) { item.Collection = this; base.SetItem(index, item); Raise(CollectionChangeAction.Refresh, item); }
        void Raise(CollectionChangeAction a, object item) => CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(a, item));
        public void Assign(EditorButtonCollection source) { Clear(); foreach (var b in source) Add(b); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public ChangingEventArgs(object oldValue, object newValue, bool cancel) : this(oldValue, newValue) { Cancel = cancel; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    public class GetNotInListValueEventArgs : EventArgs
    {
        public GetNotInListValueEventArgs(string fieldName, int recordIndex) { FieldName = fieldName; RecordIndex = recordIndex; }
        public string FieldName { get; }
        public int RecordIndex { get; }
        public object Value { get; set; }
    }
    public delegate void GetNotInListValueEventHandler(object sender, GetNotInListValueEventArgs e);

    public class ProcessNewValueEventArgs : EventArgs
    {
        public ProcessNewValueEventArgs(object displayValue) { DisplayValue = displayValue; }
        public object DisplayValue { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void ProcessNewValueEventHandler(object sender, ProcessNewValueEventArgs e);

    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value) : this(value, true) { }
        public CloseUpEventArgs(object value, bool accept) : this(value, accept, PopupCloseMode.Normal) { }
        public CloseUpEventArgs(object value, bool accept, PopupCloseMode mode) { Value = value; AcceptValue = accept; CloseMode = mode; }
        public object Value { get; set; }
        public bool AcceptValue { get; set; }
        public PopupCloseMode CloseMode { get; }
    }
    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
        public int Index { get; }
        public CheckState State { get; }
    }
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

    public class ItemCheckingEventArgs : CancelEventArgs
    {
        public ItemCheckingEventArgs(int index, CheckState newValue, CheckState oldValue) { Index = index; NewValue = newValue; OldValue = oldValue; }
        public int Index { get; }
        public CheckState NewValue { get; set; }
        public CheckState OldValue { get; }
    }
    public delegate void ItemCheckingEventHandler(object sender, ItemCheckingEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public class SpinEventArgs : HandledEventArgs
    {
        public SpinEventArgs(bool isSpinUp) { IsSpinUp = isSpinUp; }
        public bool IsSpinUp { get; set; }
    }
    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, Exception exception, object value) { ErrorText = errorText; Exception = exception; Value = value; }
        public string ErrorText { get; set; }
        public Exception Exception { get; }
        public object Value { get; }
        public ExceptionMode ExceptionMode { get; set; }
        public string WindowText { get; set; }
    }
    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

    public class QueryCloseUpEventArgs : CancelEventArgs { }

    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(Graphics graphics, AppearanceObject appearance, Rectangle bounds, object item, int index, DrawItemState state)
        { Graphics = graphics; Appearance = appearance; Bounds = bounds; Item = item; Index = index; State = state; }
        public Graphics Graphics { get; }
        public AppearanceObject Appearance { get; }
        public Rectangle Bounds { get; }
        public object Item { get; }
        public int Index { get; }
        public DrawItemState State { get; }
        public bool Handled { get; set; }
    }
    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    /// <summary>Items of a ComboBoxEdit; Changed lets the owner refresh its list.</summary>
    public class ComboBoxItemCollection : CollectionBase
    {
        public ComboBoxItemCollection() { }
        /// <summary>
        /// The owner argument is ignored in this stub. DevExpress keeps the owning repository item.
        /// </summary>
        public ComboBoxItemCollection(object owner) { }
        public event CollectionChangeEventHandler CollectionChanged;
        int update;
        public object this[int index] { get => List[index]; set => List[index] = value; }
        public int Add(object item) => List.Add(item);
        public void AddRange(object[] items) { BeginUpdate(); try { foreach (var i in items) List.Add(i); } finally { EndUpdate(); } }
        public void AddRange(ICollection items) { BeginUpdate(); try { foreach (var i in items) List.Add(i); } finally { EndUpdate(); } }
        public void Insert(int index, object item) => List.Insert(index, item);
        public void Remove(object item) => List.Remove(item);
        public bool Contains(object item) => List.Contains(item);
        public int IndexOf(object item) => List.IndexOf(item);
        public void BeginUpdate() => update++;
        public void EndUpdate() { if (--update == 0) Raise(); }
        public void Assign(ComboBoxItemCollection source) { BeginUpdate(); try { Clear(); foreach (var i in source) List.Add(i); } finally { EndUpdate(); } }
        protected override void OnInsertComplete(int index, object value) => Raise();
        protected override void OnRemoveComplete(int index, object value) => Raise();
        protected override void OnSetComplete(int index, object oldValue, object newValue) => Raise();
        protected override void OnClearComplete() => Raise();
        void Raise() { if (update == 0) CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null)); }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(object value) { Value = value; Description = value?.ToString(); }
        public ImageComboBoxItem(string description) : this(description, description, -1) { }
        public ImageComboBoxItem(string description, object value) : this(description, value, -1) { }
        public ImageComboBoxItem(object value, int imageIndex) : this(value?.ToString(), value, imageIndex) { }
        public ImageComboBoxItem(string description, int imageIndex) : this(description, description, imageIndex) { }
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;
        public override string ToString() => Description ?? Value?.ToString() ?? "";
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int index] { get => (ImageComboBoxItem)List[index]; set => List[index] = value; }
        public void AddRange(ImageComboBoxItem[] items) => base.AddRange(items);
        public ImageComboBoxItem GetItem(object value) { foreach (ImageComboBoxItem i in List) if (Equals(i.Value, value)) return i; return null; }
        public void AddEnum(Type enumType) { foreach (var v in Enum.GetValues(enumType)) Add(new ImageComboBoxItem(v.ToString(), v)); }
        public void AddEnum<T>() => AddEnum(typeof(T));
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName) : this(fieldName, fieldName) { }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, int width) : this(fieldName) { Width = width; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
            : this(fieldName, caption, width) { FormatType = formatType; FormatString = formatString; Visible = visible; Alignment = alignment; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 20;
        public bool Visible { get; set; } = true;
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public HorzAlignment Alignment { get; set; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public LookUpColumnInfo this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
        public void AddRange(LookUpColumnInfo[] columns) { foreach (var c in columns) Add(c); }
        public int VisibleCount => this.Count(c => c.Visible);
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public RadioGroupItem(object value, string description, bool enabled) : this(value, description) { Enabled = enabled; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public override string ToString() => Description;
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        public event EventHandler CollectionChanged;
        public void AddRange(RadioGroupItem[] items) { foreach (var i in items) Items.Add(i); Raise(); }
        public int GetItemIndexByValue(object value) { for (int i = 0; i < Count; i++) if (Equals(this[i].Value, value)) return i; return -1; }
        protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); Raise(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Raise(); }
        protected override void ClearItems() { base.ClearItems(); Raise(); }
        protected override void SetItem(int index, RadioGroupItem item) { base.SetItem(index, item); Raise(); }
        void Raise() => CollectionChanged?.Invoke(this, EventArgs.Empty);
    }

    public class ListBoxItem
    {
        public ListBoxItem() { }
        public ListBoxItem(object value) { Value = value; }
        public ListBoxItem(object value, object tag) { Value = value; Tag = tag; }
        public object Value { get; set; }
        public object Tag { get; set; }
        public override string ToString() => Value?.ToString() ?? "";
    }

    public class ImageListBoxItem : ListBoxItem
    {
        public ImageListBoxItem() { }
        public ImageListBoxItem(object value) : base(value) { }
        public ImageListBoxItem(object value, int imageIndex) : base(value) { ImageIndex = imageIndex; }
        public ImageListBoxItem(object value, string description, int imageIndex) : base(value) { Description = description; ImageIndex = imageIndex; }
        public int ImageIndex { get; set; } = -1;
        public string Description { get; set; }
        public override string ToString() => Description ?? base.ToString();
    }

    public class CheckedListBoxItem : ListBoxItem
    {
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value) : base(value) { }
        public CheckedListBoxItem(object value, bool isChecked) : base(value) { CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked; }
        public CheckedListBoxItem(object value, CheckState state) : base(value) { CheckState = state; }
        public CheckedListBoxItem(object value, string description) : base(value) { Description = description; }
        public CheckedListBoxItem(object value, string description, CheckState state) : this(value, description) { CheckState = state; }
        public CheckedListBoxItem(object value, string description, CheckState state, bool enabled) : this(value, description, state) { Enabled = enabled; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public bool Enabled { get; set; } = true;
        public override string ToString() => Description ?? base.ToString();
    }
}
