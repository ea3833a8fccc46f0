/*
 * Turns a table element whose "wiersz" children hold "komorka" cells into a rectangular grid of
 * cells, and can write that grid back out as a "table" XML element. Create first sizes a
 * two-dimensional object array from the cell counts and the merge attributes. It then fills the
 * array row by row, placing each cell at the first free column and writing filler cells into the
 * slots covered by horizontal ("scal-poziomo") and vertical ("scal-pionowo") merges. The fill
 * steps share three static fields: the current row, the current column and the per-column widths,
 * which PopulateCellsMatrix resets before each fill. Create then copies the array into rows and
 * gives each cell either its column's width or its own preferred width.
 */
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.TableElements
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Xml.Linq;
    using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
    using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;

    internal class TableMatrix : IEnumerable<TableMatrixRow>
    {
        #region Fields
        /// <summary>
        /// Row and column of the array slot being filled. AddCell and every span helper read these
        /// fields instead of taking them as arguments, so they must be set before those calls.
        /// </summary>
        private static int currentRow;
        private static int currentColumn;

        /// <summary>
        /// Dodatkowa informacja, przy zmianie logiki trzeba przebudować!
        /// </summary>
        /// <remarks>
        /// 0 to zwykły element <br/>
        /// wartość > 0 to szerokość określona przez użytkownika
        /// </remarks>
        private static List<double> columnsWidth;
        #endregion

        public string Id { get; set; }

        public bool UseBorder { get; set; }

        /// <summary>
        /// Rows in array order; Create adds exactly one row per array row.
        /// </summary>
        private List<TableMatrixRow> m_Rows = new List<TableMatrixRow>();

        public ReadOnlyCollection<TableMatrixRow> Rows
        {
            // Read-only wrapper over the live list, so rows added later through Add also appear
            // here.
            get { return m_Rows.AsReadOnly(); }
        }

        /// <summary>
        /// Określa czy automatycznie ustalamy szerokość komórek w kolumnie. 
        /// </summary>
        /// <remarks>
        /// Ustalamy na false jeżeli jakaś z kolumn ma szerokość większą od zera.
        /// </remarks>
        public bool AutoCellWidth { get; internal set; }
      
        /// <summary>
        /// Out-of-range reads return null and out-of-range writes are ignored, instead of throwing.
        /// </summary>
        public TableMatrixRow this[int index]
        {
            get
            {
                if (index > -1 && index < m_Rows.Count)
                {
                    return m_Rows[index];
                }
                return null;
            }
            set
            {
                if (index > -1 && index < m_Rows.Count)
                {
                    m_Rows[index] = value;
                    return;
                }
            }
        }

        /// <summary>
        /// Private, so matrices come only from Create. Auto width starts on, and Create turns it
        /// off once any column has a positive width.
        /// </summary>
        private TableMatrix() 
        {
            AutoCellWidth = true;
        }

        /// <summary>
        /// Appends a new empty row and returns it, so the caller can fill it with cells.
        /// </summary>
        public TableMatrixRow Add()
        {
            TableMatrixRow row = new TableMatrixRow();

            m_Rows.Add(row);

            return row;
        }

        /// <summary>
        /// Zwraca informacje o ilości kolumn dla macierzy.
        /// </summary>
        /// <returns>
        /// Ilość kolumn,  0 w przypadku w którym ilość wierszy jest równa zero.
        /// </returns>
        public int GetColumnsCount()
        {
            if (m_Rows.Count == 0)
            {
                return 0;
            }

            // Counts every entry of each row, null entries included. Create gives every row one
            // entry per array column, so for a created matrix this equals the array width.
            return m_Rows.Max(x => { return x.Count(); });
        }

        /// <summary>
        /// Zwraca xml dla macierzy.
        /// </summary>
        /// <returns>
        /// Element xml.
        /// </returns>
        public XElement GetXml()
        {
            // XAttribute writes the bool as "true" or "false".
            XElement table = new XElement("table",
                new XAttribute("border", this.UseBorder));

            foreach (var row in this)
            {
                var xrow = new XElement("tr");

                foreach (var cell in row)
                {
                    // Null entries, which come from placeholder or unfilled array slots, produce
                    // no td. Spanned cells still produce one, marked by their span and index
                    // attributes.
                    if (cell.IsNull())
                    {
                        continue;
                    }

                    var xcell = new XElement("td",
                        new XAttribute("ColumnSpan", cell.ColumnSpan.ToString()),
                        new XAttribute("ColumnIndex", cell.ColumnIndex),
                        new XAttribute("RowSpan", cell.RowSpan.ToString()),
                        new XAttribute("RowIndex", cell.RowIndex));

                    // The td gets content only when the cell keeps its source element, which
                    // AddCell sets and the span helpers do not.
                    if (cell.XmlElement.IsNotNull())
                    {
                        xcell.Add(cell.XmlElement.Value());
                    }

                    xrow.Add(xcell);
                }

                table.Add(xrow);
            }

            return table;
        }

        public IEnumerator<TableMatrixRow> GetEnumerator()
        {
            // Enumerates the live row list directly, so GetXml walks rows in insertion order.
            return ((IEnumerable<TableMatrixRow>)m_Rows).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<TableMatrixRow>)m_Rows).GetEnumerator();
        }

        public static TableMatrix Create(XElement e, TableElementFormatting format)
        {
            TableMatrix matrix = new TableMatrix();

            // The true description is passed as the fallback for a missing "obramowanie"
            // attribute, and only a value equal to that description turns borders on.
            matrix.UseBorder = e.Attribute("obramowanie").Value(BooleanValues.True.GetDescription()) == BooleanValues.True.GetDescription();
            matrix.Id = e.Attribute("id").Value();

            // When e has no child elements columnsWidth stays empty, so AutoCellWidth below
            // keeps its default.
            columnsWidth = new List<double>();
            if (e.IsNotNull() && e.HasElements)
            {
                // Only direct "wiersz" children, matched by local name, become rows; other
                // children are ignored.
                var tableRows = e.Elements().Where(row => row.Name.LocalName == "wiersz").ToList();
                // The array is sized first and filled second. PopulateCellsMatrix also rebuilds
                // columnsWidth with one zero per array column, which the loop below indexes by
                // colIndex.
                var proxyMatrix = TableMatrix.GenerateProxyMatrix(tableRows);
                TableMatrix.PopulateCellsMatrix(proxyMatrix, tableRows);

                // A zero dimension gives no matrix at all, so the caller gets null. Examples:
                // children that include no "wiersz", or "wiersz" rows with no "komorka" children.
                if (proxyMatrix.GetLength(1) == 0 || proxyMatrix.GetLength(0) == 0)
                {
                    return null;
                }

                for (int rowIndex = 0; rowIndex < proxyMatrix.GetLength(0); rowIndex++)
                {
                    var row = matrix.Add();

                    for (int colIndex = 0; colIndex < proxyMatrix.GetLength(1); colIndex++)
                    {
                        // Slots holding a placeholder object, or nothing, cast to null and are
                        // still added, which keeps each row as wide as the array.
                        var cell = proxyMatrix[rowIndex, colIndex] as TableMatrixCell;
                        double colWidth = columnsWidth[colIndex];

                        if (cell.IsNotNull())
                        {
                            // A nonzero width recorded for the column wins; zero means none was
                            // given, so the cell supplies its preferred width for the given
                            // format. Example: widths [50, 0] give every cell in the first column
                            // 50 and each cell in the second column its own preferred width.
                            if (colWidth != 0)
                            {
                                cell.Width = colWidth;
                            }
                            else
                            {
                                cell.Width = cell.GetPrefferedWidth(format);
                            }
                        }

                        row.Add(cell);
                    }
                }
            }

            // A single positive column width is enough to switch the whole matrix off auto width.
            foreach (var width in columnsWidth)
            {
                if (width > 0)
                {
                    matrix.AutoCellWidth = false;
                    break;
                }
            }

            return matrix;
        }

        /// <summary>
        /// Fills the sized array row by row; in a row with cells, each cell goes to the first free
        /// column at or after the cursor. Example: row 0 holds A with scal-pionowo=2 and B, and row
        /// 1 holds C. A lands at [0,0] and marks [1,0] as spanned, and B lands at [0,1]. In row 1
        /// the cursor skips [1,0], so C lands at [1,1].
        /// </summary>
        private static void PopulateCellsMatrix(object[,] cellsMatrix, IEnumerable<XElement> rows)
        {
            // Every column starts at zero, meaning unset. AddCell writes the entry again for each
            // unmerged cell, so the last such cell in a column decides its width.
            columnsWidth = new List<double>();
            for (int i = 0; i < cellsMatrix.GetLength(1); i++)
            {
                columnsWidth.Add(0);
            }

            // The cursor restarts at the top-left on every fill.
            currentRow = 0;
            currentColumn = 0;

            if (rows.IsNotNull() && cellsMatrix.IsNotNull())
            {   
                foreach (XElement row in rows)
                {
                    var cellElements = row.Elements().Where(c => c.Name.LocalName == "komorka").ToList();
                    // A row with no cells, or with a single cell whose text is empty, is treated
                    // as empty and filled with placeholders instead of cells.
                    if (cellElements.Count == 0 || (cellElements.Count == 1 && string.IsNullOrEmpty(cellElements[0].Value)))
                    {
                        // Brak komórek lub jedna pusta komórka w wierszu
                        for (int index = 0; index < cellsMatrix.GetLength(1); index++)
                        {
                            if (cellsMatrix[currentRow, index].IsNull())
                            {
                                // A plain object marks the slot as taken without being a cell, so
                                // Create turns it into a null entry.
                                cellsMatrix[currentRow, index] = new object();
                            }
                            else
                            {
                                // Reads "scal-pionowo" only when the occupying object is an XElement;
                                // any other occupant, such as a TableMatrixCell placed by AddCell,
                                // is simply skipped.
                                var occupyingElement = cellsMatrix[currentRow, index] as XElement;
                                int mergedRowsNumber = occupyingElement.IsNotNull() ? occupyingElement.Attribute("scal-pionowo").Value("0").ToInt() : 0;
                                for (int innercount = 1; innercount < mergedRowsNumber; innercount++)
                                {
                                    // Steps past the columns the merge covers; the for loop's own
                                    // increment then moves one further.
                                    index++;
                                }
                            }
                        }

                    }

                    else
                    {
                        // Each row with cells starts scanning from column 0.
                        currentColumn = 0;
                        foreach (var cell in cellElements)
                        {
                            // Skips slots already filled by spans from rows above or by earlier
                            // cells in this row.
                            while (cellsMatrix[currentRow, currentColumn].IsNotNull())
                            {
                                currentColumn++;
                            }

                            AddCell(cellsMatrix, cell);
                            // Moves past the cell just placed. Its horizontal span slots are
                            // skipped by the while loop when the next cell is placed.
                            currentColumn++;
                        }
                    }

                    currentRow++;
                }
            }
        }

        /// <summary>
        /// Places one cell at the cursor, reading its font size and height with "0" passed as the
        /// fallback. It then records the column width and lays down the span fillers.
        /// </summary>
        private static void AddCell(object[,] cellsMatrix, XElement xml)
        {
            var cell = new TableMatrixCell();
            cell.ColumnIndex = currentColumn;
            cell.ColumnSpan = TableMatrixCellSpan.None;
            cell.RowIndex = currentRow;
            cell.RowSpan = TableMatrixCellSpan.None;
            cell.XmlElement = xml;
            cell.FontSize = xml.Attribute("rozmiar-czcionki").Value("0").ToDouble();
            cell.Height = xml.Attribute("wysokosc").Value("0").ToDouble();
            cellsMatrix[currentRow, currentColumn] = cell;

            var mergedCellsNumber = xml.Attribute("scal-poziomo").Value("0").ToInt();
            // A cell merged across two or more columns does not set any single column's width.
            if (mergedCellsNumber < 2)
            {
                columnsWidth[currentColumn] = xml.Attribute("szerokosc").Value("0").ToDouble();
            }

            var mergedCellsNumberVal = 1;
            mergedCellsNumberVal = xml.Attribute("scal-poziomo").Value("0").ToInt();
            // Example: scal-poziomo=3 at column 1 makes this cell SpanStart and fills columns 2
            // and 3 of the current row with horizontally spanned cells.
            if (xml.Attribute("scal-poziomo").IsNotNull() && mergedCellsNumberVal > 1)
            {
                cell.ColumnSpan = TableMatrixCellSpan.SpanStart;
                TableMatrix.AddHorizontalSpanedCells(cellsMatrix, currentRow, mergedCellsNumberVal);
            }

            if (xml.Attribute("scal-pionowo").IsNotNull())
            {
                var mergedRowsNumber = xml.Attribute("scal-pionowo").Value("0").ToInt();
                if (mergedRowsNumber > 1)
                {
                    cell.RowSpan = TableMatrixCellSpan.SpanStart;
                    // The horizontal count is passed on, so each covered row below also gets its
                    // horizontal span.
                    TableMatrix.AddVericalSpanedCells(cellsMatrix, mergedCellsNumberVal, mergedRowsNumber);
                }
            }
        }

        /// <summary>
        /// For each of the next rows the merge covers, writes a vertically spanned cell at the
        /// cursor column; rows past the end of the array are skipped. Example: scal-poziomo=2 and
        /// scal-pionowo=2 at [0,0] give [1,0] with RowSpan Spaned and ColumnSpan SpanStart, plus a
        /// horizontally spanned cell at [1,1].
        /// </summary>
        private static void AddVericalSpanedCells(object[,] cellsMatrix, int mergedCellsNumber, int mergedRowsNumber)
        {
            for (int count = 1; count < mergedRowsNumber; count++)
            {
                if (currentRow + count < cellsMatrix.GetLength(0))
                {
                    var spanedCell = TableMatrix.CreateVeritcalSpanedCell(currentRow + count);
                    cellsMatrix[currentRow + count, currentColumn] = spanedCell;

                    // Obsługa spanowania horyzontalnego w pionie
                    if (mergedCellsNumber > 1)
                    {
                        spanedCell.ColumnSpan = TableMatrixCellSpan.SpanStart;
                        TableMatrix.AddHorizontalSpanedCells(cellsMatrix, currentRow + count, mergedCellsNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the mergedCellsNumber minus one columns to the right of the cursor. The start
        /// column comes from the shared cursor and the row from the argument, so this helper serves
        /// both the current row and the rows below it.
        /// </summary>
        private static void AddHorizontalSpanedCells(object[,] cellsMatrix, int rowIndex, int mergedCellsNumber)
        {
            for (int count = 1; count < mergedCellsNumber; count++)
            {
                var spanedCell = TableMatrix.CreateHorizontalSpanedCell(currentColumn + count);
                cellsMatrix[rowIndex, currentColumn + count] = spanedCell;
            }
        }

        /// <summary>
        /// Builds the filler for a slot covered from above: it sits in the cursor's column and has
        /// RowSpan Spaned.
        /// </summary>
        private static TableMatrixCell CreateVeritcalSpanedCell(int rowIndex)
        {
            var spanedCell = new TableMatrixCell();
            spanedCell.ColumnIndex = currentColumn;
            spanedCell.ColumnSpan = TableMatrixCellSpan.None;
            spanedCell.RowIndex = rowIndex;
            spanedCell.RowSpan = TableMatrixCellSpan.Spaned;
            return spanedCell;
        }

        /// <summary>
        /// Builds the filler for a slot covered from the left: ColumnSpan Spaned, with its row
        /// taken from the shared cursor.
        /// </summary>
        private static TableMatrixCell CreateHorizontalSpanedCell(int columnIndex)
        {
            var spanedCell = new TableMatrixCell();
            spanedCell.ColumnIndex = columnIndex;
            spanedCell.ColumnSpan = TableMatrixCellSpan.Spaned;
            spanedCell.RowIndex = currentRow;
            spanedCell.RowSpan = TableMatrixCellSpan.None;
            return spanedCell;
        }

        /// <summary>
        /// Sizes the array without placing anything: depth is the number of lists built and width
        /// is the longest list. The first pass counts one slot per cell, or scal-poziomo slots for
        /// a cell with that attribute; when scal-pionowo is above 1 those slots are repeated down
        /// every covered row, adding rows past the end if needed. The second pass adds one slot to
        /// each further row a vertical merge reaches.
        /// </summary>
        private static object[,] GenerateProxyMatrix(List<XElement> rows)
        {
            List<List<object>> proxyMatrix = new List<List<object>>();

            if (rows.Count > 0)
            {
                for (int index = 0; index < rows.Count; index++)
                {
                    if (proxyMatrix.Count <= index)
                    {
                        proxyMatrix.Add(new List<object>());
                    }

                    var cellElements = rows[index].Elements().Where(cell => cell.Name.LocalName == "komorka").ToList();
                    foreach (var cell in cellElements)
                    {
                        var mergedCellsNumber = cell.Attribute("scal-poziomo");
                        if (mergedCellsNumber.IsNotNull())
                        {
                            var mergedRowsNumber = cell.Attribute("scal-pionowo");

                            int rangeNumber = mergedCellsNumber.Value.ToInt();
                            for (int count = 0; count < rangeNumber; count++)
                            {
                                if (mergedRowsNumber.IsNotNull() && mergedRowsNumber.Value.ToInt() > 1)
                                {
                                    int mergedRowRangeNumber = mergedRowsNumber.Value.ToInt();
                                    for (int mCount = 0; mCount < mergedRowRangeNumber; mCount++)
                                    {
                                        if (proxyMatrix.Count <= index + mCount)
                                        {
                                            proxyMatrix.Add(new List<object>());
                                        }

                                        proxyMatrix[index + mCount].Add(new object());
                                    }
                                }
                                else
                                {
                                    proxyMatrix[index].Add(new object());
                                }
                            }
                        }
                        else
                        {
                            proxyMatrix[index].Add(new object());
                        }
                    }
                }

                // Example: row 0 holds A with scal-pionowo=2 and B, and row 1 holds C. The first
                // pass gives lengths 2 and 1, and this pass adds one slot to row 1, so the array
                // is 2 by 2.
                for (int index = 0; index < rows.Count; index++)
                {
                    var cellElements = rows[index].Elements("komorka");
                    foreach (var cell in cellElements)
                    {
                        var mergedRowsNumber = cell.Attribute("scal-pionowo");
                        if (mergedRowsNumber.IsNotNull())
                        {
                            int rangeNumber = mergedRowsNumber.Value.ToInt();
                            for (int count = 1; count < rangeNumber; count++)
                            {
                                // Stops instead of growing the list, so a merge that runs past the
                                // last list adds nothing there.
                                if (index + count == proxyMatrix.Count)
                                {
                                    break;
                                }

                                proxyMatrix[index + count].Add(new object());
                            }
                        }
                    }
                }
            }

            int maxDepth = proxyMatrix.Count;
            int maxLength = 0;
            if (proxyMatrix.Count > 0)
            {
                maxLength = proxyMatrix.Max(x => { return x.Count; });
            }

            return new object[maxDepth, maxLength];
        }
    }
}
