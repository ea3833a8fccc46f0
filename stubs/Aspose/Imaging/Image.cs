// Stand-in for Aspose.Imaging, written for this project from its callers: a picture loaded from
// a file and saved as a one-page PDF through PDFsharp.
using System;
using System.IO;
using Aspose.Imaging.FileFormats.Pdf;
using Aspose.Imaging.ImageOptions;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Aspose.Imaging
{
    public abstract class ImageOptionsBase { }

    public class Image : IDisposable
    {
        readonly byte[] data;
        readonly int width, height; readonly double dpiX, dpiY;

        Image(byte[] data)
        {
            this.data = data;
            using (var img = System.Drawing.Image.FromStream(new MemoryStream(data)))
            { width = img.Width; height = img.Height; dpiX = img.HorizontalResolution; dpiY = img.VerticalResolution; }
        }

        public static Image Load(string filePath) => new Image(File.ReadAllBytes(filePath));
        public static Image Load(Stream stream) { var ms = new MemoryStream(); stream.CopyTo(ms); return new Image(ms.ToArray()); }

        public int Width => width;
        public int Height => height;

        /// <summary>Writes the picture on a page of its own size (at its resolution) into a PDF file.</summary>
        public void Save(string filePath, ImageOptionsBase options)
        {
            // Every call writes a PDF whatever the options' type, where Aspose.Imaging writes the
            // format the options name, such as PNG for PngOptions.
            var pdf = new PdfDocument();
            if (options is PdfOptions po)
            {
                pdf.Info.Title = po.PdfDocumentInfo?.Title ?? ""; pdf.Info.Author = po.PdfDocumentInfo?.Author ?? ""; pdf.Info.Subject = po.PdfDocumentInfo?.Subject ?? "";
                // PdfA1a and PdfA1b lead to the same SetPdfA call and JpegQuality is never read,
                // while Aspose.Imaging keeps the two levels apart and uses the quality.
                if (po.PdfCoreOptions != null && po.PdfCoreOptions.PdfCompliance != PdfComplianceVersion.Pdf15) pdf.SetPdfA();
            }
            var page = pdf.AddPage();
            double w = width * 72.0 / (dpiX > 0 ? dpiX : 96), h = height * 72.0 / (dpiY > 0 ? dpiY : 96);
            page.Width = XUnit.FromPoint(w); page.Height = XUnit.FromPoint(h);
            using (var g = XGraphics.FromPdfPage(page))
            using (var x = XImage.FromStream(new MemoryStream(Aspose.Words.PdfWriter.Readable(data))))
                g.DrawImage(x, 0, 0, w, h);
            pdf.Save(filePath);
        }

        public void Dispose() { }
    }

    /// <summary>Licence of the library: it reads what it is handed and keeps it; nothing checks it.</summary>
    public class License
    {
        internal byte[] Data { get; private set; }
        public void SetLicense(string licenseName) => Data = File.ReadAllBytes(licenseName);
        public void SetLicense(Stream stream) { var ms = new MemoryStream(); stream.CopyTo(ms); Data = ms.ToArray(); }
    }
}

namespace Aspose.Imaging.FileFormats.Pdf
{
    public enum PdfComplianceVersion { Pdf15, PdfA1a, PdfA1b }

    public class PdfCoreOptions
    {
        public int JpegQuality { get; set; } = 95;
        public PdfComplianceVersion PdfCompliance { get; set; }
    }

    public class PdfDocumentInfo
    {
        public string Title { get; set; }
        public string Author { get; set; }
        public string Subject { get; set; }
    }
}

namespace Aspose.Imaging.ImageOptions
{
    public class PdfOptions : ImageOptionsBase
    {
        public PdfCoreOptions PdfCoreOptions { get; set; }
        public PdfDocumentInfo PdfDocumentInfo { get; set; }
    }
}
