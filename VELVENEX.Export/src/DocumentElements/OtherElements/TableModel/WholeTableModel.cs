/*
 * Builds the table model by creating a row model for each child of the table element and keeping
 * only the rows that produced cells.
 */
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml;
using CommonShared;
using CommonShared.Extensions;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELVENEX.Export.DocumentElements.OtherElements.TableModel
{
    public class WholeTableModel : List<TableRowModel>
    {
        public void Initialize(XElement tableXml)
        {
            int rowIndex = 0;
            foreach (XElement rowElement in tableXml.Elements())
            {
                TableRowModel row = new TableRowModel { Table = this, Index = rowIndex };
                row.Initalize(rowElement, tableXml);
                // Rows left empty are dropped and use up no index, so the kept rows are numbered
                // 0, 1, 2 in order.
                if (row.Count > 0)
                {
                    Add(row);
                    rowIndex++;
                }
            }
        }
    }
}
