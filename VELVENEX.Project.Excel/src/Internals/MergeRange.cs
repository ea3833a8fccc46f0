/*
 * Rectangle of sheet cells to merge, given by top-left position and size.
 */
namespace VELVENEX.Project.Excel.Internals
{
    class MergeRange
    {
        public int StartRow { get; set; }
        public int StartColumn { get; set; }

        public int RowsCount { get; set; }
        public int ColumnsCount { get; set; }
    }
}
