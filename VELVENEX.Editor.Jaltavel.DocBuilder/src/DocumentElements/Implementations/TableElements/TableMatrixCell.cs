/*
 * Holds one cell of a table matrix, derives its alignment and border settings from an optional XML
 * element, and turns those settings plus its row and column span state into Aspose.Words paragraph
 * alignment, vertical alignment and merge values. GetPrefferedWidth and SetAlign estimate widths
 * by measuring the cell's text with WinForms TextRenderer in the font from TableElementFormatting.
 * Both convert the pixel result to points and store the first word's width as MinimumWidth.
 * SetAlign fills Width only while it is still 0, whereas GetPrefferedWidth returns its figure and
 * leaves Width untouched. With XmlElement null, every XML-based property returns its default and
 * neither measuring method changes any field.
 */
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.TableElements
{
    using System.Xml.Linq;
    using System.Windows.Forms;
    using System.Drawing;
    using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
    using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
    using Aspose.Words;
    using Aspose.Words.Tables;

    /// <summary>
    /// Reprezentuje komórkę przechowywaną w tablicy TableMatrix.
    /// </summary>
    internal class TableMatrixCell
    {
        /// <summary>
        /// Extra pixels added to the measured text width before it is converted to points.
        /// </summary>
        private const int MARGIN = 5;

        #region Properties
        /// <summary>
        /// Określa czy komórka jest "schowana".
        /// </summary>
        public TableMatrixCellSpan ColumnSpan { get; set; }

        /// <summary>
        /// Określa czy komórka jest "schowana".
        /// </summary>
        public TableMatrixCellSpan RowSpan { get; set; }

        public string Id { get; set; }

        /// <summary>
        /// Recomputed from the "wyrownanie-w-pionie" attribute on every read; a null XmlElement or
        /// any text other than the three matched strings gives Top.
        /// </summary>
        public TableMatrixCellVerticalAlign VerticalAlign
        {
            get
            {
                if (this.XmlElement.IsNotNull())
                {
                    // A C# string switch compares ordinally, so attribute values must match
                    // exactly, including case.
                    switch (this.XmlElement.Attribute("wyrownanie-w-pionie").Value("do-gory"))
                    {
                        case "do-gory":
                            return TableMatrixCellVerticalAlign.Top;
                        case "do-dolu":
                            return TableMatrixCellVerticalAlign.Bottom;
                        case "wysrodkowane":
                            return TableMatrixCellVerticalAlign.Middle;
                    }
                }

                return TableMatrixCellVerticalAlign.Top;
            }
        }

        /// <summary>
        /// Read from the "wyrownanie" attribute on every access; a null XmlElement or unmatched
        /// text gives Left, and "wysrodkowane" is the centred value here as well as in
        /// VerticalAlign.
        /// </summary>
        public TableMatrixCellHorizontalAlign HorizontalAlign
        {
            get
            {
                if (this.XmlElement.IsNotNull())
                {
                    switch (this.XmlElement.Attribute("wyrownanie").Value("do-lewej"))
                    {
                        case "do-lewej":
                            return TableMatrixCellHorizontalAlign.Left;
                        case "do-prawej":
                            return TableMatrixCellHorizontalAlign.Right;
                        case "wyjustowane":
                            return TableMatrixCellHorizontalAlign.Justify;
                        case "wysrodkowane":
                            return TableMatrixCellHorizontalAlign.Center;
                    }
                }

                return TableMatrixCellHorizontalAlign.Left;
            }
        }

        /// <summary>
        /// Source for the alignment, border and measuring members; it stays null from the
        /// constructor until a caller assigns it.
        /// </summary>
        public XElement XmlElement { get; set; }

        public int RowIndex { get; set; }

        public int ColumnIndex { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double FontSize { get; set; }

        public double MinimumWidth { get; set; }

        /// <summary>
        /// Only the presence of the top-border attribute is checked, so a cell carrying just a
        /// left, right or bottom border attribute reports false here.
        /// </summary>
        public bool BorderAttributeSet
        {
            get
            {
                return this.XmlElement.IsNotNull() && this.XmlElement.Attribute("obramowanie-gorne").IsNotNull();
            }
        }

        /// <summary>
        /// Each border getter passes the description of BooleanValues.True to Value as its second
        /// argument and converts the result with ToBool; a null XmlElement short-circuits to false
        /// before any attribute is read.
        /// </summary>
        public bool TopBorder
        {
            get
            {
                return this.XmlElement.IsNotNull() && this.XmlElement.Attribute("obramowanie-gorne").Value(BooleanValues.True.GetDescription()).ToBool();
            }
        }

        public bool LeftBorder
        {
            get
            {
                return this.XmlElement.IsNotNull() && this.XmlElement.Attribute("obramowanie-lewe").Value(BooleanValues.True.GetDescription()).ToBool();
            }
        }

        public bool RightBorder
        {
            get
            {
                return this.XmlElement.IsNotNull() && this.XmlElement.Attribute("obramowanie-prawe").Value(BooleanValues.True.GetDescription()).ToBool();
            }
        }

        public bool BottomBorder
        {
            get
            {
                return this.XmlElement.IsNotNull() && this.XmlElement.Attribute("obramowanie-dolne").Value(BooleanValues.True.GetDescription()).ToBool();
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// ColumnIndex starts at -1 while RowIndex stays 0, and Width starts at 0 so that SetAlign
        /// will fill it; Height, FontSize and MinimumWidth keep their default of 0.
        /// </summary>
        internal TableMatrixCell()
        {
            this.ColumnSpan = TableMatrixCellSpan.None;
            this.RowSpan = TableMatrixCellSpan.None;
            this.Id = string.Empty;
            this.XmlElement = null;
            // Assigns the property to itself, so RowIndex keeps its default of 0.
            this.RowIndex = this.RowIndex;
            this.ColumnIndex = -1;
            this.Width = 0;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the text width in points, measured with the table font and not the cell font
        /// size; as a side effect sets MinimumWidth from the first word only.
        /// </summary>
        public double GetPrefferedWidth(TableElementFormatting format)
        {
            // The element's whole text decides MinimumWidth, while the first-line text gathered
            // further down decides the returned width.
            if (this.XmlElement.IsNotNull())
            {
                // Non-breaking spaces become '_' so they are not treated as word breaks and are
                // still measured with some width.
                string valueToMeasure = this.XmlElement.Value().Replace('\u00A0', '_').Trim();

                // Whitespace-only text is empty after Trim, so MinimumWidth is left as it was.
                if (!string.IsNullOrEmpty(valueToMeasure))
                {
                    string valueToMeasureFinal = string.Empty;
                    // Only an ordinary space splits words; a tab or line break does not, so "Ala
                    // ma kota" gives "Ala" but two words joined by a tab are measured as one.
                    int indexOfFirstWhiteSpace = valueToMeasure.IndexOf(" ");

                    if(indexOfFirstWhiteSpace != -1)
                    {
                        valueToMeasureFinal = valueToMeasure.Substring(0, indexOfFirstWhiteSpace);
                    }
                    else
                    {
                        valueToMeasureFinal = valueToMeasure;
                    }

                    if(!string.IsNullOrEmpty(valueToMeasureFinal))
                    {
                        TextFormatFlags flags =
                            TextFormatFlags.NoPrefix | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPadding;

                        // The 32767 by 32767 proposed size leaves the measurement unconstrained,
                        // and NoPadding keeps TextRenderer from adding its own side padding, so
                        // MARGIN is the only extra width.
                        Size size = TextRenderer.MeasureText(
                            valueToMeasureFinal,
                            new System.Drawing.Font(format.FontFamily, (float)format.FontSize),
                            new Size(short.MaxValue, short.MaxValue), flags);

                        // Pixels are converted to points at 96 DPI; for example 91 px plus a
                        // margin of 5 gives 96 px, which is 72 pt.
                        this.MinimumWidth = (size.Width + MARGIN).ToDouble() * 72 / 96;
                    }
                }

                // With child elements, only the text before the first "nl" element is measured,
                // meaning the first line of the cell.
                if (this.XmlElement.HasElements)
                {
                    var tval = string.Empty;

                    // Nodes yields direct children only, so text inside child elements other than
                    // "nl" is not collected; CDATA sections do count because XCData derives from
                    // XText.
                    foreach(var ele in this.XmlElement.Nodes())
                    {
                        if(ele is XElement && (ele as XElement).Name.LocalName == "nl")
                        {
                            break;
                        }

                        if(ele is XText)
                        {
                            tval += (ele as XText).Value;
                        }
                    }

                    // When the first child is "nl", or no direct text precedes it, tval stays
                    // empty and the whole trimmed element text from above is measured instead; for
                    // example a cell "Ab", then "nl", then "Longer line" measures only "Ab".
                    if(tval != string.Empty)
                    {
                        valueToMeasure = tval.Trim();
                    }
                }

                if (!string.IsNullOrEmpty(valueToMeasure))
                {
                    TextFormatFlags flags =
                           TextFormatFlags.NoPrefix | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPadding;

                    Size size = TextRenderer.MeasureText(
                        valueToMeasure,
                        new System.Drawing.Font(format.FontFamily, (float)format.FontSize),
                        new Size(short.MaxValue, short.MaxValue), flags);

                    // For a measured width of 40 px this returns (40 + 5) * 72 / 96 = 33.75 pt.
                    return (size.Width + MARGIN).ToDouble() * 72 / 96;
                }
            }

            // Reached for a null element, or when both the whole text and the first-line text are
            // empty.
            return 0;
        }

        /// <summary>
        /// Same measurement as GetPrefferedWidth, but Width is stored only when it is still 0, so
        /// widths already set are kept; an empty cell resets Width and MinimumWidth to 0.
        /// </summary>
        public void SetAlign(TableElementFormatting format)
        {
            if (this.XmlElement.IsNotNull())
            {
                string valueToMeasure = this.XmlElement.Value().Replace('\u00A0', '_').Trim();

                if (!string.IsNullOrEmpty(valueToMeasure))
                {
                    string valueToMeasureFinal = string.Empty;
                    int indexOfFirstWhiteSpace = valueToMeasure.IndexOf(" ");

                    if (indexOfFirstWhiteSpace != -1)
                    {
                        valueToMeasureFinal = valueToMeasure.Substring(0, indexOfFirstWhiteSpace);
                    }
                    else
                    {
                        valueToMeasureFinal = valueToMeasure;
                    }

                    if (!string.IsNullOrEmpty(valueToMeasureFinal))
                    {
                        TextFormatFlags flags =
                            TextFormatFlags.NoPrefix | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPadding;

                        Size size = TextRenderer.MeasureText(
                            valueToMeasureFinal,
                            new System.Drawing.Font(format.FontFamily, (float)format.FontSize),
                            new Size(short.MaxValue, short.MaxValue), flags);

                        // MinimumWidth is overwritten on every call that finds non-empty text,
                        // unlike Width below.
                        this.MinimumWidth = (size.Width + MARGIN).ToDouble() * 72 / 96;
                    }
                }
                else
                {
                    // The reset comes before the Width check further down, so a cell whose direct
                    // text is only spaces gets Width recomputed from measuring those spaces,
                    // because tval is not trimmed.
                    this.Width = 0;
                    this.MinimumWidth = 0;
                }

                if(this.XmlElement.HasElements)
                {
                    var tval = string.Empty;

                    foreach (var ele in this.XmlElement.Nodes())
                    {
                        if (ele is XElement && (ele as XElement).Name.LocalName == "nl")
                        {
                            break;
                        }

                        if (ele is XText)
                        {
                            tval += (ele as XText).Value;
                        }
                    }

                    if (tval != string.Empty)
                    {
                        // Unlike GetPrefferedWidth, the first-line text is not trimmed here, so
                        // leading and trailing spaces add to the width.
                        valueToMeasure = tval;
                    }
                }

                if (!string.IsNullOrEmpty(valueToMeasure))
                {
                    TextFormatFlags flags =
                           TextFormatFlags.NoPrefix | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPadding;

                    Size size = TextRenderer.MeasureText(
                        valueToMeasure,
                        new System.Drawing.Font(format.FontFamily, (float)format.FontSize),
                        new Size(short.MaxValue, short.MaxValue), flags);

                    // An exact comparison with 0 matches the constructor default, the reset above
                    // or a caller storing 0, so any other stored width, however small, is kept.
                    if(this.Width == 0)
                    {
                        this.Width = (size.Width + MARGIN).ToDouble() * 72 / 96;
                    }
                }
            }
        }

        /// <summary>
        /// Any value outside the four listed members falls back to Left, the same default
        /// HorizontalAlign uses.
        /// </summary>
        public ParagraphAlignment GetCellHorizontalAlignment()
        {
            switch(this.HorizontalAlign)
            {
                case TableMatrixCellHorizontalAlign.Center:
                    return ParagraphAlignment.Center;
                case TableMatrixCellHorizontalAlign.Justify:
                    return ParagraphAlignment.Justify;
                case TableMatrixCellHorizontalAlign.Left:
                    return ParagraphAlignment.Left;
                case TableMatrixCellHorizontalAlign.Right:
                    return ParagraphAlignment.Right;
                default:
                    return ParagraphAlignment.Left;
            }
        }

        /// <summary>
        /// The matrix's Middle corresponds to Aspose's Center; unmatched values give Top.
        /// </summary>
        public CellVerticalAlignment GetCellVerticalAlignment()
        {
            switch (this.VerticalAlign)
            {
                case TableMatrixCellVerticalAlign.Top:
                    return CellVerticalAlignment.Top;
                case TableMatrixCellVerticalAlign.Middle:
                    return CellVerticalAlignment.Center;
                case TableMatrixCellVerticalAlign.Bottom:
                    return CellVerticalAlignment.Bottom;
                default:
                    return CellVerticalAlignment.Top;
            }
        }

        /// <summary>
        /// Maps to the Aspose.Words merge flags: the start of a span is First and its continuations
        /// are Previous.
        /// </summary>
        public CellMerge GetVerticalCellMerge()
        {
            // For a cell spanning three rows, a RowSpan sequence of SpanStart, Spaned, Spaned
            // yields First, Previous, Previous, which Aspose.Words treats as one vertically merged
            // cell.
            switch (this.RowSpan)
            {
                case TableMatrixCellSpan.None:
                    return CellMerge.None;
                case TableMatrixCellSpan.Spaned:
                    return CellMerge.Previous;
                case TableMatrixCellSpan.SpanStart:
                    return CellMerge.First;
                default:
                    return CellMerge.None;
            }
        }

        /// <summary>
        /// Same mapping as GetVerticalCellMerge, applied to ColumnSpan for the horizontal merge; a
        /// cell spanning two columns gives First and then Previous.
        /// </summary>
        public CellMerge GetHorizontalCellMerge()
        {
            switch (this.ColumnSpan)
            {
                case TableMatrixCellSpan.None:
                    return CellMerge.None;
                case TableMatrixCellSpan.Spaned:
                    return CellMerge.Previous;
                case TableMatrixCellSpan.SpanStart:
                    return CellMerge.First;
                default:
                    return CellMerge.None;
            }
        }
        #endregion
    }
}
