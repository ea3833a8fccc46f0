/*
 * Declares a contract through which an implementer hands out its GridView.
 */
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public interface IGridViewToExcelExportSupport
    {
        GridView GetGridView();
    }
}
