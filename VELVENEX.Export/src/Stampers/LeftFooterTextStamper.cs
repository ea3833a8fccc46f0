/*
 * Writes one line of footer text at the bottom left of a single page. FooterStamper calls it for
 * each page with either the project info or the page number text. Nothing is stamped when the
 * footer is hidden or the text is null or empty.
 */
using Aspose.Pdf;
using Aspose.Pdf.Text;
using Solmeren.Common.Extensions;
using System;

namespace VELVENEX.Export.Stampers
{
    /// <summary>
    /// Wypisanie tekstu w lewej części stopki
    /// </summary>
    internal class LeftFooterTextStamper : StamperBase
    {
        /// <summary>
        /// Wstawienie tekstu w lewej części stopki
        /// </summary>
        /// <param name="documentInfo">informacje</param>
        /// <param name="page">strona</param>
        /// <param name="text">tekst</param>
        internal override void Add(DocumentInfo documentInfo, Page page, string text)
        {
            if (documentInfo.Formatting.Footer.Visible  && text.IsNotNullOrEmpty())
            {
                Font font              = GetFont(documentInfo.Formatting);
                // The size is read from the footer settings, not from the attachment size used by
                // the header stampers.
                int fontSize           = documentInfo.Formatting.Footer.FontSize;
                Rectangle pageRect     = page.GetPageRect(true);
                // The text sits 23 pt above the bottom edge, 10 pt below the rule, 50 pt from the
                // left.
                double height          = (pageRect.Height - 23);

                TextStamp textStamp = new TextStamp(text, new TextState
                                                         {
                                                             BackgroundColor = Aspose.Pdf.Color.White,
                                                             Font = font,
                                                             FontSize = fontSize,
                                                             HorizontalAlignment = HorizontalAlignment.Left
                                                         })
                                                        {
                                                            // TopMargin counts from the top of the page, so on
                                                            // an 842 pt tall page the text starts 819 pt down.
                                                            TopMargin = height,
                                                            LeftMargin = 50,
                                                            TextAlignment = HorizontalAlignment.Left,
                                                            HorizontalAlignment = HorizontalAlignment.Left,
                                                            VerticalAlignment = VerticalAlignment.Top,
                                                            WordWrap = false
                                                        };
                // The id is set before AddStamp; FooterStamper passes in the StamperId from the
                // previous stamper and reads this one's back for the next.
                SetStampId(textStamp);
                page.AddStamp(textStamp);
            }
        }
    }
}
