// Stand-in for Aspose.Slides, written for this project from its callers: a presentation of
// picture slides written as PPTX through DocumentFormat.OpenXml.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;

namespace Aspose.Slides
{
    public enum SlideLayoutType { Blank, Title, TitleOnly, Custom }
    public enum SlideSizeScaleType { DoNotScale, EnsureFit, Maximize }
    public enum ShapeType { Rectangle, Ellipse }

    public interface ILayoutSlide { SlideLayoutType LayoutType { get; } }

    public interface IPPImage { int Width { get; } int Height { get; } }

    public interface IShapeCollection { IPictureFrame AddPictureFrame(ShapeType shapeType, float x, float y, float width, float height, IPPImage image); }

    public interface IPictureFrame { }

    public interface ISlide { IShapeCollection Shapes { get; } }

    sealed class LayoutSlide : ILayoutSlide { public SlideLayoutType LayoutType { get; internal set; } }

    sealed class PPImage : IPPImage
    {
        internal byte[] Png;
        public int Width { get; internal set; }
        public int Height { get; internal set; }
    }

    sealed class PictureFrame : IPictureFrame
    {
        internal float X, Y, W, H; internal PPImage Image;
    }

    sealed class Slide : ISlide, IShapeCollection
    {
        internal readonly List<PictureFrame> Pictures = new List<PictureFrame>();
        public IShapeCollection Shapes => this;
        /// <summary>
        /// The shapeType argument is ignored and every frame is written with rectangle geometry,
        /// whereas Aspose.Slides builds the frame's geometry from the shape type it is given.
        /// </summary>
        public IPictureFrame AddPictureFrame(ShapeType shapeType, float x, float y, float width, float height, IPPImage image)
        {
            var p = new PictureFrame { X = x, Y = y, W = width, H = height, Image = (PPImage)image };
            Pictures.Add(p);
            return p;
        }
    }

    public class SlideCollection : IEnumerable<ISlide>
    {
        internal readonly List<ISlide> list = new List<ISlide> { new Slide() };
        public int Count => list.Count;
        public ISlide this[int index] => list[index];
        public void Remove(ISlide slide) => list.Remove(slide);
        /// <summary>
        /// The layout argument is ignored, and every slide is written against the one blank layout
        /// that Save creates; Aspose.Slides bases the new slide on the layout it is passed.
        /// </summary>
        public ISlide AddEmptySlide(ILayoutSlide layout) { var s = new Slide(); list.Add(s); return s; }
        public IEnumerator<ISlide> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ImageCollection
    {
        public IPPImage AddImage(System.Drawing.Image image)
        {
            var ms = new MemoryStream();
            image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            return new PPImage { Png = ms.ToArray(), Width = image.Width, Height = image.Height };
        }
    }

    public class SlideSize
    {
        internal float Width = 720, Height = 540;
        /// <summary>
        /// The scaleType argument is ignored, so shapes already on the slides keep their positions
        /// and sizes; in Aspose.Slides, EnsureFit and Maximize rescale the existing content to fit
        /// the new size.
        /// </summary>
        public void SetSize(float width, float height, SlideSizeScaleType scaleType) { Width = width; Height = height; }
    }

    public class Presentation : System.IDisposable
    {
        public SlideCollection Slides { get; } = new SlideCollection();
        public IList<ILayoutSlide> LayoutSlides { get; } = new List<ILayoutSlide> { new LayoutSlide { LayoutType = SlideLayoutType.Title }, new LayoutSlide { LayoutType = SlideLayoutType.Blank } };
        public ImageCollection Images { get; } = new ImageCollection();
        public SlideSize SlideSize { get; } = new SlideSize();

        static readonly XNamespace P = "http://schemas.openxmlformats.org/presentationml/2006/main", A = "http://schemas.openxmlformats.org/drawingml/2006/main",
            R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        static void Feed(OpenXmlPart part, XElement root) { using (var s = part.GetStream(FileMode.Create, FileAccess.Write)) new XDocument(root).Save(s); }

        static XElement EmptyTree() => new XElement(P + "cSld", new XElement(P + "spTree",
            new XElement(P + "nvGrpSpPr", new XElement(P + "cNvPr", new XAttribute("id", 1), new XAttribute("name", "")), new XElement(P + "cNvGrpSpPr"), new XElement(P + "nvPr")),
            new XElement(P + "grpSpPr")));

        static object[] Ns => new object[] { new XAttribute(XNamespace.Xmlns + "p", P), new XAttribute(XNamespace.Xmlns + "a", A), new XAttribute(XNamespace.Xmlns + "r", R) };

        static XElement Theme()
        {
            XElement Clr(string name, string hex) => new XElement(A + name, new XElement(A + "srgbClr", new XAttribute("val", hex)));
            XElement Fill() => new XElement(A + "solidFill", new XElement(A + "schemeClr", new XAttribute("val", "phClr")));
            XElement Line() => new XElement(A + "ln", new XAttribute("w", 9525), Fill());
            return new XElement(A + "theme", new XAttribute(XNamespace.Xmlns + "a", A), new XAttribute("name", "Office"),
                new XElement(A + "themeElements",
                    new XElement(A + "clrScheme", new XAttribute("name", "Office"), Clr("dk1", "000000"), Clr("lt1", "FFFFFF"), Clr("dk2", "44546A"), Clr("lt2", "E7E6E6"),
                        Clr("accent1", "4472C4"), Clr("accent2", "ED7D31"), Clr("accent3", "A5A5A5"), Clr("accent4", "FFC000"), Clr("accent5", "5B9BD5"), Clr("accent6", "70AD47"),
                        Clr("hlink", "0563C1"), Clr("folHlink", "954F72")),
                    new XElement(A + "fontScheme", new XAttribute("name", "Office"),
                        new XElement(A + "majorFont", new XElement(A + "latin", new XAttribute("typeface", "Calibri")), new XElement(A + "ea", new XAttribute("typeface", "")), new XElement(A + "cs", new XAttribute("typeface", ""))),
                        new XElement(A + "minorFont", new XElement(A + "latin", new XAttribute("typeface", "Calibri")), new XElement(A + "ea", new XAttribute("typeface", "")), new XElement(A + "cs", new XAttribute("typeface", "")))),
                    new XElement(A + "fmtScheme", new XAttribute("name", "Office"),
                        new XElement(A + "fillStyleLst", Fill(), Fill(), Fill()),
                        new XElement(A + "lnStyleLst", Line(), Line(), Line()),
                        new XElement(A + "effectStyleLst", Enumerable.Range(0, 3).Select(i => new XElement(A + "effectStyle", new XElement(A + "effectLst")))),
                        new XElement(A + "bgFillStyleLst", Fill(), Fill(), Fill()))));
        }

        /// <summary>
        /// The format argument is ignored and the file is always written as PPTX, unlike
        /// Aspose.Slides, which writes PPT or PDF when asked for them.
        /// </summary>
        public void Save(string fname, Export.SaveFormat format)
        {
            using (var pkg = PresentationDocument.Create(fname, PresentationDocumentType.Presentation))
            {
                var pres = pkg.AddPresentationPart();
                var master = pres.AddNewPart<SlideMasterPart>();
                var theme = master.AddNewPart<ThemePart>();
                Feed(theme, Theme());
                pres.AddPart(theme);
                var layout = master.AddNewPart<SlideLayoutPart>();
                layout.AddPart(master);
                Feed(layout, new XElement(P + "sldLayout", Ns, new XAttribute("type", "blank"), EmptyTree(), new XElement(P + "clrMapOvr", new XElement(A + "masterClrMapping"))));
                Feed(master, new XElement(P + "sldMaster", Ns, EmptyTree(),
                    new XElement(P + "clrMap", new XAttribute("bg1", "lt1"), new XAttribute("tx1", "dk1"), new XAttribute("bg2", "lt2"), new XAttribute("tx2", "dk2"),
                        new XAttribute("accent1", "accent1"), new XAttribute("accent2", "accent2"), new XAttribute("accent3", "accent3"), new XAttribute("accent4", "accent4"),
                        new XAttribute("accent5", "accent5"), new XAttribute("accent6", "accent6"), new XAttribute("hlink", "hlink"), new XAttribute("folHlink", "folHlink")),
                    new XElement(P + "sldLayoutIdLst", new XElement(P + "sldLayoutId", new XAttribute("id", 2147483649u), new XAttribute(R + "id", master.GetIdOfPart(layout))))));
                var ids = new XElement(P + "sldIdLst");
                uint sid = 256;
                foreach (Slide s in Slides.list)
                {
                    var part = pres.AddNewPart<SlidePart>();
                    part.AddPart(layout);
                    var tree = EmptyTree();
                    int n = 2;
                    foreach (var pic in s.Pictures)
                    {
                        var img = part.AddImagePart(ImagePartType.Png);
                        using (var st = img.GetStream(FileMode.Create, FileAccess.Write)) st.Write(pic.Image.Png, 0, pic.Image.Png.Length);
                        tree.Element(P + "spTree").Add(new XElement(P + "pic",
                            new XElement(P + "nvPicPr", new XElement(P + "cNvPr", new XAttribute("id", n), new XAttribute("name", "Picture " + n)), new XElement(P + "cNvPicPr"), new XElement(P + "nvPr")),
                            new XElement(P + "blipFill", new XElement(A + "blip", new XAttribute(R + "embed", part.GetIdOfPart(img))), new XElement(A + "stretch", new XElement(A + "fillRect"))),
                            new XElement(P + "spPr", new XElement(A + "xfrm", new XElement(A + "off", new XAttribute("x", (long)(pic.X * 12700)), new XAttribute("y", (long)(pic.Y * 12700))),
                                new XElement(A + "ext", new XAttribute("cx", (long)(pic.W * 12700)), new XAttribute("cy", (long)(pic.H * 12700)))),
                                new XElement(A + "prstGeom", new XAttribute("prst", "rect"), new XElement(A + "avLst")))));
                        n++;
                    }
                    Feed(part, new XElement(P + "sld", Ns, tree, new XElement(P + "clrMapOvr", new XElement(A + "masterClrMapping"))));
                    ids.Add(new XElement(P + "sldId", new XAttribute("id", sid++), new XAttribute(R + "id", pres.GetIdOfPart(part))));
                }
                Feed(pres, new XElement(P + "presentation", Ns,
                    new XElement(P + "sldMasterIdLst", new XElement(P + "sldMasterId", new XAttribute("id", 2147483648u), new XAttribute(R + "id", pres.GetIdOfPart(master)))),
                    ids.HasElements ? ids : null,
                    new XElement(P + "sldSz", new XAttribute("cx", (long)(SlideSize.Width * 12700)), new XAttribute("cy", (long)(SlideSize.Height * 12700))),
                    new XElement(P + "notesSz", new XAttribute("cx", 6858000), new XAttribute("cy", 9144000))));
            }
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

namespace Aspose.Slides.Export
{
    public enum SaveFormat { Pptx, Ppt, Pdf }
}
