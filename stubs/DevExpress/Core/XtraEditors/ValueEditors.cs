// Stand-in for DevExpress (written for this project): value editors of DevExpress.XtraEditors (LookUpEdit, CheckEdit, SpinEdit, DateEdit, RadioGroup, PictureEdit, progress and track bars).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class LookUpEditBase : PopupBaseEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemLookUpEditBase Properties => (RepositoryItemLookUpEditBase)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemLookUpEditBase();
    }

    /// <summary>
    /// Picks a row of Properties.DataSource: the list shows DisplayMember, EditValue is the row's ValueMember
    /// (the row itself when ValueMember is empty).
    /// </summary>
    public class LookUpEdit : LookUpEditBase
    {
        IList rows = new object[0];

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemLookUpEdit();

        /// <summary>
        /// The drop-down is a plain ComboBox that lists one text per row, taken from the display
        /// field. DevExpress LookUpEdit drops down a grid that shows every visible entry of
        /// Properties.Columns with headers.
        /// </summary>
        protected override Control CreateInnerControl()
        {
            var c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, IntegralHeight = false };
            c.SelectedIndexChanged += (s, e) => { if (!IsInnerLocked) SetValueFromInner(c.SelectedIndex >= 0 ? Properties.GetKeyValue(c.SelectedIndex) : null); };
            HookPopupEvents(c);
            return c;
        }

        sealed class RowItem
        {
            public RowItem(string text) { Text = text; }
            public string Text;
            public override string ToString() => Text;
        }

        protected internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (!(InnerControl is ComboBox c)) return;
            rows = Properties.GetRows();
            c.BeginUpdate();
            c.Items.Clear();
            for (int i = 0; i < rows.Count; i++) c.Items.Add(new RowItem(RowText(rows[i], i)));
            c.EndUpdate();
            c.Enabled = !Properties.ReadOnly;
        }

        /// <summary>The row's display field; a field the row does not have (an unbound column) comes from GetNotInListValue.</summary>
        string RowText(object row, int index)
        {
            object value = RepositoryItemLookUpEditBase.GetMemberValue(row, DisplayField);
            if (value == null && IsUnbound(row))
                value = Properties.RaiseGetNotInListValue(this, DisplayField, index);
            return Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";
        }

        /// <summary>The display field is none of the row's members; the editor's own text is then its formatted value.</summary>
        bool IsUnbound(object row) => row != null && DisplayField.Length > 0 && TypeDescriptor.GetProperties(row).Find(DisplayField, true) == null;

        string DisplayField => !string.IsNullOrEmpty(Properties.DisplayMember) ? Properties.DisplayMember : Properties.Columns.FirstOrDefault(col => col.Visible)?.FieldName ?? "";

        protected override void UpdateInnerValue()
        {
            if (!(InnerControl is ComboBox c)) return;
            int i = ItemIndex;
            if (c.SelectedIndex != i) c.SelectedIndex = i < c.Items.Count ? i : -1;
        }

        /// <summary>Index of the row whose key is EditValue, or -1.</summary>
        public int ItemIndex
        {
            get
            {
                var list = Properties.GetRows();
                for (int i = 0; i < list.Count; i++)
                    if (RepositoryItemLookUpEditBase.ValuesEqual(RepositoryItemLookUpEditBase.GetMemberValue(list[i], Properties.ValueMember), EditValue)) return i;
                return -1;
            }
            set => EditValue = Properties.GetKeyValue(value);
        }

        public event GetNotInListValueEventHandler GetNotInListValue { add => Properties.GetNotInListValue += value; remove => Properties.GetNotInListValue -= value; }
        public event ProcessNewValueEventHandler ProcessNewValue { add => Properties.ProcessNewValue += value; remove => Properties.ProcessNewValue -= value; }

        public object GetSelectedDataRow() { int i = ItemIndex; var list = Properties.GetRows(); return i >= 0 ? list[i] : null; }
        public object GetColumnValue(string fieldName) => RepositoryItemLookUpEditBase.GetMemberValue(GetSelectedDataRow(), fieldName);
        public object GetColumnValue(LookUpColumnInfo column) => GetColumnValue(column?.FieldName);
        public override string Text
        {
            get { var r = GetSelectedDataRow(); return r == null || string.IsNullOrEmpty(Properties.DisplayMember) && IsUnbound(r) ? (EditValue == null ? "" : Properties.GetDisplayText(EditValue)) : RowText(r, ItemIndex); }
            set { var k = Properties.GetKeyValueByDisplayValue(value); EditValue = k; }
        }
    }

    /// <summary>A check box; EditValue is Properties.ValueChecked/ValueUnchecked (true/false by default).</summary>
    public class CheckEdit : BaseEdit
    {
        CheckState lastState = CheckState.Unchecked;

        public CheckEdit() { EditValue = false; }
        protected override Size DefaultSize => new Size(75, 19);
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckEdit();

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        protected override Control CreateInnerControl()
        {
            var cb = new CheckBox { AutoCheck = false, TextAlign = ContentAlignment.MiddleLeft };
            cb.Click += (s, e) => Toggle();
            return cb;
        }

        void Toggle()
        {
            if (Properties.ReadOnly || !Enabled) return;
            var next = CheckState == CheckState.Checked ? CheckState.Unchecked : (CheckState == CheckState.Unchecked || !Properties.AllowGrayed) ? CheckState.Checked : CheckState.Unchecked;
            if (Properties.RadioGroupIndex >= 0 && CheckState == CheckState.Checked) return;
            CheckState = next;
        }

        protected internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (!(InnerControl is CheckBox cb)) return;
            cb.Text = Properties.Caption;
            cb.ThreeState = Properties.AllowGrayed;
            cb.CheckAlign = Properties.GlyphAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : Properties.GlyphAlignment == HorzAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
            if (Properties.Appearance.Options.UseTextOptions && Properties.Appearance.TextOptions.WordWrap == WordWrap.Wrap) cb.AutoEllipsis = false;
        }

        protected override void UpdateInnerValue() { if (InnerControl is CheckBox cb) cb.CheckState = CheckState; }

        public CheckState CheckState
        {
            get => Properties.GetStateByValue(EditValue);
            set => EditValue = Properties.GetValueByState(value);
        }
        public bool Checked { get => CheckState == CheckState.Checked; set => CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        public override string Text { get => Properties.Caption; set => Properties.Caption = value; }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            var st = CheckState;
            if (st == lastState) return;
            lastState = st;
            if (st == CheckState.Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
                foreach (var other in Parent.Controls.OfType<CheckEdit>())
                    if (other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex && other.Checked) other.Checked = false;
            Properties.RaiseCheckedChanged(this); CheckedChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseCheckStateChanged(this); CheckStateChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BaseSpinEdit : ButtonEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemBaseSpinEdit Properties => (RepositoryItemBaseSpinEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemBaseSpinEdit();
        protected override bool IsButtonBuiltIn(EditorButton b) => b.Kind == ButtonPredefines.SpinUp || b.Kind == ButtonPredefines.SpinDown || b.Kind == ButtonPredefines.SpinLeft || b.Kind == ButtonPredefines.SpinRight;
        public event SpinEventHandler Spin;
        protected internal bool RaiseSpin(bool up) { var e = new SpinEventArgs(up); Properties.RaiseSpin(this, e); Spin?.Invoke(this, e); return e.Handled; }
    }

    /// <summary>A numeric editor hosting a NumericUpDown; EditValue is a decimal. Min=Max=0 means no limits.</summary>
    public class SpinEdit : BaseSpinEdit
    {
        const decimal Limit = 1000000000000000m;

        public SpinEdit() { EditValue = 0m; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemSpinEdit();

        public event EventHandler ValueChanged;

        protected override Control CreateInnerControl()
        {
            var n = new NumericUpDown { Minimum = -Limit, Maximum = Limit, TextAlign = HorizontalAlignment.Left };
            n.ValueChanged += (s, e) => { if (!IsInnerLocked) SetValueFromInner(n.Value); };
            n.TextChanged += (s, e) => { if (!IsInnerLocked && decimal.TryParse(n.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out var d) && d != Value) SetValueFromInner(d); };
            return n;
        }

        protected internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (!(InnerControl is NumericUpDown n)) return;
            var p = Properties;
            bool limited = p.MinValue != 0 || p.MaxValue != 0;
            n.Minimum = limited ? p.MinValue : -Limit;
            n.Maximum = limited ? Math.Max(p.MinValue, p.MaxValue) : Limit;
            n.Increment = p.Increment;
            n.DecimalPlaces = DecimalPlaces();
            n.ReadOnly = p.ReadOnly || p.TextEditStyle != TextEditStyles.Standard;
            n.InterceptArrowKeys = !p.ReadOnly;
            n.TextAlign = p.Appearance.Options.UseTextOptions && p.Appearance.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            n.BorderStyle = p.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
        }

        int DecimalPlaces()
        {
            if (!Properties.IsFloatValue) return 0;
            var m = (Properties.Mask.EditMask ?? "").Trim();
            if (m.Length > 1 && "nNfFpPcC".IndexOf(m[0]) >= 0 && int.TryParse(m.Substring(1), out int d)) return Math.Min(10, d);
            int dot = m.IndexOf('.');
            if (dot >= 0) return m.Length - dot - 1;
            return Properties.Increment != decimal.Truncate(Properties.Increment) ? 2 : 0;
        }

        protected override object ConvertEditValue(object value)
        {
            if (value == null || value == DBNull.Value) return value;
            if (value is decimal) return value;
            if (value is string s) return decimal.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out var d) ? d : (object)null;
            try { return Convert.ToDecimal(value, CultureInfo.InvariantCulture); } catch (Exception) { return value; }
        }

        protected override void UpdateInnerValue()
        {
            if (!(InnerControl is NumericUpDown n)) return;
            var v = Value;
            n.Value = Math.Max(n.Minimum, Math.Min(n.Maximum, v));
        }

        public decimal Value
        {
            get => EditValue is decimal d ? d : 0m;
            set
            {
                var p = Properties;
                if (p.MinValue != 0 || p.MaxValue != 0) value = Math.Max(p.MinValue, Math.Min(Math.Max(p.MinValue, p.MaxValue), value));
                EditValue = value;
            }
        }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); ValueChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A date editor hosting a DateTimePicker; EditValue is a DateTime or null (shown empty).</summary>
    public class DateEdit : PopupBaseEdit
    {
        /// <summary>
        /// WinForms DateTimePicker accepts no dates before 1753 or after 9998, so UpdateInnerValue
        /// clamps the shown date to this range while EditValue keeps the real one. DevExpress
        /// DateEdit has no such limit.
        /// </summary>
        static readonly DateTime PickerMin = new DateTime(1753, 1, 2), PickerMax = new DateTime(9998, 12, 30);

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemDateEdit();

        public event EventHandler DateTimeChanged;

        /// <summary>
        /// The drop-down button is hidden because DateTimePicker draws its own calendar arrow. The
        /// inherited ShowPopup only opens a ComboBox, so calling it here does nothing, whereas
        /// DevExpress DateEdit.ShowPopup opens its calendar.
        /// </summary>
        protected override bool IsButtonBuiltIn(EditorButton b) => b.Kind == ButtonPredefines.Combo || b.Kind == ButtonPredefines.DropDown;

        protected override Control CreateInnerControl()
        {
            var p = new DateTimePicker { Format = DateTimePickerFormat.Custom };
            p.ValueChanged += (s, e) => { if (!IsInnerLocked) SetValueFromInner(p.Value); };
            p.KeyDown += (s, e) => { if ((e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) && !Properties.ReadOnly) { EditValue = null; e.Handled = true; } };
            return p;
        }

        string FormatString()
        {
            var f = Properties.DisplayFormat.FormatString;
            if (string.IsNullOrEmpty(f)) f = Properties.Mask.EditMask;
            if (string.IsNullOrEmpty(f) || f.Length == 1)
            {
                var dtf = CultureInfo.CurrentCulture.DateTimeFormat;
                switch (f)
                {
                    case "g": return dtf.ShortDatePattern + " " + dtf.ShortTimePattern;
                    case "G": return dtf.ShortDatePattern + " " + dtf.LongTimePattern;
                    case "D": return dtf.LongDatePattern;
                    case "f": return dtf.LongDatePattern + " " + dtf.ShortTimePattern;
                    case "t": return dtf.ShortTimePattern;
                    default: return dtf.ShortDatePattern;
                }
            }
            return f;
        }

        protected internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (!(InnerControl is DateTimePicker p)) return;
            p.Enabled = !Properties.ReadOnly && Enabled;
            p.MinDate = Properties.MinValue > PickerMin ? Properties.MinValue : PickerMin;
            p.MaxDate = Properties.MaxValue > p.MinDate ? Properties.MaxValue : PickerMax;
        }

        protected override void UpdateInnerValue()
        {
            if (!(InnerControl is DateTimePicker p)) return;
            if (EditValue is DateTime d && d != Properties.NullDate && d != DateTime.MinValue)
            {
                p.CustomFormat = FormatString();
                p.Value = d < p.MinDate ? p.MinDate : d > p.MaxDate ? p.MaxDate : d;
            }
            else p.CustomFormat = " ";
        }

        protected override object ConvertEditValue(object value)
        {
            if (value is string s) return string.IsNullOrWhiteSpace(s) ? null : DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out var d) ? d : (object)null;
            return value;
        }

        public DateTime DateTime
        {
            get => EditValue is DateTime d ? d : DateTime.MinValue;
            set => EditValue = value;
        }
        public override string Text { get => EditValue is DateTime d && d != DateTime.MinValue && d != Properties.NullDate ? d.ToString(FormatString(), CultureInfo.CurrentCulture) : ""; set => EditValue = value; }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); DateTimeChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class TimeEdit : BaseSpinEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTimeEdit();
        protected override Control CreateInnerControl()
        {
            var p = new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true };
            p.ValueChanged += (s, e) => { if (!IsInnerLocked) SetValueFromInner(p.Value); };
            return p;
        }
        protected override void UpdateInnerValue() { if (InnerControl is DateTimePicker p && EditValue is DateTime d && d >= p.MinDate) p.Value = d; }
        public DateTime Time { get => EditValue is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }
    }

    /// <summary>A group of radio buttons from Properties.Items; EditValue is the chosen item's Value.</summary>
    public class RadioGroup : BaseEdit
    {
        int selectedIndex = -1;
        public RadioGroup() { }
        protected override Size DefaultSize => new Size(100, 96);
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemRadioGroup();

        public event EventHandler SelectedIndexChanged;

        protected override Control CreateInnerControl()
        {
            var p = new Panel();
            p.Resize += (s, e) => LayoutButtons();
            return p;
        }

        protected internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (!(InnerControl is Panel panel)) return;
            var items = Properties.Items;
            if (panel.Controls.Count != items.Count || panel.Controls.Cast<Control>().Select(c => c.Text).Where((t, i) => t != (items[i].Description ?? "")).Any())
            {
                foreach (Control c in panel.Controls.Cast<Control>().ToList()) c.Dispose();
                panel.Controls.Clear();
                for (int i = 0; i < items.Count; i++)
                {
                    int index = i;
                    var rb = new RadioButton { Text = items[i].Description ?? "", AutoCheck = false, Tag = items[i], TextAlign = ContentAlignment.MiddleLeft };
                    rb.Click += (s, e) => { if (!Properties.ReadOnly && Properties.Items[index].Enabled) SelectedIndex = index; };
                    panel.Controls.Add(rb);
                }
            }
            for (int i = 0; i < panel.Controls.Count; i++) panel.Controls[i].Enabled = items[i].Enabled;
            panel.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            LayoutButtons();
        }

        void LayoutButtons()
        {
            if (!(InnerControl is Panel panel) || panel.Controls.Count == 0) return;
            int n = panel.Controls.Count;
            int cols = Properties.Columns > 0 ? Properties.Columns : n;
            int rowsCount = (n + cols - 1) / cols;
            var area = panel.ClientRectangle;
            int w = Math.Max(1, area.Width / cols), h = Math.Max(1, area.Height / rowsCount);
            for (int i = 0; i < n; i++)
                panel.Controls[i].Bounds = new Rectangle(area.X + (i % cols) * w + 2, area.Y + (i / cols) * h, w - 4, Math.Min(h, Math.Max(h, 20)));
        }

        protected override void UpdateInnerValue()
        {
            if (!(InnerControl is Panel panel)) return;
            for (int i = 0; i < panel.Controls.Count; i++) ((RadioButton)panel.Controls[i]).Checked = i == selectedIndex;
        }

        /// <summary>Index of the chosen item; kept apart from EditValue because several items may share a value (e.g. null).</summary>
        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                if (value < -1 || value >= Properties.Items.Count) value = -1;
                if (value == selectedIndex && (value < 0 || Equals(EditValue, Properties.Items[value].Value))) return;
                int old = selectedIndex;
                selectedIndex = value;
                var v = value >= 0 ? Properties.Items[value].Value : null;
                if (Equals(EditValue, v)) { if (HasInner) UpdateInnerValue(); RaiseIndexChanged(); }
                else
                {
                    EditValue = v;
                    if (!Equals(EditValue, v)) { selectedIndex = old; if (HasInner) UpdateInnerValue(); }
                }
            }
        }

        protected override void OnEditValueChanged()
        {
            int i = selectedIndex >= 0 && selectedIndex < Properties.Items.Count && Equals(Properties.Items[selectedIndex].Value, EditValue) ? selectedIndex : Properties.Items.GetItemIndexByValue(EditValue);
            bool changed = i != selectedIndex || true;
            selectedIndex = i;
            if (HasInner) UpdateInnerValue();
            base.OnEditValueChanged();
            if (changed) RaiseIndexChanged();
        }
        void RaiseIndexChanged() { Properties.RaiseSelectedIndexChanged(this); SelectedIndexChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>Shows an image (EditValue is an Image or its bytes).</summary>
    public class PictureEdit : BaseEdit
    {
        protected override Size DefaultSize => new Size(100, 96);
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPictureEdit();
        public event EventHandler ImageChanged;

        /// <summary>
        /// A bare PictureBox is used, with no context menu for cut, copy, paste, load or save such
        /// as DevExpress PictureEdit shows by default.
        /// </summary>
        protected override Control CreateInnerControl() => new PictureBox();

        protected internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (!(InnerControl is PictureBox pb)) return;
            switch (Properties.SizeMode)
            {
                case PictureSizeMode.Stretch: case PictureSizeMode.StretchHorizontal: case PictureSizeMode.StretchVertical: pb.SizeMode = PictureBoxSizeMode.StretchImage; break;
                case PictureSizeMode.Zoom: case PictureSizeMode.Squeeze: pb.SizeMode = PictureBoxSizeMode.Zoom; break;
                default: pb.SizeMode = Properties.PictureAlignment == ContentAlignment.TopLeft ? PictureBoxSizeMode.Normal : PictureBoxSizeMode.CenterImage; break;
            }
            pb.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
        }

        protected override void UpdateInnerValue() { if (InnerControl is PictureBox pb) pb.Image = Image; }

        public Image Image
        {
            get
            {
                if (EditValue is Image i) return i;
                if (EditValue is byte[] b && b.Length > 0) { try { return Image.FromStream(new MemoryStream(b)); } catch (ArgumentException) { } }
                return null;
            }
            set => EditValue = value;
        }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); ImageChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class BaseProgressBarControl : BaseEdit
    {
        protected override Size DefaultSize => new Size(100, 18);
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemBaseProgressBar Properties => (RepositoryItemBaseProgressBar)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemBaseProgressBar();
        protected override Control CreateInnerControl() => new ProgressBar();
    }

    /// <summary>A progress bar; Position (= EditValue) runs from Properties.Minimum to Maximum.</summary>
    public class ProgressBarControl : BaseProgressBarControl
    {
        public ProgressBarControl() { EditValue = 0; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemProgressBar();
        public event EventHandler PositionChanged;

        protected internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (InnerControl is ProgressBar pb) { pb.Minimum = Math.Min(Properties.Minimum, Properties.Maximum); pb.Maximum = Properties.Maximum; pb.Step = Properties.Step; }
        }
        protected override void UpdateInnerValue() { if (InnerControl is ProgressBar pb) pb.Value = Math.Max(pb.Minimum, Math.Min(pb.Maximum, Position)); }
        protected override object ConvertEditValue(object value) { try { return value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture); } catch (Exception) { return 0; } }

        public int Position
        {
            get => EditValue is int i ? i : 0;
            set => EditValue = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value));
        }
        public void Increment(int value) => Position += value;
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); PositionChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class MarqueeProgressBarControl : BaseProgressBarControl
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMarqueeProgressBar();
        protected override Control CreateInnerControl() => new ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 100 };
        protected internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (InnerControl is ProgressBar pb) { pb.Style = Properties.Stopped ? ProgressBarStyle.Blocks : ProgressBarStyle.Marquee; pb.MarqueeAnimationSpeed = Properties.MarqueeAnimationSpeed; }
        }
        public override string Text { get => EditValue as string ?? ""; set => EditValue = value; }
    }

    /// <summary>A track bar; Value (= EditValue) runs from Properties.Minimum to Maximum.</summary>
    public class TrackBarControl : BaseEdit
    {
        public TrackBarControl() { EditValue = 0; }
        protected override Size DefaultSize => new Size(104, 45);
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTrackBar Properties => (RepositoryItemTrackBar)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTrackBar();
        public event EventHandler ValueChanged;
        protected override Control CreateInnerControl()
        {
            var t = new TrackBar();
            t.ValueChanged += (s, e) => { if (!IsInnerLocked) SetValueFromInner(t.Value); };
            return t;
        }
        protected internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (InnerControl is TrackBar t) { t.Minimum = Properties.Minimum; t.Maximum = Math.Max(Properties.Minimum, Properties.Maximum); t.SmallChange = Properties.SmallChange; t.LargeChange = Properties.LargeChange; t.TickStyle = Properties.TickStyle; }
        }
        protected override void UpdateInnerValue() { if (InnerControl is TrackBar t) t.Value = Math.Max(t.Minimum, Math.Min(t.Maximum, Value)); }
        protected override object ConvertEditValue(object value) { try { return value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture); } catch (Exception) { return 0; } }
        public int Value { get => EditValue is int i ? i : 0; set => EditValue = value; }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); ValueChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A zoom slider (percent), as shown in status bars.</summary>
    public class ZoomTrackBarControl : BaseEdit
    {
        public ZoomTrackBarControl() { EditValue = 100; }
        protected override Size DefaultSize => new Size(150, 23);
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemZoomTrackBar Properties => (RepositoryItemZoomTrackBar)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemZoomTrackBar();
        public event EventHandler ValueChanged;
        protected override Control CreateInnerControl()
        {
            var t = new TrackBar { TickStyle = TickStyle.None, AutoSize = false };
            t.ValueChanged += (s, e) => { if (!IsInnerLocked) SetValueFromInner(t.Value); };
            return t;
        }
        protected internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (InnerControl is TrackBar t) { t.Minimum = Properties.Minimum; t.Maximum = Math.Max(Properties.Minimum, Properties.Maximum); t.SmallChange = Math.Max(1, Properties.SmallChange); t.LargeChange = Math.Max(1, Properties.LargeChange); }
        }
        protected override void UpdateInnerValue() { if (InnerControl is TrackBar t) t.Value = Math.Max(t.Minimum, Math.Min(t.Maximum, Value)); }
        protected override object ConvertEditValue(object value) { try { return value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture); } catch (Exception) { return 0; } }
        public int Value { get => EditValue is int i ? i : 0; set => EditValue = value; }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); ValueChanged?.Invoke(this, EventArgs.Empty); }
    }
}
