// Stand-in for DevExpress XtraBars Ribbon (written for this project, not DevExpress code): the ribbon
// form, status bar and application menu.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>Form with a ribbon on top; an MDI container merges the active child's ribbon and status bar into its own.</summary>
    public class RibbonForm : XtraForm
    {
        private RibbonControl ribbon;
        private RibbonStatusBar statusBar;

        /// <summary>
        /// Only stored in this stub, so the form's frame does not change with it; in DevExpress
        /// this setting switches the form's glass effect.
        /// </summary>
        public DefaultBoolean AllowFormGlass { get; set; }

        public RibbonControl Ribbon
        {
            get { return ribbon ?? (ribbon = Controls.OfType<RibbonControl>().FirstOrDefault()); }
            set { ribbon = value; }
        }

        public RibbonStatusBar StatusBar
        {
            get { return statusBar ?? (statusBar = Controls.OfType<RibbonStatusBar>().FirstOrDefault()); }
            set { statusBar = value; }
        }

        protected override void OnMdiChildActivate(EventArgs e)
        {
            base.OnMdiChildActivate(e);
            RibbonControl own = Ribbon;
            if (own == null || own.MdiMergeStyle == RibbonMdiMergeStyle.Never) return;
            var child = ActiveMdiChild as RibbonForm;
            bool merge = child != null && child.Ribbon != null
                && (own.MdiMergeStyle != RibbonMdiMergeStyle.OnlyWhenMaximized || child.WindowState == FormWindowState.Maximized);
            if (merge)
            {
                own.MergeRibbon(child.Ribbon);
                if (StatusBar != null && child.StatusBar != null) StatusBar.MergeStatusBar(child.StatusBar);
            }
            else
            {
                own.UnMergeRibbon();
                if (StatusBar != null) StatusBar.UnMergeStatusBar();
            }
        }
    }

    /// <summary>Status bar at the bottom of a ribbon form, showing its item links in a StatusStrip.</summary>
    public class RibbonStatusBar : Control
    {
        /// <summary>
        /// This stub shows the status bar's links as items of a WinForms StatusStrip; the
        /// DevExpress status bar draws its links itself.
        /// </summary>
        private readonly StatusStrip strip = new StatusStrip { Dock = DockStyle.Fill, SizingGrip = false, ShowItemToolTips = true };
        private bool rebuildPending, hiddenByMerge;

        public RibbonStatusBar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            ItemLinks.Changed += (s, e) => RequestRebuild();
            Controls.Add(strip);
            Dock = DockStyle.Bottom;
            Height = 24;
        }

        public BarItemLinkCollection ItemLinks { get; private set; }
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar MergedStatusBar { get; private set; }
        public RibbonStatusBar MergeOwner { get; private set; }

        /// <summary>Shows the other status bar's links after this one's and hides the other.</summary>
        public void MergeStatusBar(RibbonStatusBar bar)
        {
            if (bar == null || bar == this || bar == MergedStatusBar) return;
            UnMergeStatusBar();
            MergedStatusBar = bar;
            bar.MergeOwner = this;
            if (bar.Visible) { bar.hiddenByMerge = true; bar.Visible = false; }
            Rebuild();
        }

        public void UnMergeStatusBar()
        {
            RibbonStatusBar bar = MergedStatusBar;
            if (bar == null) return;
            MergedStatusBar = null;
            bar.MergeOwner = null;
            if (bar.hiddenByMerge && !bar.IsDisposed) { bar.hiddenByMerge = false; bar.Visible = true; }
            Rebuild();
        }

        private void RequestRebuild()
        {
            if (MergeOwner != null) MergeOwner.RequestRebuild();
            if (rebuildPending || !IsHandleCreated) return;
            rebuildPending = true;
            BeginInvoke((MethodInvoker)(() => { rebuildPending = false; Rebuild(); }));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }

        private void Rebuild()
        {
            if (IsDisposed) return;
            BarItemLinkView.Clear(strip.Items);
            ItemLinks.FillViews(strip.Items, false);
            if (MergedStatusBar != null) MergedStatusBar.ItemLinks.FillViews(strip.Items, false);
        }
    }

    /// <summary>Menu dropped down by the ribbon's application button.</summary>
    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu() { }
        public ApplicationMenu(IContainer container) : base(container) { }
        /// <summary>
        /// This stub only stores both containers; in DevExpress they hold controls shown in the
        /// right and bottom panes of the application menu.
        /// </summary>
        public PopupControlContainer RightPaneControlContainer { get; set; }
        public PopupControlContainer BottomPaneControlContainer { get; set; }
    }
}
