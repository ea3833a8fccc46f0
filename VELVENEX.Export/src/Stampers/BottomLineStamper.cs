/*
 * Draws the long footer rule as a centred row of en dash characters near the bottom of one page,
 * only when the footer is visible and its line option is on. FooterStamper calls it once per page.
 */
using System.Xml;
using Aspose.Pdf;
using Aspose.Pdf.Facades;
using Aspose.Pdf.Text;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Common.Extensions;

namespace VELVENEX.Export.Stampers
{
    /// <summary>
    /// Rysowanie dolnej, dłuższej linii.
    /// </summary>
    internal class BottomLineStamper : StamperBase
	{
        /// <summary>
        /// Dodanie dolnej długiej linii.
        /// </summary>
        /// <param name="documentInfo">Informacje o dokumencie PDF</param>
        /// <param name="page">Strona</param>
        public void Add(DocumentInfo documentInfo, Page page)
        {
            DocumentOptionsData formatting = documentInfo.Formatting;

            if (formatting.Footer.Visible && formatting.Footer.ShowLine)
            {
                // The rule is built one dash at a time, because the stamp has no line-drawing
                // shape and its width is known only by measuring.
                string fixedLengthText     = "–";
                int fontSize               = 12;
                string bottomLine          = fixedLengthText;
                // The font and size are fixed at Times New Roman 12 and do not follow the footer's
                // FontFamily.
                Font font                  = GetFont("Times New Roman");
                Rectangle pageRect         = page.GetPageRect(true);
                // The target width is the page width less 100 points, for example 495 on a
                // 595-point page.
                double maxDivWidth         = pageRect.Width - 100;
                // The top margin is set 33 points short of the page height, which puts the rule
                // just above the bottom edge.
                double bottomLineHeight    = pageRect.Height - 33;
                double divWidth            = font.MeasureString(bottomLine, fontSize);

                // The loop stops once the measured width reaches the target, so the final row may
                // be up to one dash wider than maxDivWidth.
                while (maxDivWidth > divWidth)
                {
                    bottomLine += fixedLengthText;
                    divWidth   = font.MeasureString(bottomLine, fontSize);
                }
                var textStamp              = new TextStamp(bottomLine, new TextState
                                                                       {
                                                                           Font     = font,
                                                                           FontSize = fontSize,
                                                                           HorizontalAlignment = HorizontalAlignment.Center
                                                                       })
                                                                      {
                                                                           // The stamp's Width equals the target width, so
                                                                           // centring happens within that box.
                                                                           TopMargin   = bottomLineHeight,
                                                                           TextAlignment       = HorizontalAlignment.Center,
                                                                           HorizontalAlignment = HorizontalAlignment.Center,
                                                                           VerticalAlignment   = VerticalAlignment.Top,
                                                                           Width               = maxDivWidth,
                                                                           WordWrap            = false
                                                                      };
                // Adds the stamp to the page passed in; the method itself does not loop over
                // pages.
                page.AddStamp(textStamp);
            }
        }
        
    }
}
