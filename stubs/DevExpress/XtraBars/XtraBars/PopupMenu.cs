// Stand-in for DevExpress XtraBars (written for this project, not DevExpress code): popup menus and
// popup containers. A popup menu is shown as a WinForms ContextMenuStrip built from its links.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    /// <summary>Anything a drop-down button can drop down.</summary>
    public interface IPopupControl
    {
        void ShowPopup(Point point);
        void HidePopup();
    }

    public class PopupMenuBase : Component, IPopupControl, IDXDropDownControl, ISupportInitialize
    {
        private ContextMenuStrip shown;
        private BarManager manager;

        public PopupMenuBase()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;

        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public string Name { get; set; }
        /// <summary>
        /// MenuDrawMode is only stored in this stub, and the menu is always a plain
        /// ContextMenuStrip; DevExpress uses this mode to choose how item images and text are
        /// drawn.
        /// </summary>
        public MenuDrawMode MenuDrawMode { get; set; }
        public bool Visible { get { return shown != null && shown.Visible; } }
        public RibbonControl Ribbon { get; set; }
        public BarManager Manager { get { return manager ?? (Ribbon != null ? Ribbon.Manager : null); } set { manager = value; } }
        public bool Opened { get { return Visible; } }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }

        public void BeginInit() { }
        public void EndInit() { }

        public void ShowPopup(Point point) { ShowPopup(Manager, point); }

        public virtual void ShowPopup(BarManager manager, Point point)
        {
            if (manager != null && this.manager == null && Ribbon == null) this.manager = manager;
            var cancel = new CancelEventArgs();
            var before = BeforePopup;
            if (before != null) before(this, cancel);
            if (cancel.Cancel) return;
            HidePopup();
            var menu = new ContextMenuStrip();
            var popup = Popup;
            if (popup != null) popup(this, EventArgs.Empty);
            FillDropDown(menu);
            shown = menu;
            menu.Show(point);
        }

        public void HidePopup()
        {
            if (shown != null && shown.Visible) shown.Close();
        }

        /// <summary>Drop-down of an editor's drop-down button: shown below the point given in the control's coordinates.</summary>
        void IDXDropDownControl.Show(IDXMenuManager manager, Control control, Point pos)
        {
            ShowPopup(manager as BarManager ?? Manager, control != null ? control.PointToScreen(pos) : pos);
        }

        void IDXDropDownControl.Hide() { HidePopup(); }

        /// <summary>Fills a drop-down with the views of this menu's links.</summary>
        internal void FillDropDown(ToolStripDropDown dropDown)
        {
            BarItemLinkView.Clear(dropDown.Items);
            ItemLinks.FillViews(dropDown.Items, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && shown != null) { shown.Dispose(); shown = null; }
            base.Dispose(disposing);
        }
    }

    public class PopupMenu : PopupMenuBase
    {
        public PopupMenu() { }
        public PopupMenu(IContainer container) { if (container != null) container.Add(this); }
        public PopupMenu(BarManager manager) { Manager = manager; }
        /// <summary>
        /// MenuCaption and ShowCaption are only stored here, so no caption is ever drawn; in
        /// DevExpress, a ShowCaption of true shows MenuCaption as a header above the menu's items.
        /// </summary>
        public string MenuCaption { get; set; }
        public bool ShowCaption { get; set; }
        public MenuAppearance MenuAppearance { get; } = new MenuAppearance();
    }

    /// <summary>A panel of controls shown as a drop-down under a bar button.</summary>
    public class PopupControlContainer : Panel, IPopupControl
    {
        private ToolStripDropDown host;

        public PopupControlContainer() { Visible = false; BorderStyle = BorderStyle.FixedSingle; }
        public PopupControlContainer(IContainer container) : this() { if (container != null) container.Add(this); }

        public event EventHandler Popup;

        public BarManager Manager { get; set; }
        public RibbonControl Ribbon { get; set; }
        /// <summary>
        /// ShowCloseButton and ShowSizeGrip are only stored in this stub; DevExpress draws a close
        /// button and a size grip on the popup when they are set.
        /// </summary>
        public bool ShowCloseButton { get; set; }
        public bool ShowSizeGrip { get; set; }

        public void ShowPopup(Point point) { ShowPopup(Manager, point); }

        public virtual void ShowPopup(BarManager manager, Point point)
        {
            HidePopup();
            Visible = true;
            host = new ToolStripDropDown { Padding = Padding.Empty };
            var holder = new ToolStripControlHost(this) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = Size };
            host.Items.Add(holder);
            var popup = Popup;
            if (popup != null) popup(this, EventArgs.Empty);
            host.Show(point);
        }

        public void HidePopup()
        {
            if (host != null && host.Visible) host.Close();
        }
    }
}
