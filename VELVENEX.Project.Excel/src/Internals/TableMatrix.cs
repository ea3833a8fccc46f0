/*
 * Records the shape and merge flags of an imported table as rows of cells. Each cell and row is
 * linked to its parent, so a cell can reach its row index and the table's other rows. A CellMatrix
 * adds itself to its row on construction, and rows are appended in the order they are read, so
 * list order follows row and cell position.
 */
using System.Collections.Generic;

namespace VELVENEX.Project.Excel.Internals
{
   class TableMatrix
    {
       private readonly List<RowMatrix> m_Rows;
       public List<RowMatrix> Rows { get{return(m_Rows);}}

       public RowMatrix this[int index] { get { return (m_Rows[index]); } }

       public TableMatrix()
       {
           m_Rows = new List<RowMatrix>();
       }

       public void Add(RowMatrix row)
       {
           m_Rows.Add(row);
       }
    }

   class RowMatrix
   {
       private readonly List<CellMatrix> m_Cells;

       public List<CellMatrix> Cells { get { return (m_Cells); } }
       public TableMatrix Parent { get; private set; }

       public int Rowindex { get; set; }

       public CellMatrix this[int index] { get { return (m_Cells[index]); } }

       public RowMatrix(TableMatrix parent)
       {
           this.Parent = parent;
           m_Cells = new List<CellMatrix>();
       }

       public void Add(CellMatrix cell)
       {
           m_Cells.Add(cell);
       }
   }
   class CellMatrix
   {
       public RowMatrix Parent { get; private set; }

       public int CellIndex { get; set; }
       /// <summary>
       /// Gives -1 when the cell has no parent row.
       /// </summary>
       public int RowIndex { get{if (Parent != null)return (Parent.Rowindex);return (-1);} }

       public bool IsFirstHorizontalMerge { get; set; }
       public bool IsFirstVerticalMerge { get; set; }

       public bool IsHorizontalMerged { get; set; }
       public bool IsVerticalMerged { get; set; }

       public CellMatrix(RowMatrix parent)
       {
           this.Parent = parent;
           Parent.Add(this);
       }
   }
}
