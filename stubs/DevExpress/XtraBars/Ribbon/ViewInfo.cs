// Stand-in for DevExpress XtraBars Ribbon (written for this project, not DevExpress code): layout
// information of the ribbon, read from the WinForms controls that show it.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Skins;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>Something shown in a ribbon group.</summary>
    public interface IRibbonItem
    {
        BarItemLink Link { get; }
    }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    public class BaseRibbonViewInfo
    {
        public BaseRibbonViewInfo(ISkinProvider provider) { Provider = provider; }
        public ISkinProvider Provider { get; private set; }
        public Rectangle Bounds { get; protected set; }
    }

    public class RibbonViewInfo : BaseRibbonViewInfo
    {
        private readonly RibbonControl ribbon;
        internal RibbonViewInfo(RibbonControl ribbon) : base(null) { this.ribbon = ribbon; Panel = new RibbonPanelViewInfo(); }
        public RibbonControl Ribbon { get { return ribbon; } }
        public RibbonPanelViewInfo Panel { get; private set; }

        internal void Update()
        {
            Bounds = ribbon.ClientRectangle;
            Panel.Bounds = ribbon.PanelBounds;
            Panel.Groups.Clear();
            foreach (Rectangle r in ribbon.GroupBounds()) Panel.Groups.Add(new RibbonPageGroupViewInfo(r));
        }
    }

    public class RibbonPanelViewInfo
    {
        public Rectangle Bounds { get; internal set; }
        public RibbonPageGroupViewInfoCollection Groups { get; } = new RibbonPageGroupViewInfoCollection();
    }

    public class RibbonPageGroupViewInfo
    {
        internal RibbonPageGroupViewInfo(Rectangle bounds) { Bounds = bounds; }
        public Rectangle Bounds { get; private set; }
    }

    public class RibbonPageGroupViewInfoCollection : List<RibbonPageGroupViewInfo> { }

    public class RibbonItemViewInfo
    {
        public RibbonItemViewInfo(BaseRibbonViewInfo viewInfo, IRibbonItem item) { ViewInfo = viewInfo; Item = item; }
        public BaseRibbonViewInfo ViewInfo { get; private set; }
        public IRibbonItem Item { get; private set; }
        public Rectangle Bounds { get; set; }
        public Image ExtraGlyph { get; set; }
    }

    public class RibbonItemViewInfoCollection : List<RibbonItemViewInfo> { }

    /// <summary>A group of small buttons; CreateItems fills Items with one view info per button.</summary>
    public class RibbonButtonGroupItemViewInfo : RibbonItemViewInfo
    {
        public RibbonButtonGroupItemViewInfo(BaseRibbonViewInfo viewInfo, IRibbonItem item) : base(viewInfo, item) { }
        public RibbonItemViewInfoCollection Items { get; } = new RibbonItemViewInfoCollection();

        protected virtual void CreateItems()
        {
            Items.Clear();
            var container = Item != null && Item.Link != null ? Item.Link.Item as BarSubItem : null;
            if (container == null) return;
            foreach (BarItemLink link in container.ItemLinks) Items.Add(new RibbonItemViewInfo(ViewInfo, new LinkRibbonItem(link)));
        }

        private class LinkRibbonItem : IRibbonItem
        {
            internal LinkRibbonItem(BarItemLink link) { Link = link; }
            public BarItemLink Link { get; private set; }
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.Drawing
{
    /// <summary>Colours used to draw the ribbon's stand-in views.</summary>
    internal static class RibbonPaintColors
    {
        internal static Color Caption { get { return System.Drawing.SystemColors.GrayText; } }
    }
}
