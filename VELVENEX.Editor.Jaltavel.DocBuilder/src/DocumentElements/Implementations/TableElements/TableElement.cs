/*
 * Builds a "tabela" element as a native table and falls back to an HTML table when that fails.
 * Execute registers itself as the builder's CurrentTableElement and converts the XML into a
 * TableMatrix, repairing row indices and, when AutoCellWidth is on, fitting widths to the text
 * width. It then writes the matrix cell by cell, running each cell's XML through ExecuteNodes. Any
 * exception in these steps leads to a half-built table being ended and removed and the HTML
 * version being inserted instead, and CurrentTableElement is cleared in every case.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Linq;
using System;
using Aspose.Words;
using Aspose.Words.Tables;
using AutoFitBehavior = Aspose.Words.Tables.AutoFitBehavior;
using Cell = Aspose.Words.Tables.Cell;
using VerticalAlignment = Aspose.Words.Tables.VerticalAlignment;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.TableElements
{
    [ElementName("tabela")]
    class TableElement : DocumentElement
    {
        /// <summary>
        /// Created per element; createTableMatrix uses it to repair row indices and, when needed,
        /// to recompute cell widths.
        /// </summary>
        private TableRepairAndUpdate repairTableHelper = new TableRepairAndUpdate();

        public TableElement(XElement element, DocumentElementBuilder builder) : base("tabela", element, builder)
        {
        }

        public override JaltavelStyles GetStyle()
        {
            return JaltavelStyles.NONE;
        }

        /// <summary>
        /// Runs from the finally block in Execute, so CurrentTableElement is null again even after
        /// the HTML fallback, or after an exception thrown by it.
        /// </summary>
        protected override void OnEndExecute()
        {
            Builder.CurrentTableElement = null;
        }

        protected override void BeforeStartExecutinElement()
        {
            Builder.CurrentTableElement = this;
        }

        public override DocumentElement Execute()
        {
            BeforeStartExecutinElement();
            // The table, if any, that already encloses the cursor, or null when writing outside a
            // table. The catch compares against it to tell whether this element had started a
            // table of its own.
            var enclosingTable = Builder.CurrentParagraph.GetAncestor(NodeType.Table);
            try
            {
                var matrix = createTableMatrix();
                // A null matrix, from an element without child elements or a null result from
                // TableMatrix.Create, writes nothing and takes no fallback.
                if (matrix.IsNotNull())
                {
                    var isSignatureTable = false;
                    createTable(matrix, isSignatureTable);

                    DebugStyleNotificationExecute();
                }
            }
            catch
            {
                // A table the failed attempt left open is ended and removed first, so the HTML
                // table and the content after it are not written into it.
                if (Builder.CurrentParagraph.GetAncestor(NodeType.Table) != enclosingTable)
                {
                    // The open row has to be closed before EndTable can end the table.
                    Builder.EndRow();
                    Builder.EndTable().Remove();
                }
                createHtmlTable();
            }
            finally
            {
                OnEndExecute();
            }

            return this;
        }

        public override bool AddNewParagraph()
        {
            return true;
        }

        private void createHtmlTable()
        {
            TableHTML tableHTML = new TableHTML(XmlElement);
            string htmlTable = tableHTML.PrepareHtmlTable(false); 
            Builder.InsertHtml(htmlTable);

            // The last table of the current story is taken to be the one InsertHtml has just
            // added.
            var table = Builder.CurrentStory.Tables[Builder.CurrentStory.Tables.Count - 1];
            if (table.IsNotNull())
            {
                TableRepairHelper.ReplaceCellsWhiteSpacesAndRemoveMergedContent(table, Builder,this);

            }
        }
        /// <summary>
        /// Writes the matrix through the builder row by row. StartTable is deferred until the first
        /// non-null cell, so leading rows without cells do not open the table, while EndRow runs
        /// after every matrix row. Any exception thrown here reaches the catch in Execute.
        /// </summary>
        private void createTable(TableMatrix matrix, bool isSignatureTable)
        {


            var anyRowLoaded = false;

            foreach(TableMatrixRow row in matrix)
            {
                var cells = row.GetCells();
                if (cells.IsNotNull() && cells.Count() > 0)
                {
                    foreach(TableMatrixCell cell in cells)
                    {
                        if (cell.IsNull()) { continue; }
                        if (!anyRowLoaded)
                        {
                            Builder.StartTable();
                            anyRowLoaded = true;
                        }
                        Cell docBuilderCell = Builder.InsertCell();
                        docBuilderCell.CellFormat.WrapText = true;
                        docBuilderCell.CellFormat.LeftPadding = 3;
                        docBuilderCell.CellFormat.RightPadding = 3;
                        docBuilderCell.CellFormat.TopPadding = 3;
                        docBuilderCell.CellFormat.VerticalAlignment = cell.GetCellVerticalAlignment();
                        docBuilderCell.CellFormat.VerticalMerge = cell.GetVerticalCellMerge();
                        docBuilderCell.CellFormat.HorizontalMerge = cell.GetHorizontalCellMerge();
                        docBuilderCell.CellFormat.Width = cell.Width;

                        // Height is applied cell by cell, so within a row the last positive height
                        // that differs from the current one wins: cells of 20, 30 and 10 leave the
                        // row at least 10 points high. A zero height resets the row to automatic
                        // height, and a negative height changes nothing.
                        if (cell.Height > 0 && docBuilderCell.ParentRow.RowFormat.Height != cell.Height)
                        {
                            docBuilderCell.ParentRow.RowFormat.HeightRule = HeightRule.AtLeast;
                            docBuilderCell.ParentRow.RowFormat.Height = cell.Height;
                        }
                        else if (cell.Height == 0)
                        {
                            docBuilderCell.ParentRow.RowFormat.Height = 0;
                            docBuilderCell.ParentRow.RowFormat.HeightRule = HeightRule.Auto;
                        }
                        // Borders set on the cell itself switch each side on or off separately;
                        // otherwise the table-wide UseBorder puts a thick line on all sides, or on
                        // none.
                        if (cell.BorderAttributeSet)
                        {
                            docBuilderCell.CellFormat.Borders.Left.LineStyle = cell.LeftBorder ? LineStyle.Thick : LineStyle.None;
                            docBuilderCell.CellFormat.Borders.Right.LineStyle = cell.RightBorder ? LineStyle.Thick : LineStyle.None;
                            docBuilderCell.CellFormat.Borders.Top.LineStyle = cell.TopBorder ? LineStyle.Thick : LineStyle.None;
                            docBuilderCell.CellFormat.Borders.Bottom.LineStyle = cell.BottomBorder ? LineStyle.Thick : LineStyle.None;
                        }
                        else if (matrix.UseBorder)
                        {
                            docBuilderCell.CellFormat.Borders.LineStyle = LineStyle.Thick;
                        }
                        else
                        {
                            docBuilderCell.CellFormat.Borders.LineStyle = LineStyle.None;
                        }

                        // Content is written first, and then every paragraph in the cell gets the
                        // cell's horizontal alignment, replacing whatever alignment the content
                        // set. A centered paragraph also takes style 029a when GetStyle returns
                        // one.
                        if (cell.XmlElement.IsNotNull())
                        {
                            ExecuteNodes(cell.XmlElement);
                            if (docBuilderCell.FirstParagraph.IsNotNull())
                            {
                                foreach(Paragraph p in docBuilderCell.Paragraphs)
                                {
                                    p.ParagraphFormat.Alignment = cell.GetCellHorizontalAlignment();
                                    if(p.ParagraphFormat.Alignment == ParagraphAlignment.Center)
                                    {
                                        var centerStyle = JaltavelStyles.Style_029a_TEXT_TABELI_wysrodkowany.GetStyle(this.Builder.Document);
                                        if (centerStyle.IsNotNull())
                                        {
                                            p.ParagraphFormat.Style = centerStyle;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                Builder.EndRow();

            }

            // Only a table of exactly one row with one cell is fitted to the window width; a 1x2
            // table, for example, keeps its matrix widths.
            Aspose.Words.Tables.Table builderTable = Builder.EndTable();
            if (builderTable.Rows.Count == 1 && builderTable.Rows[0].Cells.Count == 1)
            {
                builderTable.AutoFit(AutoFitBehavior.AutoFitToWindow);
            }


        }

        /// <summary>
        /// Returns null when the element has no child elements or TableMatrix.Create gives null.
        /// Row indices are repaired before widths are recomputed, and widths are recomputed from
        /// the page text width only when AutoCellWidth is set.
        /// </summary>
        private TableMatrix createTableMatrix()
        {
            
            var formatting = new TableElementFormatting();
            if (XmlElement.HasElements)
            {
                TableMatrix tableMatrix = TableMatrix.Create(XmlElement, formatting);
                if (tableMatrix.IsNotNull())
                {

                    repairTableHelper.RepairRowsIndex(tableMatrix);
                    if (tableMatrix.AutoCellWidth)
                    {
                        double pageWidth = GetPageWidth();
                        repairTableHelper.UpdateCellWidth(tableMatrix, pageWidth);
                    }

                    return tableMatrix;
                }
            }
            return null;
        }
        /// <summary>
        /// Text width of the section holding the cursor: page width less the left and right
        /// margins, for example 595 - (70 + 70) = 455 points.
        /// </summary>
        private double GetPageWidth()
        {
            Section currentSection = (Section) this.Builder.CurrentParagraph.GetAncestor(NodeType.Section);

            return currentSection.PageSetup.PageWidth - (currentSection.PageSetup.LeftMargin +
                                                currentSection.PageSetup.RightMargin);

        }
    }
}
