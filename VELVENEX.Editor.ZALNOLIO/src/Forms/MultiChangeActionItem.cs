using Solmeren.Zipx.Package.Properties.AmendmentElements;
using VELVENEX.Editor.Core.Data;

namespace VELVENEX.Editor.ZALNOLIO.Forms
{
    /// <summary>
    /// One change chosen in the multi-change dialog: the unit and the change applied to it.
    /// </summary>
    public class MultiChangeActionItem
    {
        public TableOfContentTreeElement Item { get; set; }

        public AmendmentsItemType ActionType { get; set; }
    }
}
