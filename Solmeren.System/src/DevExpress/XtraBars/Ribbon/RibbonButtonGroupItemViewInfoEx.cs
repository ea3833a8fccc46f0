using System.Drawing;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.Skins;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Ribbon button group view information that assigns the skin's quick toolbar button glyph to its items.
    /// </summary>
    public class RibbonButtonGroupItemViewInfoEx : RibbonButtonGroupItemViewInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DevExpress.XtraBars.Ribbon.RibbonButtonGroupItemViewInfoEx" /> class.
        /// </summary>
        /// <param name="viewInfo">The DevExpress.XtraBars.Ribbon.ViewInfo.BaseRibbonViewInfo object that is the Ribbon view information object.</param>
        /// <param name="item">The DevExpress.XtraBars.Ribbon.IRibbonItem object that is the ribbon item.</param>
        public RibbonButtonGroupItemViewInfoEx( BaseRibbonViewInfo viewInfo, IRibbonItem item )
            : base(viewInfo, item)
        { }

        /// <summary>
        /// Processes any logic associated with object items creation. 
        /// </summary>
        protected override void CreateItems()
        {
            // The base call fills Items, so glyphs assigned before it would miss the newly created
            // items.
            base.CreateItems();
            // The skin is read from the current provider on each creation, so items follow the
            // active theme.
            SkinElement element = RibbonSkins.GetSkin(ViewInfo.Provider)[RibbonSkins.SkinQuickToolbarButtonGlyph];
            // If the skin element has no glyph, every item gets null rather than an exception.
            Image extraGlyph = element.Glyph == null ? null : ((SkinImage)element.Glyph).Image;
            foreach (RibbonItemViewInfo item in Items)
            {
                item.ExtraGlyph = extraGlyph;
            }
        }
    }
}
