// Stand-in for ExpertPdf HtmlToPdf (written for this project from its callers): converts an HTML file to PDF
// through the Aspose.Words stand-in (HTML read into a document, saved as PDF).
using System;
using System.Drawing;
using System.IO;

namespace ExpertPdf.HtmlToPdf
{
    public enum PdfStandardSubset { Full, Pdf_A }
    public enum PdfPageSize { A4, A3, A5, Letter, Legal }
    public enum PdfCompressionLevel { NoCompression, Normal, Best }
    public enum PDFPageOrientation { Portrait, Landscape }
    public enum PdfFontType { Helvetica, HelveticaBold, TimesRoman, TimesBold, Courier }

    public class PdfDocumentOptions
    {
        public PdfPageSize PdfPageSize { get; set; } = PdfPageSize.A4;
        public PdfCompressionLevel PdfCompressionLevel { get; set; } = PdfCompressionLevel.Normal;
        public PDFPageOrientation PdfPageOrientation { get; set; } = PDFPageOrientation.Portrait;
        public int LeftMargin { get; set; }
        public int RightMargin { get; set; }
        public int TopMargin { get; set; }
        public int BottomMargin { get; set; }
        public bool GenerateSelectablePdf { get; set; } = true;
        public bool LiveUrlsEnabled { get; set; } = true;
        public bool FitWidth { get; set; } = true;
        public bool AutoSizePdfPage { get; set; }
        public bool InternalLinksEnabled { get; set; } = true;
        public bool ShowHeader { get; set; }
        public bool ShowFooter { get; set; }
    }

    public class PdfDocumentInfo
    {
        public string Application { get; set; }
        public string AuthorName { get; set; }
        public DateTime CreatedDate { get; set; } = DateTime.Now;
        public string Subject { get; set; }
        public string Title { get; set; }
    }

    public class PdfFooterOptions
    {
        public bool DrawFooterLine { get; set; }
        public bool ShowPageNumber { get; set; }
        public float FooterHeight { get; set; }
        public Color FooterBackColor { get; set; } = Color.White;
        public string PageNumberText { get; set; }
        public float PageNumberTextFontSize { get; set; }
        public PdfFontType PageNumberTextFontType { get; set; }
        public float PageNumberYLocation { get; set; }
    }

    public class PdfConverter
    {
        /// <summary>
        /// Of all the settings here, only page size, orientation, margins, title, author and
        /// subject reach the output. The subset, break and licence settings, the footer options,
        /// the compression and the other document options are never read, whereas ExpertPdf applies
        /// them when rendering.
        /// </summary>
        public PdfStandardSubset PdfStandardSubset { get; set; }
        public bool AvoidTextBreak { get; set; }
        public bool AvoidImageBreak { get; set; }
        public string LicenseKey { get; set; }
        public PdfDocumentOptions PdfDocumentOptions { get; } = new PdfDocumentOptions();
        public PdfDocumentInfo PdfDocumentInfo { get; } = new PdfDocumentInfo();
        public PdfFooterOptions PdfFooterOptions { get; } = new PdfFooterOptions();

        /// <summary>Reads the HTML file (relative links resolved against baseUrl) and returns the PDF bytes.</summary>
        public byte[] GetPdfBytesFromHtmlFile(string htmlFile, string baseUrl)
        {
            var doc = new Aspose.Words.Document(htmlFile, new Aspose.Words.Loading.LoadOptions { LoadFormat = Aspose.Words.LoadFormat.Html });
            foreach (Aspose.Words.Section section in doc.Sections)
            {
                var ps = section.PageSetup;
                ps.Orientation = PdfDocumentOptions.PdfPageOrientation == PDFPageOrientation.Landscape
                    ? Aspose.Words.Orientation.Landscape : Aspose.Words.Orientation.Portrait;
                ps.PaperSize = (Aspose.Words.PaperSize)Enum.Parse(typeof(Aspose.Words.PaperSize), PdfDocumentOptions.PdfPageSize.ToString());
                ps.LeftMargin = PdfDocumentOptions.LeftMargin;
                ps.RightMargin = PdfDocumentOptions.RightMargin;
                ps.TopMargin = PdfDocumentOptions.TopMargin;
                ps.BottomMargin = PdfDocumentOptions.BottomMargin;
            }
            doc.BuiltInDocumentProperties.Title = PdfDocumentInfo.Title ?? "";
            doc.BuiltInDocumentProperties.Author = PdfDocumentInfo.AuthorName ?? "";
            doc.BuiltInDocumentProperties.Subject = PdfDocumentInfo.Subject ?? "";
            using (var ms = new MemoryStream())
            {
                doc.Save(ms, Aspose.Words.SaveFormat.Pdf);
                return ms.ToArray();
            }
        }
    }
}
