// Stand-in for Aspose.Pdf, written for this project from its callers: link and file
// attachment annotations and the go-to actions, read from and written to PDFsharp pages.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.Annotations;

namespace Aspose.Pdf.Annotations
{
    public enum FileIcon { PushPin, Graph, Paperclip, Tag }

    public abstract class PdfAction { }

    public class GoToURIAction : PdfAction
    {
        public GoToURIAction(string uri) { URI = uri; }
        public string URI { get; set; }
    }

    public abstract class ExplicitDestination
    {
        internal int PageNumber; internal double Zoom = 1;
    }

    public class XYZExplicitDestination : ExplicitDestination
    {
        public XYZExplicitDestination(int pageNumber, double left, double top, double zoom) { PageNumber = pageNumber; Left = left; Top = top; Zoom = zoom; }
        public double Left { get; }
        public double Top { get; }
    }

    public class GoToAction : PdfAction
    {
        public GoToAction(Page page) { PageNumber = page.Number; }
        /// <summary>
        /// Only the page number and zoom are kept, so the left and top of an XYZ destination are
        /// dropped, unlike Aspose.Pdf, which keeps the whole destination.
        /// </summary>
        public GoToAction(ExplicitDestination destination) { PageNumber = destination.PageNumber <= 0 ? 1 : destination.PageNumber; Zoom = destination.Zoom <= 0 ? 1 : destination.Zoom; }
        internal int PageNumber { get; }
        internal double Zoom { get; } = 1;
    }

    public class Annotation
    {
        internal PdfAnnotation Raw;
        internal Annotation(PdfAnnotation raw) { Raw = raw; }
        internal Annotation() { }

        public Rectangle Rect
        {
            get
            {
                var r = Raw?.Elements.GetRectangle("/Rect");
                return r == null ? new Rectangle(0, 0, 0, 0) : new Rectangle(r.X1, r.Y1, r.X2, r.Y2);
            }
        }

        /// <summary>
        /// The colour is only held in this property and never written to the PDF, whereas
        /// Aspose.Pdf stores it in the annotation's /C entry.
        /// </summary>
        public Color Color { get; set; }
        public string Contents { get => Raw?.Contents; set { if (Raw != null) Raw.Contents = value; } }
    }

    public class LinkAnnotation : Annotation
    {
        internal LinkAnnotation(PdfAnnotation raw) : base(raw) { }

        public PdfAction Action
        {
            get
            {
                var a = Raw.Elements.GetDictionary("/A");
                if (a == null) return null;
                if (a.Elements.GetName("/S") == "/URI") return new GoToURIAction(a.Elements.GetString("/URI"));
                // Any action other than a URI, a go-to included, reads as null in this stub,
                // whereas Aspose.Pdf gives the matching action object.
                return null;
            }
        }
    }

    /// <summary>A paperclip annotation that carries an embedded file.</summary>
    public class FileAttachmentAnnotation : Annotation
    {
        readonly Page page; readonly Rectangle rect; readonly FileSpecification file;

        public FileAttachmentAnnotation(Page page, Rectangle rect, FileSpecification file) { this.page = page; this.rect = rect; this.file = file; }

        public FileIcon Icon { get; set; } = FileIcon.PushPin;
        public string Title { get; set; }

        internal PdfAnnotation Build()
        {
            var pdf = page.Document.Pdf;
            var a = new RawAnnotation(pdf);
            a.Elements["/Subtype"] = new PdfName("/FileAttachment");
            a.Elements["/Rect"] = rect.ToPdf();
            a.Elements["/Name"] = new PdfName("/" + Icon);
            if (Title != null) a.Elements["/T"] = new PdfString(Title, PdfStringEncoding.Unicode);
            a.Contents = file.Description ?? file.Name;
            var ef = new PdfDictionary(pdf);
            ef.Elements["/Type"] = new PdfName("/EmbeddedFile");
            ef.CreateStream(file.Contents);
            pdf.Internals.AddObject(ef);
            var efDict = new PdfDictionary(pdf);
            efDict.Elements["/F"] = ef.Reference;
            var fs = new PdfDictionary(pdf);
            fs.Elements["/Type"] = new PdfName("/Filespec");
            fs.Elements["/F"] = new PdfString(file.Name ?? "");
            fs.Elements["/UF"] = new PdfString(file.Name ?? "", PdfStringEncoding.Unicode);
            fs.Elements["/EF"] = efDict;
            pdf.Internals.AddObject(fs);
            a.Elements["/FS"] = fs.Reference;
            Raw = a;
            return a;
        }

        sealed class RawAnnotation : PdfAnnotation { internal RawAnnotation(PdfDocument d) : base(d) { } }
    }

    public class AnnotationCollection : IEnumerable<Annotation>
    {
        readonly Page page;
        internal AnnotationCollection(Page page) { this.page = page; }

        IEnumerable<Annotation> Items
        {
            get
            {
                var list = page.PdfPage.Annotations;
                for (int i = 0; i < list.Count; i++)
                {
                    var a = list[i];
                    yield return a.Elements.GetName("/Subtype") == "/Link" ? new LinkAnnotation(a) : new Annotation(a);
                }
            }
        }

        public int Count => page.PdfPage.Annotations.Count;
        public void Remove(Annotation annotation) { if (annotation?.Raw != null) page.PdfPage.Annotations.Remove(annotation.Raw); }

        public void Add(Annotation annotation)
        {
            if (annotation is FileAttachmentAnnotation f) page.PdfPage.Annotations.Add(f.Build());
            else if (annotation?.Raw != null) page.PdfPage.Annotations.Add(annotation.Raw);
        }

        public IEnumerator<Annotation> GetEnumerator() => Items.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
