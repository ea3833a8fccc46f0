// Stand-in for DevExpress (written for this project): labels, buttons, panels and split containers of DevExpress.XtraEditors.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>A Label with an Appearance, optional HTML-like markup (tags are dropped when drawn) and an optional line.</summary>
    public class LabelControl : Label, ISupportLookAndFeel
    {
        readonly ControlExtras extras;
        LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
        bool allowHtml, lineVisible;

        public LabelControl()
        {
            extras = new ControlExtras(this);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance();
            AppearanceDisabled = new AppearanceObject();
            AppearanceHovered = new AppearanceObject();
            // The disabled, hovered and pressed appearances are created but nothing in this stub
            // reads them, so the label looks the same in every state, unlike DevExpress, which
            // applies each of them in its state.
            AppearancePressed = new AppearanceObject();
            AutoSize = true;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public AppearanceObject Appearance { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public AppearanceObject AppearanceDisabled { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public AppearanceObject AppearanceHovered { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public AppearanceObject AppearancePressed { get; }
        public UserLookAndFeel LookAndFeel => extras.LookAndFeel;
        bool ISupportLookAndFeel.IgnoreChildren => false;
        public SuperToolTip SuperTip { get => extras.SuperTip; set => extras.SuperTip = value; }
        public string ToolTip { get => extras.ToolTip; set => extras.ToolTip = value; }
        public ToolTipController ToolTipController { get => extras.ToolTipController; set => extras.ToolTipController = value; }
        public string ToolTipTitle { get => extras.ToolTipTitle; set => extras.ToolTipTitle = value; }
        public bool ShowToolTips { get; set; } = true;
        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        BorderStyles borderStyle;
        /// <summary>
        /// With this on, the stub strips every tag and draws plain text, so bold, italic, color and
        /// other formatting in the markup is lost, unlike DevExpress, which renders that
        /// formatting.
        /// </summary>
        public bool AllowHtmlString { get => allowHtml; set { allowHtml = value; AdjustSize(); Invalidate(); } }
        public bool LineVisible { get => lineVisible; set { lineVisible = value; Invalidate(); } }
        public LabelLineOrientation LineOrientation { get; set; }
        public LineLocation LineLocation { get; set; }
        /// <summary>
        /// LineStyle is only stored: the line is always drawn solid with a plain pen, unlike
        /// DevExpress, which draws the chosen line style.
        /// </summary>
        public LineStyle LineStyle { get; set; }
        public Color LineColor { get; set; }
        /// <summary>
        /// ImageAlignToText is stored but never read here, so it does not move the image relative
        /// to the text as it does in DevExpress.
        /// </summary>
        public ImageAlignToText ImageAlignToText { get; set; }

        /// <summary>Default/Horizontal size to the text; Vertical keeps the width and grows the height; None keeps the size.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; AdjustSize(); }
        }

        void ApplyAppearance()
        {
            ControlExtras.ApplyAppearance(this, Appearance);
            if (Appearance.Image != null) Image = Appearance.Image;
            var t = Appearance.TextOptions;
            if (Appearance.Options.UseTextOptions)
            {
                int v = t.VAlignment == VertAlignment.Center ? 1 : t.VAlignment == VertAlignment.Bottom ? 2 : 0;
                int h = t.HAlignment == HorzAlignment.Center ? 1 : t.HAlignment == HorzAlignment.Far ? 2 : 0;
                TextAlign = (ContentAlignment)(1 << (v * 4 + h));
            }
            AdjustSize();
            Invalidate();
        }

        internal static string StripTags(string text) => text == null ? "" : Regex.Replace(text, "<[^>]*>", "");
        string ShownText => allowHtml ? StripTags(Text) : Text;

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); AdjustSize(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); AdjustSize(); }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); if (autoSizeMode == LabelAutoSizeMode.Vertical) AdjustSize(); }

        bool adjusting;
        void AdjustSize()
        {
            if (adjusting || autoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0) return;
            adjusting = true;
            try
            {
                var sz = TextRenderer.MeasureText(ShownText, Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
                Height = sz.Height + Padding.Vertical;
            }
            finally { adjusting = false; }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            if (!allowHtml) return base.GetPreferredSize(proposedSize);
            var sz = TextRenderer.MeasureText(ShownText, Font);
            return new Size(sz.Width + Padding.Horizontal, sz.Height + Padding.Vertical);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!allowHtml && !lineVisible && autoSizeMode != LabelAutoSizeMode.Vertical) { base.OnPaint(e); return; }
            var r = ClientRectangle;
            var flags = TextFormatFlags.WordBreak;
            var h = Appearance.TextOptions.HAlignment;
            if (h == HorzAlignment.Far) flags |= TextFormatFlags.Right; else if (h == HorzAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
            if (Appearance.TextOptions.VAlignment == VertAlignment.Center) flags |= TextFormatFlags.VerticalCenter;
            else if (Appearance.TextOptions.VAlignment == VertAlignment.Bottom) flags |= TextFormatFlags.Bottom;
            string text = ShownText;
            TextRenderer.DrawText(e.Graphics, text, Font, r, Enabled ? ForeColor : SystemColors.GrayText, flags);
            if (lineVisible)
            {
                var ts = TextRenderer.MeasureText(text, Font);
                using (var pen = new Pen(LineColor.IsEmpty ? SystemColors.ControlDark : LineColor))
                {
                    if (LineOrientation == LabelLineOrientation.Vertical) e.Graphics.DrawLine(pen, r.Width / 2, 0, r.Width / 2, r.Height);
                    else
                    {
                        int y = LineLocation == LineLocation.Bottom ? r.Bottom - 1 : LineLocation == LineLocation.Top ? 0 : r.Height / 2;
                        int x = string.IsNullOrEmpty(text) || LineLocation == LineLocation.Bottom || LineLocation == LineLocation.Top ? 0 : Math.Min(r.Width, ts.Width + 4);
                        e.Graphics.DrawLine(pen, x, y, r.Width, y);
                    }
                }
            }
        }
    }

    /// <summary>A Button with an Appearance, images from an ImageCollection/ImageList and look-and-feel settings.</summary>
    public class SimpleButton : Button, ISupportLookAndFeel, ISupportInitialize
    {
        readonly ControlExtras extras;
        object imageList;
        int imageIndex = -1;
        ImageLocation imageLocation;

        public SimpleButton()
        {
            extras = new ControlExtras(this);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => { ControlExtras.ApplyAppearance(this, Appearance); if (Appearance.Image != null) base.Image = Appearance.Image; };
            AppearanceDisabled = new AppearanceObject();
            AppearanceHovered = new AppearanceObject();
            // As in LabelControl, these three appearances are never applied in this stub, so the
            // button does not change its look when disabled, hovered or pressed, unlike
            // DevExpress.
            AppearancePressed = new AppearanceObject();
            UseVisualStyleBackColor = true;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public AppearanceObject Appearance { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public AppearanceObject AppearanceDisabled { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public AppearanceObject AppearanceHovered { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public AppearanceObject AppearancePressed { get; }
        public UserLookAndFeel LookAndFeel => extras.LookAndFeel;
        bool ISupportLookAndFeel.IgnoreChildren => false;
        public SuperToolTip SuperTip { get => extras.SuperTip; set => extras.SuperTip = value; }
        public string ToolTip { get => extras.ToolTip; set => extras.ToolTip = value; }
        public string ToolTipTitle { get => extras.ToolTipTitle; set => extras.ToolTipTitle = value; }
        public ToolTipController ToolTipController { get => extras.ToolTipController; set => extras.ToolTipController = value; }
        public BorderStyles ButtonStyle { get; set; }
        public bool AllowFocus { get => GetStyle(ControlStyles.Selectable); set { SetStyle(ControlStyles.Selectable, value); TabStop = value; } }
        /// <summary>
        /// AllowHtmlDraw is only stored: the WinForms Button draws its Text as given, tags
        /// included, unlike DevExpress, which renders the markup when this is on.
        /// </summary>
        public DefaultBoolean AllowHtmlDraw { get; set; }
        public PaintStyles PaintStyle { get; set; }

        public ImageLocation ImageLocation
        {
            get => imageLocation;
            set
            {
                imageLocation = value;
                switch (value)
                {
                    case ImageLocation.MiddleLeft: ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; break;
                    case ImageLocation.MiddleRight: ImageAlign = ContentAlignment.MiddleRight; TextImageRelation = TextImageRelation.TextBeforeImage; break;
                    case ImageLocation.TopCenter: ImageAlign = ContentAlignment.TopCenter; TextImageRelation = TextImageRelation.ImageAboveText; break;
                    case ImageLocation.BottomCenter: ImageAlign = ContentAlignment.BottomCenter; TextImageRelation = TextImageRelation.TextAboveImage; break;
                    case ImageLocation.MiddleCenter: ImageAlign = ContentAlignment.MiddleCenter; TextImageRelation = TextImageRelation.Overlay; break;
                    default: ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; break;
                }
            }
        }

        /// <summary>An ImageCollection or ImageList; ImageIndex picks the shown image.</summary>
        public new object ImageList { get => imageList; set { imageList = value; UpdateImage(); } }
        public new int ImageIndex { get => imageIndex; set { imageIndex = value; UpdateImage(); } }
        void UpdateImage() { var img = ImageCollection.GetImageListImage(imageList, imageIndex); if (img != null) base.Image = img; }

        public new Image Image
        {
            get => base.Image;
            set { base.Image = value; if (value != null && imageLocation == ImageLocation.Default) { ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; } }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public enum PaintStyles { Default, Light }

    /// <summary>A SimpleButton that opens its DropDownControl (a popup menu) from its arrow, or from any click when it has no Click handler.</summary>
    public class DropDownButton : SimpleButton
    {
        IDXDropDownControl dropDown;
        public DropDownButton() { TextImageRelation = TextImageRelation.ImageBeforeText; }
        public IDXDropDownControl DropDownControl { get => dropDown; set { dropDown = value; Invalidate(); } }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public bool ActAsDropDown { get; set; }
        public IDXMenuManager MenuManager { get; set; }
        public event EventHandler ArrowButtonClick;
        public event EventHandler ShowDropDownControl;

        const int ArrowWidth = 16;
        bool InArrow(Point p) => DropDownArrowStyle != DropDownArrowStyle.Hide && p.X >= Width - ArrowWidth;

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (mevent.Button == MouseButtons.Left && (ActAsDropDown || InArrow(mevent.Location)) && ClientRectangle.Contains(mevent.Location))
            {
                ArrowButtonClick?.Invoke(this, EventArgs.Empty);
                ShowDropDown();
                return;
            }
            base.OnMouseUp(mevent);
        }

        public void ShowDropDown()
        {
            if (dropDown == null) return;
            ShowDropDownControl?.Invoke(this, EventArgs.Empty);
            dropDown.Show(MenuManager, this, new Point(0, Height));
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (DropDownArrowStyle == DropDownArrowStyle.Hide) return;
            int x = Width - ArrowWidth / 2 - 2, y = Height / 2;
            pevent.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) });
        }
    }

    /// <summary>A Panel with DevExpress border styles, an Appearance and look-and-feel settings.</summary>
    public class PanelControl : Panel, ISupportLookAndFeel, ISupportInitialize
    {
        readonly ControlExtras extras;
        BorderStyles borderStyle;

        public PanelControl()
        {
            extras = new ControlExtras(this);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => { ControlExtras.ApplyAppearance(this, Appearance); Invalidate(); };
            SetStyle(ControlStyles.ResizeRedraw, true);
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel => extras.LookAndFeel;
        bool ISupportLookAndFeel.IgnoreChildren => false;
        public SuperToolTip SuperTip { get => extras.SuperTip; set => extras.SuperTip = value; }
        public ToolTipController ToolTipController { get => extras.ToolTipController; set => extras.ToolTipController = value; }

        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    /// <summary>A PanelControl with a caption bar at the top and optional header buttons.</summary>
    public class GroupControl : PanelControl
    {
        bool showCaption = true;
        readonly FlowLayoutPanel headerButtons = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, BackColor = Color.Transparent, Margin = Padding.Empty, Padding = Padding.Empty };

        public GroupControl()
        {
            AppearanceCaption = new AppearanceObject();
            AppearanceCaption.Changed += (s, e) => { UpdatePadding(); Invalidate(); };
            CustomHeaderButtons = new ButtonsPanelControl.BaseButtonCollection();
            CustomHeaderButtons.CollectionChanged += (s, e) => RebuildHeaderButtons();
            Controls.Add(headerButtons);
            headerButtons.Visible = false;
            UpdatePadding();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public AppearanceObject AppearanceCaption { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public ButtonsPanelControl.BaseButtonCollection CustomHeaderButtons { get; }
        public bool ShowCaption { get => showCaption; set { showCaption = value; UpdatePadding(); Invalidate(); } }
        /// <summary>
        /// CaptionLocation is only stored: UpdatePadding and OnPaint always place the caption bar
        /// at the top, unlike DevExpress, which can put the caption on any side.
        /// </summary>
        public Locations CaptionLocation { get; set; }
        public Image CaptionImage { get; set; }
        /// <summary>
        /// This setting is ignored: OnLayout always puts the header buttons at the right end of the
        /// top caption bar.
        /// </summary>
        public GroupElementLocation CustomHeaderButtonsLocation { get; set; }
        public event DevExpress.XtraBars.Docking2010.BaseButtonEventHandler CustomButtonClick;
        public event DevExpress.XtraBars.Docking2010.BaseButtonEventHandler CustomButtonChecked;
        public event DevExpress.XtraBars.Docking2010.BaseButtonEventHandler CustomButtonUnchecked;

        int CaptionHeight => showCaption ? (AppearanceCaption.IsFontSet ? AppearanceCaption.Font : Font).Height + 8 : 0;

        void UpdatePadding() { Padding = new Padding(2, 2 + CaptionHeight, 2, 2); }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); UpdatePadding(); }
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            headerButtons.Location = new Point(Math.Max(0, ClientSize.Width - headerButtons.Width - 2), Math.Max(0, (CaptionHeight - headerButtons.Height) / 2));
            headerButtons.BringToFront();
        }

        void RebuildHeaderButtons()
        {
            foreach (Control c in headerButtons.Controls.Cast<Control>().ToList()) c.Dispose();
            headerButtons.Controls.Clear();
            foreach (var bb in CustomHeaderButtons)
            {
                if (!(bb is ButtonsPanelControl.GroupBoxButton gb) || !gb.Visible) continue;
                var b = new Button { Text = gb.Image == null ? gb.Caption : "", Image = gb.Image, AutoSize = gb.Image == null, Size = new Size(20, 18), Margin = new Padding(1, 0, 1, 0), FlatStyle = FlatStyle.Flat, TabStop = false, Enabled = gb.Enabled };
                b.FlatAppearance.BorderSize = 0;
                if (!string.IsNullOrEmpty(gb.ToolTip) || !string.IsNullOrEmpty(gb.Caption)) new ToolTip().SetToolTip(b, string.IsNullOrEmpty(gb.ToolTip) ? gb.Caption : gb.ToolTip);
                b.Click += (s, e) =>
                {
                    var args = new DevExpress.XtraBars.Docking2010.BaseButtonEventArgs(gb);
                    if (gb.Style == DevExpress.XtraBars.Docking2010.ButtonStyle.CheckButton) { gb.Checked = !gb.Checked; (gb.Checked ? CustomButtonChecked : CustomButtonUnchecked)?.Invoke(this, args); }
                    CustomButtonClick?.Invoke(this, args);
                };
                gb.Changed = () => { b.Enabled = gb.Enabled; b.Visible = gb.Visible; };
                headerButtons.Controls.Add(b);
            }
            headerButtons.Visible = headerButtons.Controls.Count > 0;
            PerformLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!showCaption) return;
            var r = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
            var back = AppearanceCaption.Options.UseBackColor && !AppearanceCaption.BackColor.IsEmpty ? AppearanceCaption.BackColor : SystemColors.ControlLight;
            using (var b = new SolidBrush(back)) e.Graphics.FillRectangle(b, r);
            int x = 4;
            if (CaptionImage != null) { e.Graphics.DrawImage(CaptionImage, x, (r.Height - CaptionImage.Height) / 2); x += CaptionImage.Width + 4; }
            var font = AppearanceCaption.IsFontSet ? AppearanceCaption.Font : Font;
            var fore = AppearanceCaption.Options.UseForeColor && !AppearanceCaption.ForeColor.IsEmpty ? AppearanceCaption.ForeColor : ForeColor;
            TextRenderer.DrawText(e.Graphics, Text, font, new Rectangle(x, 0, r.Width - x, r.Height), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, r.Bottom - 1, r.Width, r.Bottom - 1);
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text { get => base.Text; set => base.Text = value; }
    }

    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    /// <summary>One side of a SplitContainerControl.</summary>
    public class SplitGroupPanel : GroupControl
    {
        public SplitGroupPanel() { ShowCaption = false; BorderStyle = BorderStyles.NoBorder; }
    }

    /// <summary>Two panels with a movable splitter (a WinForms SplitContainer inside).</summary>
    public class SplitContainerControl : BaseControl
    {
        readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
        int splitterPosition = 100;
        SplitFixedPanel fixedPanel = SplitFixedPanel.Panel1;
        SplitPanelVisibility visibility;
        bool horizontal = true, collapsed;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel { Dock = DockStyle.Fill };
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(Panel1);
            split.Panel2.Controls.Add(Panel2);
            split.SplitterMoved += (s, e) => { splitterPosition = fixedPanel == SplitFixedPanel.Panel2 ? Extent - split.SplitterDistance - split.SplitterWidth : split.SplitterDistance; SplitterPositionChanged?.Invoke(this, EventArgs.Empty); SplitterMoved?.Invoke(this, EventArgs.Empty); };
            Controls.Add(split);
            Size = new Size(200, 100);
        }

        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }
        public event EventHandler SplitterPositionChanged;
        public event EventHandler SplitterMoved;
        public event EventHandler SplitGroupPanelCollapsed;
        public event EventHandler SplitGroupPanelCollapsing;

        int Extent => horizontal ? split.Width : split.Height;

        public bool Horizontal { get => horizontal; set { horizontal = value; split.Orientation = value ? Orientation.Vertical : Orientation.Horizontal; ApplyPosition(); } }
        public int SplitterPosition { get => splitterPosition; set { splitterPosition = value; ApplyPosition(); } }
        public SplitFixedPanel FixedPanel { get => fixedPanel; set { fixedPanel = value; split.FixedPanel = value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : System.Windows.Forms.FixedPanel.None; ApplyPosition(); } }
        public bool IsSplitterFixed { get => split.IsSplitterFixed; set => split.IsSplitterFixed = value; }
        public SplitPanelVisibility PanelVisibility
        {
            get => visibility;
            set { visibility = value; split.Panel1Collapsed = value == SplitPanelVisibility.Panel2; split.Panel2Collapsed = value == SplitPanelVisibility.Panel1; }
        }
        public SplitFixedPanel CollapsePanel { get; set; }
        public bool Collapsed
        {
            get => collapsed;
            set
            {
                if (collapsed == value) return;
                SplitGroupPanelCollapsing?.Invoke(this, EventArgs.Empty);
                collapsed = value;
                var p = CollapsePanel == SplitFixedPanel.None ? fixedPanel : CollapsePanel;
                split.Panel1Collapsed = value && p == SplitFixedPanel.Panel1 || visibility == SplitPanelVisibility.Panel2;
                split.Panel2Collapsed = value && p == SplitFixedPanel.Panel2 || visibility == SplitPanelVisibility.Panel1;
                SplitGroupPanelCollapsed?.Invoke(this, EventArgs.Empty);
            }
        }
        public bool ShowCaption { get; set; }

        void ApplyPosition()
        {
            int ext = Extent;
            if (ext <= split.SplitterWidth + 2) return;
            int d = fixedPanel == SplitFixedPanel.Panel2 ? ext - splitterPosition - split.SplitterWidth : splitterPosition;
            d = Math.Max(split.Panel1MinSize, Math.Min(ext - split.Panel2MinSize - split.SplitterWidth, d));
            try { if (d > 0 && split.SplitterDistance != d) split.SplitterDistance = d; } catch (InvalidOperationException) { } catch (ArgumentException) { }
        }

        protected override void OnLayout(LayoutEventArgs levent) { base.OnLayout(levent); ApplyPosition(); }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); ApplyPosition(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ApplyPosition(); }

        public override string Text { get => base.Text; set => base.Text = value; }
    }

    public class SplitterControl : Splitter, ISupportLookAndFeel
    {
        readonly ControlExtras extras;
        public SplitterControl() { extras = new ControlExtras(this); }
        public UserLookAndFeel LookAndFeel => extras.LookAndFeel;
        bool ISupportLookAndFeel.IgnoreChildren => false;
    }
}

namespace DevExpress.XtraEditors.ButtonPanel
{
    public enum ImageLocation { Default, BeforeText, AfterText, AboveText, BelowText }

    /// <summary>Settings of a header button (GroupControl.CustomHeaderButtons).</summary>
    public interface IButtonProperties
    {
        string Caption { get; set; }
        Image Image { get; set; }
        bool Visible { get; set; }
        bool Enabled { get; set; }
        object Tag { get; set; }
        string ToolTip { get; set; }
        bool Checked { get; set; }
        DevExpress.XtraBars.Docking2010.ButtonStyle Style { get; set; }
    }
    public interface IBaseButton { IButtonProperties Properties { get; } }
    public interface IButton : IBaseButton { }
}

namespace DevExpress.XtraBars.Docking2010
{
    using DevExpress.XtraEditors.ButtonPanel;

    public enum ButtonStyle { PushButton, CheckButton }

    public class BaseButtonEventArgs : EventArgs
    {
        public BaseButtonEventArgs(IBaseButton button) { Button = button; }
        public IBaseButton Button { get; }
    }
    public delegate void BaseButtonEventHandler(object sender, BaseButtonEventArgs e);
}

namespace DevExpress.XtraEditors.ButtonsPanelControl
{
    using System.Collections.ObjectModel;
    using DevExpress.XtraBars.Docking2010;
    using DevExpress.XtraEditors.ButtonPanel;

    public class BaseButtonCollection : Collection<IBaseButton>
    {
        public event EventHandler CollectionChanged;
        public void AddRange(IBaseButton[] buttons) { foreach (var b in buttons) Items.Add(b); CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void InsertItem(int index, IBaseButton item) { base.InsertItem(index, item); CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); CollectionChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A button in a GroupControl caption; its Properties.Tag tells the handler which one was clicked.</summary>
    public class GroupBoxButton : IButton, IButtonProperties
    {
        bool visible = true, enabled = true;
        internal Action Changed;
        public GroupBoxButton() { }
        public GroupBoxButton(string caption) { Caption = caption; }
        public GroupBoxButton(string caption, Image image) : this(caption) { Image = image; }
        public GroupBoxButton(string caption, Image image, int imageIndex, ImageLocation imageLocation, ButtonStyle style, string toolTip, bool useCaption, int width, bool visible, SuperToolTip superTip, bool useImage, bool isChecked, bool enabled, object image2, object tag, int groupIndex)
        {
            Caption = caption; Image = image; ImageIndex = imageIndex; ToolTip = toolTip; UseCaption = useCaption; Width = width; this.visible = visible;
            SuperTip = superTip; Checked = isChecked; this.enabled = enabled; Tag = tag; GroupIndex = groupIndex; Style = style;
        }
        public IButtonProperties Properties => this;
        public string Caption { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public string ToolTip { get; set; }
        public bool UseCaption { get; set; }
        public int Width { get; set; } = -1;
        public bool Visible { get => visible; set { visible = value; Changed?.Invoke(); } }
        public bool Enabled { get => enabled; set { enabled = value; Changed?.Invoke(); } }
        public SuperToolTip SuperTip { get; set; }
        public bool Checked { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// GroupIndex is only stored: the click handler in GroupControl toggles each check button
        /// on its own, unlike DevExpress, which lets only one checked button at a time among
        /// buttons that share a group index.
        /// </summary>
        public int GroupIndex { get; set; } = -1;
        public ButtonStyle Style { get; set; }
    }
}
