/*
 * Stamps an attachment title onto the first page of a PDF, in bold and centred, on a white
 * background. The font and size come from StamperBase for the given formatting and attachment
 * type. The title's measured width decides whether the stamp gets a fixed width for wrapping.
 */
using System.Linq;
using Aspose.Pdf;
using Aspose.Pdf.Facades;
using Aspose.Pdf.Text;
using Solmeren.Zipx;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Common.Extensions;

namespace VELVENEX.Export.Stampers
{
    /// <summary>
    /// Odwzorowanie tytułu załącznika.
    /// </summary>
    public class AttachmentTitleStamper : StamperBase
	{
        /// <summary>
        /// Dodanie formatowania tytułu załącznika.
        /// </summary>
        /// <param name="doc">Dokument</param>
        /// <param name="formatting">Formatowanie pliku *.mar</param>
        /// <param name="text">Tekst tytułu załącznika</param>
        /// <param name="attachmentType">Typ załącznika</param>
        public void Add(Document doc, DocumentOptionsData formatting, string text, InternalRelationType attachmentType)
        {
            Font font              = GetFont(formatting);
            int fontSize           = GetFontSize(formatting, attachmentType);
            // The title sits 4 cm (about 113.4 pt) from the top of the first page.
            float topMargin        = System.DoubleExtensions.CentimetersToPoints(4);
            // Only the first page gets the title; later pages are left as they are.
            Page page              = doc.Pages.First();
            Rectangle pageRect     = page.GetPageRect(true);
            // Leaves 100 pt of the page width free, e.g. 495 pt on a 595 pt wide page.
            double maxTextWidth    = pageRect.Width - 100;
            // Measured at the same size the stamp prints with, so the comparison with maxTextWidth
            // matches the printed text.
            double width           = font.MeasureString(text, fontSize);
            // Only a title wider than maxTextWidth is given that width, so WordWrap can break it
            // into lines; a title that fits passes 0 as Width.
            var textStamp          = new TextStamp(text, new TextState
                                                         {
                                                             Font = font,
                                                             FontSize = fontSize,
                                                             FontStyle = FontStyles.Bold,
                                                             HorizontalAlignment = HorizontalAlignment.Center,
                                                             BackgroundColor  = Aspose.Pdf.Color.White
                                                         })
                                                        {
                                                             TopMargin   = topMargin,
                                                             TextAlignment       = HorizontalAlignment.Center,
                                                             HorizontalAlignment = HorizontalAlignment.Center,
                                                             VerticalAlignment   = VerticalAlignment.Top,
                                                             WordWrap            = true,
                                                             Width               = (width > maxTextWidth ? maxTextWidth : 0)
                                                             
                                                         };
            page.AddStamp(textStamp);
        }
	}
}
