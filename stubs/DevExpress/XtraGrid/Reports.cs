// Stand-in for DevExpress XtraReports (written for this project from its callers): a report is a list of
// bands holding labels and pictures placed in 1/100 inch; ExportToPdf prints the page header on every
// page and the detail band once, on A4 paper.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;

namespace DevExpress.XtraReports.UI
{
    public class XRControlStyleProperties
    {
        public bool UseFont { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UsePadding { get; set; } = true;
    }

    public class XRControl : Component
    {
        Font font;
        public string Name { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public virtual string Text { get; set; } = "";
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public BorderSide Borders { get; set; }
        public XRControlStyleProperties StylePriority { get; } = new XRControlStyleProperties();
        /// <summary>The control's own font, else the band's, else the report's.</summary>
        public Font Font { get => font ?? Parent?.Font ?? Report?.Font ?? System.Windows.Forms.Control.DefaultFont; set => font = value; }
        public XRControl Parent { get; internal set; }
        public XtraReport Report { get; internal set; }
        public int Height { get => Size.Height; set => Size = new Size(Size.Width, value); }
        public XRControlCollection Controls => controls ?? (controls = new XRControlCollection(this));
        XRControlCollection controls;

        static double Pt(double hundredths) => hundredths * 0.72;

        /// <summary>Draws the control at the given offset (in points) of the page.</summary>
        internal virtual void Draw(XGraphics g, double left, double top)
        {
            var r = new XRect(left + Pt(Location.X), top + Pt(Location.Y), Pt(Size.Width), Pt(Size.Height));
            var pen = new XPen(XColors.Black, 0.75);
            if ((Borders & BorderSide.Left) != 0) g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom);
            if ((Borders & BorderSide.Top) != 0) g.DrawLine(pen, r.Left, r.Top, r.Right, r.Top);
            if ((Borders & BorderSide.Right) != 0) g.DrawLine(pen, r.Right, r.Top, r.Right, r.Bottom);
            if ((Borders & BorderSide.Bottom) != 0) g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom);
            DrawContent(g, new XRect(r.Left + Pt(Padding.Left), r.Top + Pt(Padding.Top), Math.Max(1, r.Width - Pt(Padding.Left + Padding.Right)), Math.Max(1, r.Height - Pt(Padding.Top + Padding.Bottom))));
        }

        protected virtual void DrawContent(XGraphics g, XRect r) { }
    }

    public class XRLabel : XRControl
    {
        public bool Multiline { get; set; }

        protected override void DrawContent(XGraphics g, XRect r)
        {
            if (string.IsNullOrEmpty(Text)) return;
            var f = Font;
            var style = (f.Bold ? XFontStyleEx.Bold : 0) | (f.Italic ? XFontStyleEx.Italic : 0) | (f.Underline ? XFontStyleEx.Underline : 0);
            var xf = new XFont(f.FontFamily.Name, f.SizeInPoints, style);
            var tf = new XTextFormatter(g);
            var a = TextAlignment.ToString();
            tf.Alignment = a.EndsWith("Center") ? XParagraphAlignment.Center : a.EndsWith("Right") ? XParagraphAlignment.Right : XParagraphAlignment.Left;
            string text = Multiline ? Text.Replace("\r\n", "\n") : Text.Replace("\r", "").Replace("\n", " ");
            tf.DrawString(text, xf, XBrushes.Black, r, XStringFormats.TopLeft);
        }
    }

    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }
        public ImageSizeMode Sizing { get; set; }

        protected override void DrawContent(XGraphics g, XRect r)
        {
            if (Image == null) return;
            using (var ms = new MemoryStream())
            {
                Image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                ms.Position = 0;
                var img = XImage.FromStream(ms);
                if (Sizing == ImageSizeMode.StretchImage) g.DrawImage(img, r);
                else
                {
                    double scale = Sizing == ImageSizeMode.ZoomImage || Sizing == ImageSizeMode.Squeeze ? Math.Min(r.Width / img.PointWidth, r.Height / img.PointHeight) : 1;
                    if (Sizing == ImageSizeMode.Squeeze) scale = Math.Min(1, scale);
                    g.DrawImage(img, r.Left, r.Top, img.PointWidth * scale, img.PointHeight * scale);
                }
            }
        }
    }

    public class XRControlCollection : CollectionBase
    {
        readonly XRControl owner;
        internal XRControlCollection(XRControl owner) { this.owner = owner; }
        public XRControl this[int index] => (XRControl)List[index];
        public void Add(XRControl control) => List.Add(control);
        public void AddRange(XRControl[] controls) { foreach (var c in controls) List.Add(c); }
        protected override void OnInsertComplete(int index, object value) { ((XRControl)value).Parent = owner; ((XRControl)value).Report = owner.Report; }
    }

    public class Band : XRControl
    {
        internal override void Draw(XGraphics g, double left, double top)
        {
            foreach (XRControl c in Controls) c.Draw(g, left, top);
        }
    }
    public class DetailBand : Band { }
    public class PageHeaderBand : Band { }

    public class BandCollection : CollectionBase
    {
        readonly XtraReport report;
        internal BandCollection(XtraReport report) { this.report = report; }
        public Band this[int index] => (Band)List[index];
        public void Add(Band band) => List.Add(band);
        public void AddRange(Band[] bands) { foreach (var b in bands) List.Add(b); }
        protected override void OnInsertComplete(int index, object value)
        {
            var b = (Band)value;
            b.Report = report;
            foreach (XRControl c in b.Controls) c.Report = report;
        }
    }

    public class XtraReport : Component, ISupportInitialize
    {
        public XtraReport() { Bands = new BandCollection(this); }

        public BandCollection Bands { get; }
        public Font Font { get; set; } = System.Windows.Forms.Control.DefaultFont;
        public string Version { get; set; }
        /// <summary>Page margins in 1/100 inch.</summary>
        public System.Drawing.Printing.Margins Margins { get; set; } = new System.Drawing.Printing.Margins(100, 100, 100, 100);

        public void BeginInit() { }
        public void EndInit() { foreach (Band b in Bands) { b.Report = this; foreach (XRControl c in b.Controls) c.Report = this; } }

        public void ExportToPdf(string path, PdfExportOptions options)
        {
            using (var fs = File.Create(path)) ExportToPdf(fs, options);
        }

        public void ExportToPdf(Stream stream, PdfExportOptions options)
        {
            var doc = PdfOutput.Create(options);
            double pageHeight = XUnit.FromMillimeter(297).Point, left = Margins.Left * 0.72, top = Margins.Top * 0.72, bottom = pageHeight - Margins.Bottom * 0.72;
            var header = Bands.OfType<PageHeaderBand>().FirstOrDefault();
            XGraphics g = null;
            double y = bottom;
            foreach (Band band in Bands.Cast<Band>().Where(b => !(b is PageHeaderBand)))
            {
                double h = band.Height * 0.72;
                if (g == null || y + h > bottom)
                {
                    g?.Dispose();
                    var page = doc.AddPage();
                    page.Width = XUnit.FromMillimeter(210);
                    page.Height = XUnit.FromMillimeter(297);
                    g = XGraphics.FromPdfPage(page);
                    y = top;
                    if (header != null) { header.Draw(g, left, y); y += header.Height * 0.72; }
                }
                band.Draw(g, left, y);
                y += h;
            }
            g?.Dispose();
            PdfOutput.Save(doc, stream);
        }
    }
}
