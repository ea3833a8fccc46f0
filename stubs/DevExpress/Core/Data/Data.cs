// Stand-in for DevExpress (written for this project): small DevExpress.Data types shared by lists and grids.
using System;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

}
