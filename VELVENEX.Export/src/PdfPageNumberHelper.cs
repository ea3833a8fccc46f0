/*
 * Helpers for PDF footers. GetPdfAllPagesSize opens the stream as a Document to count its pages,
 * then binds a PdfPageEditor to the same stream to read each page's size. It returns a list with
 * one entry per page, numbered from 1, and uses A4 for any page whose size cannot be read.
 * GetTextFormatter builds black Times bold text with Identity-H encoding, sized from the footer
 * options.
 */
using System.Collections.Generic;
using System.IO;
using VELVENEX.Configuration.Export;
using Aspose.Pdf;
using Aspose.Pdf.Kit;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Export
{
    internal static class PdfPageNumberHelper
    {
        public static List<PdfPageInformation> GetPdfAllPagesSize(FileStream currentStream)
        {
            List<PdfPageInformation> pdfPageInformations = new List<PdfPageInformation>();

            // The same stream is read both by Document and by PdfPageEditor; it is rewound before
            // the editor binds to it, since Document has already read it to its end.
            using (Document pdfDocument = new Document(currentStream))
            {
                int pdfPages = pdfDocument.Pages.Count;
                PdfPageEditor pdfPageEditor = new PdfPageEditor();
                currentStream.Seek(0, SeekOrigin.Begin);
                pdfPageEditor.BindPdf(currentStream);

                // PDF pages are numbered from 1, so the loop runs from 1 to the page count
                // inclusive.
                for (int i = 1; i < pdfPages + 1; i++)
                {
                    Aspose.Pdf.Kit.PageSize currentPageSize = null;
                    try
                    {
                        currentPageSize = pdfPageEditor.GetPageSize(i);
                    }
                    catch
                    {
                        // Any exception while reading a page's size is swallowed, and that page is
                        // reported as A4.
                        currentPageSize = Aspose.Pdf.Kit.PageSize.A4;
                    }

                    PdfPageInformation pdfPageInformation = new PdfPageInformation()
                    {
                        pageNumber = i,
                        pageSize = currentPageSize
                    };

                    pdfPageInformations.Add(pdfPageInformation);
                }
            }

            return pdfPageInformations;
        }

        public static FormattedText GetTextFormatter(FooterOptions options, string text)
        {
            // The font size from FooterOptions is narrowed to float for FormattedText.
            return new FormattedText(text, new FontColor(0, 0, 0), Aspose.Pdf.Kit.FontStyle.TimesBold, EncodingType.Identity_h, true, (float)options.FontSize);
        }
    }
}
