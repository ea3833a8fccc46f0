/*
 * Builds a grid of table cells from XML "wiersz" rows and "komorka" cells, expanding horizontal
 * ("scal-poziomo") and vertical ("scal-pionowo") merges into filler cells. Create first calls
 * GenerateProxyMatrix, which only counts slots to size an empty object[,] grid.
 * PopulateCellsMatrix then walks the rows and places each XML cell with AddCell, which records
 * explicit column widths and calls the span helpers to fill the merged slots. Finally Create
 * copies every TableMatrixCell from the grid into TableMatrixRow objects and assigns each cell a
 * width. The static fields currentRow, currentColumn and columnsWidth carry the cursor and widths
 * between these helpers, so they must run in this order within one Create call. GetXml turns the
 * finished rows back into a simple table/tr/td tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared;
using CommonShared.Extensions;

namespace VELVENEX.Export.DocumentElements.OtherElements.TableElements
{
    ///<summary>
    ///Reprezentuje macierz komórek tabeli. Klasa ma za zadanie rozwiązywanie problemów związanych  
    ///ze scalaniem komórek (zawierającą m.in tworzenie macierzy komórek dla tabeli)
    ///</summary>
    internal class TableMatrix : IEnumerable<TableMatrixRow>
    {
        /// <summary>
        /// Cursor into the proxy grid while it is being filled. PopulateCellsMatrix resets it to
        /// (0,0), and AddCell and the span helpers read it to know where the anchor cell is.
        /// </summary>
        private static int currentRow;
        private static int currentColumn;
        /// <summary>
        /// Holds one entry per grid column, and 0 means no explicit width. AddCell fills it from
        /// "szerokosc", and Create reads it after population to size cells and to decide
        /// AutoCellWidth.
        /// </summary>
        private static List<double> columnsWidth;

        /// <summary>
        /// Pobiera identyfikator unikalny elementu
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Pobiera wiersze macierzy
        /// </summary>
        public ReadOnlyCollection<TableMatrixRow> Rows
        {
            // Callers get a read-only wrapper, so they cannot add or remove rows, but the row
            // objects themselves stay mutable.
            get { return m_Rows.AsReadOnly(); }
        }

        /// <summary>
        /// Starts as true in the constructor. Create sets it to false as soon as any column
        /// received a positive explicit width.
        /// </summary>
        public bool AutoCellWidth { get; internal set; }

        /// <summary>
        /// Obramowanie tabeli.
        /// </summary>
        public bool UseBorder { get; set; }

        /// <summary>
        /// Reprezentuje kolekcja wierszy
        /// </summary>
        private List<TableMatrixRow> m_Rows = new List<TableMatrixRow>();

        ///<summary>
        /// <see cref="TableMatrix"/>  
        ///</summary> 
        private TableMatrix()
        {
            // The constructor is private, so instances come only from this class. Inside the
            // class, only Create makes them.
            this.AutoCellWidth = true;
        }

        ///<summary>
        /// Pobiera wiersz o indeksie 
        ///</summary> 
        public TableMatrixRow this[int index]
        {
            get
            {
                // An out-of-range index returns null instead of throwing, and the setter quietly
                // ignores an out-of-range index.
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
                }
            }
        }

        ///<summary>
        /// Dodaje wiersz do macierzy komórek.
        ///</summary> 
        public TableMatrixRow Add()
        {
            // Appends an empty row and returns it so the caller can fill it. Create relies on this
            // to build rows in grid order.
            TableMatrixRow row = new TableMatrixRow();
            m_Rows.Add(row);
            return row;
        }

        ///<summary>
        /// Pobiera liczbę kolumn macierzy.
        ///</summary> 
        public int GetColumnsCount()
        {
            if (m_Rows.Count == 0) return 0;

            // Rows hold only TableMatrixCell objects, not the placeholder slots, so rows can
            // differ in length. The longest row decides the count.
            return m_Rows.Max(x => x.Count());
        }

        ///<summary>
        /// Pobiera szerokość tabeli.
        ///</summary> 
        public double GetTableWidth()
        {
            if(m_Rows.Count == 0) return 0;

            // Takes the widest row by the sum of its cell widths. For example, rows of 30+40 and
            // 50 give 70. Filler cells count with whatever width Create gave them.
            return m_Rows.Max(a => a.Cells.Sum(d => d.Width));
        }

        ///<summary>
        /// Pobiera reprezentacje XML elementu.
        ///</summary> 
        public XElement GetXml()
        {
            // The bool is written through XAttribute, so it comes out as "true" or "false".
            XElement xml = new XElement("table", 
                                            new XAttribute("border", UseBorder));
            foreach(TableMatrixRow row in this)
            {
                XElement xrow = new XElement("tr");
                foreach(TableMatrixCell cell in row)
                {
                    // ColumnSpan and RowSpan are written by enum name, so each td shows whether it
                    // is a normal cell, a span start or a filler.
                    XElement xcell = new XElement("td", 
                                                new XAttribute("ColumnSpan", cell.ColumnSpan.ToString()),
                                                new XAttribute("ColumnIndex", cell.ColumnIndex),
                                                new XAttribute("RowSpan", cell.RowSpan.ToString()),
                                                new XAttribute("RowIndex", cell.RowIndex));
                    // Filler cells made by the span helpers have no XmlElement, so they produce an
                    // empty td.
                    if (cell.XmlElement.IsNotNull())
                    {
                        xcell.Add(cell.XmlElement.Value());
                    }
                    xrow.Add(xcell);
                }
                xml.Add(xrow);
            }
            return xml;
        }
        
        public IEnumerator<TableMatrixRow> GetEnumerator()
        {
            return m_Rows.GetEnumerator();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return m_Rows.GetEnumerator();
        }

        /// <summary>
        /// Tworzy macierz komórek tabeli
        /// </summary>
        /// <param name="e">Obiekt XML</param>
        /// <param name="format">Format</param>
        /// <param name="sectionPageWidth">Szerokość sekcji strony</param>
        public static TableMatrix Create(XElement e, TableElementFormatting format, double sectionPageWidth)
        {
            // If "obramowanie" is missing, it falls back to the True description, so the border is
            // on unless the attribute says otherwise.
            TableMatrix matrix = new TableMatrix()
            {
                UseBorder = e.Attribute("obramowanie").Value(BooleanValues.True.GetDescription()) == BooleanValues.True.GetDescription(),
                Id = e.Attribute("id").Value()
            };

            //Utworzenie właściwej macierzy komórek
            if (e.IsNotNull() && e.HasElements)
            {
                // Only direct children are taken, and they are matched by local name, so any
                // namespace on "wiersz" is ignored.
                List<XElement> rows = e.Elements().Where(row => row.Name.LocalName == "wiersz").ToList();
                    
                //Utworzenie macierzy proxy
                object[,] proxyMatrix = GenerateProxyMatrix(rows);

                // This call also resets the static cursor and columnsWidth, so it must run before
                // the copy loop below reads columnsWidth.
                PopulateCellsMatrix(proxyMatrix, rows, sectionPageWidth);

                // An empty grid makes Create return null, not an empty matrix, so callers must
                // handle null.
                if (proxyMatrix.GetLength(1) == 0 || proxyMatrix.GetLength(0) == 0) return null;

                //Utworzenie qwłaściwej macierzy na podstawie proxyMatrix
                for (int iRow = 0; iRow < proxyMatrix.GetLength(0); iRow++)
                {
                    // Each grid row gets a matrix row, even one made only of placeholders, which
                    // ends up as an empty row.
                    TableMatrixRow row = matrix.Add();
                    for (int iCell = 0; iCell < proxyMatrix.GetLength(1); iCell++)
                    {
                        // Null slots and plain object placeholders fail this cast and are skipped.
                        // Only real cells and span fillers go into the rows.
                        TableMatrixCell cell = proxyMatrix[iRow, iCell] as TableMatrixCell;
                        if (cell.IsNotNull())
                        {
                            // An explicit column width wins over measuring. For example, with
                            // columnsWidth [0, 120], a cell in column 1 gets 120, while a cell in
                            // column 0 gets its measured text width.
                            double w = columnsWidth[iCell];
                            if (w != 0)
                                cell.Width = w;
                            else
                                cell.Width = cell.GetPrefferedWidth(format);

                            row.Add(cell);
                        }
                    }
                }
            }

            // Any single positive width turns automatic sizing off for the whole table. For
            // example, [0, 0, 50] gives AutoCellWidth false.
            if (columnsWidth != null)
            {
                foreach (var width in columnsWidth)
                {
                    if (width > 0)
                    {
                        matrix.AutoCellWidth = false;
                        break;
                    }
                }
            }

            return matrix;
        }

        /// <summary>
        /// Wypełnia macierz komórek
        /// </summary>
        /// <param name="cellsMatrix">Macierz komórek</param>
        /// <param name="rows">Lista wierszy</param>
        /// <param name="sectionPageWidth">Szerokość strony</param>
        private static void PopulateCellsMatrix(object[,] cellsMatrix, IEnumerable<XElement> rows, double sectionPageWidth)
        {
            //Inicjowanie parametrów pomocniczych
            columnsWidth = new List<double>();
            // Starts every column at width 0, so columns that no unmerged cell sets fall back to
            // measured widths in Create.
            for (int i = 0; i < cellsMatrix.GetLength(1); i++)
            {
                columnsWidth.Add(0);
            }
            currentRow = 0;
            currentColumn = 0;

            if (rows.IsNotNull() && cellsMatrix.IsNotNull())
            {
                foreach (XElement e in rows)
                {
                    List<XElement> cells = e.Elements().Where(c => c.Name.LocalName == "komorka").ToList();

                    //Jeżeli nie podano żadnych komórek dla danego wiersza to trzeba utworzyć jedną pustą komórkę, innaczej 
                    //omija wiersze 
                    if (cells.Count == 0 || (cells.Count == 1 && String.IsNullOrEmpty(cells[0].Value)))
                    {
                        // Every free slot in the row gets a placeholder object. Create skips
                        // these, so the row stays as an empty row, and the slots count as occupied
                        // for the cursor.
                        for (int i = 0; i < cellsMatrix.GetLength(1); i++)
                        {
                            if (cellsMatrix[currentRow, i] == null)
                            {
                                cellsMatrix[currentRow, i] = new object();
                            }
                                //Uwzględnienie scalania
                            else
                            {
                                // Reads the vertical-merge count of the XML cell in that slot and
                                // skips that many columns. A slot holding anything other than an
                                // XElement counts as 0 and skips nothing.
                                int colps = ((cellsMatrix[currentRow, i] as XElement)?
                                    .Attribute("scal-pionowo")).Value("0").ToInt();
                                for (int j = 1; j < colps; j++)
                                {
                                    i++;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Each row that has cells starts scanning again from the left edge.
                        currentColumn = 0;


                        // For each cell, the cursor first moves past slots already taken by spans
                        // from earlier cells or rows. For example, if row 0 cell A has
                        // scal-pionowo=2 in column 0, the first cell of row 1 lands in column 1.
                        foreach (XElement cell in cells)
                        {
                            while (cellsMatrix[currentRow, currentColumn] != null) currentColumn++;
                            AddCell(cellsMatrix, cell, sectionPageWidth);
                            // Moves only one step. Horizontal fillers placed to the right are
                            // skipped by the occupied-slot scan before the next cell.
                            currentColumn++;
                        }
                    }

                    // The cursor row follows the XML row count, so placeholder and span rows are
                    // stepped in the same order as the input.
                    currentRow++;
                }
            }
        }

        /// <summary>
        /// Dodaje nową komórkę do wiersza
        /// </summary>
        /// <param name="cellsMatrix">Macierz komórek</param>
        /// <param name="xml">Obiekt XML</param>
        private static void AddCell(object[,] cellsMatrix, XElement xml, double sectionPageWidth)
        {

            // Setting XmlElement here raises the cell's change event, which reads alignment and
            // borders from the XML. A missing font size or height becomes 0.
            TableMatrixCell cell = new TableMatrixCell()
            {   
                ColumnIndex = currentColumn,
                ColumnSpan = TableMatrixCellSpan.None,
                RowIndex = currentRow,
                RowSpan = TableMatrixCellSpan.None,
                XmlElement = xml,
                FontSize = xml.Attribute("rozmiar-czcionki").Value("0").ToDouble(),
                Height = xml.Attribute("wysokosc").Value("0").ToDouble()
            };
            cellsMatrix[currentRow, currentColumn] = cell;

            //Uwzględnija scalanie horyzontalne
            int merged = 1;
            // Only cells with scal-poziomo missing or below 2 set a column width. A horizontally
            // merged cell leaves columnsWidth unchanged.
            if (xml.Attribute("scal-poziomo").Value("0").ToInt() < 2)
            {
                string width = xml.Attribute("szerokosc").Value();
                if (width.Contains("%"))
                {
                    // Szerokość komórki w procentach na podstawie szerokości obszaru bieżącej sekcji
                    string widthValue = width.Remove("%").Trim();

                    // A percent width is taken relative to the section width. For example, "25%"
                    // with a section width of 400 gives 25*400/100 = 100.
                    double percentWidthValue = widthValue.ToDouble() * sectionPageWidth / 100;
                    columnsWidth[currentColumn] = percentWidthValue;
                }
                else
                {
                    // A plain number is used as is. A later row with a cell in the same column
                    // overwrites the value, so the last such cell wins.
                    columnsWidth[currentColumn] = width.ToDouble();
                }
            }
            // Re-read for both span checks below. A missing attribute gives 0, which means no
            // horizontal span.
            merged = xml.Attribute("scal-poziomo").Value("0").ToInt();

            if (xml.Attribute("scal-poziomo") != null && merged > 1)
            {
                cell.ColumnSpan = TableMatrixCellSpan.SpanStart;
                // Fills the slots to the right of the anchor in the current row, from
                // currentColumn+1 up to currentColumn+merged-1.
                AddHorizontalSpanedCells(cellsMatrix, currentRow, merged);
            }

            //Uwzględnia scalanie wertykalne
            if (xml.Attribute("scal-pionowo") != null)
            {
                // A vertical span also receives the horizontal count. For example, scal-poziomo=2
                // with scal-pionowo=3 at (0,0) fills (0,1), (1,0), (1,1), (2,0) and (2,1).
                int vmerged = xml.Attribute("scal-pionowo").Value("0").ToInt();
                if (vmerged > 1)
                {
                    cell.RowSpan = TableMatrixCellSpan.SpanStart;
                    AddVericalSpanedCells(cellsMatrix, merged, vmerged);
                }
            }
        }

        /// <summary>
        /// Dodaje komórki wertykalnie zsumowane z bieżącą komórką
        /// </summary>
        /// <param name="cellsMatrix">Macierz komórek</param>
        /// <param name="mergedCellsNumber">Liczba scalanych komórek</param>
        /// <param name="mergedRowsNumber">Liczba scalanych wierszy</param>
        private static void AddVericalSpanedCells(object[,] cellsMatrix, int mergedCellsNumber, int mergedRowsNumber)
        {
            // The anchor cell at the cursor supplies the border flags that are copied to each
            // filler below it.
            TableMatrixCell currentCell = cellsMatrix[currentRow, currentColumn] as TableMatrixCell;
            for (int i = 1; i < mergedRowsNumber; i++)
            {
                // Rows below the bottom of the grid are skipped, so a span that reaches past the
                // last row is cut short.
                if (currentRow + i < cellsMatrix.GetLength(0))
                {
                    TableMatrixCell cell = CreateVeritcalSpanedCell(currentRow + i);
                    if (cell.IsNotNull())
                    {
                        // The top border is removed so the filler joins the cell above it. The
                        // left, bottom and right borders follow the anchor.
                        cell.TopBorder = false;
                        if (currentCell.IsNotNull())
                        {
                        cell.LeftBorder = currentCell.LeftBorder;
                        cell.BottomBorder = currentCell.BottomBorder;
                        cell.RightBorder = currentCell.RightBorder;
                        }
                        cellsMatrix[currentRow + i, currentColumn] = cell;
                    }

                    // When the anchor also spans columns, each lower filler starts its own
                    // horizontal span. Its right neighbours become horizontal fillers, so the
                    // merged block stays rectangular.
                    if (mergedCellsNumber > 1)
                    {
                        cell.ColumnSpan = TableMatrixCellSpan.SpanStart;
                        AddHorizontalSpanedCells(cellsMatrix, currentRow + i, mergedCellsNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Tworzy komórki wzdłuż wiersza sumując je z bieżącą komórką
        /// </summary>
        /// <param name="cellsMatrix">Macierz komórek</param>
        /// <param name="rowIndex">Indeks wiersza</param>
        /// <param name="mergedCellsNumber">Liczba scalanych komórek</param>
        private static void AddHorizontalSpanedCells(object[,] cellsMatrix, int rowIndex, int mergedCellsNumber)
        {
            // The anchor is always read from the cursor row, even when rowIndex points to a lower
            // row. Borders therefore come from the top-left cell of the block.
            TableMatrixCell currentCell = cellsMatrix[currentRow, currentColumn] as TableMatrixCell;
            for (int i = 1; i < mergedCellsNumber; i++)
            {
                TableMatrixCell cell = CreateHorizontalSpanedCell(currentColumn + i);
                if (cell.IsNotNull())
                {
                    // The left border is removed so the filler joins the cell to its left. The
                    // top, bottom and right borders follow the anchor.
                    cell.LeftBorder = false;
                    if (currentCell.IsNotNull())
                    {
                        cell.TopBorder = currentCell.TopBorder;
                        cell.BottomBorder = currentCell.BottomBorder;
                        cell.RightBorder = currentCell.RightBorder;
                    }
                    cellsMatrix[rowIndex, currentColumn + i] = cell;
                }
            }
        }

        /// <summary>
        /// Tworzy komórkę wertykalnie sumowane z bieżącą komórką
        /// </summary>
        /// <param name="rowIndex">Indeks wiersza (kolejnego)</param>
        private static TableMatrixCell CreateVeritcalSpanedCell(int rowIndex)
        {
            // A filler below an anchor. Its RowSpan Spaned later maps to CellMerge.Previous, and
            // its column comes from the cursor.
            TableMatrixCell cell = new TableMatrixCell();
            cell.ColumnIndex = currentColumn;
            cell.ColumnSpan = TableMatrixCellSpan.None;
            cell.RowIndex = rowIndex;
            cell.RowSpan = TableMatrixCellSpan.Spaned;
            return cell;
        }

        /// <summary>
        /// Tworzy komórkę horyzontalnie sumowane z bieżącą komórką
        /// </summary>
        /// <param name="columnIndex">Indeks kolumny (kolejnej)</param>
        private static TableMatrixCell CreateHorizontalSpanedCell(int columnIndex)
        {
            // A filler to the right of an anchor. Its ColumnSpan Spaned later maps to
            // CellMerge.Previous.
            TableMatrixCell cell = new TableMatrixCell();
            cell.ColumnIndex = columnIndex;
            cell.ColumnSpan = TableMatrixCellSpan.Spaned;
            cell.RowIndex = currentRow;
            cell.RowSpan = TableMatrixCellSpan.None;
            return cell;
        }

        /// <summary>
        /// Tworzy macierz proxy może zawierać trzy rodzaje intancji (null, TableCell, TableCellSpaned) na pozycji [i,j]
        /// </summary>
        /// <param name="rows">Lista wierszy</param>
        /// <returns>Macierz komórki</returns>
        private static object[,] GenerateProxyMatrix(List<XElement> rows)
        {
            //Tworzenie macierzy zominalnej
            var proxyList = new List<List<object>>();

            //Najpierw określenie propocji MacierzyNominalnej
            if (rows.Count > 0)
            {
                //Uzupełnienie pustych komórek w kolumnach
                for (int i = 0; i < rows.Count; i++)
                {
                    // Grows the list to hold row i, since the vertical spans below may already
                    // have added it.
                    if (proxyList.Count <= i)
                    {
                        proxyList.Add(new List<object>());
                    }
                    // In this first pass, cells are matched by local name, so a namespace on
                    // "komorka" is ignored.
                    List<XElement> cells = rows[i].Elements().Where(cell => cell.Name.LocalName == "komorka").ToList();
                    foreach (XElement cell in cells)
                    {
                        XAttribute merged = cell.Attribute("scal-poziomo");
                        // With scal-poziomo, each of its columns adds one slot to every row the
                        // vertical span covers. For example, scal-poziomo=2 with scal-pionowo=3 in
                        // row 0 adds 2 slots to each of rows 0, 1 and 2. Without the attribute,
                        // the cell adds a single slot.
                        if (merged.IsNotNull())
                        {
                            XAttribute mergedVert = cell.Attribute("scal-pionowo");
                            int count = merged.Value.ToInt();
                            for (int j = 0; j < count; j++)
                            {
                                if ((mergedVert.IsNotNull()) && (mergedVert.Value.ToInt() > 1))
                                {
                                    for (int k = 0; k < mergedVert.Value.ToInt(); k++)
                                    {
                                        if (proxyList.Count <= i + k)
                                        {
                                            // A vertical span can extend the list past the last
                                            // XML row, which makes the grid taller than the row
                                            // count.
                                            proxyList.Add(new List<object>());
                                        }
                                        proxyList[i + k].Add(new object());
                                    }
                                }
                                else
                                {
                                    proxyList[i].Add(new object());
                                }
                            }
                        }
                        else
                        {
                            proxyList[i].Add(new object());
                        }
                    }
                }
                //Uzupełnienie brakujacych pustych komórek dla scaleń pionowych
                for (int i = 0; i < rows.Count; i++)
                {
                    // In this second pass, cells are matched by full name, so only "komorka"
                    // elements in no namespace count. Each scal-pionowo adds one more slot to each
                    // following row it covers.
                    foreach (XElement cell in rows[i].Elements("komorka"))
                    {
                        XAttribute mergedVert = cell.Attribute("scal-pionowo");
                        if (mergedVert.IsNotNull())
                        {
                            int count = mergedVert.Value.ToInt();
                            for (int j = 1; j < count; j++)
                            {
                                // Stops when the list ends, so the part of a span beyond the
                                // existing rows adds no slot here.
                                if (i + j == proxyList.Count)
                                {
                                    break;
                                }
                                proxyList[i + j].Add(new object());
                            }
                        }
                    }
                }
            }

            // The lists only counted slots. The returned grid uses the row count and the longest
            // row, and every entry starts as null.
            int h = proxyList.Count;
            int w = proxyList.Count == 0 ? 0 : proxyList.Max(x => x.Count);
            return new object[h, w];
        }
    }
}
