// Stand-in for DevExpress XtraBars Ribbon (written for this project, not DevExpress code): galleries.
// A gallery's groups and items drop down as menu entries; choosing one raises the gallery's ItemClick.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Helpers;

namespace DevExpress.XtraBars.Ribbon
{
    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);
    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(BaseGallery gallery, GalleryItem item) { Gallery = gallery; Item = item; }
        public BaseGallery Gallery { get; private set; }
        public GalleryItem Item { get; private set; }
    }

    public class GalleryItem
    {
        public GalleryItem() { }
        public GalleryItem(Image image, string caption, string description) { Image = image; Caption = caption; Description = description; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string Hint { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object Tag { get; set; }
        public object Value { get; set; }
        public bool Checked { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public SuperToolTip SuperTip { get; set; }
    }

    public class GalleryItemGroup
    {
        public GalleryItemGroup() { Items = new List<GalleryItem>(); }
        public string Caption { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public List<GalleryItem> Items { get; private set; }
    }

    public class GalleryAppearance
    {
        public AppearanceStates ItemCaptionAppearance { get; } = new AppearanceStates();
    }

    public class AppearanceStates
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
    }

    public class BaseGallery
    {
        public event GalleryItemClickEventHandler ItemClick;

        public List<GalleryItemGroup> Groups { get; } = new List<GalleryItemGroup>();
        public GalleryAppearance Appearance { get; } = new GalleryAppearance();
        /// <summary>
        /// ColumnCount, RowCount, ImageSize and the hover settings below are only stored in this
        /// stub, which shows each visible item as one menu entry, whereas the DevExpress gallery
        /// arranges its items as a grid of images sized and counted by these values.
        /// </summary>
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
        public Size ImageSize { get; set; }
        public Locations ItemImageLocation { get; set; }
        public bool FixedHoverImageSize { get; set; } = true;
        public bool AllowHoverImages { get; set; }
        public object Images { get; set; }

        /// <summary>Checks the clicked item alone and raises ItemClick.</summary>
        private void PerformItemClick(GalleryItem item)
        {
            foreach (GalleryItem other in Groups.SelectMany(g => g.Items)) other.Checked = other == item;
            var handler = ItemClick;
            if (handler != null) handler(this, new GalleryItemClickEventArgs(this, item));
        }

        internal void FillDropDown(ToolStripItemCollection items)
        {
            BarItemLinkView.Clear(items);
            foreach (GalleryItemGroup group in Groups.Where(g => g.Visible))
            {
                if (items.Count > 0) items.Add(new ToolStripSeparator());
                if (!string.IsNullOrEmpty(group.Caption)) items.Add(new ToolStripLabel(group.Caption) { Font = new Font(Control.DefaultFont, FontStyle.Bold) });
                foreach (GalleryItem item in group.Items.Where(i => i.Visible))
                {
                    GalleryItem target = item;
                    var entry = new ToolStripMenuItem(item.Caption, item.Image ?? BarManager.ImageOf(Images, item.ImageIndex)) { Checked = item.Checked, Enabled = item.Enabled, ToolTipText = item.Hint ?? item.Description };
                    entry.Click += (s, e) => PerformItemClick(target);
                    items.Add(entry);
                }
            }
        }
    }

    public class InRibbonGallery : BaseGallery { }
}
