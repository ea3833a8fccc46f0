/*
 * Turns one table row XML element into a list of cell models, one entry per column position. Each
 * child of a "wiersz" row becomes a cell, and a cell spanning several columns is followed by
 * placeholder cells that copy its settings, so column positions stay aligned across rows.
 * Preferred widths come first from the table's "kolumny-podzial" entries, looked up by 1-based
 * column index, and fall back to the cell's own "szerokosc" width.
 */
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml;
using Aspose.Words;
using Aspose.Words.Tables;
using CommonShared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Export.DocumentElements.OtherElements.TableModel
{
    public class TableRowModel:List<TableCellModel>
    {
        public WholeTableModel Table { get; set; }
        public int Index { get; set; }
        public XElement XML { get; set; }

        /// <summary>
        /// Table must already be set on the row, because each new cell copies it; any element not
        /// named "wiersz" leaves the row empty.
        /// </summary>
        internal void Initalize(XElement rowElement, XElement tableElement)
        {
            if (rowElement.Name.LocalName == "wiersz")
            {
                XML = rowElement;
                // 1-based column position; it advances for every real and placeholder cell, so the
                // next real cell lands after any span.
                int origColIndex = 1;
                foreach (XElement cellElement in rowElement.Elements())
                {
                    TableCellModel cell = new TableCellModel { Row = this, Table = Table };
                    this.Add(cell);
                    cell.HorizontallyCellMargeCount = cellElement.Attribute("scal-poziomo").Value().ToInt();
                    cell.IsMergedVertically = IsVerticalMarge(cellElement);
                    cell.Index = origColIndex;
                    cell.VerticalAlligment = cellElement.Attribute("wyrownanie-w-pionie").Value();
                    cell.XML = cellElement;
                    cell.Width = cellElement.Attribute("szerokosc").Value().ToDouble(0);
                    cell.PreferredWidth = GetPrefferedWidth(tableElement, cell);
                    cell.FontSize = cellElement.Attribute("rozmiar-czcionki").Value("0").ToInt();
                    cell.TextOrientation = cellElement.Attribute("kierunek-tekstu").Value();
                    cell.CellAlligment = GetCellHorizontalAlignment(cellElement.Attribute("wyrownanie").Value());
                    cell.IsMergedVerticallyStart = cellElement.Attribute("scal-pionowo-start").Value() == MergeVerticalAttribute.GetValue(true);
                    origColIndex++;

                    // Example: "scal-poziomo" 3 on the cell at position 2 keeps that cell at 2 and
                    // adds placeholders at 3 and 4, so the next real cell gets 5. A count of 1
                    // marks a start but adds no placeholder.
                    if (cell.HorizontallyCellMargeCount > 0)
                    {
                        cell.IsMergedHorizontallyStart = true;

                        for (int i = 1; i < cell.HorizontallyCellMargeCount; i++)
                        {
                            // Placeholders share the start cell's XML and formatting; their
                            // preferred width is the raw column width for their own position, 0 if
                            // there is none, with no fallback to the cell width.
                            TableCellModel newCell = new TableCellModel
                            {
                                Row = this,
                                Table = Table,
                                HorizontallyCellMargeCount = 0,
                                Index = origColIndex,
                                VerticalAlligment = cell.VerticalAlligment,
                                Width = cell.Width,
                                PreferredWidth = GetColumnWidth(tableElement, origColIndex),
                                IsMergedHorizontally = true,
                                IsMergedHorizontallyStart = false,
                                IsMergedVerticallyStart = cell.IsMergedVerticallyStart,
                                CellAlligment = cell.CellAlligment,
                                FontSize = cell.FontSize,
                                IsMergedVertically = cell.IsMergedVertically,
                                TextOrientation = cell.TextOrientation,
                                XML = cell.XML
                            };
                            this.Add(newCell);
                            origColIndex++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the column width for the cell's position if it is non-zero, else the cell's own
        /// width, else 0; if the lookup throws, the cell width is used instead.
        /// </summary>
        private double GetPrefferedWidth(XElement tableElement, TableCellModel cellModel)
        {
            double width = 0;
            try
            {
                double colWidth = GetColumnWidth(tableElement, cellModel.Index);

                if (colWidth != 0)
                {
                    width = PreferredWidth.FromPoints(colWidth).Value;
                }
                else
                {
                    double cellWidth = cellModel.Width;

                    if (cellWidth != 0)
                    {
                        width = PreferredWidth.FromPoints(cellWidth).Value;
                    }
                }
            }
            catch (Exception)
            {
                double cellWidth = cellModel.Width;

                if (cellWidth != 0)
                {
                    width = PreferredWidth.FromPoints(cellWidth).Value;
                }
            }

            return width;
        }

        /// <summary>
        /// Cached per row on the first call that has a table element; it stays null, and is looked
        /// up again on each call, while the table has no "kolumny-podzial".
        /// </summary>
        private XElement ColumnsElement;

        private double GetColumnWidth(XElement element, int cellIndex)
        {
            if (element.IsNotNull() && ColumnsElement.IsNull())
            {
                ColumnsElement = element.GetChildElement("kolumny-podzial");
            }

            if (ColumnsElement.IsNotNull())
            {
                try
                {
                   // Column entries are indexed from 1, so position 1 reads the first child; a
                   // position past the last entry throws and falls through to 0.
                   return ColumnsElement.Elements().ToArray()[cellIndex - 1].Value.ToDouble(0);
                }
                catch { }
            }

            return 0;
        }

        private static bool IsVerticalMarge(XElement cellElement)
        {
            return cellElement.Attribute("scalona-pionowo").Value() == MergeVerticalAttribute.GetValue(true);
        }

        /// <summary>
        /// Maps the four known "wyrownanie" values; any other value, including an empty one, gives
        /// Left.
        /// </summary>
        private ParagraphAlignment GetCellHorizontalAlignment(string align)
        {
            switch (align)
            {
                case "do-lewej":
                    return ParagraphAlignment.Left;
                case "do-prawej":
                    return ParagraphAlignment.Right;
                case "wyjustowane":
                    return ParagraphAlignment.Justify;
                case "wysrodkowane":
                    return ParagraphAlignment.Center;
            }
            return ParagraphAlignment.Left;
        }
    }
}
