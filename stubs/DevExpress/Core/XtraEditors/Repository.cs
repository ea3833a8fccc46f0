// Stand-in for DevExpress (written for this project): repository items (editor settings) of DevExpress.XtraEditors.Repository.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of an editor. A standalone editor owns one (its Properties); grids and bars share one among cells
    /// (CreateEditor makes a matching editor, GetDisplayText formats a value the way the editor would show it).
    /// </summary>
    [ToolboxItem(false)]
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly, autoHeight = true, allowFocused = true, enabled = true;
        string nullText = "";
        BorderStyles borderStyle;
        int initCount;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AppearanceDisabled = new AppearanceObject();
            AppearanceFocused = new AppearanceObject();
            AppearanceReadOnly = new AppearanceObject();
            Appearance.Changed += (s, e) => OnPropertiesChanged();
            LookAndFeel = new UserLookAndFeel(this);
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
        }

        public BaseEdit OwnerEdit { get; private set; }
        internal void SetOwnerEdit(BaseEdit edit) => OwnerEdit = edit;
        public virtual string EditorTypeName => GetType().Name.StartsWith("RepositoryItem") ? GetType().Name.Substring("RepositoryItem".Length) : GetType().Name;
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool IsLoading => initCount > 0;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public AppearanceObject Appearance { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public AppearanceObject AppearanceDisabled { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public AppearanceObject AppearanceFocused { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public AppearanceObject AppearanceReadOnly { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public UserLookAndFeel LookAndFeel { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public FormatInfo DisplayFormat { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public FormatInfo EditFormat { get; }

        public bool ReadOnly { get => readOnly; set { readOnly = value; OnPropertiesChanged(); } }
        public bool Enabled { get => enabled; set { enabled = value; OnPropertiesChanged(); } }
        public bool AutoHeight { get => autoHeight; set { autoHeight = value; OnPropertiesChanged(); } }
        public bool AllowFocused { get => allowFocused; set => allowFocused = value; }
        public virtual string NullText { get => nullText; set { nullText = value ?? ""; OnPropertiesChanged(); } }
        public virtual BorderStyles BorderStyle { get => borderStyle; set { borderStyle = value; OnPropertiesChanged(); } }
        public DefaultBoolean AllowHtmlDraw { get; set; }
        public ExportMode ExportMode { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event ConvertEditValueEventHandler FormatEditValue;
        public event ConvertEditValueEventHandler ParseEditValue;
        public event EventHandler PropertiesChanged;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler Enter;
        public event EventHandler Leave;
        public event CancelEventHandler Validating;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;

        internal void RaiseEditValueChanged(object sender, EventArgs e) => EditValueChanged?.Invoke(sender, e);
        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) => EditValueChanging?.Invoke(sender, e);
        internal void RaiseClick(object sender, EventArgs e) => Click?.Invoke(sender, e);
        internal void RaiseDoubleClick(object sender, EventArgs e) => DoubleClick?.Invoke(sender, e);
        internal void RaiseKeyDown(object sender, KeyEventArgs e) => KeyDown?.Invoke(sender, e);
        internal void RaiseKeyPress(object sender, KeyPressEventArgs e) => KeyPress?.Invoke(sender, e);
        internal void RaiseEnter(object sender, EventArgs e) => Enter?.Invoke(sender, e);
        internal void RaiseLeave(object sender, EventArgs e) => Leave?.Invoke(sender, e);
        internal void RaiseValidating(object sender, CancelEventArgs e) => Validating?.Invoke(sender, e);
        internal void RaiseMouseDown(object sender, MouseEventArgs e) => MouseDown?.Invoke(sender, e);
        internal void RaiseMouseUp(object sender, MouseEventArgs e) => MouseUp?.Invoke(sender, e);

        /// <summary>Formats a value as the editor shows it: FormatEditValue, display format, NullText, then CustomDisplayText.</summary>
        public virtual string GetDisplayText(object editValue) => GetDisplayText(DisplayFormat, editValue);
        public virtual string GetDisplayText(FormatInfo format, object editValue)
        {
            var conv = new ConvertEditValueEventArgs(editValue);
            FormatEditValue?.Invoke(OwnerEdit ?? (object)this, conv);
            if (conv.Handled) editValue = conv.Value;
            string text = editValue == null || editValue == DBNull.Value ? NullText : FormatValue(format, editValue);
            if (CustomDisplayText != null)
            {
                var e = new CustomDisplayTextEventArgs(editValue, text);
                CustomDisplayText(OwnerEdit ?? (object)this, e);
                text = e.DisplayText;
            }
            return text ?? "";
        }
        protected virtual string FormatValue(FormatInfo format, object value) => (format ?? DisplayFormat).GetDisplayText(value);

        /// <summary>Runs ParseEditValue for a value typed by the user.</summary>
        protected internal object ParseValue(object value)
        {
            if (ParseEditValue == null) return value;
            var e = new ConvertEditValueEventArgs(value);
            ParseEditValue(OwnerEdit ?? (object)this, e);
            return e.Handled ? e.Value : value;
        }

        /// <summary>Makes a standalone editor with these settings (used by grids and bars for in-place editing).</summary>
        public virtual BaseEdit CreateEditor() => new TextEdit();

        public virtual void Assign(RepositoryItem item)
        {
            if (item == null) return;
            BeginUpdate();
            try
            {
                Appearance.Assign(item.Appearance); AppearanceDisabled.Assign(item.AppearanceDisabled);
                AppearanceFocused.Assign(item.AppearanceFocused); AppearanceReadOnly.Assign(item.AppearanceReadOnly);
                DisplayFormat.Assign(item.DisplayFormat); EditFormat.Assign(item.EditFormat);
                readOnly = item.readOnly; autoHeight = item.autoHeight; nullText = item.nullText; borderStyle = item.borderStyle;
                allowFocused = item.allowFocused; enabled = item.enabled; Name = item.Name; Tag = item.Tag;
                EditValueChanged = item.EditValueChanged; EditValueChanging = item.EditValueChanging; CustomDisplayText = item.CustomDisplayText;
                FormatEditValue = item.FormatEditValue; ParseEditValue = item.ParseEditValue; Click = item.Click; DoubleClick = item.DoubleClick;
                KeyDown = item.KeyDown; KeyPress = item.KeyPress; Enter = item.Enter; Leave = item.Leave; Validating = item.Validating;
                MouseDown = item.MouseDown; MouseUp = item.MouseUp;
            }
            finally { EndUpdate(); }
        }
        public virtual RepositoryItem Clone()
        {
            var r = (RepositoryItem)Activator.CreateInstance(GetType());
            r.Assign(this);
            return r;
        }

        int update;
        public void BeginUpdate() => update++;
        public void EndUpdate() { if (update > 0 && --update == 0) OnPropertiesChanged(); }
        public void CancelUpdate() { if (update > 0) update--; }
        public virtual void BeginInit() { initCount++; update++; }
        public virtual void EndInit() { if (initCount > 0) initCount--; EndUpdate(); }

        /// <summary>Tells the owning editor to re-apply the settings.</summary>
        protected internal void OnPropertiesChanged()
        {
            if (update > 0) return;
            OwnerEdit?.OnPropertiesChanged();
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public enum ExportMode { Default, Value, DisplayText }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        int maxLength; char passwordChar; bool useSystemPasswordChar; CharacterCasing casing; HorzAlignment hAlign;
        public int MaxLength { get => maxLength; set { maxLength = value; OnPropertiesChanged(); } }
        public char PasswordChar { get => passwordChar; set { passwordChar = value; OnPropertiesChanged(); } }
        public bool UseSystemPasswordChar { get => useSystemPasswordChar; set { useSystemPasswordChar = value; OnPropertiesChanged(); } }
        public CharacterCasing CharacterCasing { get => casing; set { casing = value; OnPropertiesChanged(); } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public MaskProperties Mask { get; } = new MaskProperties();
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public bool HideSelection { get; set; } = true;
        public HorzAlignment TextAlignment { get => hAlign; set { hAlign = value; OnPropertiesChanged(); } }
        public bool ShowCaretInReadOnly { get; set; } = true;
        public AutoCompleteMode AutoComplete { get; set; }
        public override BaseEdit CreateEditor() => new TextEdit();
        /// <summary>
        /// This Assign copies only MaxLength, PasswordChar, UseSystemPasswordChar, CharacterCasing,
        /// NullValuePrompt and Mask; TextAlignment, HideSelection, AutoComplete and the other text
        /// settings stay at this item's values, unlike DevExpress, whose Assign copies all of the
        /// source item's settings.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemTextEdit t) { maxLength = t.maxLength; passwordChar = t.passwordChar; useSystemPasswordChar = t.useSystemPasswordChar; casing = t.casing; NullValuePrompt = t.NullValuePrompt; Mask.Assign(t.Mask); }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;
        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.CollectionChanged += (s, e) => OnPropertiesChanged();
            AddDefaultButtons();
            defaultButtons = Buttons.ToList();
            Buttons.BeforeAdd = () =>
            {
                // Designer code lists all buttons (the default one too) between BeginInit and EndInit.
                if (defaultButtons != null && IsLoading && Buttons.SequenceEqual(defaultButtons)) { defaultButtons = null; Buttons.Clear(); }
            };
        }
        List<EditorButton> defaultButtons;
        protected virtual void AddDefaultButtons() => Buttons.Add(new EditorButton());
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public EditorButtonCollection Buttons { get; }
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; OnPropertiesChanged(); } }
        public BorderStyles ButtonsStyle { get; set; }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) => ButtonClick?.Invoke(sender, e);
        internal void RaiseButtonPressed(object sender, ButtonPressedEventArgs e) => ButtonPressed?.Invoke(sender, e);

        public override BaseEdit CreateEditor() => new ButtonEdit();
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemButtonEdit b) { textEditStyle = b.textEditStyle; Buttons.Assign(b.Buttons); ButtonClick = b.ButtonClick; ButtonPressed = b.ButtonPressed; }
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        protected override void AddDefaultButtons() => Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        public ShowDropDown ShowDropDown { get; set; } = ShowDropDown.SingleClick;
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public event CancelEventHandler QueryPopUp;
        public event CancelEventHandler QueryCloseUp;
        public event CloseUpEventHandler CloseUp;
        public event EventHandler Closed;
        public event EventHandler Popup;
        internal bool RaiseQueryPopUp(object sender) { var e = new CancelEventArgs(); QueryPopUp?.Invoke(sender, e); return !e.Cancel; }
        internal bool RaiseQueryCloseUp(object sender) { var e = new CancelEventArgs(); QueryCloseUp?.Invoke(sender, e); return !e.Cancel; }
        internal void RaiseCloseUp(object sender, CloseUpEventArgs e) => CloseUp?.Invoke(sender, e);
        internal void RaiseClosed(object sender) => Closed?.Invoke(sender, EventArgs.Empty);
        internal void RaisePopup(object sender) => Popup?.Invoke(sender, EventArgs.Empty);
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        int dropDownRows = 7;
        public RepositoryItemComboBox()
        {
            Items = CreateItemCollection();
            Items.CollectionChanged += (s, e) => OnPropertiesChanged();
        }
        protected virtual ComboBoxItemCollection CreateItemCollection() => new ComboBoxItemCollection(this);
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public ComboBoxItemCollection Items { get; }
        public int DropDownRows { get => dropDownRows; set { dropDownRows = value; OnPropertiesChanged(); } }
        public bool Sorted { get; set; }
        public HighlightStyle HighlightedItemStyle { get; set; }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        public event ListBoxDrawItemEventHandler DrawItem;
        internal void RaiseSelectedIndexChanged(object sender) => SelectedIndexChanged?.Invoke(sender, EventArgs.Empty);
        internal void RaiseSelectedValueChanged(object sender) => SelectedValueChanged?.Invoke(sender, EventArgs.Empty);
        public override BaseEdit CreateEditor() => new ComboBoxEdit();
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemComboBox c) { Items.Assign(c.Items); dropDownRows = c.dropDownRows; Sorted = c.Sorted; }
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        protected override ComboBoxItemCollection CreateItemCollection() => new ImageComboBoxItemCollection();
        public new ImageComboBoxItemCollection Items => (ImageComboBoxItemCollection)base.Items;
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        protected override string FormatValue(FormatInfo format, object value) => Items.GetItem(value)?.Description ?? base.FormatValue(format, value);
        public override BaseEdit CreateEditor() => new ImageComboBoxEdit();
    }

    public class RepositoryItemFontEdit : RepositoryItemComboBox
    {
        public RepositoryItemFontEdit()
        {
            try { foreach (var f in FontFamily.Families) Items.Add(f.Name); } catch (Exception) { }
        }
        public override BaseEdit CreateEditor() => new FontEdit();
    }

    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public bool ShowWebColors { get; set; } = true;
        public bool StoreColorAsInteger { get; set; }
        protected override string FormatValue(FormatInfo format, object value) => value is Color c ? (c.IsNamedColor ? c.Name : $"{c.R}, {c.G}, {c.B}") : base.FormatValue(format, value);
        public override BaseEdit CreateEditor() => new ColorEdit();
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        object dataSource; string displayMember = "", valueMember = "";
        public object DataSource { get => dataSource; set { dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; OnPropertiesChanged(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? ""; OnPropertiesChanged(); } }
        public BestFitMode BestFitMode { get; set; }
        public SearchMode SearchMode { get; set; }
        public event ProcessNewValueEventHandler ProcessNewValue;
        internal bool RaiseProcessNewValue(object sender, ProcessNewValueEventArgs e) { ProcessNewValue?.Invoke(sender, e); return e.Handled; }

        /// <summary>The rows of the data source as a list (DataTable/DataView rows, IList items, any IEnumerable).</summary>
        public IList GetRows()
        {
            object ds = dataSource;
            if (ds is IListSource ls) ds = ls.GetList();
            if (ds is IList l) return l;
            if (ds is IEnumerable e) return e.Cast<object>().ToList();
            return new object[0];
        }

        internal static object GetMemberValue(object row, string member)
        {
            if (row == null) return null;
            if (string.IsNullOrEmpty(member)) return row;
            var pd = TypeDescriptor.GetProperties(row).Find(member, true);
            return pd != null ? pd.GetValue(row) : null;
        }

        public object GetRowByKeyValue(object keyValue)
        {
            foreach (var r in GetRows()) if (ValuesEqual(GetMemberValue(r, ValueMember), keyValue)) return r;
            return null;
        }
        internal static bool ValuesEqual(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null || a == DBNull.Value || b == DBNull.Value) return false;
            try { return Equals(a, Convert.ChangeType(b, a.GetType(), CultureInfo.InvariantCulture)); } catch { return false; }
        }
        public object GetKeyValue(int index) { var rows = GetRows(); return index >= 0 && index < rows.Count ? GetMemberValue(rows[index], ValueMember) : null; }
        public object GetKeyValueByDisplayValue(object displayValue)
        {
            foreach (var r in GetRows()) if (ValuesEqual(GetMemberValue(r, DisplayMember), displayValue)) return GetMemberValue(r, ValueMember);
            return null;
        }
        protected override string FormatValue(FormatInfo format, object value)
        {
            var row = GetRowByKeyValue(value);
            return row == null ? (dataSource == null ? base.FormatValue(format, value) : NullText) : (format ?? DisplayFormat).GetDisplayText(GetMemberValue(row, DisplayMember));
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        public int DropDownRows { get; set; } = 7;
        public int SortColumnIndex { get; set; }
        public bool HotTrackItems { get; set; } = true;
        public event GetNotInListValueEventHandler GetNotInListValue;
        internal object RaiseGetNotInListValue(object sender, string field, int row) { if (GetNotInListValue == null) return null; var e = new GetNotInListValueEventArgs(field, row); GetNotInListValue(sender, e); return e.Value; }
        public void PopulateColumns()
        {
            Columns.Clear();
            var rows = GetRows();
            if (rows.Count == 0) return;
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(rows[0])) Columns.Add(new LookUpColumnInfo(pd.Name, pd.DisplayName));
        }
        /// <summary>
        /// ForceInitialize has an empty body in this stub, so it does nothing, unlike DevExpress,
        /// where it completes the item's initialization.
        /// </summary>
        public void ForceInitialize() { }
        public override BaseEdit CreateEditor() => new LookUpEdit();
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemLookUpEditBase l) { DataSource = l.DataSource; DisplayMember = l.DisplayMember; ValueMember = l.ValueMember; }
            if (item is RepositoryItemLookUpEdit lu) { Columns.Clear(); foreach (var c in lu.Columns) Columns.Add(c); GetNotInListValue = lu.GetNotInListValue; }
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = ""; bool allowGrayed; CheckStyles checkStyle; HorzAlignment glyphAlignment;
        public string Caption { get => caption; set { caption = value ?? ""; OnPropertiesChanged(); } }
        public bool AllowGrayed { get => allowGrayed; set { allowGrayed = value; OnPropertiesChanged(); } }
        public HorzAlignment GlyphAlignment { get => glyphAlignment; set { glyphAlignment = value; OnPropertiesChanged(); } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
        public bool AutoWidth { get; set; }
        public object Images { get; set; }
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        internal void RaiseCheckedChanged(object sender) => CheckedChanged?.Invoke(sender, EventArgs.Empty);
        internal void RaiseCheckStateChanged(object sender) => CheckStateChanged?.Invoke(sender, EventArgs.Empty);

        public CheckState GetStateByValue(object value)
        {
            if (RepositoryItemLookUpEditBase.ValuesEqual(ValueChecked, value)) return CheckState.Checked;
            if (RepositoryItemLookUpEditBase.ValuesEqual(ValueUnchecked, value)) return CheckState.Unchecked;
            if (value is bool b) return b ? CheckState.Checked : CheckState.Unchecked;
            return AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
        }
        public object GetValueByState(CheckState state) => state == CheckState.Checked ? ValueChecked : state == CheckState.Unchecked ? ValueUnchecked : ValueGrayed;
        protected override string FormatValue(FormatInfo format, object value) => GetStateByValue(value) == CheckState.Checked ? "Checked" : GetStateByValue(value) == CheckState.Unchecked ? "Unchecked" : "";
        public override BaseEdit CreateEditor() => new CheckEdit();
        /// <summary>
        /// TextAlignment-like settings such as GlyphAlignment, RadioGroupIndex and the
        /// CheckStateChanged handlers are not copied by this stub's Assign, unlike DevExpress,
        /// which copies all settings of the source item.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemCheckEdit c) { caption = c.caption; allowGrayed = c.allowGrayed; checkStyle = c.checkStyle; ValueChecked = c.ValueChecked; ValueUnchecked = c.ValueUnchecked; ValueGrayed = c.ValueGrayed; CheckedChanged = c.CheckedChanged; }
        }
    }

    public class RepositoryItemBaseSpinEdit : RepositoryItemButtonEdit
    {
        protected override void AddDefaultButtons() => Buttons.Add(new EditorButton(ButtonPredefines.SpinUp));
        public SpinStyles SpinStyle { get; set; }
        public event SpinEventHandler Spin;
        internal void RaiseSpin(object sender, SpinEventArgs e) => Spin?.Invoke(sender, e);
    }

    public class RepositoryItemSpinEdit : RepositoryItemBaseSpinEdit
    {
        decimal min, max, inc = 1; bool isFloat = true;
        public decimal MinValue { get => min; set { min = value; OnPropertiesChanged(); } }
        public decimal MaxValue { get => max; set { max = value; OnPropertiesChanged(); } }
        public decimal Increment { get => inc; set { inc = value; OnPropertiesChanged(); } }
        public bool IsFloatValue { get => isFloat; set { isFloat = value; OnPropertiesChanged(); } }
        public override BaseEdit CreateEditor() => new SpinEdit();
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemSpinEdit s) { min = s.min; max = s.max; inc = s.inc; isFloat = s.isFloat; }
        }
    }

    /// <summary>
    /// This stub has no Assign override, so Assign or Clone leaves MinValue, MaxValue and NullDate
    /// at this item's values, unlike DevExpress, which copies them.
    /// </summary>
    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        DateTime minValue = DateTime.MinValue, maxValue = DateTime.MinValue;
        public DateTime MinValue { get => minValue; set { minValue = value; OnPropertiesChanged(); } }
        public DateTime MaxValue { get => maxValue; set { maxValue = value; OnPropertiesChanged(); } }
        public DateTime NullDate { get; set; } = DateTime.MinValue;
        public DateOnError DateOnError { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public CalendarView CalendarView { get; set; }
        protected override string FormatValue(FormatInfo format, object value)
        {
            if (value is DateTime d)
            {
                if (d == NullDate || d == DateTime.MinValue) return NullText;
                var f = format ?? DisplayFormat;
                return d.ToString(string.IsNullOrEmpty(f.FormatString) ? "d" : f.FormatString, CultureInfo.CurrentCulture);
            }
            return base.FormatValue(format, value);
        }
        public override BaseEdit CreateEditor() => new DateEdit();
    }

    public enum DateOnError { Today, NullDate, Undo }
    public enum CalendarView { Default, Classic, Vista, TouchUI }

    public class RepositoryItemTimeEdit : RepositoryItemBaseSpinEdit
    {
        public override BaseEdit CreateEditor() => new TimeEdit();
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        ScrollBars scrollBars = ScrollBars.Vertical; bool wordWrap = true, acceptsReturn = true, acceptsTab;
        public RepositoryItemMemoEdit() { AutoHeight = false; }
        public ScrollBars ScrollBars { get => scrollBars; set { scrollBars = value; OnPropertiesChanged(); } }
        public bool WordWrap { get => wordWrap; set { wordWrap = value; OnPropertiesChanged(); } }
        public bool AcceptsReturn { get => acceptsReturn; set { acceptsReturn = value; OnPropertiesChanged(); } }
        public bool AcceptsTab { get => acceptsTab; set { acceptsTab = value; OnPropertiesChanged(); } }
        public override BaseEdit CreateEditor() => new MemoEdit();
    }

    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;
        public bool ShowIcon { get; set; } = true;
        public override BaseEdit CreateEditor() => new MemoExEdit();
    }

    /// <summary>Settings of a cell editor that holds formatted text (RTF or plain).</summary>
    public class RepositoryItemRichTextEdit : RepositoryItemMemoEdit
    {
        /// <summary>The format of the cell values (a DevExpress.XtraRichEdit.DocumentFormat value).</summary>
        public Enum DocumentFormat { get; set; }
        public string EncodingWebName { get; set; }
        public bool CustomHeight { get; set; }
        public int MaxHeight { get; set; }
        /// <summary>
        /// CreateEditor gives a plain MemoEdit in this stub, unlike DevExpress, where this item's
        /// editor is a rich text editor.
        /// </summary>
        public override BaseEdit CreateEditor() => new MemoEdit();
        protected override string FormatValue(FormatInfo format, object value)
        {
            var s = Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";
            if (Convert.ToString(DocumentFormat) == "Html") return System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(s, "<[^>]*>", ""));
            if (!s.StartsWith(@"{\rtf")) return s;
            try { using (var rtb = new RichTextBox()) { rtb.Rtf = s; return rtb.Text; } } catch (Exception) { return s; }
        }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemHyperLinkEdit() { Buttons.Clear(); }
        protected override void AddDefaultButtons() { }
        public string Caption { get; set; }
        public Color LinkColor { get; set; } = Color.Blue;
        public bool SingleClick { get; set; }
        public KeyShortcut StartKey { get; set; } = KeyShortcut.Empty;
        public Image Image { get; set; }
        public event OpenLinkEventHandler OpenLink;
        internal void RaiseOpenLink(object sender, OpenLinkEventArgs e) => OpenLink?.Invoke(sender, e);
        protected override string FormatValue(FormatInfo format, object value) => string.IsNullOrEmpty(Caption) ? base.FormatValue(format, value) : Caption;
        public override BaseEdit CreateEditor() => new HyperLinkEdit();
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        PictureSizeMode sizeMode;
        public PictureSizeMode SizeMode { get => sizeMode; set { sizeMode = value; OnPropertiesChanged(); } }
        public bool ShowMenu { get; set; } = true;
        public ContentAlignment PictureAlignment { get; set; } = ContentAlignment.MiddleCenter;
        public PictureStoreMode PictureStoreMode { get; set; }
        public override BaseEdit CreateEditor() => new PictureEdit();
        protected override string FormatValue(FormatInfo format, object value) => "";
    }

    public enum PictureStoreMode { Default, Image, ByteArray }

    public class RepositoryItemBaseProgressBar : RepositoryItem
    {
        public bool ShowTitle { get; set; }
        public bool PercentView { get; set; } = true;
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public ProgressKind ProgressKind { get; set; }
    }
    public enum ProgressViewStyle { Broken, Solid }
    public enum ProgressKind { Horizontal, Vertical }

    public class RepositoryItemProgressBar : RepositoryItemBaseProgressBar
    {
        int min, max = 100, step = 10;
        public int Minimum { get => min; set { min = value; OnPropertiesChanged(); } }
        public int Maximum { get => max; set { max = value; OnPropertiesChanged(); } }
        public int Step { get => step; set { step = value; OnPropertiesChanged(); } }
        protected override string FormatValue(FormatInfo format, object value)
        {
            if (!ShowTitle) return "";
            try { var v = Convert.ToDouble(value, CultureInfo.InvariantCulture); return PercentView && max > min ? ((int)((v - min) * 100 / (max - min))) + "%" : v.ToString(CultureInfo.CurrentCulture); }
            catch (Exception) { return ""; }
        }
        public override BaseEdit CreateEditor() => new ProgressBarControl();
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItemBaseProgressBar
    {
        public int MarqueeAnimationSpeed { get; set; } = 100;
        public bool Stopped { get; set; }
        public DevExpress.Utils.Drawing.ProgressAnimationMode ProgressAnimationMode { get; set; }
        public override BaseEdit CreateEditor() => new MarqueeProgressBarControl();
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        int columns;
        public RepositoryItemRadioGroup() { Items.CollectionChanged += (s, e) => OnPropertiesChanged(); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get => columns; set { columns = value; OnPropertiesChanged(); } }
        public HorzAlignment GlyphAlignment { get; set; }
        public ItemVertAlignment ItemVertAlignment { get; set; }
        public ItemHorzAlignment ItemHorzAlignment { get; set; }
        public event EventHandler SelectedIndexChanged;
        internal void RaiseSelectedIndexChanged(object sender) => SelectedIndexChanged?.Invoke(sender, EventArgs.Empty);
        protected override string FormatValue(FormatInfo format, object value)
        {
            int i = Items.GetItemIndexByValue(value);
            return i >= 0 ? Items[i].Description : base.FormatValue(format, value);
        }
        public override BaseEdit CreateEditor() => new RadioGroup();
    }
    public enum ItemVertAlignment { Center, Top }
    public enum ItemHorzAlignment { Default, Near, Center, Far }

    public class RepositoryItemZoomTrackBar : RepositoryItem
    {
        public int Minimum { get; set; } = 10;
        public int Maximum { get; set; } = 500;
        public int Middle { get; set; } = 100;
        public int SmallChange { get; set; } = 10;
        public int LargeChange { get; set; } = 50;
        public ScrollThumbStyle ScrollThumbStyle { get; set; }
        public int Alignment { get; set; }
        public override BaseEdit CreateEditor() => new ZoomTrackBarControl();
    }
    public enum ScrollThumbStyle { Bar, ArrowDownRight }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 10;
        public int SmallChange { get; set; } = 1;
        public int LargeChange { get; set; } = 5;
        public TickStyle TickStyle { get; set; }
        public override BaseEdit CreateEditor() => new TrackBarControl();
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItemCollection() { }
        public RepositoryItemCollection(object owner) { }
        public RepositoryItem this[int index] => (RepositoryItem)List[index];
        public RepositoryItem this[string name] { get { foreach (RepositoryItem r in List) if (r.Name == name) return r; return null; } }
        public int Add(RepositoryItem item) => List.Contains(item) ? List.IndexOf(item) : List.Add(item);
        public RepositoryItem Add(string editorTypeName)
        {
            var t = typeof(RepositoryItem).Assembly.GetType("DevExpress.XtraEditors.Repository.RepositoryItem" + editorTypeName);
            var r = t == null ? new RepositoryItemTextEdit() : (RepositoryItem)Activator.CreateInstance(t);
            Add(r); return r;
        }
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
        public void Remove(RepositoryItem item) => List.Remove(item);
        public bool Contains(RepositoryItem item) => List.Contains(item);
        public int IndexOf(RepositoryItem item) => List.IndexOf(item);
    }

    /// <summary>A component that holds repository items shared by several controls.</summary>
    public class PersistentRepository : Component
    {
        public PersistentRepository() { }
        public PersistentRepository(IContainer container) { container?.Add(this); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public RepositoryItemCollection Items { get; } = new RepositoryItemCollection();
    }

    /// <summary>Marks a repository item class; the string names its static registration method.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName) { RegisterMethodName = registerMethodName; }
        public string RegisterMethodName { get; }
    }
}
