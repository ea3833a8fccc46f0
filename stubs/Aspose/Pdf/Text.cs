// Stand-in for Aspose.Pdf, written for this project from its callers: fonts, text state and
// text stamps drawn onto existing pages through PDFsharp.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aspose.Pdf.Text;
using PdfSharp.Drawing;

namespace Aspose.Pdf.Text
{
    [Flags] public enum FontStyles { Regular = 0, Bold = 1, Italic = 2 }

    public class Font
    {
        internal Font(string name, FontStyles style) { FontName = name; Style = style; }
        public string FontName { get; }
        internal FontStyles Style { get; }
        internal XFont X(double size, FontStyles extra) => FontFiles.Get(FontName, size, ((Style | extra) & FontStyles.Bold) != 0, ((Style | extra) & FontStyles.Italic) != 0);

        /// <summary>Width of the text in points at the given size.</summary>
        public double MeasureString(string str, float fontSize) => FontFiles.Width(str ?? "", X(fontSize, FontStyles.Regular));
    }

    public abstract class FontSource { }

    public class FolderFontSource : FontSource
    {
        public FolderFontSource(string folderPath) { FolderPath = folderPath; }
        public string FolderPath { get; }
    }

    public class FontSourceCollection : IEnumerable<FontSource>
    {
        readonly List<FontSource> list = new List<FontSource> { new FolderFontSource("") };
        public int Count => list.Count;
        public void Add(FontSource source) => list.Add(source);
        public IEnumerator<FontSource> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Fonts by family name; the font files are found on the machine when text is drawn or measured.</summary>
    public static class FontRepository
    {
        public static FontSourceCollection Sources { get; } = new FontSourceCollection();
        public static Font FindFont(string fontName) => FindFont(fontName, FontStyles.Regular);
        /// <summary>
        /// Any name gives a Font here, and a null or empty name gives Times New Roman. Unlike
        /// Aspose, which throws when a font cannot be found, this stub never checks whether the
        /// font exists.
        /// </summary>
        public static Font FindFont(string fontName, FontStyles stylesFlags) => new Font(string.IsNullOrEmpty(fontName) ? "Times New Roman" : fontName, stylesFlags);
    }

    public class TextState
    {
        public Font Font { get; set; }
        public float FontSize { get; set; } = 12;
        public FontStyles FontStyle { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public Color BackgroundColor { get; set; }
        public Color ForegroundColor { get; set; } = Color.Black;
        public float LineSpacing { get; set; }
    }
}

namespace Aspose.Pdf
{
    public abstract class Stamp
    {
        int stampId;
        public double TopMargin { get; set; }
        public double BottomMargin { get; set; }
        public double LeftMargin { get; set; }
        public double RightMargin { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        /// <summary>
        /// Opacity is stored but never read when a text stamp is drawn, so stamps always come out
        /// fully opaque, unlike Aspose, which applies it.
        /// </summary>
        public double Opacity { get; set; } = 1;
        public bool Background { get; set; }
        public int getStampId() => stampId;
        public void setStampId(int id) => stampId = id;
        internal abstract void Put(Page page);
    }

    /// <summary>Text put on a page at a place given by alignment and margins, wrapped to the width when asked.</summary>
    public class TextStamp : Stamp
    {
        readonly List<Tuple<string, float>> lines = new List<Tuple<string, float>>();

        public TextStamp(string value) : this(value, new TextState()) { }

        public TextStamp(string value, TextState textState)
        {
            TextState = textState ?? new TextState();
            foreach (var l in (value ?? "").Replace("\r\n", "\n").Split('\n')) lines.Add(Tuple.Create(l, 0f));
        }

        public TextStamp(Facades.FormattedText formattedText)
        {
            // The text state is a fresh one, so the colour, style and size carried by a
            // Kit.FormattedText do not reach the stamp. Its lines draw in default 12-point black
            // Times New Roman, whereas Aspose draws them in the formatted font.
            TextState = new TextState();
            lines.AddRange(formattedText.Lines);
        }

        public TextState TextState { get; }
        public HorizontalAlignment TextAlignment { get; set; }
        public bool WordWrap { get; set; }

        internal override void Put(Page page)
        {
            var st = TextState;
            var font = st.Font ?? FontRepository.FindFont("Times New Roman");
            double size = st.FontSize > 0 ? st.FontSize : 12;
            var xf = font.X(size, st.FontStyle);
            var text = new List<Tuple<string, float>>();
            foreach (var l in lines)
            {
                if (WordWrap && Width > 0) foreach (var w in Wrap(l.Item1, xf, Width)) text.Add(Tuple.Create(w, l.Item2));
                else text.Add(l);
            }
            double lineH = xf.GetHeight();
            double blockW = Width > 0 ? Width : text.Select(t => FontFiles.Width(t.Item1, xf)).DefaultIfEmpty(0).Max();
            double blockH = text.Sum(t => lineH + t.Item2 + st.LineSpacing);
            double pw = page.Width, ph = page.Height;
            double x = HorizontalAlignment == HorizontalAlignment.Right ? pw - RightMargin - blockW
                : HorizontalAlignment == HorizontalAlignment.Center ? (pw - blockW) / 2 + LeftMargin - RightMargin : LeftMargin;
            double y = VerticalAlignment == VerticalAlignment.Bottom ? ph - BottomMargin - blockH
                : VerticalAlignment == VerticalAlignment.Center ? (ph - blockH) / 2 : TopMargin;
            using (var g = XGraphics.FromPdfPage(page.PdfPage, Background ? XGraphicsPdfPageOptions.Prepend : XGraphicsPdfPageOptions.Append))
            {
                var brush = new XSolidBrush((st.ForegroundColor ?? Color.Black).X);
                foreach (var t in text)
                {
                    double w = FontFiles.Width(t.Item1, xf);
                    var align = TextAlignment != HorizontalAlignment.None ? TextAlignment : st.HorizontalAlignment;
                    double lx = align == HorizontalAlignment.Right ? x + blockW - w : align == HorizontalAlignment.Center ? x + (blockW - w) / 2 : x;
                    y += t.Item2;
                    if (st.BackgroundColor != null && t.Item1.Length > 0) g.DrawRectangle(new XSolidBrush(st.BackgroundColor.X), lx, y, w, lineH);
                    g.DrawString(t.Item1, xf, brush, lx, y + lineH * 0.8, XStringFormats.BaseLineLeft);
                    y += lineH + st.LineSpacing;
                }
            }
        }

        static IEnumerable<string> Wrap(string s, XFont f, double width)
        {
            var line = "";
            foreach (var word in s.Split(' '))
            {
                var next = line.Length == 0 ? word : line + " " + word;
                if (line.Length > 0 && FontFiles.Width(next, f) > width) { yield return line; line = word; }
                else line = next;
            }
            yield return line;
        }
    }
}

namespace Aspose.Pdf.Devices
{
    public class Resolution
    {
        public Resolution(int value) { X = Y = value; }
        public int X { get; }
        public int Y { get; }
    }

    /// <summary>
    /// Picture of a page, as a plain device: PDFsharp draws no existing page content, so the picture
    /// is the page outline with its number and size.
    /// </summary>
    public class JpegDevice
    {
        readonly int width, height, quality;
        public JpegDevice(int width, int height, Resolution resolution, int quality) { this.width = width; this.height = height; this.quality = quality; }

        public void Process(Page page, System.IO.Stream output)
        {
            using (var bmp = new System.Drawing.Bitmap(Math.Max(1, width), Math.Max(1, height)))
            {
                using (var g = System.Drawing.Graphics.FromImage(bmp))
                using (var f = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, Math.Max(6, height / 30f)))
                {
                    g.Clear(System.Drawing.Color.White);
                    g.DrawRectangle(System.Drawing.Pens.Gray, 0, 0, width - 1, height - 1);
                    g.DrawString("PDF " + page.Number + "\n" + (int)page.Width + " × " + (int)page.Height + " pt", f, System.Drawing.Brushes.DimGray, 10, 10);
                }
                var codec = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == System.Drawing.Imaging.ImageFormat.Jpeg.Guid);
                var ep = new System.Drawing.Imaging.EncoderParameters(1);
                ep.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Math.Max(1, Math.Min(100, quality)));
                bmp.Save(output, codec, ep);
            }
        }
    }
}
