// Stand-in for Aspose.Pdf, written for this project from its callers: a PDF document read,
// stamped, annotated and saved through PDFsharp.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Pdf.Annotations;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Aspose.Pdf
{
    public enum HorizontalAlignment { None, Left, Center, Right, Justify, FullJustify }
    public enum VerticalAlignment { None, Top, Center, Bottom }
    public enum PdfFormat { v_1_4, v_1_5, v_1_6, v_1_7, PDF_A_1A, PDF_A_1B, PDF_A_2A, PDF_A_2B, PDF_A_2U, PDF_A_3A, PDF_A_3B, PDF_A_3U, PDF_UA_1 }
    public enum ConvertErrorAction { Delete, None }

    public class Document : IDisposable
    {
        internal PdfDocument Pdf;

        public Document() { Pdf = new PdfDocument(); Init(); }
        public Document(string filename) : this(new MemoryStream(File.ReadAllBytes(filename))) { }

        public Document(Stream input)
        {
            var ms = new MemoryStream();
            if (input.CanSeek) input.Position = 0;
            input.CopyTo(ms); ms.Position = 0;
            Pdf = PdfReader.Open(ms, PdfDocumentOpenMode.Modify);
            Init();
        }

        void Init()
        {
            Pages = new PageCollection(this);
            Outlines = new OutlineCollection(this);
            Info = new DocumentInfo(Pdf.Info);
        }

        public PageCollection Pages { get; private set; }
        public OutlineCollection Outlines { get; private set; }
        public DocumentInfo Info { get; private set; }
        public Tagged.ITaggedContent TaggedContent => new Tagged.ITaggedContent(this);

        /// <summary>Action on opening: a go-to action opens the document at its page.</summary>
        public object OpenAction
        {
            get; set;
        }

        string Metadata
        {
            get
            {
                var meta = Pdf.Internals.Catalog.Elements.GetDictionary("/Metadata");
                if (meta?.Stream == null) return "";
                try { return Encoding.UTF8.GetString(meta.Stream.UnfilteredValue); } catch { return ""; }
            }
        }

        public bool IsPdfaCompliant => Metadata.Contains("pdfaid:part");
        public bool IsPdfUaCompliant => Metadata.Contains("pdfuaid:part");

        /// <summary>Marks the document as PDF/A when saved; returns whether it took.</summary>
        public bool Convert(string outputLogFileName, PdfFormat format, ConvertErrorAction action)
        {
            try
            {
                // The format and action arguments are ignored in this stub: every call asks
                // PDFsharp for PDF/A whatever format is passed, and the log file is written only
                // when that call throws. Aspose converts the document to the format that is asked
                // for.
                Pdf.SetPdfA();
                return true;
            }
            catch (Exception e)
            {
                File.WriteAllText(outputLogFileName, "<Conversion><Problem>" + System.Security.SecurityElement.Escape(e.Message) + "</Problem></Conversion>");
                return false;
            }
        }

        public void Save(string outputFileName)
        {
            var ms = new MemoryStream();
            Save(ms);
            File.WriteAllBytes(outputFileName, ms.ToArray());
        }

        public void Save(Stream output)
        {
            // Only a GoToAction whose page number lies from 1 to the page count is written, as an
            // /XYZ destination with the page's zoom. Any other value set on OpenAction is dropped
            // at save in this stub, unlike Aspose, which writes the action it is given.
            if (OpenAction is GoToAction g && g.PageNumber > 0 && g.PageNumber <= Pdf.PageCount)
            {
                var dest = new PdfArray(Pdf);
                dest.Elements.Add(Pdf.Pages[g.PageNumber - 1].Reference);
                dest.Elements.Add(new PdfName("/XYZ"));
                dest.Elements.Add(PdfNull.Value); dest.Elements.Add(PdfNull.Value); dest.Elements.Add(new PdfReal(g.Zoom));
                Pdf.Internals.Catalog.Elements["/OpenAction"] = dest;
            }
            Pdf.Save(output, false);
        }

        public void Dispose() => Pdf?.Dispose();
    }

    public class DocumentInfo
    {
        readonly PdfDocumentInformation info;
        internal DocumentInfo(PdfDocumentInformation info) { this.info = info; }
        public string Author { get => info.Author; set => info.Author = value ?? ""; }
        public string Title { get => info.Title; set => info.Title = value ?? ""; }
        public string Subject { get => info.Subject; set => info.Subject = value ?? ""; }
        public string Keywords { get => info.Keywords; set => info.Keywords = value ?? ""; }
        public string Creator { get => info.Creator; set => info.Creator = value ?? ""; }
        public DateTime CreationDate { get => info.CreationDate; set => info.CreationDate = value; }
        public DateTime ModDate { get => info.ModificationDate; set => info.ModificationDate = value; }

        /// <summary>Adds a custom entry of the information dictionary.</summary>
        public void Add(string key, string value)
        {
            var name = "/" + new string((key ?? "").Select(c => c == ' ' ? '_' : c).ToArray());
            info.Elements[name] = new PdfString(value ?? "", PdfStringEncoding.Unicode);
        }
    }

    public class PageCollection : IEnumerable<Page>
    {
        readonly Document doc;
        readonly Dictionary<PdfPage, Page> wrappers = new Dictionary<PdfPage, Page>();
        internal PageCollection(Document doc) { this.doc = doc; }

        internal Page Wrap(PdfPage p)
        {
            if (!wrappers.TryGetValue(p, out var w)) wrappers[p] = w = new Page(doc, p);
            return w;
        }

        public int Count => doc.Pdf.PageCount;

        /// <summary>Pages are numbered from 1.</summary>
        public Page this[int index] => Wrap(doc.Pdf.Pages[index - 1]);

        public Page Add()
        {
            var p = doc.Pdf.AddPage();
            p.Width = XUnit.FromPoint(PageSize.A4.Width); p.Height = XUnit.FromPoint(PageSize.A4.Height);
            return Wrap(p);
        }

        public void Add(Page page) => Wrap(doc.Pdf.AddPage(page.PdfPage));
        public void Delete(int index) => doc.Pdf.Pages.RemoveAt(index - 1);

        public IEnumerator<Page> GetEnumerator() => Enumerable.Range(1, Count).Select(i => this[i]).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Rectangle
    {
        public Rectangle(double llx, double lly, double urx, double ury) { LLX = llx; LLY = lly; URX = urx; URY = ury; }
        public double LLX { get; set; }
        public double LLY { get; set; }
        public double URX { get; set; }
        public double URY { get; set; }
        public double Width => URX - LLX;
        public double Height => URY - LLY;
        internal PdfRectangle ToPdf() => new PdfRectangle(new XPoint(LLX, LLY), new XPoint(URX, URY));
    }

    public class MarginInfo
    {
        public double Top { get; set; }
        public double Bottom { get; set; }
        public double Left { get; set; }
        public double Right { get; set; }
    }

    public class PageInfo
    {
        public MarginInfo Margin { get; set; } = new MarginInfo();
        public double Width { get; set; }
        public double Height { get; set; }
        public bool IsLandscape { get; set; }
    }

    public class Page
    {
        readonly Document doc;
        internal PdfPage PdfPage;
        internal Page(Document doc, PdfPage p) { this.doc = doc; PdfPage = p; Annotations = new AnnotationCollection(this); }

        public int Number => doc.Pdf.Pages.Cast<PdfPage>().ToList().IndexOf(PdfPage) + 1;
        public AnnotationCollection Annotations { get; }
        public PageInfo PageInfo { get; } = new PageInfo();
        internal Document Document => doc;
        internal double Width => PdfPage.Width.Point;
        internal double Height => PdfPage.Height.Point;

        public Rectangle Rect => new Rectangle(0, 0, Width, Height);

        /// <summary>The page rectangle; with rotation considered a turned page gives its turned size.</summary>
        public Rectangle GetPageRect(bool considerRotation)
        {
            bool turned = considerRotation && (PdfPage.Rotate / 90) % 2 != 0;
            return turned ? new Rectangle(0, 0, Height, Width) : new Rectangle(0, 0, Width, Height);
        }

        public void SetPageSize(double width, double height)
        {
            PdfPage.Width = XUnit.FromPoint(width); PdfPage.Height = XUnit.FromPoint(height);
        }

        public void AddStamp(Stamp stamp) => stamp.Put(this);

        /// <summary>Draws a picture in the rectangle (PDF coordinates, origin bottom left).</summary>
        public void AddImage(Stream imageStream, Rectangle imageRect)
        {
            var ms = new MemoryStream();
            if (imageStream.CanSeek) imageStream.Position = 0;
            imageStream.CopyTo(ms);
            using (var g = XGraphics.FromPdfPage(PdfPage, XGraphicsPdfPageOptions.Append))
            using (var img = XImage.FromStream(new MemoryStream(Aspose.Words.PdfWriter.Readable(ms.ToArray()))))
                g.DrawImage(img, imageRect.LLX, Height - imageRect.URY, imageRect.Width, imageRect.Height);
        }
    }

    public sealed class PageSize
    {
        PageSize(double w, double h) { Width = w; Height = h; }
        public static PageSize A4 => new PageSize(595, 842);
        public static PageSize A3 => new PageSize(842, 1190);
        public static PageSize A5 => new PageSize(420, 595);
        public double Width { get; }
        public double Height { get; }
        public bool IsLandscape => Width > Height;
    }

    public sealed class Color
    {
        internal readonly System.Drawing.Color Value;
        Color(System.Drawing.Color c) { Value = c; }
        public static Color White => new Color(System.Drawing.Color.White);
        public static Color Black => new Color(System.Drawing.Color.Black);
        public static Color Transparent => new Color(System.Drawing.Color.Transparent);
        public static Color FromRgb(System.Drawing.Color c) => new Color(c);
        public static Color FromRgb(double r, double g, double b) => new Color(System.Drawing.Color.FromArgb((int)(r * 255), (int)(g * 255), (int)(b * 255)));
        internal XColor X => XColor.FromArgb(Value.A, Value.R, Value.G, Value.B);
    }

    public class FileSpecification
    {
        public FileSpecification(Stream contents, string name, string description)
        {
            var ms = new MemoryStream(); contents.CopyTo(ms);
            Contents = ms.ToArray(); Name = name; Description = description;
        }
        public string Name { get; set; }
        public string Description { get; set; }
        internal byte[] Contents { get; }
    }

    public class OutlineCollection : IEnumerable<OutlineItemCollection>
    {
        readonly Document doc;
        readonly List<OutlineItemCollection> added = new List<OutlineItemCollection>();
        internal OutlineCollection(Document doc) { this.doc = doc; }
        internal Document Document => doc;
        public int Count => doc.Pdf.Outlines.Count;

        public void Add(OutlineItemCollection item)
        {
            var page = item.Action is GoToAction g && g.PageNumber > 0 ? doc.Pdf.Pages[g.PageNumber - 1] : doc.Pdf.Pages[0];
            doc.Pdf.Outlines.Add(item.Title ?? "", page, true);
            added.Add(item);
        }

        /// <summary>
        /// The enumerator yields only items added through this object, not outlines already in the
        /// file, while Count counts the file's top-level outlines, so the two can disagree. Aspose
        /// enumerates the document's own outlines.
        /// </summary>
        public IEnumerator<OutlineItemCollection> GetEnumerator() => added.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class OutlineItemCollection
    {
        public OutlineItemCollection(OutlineCollection parent) { }
        public string Title { get; set; }
        public PdfAction Action { get; set; }
    }

    /// <summary>Licence of the library: it reads what it is handed and keeps it; nothing checks it.</summary>
    public class License
    {
        internal byte[] Data { get; private set; }
        public void SetLicense(string licenseName) => Data = File.ReadAllBytes(licenseName);
        public void SetLicense(Stream stream) { var ms = new MemoryStream(); stream.CopyTo(ms); Data = ms.ToArray(); }
    }
}

namespace Aspose.Pdf.Tagged
{
    /// <summary>Document language and the structure tree root of a tagged PDF.</summary>
    public class ITaggedContent
    {
        readonly Document doc;
        internal ITaggedContent(Document doc) { this.doc = doc; }

        public void SetLanguage(string language) => doc.Pdf.Internals.Catalog.Elements["/Lang"] = new PdfString(language ?? "");

        public LogicalStructure.StructureElement RootElement
        {
            get
            {
                var root = doc.Pdf.Internals.Catalog.Elements.GetDictionary("/StructTreeRoot");
                return root == null ? null : new LogicalStructure.StructureElement(root);
            }
        }
    }
}

namespace Aspose.Pdf.LogicalStructure
{
    /// <summary>An element of the structure tree; language is kept in its /Lang entry.</summary>
    public class StructureElement
    {
        readonly PdfDictionary dict;
        internal StructureElement(PdfDictionary dict) { this.dict = dict; }

        public string Language
        {
            get => dict.Elements.GetString("/Lang");
            set => dict.Elements["/Lang"] = new PdfString(value ?? "");
        }

        public List<StructureElement> ChildElements
        {
            get
            {
                var list = new List<StructureElement>();
                var k = dict.Elements["/K"];
                IEnumerable<PdfItem> items = k is PdfArray a ? a.Elements.Cast<PdfItem>() : k != null ? new[] { k } : new PdfItem[0];
                foreach (var item in items)
                {
                    var d = item is PdfSharp.Pdf.Advanced.PdfReference r ? r.Value as PdfDictionary : item as PdfDictionary;
                    if (d != null && d.Elements.ContainsKey("/S")) list.Add(new StructureElement(d));
                }
                return list;
            }
        }
    }
}
