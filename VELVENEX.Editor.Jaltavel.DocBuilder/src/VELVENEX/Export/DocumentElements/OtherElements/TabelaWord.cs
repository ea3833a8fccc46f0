/*
 * Builds a Word table with the shared Aspose DocumentBuilder from a "tabela-word" element: each
 * "wiersz" child becomes a row and every child of a row becomes a cell, with merges, widths,
 * borders, alignment, text direction, font size and row height read from attributes. Column widths
 * come first from the "kolumny-podzial" child, looked up by a 1-based column index, with a cell's
 * "szerokosc" as fallback. Execute marks this element as Builder.CurrentTableElement while it
 * builds and clears the mark at the end. Builder formatting is reset before and after the table,
 * so formatting does not carry over in either direction.
 */
using Aspose.Words.Tables;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Linq;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
    [ElementName("tabela-word")]
    public class TabelaWord : DocumentElement
    {
        public TabelaWord(System.Xml.Linq.XElement element, DocumentElementBuilder builder) : base("tabela-word", element, builder)
        {
        }

        /// <summary>
        /// The "kolumny-podzial" child, looked up lazily on the first width query and reused after
        /// that; while it stays null the lookup is repeated on each call.
        /// </summary>
        private System.Xml.Linq.XElement ColumnsElement = null;

        public override JaltavelStyles GetStyle()
        {
            return JaltavelStyles.NONE;
        }

        public override DocumentElement Execute()
        {
            BeforeStartExecutinElement();

            if (XmlElement == null)
                return this;

            // The table must start on its own paragraph: after moving to the end and calling
            // EscapeFromFootnote, a current paragraph with non-whitespace text gets a paragraph
            // break first.
            Builder.MoveToDocumentEnd();
            EscapeFromFootnote();
            if(!System.String.IsNullOrEmpty(Builder.CurrentParagraph.GetText().Trim()))
            {
                Builder.InsertBreak(Aspose.Words.BreakType.ParagraphBreak);
            }
            ResetFormatting();

            Builder.StartTable();
            // Children other than "wiersz", such as "kolumny-podzial", are skipped here.
            foreach (System.Xml.Linq.XElement row in XmlElement.Elements())
            {
                if (row.Name.LocalName == "wiersz")
                {
                    // 1-based grid column, advanced past every column a horizontally merged cell
                    // spans, so kolumny-podzial entries line up with grid columns rather than with
                    // XML cells.
                    int cellIndex = 1;
                    foreach (var cellItem in row.Elements())
                    {
                        Cell cell = Builder.InsertCell();

                        // 0 leaves the cell unmerged horizontally; n above 0 marks it First and
                        // adds n-1 Previous cells after it.
                        var cellHMerge = cellItem.Attribute("scal-poziomo").Value().ToInt();
                        // A cell that continues a vertical merge only gets width, borders and
                        // horizontal merge; its content, alignment and text direction are not
                        // built.
                        if (cellItem.Attribute("scalona-pionowo").Value() == MergeVerticalAttribute.GetValue(true))
                        {
                            cell.CellFormat.VerticalMerge = Aspose.Words.Tables.CellMerge.Previous;
                            SetVerticalMergeCellWidth(cellIndex, cellItem, cell);
                            SetCellBorder(cellItem, cell);
                            cellIndex = AppendHorizontalMergeCells(cellIndex, cell, cellHMerge);
                            cellIndex++;
                            continue;
                        }
                        else if (cellItem.Attribute("scal-pionowo-start").Value() == MergeVerticalAttribute.GetValue(true))
                        {
                            // Opens a vertical merge that cells marked scalona-pionowo in later
                            // rows continue.
                            cell.CellFormat.VerticalMerge = Aspose.Words.Tables.CellMerge.First;
                        }
                        else
                        {
                            cell.CellFormat.VerticalMerge = Aspose.Words.Tables.CellMerge.None;
                        }

                        cell.CellFormat.VerticalAlignment = GetCellVerticalAlignment(cellItem.Attribute("wyrownanie-w-pionie").Value());
                        cell.CellFormat.WrapText = true;

                        // Example: with kolumny-podzial entries 100 and 200, cellIndex 2 gets 200
                        // whatever szerokosc says; szerokosc is used only when the lookup gives 0.
                        var columnWidth = GetColumnWidth(cellIndex);
                        if (columnWidth == 0)
                        {
                            columnWidth = cellItem.Attribute("szerokosc").Value().ToDouble();
                        }
                        // A preferred width in points is switched to Auto so the explicit Width
                        // set below is the one that applies.
                        if (cell.CellFormat.PreferredWidth.Type == Aspose.Words.Tables.PreferredWidthType.Points)
                            cell.CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.Auto;

                        cell.CellFormat.Width = columnWidth;
                        SetCellBorder(cellItem, cell);
                        var allign = GetCellHorizontalAlignment(cellItem.Attribute("wyrownanie").Value());
                        // Alignment is set on the first paragraph before ExecuteNodes adds the
                        // cell's content.
                        if (cell.FirstParagraph.IsNotNull())
                            cell.FirstParagraph.ParagraphFormat.Alignment = allign;
                        ExecuteNodes(cellItem);

                        foreach (Aspose.Words.Paragraph p in cell.Paragraphs)
                        {
                            // rozmiar-czcionki defaults to "0", which keeps the sizes the content
                            // set; any other integer overrides every run of every paragraph in the
                            // cell once the content is built.
                            var fontSize = cellItem.Attribute("rozmiar-czcionki").Value("0").ToInt();
                            if (fontSize != 0)
                            {
                                foreach (Aspose.Words.Run r in p.Runs)
                                    r.Font.Size = fontSize;
                            }
                        }

                        var txtDir = cellItem.Attribute("kierunek-tekstu").Value();
                        if (txtDir.IsNotNullOrEmpty())
                        {
                            // Only "dol-gora" gives Upward; any other non-empty value gives
                            // Downward, and the row's height rule becomes Auto.
                            cell.CellFormat.Orientation = txtDir == "dol-gora" ? Aspose.Words.TextOrientation.Upward : Aspose.Words.TextOrientation.Downward;
                            cell.ParentRow.RowFormat.HeightRule = Aspose.Words.HeightRule.Auto;
                        }
                        else
                        {
                            cell.CellFormat.Orientation = Aspose.Words.TextOrientation.Horizontal;
                        }
                        // Runs after the content so the added merge cells come after this one; the
                        // returned index is the last column the cell spans.
                        cellIndex = AppendHorizontalMergeCells(cellIndex, cell, cellHMerge);
                        cellIndex++;
                    }

                    var endedRow = Builder.EndRow();
                    if (endedRow != null)
                    {
                        // The row height in wysokosc is taken as points; the FromPoints(...).Value
                        // round trip yields that same number.
                        var height = row.Attribute("wysokosc").Value();
                        if(height.IsNotNullOrEmpty())
                            endedRow.RowFormat.Height = Aspose.Words.Tables.PreferredWidth.FromPoints(height.ToDouble()).Value;
                    }
                }
            }
            var t = Builder.EndTable();
            // Autofit is turned off so the set widths hold; a table of exactly one row with one
            // cell is the exception and is stretched to the window width.
            if (t != null && t.AllowAutoFit)
            {
                t.AllowAutoFit = false;
            }
            if (t != null && t.Rows.Count == 1 && t.Rows[0].Cells.Count == 1)
            {
                t.AllowAutoFit = true;
                t.AutoFit(Aspose.Words.Tables.AutoFitBehavior.AutoFitToWindow);
            }
            // Back at the document end with cleared formatting so text after the table does not
            // pick up the cell formatting.
            Builder.MoveToDocumentEnd();
            ResetFormatting();
            OnEndExecute();
            return this;
        }

        protected override void OnEndExecute()
        {
            // Pairs with BeforeStartExecutinElement: while Execute runs, code reached through
            // ExecuteNodes sees this table as the current one.
            Builder.CurrentTableElement = null;
        }

        protected override void BeforeStartExecutinElement()
        {
            Builder.CurrentTableElement = this;
        }

        /// <summary>
        /// Clears paragraph formatting, zeroes spacing and turns off caps, bold, underline, italic,
        /// subscript and superscript; font name, size and color are left as they are.
        /// </summary>
        protected void ResetFormatting()
        {
            Builder.ParagraphFormat.ClearFormatting();
            Builder.ParagraphFormat.SpaceAfter = 0;
            Builder.ParagraphFormat.SpaceBefore = 0;
            Builder.Font.AllCaps = false;
            Builder.Font.Bold = false;
            Builder.Font.Underline = Aspose.Words.Underline.None;
            Builder.Font.Italic = false;
            Builder.Font.Subscript = false;
            Builder.Font.Superscript = false;
        }
        private void SetCellBorder(System.Xml.Linq.XElement cellElement, Aspose.Words.Tables.Cell cell)
        {
            // Each side is Single only when HasAttributeTrue accepts its attribute, otherwise
            // None, so every side is set and a missing attribute gives no border.
            cell.CellFormat.Borders.Left.LineStyle = cellElement.HasAttributeTrue("obramowanie-lewe") ? Aspose.Words.LineStyle.Single : Aspose.Words.LineStyle.None;
            cell.CellFormat.Borders.Right.LineStyle = cellElement.HasAttributeTrue("obramowanie-prawe") ? Aspose.Words.LineStyle.Single : Aspose.Words.LineStyle.None;
            cell.CellFormat.Borders.Bottom.LineStyle = cellElement.HasAttributeTrue("obramowanie-dolne") ? Aspose.Words.LineStyle.Single : Aspose.Words.LineStyle.None;
            cell.CellFormat.Borders.Top.LineStyle = cellElement.HasAttributeTrue("obramowanie-gorne") ? Aspose.Words.LineStyle.Single : Aspose.Words.LineStyle.None;
        }

        /// <summary>
        /// Example: cellIndex 2 with scal-poziomo 3 adds Previous cells for columns 3 and 4 and
        /// returns 4, so the caller's increment moves on to 5.
        /// </summary>
        private int AppendHorizontalMergeCells(int cellIndex, Cell cell, int cellHMerge)
        {
            if (cellHMerge > 0)
            {
                cell.CellFormat.HorizontalMerge = Aspose.Words.Tables.CellMerge.First;
                for (int i = 1; i < cellHMerge; i++)
                {
                    var mergedCell = Builder.InsertCell();
                    // Added cells take their width from kolumny-podzial only, so with no entry for
                    // the column the width is 0.
                    mergedCell.CellFormat.Width = GetColumnWidth(cellIndex + i);
                    mergedCell.CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.Auto;
                    mergedCell.CellFormat.HorizontalMerge = Aspose.Words.Tables.CellMerge.Previous;
                }
                if (cellHMerge != 0)
                {
                    cellIndex += cellHMerge - 1;
                }
            }
            else
            {
                cell.CellFormat.HorizontalMerge = Aspose.Words.Tables.CellMerge.None;
            }

            return cellIndex;
        }

        /// <summary>
        /// Same width order as for normal cells, but a zero szerokosc leaves the width untouched;
        /// any exception in the lookup also falls back to szerokosc.
        /// </summary>
        private void SetVerticalMergeCellWidth(int cellIndex, System.Xml.Linq.XElement cellElement, Aspose.Words.Tables.Cell cell)
        {
            try
            {
                var columnWidth = GetColumnWidth(cellIndex);
        if (columnWidth != 0)
                {
                    cell.CellFormat.Width = Aspose.Words.Tables.PreferredWidth.FromPoints(columnWidth).Value;
                }
                else
                {
                    var width = cellElement.Attribute("szerokosc").Value().ToDouble();
                    if (width != 0)
                    {
                        cell.CellFormat.Width = Aspose.Words.Tables.PreferredWidth.FromPoints(width).Value;
                    }
                }
            }
            catch
            {
                var width = cellElement.Attribute("szerokosc").Value().ToDouble();
                if (width != 0)
                {
                    cell.CellFormat.Width = Aspose.Words.Tables.PreferredWidth.FromPoints(width).Value;
                }
            }
        }

        private double GetColumnWidth(int cellIndex)
        {
            return GetColumnWidth(XmlElement, cellIndex);
        }

        /// <summary>
        /// Returns 0 when there is no kolumny-podzial child or when the lookup throws, for example
        /// when cellIndex is past the last entry; callers treat 0 as no column width.
        /// </summary>
        private double GetColumnWidth(System.Xml.Linq.XElement element, int cellIndex)
        {
            if(element.IsNotNull() && ColumnsElement.IsNull())
            {
                ColumnsElement = element.GetChildElement("kolumny-podzial");
            }

            if(ColumnsElement.IsNotNull())
            {
                try
                {
                    // cellIndex is 1-based, so column 1 reads the first child.
                    return ColumnsElement.Elements().ToArray()[cellIndex - 1].Value.ToDouble();
                }
                catch
                {
                }
            }

            return 0;
        }

        /// <summary>
        /// Any other value, null included, gives Left.
        /// </summary>
        private Aspose.Words.ParagraphAlignment GetCellHorizontalAlignment(string align)
        {
            switch (align)
            {
                case "do-lewej":
                    return Aspose.Words.ParagraphAlignment.Left;
                case "do-prawej":
                    return Aspose.Words.ParagraphAlignment.Right;
                case "wyjustowane":
                    return Aspose.Words.ParagraphAlignment.Justify;
                case "wysrodkowane":
                    return Aspose.Words.ParagraphAlignment.Center;
                default:
                    return Aspose.Words.ParagraphAlignment.Left;
            }
        }

        /// <summary>
        /// Any other value, null included, gives Top.
        /// </summary>
        private Aspose.Words.Tables.CellVerticalAlignment GetCellVerticalAlignment(string attributeValue)
        {
            switch (attributeValue)
            {
                case "do-gory":
                    return Aspose.Words.Tables.CellVerticalAlignment.Top;
                case "wysrodkowane":
                    return Aspose.Words.Tables.CellVerticalAlignment.Center;
                case "do-dolu":
                    return Aspose.Words.Tables.CellVerticalAlignment.Bottom;
                default:
                    return Aspose.Words.Tables.CellVerticalAlignment.Top;
            }
        }

        public override bool AddNewParagraph()
        {
            return true;
        }
    }
}
