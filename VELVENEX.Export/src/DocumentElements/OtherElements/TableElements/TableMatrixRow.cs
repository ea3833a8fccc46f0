/*
 * Holds one row of a table matrix as a list of cells that may contain null entries, which
 * GetCellsWidth, GetByColumnIndex and GetCells skip. Cells are kept in insertion order.
 * GetByColumnIndex and GetCells go by each cell's ColumnIndex, while the indexer and Cells go by
 * list position. RowIndex stays at -1 and Id stays empty until the caller sets them.
 */
namespace VELVENEX.Export.DocumentElements.OtherElements.TableElements
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;

    internal class TableMatrixRow : IEnumerable<TableMatrixCell>, IEnumerable
    {
        List<TableMatrixCell> m_Cells = new List<TableMatrixCell>();
        public TableMatrixRow()
        {
            this.RowIndex = -1;
            this.Id = string.Empty;
        }

        /// <summary>
        /// Appends a new empty cell and returns it so the caller can fill it in.
        /// </summary>
        public TableMatrixCell Add()
        {
            TableMatrixCell item = new TableMatrixCell();
            this.m_Cells.Add(item);
            return item;
        }

        public void Add(TableMatrixCell cell)
        {
            this.m_Cells.Add(cell);
        }

        public IEnumerator<TableMatrixCell> GetEnumerator()
        {
            return this.m_Cells.GetEnumerator();
        }

        /// <summary>
        /// A null counts as 0, so an empty row or a row of only nulls has width 0.
        /// </summary>
        public double GetCellsWidth()
        {
            return this.m_Cells.Sum<TableMatrixCell>(a => a == null ? 0 : a.Width);
        }

        /// <summary>
        /// Returns the first cell in list order with this ColumnIndex, or null when none matches,
        /// so later duplicates are never returned.
        /// </summary>
        public TableMatrixCell GetByColumnIndex(int columnIndex)
        {
            IEnumerable<TableMatrixCell> enumerable = from xe in this
                where (xe != null) && (xe.ColumnIndex == columnIndex)
                select xe;
            if (enumerable.Count<TableMatrixCell>() > 0)
            {
                return enumerable.First<TableMatrixCell>();
            }
            return null;
        }

        /// <summary>
        /// The query is deferred: nulls are filtered and cells sorted by ColumnIndex only when the
        /// result is enumerated, so later changes to the row show up. OrderBy is stable, so cells
        /// with equal column indexes keep their insertion order.
        /// </summary>
        public IOrderedEnumerable<TableMatrixCell> GetCells()
        {
            try
            {
                return (from xe in this.m_Cells
                    where xe != null
                    select xe).OrderBy(xe => xe.ColumnIndex);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.m_Cells.GetEnumerator();
        }

        public string Id { get; set; }

        /// <summary>
        /// A read out of range returns null and a write out of range is ignored, so a null result
        /// can mean either a missing position or a stored null.
        /// </summary>
        public TableMatrixCell this[int index]
        {
            get
            {
                if ((index > -1) && (index < this.m_Cells.Count))
                {
                    return this.m_Cells[index];
                }
                return null;
            }
            set
            {
                if ((index > -1) && (index < this.m_Cells.Count))
                {
                    this.m_Cells[index] = value;
                }
            }
        }

        /// <summary>
        /// A read-only wrapper over the live list, so it also shows cells added later.
        /// </summary>
        public ReadOnlyCollection<TableMatrixCell> Cells
        {
            get
            {
                return this.m_Cells.AsReadOnly();
            }
        }

        public int RowIndex { get; set; }
    }
}
