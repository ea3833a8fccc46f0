// Stand-in for DevExpress (written for this project): splash screens (XtraSplashScreen), wait forms and the progress panel (XtraWaitForm), layout control (XtraLayout).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWaitForm
{
    /// <summary>An animated "please wait" panel with a caption and a description.</summary>
    public class ProgressPanel : DevExpress.XtraEditors.BaseStyleControl
    {
        readonly ProgressBar bar = new ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 50, Width = 40, Height = 12 };
        string caption = "Please Wait", description = "Loading ...";

        public ProgressPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            AppearanceCaption = new AppearanceObject(); AppearanceCaption.Changed += (s, e) => Invalidate();
            AppearanceDescription = new AppearanceObject(); AppearanceDescription.Changed += (s, e) => Invalidate();
            Controls.Add(bar);
            Size = new Size(246, 66);
        }

        public AppearanceObject AppearanceCaption { get; }
        public AppearanceObject AppearanceDescription { get; }
        public string Caption { get => caption; set { caption = value; Invalidate(); } }
        public string Description { get => description; set { description = value; Invalidate(); } }
        public bool ShowCaption { get; set; } = true;
        public bool ShowDescription { get; set; } = true;
        /// <summary>
        /// The value is only stored. The panel always shows the same marquee ProgressBar, whereas
        /// DevExpress draws the animation this property selects.
        /// </summary>
        public WaitAnimationType WaitAnimationType { get; set; }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            bar.Location = new Point(8, Math.Max(0, (Height - bar.Height) / 2));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = bar.Right + 10;
            var capFont = AppearanceCaption.IsFontSet ? AppearanceCaption.Font : new Font(Font.FontFamily, 12f);
            var descFont = AppearanceDescription.IsFontSet ? AppearanceDescription.Font : Font;
            int total = (ShowCaption ? capFont.Height : 0) + (ShowDescription ? descFont.Height : 0);
            int y = Math.Max(0, (Height - total) / 2);
            if (ShowCaption) { TextRenderer.DrawText(e.Graphics, caption, capFont, new Point(x, y), ForeColor); y += capFont.Height; }
            if (ShowDescription) TextRenderer.DrawText(e.Graphics, description, descFont, new Point(x, y), ForeColor);
        }
    }

    public enum WaitAnimationType { Default, Line, Ring, Bar }

    /// <summary>Base of wait forms shown by SplashScreenManager.</summary>
    public class WaitForm : DevExpress.XtraEditors.XtraForm
    {
        public WaitForm() { FormBorderStyle = FormBorderStyle.None; ShowInTaskbar = false; StartPosition = FormStartPosition.CenterScreen; }
        public virtual void SetCaption(string caption) { }
        public virtual void SetDescription(string description) { }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }

    public class DemoWaitForm : WaitForm
    {
        readonly ProgressPanel panel = new ProgressPanel { Dock = DockStyle.Fill };
        public DemoWaitForm() { Controls.Add(panel); ClientSize = new Size(246, 73); }
        public override void SetCaption(string caption) => panel.Caption = caption;
        public override void SetDescription(string description) => panel.Description = description;
    }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Base of splash forms shown by SplashScreenManager; commands sent to it reach ProcessCommand.</summary>
    public class SplashScreen : DevExpress.XtraEditors.XtraForm
    {
        public SplashScreen() { FormBorderStyle = FormBorderStyle.None; ShowInTaskbar = false; StartPosition = FormStartPosition.CenterScreen; TopMost = true; }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }

    public enum SplashFormStartPosition { Default, Manual }

    /// <summary>
    /// Shows one splash or wait form at a time. The form runs on the calling (UI) thread and is refreshed by the
    /// callers' Application.DoEvents; SendCommand hands commands to its ProcessCommand.
    /// </summary>
    public class SplashScreenManager : Component
    {
        static SplashScreenManager current;
        Form form;

        public SplashScreenManager() { }
        public SplashScreenManager(IContainer container) : this() { container?.Add(this); }
        /// <summary>
        /// useFadeIn and useFadeOut are ignored, so the form appears and closes at once. DevExpress
        /// fades the splash form in and out when they are true.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut) : this() { ParentForm = parentForm; SplashFormType = splashFormType; }

        /// <summary>The manager whose form is shown, or null.</summary>
        public static SplashScreenManager Default => current;

        public Form ParentForm { get; set; }
        public Type SplashFormType { get; set; }
        public bool IsSplashFormVisible => form != null && !form.IsDisposed && form.Visible;
        public SplashFormStartPosition SplashFormStartPosition { get; set; }
        public Point SplashFormLocation { get; set; }

        public static void ShowForm(Type type) => ShowForm(null, type, false, false, false);
        public static void ShowForm(Type type, bool useFadeIn, bool useFadeOut) => ShowForm(null, type, useFadeIn, useFadeOut, false);
        public static void ShowForm(Form parentForm, Type type) => ShowForm(parentForm, type, false, false, false);
        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut) => ShowForm(parentForm, type, useFadeIn, useFadeOut, false);
        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            if (current != null && current.IsSplashFormVisible)
            {
                if (throwExceptionIfAlreadyOpened) throw new InvalidOperationException("Splash Form has already been opened");
                return;
            }
            var m = new SplashScreenManager(parentForm, type, useFadeIn, useFadeOut);
            m.ShowWaitForm();
        }
        public static void ShowDefaultWaitForm() => ShowForm(typeof(XtraWaitForm.DemoWaitForm));
        public static void ShowDefaultWaitForm(string caption, string description) { ShowDefaultWaitForm(); current?.SetWaitFormCaption(caption); current?.SetWaitFormDescription(description); }
        public static void CloseForm() => CloseForm(false);
        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            if (current == null) { if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("Splash Form is not opened"); return; }
            current.CloseWaitForm();
        }

        public void ShowWaitForm()
        {
            if (SplashFormType == null || IsSplashFormVisible) return;
            form = (Form)Activator.CreateInstance(SplashFormType);
            if (SplashFormStartPosition == SplashFormStartPosition.Manual) { form.StartPosition = FormStartPosition.Manual; form.Location = SplashFormLocation; }
            current = this;
            form.Show(ParentForm);
            form.Refresh();
            Application.DoEvents();
        }
        public void CloseWaitForm()
        {
            var f = form;
            form = null;
            if (current == this) current = null;
            if (f != null && !f.IsDisposed) { f.Close(); f.Dispose(); }
        }

        public void SendCommand(Enum cmd, object arg)
        {
            if (form is SplashScreen s) s.ProcessCommand(cmd, arg);
            else if (form is XtraWaitForm.WaitForm w) w.ProcessCommand(cmd, arg);
            form?.Refresh();
        }
        public void SetWaitFormCaption(string caption) { if (form is XtraWaitForm.WaitForm w) w.SetCaption(caption); }
        public void SetWaitFormDescription(string description) { if (form is XtraWaitForm.WaitForm w) w.SetDescription(description); }
    }
}

namespace DevExpress.XtraLayout
{
    /// <summary>A container laying out its items; the stand-in keeps child controls where the designer put them.</summary>
    public class LayoutControl : DevExpress.XtraEditors.BaseControl
    {
        public LayoutControlGroup Root { get; set; } = new LayoutControlGroup();
        public void BeginUpdate() => SuspendLayout();
        public void EndUpdate() => ResumeLayout(true);
    }

    public class BaseLayoutItem : Component
    {
        public string Text { get; set; }
        public string Name { get; set; }
        public Size Size { get; set; }
        public Point Location { get; set; }
        public DevExpress.XtraLayout.Utils.LayoutVisibility Visibility { get; set; }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public System.Collections.Generic.List<BaseLayoutItem> Items { get; } = new System.Collections.Generic.List<BaseLayoutItem>();
        /// <summary>
        /// This only records the item in Items. The control is not added to any LayoutControl and
        /// is not positioned, whereas DevExpress places it in the layout.
        /// </summary>
        public LayoutControlItem AddItem(string text, Control control) { var i = new LayoutControlItem { Text = text, Control = control }; Items.Add(i); return i; }
    }

    public class EmptySpaceItem : BaseLayoutItem { }
}

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
}
