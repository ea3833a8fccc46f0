// Stand-in for Aspose.Words, written for this project from its callers: inline pictures.
using System;
using System.Drawing;
using System.IO;

namespace Aspose.Words.Drawing
{
    public enum ShapeType { Image = 75, Rectangle = 1, OleObject = 201, TextBox = 202 }
    public enum HorizontalAlignment { None, Default = 0, Left, Center, Right, Inside, Outside }

    /// <summary>A picture placed in a paragraph; it keeps the image bytes and its size in points.</summary>
    public class Shape : CompositeNode
    {
        public Shape(DocumentBase doc, ShapeType shapeType) : base(doc) { ShapeType = shapeType; ImageData = new ImageData(); }

        public override NodeType NodeType => NodeType.Shape;
        public ShapeType ShapeType { get; }
        public ImageData ImageData { get; private set; }
        internal OleFormat OleFormat { get; set; }
        public bool HasImage => ImageData.HasImage;
        public double Width { get; set; }
        public double Height { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public string Name { get; set; } = "";
        public string AlternativeText { get; set; } = "";
        public Paragraph ParentParagraph => (Paragraph)GetAncestor(NodeType.Paragraph);

        internal override void CopyState(Node source, bool deep)
        {
            base.CopyState(source, deep);
            var s = (Shape)source;
            ImageData = new ImageData { SourceFullName = s.ImageData.SourceFullName, Title = s.ImageData.Title };
            if (s.ImageData.ImageBytes != null) ImageData.ImageBytes = (byte[])s.ImageData.ImageBytes.Clone();
        }
    }

    public class ImageSize
    {
        internal ImageSize(int w, int h, double hr, double vr) { WidthPixels = w; HeightPixels = h; HorizontalResolution = hr; VerticalResolution = vr; }
        public int WidthPixels { get; }
        public int HeightPixels { get; }
        public double HorizontalResolution { get; }
        public double VerticalResolution { get; }
        public double WidthPoints => WidthPixels * 72.0 / (HorizontalResolution > 0 ? HorizontalResolution : 96);
        public double HeightPoints => HeightPixels * 72.0 / (VerticalResolution > 0 ? VerticalResolution : 96);
    }

    public class ImageData
    {
        byte[] bytes;
        ImageSize size;

        public string SourceFullName { get; set; } = "";
        public string Title { get; set; } = "";
        /// <summary>
        /// Only the image bytes are checked here, so an image that is only linked through
        /// SourceFullName counts as having no image in this stub, while Aspose.Words reports true
        /// for a shape that links an image.
        /// </summary>
        public bool HasImage => bytes != null && bytes.Length > 0;

        public byte[] ImageBytes
        {
            get => bytes;
            set { bytes = value; size = null; }
        }

        public ImageSize ImageSize
        {
            get
            {
                if (size == null)
                {
                    if (!HasImage) return new ImageSize(0, 0, 96, 96);
                    using (var ms = new MemoryStream(bytes))
                    using (var img = Image.FromStream(ms))
                        size = new ImageSize(img.Width, img.Height, img.HorizontalResolution, img.VerticalResolution);
                }
                return size;
            }
        }

        public void SetImage(Image image)
        {
            using (var ms = new MemoryStream())
            {
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                ImageBytes = ms.ToArray();
            }
        }

        public void SetImage(Stream stream)
        {
            var ms = new MemoryStream(); stream.CopyTo(ms); ImageBytes = ms.ToArray();
        }

        public void SetImage(string fileName) { ImageBytes = File.ReadAllBytes(fileName); SourceFullName = fileName; }



        /// <summary>File extension that fits the image bytes.</summary>
        internal string Extension
        {
            get
            {
                if (!HasImage) return ".png";
                if (bytes[0] == 0xFF && bytes[1] == 0xD8) return ".jpeg";
                if (bytes[0] == 'G' && bytes[1] == 'I') return ".gif";
                if (bytes[0] == 'B' && bytes[1] == 'M') return ".bmp";
                return ".png";
            }
        }
    }

    public class OleFormat
    {
        internal OleFormat(byte[] data, string progId) { Data = data; ProgId = progId; }
        public string ProgId { get; }
        internal byte[] Data { get; }
        public void Save(string fileName) => File.WriteAllBytes(fileName, Data ?? new byte[0]);
    }
}
