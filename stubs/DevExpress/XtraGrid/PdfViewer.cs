// Stand-in for DevExpress XtraPdfViewer (written for this project from its callers): a plain control that
// opens a PDF (NuGet PDFsharp reads its pages and page sizes) and shows its name and page count; pages
// are rendered to images by poppler's pdftoppm where that program is installed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace DevExpress.XtraPdfViewer
{
    public class PdfViewer : Control
    {
        string path;
        List<SizeF> pageSizes = new List<SizeF>();

        public PdfViewer() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); BackColor = SystemColors.AppWorkspace; }

        public int PageCount => pageSizes.Count;

        /// <summary>Opens a PDF; the file is read into memory, so it is not kept locked.</summary>
        public void LoadDocument(string filePath)
        {
            using (var ms = new MemoryStream(File.ReadAllBytes(filePath)))
            using (var doc = PdfReader.Open(ms, PdfDocumentOpenMode.Import))
                pageSizes = doc.Pages.Cast<PdfPage>().Select(p => new SizeF((float)(p.Width.Point / 72), (float)(p.Height.Point / 72))).ToList();
            path = filePath;
            Invalidate();
        }

        /// <summary>Opens a PDF from a stream, kept in a temporary file for rendering.</summary>
        public void LoadDocument(Stream stream)
        {
            var filePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            using (var file = File.Create(filePath)) stream.CopyTo(file);
            LoadDocument(filePath);
        }

        public void CloseDocument() { path = null; pageSizes = new List<SizeF>(); Invalidate(); }

        /// <summary>The size of a page (numbered from 1) in inches.</summary>
        public SizeF GetPageSize(int pageNumber) => pageSizes[pageNumber - 1];

        /// <summary>Writes the given pages (numbered from 1) as a TIFF whose longer side is largestEdgeLength pixels.</summary>
        public void CreateTiff(Stream stream, int largestEdgeLength, IEnumerable<int> pageNumbers)
        {
            if (path == null) throw new InvalidOperationException("No document is loaded.");
            var images = pageNumbers.Select(n => RenderPage(n, largestEdgeLength)).ToList();
            try
            {
                if (images.Count == 1) { images[0].Save(stream, ImageFormat.Tiff); return; }
                var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Tiff.Guid);
                var p = new EncoderParameters(1) { Param = { [0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.MultiFrame) } };
                images[0].Save(stream, codec, p);
                p.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
                foreach (var img in images.Skip(1)) images[0].SaveAdd(img, p);
                p.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.Flush);
                images[0].SaveAdd(p);
            }
            finally { images.ForEach(i => i.Dispose()); }
        }

        Image RenderPage(int pageNumber, int largestEdgeLength)
        {
            string prefix = Path.Combine(Path.GetTempPath(), "pdfviewer-" + Guid.NewGuid().ToString("N"));
            var psi = new ProcessStartInfo("pdftoppm", $"-f {pageNumber} -l {pageNumber} -scale-to {largestEdgeLength} -png -singlefile \"{path}\" \"{prefix}\"") { UseShellExecute = false, CreateNoWindow = true };
            try
            {
                using (var p = Process.Start(psi)) p.WaitForExit();
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                throw new NotSupportedException("Rendering PDF pages needs the pdftoppm program (poppler-utils).", e);
            }
            string png = prefix + ".png";
            if (!File.Exists(png)) throw new InvalidOperationException("Page " + pageNumber + " of " + path + " could not be rendered.");
            try { using (var img = Image.FromFile(png)) return new Bitmap(img); }
            finally { File.Delete(png); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = path == null ? "" : Path.GetFileName(path) + Environment.NewLine + PageCount + " page(s)";
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
