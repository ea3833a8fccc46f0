// Stand-in for Aspose.Pdf (Facades and Kit), written for this project from its callers: merging,
// page sizes, signatures, permissions and formatted text through PDFsharp; a plain viewer.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Aspose.Pdf.Facades
{
    public class PdfFileEditor
    {
        public enum ConcatenateCorruptedFileAction { StopWithError, ConcatenateIgnoringCorrupted, ConcatenateIgnoringCorruptedObjects }

        public ConcatenateCorruptedFileAction CorruptedFileAction { get; set; }
        public Exception LastException { get; private set; }

        /// <summary>Puts the pages of the input files one after another into the output file.</summary>
        public bool Concatenate(string[] inputFiles, string outputFile)
        {
            var output = new PdfDocument();
            foreach (var f in inputFiles)
            {
                try
                {
                    using (var input = PdfReader.Open(new MemoryStream(File.ReadAllBytes(f)), PdfDocumentOpenMode.Import))
                        foreach (PdfPage p in input.Pages) output.AddPage(p);
                }
                catch (Exception e)
                {
                    LastException = e;
                    if (CorruptedFileAction == ConcatenateCorruptedFileAction.StopWithError) throw;
                }
            }
            if (output.PageCount == 0) return false;
            output.Save(outputFile);
            return true;
        }
    }

    public class PdfFileInfo : IDisposable
    {
        readonly PdfDocument pdf;
        public PdfFileInfo(string inputFile) { pdf = PdfReader.Open(new MemoryStream(File.ReadAllBytes(inputFile)), PdfDocumentOpenMode.Import); }
        public PdfFileInfo(Stream inputStream) { pdf = PdfReader.Open(inputStream, PdfDocumentOpenMode.Import); }
        public int NumberOfPages => pdf.PageCount;
        public string Title => pdf.Info.Title;
        public string Author => pdf.Info.Author;
        public string Subject => pdf.Info.Subject;
        public float GetPageWidth(int pageNum) => (float)pdf.Pages[pageNum - 1].Width.Point;
        public float GetPageHeight(int pageNum) => (float)pdf.Pages[pageNum - 1].Height.Point;
        public void Close() => pdf.Dispose();
        public void Dispose() => Close();
    }

    /// <summary>Signature fields of a bound document: their names, and removal of their values.</summary>
    public class PdfFileSignature : IDisposable
    {
        Document doc;

        public PdfFileSignature() { }
        public PdfFileSignature(Document document) { doc = document; }

        public void BindPdf(string inputFile) => doc = new Document(inputFile);
        public void BindPdf(Stream inputStream) => doc = new Document(inputStream);
        public void BindPdf(Document document) => doc = document;

        IEnumerable<PdfDictionary> SignatureFields()
        {
            var form = doc?.Pdf.Internals.Catalog.Elements.GetDictionary("/AcroForm");
            var fields = form?.Elements.GetArray("/Fields");
            if (fields == null) yield break;
            var stack = new Stack<PdfItem>(fields.Elements);
            while (stack.Count > 0)
            {
                var item = stack.Pop();
                var d = item is PdfSharp.Pdf.Advanced.PdfReference r ? r.Value as PdfDictionary : item as PdfDictionary;
                if (d == null) continue;
                var kids = d.Elements.GetArray("/Kids");
                if (kids != null) foreach (var k in kids.Elements) stack.Push(k);
                if (d.Elements.GetName("/FT") == "/Sig" && d.Elements.ContainsKey("/V")) yield return d;
            }
        }

        public IList<string> GetSignNames() => SignatureFields().Select(d => d.Elements.GetString("/T")).ToList();

        public bool RemoveSignature(string signName)
        {
            var f = SignatureFields().FirstOrDefault(d => d.Elements.GetString("/T") == signName);
            if (f == null) return false;
            f.Elements.Remove("/V");
            return true;
        }

        public void Save(string outputFile) => doc.Save(outputFile);
        public void Save(Stream outputStream) => doc.Save(outputStream);
        public void Close() { }
        public void Dispose() => Close();
    }

    public sealed class DocumentPrivilege
    {
        DocumentPrivilege(bool all) { AllowPrint = AllowModifyContents = AllowCopy = AllowModifyAnnotations = AllowFillIn = AllowAssembly = AllowDegradedPrinting = all; }
        public static DocumentPrivilege AllowAll => new DocumentPrivilege(true);
        public static DocumentPrivilege ForbidAll => new DocumentPrivilege(false);
        public bool AllowPrint { get; set; }
        public bool AllowModifyContents { get; set; }
        public bool AllowCopy { get; set; }
        public bool AllowModifyAnnotations { get; set; }
        public bool AllowFillIn { get; set; }
        public bool AllowAssembly { get; set; }
        public bool AllowDegradedPrinting { get; set; }
    }

    /// <summary>Sets the permissions of the bound document; they take effect (with an owner password) when it is saved.</summary>
    public class PdfFileSecurity
    {
        readonly Document doc;
        public PdfFileSecurity(Document document) { doc = document; }

        public bool SetPrivilege(DocumentPrivilege privilege)
        {
            var s = doc.Pdf.SecuritySettings;
            s.OwnerPassword = Guid.NewGuid().ToString("N");
            s.PermitPrint = privilege.AllowPrint || privilege.AllowDegradedPrinting;
            s.PermitFullQualityPrint = privilege.AllowPrint;
            s.PermitModifyDocument = privilege.AllowModifyContents;
            s.PermitExtractContent = privilege.AllowCopy;
            s.PermitAnnotations = privilege.AllowModifyAnnotations;
            s.PermitFormsFill = privilege.AllowFillIn;
            s.PermitAssembleDocument = privilege.AllowAssembly;
            return true;
        }
    }

    /// <summary>Text lines with their spacing, put on a page by a text stamp.</summary>
    public class FormattedText
    {
        internal readonly List<Tuple<string, float>> Lines = new List<Tuple<string, float>>();
        public FormattedText() { }
        public FormattedText(string text) { AddNewLineText(text); }
        public void AddNewLineText(string newLineText) => AddNewLineText(newLineText, 0);
        public void AddNewLineText(string newLineText, float lineSpacing) => Lines.Add(Tuple.Create(newLineText ?? "", lineSpacing));

        /// <summary>Height of the lines at the default size of 12 points.</summary>
        public float TextHeight => Lines.Sum(l => 12 * 1.15f + l.Item2);
    }

    /// <summary>
    /// Viewer and printer, as a plain stand-in: PDFsharp draws no existing page content, so each
    /// printed page carries the page outline, its number and the file name.
    /// </summary>
    public class PdfViewer : IDisposable
    {
        string file; int pages;
        public bool AutoResize { get; set; }
        public bool AutoRotate { get; set; }
        /// <summary>
        /// AutoResize, AutoRotate and PrintPageDialog are stored but never read by this stub. No
        /// print dialog is shown, and pages are neither scaled nor turned, unlike Aspose, which
        /// honours these settings.
        /// </summary>
        public bool PrintPageDialog { get; set; }

        public void BindPdf(string inputFile)
        {
            file = inputFile;
            using (var d = PdfReader.Open(new MemoryStream(File.ReadAllBytes(inputFile)), PdfDocumentOpenMode.Import)) pages = d.PageCount;
        }

        public void PrintDocumentWithSettings(PrinterSettings printerSettings)
        {
            int page = 0;
            using (var pd = new PrintDocument { PrinterSettings = printerSettings, DocumentName = Path.GetFileName(file) })
            {
                pd.PrintPage += (s, e) =>
                {
                    page++;
                    e.Graphics.DrawRectangle(System.Drawing.Pens.Gray, e.MarginBounds);
                    using (var f = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10))
                        e.Graphics.DrawString(Path.GetFileName(file) + " – " + page + "/" + pages, f, System.Drawing.Brushes.Black, e.MarginBounds.Left + 4, e.MarginBounds.Top + 4);
                    e.HasMorePages = page < pages;
                };
                pd.Print();
            }
        }

        public void Close() { file = null; }
        public void Dispose() => Close();
    }
}

namespace Aspose.Pdf.Kit
{
    public enum FontStyle { Courier, CourierBold, Helvetica, HelveticaBold, TimesRoman, TimesBold, TimesItalic, TimesBoldItalic }
    public enum EncodingType { Winansi, Identity_h, Cp1250, Cp1252 }

    public class FontColor
    {
        public FontColor(int r, int g, int b) { R = r; G = g; B = b; }
        public int R { get; }
        public int G { get; }
        public int B { get; }
    }

    public class FormattedText : Facades.FormattedText
    {
        /// <summary>
        /// The encoding and embedded arguments are ignored in this stub. TextHeight still counts 12
        /// points per line whatever fontSize is given, while Aspose measures the lines in the font
        /// that was set.
        /// </summary>
        public FormattedText(string text, FontColor fontColor, FontStyle fontStyle, EncodingType encoding, bool embedded, float fontSize) : base(text)
        {
            Color = fontColor; Style = fontStyle; FontSize = fontSize;
        }
        public FontColor Color { get; }
        public FontStyle Style { get; }
        public float FontSize { get; }
    }

    public class PageSize
    {
        public PageSize(float width, float height) { Width = width; Height = height; }
        public static PageSize A4 => new PageSize(595, 842);
        public static PageSize A3 => new PageSize(842, 1190);
        public float Width { get; set; }
        public float Height { get; set; }
        public bool IsLandscape => Width > Height;
        public static implicit operator System.Drawing.SizeF(PageSize size) => new System.Drawing.SizeF(size.Width, size.Height);
    }

    public class PdfPageEditor : IDisposable
    {
        PdfDocument pdf;
        public void BindPdf(string inputFile) => pdf = PdfReader.Open(new MemoryStream(File.ReadAllBytes(inputFile)), PdfDocumentOpenMode.Import);

        public void BindPdf(Stream inputStream)
        {
            var ms = new MemoryStream();
            if (inputStream.CanSeek) inputStream.Position = 0;
            inputStream.CopyTo(ms); ms.Position = 0;
            pdf = PdfReader.Open(ms, PdfDocumentOpenMode.Import);
        }

        /// <summary>Size of a page, numbered from 1; a turned page gives its turned size.</summary>
        public PageSize GetPageSize(int page)
        {
            var p = pdf.Pages[page - 1];
            bool turned = (p.Rotate / 90) % 2 != 0;
            float w = (float)p.Width.Point, h = (float)p.Height.Point;
            return turned ? new PageSize(h, w) : new PageSize(w, h);
        }

        public void Close() => pdf?.Dispose();
        public void Dispose() => Close();
    }
}
