// Stand-in for DevExpress (written for this project): small DevExpress.Data types shared by lists and grids.
using System;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum ColumnGroupInterval { Default, Value, Date, DateMonth, DateYear, DateRange, Alphabetical, DisplayText }
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
    public enum CollectionChangedAction { Add, Remove, Changed, Reset, MoveItem, EndBatchUpdate }

    public class DataControllerBase
    {
        public const int InvalidRow = -999997, NewItemRow = -999998;
    }
}
