// Stand-in for DevExpress (written for this project): value formatting, shortcuts, mouse args and other small DevExpress.Utils types.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>How a value is shown: FormatType plus a .NET format string.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FormatInfo
    {
        public FormatInfo() { }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public IFormatProvider Format { get; set; }
        public bool IsEmpty => FormatType == FormatType.None && string.IsNullOrEmpty(FormatString);

        public virtual string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (FormatType == FormatType.Custom && Format is ICustomFormatter custom) return custom.Format(FormatString, value, Format);
            if (!string.IsNullOrEmpty(FormatString) && value is IFormattable f)
            {
                try { return FormatString.Contains("{") ? string.Format(Format ?? CultureInfo.CurrentCulture, FormatString, value) : f.ToString(FormatString, Format ?? CultureInfo.CurrentCulture); }
                catch (FormatException) { }
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
        public void Assign(FormatInfo source) { FormatType = source.FormatType; FormatString = source.FormatString; Format = source.Format; }
        public void Reset() { FormatType = FormatType.None; FormatString = ""; Format = null; }
    }

    public class KeyShortcut
    {
        public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);
        public KeyShortcut() : this(Keys.None) { }
        public KeyShortcut(Keys key) { Key = key; }
        public KeyShortcut(Shortcut shortcut) { Key = (Keys)shortcut; }
        public Keys Key { get; }
        public bool IsExist => Key != Keys.None;
        public bool IsEmpty => Key == Keys.None;
        public override string ToString()
        {
            if (Key == Keys.None) return "";
            return (string)TypeDescriptor.GetConverter(typeof(Keys)).ConvertTo(Key, typeof(string));
        }
        public override bool Equals(object obj) => obj is KeyShortcut k && k.Key == Key;
        public override int GetHashCode() => Key.GetHashCode();
    }

    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta, bool handled) : this(buttons, clicks, x, y, delta) { Handled = handled; }
        public bool Handled { get; set; }
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e) => e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        public static DXMouseEventArgs GetMouseArgs(Control control, EventArgs e)
        {
            if (e is MouseEventArgs m) return GetMouseArgs(m);
            var p = control.PointToClient(Control.MousePosition);
            return new DXMouseEventArgs(Control.MouseButtons, 1, p.X, p.Y, 0);
        }
    }

    /// <summary>A control that pops up a drop-down (e.g. a PopupMenu) for a DropDownButton.</summary>
    public interface IDXDropDownControl
    {
        void Show(IDXMenuManager manager, Control control, Point pos);
        void Hide();
        bool Visible { get; }
    }
    /// <summary>
    /// This interface has no members in this stub, unlike the DevExpress one, which declares the
    /// members a menu manager uses to show popup menus.
    /// </summary>
    public interface IDXMenuManager { }

    public interface IToolTipControlClient
    {
        ToolTipControlInfo GetObjectInfo(Point point);
        bool ShowToolTips { get; }
    }

    /// <summary>A modal-less "please wait" window with a caption, shown on creation and closed by the caller.</summary>
    public class WaitDialogForm : Form
    {
        readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        string caption = "", title = "";

        public WaitDialogForm() : this("", "") { }
        public WaitDialogForm(string caption) : this(caption, "") { }
        public WaitDialogForm(string caption, string title) : this(caption, title, new Size(260, 50)) { }
        public WaitDialogForm(string caption, Size size) : this(caption, "", size) { }
        public WaitDialogForm(string caption, string title, Size size) : this(caption, title, size, null) { }
        public WaitDialogForm(string caption, string title, Size size, Form parent)
        {
            FormBorderStyle = FormBorderStyle.FixedSingle; ControlBox = false; ShowInTaskbar = false; TopMost = true;
            StartPosition = parent == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
            ClientSize = size;
            Controls.Add(label);
            this.caption = caption ?? ""; this.title = title ?? "";
            UpdateText();
            Show(parent);
            Application.DoEvents();
        }

        public string Caption { get => caption; set { caption = value ?? ""; UpdateText(); } }
        public string Title { get => title; set { title = value ?? ""; UpdateText(); } }
        public void SetCaption(string newCaption) { Caption = newCaption; Application.DoEvents(); }
        void UpdateText() { label.Text = string.IsNullOrEmpty(title) ? caption : title + Environment.NewLine + caption; Text = title; }
    }
}
