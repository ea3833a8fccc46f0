using DevExpress.XtraGrid.Views.Grid;

namespace Solmeren.Core.UI.Controls
{
    public static class GridViewExtensions
    {
        /// <summary>
        /// The look of the entity lists: no group panel or row indicator, alternating row colours and
        /// whole-row focus.
        /// </summary>
        public static void DefaultStyle(this GridView view)
        {
            view.OptionsView.ShowGroupPanel = false;
            view.OptionsView.ShowIndicator = false;
            view.OptionsView.EnableAppearanceOddRow = true;
            view.OptionsSelection.EnableAppearanceFocusedCell = false;
            view.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        }
    }
}
