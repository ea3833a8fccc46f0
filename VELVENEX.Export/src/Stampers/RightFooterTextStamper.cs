/*
 * Adds a right-aligned footer text stamp near the bottom of a PDF page, but only when the footer
 * is visible and the text is non-empty.
 */
using Aspose.Pdf;
using Aspose.Pdf.Text;
using System;

namespace VELVENEX.Export.Stampers
{
    internal class RightFooterTextStamper : StamperBase
    {
        internal override void Add(DocumentInfo documentInfo, Page page, string text)
        {
            if (documentInfo.Formatting.Footer.Visible && text.IsNotNullOrEmpty())
            {
                Font font = this.GetFont(documentInfo.Formatting);
                int fontSize = documentInfo.Formatting.Footer.FontSize;

                // The stamp's top sits 23 points above the bottom edge: on a page 842 points high
                // TopMargin becomes 819. GetPageRect(true) takes page rotation into account.
                Aspose.Pdf.Rectangle pageRect = page.GetPageRect(true);
                double yPosition = pageRect.Height - 23.0;

                // The white background hides content beneath the text, WordWrap off keeps it on
                // one line, and RightMargin places it 50 points from the right edge.
                TextStamp stamp = new TextStamp(text, new TextState() { BackgroundColor = Color.White, Font = font, FontSize = fontSize, HorizontalAlignment = HorizontalAlignment.Right })
                {
                    TopMargin = yPosition,
                    RightMargin = 50.0,
                    TextAlignment = Aspose.Pdf.HorizontalAlignment.Right,
                    HorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Right,
                    VerticalAlignment = Aspose.Pdf.VerticalAlignment.Top,
                    WordWrap = false
                };
                // Gives the stamp this stamper's next id before it is added to the page.
                this.SetStampId(stamp);
                page.AddStamp(stamp);
            }
        }
    }
}
