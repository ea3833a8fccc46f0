// Stand-in for DevExpress (written for this project): super tooltips and the tooltip controller of DevExpress.Utils.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public abstract class BaseToolTipItem
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public virtual string GetText() => "";
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public ToolTipItem() { }
        public string Text { get; set; }
        public Image Image { get; set; }
        public int LeftIndent { get; set; }
        public object Images { get; set; }
        public int ImageIndex { get; set; } = -1;
        public Image GetImage() => Image ?? ImageCollection.GetImageListImage(Images, ImageIndex);
        public DefaultBoolean AllowHtmlText { get; set; }
        public ToolTipIconType Icon { get; set; }
        public override string GetText() => Text ?? "";
    }

    public class ToolTipTitleItem : ToolTipItem { }
    public class ToolTipSeparatorItem : BaseToolTipItem { }

    public class ToolTipItemCollection : Collection<BaseToolTipItem>
    {
        public ToolTipItem Add(string text) { var i = new ToolTipItem { Text = text }; Add(i); return i; }
        public ToolTipTitleItem AddTitle(string text) { var i = new ToolTipTitleItem { Text = text }; Add(i); return i; }
        public ToolTipSeparatorItem AddSeparator() { var i = new ToolTipSeparatorItem(); Add(i); return i; }
        public void AddRange(IEnumerable<BaseToolTipItem> items) { foreach (var i in items) Add(i); }
    }

    public class SuperToolTipSetupArgs
    {
        public SuperToolTipSetupArgs() { }
        public ToolTipItem Title { get; } = new ToolTipTitleItem();
        public ToolTipItem Contents { get; } = new ToolTipItem();
        public ToolTipItem Footer { get; } = new ToolTipItem();
        public bool ShowFooterSeparator { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
    }

    /// <summary>A tooltip made of a title, text items and separators; shown as plain text by the owner.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
        public DefaultBoolean AllowHtmlText { get; set; }
        /// <summary>
        /// MaxWidth is stored but never used in this stub. DevExpress wraps the super tooltip to
        /// that width.
        /// </summary>
        public int MaxWidth { get; set; }
        public bool IsEmpty => Items.Count == 0;

        public void Setup(SuperToolTipSetupArgs args)
        {
            Items.Clear();
            if (!string.IsNullOrEmpty(args.Title.Text)) Items.Add(args.Title);
            if (!string.IsNullOrEmpty(args.Contents.Text)) Items.Add(args.Contents);
            if (!string.IsNullOrEmpty(args.Footer.Text))
            {
                if (args.ShowFooterSeparator) Items.Add(new ToolTipSeparatorItem());
                Items.Add(args.Footer);
            }
            AllowHtmlText = args.AllowHtmlText;
        }

        public override string ToString() => string.Join(Environment.NewLine, Items.OfType<ToolTipItem>().Select(i => i.GetText()).Where(t => t.Length > 0));
    }

    public enum ToolTipLocation { Default, BottomLeft, BottomRight, BottomCenter, TopLeft, TopRight, TopCenter, LeftTop, LeftBottom, LeftCenter, RightTop, RightBottom, RightCenter }
    public enum ToolTipType { Default, Standard, SuperTip, Flyout }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }
    public enum ToolTipIconSize { Small, Large }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo() { }
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public ToolTipControlInfo(object obj, string text, string title) : this(obj, text) { Title = title; }
        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipIconType IconType { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object selectedObject, ToolTipControlInfo info, Point controlMousePosition)
        { SelectedControl = control; SelectedObject = selectedObject; Info = info; ControlMousePosition = controlMousePosition; }
        public Control SelectedControl { get; }
        public object SelectedObject { get; set; }
        public ToolTipControlInfo Info { get; set; }
        public Point ControlMousePosition { get; }
    }
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public ToolTipControllerShowEventArgs() { }
        public string ToolTip { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipIconType IconType { get; set; }
        public bool ShowBeak { get; set; }
        public object SelectedObject { get; set; }
        public Control SelectedControl { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
    }

    /// <summary>Shows tooltips for controls through a WinForms ToolTip; asks GetActiveObjectInfo while the mouse moves.</summary>
    public class ToolTipController : Component, ISupportInitialize
    {
        static ToolTipController defaultController;
        readonly ToolTip tip = new ToolTip();
        readonly Dictionary<Control, string> texts = new Dictionary<Control, string>();
        readonly HashSet<Control> hooked = new HashSet<Control>();
        object lastObject;

        public ToolTipController() { }
        public ToolTipController(IContainer container) : this() { container?.Add(this); }

        public static ToolTipController DefaultController => defaultController ?? (defaultController = new ToolTipController());

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        /// <summary>
        /// In this stub BeforeShow is raised only by ShowHint, never for tooltips shown on mouse
        /// move through GetActiveObjectInfo. DevExpress raises it before each tooltip it shows.
        /// </summary>
        public event EventHandler<ToolTipControllerShowEventArgs> BeforeShow;

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool AllowHtmlText { get; set; }
        public bool Active { get => tip.Active; set => tip.Active = value; }
        public int InitialDelay { get => tip.InitialDelay; set => tip.InitialDelay = value; }
        public int AutoPopDelay { get => tip.AutoPopDelay; set => tip.AutoPopDelay = value; }
        public int ReshowDelay { get => tip.ReshowDelay; set => tip.ReshowDelay = value; }
        public bool ShowBeak { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipIconType IconType { get; set; }

        public void SetToolTip(Control control, string text) { texts[control] = text; tip.SetToolTip(control, text); }

        /// <summary>Lets a control ask GetActiveObjectInfo as the mouse moves over it.</summary>
        public void AddClientControl(Control control)
        {
            if (control == null || !hooked.Add(control)) return;
            control.MouseMove += (s, e) => { if (hooked.Contains(control)) AskActiveObject(control, e.Location); };
            control.MouseLeave += (s, e) => { if (hooked.Contains(control)) { lastObject = null; tip.Hide(control); } };
        }
        public void RemoveClientControl(Control control) { if (control != null) hooked.Remove(control); }

        void AskActiveObject(Control control, Point p)
        {
            if (GetActiveObjectInfo == null) return;
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, null, null, p);
            GetActiveObjectInfo(this, args);
            var info = args.Info;
            if (info == null) { if (lastObject != null) { lastObject = null; tip.Hide(control); } return; }
            if (Equals(info.Object, lastObject)) return;
            lastObject = info.Object;
            // This stub flattens a SuperTip to plain lines of text through a WinForms ToolTip.
            // ToolTipType, ToolTipLocation, IconType, ShowBeak and AllowHtmlText are ignored,
            // unlike DevExpress, which draws formatted super tooltips with icons.
            var text = info.SuperTip != null ? info.SuperTip.ToString() : (string.IsNullOrEmpty(info.Title) ? info.Text : info.Title + Environment.NewLine + info.Text);
            tip.Show(text ?? "", control, p.X + 12, p.Y + 16, AutoPopDelay > 0 ? AutoPopDelay : 5000);
        }

        public void ShowHint(ToolTipControllerShowEventArgs args, Point location)
        {
            BeforeShow?.Invoke(this, args);
            var owner = args.SelectedControl ?? Form.ActiveForm;
            if (owner == null) return;
            // When there is no SuperTip, this stub shows only args.ToolTip and drops args.Title.
            // DevExpress shows the title above the text.
            var text = args.SuperTip != null ? args.SuperTip.ToString() : args.ToolTip;
            var p = owner.PointToClient(location);
            tip.Show(text ?? "", owner, p.X, p.Y, 5000);
        }
        public void ShowHint(ToolTipControllerShowEventArgs args) => ShowHint(args, Cursor.Position);
        public void ShowHint(ToolTipControlInfo info) => ShowHint(new ToolTipControllerShowEventArgs { ToolTip = info.Text, Title = info.Title, SuperTip = info.SuperTip });
        public void ShowHint(string text) => ShowHint(new ToolTipControllerShowEventArgs { ToolTip = text });
        public void ShowHint(string text, Point location) => ShowHint(new ToolTipControllerShowEventArgs { ToolTip = text }, location);
        public void ShowHint(string text, string title, Control control) => ShowHint(new ToolTipControllerShowEventArgs { ToolTip = text, Title = title, SelectedControl = control });

        public void BeginInit() { }
        public void EndInit() { }
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }
}
