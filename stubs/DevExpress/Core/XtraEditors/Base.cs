// Stand-in for DevExpress (written for this project): base controls of DevExpress.XtraEditors (BaseControl, BaseEdit, XtraForm, XtraUserControl, ...).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum LabelLineOrientation { Default, Horizontal, Vertical }
    public enum LineLocation { Default, Left, Top, Right, Bottom, Center }
    public enum LineStyle { Solid, Dash, Dot }
    public enum DropDownArrowStyle { Default, Show, Hide, SplitButton }
    public enum CaptionLocation { Default, Left, Top, Right, Bottom }

    /// <summary>Tooltip and look-and-feel settings shared by the stand-in's controls, whatever WinForms control they derive from.</summary>
    internal sealed class ControlExtras
    {
        readonly Control owner;
        ToolTip tip;
        string toolTip, toolTipTitle;
        SuperToolTip superTip;

        public ControlExtras(Control owner) { this.owner = owner; LookAndFeel = new UserLookAndFeel(owner); }
        public UserLookAndFeel LookAndFeel { get; }
        ToolTipController controller;
        /// <summary>A controller set here is asked (GetActiveObjectInfo) while the mouse moves over the control.</summary>
        public ToolTipController ToolTipController { get => controller; set { controller?.RemoveClientControl(owner); controller = value; controller?.AddClientControl(owner); Apply(); } }
        public string ToolTip { get => toolTip; set { toolTip = value; Apply(); } }
        public string ToolTipTitle { get => toolTipTitle; set { toolTipTitle = value; Apply(); } }
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; Apply(); } }

        void Apply()
        {
            string text = superTip != null && !superTip.IsEmpty ? superTip.ToString() : string.IsNullOrEmpty(toolTipTitle) ? toolTip : toolTipTitle + Environment.NewLine + toolTip;
            if (ToolTipController != null) { ToolTipController.SetToolTip(owner, text); return; }
            if (tip == null) { if (string.IsNullOrEmpty(text)) return; tip = new ToolTip(); owner.Disposed += (s, e) => tip.Dispose(); }
            tip.SetToolTip(owner, text);
        }

        /// <summary>Copies what an AppearanceObject says onto the WinForms control.</summary>
        public static void ApplyAppearance(Control c, AppearanceObject a)
        {
            if (a.Options.UseFont && a.IsFontSet) c.Font = a.Font;
            if (a.Options.UseForeColor && !a.ForeColor.IsEmpty) c.ForeColor = a.ForeColor;
            if (a.Options.UseBackColor && !a.BackColor.IsEmpty) c.BackColor = a.BackColor;
        }
    }

    /// <summary>Base of the stand-in's editors and panels: a Control with look-and-feel and tooltips.</summary>
    [ToolboxItem(false)]
    public class BaseControl : Control, ISupportLookAndFeel, ISupportInitialize, IToolTipControlClient
    {
        internal readonly ControlExtras extras;
        int initCount;

        public BaseControl() { extras = new ControlExtras(this); }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual UserLookAndFeel LookAndFeel => extras.LookAndFeel;
        bool ISupportLookAndFeel.IgnoreChildren => false;
        public virtual ToolTipController ToolTipController { get => extras.ToolTipController; set => extras.ToolTipController = value; }
        public virtual string ToolTip { get => extras.ToolTip; set => extras.ToolTip = value; }
        public virtual string ToolTipTitle { get => extras.ToolTipTitle; set => extras.ToolTipTitle = value; }
        public virtual SuperToolTip SuperTip { get => extras.SuperTip; set => extras.SuperTip = value; }
        public ToolTipIconType ToolTipIconType { get; set; }
        /// <summary>
        /// ShowToolTips is stored but never read here, so tooltips set through ToolTip or SuperTip
        /// still appear when it is false. In DevExpress, setting it to false hides them. The
        /// interface member below also always reports true.
        /// </summary>
        public bool ShowToolTips { get; set; } = true;
        /// <summary>
        /// BorderStyle is only stored in this stub and does not change how the control is drawn,
        /// unlike DevExpress, where it selects the editor's border.
        /// </summary>
        public virtual BorderStyles BorderStyle { get; set; }
        public bool IsInitializing => initCount > 0;

        public virtual void BeginInit() => initCount++;
        public virtual void EndInit() { if (initCount > 0 && --initCount == 0) OnEndInit(); }
        protected virtual void OnEndInit() { }
        public void LayoutChanged() => PerformLayout();

        bool IToolTipControlClient.ShowToolTips => true;
        /// <summary>
        /// This stub always returns null, and tooltips come instead from a WinForms ToolTip set up
        /// by ControlExtras. The DevExpress BaseControl answers with info built from its own
        /// ToolTip and SuperTip.
        /// </summary>
        ToolTipControlInfo IToolTipControlClient.GetObjectInfo(Point point) => null;
    }

    /// <summary>A BaseControl with an Appearance whose settings are applied to it.</summary>
    public class BaseStyleControl : BaseControl
    {
        public BaseStyleControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => OnAppearanceChanged();
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance { get; }
        protected virtual void OnAppearanceChanged() { ControlExtras.ApplyAppearance(this, Appearance); Invalidate(); }
    }

    /// <summary>
    /// Base of all editors: keeps EditValue, raises EditValueChanging/EditValueChanged and hosts one WinForms control
    /// (TextBox, ComboBox, CheckBox, ...) that shows and edits the value. Properties holds the editor's settings.
    /// </summary>
    public abstract class BaseEdit : BaseControl
    {
        object editValue;
        RepositoryItem properties;
        Control inner;
        int lockInner;
        bool modified;
        string errorText;
        ErrorProvider errorProvider;

        protected BaseEdit()
        {
            SetStyle(ControlStyles.Selectable, true);
            Size = DefaultSize;
        }

        protected override Size DefaultSize => new Size(100, 20);

        /// <summary>The editor's settings, created on first use by CreateRepositoryItem.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties
        {
            get
            {
                if (properties == null)
                {
                    properties = CreateRepositoryItem();
                    properties.SetOwnerEdit(this);
                }
                return properties;
            }
        }
        protected abstract RepositoryItem CreateRepositoryItem();
        public virtual string EditorTypeName => GetType().Name;

        /// <summary>The hosted WinForms control; created on first use.</summary>
        protected Control InnerControl
        {
            get
            {
                if (inner == null)
                {
                    inner = CreateInnerControl();
                    if (inner != null)
                    {
                        inner.Dock = DockStyle.Fill;
                        HookInner(inner);
                        Controls.Add(inner);
                        inner.BringToFront();
                        ApplyProperties();
                        lockInner++;
                        try { UpdateInnerValue(); } finally { lockInner--; }
                    }
                }
                return inner;
            }
        }
        protected bool HasInner => inner != null;
        protected abstract Control CreateInnerControl();

        protected override void OnCreateControl()
        {
            var c = InnerControl;
            // properties applied again, then the value shown again: a list editor refills its items here
            OnPropertiesChanged();
            base.OnCreateControl();
        }

        void HookInner(Control c)
        {
            c.KeyDown += (s, e) => OnKeyDown(e);
            c.KeyUp += (s, e) => OnKeyUp(e);
            c.KeyPress += (s, e) => OnKeyPress(e);
            c.Click += (s, e) => OnClick(e);
            c.DoubleClick += (s, e) => OnDoubleClick(e);
            c.MouseDown += (s, e) => OnMouseDown(Translate(c, e));
            c.MouseUp += (s, e) => OnMouseUp(Translate(c, e));
            c.MouseMove += (s, e) => OnMouseMove(Translate(c, e));
            c.MouseClick += (s, e) => OnMouseClick(Translate(c, e));
            c.MouseDoubleClick += (s, e) => OnMouseDoubleClick(Translate(c, e));
            c.MouseEnter += (s, e) => OnMouseEnter(e);
            c.MouseLeave += (s, e) => OnMouseLeave(e);
            c.MouseWheel += (s, e) => OnMouseWheel(Translate(c, e));
            c.PreviewKeyDown += (s, e) => OnPreviewKeyDown(e);
            c.DragEnter += (s, e) => OnDragEnter(e);
            c.DragDrop += (s, e) => OnDragDrop(e);
            c.DragOver += (s, e) => OnDragOver(e);
            c.AllowDrop = AllowDrop;
            if (ContextMenuStrip != null) c.ContextMenuStrip = ContextMenuStrip;
        }
        MouseEventArgs Translate(Control c, MouseEventArgs e) => new DXMouseEventArgs(e.Button, e.Clicks, e.X + c.Left, e.Y + c.Top, e.Delta);

        protected override void OnContextMenuStripChanged(EventArgs e) { base.OnContextMenuStripChanged(e); if (inner != null) inner.ContextMenuStrip = ContextMenuStrip; }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (inner != null && inner.CanFocus) inner.Focus(); }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); Invalidate(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); if (inner != null) inner.Font = Font; }
        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); if (inner != null) inner.ForeColor = ForeColor; }
        protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); if (inner != null && BackColor.A == 255) inner.BackColor = BackColor; }

        /// <summary>Applies Properties (read-only, appearance, ...) to the hosted control; editors add their own settings.</summary>
        protected internal virtual void ApplyProperties()
        {
            if (inner == null || properties == null) return;
            var a = properties.Appearance;
            if (a.Options.UseFont && a.IsFontSet) inner.Font = a.Font;
            if (a.Options.UseForeColor && !a.ForeColor.IsEmpty) inner.ForeColor = a.ForeColor;
            if (a.Options.UseBackColor && !a.BackColor.IsEmpty) inner.BackColor = a.BackColor;
        }

        /// <summary>Called by the repository item when one of its settings changed.</summary>
        protected internal virtual void OnPropertiesChanged() { if (inner != null) { lockInner++; try { ApplyProperties(); UpdateInnerValue(); } finally { lockInner--; } } }

        /// <summary>Shows the current EditValue in the hosted control.</summary>
        protected virtual void UpdateInnerValue() { }
        protected bool IsInnerLocked => lockInner > 0;

        /// <summary>For hosted controls: the user changed the value there.</summary>
        protected void SetValueFromInner(object value)
        {
            if (lockInner > 0) return;
            lockInner++;
            try { EditValue = value; } finally { lockInner--; }
        }

        [Bindable(true)]
        public virtual object EditValue
        {
            get => editValue;
            set
            {
                value = ConvertEditValue(value);
                if (Equals(editValue, value)) { if (lockInner == 0 && inner != null) { lockInner++; try { UpdateInnerValue(); } finally { lockInner--; } } return; }
                var args = new ChangingEventArgs(editValue, value);
                OnEditValueChanging(args);
                if (args.Cancel) { lockInner++; try { UpdateInnerValue(); } finally { lockInner--; } return; }
                editValue = args.NewValue;
                // Here any accepted change marks the editor modified and later raises Modified,
                // including values set from code. In DevExpress, IsModified and Modified follow
                // only edits made by the user.
                modified = true;
                if (inner != null && lockInner == 0) { lockInner++; try { UpdateInnerValue(); } finally { lockInner--; } }
                else if (inner == null && IsHandleCreated) { var c = InnerControl; }
                OnEditValueChanged();
            }
        }

        /// <summary>Lets an editor bring a value into its own type (e.g. decimal for SpinEdit).</summary>
        protected virtual object ConvertEditValue(object value) => value;

        public object OldEditValue { get; private set; }
        public bool IsModified { get => modified; set => modified = value; }
        public bool ReadOnly { get => Properties.ReadOnly; set => Properties.ReadOnly = value; }
        public IDXMenuManager MenuManager { get; set; }

        public event ConvertEditValueEventHandler ParseEditValue { add => Properties.ParseEditValue += value; remove => Properties.ParseEditValue -= value; }
        public event ConvertEditValueEventHandler FormatEditValue { add => Properties.FormatEditValue += value; remove => Properties.FormatEditValue -= value; }
        public event CustomDisplayTextEventHandler CustomDisplayText { add => Properties.CustomDisplayText += value; remove => Properties.CustomDisplayText -= value; }

        public event ChangingEventHandler EditValueChanging;
        public event EventHandler EditValueChanged;
        public event EventHandler Modified;
        public event InvalidValueExceptionEventHandler InvalidValue;

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            OldEditValue = e.OldValue;
            Properties.RaiseEditValueChanging(this, e);
            EditValueChanging?.Invoke(this, e);
        }
        protected virtual void OnEditValueChanged()
        {
            Properties.RaiseEditValueChanged(this, EventArgs.Empty);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            Modified?.Invoke(this, EventArgs.Empty);
            base.OnTextChanged(EventArgs.Empty);
        }

        public override string Text
        {
            get => Properties.GetDisplayText(EditValue);
            set => EditValue = value;
        }

        public virtual string ErrorText
        {
            get => errorText;
            set
            {
                errorText = value;
                // This stub shows the error through a WinForms ErrorProvider icon placed beside
                // the control, and ErrorType is ignored. DevExpress draws an error icon inside the
                // editor's own bounds, chosen by ErrorType.
                if (errorProvider == null) { if (string.IsNullOrEmpty(value)) return; errorProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink }; Disposed += (s, e) => errorProvider.Dispose(); }
                errorProvider.SetError(this, value ?? "");
            }
        }
        public DXErrorProvider.ErrorType ErrorType { get; set; }

        public virtual bool DoValidate() { var e = new CancelEventArgs(); OnValidating(e); if (!e.Cancel) OnValidated(EventArgs.Empty); return !e.Cancel; }
        public virtual bool DoValidate(PopupCloseMode mode) => DoValidate();
        public virtual void Reset() => EditValue = null;
        public virtual void SelectAll() { }

        protected internal void RaiseInvalidValue(InvalidValueExceptionEventArgs e) => InvalidValue?.Invoke(this, e);
    }

    /// <summary>A Form with DevExpress look-and-feel settings.</summary>
    public class XtraForm : Form, ISupportLookAndFeel
    {
        readonly ControlExtras extras;
        public XtraForm()
        {
            extras = new ControlExtras(this);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ControlExtras.ApplyAppearance(this, Appearance);
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UserLookAndFeel LookAndFeel => extras.LookAndFeel;
        bool ISupportLookAndFeel.IgnoreChildren => false;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance { get; }
        /// <summary>
        /// AllowMdiBar and AllowFormGlass are only stored here and have no effect on the form.
        /// </summary>
        public bool AllowMdiBar { get; set; }
        public bool AllowFormGlass { get; set; }
        /// <summary>
        /// HtmlText is copied into Text unchanged, so any markup shows as literal characters in the
        /// caption. In DevExpress it is rendered as a formatted caption.
        /// </summary>
        public string HtmlText { get => Text; set => Text = value; }
        /// <summary>The form's background picture and its layout, as the designer stores them.</summary>
        public Image BackgroundImageStore { get => BackgroundImage; set => BackgroundImage = value; }
        public ImageLayout BackgroundImageLayoutStore { get => BackgroundImageLayout; set => BackgroundImageLayout = value; }
    }

    /// <summary>A UserControl with DevExpress look-and-feel settings.</summary>
    public class XtraUserControl : UserControl, ISupportLookAndFeel
    {
        readonly ControlExtras extras;
        public XtraUserControl()
        {
            extras = new ControlExtras(this);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ControlExtras.ApplyAppearance(this, Appearance);
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UserLookAndFeel LookAndFeel => extras.LookAndFeel;
        bool ISupportLookAndFeel.IgnoreChildren => false;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance { get; }
        public ToolTipController ToolTipController { get => extras.ToolTipController; set => extras.ToolTipController = value; }
        public SuperToolTip SuperTip { get => extras.SuperTip; set => extras.SuperTip = value; }
    }

    public class XtraScrollEventArgs : ScrollEventArgs
    {
        public XtraScrollEventArgs(ScrollEventType type, int newValue) : base(type, newValue) { }
        public XtraScrollEventArgs(ScrollEventType type, int oldValue, int newValue, ScrollOrientation orientation) : base(type, oldValue, newValue, orientation) { }
    }
    public delegate void XtraScrollEventHandler(object sender, XtraScrollEventArgs e);

    /// <summary>A scrolling panel (AutoScroll on by default).</summary>
    public class XtraScrollableControl : ScrollableControl, ISupportLookAndFeel, ISupportInitialize
    {
        readonly ControlExtras extras;
        public XtraScrollableControl()
        {
            extras = new ControlExtras(this);
            AutoScroll = true;
            SetStyle(ControlStyles.ContainerControl, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ControlExtras.ApplyAppearance(this, Appearance);
        }
        public UserLookAndFeel LookAndFeel => extras.LookAndFeel;
        bool ISupportLookAndFeel.IgnoreChildren => false;
        public AppearanceObject Appearance { get; }
        public new event XtraScrollEventHandler Scroll;
        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            Scroll?.Invoke(this, new XtraScrollEventArgs(se.Type, se.OldValue, se.NewValue, se.ScrollOrientation));
        }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
