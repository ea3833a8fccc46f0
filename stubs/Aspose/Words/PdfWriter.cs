// Stand-in for Aspose.Words, written for this project from its callers: renders the laid-out
// pages to PDF through PDFsharp (text, lines, shading, pictures, links, outline) and to
// pictures through System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Aspose.Words.Saving;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Aspose.Words
{
    internal static class PdfWriter
    {
        internal static int CountPages(Document doc) => PageLayout.Pages(doc).Count;

        internal static XColor ToX(Color c) => c.IsEmpty ? XColors.Black : XColor.FromArgb(c.A, c.R, c.G, c.B);

        /// <summary>Image bytes PDFsharp reads (JPEG or PNG); other formats go through PNG.</summary>
        internal static byte[] Readable(byte[] data)
        {
            bool jpeg = data.Length > 2 && data[0] == 0xFF && data[1] == 0xD8;
            bool png = data.Length > 4 && data[0] == 0x89 && data[1] == 'P';
            if (jpeg || png) return data;
            using (var img = Image.FromStream(new MemoryStream(data)))
            using (var ms = new MemoryStream()) { img.Save(ms, ImageFormat.Png); return ms.ToArray(); }
        }

        /// <summary>
        /// Of the PDF options only TextCompression and BookmarksOutlineLevels are read here.
        /// PageSet, Compliance, EmbedFullFonts, ZoomBehavior, DisplayDocTitle and JpegQuality are
        /// ignored, so every page is written as plain PDF, whereas Aspose.Words saves only the
        /// pages in PageSet and applies these settings.
        /// </summary>
        internal static void Write(Document doc, Stream stream, PdfSaveOptions options)
        {
            var pages = PageLayout.Pages(doc);
            var pdf = new PdfDocument();
            var props = doc.BuiltInDocumentProperties;
            pdf.Info.Title = props.Title ?? ""; pdf.Info.Author = props.Author ?? ""; pdf.Info.Subject = props.Subject ?? "";
            pdf.Info.Keywords = props.Keywords ?? "";
            var pdfPages = new List<PdfPage>();
            var marks = new Dictionary<string, Tuple<int, double>>(StringComparer.OrdinalIgnoreCase);
            var images = new Dictionary<byte[], XImage>();
            for (int i = 0; i < pages.Count; i++)
            {
                var lp = pages[i];
                var pp = pdf.AddPage();
                pp.Width = XUnit.FromPoint(lp.W); pp.Height = XUnit.FromPoint(lp.H);
                pdfPages.Add(pp);
                using (var g = XGraphics.FromPdfPage(pp))
                    foreach (var op in lp.Ops)
                    {
                        switch (op)
                        {
                            case RectOp r: g.DrawRectangle(new XSolidBrush(ToX(r.Fill)), r.X, r.Y, r.W, r.H); break;
                            case LineOp l: g.DrawLine(new XPen(ToX(l.Color), l.Width), l.X, l.Y, l.X2, l.Y2); break;
                            case TextOp t:
                                g.DrawString(t.Text, FontFiles.Get(t.Family, t.Size, t.Bold, t.Italic), new XSolidBrush(ToX(t.Color)), t.X, t.Y, XStringFormats.BaseLineLeft);
                                break;
                            case ImageOp im:
                                if (!images.TryGetValue(im.Data, out var xi))
                                    images[im.Data] = xi = XImage.FromStream(new MemoryStream(Readable(im.Data)));
                                g.DrawImage(xi, im.X, im.Y, im.W, im.H);
                                break;
                            case MarkOp m: if (!marks.ContainsKey(m.Name)) marks[m.Name] = Tuple.Create(i, m.Y); break;
                        }
                    }
            }
            for (int i = 0; i < pages.Count; i++)
                foreach (var l in pages[i].Ops.OfType<LinkOp>())
                {
                    var rect = new PdfRectangle(new XPoint(l.X, pages[i].H - l.Y - l.H), new XPoint(l.X + l.W, pages[i].H - l.Y));
                    if (l.Url != null) pdfPages[i].AddWebLink(rect, l.Url);
                    else if (l.Bookmark != null && marks.TryGetValue(l.Bookmark, out var target)) pdfPages[i].AddDocumentLink(rect, target.Item1 + 1);
                }
            var levels = options?.OutlineOptions.BookmarksOutlineLevels;
            if (levels != null && levels.Count > 0)
            {
                var parents = new Dictionary<int, PdfOutline>();
                foreach (var kv in levels)
                {
                    if (!marks.TryGetValue(kv.Key, out var at)) continue;
                    var collection = pdf.Outlines;
                    for (int lv = kv.Value - 1; lv >= 1; lv--)
                        if (parents.TryGetValue(lv, out var parent)) { collection = parent.Outlines; break; }
                    var o = collection.Add(kv.Key, pdfPages[at.Item1], true);
                    parents[kv.Value] = o;
                    foreach (var deeper in parents.Keys.Where(k => k > kv.Value).ToList()) parents.Remove(deeper);
                }
            }
            if (options != null && options.TextCompression == PdfTextCompression.None) pdf.Options.CompressContentStreams = false;
            else pdf.Options.CompressContentStreams = true;
            pdf.Save(stream, false);
        }

        /// <summary>Draws one laid-out page on a bitmap at the given resolution.</summary>
        internal static Bitmap Render(LPage p, float dpi)
        {
            double k = dpi / 72.0;
            var bmp = new Bitmap(Math.Max(1, (int)(p.W * k)), Math.Max(1, (int)(p.H * k)));
            bmp.SetResolution(dpi, dpi);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.ScaleTransform((float)k, (float)k);
                foreach (var op in p.Ops)
                {
                    switch (op)
                    {
                        case RectOp r: using (var b = new SolidBrush(r.Fill)) g.FillRectangle(b, (float)r.X, (float)r.Y, (float)r.W, (float)r.H); break;
                        case LineOp l: using (var pen = new Pen(l.Color.IsEmpty ? Color.Black : l.Color, (float)l.Width)) g.DrawLine(pen, (float)l.X, (float)l.Y, (float)l.X2, (float)l.Y2); break;
                        case TextOp t:
                            var style = (t.Bold ? FontStyle.Bold : FontStyle.Regular) | (t.Italic ? FontStyle.Italic : FontStyle.Regular);
                            using (var f = new System.Drawing.Font(t.Family, (float)t.Size, style, GraphicsUnit.Pixel))
                            using (var b = new SolidBrush(t.Color.IsEmpty ? Color.Black : t.Color))
                            {
                                var fam = f.FontFamily;
                                double asc = t.Size * fam.GetCellAscent(style) / fam.GetEmHeight(style);
                                g.DrawString(t.Text, f, b, (float)t.X, (float)(t.Y - asc), StringFormat.GenericTypographic);
                            }
                            break;
                        case ImageOp im:
                            using (var img = Image.FromStream(new MemoryStream(im.Data))) g.DrawImage(img, (float)im.X, (float)im.Y, (float)im.W, (float)im.H);
                            break;
                    }
                }
            }
            return bmp;
        }

        internal static void WriteImage(Document doc, Stream stream, ImageSaveOptions o)
        {
            var pages = PageLayout.Pages(doc);
            var wanted = o.PageSet?.Pages.Length > 0 ? o.PageSet.Pages.Select(i => Math.Max(0, Math.Min(pages.Count - 1, i))).ToList() : null;
            float dpi = o.Resolution > 0 ? o.Resolution : 96;
            // TiffCompression is never read and no compression parameter is passed to the encoder,
            // whereas Aspose.Words applies the chosen TiffCompression to the frames.
            if (o.SaveFormat == SaveFormat.Tiff)
            {
                var list = (wanted ?? Enumerable.Range(0, pages.Count).ToList()).Select(i => Render(pages[i], dpi)).ToList();
                var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Tiff.Guid);
                var ep = new EncoderParameters(1);
                ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.MultiFrame);
                list[0].Save(stream, codec, ep);
                for (int i = 1; i < list.Count; i++)
                {
                    ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
                    list[0].SaveAdd(list[i], ep);
                }
                ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.Flush);
                list[0].SaveAdd(ep);
                foreach (var b in list) b.Dispose();
                return;
            }
            using (var bmp = Render(pages[wanted?.First() ?? 0], dpi))
            {
                switch (o.SaveFormat)
                {
                    case SaveFormat.Jpeg:
                        var jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                        var ep = new EncoderParameters(1);
                        ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Math.Max(1, Math.Min(100, o.JpegQuality)));
                        bmp.Save(stream, jpeg, ep);
                        break;
                    case SaveFormat.Bmp: bmp.Save(stream, ImageFormat.Bmp); break;
                    case SaveFormat.Gif: bmp.Save(stream, ImageFormat.Gif); break;
                    // SaveFormat.Emf lands in this branch and is written as PNG bytes, whereas
                    // Aspose.Words writes an EMF metafile.
                    default: bmp.Save(stream, ImageFormat.Png); break;
                }
            }
        }
    }
}
