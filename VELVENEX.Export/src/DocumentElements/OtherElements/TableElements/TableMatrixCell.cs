/*
 * Holds one table cell's position, span state, size, alignment and borders, often taken from an
 * XML "komorka" element. Setting XmlElement raises a private event whose handler reads the
 * alignment and border attributes from that element, or resets them when the element is null.
 * GetPrefferedWidth and SetAlign measure the cell text with TextRenderer in the table font and
 * convert the pixel width to points. They also set MinimumWidth from the first word. The remaining
 * Get methods translate the cell's span and alignment enums into Aspose.Words merge and alignment
 * values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared;
using CommonShared.Extensions;

namespace VELVENEX.Export.DocumentElements.OtherElements.TableElements
{
    ///<summary>
    /// Reprezentuje komórkę macieży komórek tabeli.
    ///</summary>
    internal class TableMatrixCell
    {
        #region Static fields

        ///<summary>
        /// Margines dodawany do zmierzonej szerokości tekstu.
        ///</summary>
        private const int MARGIN = 5;

        #endregion

        #region Private fields

        ///<summary>
        /// Komórka.
        ///</summary>
        private XElement m_XmlElement;

        #endregion

        #region Events

        ///<summary>
        /// Zmiana <see cref="TableMatrixCell.XmlElement"/>
        ///</summary> 
        private event EventHandler XmlElementChanged;

        #endregion

        #region Properties

        ///<summary>
        /// Komórka w formacir XML.
        ///</summary> 
        public XElement XmlElement
        {
            get
            {
                return m_XmlElement;
            }
            set
            {
                // The event receives the new element as its sender, not this cell, so the handler
                // reads attributes straight from the assigned XML.
                m_XmlElement = value;
                if (XmlElementChanged.IsNotNull()) 
                    XmlElementChanged(value, EventArgs.Empty);
            }
        }

       
        #endregion

        #region Calculated members

        ///<summary>
        /// Pobiera czy atrybut stylu dla gornej granicy jest ustawiony. Metoda pomocnicza.
        ///</summary> 
        public bool BorderAttributeSet
        {
            get 
            { 
                // This is true only when an element is present and carries "obramowanie-gorne".
                // Filler cells with no XML always give false.
                return XmlElement.IsNotNull() && XmlElement.Attribute("obramowanie-gorne").IsNotNull();
            }
        }

        #endregion

        #region Construction

        ///<summary>
        ///initializes <see cref="TableMatrixCell"/> class instance. 
        ///</summary> 
        internal TableMatrixCell()
        {
            ColumnSpan = TableMatrixCellSpan.None;
            RowSpan = TableMatrixCellSpan.None;
            Id = string.Empty;
            // No handler is subscribed yet at this point, so this null assignment does not run the
            // attribute reset. The border flags keep their default false.
            XmlElement = null;
            RowIndex = RowIndex;
            // The column stays at -1 until a caller sets ColumnIndex, as the grid code does for
            // every cell it creates.
            ColumnIndex = -1;
            Width = 0;
            // The subscription comes last, so only later XmlElement assignments, such as the one
            // in the grid's object initializer, run the handler.
            XmlElementChanged += TableMatrixCell_XmlElementChanged;
        }

        #endregion

        ///<summary>
        /// Pobiera id elementu.
        ///</summary> 
        public string Id { get; set; }

        ///<summary>
        /// Pobiera wyrównanie w pionie komórki.
        ///</summary> 
        public TableMatrixCellVerticalAlign VerticalAlign { get; set; }

        ///<summary>
        /// Pobiera wyrównanie w poziomie komórki.
        ///</summary> 
        public TableMatrixCellHorizontalAlign HorizontalAlign { get; set; }

        ///<summary>
        /// Pobiera indeks wiersza, w którym znajduje się komórka.
        ///</summary> 
        public int RowIndex { get; set; }

        ///<summary>
        /// Pobiera indeks kolumny, w którym znajduje się komórka.
        ///</summary> 
        public int ColumnIndex { get; set; }

        ///<summary>
        /// Pobiera szerokość komórki.
        ///</summary> 
        public double Width { get; set; }

        ///<summary>
        /// Pobiera wysokość komórki.
        ///</summary> 
        public double Height { get; set; }

        ///<summary>
        /// Pobiera wielkość czcionki w komórce.
        ///</summary> 
        public double FontSize { get; set; }

        /// <summary>
        /// Pobiera minimalną szerokość komórki
        /// </summary>
        public double MinimumWidth { get; set; }

        ///<summary>
        /// Pobiera czy komórka posiada obramowanie z góry.
        ///</summary> 
        public bool TopBorder { get; set; }

        ///<summary>
        /// Pobiera czy komórka posiada obramowanie z lewej strony.
        ///</summary> 
        public bool LeftBorder { get; set; }

        ///<summary>
        /// Pobiera czy komórka posiada obramowanie z prawej strony.
        ///</summary> 
        public bool RightBorder { get; set; }

        ///<summary>
        /// Pobiera czy komórka posiada obramowanie od dołu.
        ///</summary> 
        public bool BottomBorder { get; set; }

        /// <summary>
        /// Pobiera ilość komórek scalonych horyzontalnie
        /// </summary>
        public TableMatrixCellSpan ColumnSpan { get; set; }
        
        /// <summary>
        /// Pobiera ilość komórek scalonych wertykalnie
        /// </summary>
        public TableMatrixCellSpan RowSpan { get; set; }

        /// <summary>
        /// Pobiera możliwą szerokość komórki
        /// </summary>
        public double GetPrefferedWidth(TableElementFormatting format)
        {
            // Returns 0 for a cell with no XML, such as a span filler, and also when the chosen
            // text is empty.
            if (this.XmlElement.IsNotNull())
            {                
                string text = this.XmlElement.Value();
                // Non-breaking spaces become '_' so they are not treated as word breaks below and
                // still measure as visible characters.
                text = text.Replace('\u00A0', '_').Trim();
                if (!string.IsNullOrEmpty(text))
                {
                    string pattern = string.Empty;
                    // The first word, up to the first plain space, is used for MinimumWidth. For
                    // "ab cd" the pattern is "ab", and for a single word it is the whole text.
                    int index = text.IndexOf(" ");
                    if (index != -1)
                    {
                        pattern = text.Substring(0, index);
                    }
                    else
                    {
                        pattern = text;
                    }

                    if (!string.IsNullOrEmpty(pattern))
                    {
                        TextFormatFlags flags =
                            TextFormatFlags.NoPrefix
                            | TextFormatFlags.PreserveGraphicsClipping
                            | TextFormatFlags.NoPadding;
                        
                        // The bounds are very large, so the text is measured on one line without
                        // wrapping. The result is in pixels for the table font.
                        Size s = TextRenderer.MeasureText(
                                    pattern,
                                    new System.Drawing.Font(format.FontFamily, (float)format.FontSize),
                                    new Size(short.MaxValue, short.MaxValue),
                                    flags);
                        
                        // Adds a 5 px margin and converts pixels to points. For example, 91 px
                        // gives (91+5)*72/96 = 72 pt.
                        MinimumWidth = (((s.Width + MARGIN).ToDouble()) * 72) / 96;
                    }
                }

                // When the cell has child elements, only its direct text nodes up to the first
                // "nl" element are joined. For "ab<nl/>cd" this gives "ab", and text inside child
                // elements is left out.
                if (this.XmlElement.HasElements)
                {
                    string strForTextWidth = string.Empty;

                    foreach (XNode node in this.XmlElement.Nodes())
                    {
                        if (node is XElement)
                        {
                            XElement element = node as XElement;
                            if (element.Name.LocalName == "nl")
                                break;
                        }

                        if (node is XText)
                        {
                            strForTextWidth = strForTextWidth + ((node as XText).Value);
                        }
                    }

                    // If there was no direct text before "nl", the whole trimmed text from above
                    // is measured.
                    if (strForTextWidth != string.Empty)
                    {
                        text = strForTextWidth;
                    }
                }

                if (!string.IsNullOrEmpty(text))
                {
                    TextFormatFlags flags =
                        TextFormatFlags.NoPrefix
                        | TextFormatFlags.PreserveGraphicsClipping
                        | TextFormatFlags.NoPadding;
                        
                    Size s1 = TextRenderer.MeasureText(
                                    text,
                                    new System.Drawing.Font(format.FontFamily, (float)format.FontSize),
                                    new Size(short.MaxValue, short.MaxValue),
                                    flags);
                        
                    // Uses the same pixel-to-point conversion as MinimumWidth, but for the full
                    // first line, so it is at least as wide as the first word.
                    return (((s1.Width + MARGIN).ToDouble()) * 72) / 96;
                }
                
            }
            return 0;
        }

        /// <summary>
        /// Measures the text the same way as GetPrefferedWidth, but stores the result in the cell
        /// instead of returning it.
        /// </summary>
        public void SetAlign(TableElementFormatting format)
        {
            if (this.XmlElement.IsNotNull())
            {                
                string text = this.XmlElement.Value();
                text = text.Replace('\u00A0', '_').Trim();
                if (!string.IsNullOrEmpty(text))
                {
                    string pattern = string.Empty;
                    int index = text.IndexOf(" ");
                    if (index != -1)
                    {
                        pattern = text.Substring(0, index);
                    }
                    else
                    {
                        pattern = text;
                    }

                    if (!string.IsNullOrEmpty(pattern))
                    {
                        TextFormatFlags flags =
                            TextFormatFlags.NoPrefix
                            | TextFormatFlags.PreserveGraphicsClipping
                            | TextFormatFlags.NoPadding;
                        
                        Size s = TextRenderer.MeasureText(
                                    pattern,
                                    new System.Drawing.Font(format.FontFamily, (float)format.FontSize),
                                    new Size(short.MaxValue, short.MaxValue),
                                    flags);
                        
                        MinimumWidth = (((s.Width + MARGIN).ToDouble()) * 72) / 96;
                    }
                }
                else
                {
                    // With empty text, Width and MinimumWidth both start again at 0.
                    Width = 0;
                    MinimumWidth = 0;
                }

                if (this.XmlElement.HasElements)
                {
                    string strForTextWidth = string.Empty;

                    foreach (XNode node in this.XmlElement.Nodes())
                    {
                        if (node is XElement)
                        {
                            XElement element = node as XElement;
                            if (element.Name.LocalName == "nl")
                                break;
                        }

                        if (node is XText)
                        {
                            strForTextWidth = strForTextWidth + ((node as XText).Value);
                        }
                    }

                    if (strForTextWidth != string.Empty)
                    {
                        text = strForTextWidth;
                    }
                }

             

                if (!string.IsNullOrEmpty(text))
                {
                    TextFormatFlags flags =
                        TextFormatFlags.NoPrefix
                        | TextFormatFlags.PreserveGraphicsClipping
                        | TextFormatFlags.NoPadding;
                        
                    Size s1 = TextRenderer.MeasureText(
                                    text,
                                    new System.Drawing.Font(format.FontFamily, (float)format.FontSize),
                                    new Size(short.MaxValue, short.MaxValue),
                                    flags);
                      
                    // Width is written only while it is still 0, so a width already set, for
                    // example from columnsWidth in the grid, is kept.
                    if (Width == 0)
                        Width = (((s1.Width + MARGIN).ToDouble()) * 72) / 96;
                }
            }
        }

        public Aspose.Words.ParagraphAlignment GetCellHorizontalAlignment()
        {
            // Any value not listed here falls back to Left.
            switch (this.HorizontalAlign)
            {
                case TableMatrixCellHorizontalAlign.Center:
                    return Aspose.Words.ParagraphAlignment.Center;
                case TableMatrixCellHorizontalAlign.Justify:
                    return Aspose.Words.ParagraphAlignment.Justify;
                case TableMatrixCellHorizontalAlign.Left:
                    return Aspose.Words.ParagraphAlignment.Left;
                case TableMatrixCellHorizontalAlign.Right:
                    return Aspose.Words.ParagraphAlignment.Right;
                default:
                    return Aspose.Words.ParagraphAlignment.Left;
            }
        }

        public Aspose.Words.Tables.CellVerticalAlignment GetCellVerticalAlignment()
        {
            // Middle maps to Aspose's Center. Any other value falls back to Top.
            switch (this.VerticalAlign)
            {
                case TableMatrixCellVerticalAlign.Top:
                    return Aspose.Words.Tables.CellVerticalAlignment.Top;
                case TableMatrixCellVerticalAlign.Middle:
                    return Aspose.Words.Tables.CellVerticalAlignment.Center;
                case TableMatrixCellVerticalAlign.Bottom:
                    return Aspose.Words.Tables.CellVerticalAlignment.Bottom;
                default:
                    return Aspose.Words.Tables.CellVerticalAlignment.Top;
            }
        }

        public Aspose.Words.Tables.CellMerge GetVerticalCellMerge()
        {
            // An anchor (SpanStart) starts the merge with First, and each filler (Spaned) joins
            // the cell above with Previous.
            switch (this.RowSpan)
            {
                case TableMatrixCellSpan.None:
                    return Aspose.Words.Tables.CellMerge.None;
                case TableMatrixCellSpan.Spaned:
                    return Aspose.Words.Tables.CellMerge.Previous;
                case TableMatrixCellSpan.SpanStart:
                    return Aspose.Words.Tables.CellMerge.First;
                default:
                    return Aspose.Words.Tables.CellMerge.None;
            }
        }

        public Aspose.Words.Tables.CellMerge GetHorizontalCellMerge()
        {
            // The same mapping as for rows: SpanStart gives First and Spaned gives Previous,
            // merging with the cell to the left.
            switch (this.ColumnSpan)
            {
                case TableMatrixCellSpan.None:
                    return Aspose.Words.Tables.CellMerge.None;
                case TableMatrixCellSpan.Spaned:
                    return Aspose.Words.Tables.CellMerge.Previous;
                case TableMatrixCellSpan.SpanStart:
                    return Aspose.Words.Tables.CellMerge.First;
                default:
                    return Aspose.Words.Tables.CellMerge.None;
            }
        }

        /// <summary>
        /// Runs on every XmlElement assignment after construction. The sender is the newly assigned
        /// element.
        /// </summary>
        private void TableMatrixCell_XmlElementChanged(object sender, EventArgs e)
        {
            XElement xCell = sender as XElement;
            if (xCell.IsNotNull())
            {
                // A missing attribute means "do-gory", which maps to Top. An unrecognised value
                // matches no case and leaves VerticalAlign as it was.
                string valign = xCell.Attribute("wyrownanie-w-pionie").Value("do-gory");
                switch (valign)
                {
                    case "do-gory":
                        this.VerticalAlign = TableMatrixCellVerticalAlign.Top;
                        break;
                    case "do-dolu":
                        this.VerticalAlign = TableMatrixCellVerticalAlign.Bottom;
                        break;
                    case "wysrodkowane":
                        this.VerticalAlign = TableMatrixCellVerticalAlign.Middle;
                        break;
                }

                // A missing attribute means "do-lewej", which maps to Left. An unrecognised value
                // leaves HorizontalAlign unchanged.
                string halign = xCell.Attribute("wyrownanie").Value("do-lewej");
                switch (halign)
                {
                    case "do-lewej":
                        this.HorizontalAlign = TableMatrixCellHorizontalAlign.Left;
                        break;
                    case "do-prawej":
                        this.HorizontalAlign = TableMatrixCellHorizontalAlign.Right;
                        break;
                    case "wyjustowane":
                        this.HorizontalAlign = TableMatrixCellHorizontalAlign.Justify;
                        break;
                    case "wysrodkowane":
                        this.HorizontalAlign = TableMatrixCellHorizontalAlign.Center;
                        break;
                }

                // Before conversion to bool, each missing border attribute falls back to the same
                // text as BooleanValues.True's description.
                this.TopBorder = xCell.Attribute("obramowanie-gorne").Value(BooleanValues.True.GetDescription()).ToBool();
                this.LeftBorder = xCell.Attribute("obramowanie-lewe").Value(BooleanValues.True.GetDescription()).ToBool();
                this.RightBorder = xCell.Attribute("obramowanie-prawe").Value(BooleanValues.True.GetDescription()).ToBool();
                this.BottomBorder = xCell.Attribute("obramowanie-dolne").Value(BooleanValues.True.GetDescription()).ToBool();
            }
            else
            {
                // A null element resets the cell to top-left alignment and turns every border off.
                this.VerticalAlign = TableMatrixCellVerticalAlign.Top;
                this.HorizontalAlign = TableMatrixCellHorizontalAlign.Left;
                this.TopBorder = false;
                this.LeftBorder = false;
                this.RightBorder = false;
                this.BottomBorder = false;
            }
        }
    }
}
