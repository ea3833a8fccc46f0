// Stand-in for DevExpress XtraTabbedMdi (written for this project, not DevExpress code): tabbed MDI.
// Each MDI child of the parent form gets a page and a header button on a ToolStrip above the MDI area;
// children are shown maximized, a header click activates its child and a close button closes it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTabbedMdi
{
    public delegate void MdiTabPageEventHandler(object sender, MdiTabPageEventArgs e);
    public class MdiTabPageEventArgs : EventArgs
    {
        public MdiTabPageEventArgs(XtraMdiTabPage page) { Page = page; }
        public XtraMdiTabPage Page { get; private set; }
    }

    public class XtraMdiTabPage
    {
        private string text;
        private Image image;
        private readonly XtraTabbedMdiManager manager;

        internal XtraMdiTabPage(XtraTabbedMdiManager manager, Form child) { this.manager = manager; MdiChild = child; text = child.Text; }

        public Form MdiChild { get; private set; }
        public object Tag { get; set; }
        public DefaultBoolean ShowCloseButton { get; set; }
        public string Text { get { return text; } set { text = value; manager.RefreshHeaders(); } }
        public Image Image { get { return image; } set { image = value; manager.RefreshHeaders(); } }
    }

    public class XtraMdiTabPageCollection : IEnumerable<XtraMdiTabPage>, IEnumerable
    {
        internal readonly List<XtraMdiTabPage> List = new List<XtraMdiTabPage>();
        public int Count { get { return List.Count; } }
        public XtraMdiTabPage this[int index] { get { return List[index]; } }
        public XtraMdiTabPage this[Form child] { get { return List.Find(p => p.MdiChild == child); } }
        public int IndexOf(XtraMdiTabPage page) { return List.IndexOf(page); }
        public IEnumerator<XtraMdiTabPage> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return List.GetEnumerator(); }
    }

    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        private readonly ToolStrip header = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, RenderMode = ToolStripRenderMode.System, Visible = false };
        private Form mdiParent;
        private MdiClient client;
        private TabHeaderLocation headerLocation;
        private XtraMdiTabPage selected;

        public XtraTabbedMdiManager() { Pages = new XtraMdiTabPageCollection(); }
        public XtraTabbedMdiManager(IContainer container) : this() { if (container != null) container.Add(this); }

        public event MdiTabPageEventHandler PageAdded;
        public event MdiTabPageEventHandler PageRemoved;
        public event EventHandler SelectedPageChanged;

        public XtraMdiTabPageCollection Pages { get; private set; }
        /// <summary>
        /// AppearancePage, BorderStyle, BorderStylePage and Controller are only stored, and nothing
        /// in this stub reads them. The headers therefore keep the system ToolStrip look, whereas
        /// in DevExpress these properties style the tab headers and borders.
        /// </summary>
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles BorderStylePage { get; set; }
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public BarAndDockingController Controller { get; set; }
        /// <summary>
        /// FloatOnDoubleClick, FloatOnDrag and AllowDragDrop are stored but never read here. A page
        /// can never be floated into its own window or dragged to reorder the tabs, as DevExpress
        /// allows when these are enabled.
        /// </summary>
        public DefaultBoolean FloatOnDoubleClick { get; set; }
        public DefaultBoolean FloatOnDrag { get; set; }
        public DefaultBoolean AllowDragDrop { get; set; }
        /// <summary>
        /// UseDefaultPageImageSize and UseFormIconAsPageImage are never read in this stub. A header
        /// shows only the Image set on its page, never the child form's icon, which DevExpress can
        /// use as the page image.
        /// </summary>
        public bool UseDefaultPageImageSize { get; set; } = true;
        public DefaultBoolean UseFormIconAsPageImage { get; set; }

        public TabHeaderLocation HeaderLocation { get { return headerLocation; } set { headerLocation = value; RefreshHeaders(); } }

        public XtraMdiTabPage SelectedPage
        {
            get { return selected; }
            set { if (value != null && value.MdiChild != null && !value.MdiChild.IsDisposed) value.MdiChild.Activate(); }
        }

        /// <summary>The form whose MDI children become pages.</summary>
        public Form MdiParent
        {
            get { return mdiParent; }
            set
            {
                if (mdiParent == value) return;
                Detach();
                mdiParent = value;
                if (mdiParent == null) return;
                mdiParent.ControlAdded += OnParentControlAdded;
                mdiParent.MdiChildActivate += OnMdiChildActivate;
                mdiParent.HandleCreated += OnParentControlAdded;
                AttachClient();
            }
        }

        public void BeginInit() { }
        public void EndInit() { AttachClient(); }

        private void OnParentControlAdded(object sender, EventArgs e) { AttachClient(); }

        private void AttachClient()
        {
            if (mdiParent == null || DesignMode) return;
            MdiClient found = mdiParent.Controls.OfType<MdiClient>().FirstOrDefault();
            if (found == null || found == client) return;
            client = found;
            client.ControlAdded += (s, e) => AddPage(e.Control as Form);
            client.ControlRemoved += (s, e) => RemovePage(e.Control as Form);
            if (header.Parent != mdiParent)
            {
                bool clientInFront = mdiParent.Controls.GetChildIndex(client) == 0;
                mdiParent.Controls.Add(header);
                header.BringToFront();
                if (clientInFront) client.BringToFront();
            }
            foreach (Form child in mdiParent.MdiChildren) AddPage(child);
        }

        private void Detach()
        {
            if (mdiParent == null) return;
            mdiParent.ControlAdded -= OnParentControlAdded;
            mdiParent.MdiChildActivate -= OnMdiChildActivate;
            mdiParent.HandleCreated -= OnParentControlAdded;
            if (header.Parent == mdiParent) mdiParent.Controls.Remove(header);
            client = null;
        }

        private void AddPage(Form child)
        {
            if (child == null || Pages[child] != null) return;
            var page = new XtraMdiTabPage(this, child);
            Pages.List.Add(page);
            child.TextChanged += OnChildTextChanged;
            // A child not shown yet is maximized on its Load: maximized before, Mono raises its Activated before its Load.
            if (child.WindowState != FormWindowState.Maximized)
            {
                if (child.Visible) child.WindowState = FormWindowState.Maximized;
                else child.Load += MaximizeOnLoad;
            }
            var handler = PageAdded;
            if (handler != null) handler(this, new MdiTabPageEventArgs(page));
            RefreshHeaders();
        }

        private static void MaximizeOnLoad(object sender, EventArgs e)
        {
            var child = (Form)sender;
            child.Load -= MaximizeOnLoad;
            child.WindowState = FormWindowState.Maximized;
        }

        private void RemovePage(Form child)
        {
            XtraMdiTabPage page = child != null ? Pages[child] : null;
            if (page == null) return;
            Pages.List.Remove(page);
            child.TextChanged -= OnChildTextChanged;
            if (page == selected) selected = null;
            var handler = PageRemoved;
            if (handler != null) handler(this, new MdiTabPageEventArgs(page));
            RefreshHeaders();
        }

        private void OnChildTextChanged(object sender, EventArgs e)
        {
            XtraMdiTabPage page = Pages[(Form)sender];
            if (page != null) page.Text = ((Form)sender).Text;
        }

        private void OnMdiChildActivate(object sender, EventArgs e)
        {
            Form active = mdiParent.ActiveMdiChild;
            if (active != null) AddPage(active);
            XtraMdiTabPage page = active != null ? Pages[active] : null;
            if (page == selected) return;
            selected = page;
            RefreshHeaders();
            var handler = SelectedPageChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        internal void RefreshHeaders()
        {
            foreach (ToolStripItem item in header.Items.Cast<ToolStripItem>().ToArray()) item.Dispose();
            header.Items.Clear();
            foreach (XtraMdiTabPage page in Pages)
            {
                XtraMdiTabPage target = page;
                var button = new ToolStripButton(page.Text, page.Image) { Checked = page == selected, Tag = page };
                button.Click += (s, e) => SelectedPage = target;
                header.Items.Add(button);
                bool showClose = page.ShowCloseButton == DefaultBoolean.True || page.ShowCloseButton == DefaultBoolean.Default
                    && (ClosePageButtonShowMode == ClosePageButtonShowMode.InAllTabPageHeaders || ClosePageButtonShowMode == ClosePageButtonShowMode.InAllTabPagesAndTabControlHeader
                        || page == selected && ClosePageButtonShowMode != ClosePageButtonShowMode.InTabControlHeader);
                if (showClose)
                {
                    var close = new ToolStripButton("\u00D7") { Margin = new Padding(0, 1, 6, 2) };
                    close.Click += (s, e) => target.MdiChild.Close();
                    header.Items.Add(close);
                }
            }
            if (ClosePageButtonShowMode == ClosePageButtonShowMode.InTabControlHeader || ClosePageButtonShowMode == ClosePageButtonShowMode.InAllTabPagesAndTabControlHeader)
            {
                var close = new ToolStripButton("\u00D7") { Alignment = ToolStripItemAlignment.Right };
                close.Click += (s, e) => { if (selected != null) selected.MdiChild.Close(); };
                header.Items.Add(close);
            }
            header.Dock = TabHeaderLayout.DockOf(headerLocation);
            header.LayoutStyle = header.Dock == DockStyle.Left || header.Dock == DockStyle.Right ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
            header.Visible = Pages.Count > 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { Detach(); header.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
