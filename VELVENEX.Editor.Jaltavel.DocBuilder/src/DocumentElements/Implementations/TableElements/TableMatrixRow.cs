/*
 * Holds one row of a table matrix as a list of cells that may include null entries, which Create
 * adds for array slots that hold no cell. The indexer and the enumerator work by list position and
 * see those nulls. GetByColumnIndex and GetCells skip the nulls and match or sort by each cell's
 * own ColumnIndex.
 */
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.TableElements
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;

    internal class TableMatrixRow : IEnumerable<TableMatrixCell>
    {
        #region Prperties
        public string Id { get; set; }

        private List<TableMatrixCell> m_Cells = new List<TableMatrixCell>();

        public int RowIndex { get; set; }

        public System.Collections.ObjectModel.ReadOnlyCollection<TableMatrixCell> Cells
        {
            get { return m_Cells.AsReadOnly(); }
        }

        public TableMatrixCell GetByColumnIndex(int columnIndex)
        {
            // Matches on the cell's ColumnIndex rather than its list position, and returns the
            // first match or null.
            var matchingCells = this.Where(xe => { return xe.IsNotNull() && xe.ColumnIndex == columnIndex; });

            if (matchingCells.Count() > 0)
            {
                return matchingCells.First();
            }

            return null;
        }
        #endregion

        #region Constructor
        public TableMatrixRow()
        {
            // Defaults that Create leaves in place, since it sets neither property.
            this.RowIndex = -1;
            this.Id = string.Empty;
        }
        #endregion

        #region Indexed access
        public TableMatrixCell this[int index]
        {
            get
            {
                if (index > -1 && index < m_Cells.Count)
                {
                    return m_Cells[index];
                }
                return null;
            }
            set
            {
                // Out-of-range reads give null and out-of-range writes are dropped.
                if (index > -1 && index < m_Cells.Count)
                {
                    m_Cells[index] = value;
                    return;
                }
            }
        }
        #endregion

        #region Methods
        public TableMatrixCell Add()
        {
            TableMatrixCell cell = new TableMatrixCell();

            m_Cells.Add(cell);

            return cell;
        }

        /// <summary>
        /// Accepts null, which is how Create keeps empty slots aligned with the columns.
        /// </summary>
        public void Add(TableMatrixCell cell)
        {
            m_Cells.Add(cell);
        }

        public IOrderedEnumerable<TableMatrixCell> GetCells()
        {
            try
            {
                // The query is deferred, so filtering and ordering run when the caller enumerates
                // the result. OrderBy keeps list order among cells that share a ColumnIndex.
                return this.m_Cells.Where(xe => xe.IsNotNull()).OrderBy(xe => xe.ColumnIndex);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region IEnumerable<TableMatrixCell>
        public IEnumerator<TableMatrixCell> GetEnumerator()
        {
            // Yields the raw list in list order, null entries included.
            return ((IEnumerable<TableMatrixCell>)m_Cells).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<TableMatrixCell>)m_Cells).GetEnumerator();
        }
        #endregion
    }
}
