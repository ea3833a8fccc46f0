/*
 * Builds a Word table through the Aspose.Words DocumentBuilder from a "tabela-word" legal-act XML
 * element. Execute first reads the element into a WholeTableModel, then walks its rows and cells,
 * inserting each cell and setting padding, merges, widths, borders, alignment and orientation. It
 * then fills non-continuation cells via ExecuteNodes and sets each row's height. ExecuteNodes
 * appends runs straight into the cell held in currentCell when the cell XML holds only akapit,
 * fragment, nbsp and tab elements, and otherwise defers to the base class. The merge and width
 * helpers look up cells of earlier rows in the model and swallow lookup exceptions.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using Aspose.Words;
using Aspose.Words.Tables;
using Solmeren.Common;
using CommonShared.Attributes;
using CommonShared.Extensions;
using Document = Aspose.Words.Document;
using Table = Aspose.Words.Tables.Table;
using VELVENEX.Export.DocumentElements.OtherElements.TableModel;


namespace VELVENEX.Export.DocumentElements.OtherElements
{
    /// <summary>
    /// Document element that turns a tabela-word node into an Aspose.Words table at the builder's
    /// position.
    /// </summary>
    [ElementName("tabela-word")]
    public class TabelaWord : DocumentElement
    {
        /// <summary>
        /// Cell most recently returned by InsertCell; Execute sets it right before calling
        /// ExecuteNodes, which appends its paragraphs and runs to this cell, so ExecuteNodes
        /// depends on that order.
        /// </summary>
        private Cell currentCell;
        /// <summary>
        /// True when the source element carries a podpisy attribute, whatever its value; only
        /// presence is checked.
        /// </summary>
        public bool SignatureTable { get; private set; }

        public TabelaWord(XElement element, LegalActBuilder builder) : base("tabela-word", element, builder)
        {
        }

        /// <summary>
        /// Lets the same table logic run under a different element name, which is passed on to the
        /// base element.
        /// </summary>
        public TabelaWord(string elementName, XElement element, LegalActBuilder builder) : base(elementName, element, builder)
        {
        }

        /// <summary>
        /// Emits the whole table and returns this element; when Element is null nothing is written.
        /// </summary>
        public override DocumentElement Execute()
        {
            if (Element.IsNotNull())
            {
                SignatureTable = Element.HasAttribute("podpisy");

                // A table is only started at the document end or inside an existing cell; from any
                // other position the builder jumps to the end first.
                if (!Builder.CurrentParagraph.IsEndOfDocument && !Builder.CurrentParagraph.IsInCell)
                    Builder.MoveToDocumentEnd();

                SetOneColumn(true);
                InsertBookmark();
                EscapeFromFootnote();

                // Makes the table start on an empty paragraph: if the current paragraph already
                // holds non-blank text, a break is inserted so that text stays above the table.
                if (Builder.CurrentParagraph.GetText().Trim().IsNotNullOrEmpty())
                    Builder.InsertBreak(BreakType.ParagraphBreak);

                ResetFormatting();


                var wholeTable = new WholeTableModel();
                wholeTable.Initialize(Element);

                Builder.StartTable();

                // One-based row counter used only to name signature merge fields; it is
                // incremented before the cells of a row are handled.
                var rowIndex = 0;


                foreach (TableRowModel rowModel in wholeTable)
                {
                    rowIndex++;

                    foreach (TableCellModel cellModel in rowModel)
                    {
                        currentCell = Builder.InsertCell();

                        // In signature tables under the legislator formatting mode each cell gets
                        // a named merge field, e.g. row 2, cell index 3 gives
                        // MANUALLY_FORMATTED_SIGNATURE_2_3.
                        if (SignatureTable && Builder.IsLegislatorApplyFormatingMode)
                            Builder.InsertMergeField(string.Format("MANUALLY_FORMATTED_SIGNATURE_{0}_{1}", rowIndex, cellModel.Index), "", false, false);

                        var format = currentCell.CellFormat;

                        // A zero padding is replaced by 5.4 points on each side, while a non-zero
                        // padding is kept as it is.
                        if (format.LeftPadding == 0)
                        	format.LeftPadding = 5.4;
            
                        if (format.RightPadding == 0)
                        	format.RightPadding = 5.4;    

                        // Continuation cell of a vertical merge: it gets merge, width, borders and
                        // horizontal merge, but no content, because its content is never executed.
                        if (cellModel.IsMergedVertically) //wiersze w ktorych komorki sa scalone pionowo (aktualne komorki pobieramy z poprzedniego wiersza)
                        {
                            format.VerticalMerge = CellMerge.Previous;

                            if (!SetCellWidthWithPrevious(cellModel, currentCell))
                                format.Width = cellModel.PreferredWidth;

                            SetCellBorder(cellModel.XML, currentCell);
                            // Copies the horizontal merge state from the cell that starts the
                            // vertical merge, so a block merged both ways stays rectangular in
                            // later rows.
                            SetMergedVerticallyHorizontallyMerge(cellModel, currentCell);
                        }
                        else
                        {
                            // Start cells and unmerged cells take their merge flags from the
                            // model; the horizontal merge start flag is tested before the plain
                            // merged flag.
                            if (cellModel.IsMergedVerticallyStart)
                                format.VerticalMerge = CellMerge.First;
                            else
                                format.VerticalMerge = CellMerge.None;

                            if (cellModel.IsMergedHorizontallyStart)
                                format.HorizontalMerge = CellMerge.First;
                            else if (cellModel.IsMergedHorizontally) //wiersze w ktorych komorki sa scalone poziomo i nie sa wiersze poczatku scalenia
                                format.HorizontalMerge = CellMerge.Previous;
                            else
                                format.HorizontalMerge = CellMerge.None;

                            var verticalAlignmentValue = cellModel.VerticalAlligment;
                            format.VerticalAlignment = GetCellVerticalAlignment(verticalAlignmentValue);
                            format.WrapText = true;

                            // A percent preferred width is switched to Auto before the explicit
                            // Width is set below.
                            if (format.PreferredWidth.Type == PreferredWidthType.Percent)
                                format.PreferredWidth = PreferredWidth.Auto;

                            // Width comes from the model entry for the row above when that lookup
                            // succeeds; only on the first row, or when the lookup throws, does the
                            // cell use its own PreferredWidth.
                            if (!SetCellWidthWithPrevious(cellModel, currentCell))
                                format.Width = cellModel.PreferredWidth;

                            SetCellBorder(cellModel.XML, currentCell);

                            ParagraphAlignment alignment = cellModel.CellAlligment;
                            Paragraph para = currentCell.FirstParagraph;

                            if (para.IsNotNull())
                                para.ParagraphFormat.Alignment = alignment;

                            // Pushes the cell's font size down into the source XML: each akapit
                            // descendant without rozmiar-czcionki gets one. For example, with
                            // FontSize 9 a bare akapit gains 9 while one with 11 keeps 11; later
                            // processing then reads it from the XML.
                            if (cellModel.FontSize != 0)
                            {
                                cellModel.XML.Descendants().Where(x => x.Name.LocalName == "akapit").ToList()
                                    .ForEach(x =>
                                    {
                                        if (x.Attribute("rozmiar-czcionki").IsNull())
                                            x.Add(new XAttribute("rozmiar-czcionki", cellModel.FontSize));
                                    });
                            }

                            var textOrientation = cellModel.TextOrientation;
                            // The PionowoZDoluDoGoryDy description gives Upward and any other
                            // non-empty value gives Downward. Rotated text also switches the row
                            // height rule to Auto.
                            if (textOrientation.IsNotNullOrEmpty())
                            {
                                format.Orientation = textOrientation == Solmeren.Common.LegalActXml.Enumerations.TextOrientationValues.PionowoZDoluDoGoryDy.GetDescription() ? TextOrientation.Upward : TextOrientation.Downward;
                                currentCell.ParentRow.RowFormat.HeightRule = HeightRule.Auto;
                            }
                            else
                            {
                                format.Orientation = TextOrientation.Horizontal;
                            }

                            ExecuteNodes(cellModel.XML);
                        }
                    }

                    // EndRow closes the row, which is then sized from its own XML rather than from
                    // the cells.
                    var row = Builder.EndRow();
                    if (row.IsNotNull())
                    {
                        var rowHeightValue = rowModel.XML.Attribute("wysokosc").Value();
                        // A positive wysokosc is applied in points, e.g. wysokosc 20 with
                        // wysokosc-typ exact gives a row exactly 20 points high. A missing, empty
                        // or non-positive value resets the height to 0 with an Auto rule.
                        if (rowHeightValue.IsNotNullOrEmpty() && rowHeightValue.ToDouble() > 0)
                        {
                            row.RowFormat.Height = PreferredWidth.FromPoints(rowHeightValue.ToDouble()).Value;

                            var rowHeightTypeValue = rowModel.XML.Attribute("wysokosc-typ").Value();
                            // Only the literal values exact and atLeast are recognised; anything
                            // else, including a missing type, falls back to Auto.
                            if (rowHeightTypeValue == "exact")
                                row.RowFormat.HeightRule = HeightRule.Exactly;
                            else if (rowHeightTypeValue == "atLeast")
                                row.RowFormat.HeightRule = HeightRule.AtLeast;
                            else
                                row.RowFormat.HeightRule = HeightRule.Auto;
                        }
                        else
                        {
                            row.RowFormat.Height = 0;
                            row.RowFormat.HeightRule = HeightRule.Auto;
                        }

                    }
                }

                var tableEnd = Builder.EndTable();

                // Auto-fit is switched off so the widths set per cell are kept.
                if (tableEnd.IsNotNull() && tableEnd.AllowAutoFit)
                    tableEnd.AllowAutoFit = false;

                // A table of one row and one cell is the exception: it auto-fits to the page width
                // instead of keeping its fixed widths.
                if (tableEnd.Rows.Count == 1 && tableEnd.Rows[0].Cells.Count == 1)
                {
                    tableEnd.AllowAutoFit = true;
                    tableEnd.AutoFit(AutoFitBehavior.AutoFitToWindow);
                }

                // Leaves the builder after the table with formatting reset, so following content
                // is not written into the last cell.
                Builder.MoveToDocumentEnd();
                ResetFormatting();
                SetTextColumns();
            }

            return this;
        }

        /// <summary>
        /// Fills currentCell from a cell's XML. It uses a direct path that appends runs itself when
        /// the XML is flat enough and base processing otherwise.
        /// </summary>
        public override void ExecuteNodes(XElement e)
        {
            // jesli tabela nie zawiera elementow wiekszych niz akapit lub fragment to wstawiamy tekst bez budowania dodatkowych paragrafow
            bool containsParagraphs = e.Descendants().Where(x => x.Name.LocalName != "akapit" && x.Name.LocalName != "fragment" && x.Name.LocalName != "nbsp" && x.Name.LocalName != "tab").Count() == 0;

            if (containsParagraphs)
            {
                int paragraphsCount = 0;

                // Walks only the direct children of the cell element; text directly under the cell
                // is appended to the last paragraph, and whitespace-only text is dropped.
                foreach (XNode item in e.Nodes())
                {
                    if (item is XText && (item as XText).Value.IsNotNullOrWhiteSpace())
                    {
                        // Append text as a run to the cell's last/current paragraph.
                        Paragraph paragraph = currentCell.LastParagraph;
                        // A cell with no paragraph gets one created before the run is appended.
                        if (paragraph.IsNull())
                        {
                            currentCell.AppendChild(new Paragraph(Builder.Document));
                            paragraph = currentCell.LastParagraph;
                        }
                        paragraph.AppendChild(new Run(Builder.Document, (item as XText).Value));
                    }
                    else
                    {
                        XElement itemE = item as XElement;

                        if (itemE.IsNotNull())
                        {
                            // The first element reuses the cell's existing paragraph. Once an
                            // akapit has been written, every later element child, including a bare
                            // fragment, nbsp or tab, starts a new paragraph.
                            if (paragraphsCount > 0)
                            {
                                currentCell.AppendChild(new Paragraph(Builder.Document));
                            }

                            Paragraph paragraph = currentCell.LastParagraph;

                            // The wyrownanie attribute sets the alignment of the paragraph the
                            // element writes into.
                            if (itemE.Attribute("wyrownanie").IsNotNull())
                            {
                                paragraph.ParagraphFormat.Alignment = GetParagraphAlignment(GetAlignment(itemE.Attribute("wyrownanie").Value));
                            }

                            if (itemE.Name.LocalName == "fragment")
                            {
                                Run run = GetFragmentRun(itemE);

                                paragraph.AppendChild(run);
                            }
                            else if (itemE.Name.LocalName == "nbsp")
                            {
                                Run run = new Run(Builder.Document, "\u00A0");

                                paragraph.AppendChild(run);
                            }
                            else if (itemE.Name.LocalName == "tab")
                            {
                                Run run = new Run(Builder.Document, "\t");

                                paragraph.AppendChild(run);
                            }
                            else
                            {
                                // Body of an akapit: non-blank text becomes plain runs, and
                                // fragment, nbsp and tab children become formatted,
                                // non-breaking-space and tab runs. Other elements cannot appear
                                // here because of the descendant check above.
                                foreach (XNode itemEE in itemE.Nodes())
                                {
                                    if (itemEE is XText)
                                    {
                                        string value = itemEE.Value(string.Empty);
                                        if (!value.IsNullOrWhiteSpace())
                                        {
                                            paragraph.AppendChild(new Run(Builder.Document, value));
                                        }
                                    }
                                    else if (itemEE is XElement)
                                    {
                                        XElement itemEEE = itemEE as XElement;

                                        if (itemEEE.Name.LocalName == "fragment")
                                        {
                                            Run run = GetFragmentRun(itemEEE);

                                            paragraph.AppendChild(run);
                                        }
                                        else if (itemEEE.Name.LocalName == "nbsp")
                                        {
                                            Run run = new Run(Builder.Document, "\u00A0");

                                            paragraph.AppendChild(run);
                                        }
                                        else if (itemEEE.Name.LocalName == "tab")
                                        {
                                            Run run = new Run(Builder.Document, "\t");

                                            paragraph.AppendChild(run);
                                        }
                                    }
                                }

                                // Counted only for akapit-like elements, so a fragment, nbsp or
                                // tab directly under the cell before the first akapit shares its
                                // paragraph.
                                paragraphsCount++;
                            }
                        }
                    }
                }
            }
            else
            {
                base.ExecuteNodes(e);
            }
        }

        /// <summary>
        /// Creates a run with the fragment's text, where each formatting flag depends only on
        /// whether its attribute is present, not on its value.
        /// </summary>
        private Run GetFragmentRun(XElement element)
        {
            Run run = new Run(Builder.Document, element.Value());

            Aspose.Words.Font font = run.Font;

            if (element.Attribute("indeks-gorny") != null)
            {
                font.Superscript = true;
            }

            if (element.Attribute("indeks-dolny") != null)
            {
                font.Subscript = true;
            }

            if (element.Attribute("wytluszczenie") != null)
            {
                font.Bold = true;
            }

            if (element.Attribute("kursywa") != null)
            {
                font.Italic = true;
            }

            if (element.Attribute("podkreslenie") != null)
            {
                font.Underline = Underline.Single;
            }

            if (element.Attribute("skreslenie") != null)
            {
                font.StrikeThrough = true;
            }

            if (element.Attribute("rozmiar-czcionki") != null)
            {
                font.Size = element.Attribute("rozmiar-czcionki").Value.ToDouble();
            }

            // tekst-dodany and tekst-skreslony both take their colour from kolor. When both are
            // present the run is underlined and struck through with that colour.
            if (element.Attribute("tekst-dodany") != null)
            {
                font.Color = GetColor("kolor", element);
                font.Underline = Underline.Single;
            }

            if (element.Attribute("tekst-skreslony") != null)
            {
                font.Color = GetColor("kolor", element);
                font.StrikeThrough = true;
            }

            // Set after the other checks, so an explicit kolor-podkreslenia also colours the
            // underline added by tekst-dodany.
            if (element.Attribute("kolor-podkreslenia") != null)
            {
                font.UnderlineColor = GetColor("kolor-podkreslenia", element);
            }

            return run;
        }

        /// <summary>
        /// Starts the search for the vertical-merge start from this cell's own row and column in
        /// the model.
        /// </summary>
        private void SetMergedVerticallyHorizontallyMerge(TableCellModel cellModel, Cell cell)
        {
            SetMergedVerticallyHorizontallyMerge(cellModel.Table,
                cellModel.Row.Index, cellModel.Index, cell);
        }

        /// <summary>
        /// Walks up the model, one row at a time, until it finds a vertical-merge start at index
        /// [rowIndex - 1][cellIndex - 1], then copies its horizontal merge. The merged flag is
        /// tested before the start flag.
        /// </summary>
        private void SetMergedVerticallyHorizontallyMerge(WholeTableModel tableModel, int rowIndex, int cellIndex,
            Cell cell)
        {
            // Row index 0 ends the recursion with the cell's horizontal merge left unchanged.
            if (rowIndex > 0)
            {
                try
                {
                    TableCellModel pcm = tableModel[rowIndex - 1][cellIndex - 1];

                    if (pcm.IsMergedVerticallyStart)
                    {
                        if (pcm.IsMergedHorizontally)
                        {
                            cell.CellFormat.HorizontalMerge = CellMerge.Previous;
                        }
                        else if (pcm.IsMergedHorizontallyStart)
                        {
                            cell.CellFormat.HorizontalMerge = CellMerge.First;
                        }
                        else
                        {
                            cell.CellFormat.HorizontalMerge = CellMerge.None;
                        }
                    }
                    else
                    {
                        // The row index drops by one per call while the column stays fixed; with
                        // no start found the walk ends at row 0.
                        SetMergedVerticallyHorizontallyMerge(tableModel, rowIndex - 1, cellIndex, cell);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Reports whether a width from the row above was applied. Any exception while reaching the
        /// row or table counts as false, so the caller falls back to the cell's own width.
        /// </summary>
        private bool SetCellWidthWithPrevious(TableCellModel cellModel, Cell cell)
        {
            try
            {
                return
                    SetCellWidthWithPrevious(cellModel.Row.Table,
                        cellModel.Row.Index, cellModel.Index, cell);
            }
            catch
            {
            }

            return false;
        }

        private bool SetCellWidthWithPrevious(WholeTableModel tableModel, int rowIndex, int cellIndex, Cell cell)
        {
            // On the first row there is no row above, so nothing is set and false is returned.
            if (rowIndex > 0)
            {
                try
                {
                    TableCellModel pcm = tableModel[rowIndex - 1][cellIndex - 1];
                    // The cell takes the PreferredWidth of the model entry at [rowIndex -
                    // 1][cellIndex - 1], which keeps columns lined up under the row above.
                    cell.CellFormat.Width = pcm.PreferredWidth;
                    return true;
                }
                catch
                {
                }
            }

            return false;
        }

        /// <summary>
        /// Each side gets a single line only when its attribute equals the value mapped from
        /// BooleanValues.True; any other value gives no line.
        /// </summary>
        private void SetCellBorder(XElement cellElement, Cell cell)
        {
            cell.CellFormat.Borders.Left.LineStyle =
                cellElement.Attribute("obramowanie-lewe").Value() == TableCellBorderLeftAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.BooleanValues.True)
                    ? LineStyle.Single
                    : LineStyle.None;

            cell.CellFormat.Borders.Right.LineStyle =
                cellElement.Attribute("obramowanie-prawe").Value() == TableCellBorderRightAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.BooleanValues.True)
                    ? LineStyle.Single
                    : LineStyle.None;

            cell.CellFormat.Borders.Bottom.LineStyle =
                cellElement.Attribute("obramowanie-dolne").Value() == TableCellBorderBottomAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.BooleanValues.True)
                    ? LineStyle.Single
                    : LineStyle.None;

            cell.CellFormat.Borders.Top.LineStyle =
                cellElement.Attribute("obramowanie-gorne").Value() == TableCellBorderTopAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.BooleanValues.True)
                    ? LineStyle.Single
                    : LineStyle.None;
        }

        /// <summary>
        /// Maps the cell's vertical alignment value; null or any unknown value falls to the default
        /// and gives Top.
        /// </summary>
        private CellVerticalAlignment GetCellVerticalAlignment(string attributeValue)
        {
            switch (attributeValue)
            {
                case "do-gory":
                    return CellVerticalAlignment.Top;
                case "wysrodkowane":
                    return CellVerticalAlignment.Center;
                case "do-dolu":
                    return CellVerticalAlignment.Bottom;
                default:
                    return CellVerticalAlignment.Top;
            }
        }
    }
}
