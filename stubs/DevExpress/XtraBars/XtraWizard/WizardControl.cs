// Stand-in for DevExpress XtraWizard (written for this project, not DevExpress code): a wizard control.
// Pages are panels shown one at a time in the content area the view info computes; Back, Next/Finish and
// Cancel buttons move between the visible pages and raise the wizard's and the pages' events. Finish and
// Cancel close the hosting form with DialogResult OK or Cancel unless a handler cancels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public enum WizardStyle { Wizard97, WizardAero }
    public enum Direction { Forward, Backward }

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);
    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; private set; }
        public BaseWizardPage Page { get; protected set; }
        public Direction Direction { get; private set; }
    }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);
    /// <summary>Page may be replaced by a handler to go to another page.</summary>
    public class WizardPageChangingEventArgs : WizardPageChangedEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) : base(prevPage, page, direction) { }
        public new BaseWizardPage Page { get { return base.Page; } set { base.Page = value; } }
        public bool Cancel { get; set; }
    }

    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);
    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void WizardPageValidatingEventHandler(object sender, WizardPageValidatingEventArgs e);
    public class WizardPageValidatingEventArgs : EventArgs
    {
        public WizardPageValidatingEventArgs(Direction direction) { Direction = direction; Valid = true; }
        public Direction Direction { get; private set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public abstract class BaseWizardPage : Panel
    {
        private bool allowNext = true, allowCancel = true, included = true;

        protected BaseWizardPage() { base.Visible = false; }

        public event WizardPageValidatingEventHandler PageValidating;

        public WizardControl Owner { get { return Parent as WizardControl; } }

        public override string Text { get { return base.Text; } set { base.Text = value; Changed(); } }
        public bool AllowNext { get { return allowNext; } set { allowNext = value; Changed(); } }
        public bool AllowCancel { get { return allowCancel; } set { allowCancel = value; Changed(); } }

        /// <summary>Whether the page takes part in navigation (a hidden page is skipped).</summary>
        public new bool Visible { get { return included; } set { included = value; Changed(); } }

        internal bool Shown { set { base.Visible = value; } }

        internal bool Validate(Direction direction)
        {
            var handler = PageValidating;
            if (handler == null) return true;
            var e = new WizardPageValidatingEventArgs(direction);
            handler(this, e);
            if (!e.Valid && !string.IsNullOrEmpty(e.ErrorText))
                MessageBox.Show(FindForm(), e.ErrorText, Owner != null ? Owner.Text : string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return e.Valid;
        }

        private void Changed() { if (Owner != null) Owner.UpdateButtons(); }
    }

    public class WizardPage : BaseWizardPage
    {
        private string descriptionText;
        public string DescriptionText { get { return descriptionText; } set { descriptionText = value; if (Owner != null) Owner.Invalidate(); } }
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
        /// <summary>
        /// IntroductionText and ProceedText are only stored and never painted in this stub, whereas
        /// DevExpress shows them on the welcome page.
        /// </summary>
        public string IntroductionText { get; set; }
        public string ProceedText { get; set; }
    }

    public class CompletionWizardPage : BaseWizardPage
    {
        /// <summary>
        /// FinishText and ProceedText are likewise never painted here, whereas DevExpress shows
        /// them on the completion page.
        /// </summary>
        public string FinishText { get; set; }
        public string ProceedText { get; set; }
    }

    public class WizardPageCollection : IEnumerable<BaseWizardPage>, IEnumerable
    {
        private readonly List<BaseWizardPage> list = new List<BaseWizardPage>();
        private readonly WizardControl owner;
        internal WizardPageCollection(WizardControl owner) { this.owner = owner; }
        public int Count { get { return list.Count; } }
        public BaseWizardPage this[int index] { get { return list[index]; } }
        public void Add(BaseWizardPage page) { Insert(list.Count, page); }
        public void AddRange(BaseWizardPage[] pages) { foreach (BaseWizardPage page in pages) Add(page); }
        public void Insert(int index, BaseWizardPage page)
        {
            if (page == null || list.Contains(page)) return;
            list.Insert(Math.Min(index, list.Count), page);
            owner.OnPageAdded(page);
        }
        public void Remove(BaseWizardPage page) { if (list.Remove(page)) owner.OnPageRemoved(page); }
        public bool Contains(BaseWizardPage page) { return list.Contains(page); }
        public int IndexOf(BaseWizardPage page) { return list.IndexOf(page); }
        public IEnumerator<BaseWizardPage> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class WizardControl : Control, ISupportInitialize
    {
        private readonly Button backButton, nextButton, cancelButton;
        private BaseWizardPage selected;
        private WizardStyle style;
        private WizardViewInfo viewInfo;
        private string nextText = "&Next >", previousText = "< &Back", finishText = "&Finish", cancelText = "Cancel", helpText = "&Help";

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            backButton = new Button { Size = new Size(80, 26), TabIndex = 100 };
            nextButton = new Button { Size = new Size(80, 26), TabIndex = 101 };
            cancelButton = new Button { Size = new Size(80, 26), TabIndex = 102 };
            backButton.Click += (s, e) => OnPrevClick();
            nextButton.Click += (s, e) => OnNextClick();
            cancelButton.Click += (s, e) => OnCancelClick();
            Controls.AddRange(new Control[] { backButton, nextButton, cancelButton });
            UpdateButtons();
        }

        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;

        public WizardPageCollection Pages { get; private set; }
        /// <summary>
        /// Stored but never drawn: OnPaint in this stub paints only the title and subtitle text,
        /// whereas DevExpress draws this image in the header of interior pages.
        /// </summary>
        public Image Image { get; set; }

        public string NextText { get { return nextText; } set { nextText = value; UpdateButtons(); } }
        public string PreviousText { get { return previousText; } set { previousText = value; UpdateButtons(); } }
        public string FinishText { get { return finishText; } set { finishText = value; UpdateButtons(); } }
        public string CancelText { get { return cancelText; } set { cancelText = value; UpdateButtons(); } }
        /// <summary>Text of the help button, which the stand-in does not show.</summary>
        public string HelpText { get { return helpText; } set { helpText = value; } }
        public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }

        public WizardStyle WizardStyle
        {
            get { return style; }
            set { if (style == value) return; style = value; viewInfo = null; Invalidate(); }
        }

        public WizardViewInfo ViewInfo { get { return viewInfo ?? (viewInfo = CreateViewInfo()); } }

        protected virtual WizardViewInfo CreateViewInfo() { return new WizardViewInfo(this); }

        public BaseWizardPage SelectedPage
        {
            get { return selected; }
            set { if (value != selected) ChangePage(value, IndexOf(value) >= IndexOf(selected) ? Direction.Forward : Direction.Backward, true); }
        }

        public int SelectedPageIndex
        {
            get { return IndexOf(selected); }
            set { SelectedPage = value >= 0 && value < Pages.Count ? Pages[value] : null; }
        }

        public void BeginInit() { }
        public void EndInit() { if (selected == null) ChangePage(Pages.FirstOrDefault(p => p.Visible), Direction.Forward, false); }

        /// <summary>Moves to the next visible page (no NextClick, no validation).</summary>
        public bool SetNextPage()
        {
            BaseWizardPage next = Neighbour(Direction.Forward);
            return next != null && ChangePage(next, Direction.Forward, true);
        }

        public bool SetPreviousPage()
        {
            BaseWizardPage prev = Neighbour(Direction.Backward);
            return prev != null && ChangePage(prev, Direction.Backward, true);
        }

        private int IndexOf(BaseWizardPage page) { return page == null ? -1 : Pages.IndexOf(page); }

        private BaseWizardPage Neighbour(Direction direction)
        {
            int index = IndexOf(selected);
            int step = direction == Direction.Forward ? 1 : -1;
            for (int i = index + step; i >= 0 && i < Pages.Count; i += step)
                if (Pages[i].Visible) return Pages[i];
            return null;
        }

        private bool ChangePage(BaseWizardPage page, Direction direction, bool raiseChanging)
        {
            BaseWizardPage prev = selected;
            if (raiseChanging)
            {
                var changing = SelectedPageChanging;
                if (changing != null)
                {
                    var e = new WizardPageChangingEventArgs(prev, page, direction);
                    changing(this, e);
                    if (e.Cancel) return false;
                    page = e.Page;
                }
            }
            if (page == prev) return false;
            selected = page;
            foreach (BaseWizardPage p in Pages) p.Shown = p == selected;
            if (selected != null) selected.BringToFront();
            UpdateButtons();
            PerformLayout();
            Invalidate();
            var changed = SelectedPageChanged;
            if (changed != null) changed(this, new WizardPageChangedEventArgs(prev, page, direction));
            return true;
        }

        internal void OnPageAdded(BaseWizardPage page)
        {
            if (page.Parent != this) Controls.Add(page);
            page.Shown = false;
            if (selected == null && page.Visible) ChangePage(page, Direction.Forward, false);
            else { PerformLayout(); UpdateButtons(); }
        }

        internal void OnPageRemoved(BaseWizardPage page)
        {
            if (page.Parent == this) Controls.Remove(page);
            if (page == selected) { selected = null; ChangePage(Pages.FirstOrDefault(p => p.Visible), Direction.Forward, false); }
            UpdateButtons();
        }

        private bool IsLastPage { get { return selected is CompletionWizardPage || selected != null && Neighbour(Direction.Forward) == null; } }

        internal void UpdateButtons()
        {
            if (backButton == null) return;
            bool last = IsLastPage;
            backButton.Text = previousText;
            nextButton.Text = last ? finishText : nextText;
            cancelButton.Text = cancelText;
            backButton.Enabled = selected != null && Neighbour(Direction.Backward) != null;
            nextButton.Enabled = selected != null && selected.AllowNext;
            cancelButton.Enabled = selected == null || selected.AllowCancel;
        }

        protected virtual void OnNextClick()
        {
            BaseWizardPage page = selected;
            if (page == null) return;
            var click = NextClick;
            if (click != null)
            {
                var e = new WizardCommandButtonClickEventArgs(page);
                click(this, e);
                if (e.Handled) return;
            }
            if (selected != page) return;
            if (!page.Validate(Direction.Forward)) return;
            if (IsLastPage) { Finish(); return; }
            SetNextPage();
        }

        protected virtual void OnPrevClick()
        {
            BaseWizardPage page = selected;
            if (page == null) return;
            var click = PrevClick;
            if (click != null)
            {
                var e = new WizardCommandButtonClickEventArgs(page);
                click(this, e);
                if (e.Handled) return;
            }
            if (selected != page) return;
            if (!page.Validate(Direction.Backward)) return;
            SetPreviousPage();
        }

        private void Finish()
        {
            var e = new CancelEventArgs();
            var handler = FinishClick;
            if (handler != null) handler(this, e);
            if (e.Cancel) return;
            CloseForm(DialogResult.OK);
        }

        protected virtual void OnCancelClick()
        {
            var e = new CancelEventArgs();
            var handler = CancelClick;
            if (handler != null) handler(this, e);
            if (e.Cancel) return;
            CloseForm(DialogResult.Cancel);
        }

        private void CloseForm(DialogResult result)
        {
            Form form = FindForm();
            if (form == null) return;
            form.DialogResult = result;
            if (!form.Modal) form.Close();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (backButton == null) return;
            int bar = WizardModelBase.ButtonBarHeight;
            int y = ClientSize.Height - bar + (bar - cancelButton.Height) / 2;
            int x = ClientSize.Width - 12 - cancelButton.Width;
            cancelButton.Location = new Point(x, y);
            x -= 12 + nextButton.Width;
            nextButton.Location = new Point(x, y);
            x -= 4 + backButton.Width;
            backButton.Location = new Point(x, y);
            ViewInfo.Calc();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle header = ViewInfo.Model.GetHeaderBounds();
            Graphics g = e.Graphics;
            using (var pen = new Pen(SystemColors.ControlDark))
            {
                int barTop = ClientSize.Height - WizardModelBase.ButtonBarHeight;
                g.DrawLine(pen, 0, barTop, ClientSize.Width, barTop);
                if (header.Height > 0) g.DrawLine(pen, 0, header.Bottom - 1, ClientSize.Width, header.Bottom - 1);
            }
            if (header.Height <= 0 || selected == null) return;
            string title = style == WizardStyle.WizardAero ? Text : selected.Text;
            string sub = style == WizardStyle.WizardAero ? selected.Text : (selected as WizardPage)?.DescriptionText;
            using (var bold = new Font(Font.FontFamily, Font.Size + 2, FontStyle.Bold))
                TextRenderer.DrawText(g, title, bold, new Rectangle(header.X + 12, header.Y + 8, header.Width - 24, 22), ForeColor, TextFormatFlags.EndEllipsis | TextFormatFlags.Left);
            TextRenderer.DrawText(g, sub, Font, new Rectangle(header.X + 24, header.Y + 32, header.Width - 36, header.Height - 36), ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.Left);
        }
    }

    /// <summary>Layout of a wizard: where the header and the pages go; its model depends on the style.</summary>
    public class WizardViewInfo
    {
        private WizardModelBase model;

        public WizardViewInfo(WizardControl control) { WizardControl = control; }

        public WizardControl WizardControl { get; private set; }
        public WizardModelBase Model { get { return model ?? (model = CreateWizardModelCore(WizardControl.WizardStyle)); } }

        protected virtual WizardModelBase CreateWizardModelCore(WizardStyle style)
        {
            return style == WizardStyle.WizardAero ? (WizardModelBase)new WizardAeroModel(this) : new Wizard97Model(this);
        }

        /// <summary>Puts every page into the model's content bounds.</summary>
        protected virtual void UpdatePagesBounds()
        {
            Rectangle bounds = Model.GetContentBounds();
            foreach (BaseWizardPage page in WizardControl.Pages) page.Bounds = bounds;
        }

        internal void Calc() { UpdatePagesBounds(); }

        public class WizardAeroModel : WizardModelBase
        {
            public WizardAeroModel(WizardViewInfo viewInfo) : base(viewInfo) { }
            protected override int HeaderHeight { get { return 64; } }
        }

        public class Wizard97Model : WizardModelBase
        {
            public Wizard97Model(WizardViewInfo viewInfo) : base(viewInfo) { }
            protected override int HeaderHeight
            {
                get
                {
                    BaseWizardPage page = Wizard.SelectedPage;
                    return page is WelcomeWizardPage || page is CompletionWizardPage ? 0 : 64;
                }
            }
        }
    }

    public abstract class WizardModelBase
    {
        internal const int ButtonBarHeight = 46;

        protected WizardModelBase(WizardViewInfo viewInfo) { ViewInfo = viewInfo; }

        public WizardViewInfo ViewInfo { get; private set; }
        public WizardControl Wizard { get { return ViewInfo.WizardControl; } }
        protected abstract int HeaderHeight { get; }

        internal Rectangle GetHeaderBounds()
        {
            return new Rectangle(0, 0, Wizard.ClientSize.Width, HeaderHeight);
        }

        /// <summary>Area between the header and the button bar, less the page padding.</summary>
        public virtual Rectangle GetContentBounds()
        {
            Size client = Wizard.ClientSize;
            const int pad = 12;
            int top = HeaderHeight + pad;
            return new Rectangle(pad, top, Math.Max(0, client.Width - 2 * pad), Math.Max(0, client.Height - ButtonBarHeight - top - pad));
        }
    }
}
