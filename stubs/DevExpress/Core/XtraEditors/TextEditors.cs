// Stand-in for DevExpress (written for this project): text-based editors of DevExpress.XtraEditors (TextEdit, ButtonEdit, MemoEdit, HyperLinkEdit, ...).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>The text box TextEdit hosts (DevExpress calls it the mask box).</summary>
    [ToolboxItem(false)]
    public class TextBoxMaskBox : TextBox
    {
        internal TextEdit OwnerEdit;
        public TextBoxMaskBox() { }
        public object EditValue { get => OwnerEdit?.EditValue; set { if (OwnerEdit != null) OwnerEdit.EditValue = value; } }
    }

    /// <summary>A one-line text editor hosting a TextBox (or, for combo-like editors, a ComboBox); EditValue follows the text.</summary>
    public class TextEdit : BaseEdit
    {
        public TextEdit() { }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();

        protected override Control CreateInnerControl()
        {
            var tb = new TextBoxMaskBox { OwnerEdit = this, BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D };
            tb.TextChanged += (s, e) => OnInnerTextChanged();
            return tb;
        }

        /// <summary>
        /// Every keystroke reaches EditValue through ParseValue. Nothing here applies
        /// Properties.Mask to typing, unlike DevExpress TextEdit, which limits input by its
        /// EditMask.
        /// </summary>
        protected virtual void OnInnerTextChanged()
        {
            if (IsInnerLocked) return;
            string text = InnerControl.Text;
            SetValueFromInner(Properties.ParseValue(text));
        }

        protected internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (!HasInner) return;
            var p = Properties;
            if (InnerControl is TextBox tb)
            {
                tb.ReadOnly = p.ReadOnly || (p is RepositoryItemButtonEdit be && be.TextEditStyle == TextEditStyles.DisableTextEditor);
                tb.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
                tb.UseSystemPasswordChar = p.UseSystemPasswordChar;
                tb.PasswordChar = p.UseSystemPasswordChar ? '\0' : p.PasswordChar;
                tb.CharacterCasing = p.CharacterCasing;
                tb.BorderStyle = p.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : p.BorderStyle == BorderStyles.Simple ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.Fixed3D;
                var h = p.Appearance.Options.UseTextOptions ? p.Appearance.TextOptions.HAlignment : p.TextAlignment;
                tb.TextAlign = h == HorzAlignment.Far ? HorizontalAlignment.Right : h == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
                tb.HideSelection = p.HideSelection;
                tb.Visible = !(p is RepositoryItemButtonEdit be2 && be2.TextEditStyle == TextEditStyles.HideTextEditor);
            }
        }

        /// <summary>Text of the value as shown in the box: strings as they are, other values through DisplayFormat.</summary>
        protected virtual string GetEditText(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (value is string s) return s;
            return Properties.GetDisplayText(value);
        }

        protected override void UpdateInnerValue()
        {
            var c = InnerControl;
            if (c is TextBoxBase || c is ComboBox) { string t = GetEditText(EditValue); if (c.Text != t) c.Text = t; }
        }

        public override string Text
        {
            get => HasInner && (InnerControl is TextBoxBase) ? InnerControl.Text : GetEditText(EditValue);
            set => EditValue = value;
        }

        public int SelectionStart
        {
            get => InnerControl is TextBoxBase t ? t.SelectionStart : InnerControl is ComboBox c ? c.SelectionStart : 0;
            set { if (InnerControl is TextBoxBase t) t.SelectionStart = value; else if (InnerControl is ComboBox c) c.SelectionStart = value; }
        }
        public int SelectionLength
        {
            get => InnerControl is TextBoxBase t ? t.SelectionLength : InnerControl is ComboBox c ? c.SelectionLength : 0;
            set { if (InnerControl is TextBoxBase t) t.SelectionLength = value; else if (InnerControl is ComboBox c) c.SelectionLength = value; }
        }
        public string SelectedText
        {
            get => InnerControl is TextBoxBase t ? t.SelectedText : InnerControl is ComboBox c ? c.SelectedText : "";
            set { if (InnerControl is TextBoxBase t) t.SelectedText = value; else if (InnerControl is ComboBox c) c.SelectedText = value; }
        }
        public override void SelectAll() { if (InnerControl is TextBoxBase t) t.SelectAll(); else if (InnerControl is ComboBox c) c.SelectAll(); }
        public void Select(int start, int length) { if (InnerControl is TextBoxBase t) t.Select(start, length); else if (InnerControl is ComboBox c) c.Select(start, length); }
        public void DeselectAll() { if (InnerControl is TextBoxBase t) t.DeselectAll(); }
        public void ScrollToCaret() { if (InnerControl is TextBoxBase t) t.ScrollToCaret(); }
        public void Copy() { if (InnerControl is TextBoxBase t) t.Copy(); }
        public void Cut() { if (InnerControl is TextBoxBase t) t.Cut(); }
        public void Paste() { if (InnerControl is TextBoxBase t) t.Paste(); }
        public void Undo() { if (InnerControl is TextBoxBase t) t.Undo(); }
        public bool CanUndo => InnerControl is TextBoxBase t && t.CanUndo;
        public int CaretPosition => SelectionStart;
    }

    /// <summary>A TextEdit with buttons beside the text; clicking one raises ButtonClick/ButtonPressed.</summary>
    public class ButtonEdit : TextEdit
    {
        readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
        readonly FlowLayoutPanel leftPanel = new FlowLayoutPanel { Dock = DockStyle.Left, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };

        public ButtonEdit()
        {
            Controls.Add(buttonPanel);
            Controls.Add(leftPanel);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        /// <summary>Whether a button of this kind is drawn by the hosted control itself (a combo's arrow).</summary>
        protected virtual bool IsButtonBuiltIn(EditorButton b) => false;

        protected internal override void ApplyProperties()
        {
            base.ApplyProperties();
            RebuildButtons();
        }

        void RebuildButtons()
        {
            buttonPanel.SuspendLayout(); leftPanel.SuspendLayout();
            foreach (Control c in buttonPanel.Controls.Cast<Control>().Concat(leftPanel.Controls.Cast<Control>()).ToList()) c.Dispose();
            buttonPanel.Controls.Clear(); leftPanel.Controls.Clear();
            foreach (var eb in Properties.Buttons)
            {
                if (!eb.Visible || IsButtonBuiltIn(eb)) continue;
                var b = new EditorButtonControl
                {
                    Caption = eb.Image == null ? eb.GetDisplayCaption() : eb.Caption ?? "",
                    Image = eb.Image, Enabled = eb.Enabled && Enabled, Tag = eb, Margin = Padding.Empty, FlatStyle = FlatStyle.Standard, Padding = Padding.Empty,
                    Height = Math.Max(16, Height - 2), TabStop = false
                };
                b.Width = eb.Width > 0 ? eb.Width : Math.Max(20, TextRenderer.MeasureText(b.Caption, Font).Width + (eb.Image != null ? eb.Image.Width + 6 : 8));
                if (!string.IsNullOrEmpty(eb.ToolTip) || eb.SuperTip != null) new ToolTip().SetToolTip(b, eb.SuperTip?.ToString() ?? eb.ToolTip);
                b.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left) OnButtonPressed(new ButtonPressedEventArgs(eb)); };
                b.Click += (s, e) => PerformClick(eb);
                (eb.IsLeft ? leftPanel : buttonPanel).Controls.Add(b);
            }
            buttonPanel.ResumeLayout(); leftPanel.ResumeLayout();
            buttonPanel.SendToBack(); leftPanel.SendToBack();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            foreach (Control c in buttonPanel.Controls) c.Height = Math.Max(16, Height - 2);
        }

        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); if (HasInner) RebuildButtons(); }

        /// <summary>Raises ButtonClick for the button (as clicking it does).</summary>
        public void PerformClick(EditorButton button) { if (!Properties.ReadOnly || true) OnClickButton(new ButtonPressedEventArgs(button)); }
        protected virtual void OnClickButton(ButtonPressedEventArgs e)
        {
            Properties.RaiseButtonClick(this, e);
            ButtonClick?.Invoke(this, e);
        }
        protected virtual void OnButtonPressed(ButtonPressedEventArgs e)
        {
            Properties.RaiseButtonPressed(this, e);
            ButtonPressed?.Invoke(this, e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            foreach (var b in Properties.Buttons)
                if (b.Visible && b.Enabled && b.Shortcut != null && b.Shortcut.IsExist && b.Shortcut.Key == e.KeyData) { PerformClick(b); e.Handled = true; return; }
        }
    }

    /// <summary>The button shown for an EditorButton; draws its caption itself so it fits small heights.</summary>
    [ToolboxItem(false)]
    internal sealed class EditorButtonControl : Button
    {
        public string Caption { get; set; } = "";
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Image != null || string.IsNullOrEmpty(Caption)) return;
            TextRenderer.DrawText(e.Graphics, Caption, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding | TextFormatFlags.SingleLine);
        }
    }

    /// <summary>Base of editors with a drop-down: opening/closing raise QueryPopUp/Popup/CloseUp/Closed.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPopupBase();

        public event CancelEventHandler QueryPopUp;
        public event CancelEventHandler QueryCloseUp;
        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public event EventHandler Closed;

        public virtual void ShowPopup() { if (InnerControl is ComboBox c && !c.DroppedDown) c.DroppedDown = true; }
        public virtual void ClosePopup() { if (InnerControl is ComboBox c && c.DroppedDown) c.DroppedDown = false; }

        protected override bool IsButtonBuiltIn(EditorButton b) => InnerControl is ComboBox && (b.Kind == ButtonPredefines.Combo || b.Kind == ButtonPredefines.DropDown);

        protected void HookPopupEvents(ComboBox c)
        {
            c.DropDown += (s, e) =>
            {
                var q = new CancelEventArgs();
                Properties.RaiseQueryPopUp(this); QueryPopUp?.Invoke(this, q);
                if (q.Cancel) { BeginInvoke((Action)(() => c.DroppedDown = false)); return; }
                Properties.RaisePopup(this); Popup?.Invoke(this, EventArgs.Empty);
            };
            c.DropDownClosed += (s, e) =>
            {
                var q = new CancelEventArgs();
                QueryCloseUp?.Invoke(this, q);
                var cu = new CloseUpEventArgs(EditValue, true);
                Properties.RaiseCloseUp(this, cu); CloseUp?.Invoke(this, cu);
                if (!cu.AcceptValue) EditValue = cu.Value;
                Properties.RaiseClosed(this); Closed?.Invoke(this, EventArgs.Empty);
            };
        }
    }

    /// <summary>A ComboBox-hosting editor whose items come from Properties.Items; EditValue is the chosen item or the typed text.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        int lastIndex = -1;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemComboBox();

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        protected override Control CreateInnerControl()
        {
            var c = new ComboBox { IntegralHeight = false, FlatStyle = FlatStyle.Standard };
            c.SelectedIndexChanged += (s, e) => { if (!IsInnerLocked && c.SelectedIndex >= 0) SetValueFromInner(c.Items[c.SelectedIndex]); };
            c.TextChanged += (s, e) => { if (!IsInnerLocked && c.DropDownStyle != ComboBoxStyle.DropDownList && c.SelectedIndex < 0) SetValueFromInner(Properties.ParseValue(c.Text)); };
            HookPopupEvents(c);
            return c;
        }

        protected internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (!(InnerControl is ComboBox c)) return;
            var p = Properties;
            var style = p.TextEditStyle == TextEditStyles.Standard && !p.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (c.DropDownStyle != style) c.DropDownStyle = style;
            c.Enabled = !p.ReadOnly || true;
            c.MaxDropDownItems = Math.Max(1, p.DropDownRows);
            c.Sorted = false;
            var items = p.Items.Cast<object>().Where(o => o != null).ToArray();
            if (!items.SequenceEqual(c.Items.Cast<object>()))
            {
                c.BeginUpdate();
                c.Items.Clear();
                c.Items.AddRange(items);
                c.EndUpdate();
            }
        }

        protected override void UpdateInnerValue()
        {
            if (!(InnerControl is ComboBox c)) return;
            int i = FindIndex(EditValue);
            if (c.SelectedIndex != i) c.SelectedIndex = i < c.Items.Count ? i : -1;
            if (i < 0) { string t = GetEditText(EditValue); if (c.DropDownStyle != ComboBoxStyle.DropDownList && c.Text != t) c.Text = t; }
        }

        int FindIndex(object value)
        {
            if (value == null) return -1;
            int i = Properties.Items.IndexOf(value);
            if (i >= 0) return i;
            if (value is string s) for (int k = 0; k < Properties.Items.Count; k++) if (Properties.Items[k]?.ToString() == s) return k;
            return -1;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            int i = FindIndex(EditValue);
            if (i != lastIndex)
            {
                lastIndex = i;
                Properties.RaiseSelectedIndexChanged(this); SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                Properties.RaiseSelectedValueChanged(this); SelectedValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int SelectedIndex
        {
            get => FindIndex(EditValue);
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null;
        }
        public object SelectedItem
        {
            get { int i = SelectedIndex; return i >= 0 ? Properties.Items[i] : null; }
            set => EditValue = value;
        }

        public override string Text
        {
            get => HasInner ? InnerControl.Text : GetEditText(EditValue);
            set => EditValue = value;
        }
    }

    /// <summary>
    /// Items go into a plain ComboBox and are listed as text only, through their ToString.
    /// DevExpress ImageComboBoxEdit draws each item's image beside its description.
    /// </summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemImageComboBox();

        protected override Control CreateInnerControl()
        {
            var c = (ComboBox)base.CreateInnerControl();
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            return c;
        }
        protected override object ConvertEditValue(object value) => value is ImageComboBoxItem item ? item.Value : value;
        protected override void UpdateInnerValue()
        {
            if (!(InnerControl is ComboBox c)) return;
            var item = Properties.Items.GetItem(EditValue);
            c.SelectedIndex = item == null ? -1 : Properties.Items.IndexOf(item);
        }
        public new ImageComboBoxItem SelectedItem { get => Properties.Items.GetItem(EditValue); set => EditValue = value?.Value; }
        public new int SelectedIndex { get { var i = Properties.Items.GetItem(EditValue); return i == null ? -1 : Properties.Items.IndexOf(i); } set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
    }

    /// <summary>A combo listing the installed font families.</summary>
    public class FontEdit : ComboBoxEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemFontEdit Properties => (RepositoryItemFontEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemFontEdit();
    }

    /// <summary>Shows a colour; its button opens a ColorDialog. EditValue is a Color.</summary>
    public class ColorEdit : PopupBaseEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemColorEdit Properties => (RepositoryItemColorEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemColorEdit();

        public ColorEdit() { Properties.TextEditStyle = TextEditStyles.DisableTextEditor; }

        public event EventHandler ColorChanged;

        public Color Color
        {
            get => EditValue is Color c ? c : EditValue is int i ? Color.FromArgb(i) : Color.Empty;
            set => EditValue = Properties.StoreColorAsInteger ? (object)value.ToArgb() : value;
        }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); ColorChanged?.Invoke(this, EventArgs.Empty); }
        protected override string GetEditText(object value) => Properties.GetDisplayText(value);
        protected override void UpdateInnerValue()
        {
            base.UpdateInnerValue();
            if (InnerControl is TextBox tb) { var c = Color; tb.BackColor = c.IsEmpty || c.A < 255 ? SystemColors.Window : c; tb.ForeColor = c.GetBrightness() < 0.5f && !c.IsEmpty ? Color.White : SystemColors.WindowText; }
        }
        /// <summary>
        /// The stub opens the Windows ColorDialog as a modal window and copies its colour only on
        /// OK. DevExpress ColorEdit drops down its own colour palette under the editor.
        /// </summary>
        public override void ShowPopup()
        {
            if (!Properties.RaiseQueryPopUp(this)) return;
            using (var d = new ColorDialog { Color = Color, FullOpen = true })
                if (d.ShowDialog(FindForm()) == DialogResult.OK) Color = d.Color;
        }
        protected override void OnClickButton(ButtonPressedEventArgs e)
        {
            base.OnClickButton(e);
            if (e.Button.Kind == ButtonPredefines.Combo || e.Button.Kind == ButtonPredefines.DropDown) ShowPopup();
        }
    }

    /// <summary>A multi-line TextEdit.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit() { }
        protected override Size DefaultSize => new Size(100, 96);
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMemoEdit();

        protected override Control CreateInnerControl()
        {
            var tb = (TextBox)base.CreateInnerControl();
            tb.Multiline = true; tb.AcceptsReturn = true;
            return tb;
        }
        protected internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (InnerControl is TextBox tb)
            {
                tb.ScrollBars = Properties.ScrollBars; tb.WordWrap = Properties.WordWrap;
                tb.AcceptsReturn = Properties.AcceptsReturn; tb.AcceptsTab = Properties.AcceptsTab;
            }
        }
        public string[] Lines { get => Text.Replace("\r\n", "\n").Split('\n'); set => Text = string.Join(Environment.NewLine, value ?? new string[0]); }
    }

    /// <summary>
    /// The stub adds nothing to PopupBaseEdit, and its inner control is a TextBox rather than a
    /// ComboBox, so ShowPopup and ClosePopup do nothing. DevExpress MemoExEdit opens a pop-up memo
    /// window.
    /// </summary>
    public class MemoExEdit : PopupBaseEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMemoExEdit Properties => (RepositoryItemMemoExEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMemoExEdit();
    }

    /// <summary>Shows its text as a link; clicking it raises OpenLink and, unless handled, starts the link.</summary>
    public class HyperLinkEdit : ButtonEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemHyperLinkEdit Properties => (RepositoryItemHyperLinkEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemHyperLinkEdit();

        public event OpenLinkEventHandler OpenLink;

        protected override Control CreateInnerControl()
        {
            var tb = (TextBox)base.CreateInnerControl();
            tb.ReadOnly = true; tb.Cursor = Cursors.Hand; tb.ForeColor = Color.Blue;
            tb.Font = new Font(tb.Font, FontStyle.Underline);
            tb.Click += (s, e) => ShowBrowser();
            return tb;
        }
        protected internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (InnerControl is TextBox tb) { tb.ReadOnly = true; tb.ForeColor = Properties.LinkColor; }
        }
        protected override string GetEditText(object value) => string.IsNullOrEmpty(Properties.Caption) ? base.GetEditText(value) : Properties.Caption;

        public void ShowBrowser() => ShowBrowser(EditValue);
        protected virtual void ShowBrowser(object link)
        {
            var e = new OpenLinkEventArgs(link);
            Properties.RaiseOpenLink(this, e);
            OpenLink?.Invoke(this, e);
            if (e.Handled || e.EditValue == null) return;
            var target = Convert.ToString(e.EditValue, CultureInfo.CurrentCulture);
            try { System.Diagnostics.Process.Start(target); } catch (Exception) { }
        }
    }
}
