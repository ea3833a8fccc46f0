// Stand-in for Aspose.Words, written for this project from its callers: save options for the
// formats the callers write.
using System;
using System.Collections.Generic;
using System.IO;

namespace Aspose.Words.Saving
{
    public enum OoxmlCompliance { Ecma376_2006, Iso29500_2008_Transitional, Iso29500_2008_Strict }
    public enum PdfCompliance { Pdf17, Pdf20, PdfA1a, PdfA1b, PdfA2a, PdfA2u, PdfA4, PdfUa1 }
    public enum PdfZoomBehavior { None, ZoomFactor, FitPage, FitWidth, FitHeight, FitBox }
    public enum PdfTextCompression { None, Flate }
    public enum PdfImageCompression { Auto, Jpeg }
    public enum TiffCompression { None, Rle, Lzw, Ccitt3, Ccitt4 }
    public enum ExportHeadersFootersMode { None, PerSection, FirstSectionHeaderLastSectionFooter, FirstPageHeaderFooterPerSection }

    public abstract class SaveOptions
    {
        public virtual SaveFormat SaveFormat { get; set; }
        public bool UseHighQualityRendering { get; set; }

        public static SaveOptions CreateSaveOptions(SaveFormat saveFormat)
        {
            switch (saveFormat)
            {
                case SaveFormat.Pdf: return new PdfSaveOptions();
                case SaveFormat.Html: case SaveFormat.HtmlFixed: case SaveFormat.Mhtml: case SaveFormat.Epub: return new HtmlSaveOptions(saveFormat);
                case SaveFormat.Jpeg: case SaveFormat.Png: case SaveFormat.Bmp: case SaveFormat.Gif: case SaveFormat.Tiff: case SaveFormat.Emf: return new ImageSaveOptions(saveFormat);
                case SaveFormat.Docx: case SaveFormat.Docm: case SaveFormat.Dotx: case SaveFormat.Dotm: return new OoxmlSaveOptions(saveFormat);
                // Rtf, Odt, Xps, Doc and every other unlisted format get a TxtSaveOptions carrying
                // that SaveFormat, and HtmlFixed gets an HtmlSaveOptions above, whereas
                // Aspose.Words returns RtfSaveOptions, OdtSaveOptions, XpsSaveOptions,
                // DocSaveOptions or HtmlFixedSaveOptions.
                default: return new TxtSaveOptions { SaveFormat = saveFormat };
            }
        }


        internal static SaveFormat FormatFromExtension(string fileName)
        {
            switch ((Path.GetExtension(fileName) ?? "").ToLowerInvariant())
            {
                case ".pdf": return SaveFormat.Pdf;
                case ".htm": case ".html": return SaveFormat.Html;
                case ".mht": case ".mhtml": return SaveFormat.Mhtml;
                case ".txt": return SaveFormat.Text;
                case ".rtf": return SaveFormat.Rtf;
                case ".odt": return SaveFormat.Odt;
                case ".xps": return SaveFormat.Xps;
                case ".jpg": case ".jpeg": return SaveFormat.Jpeg;
                case ".png": return SaveFormat.Png;
                case ".bmp": return SaveFormat.Bmp;
                case ".gif": return SaveFormat.Gif;
                case ".tif": case ".tiff": return SaveFormat.Tiff;
                case ".docm": return SaveFormat.Docm;
                case ".dotx": return SaveFormat.Dotx;
                case ".dotm": return SaveFormat.Dotm;
                // Unlisted extensions, such as ".doc", map to Docx here, while Aspose.Words maps
                // ".doc" to SaveFormat.Doc.
                default: return SaveFormat.Docx;
            }
        }
    }

    public class TxtSaveOptions : SaveOptions
    {
        public TxtSaveOptions() { SaveFormat = SaveFormat.Text; }
    }

    public class OoxmlSaveOptions : SaveOptions
    {
        public OoxmlSaveOptions() : this(SaveFormat.Docx) { }
        public OoxmlSaveOptions(SaveFormat saveFormat) { SaveFormat = saveFormat; }
        public OoxmlCompliance Compliance { get; set; } = OoxmlCompliance.Ecma376_2006;
    }

    public class PdfSaveOptions : SaveOptions
    {
        public PdfSaveOptions() { SaveFormat = SaveFormat.Pdf; }
        public int JpegQuality { get; set; } = 95;
        public bool EmbedFullFonts { get; set; }
        public PdfCompliance Compliance { get; set; }
        public PdfZoomBehavior ZoomBehavior { get; set; }
        public float ZoomFactor { get; set; } = 100;
        public bool ExportDocumentStructure { get; set; }
        public PdfImageCompression ImageCompression { get; set; }
        public bool DisplayDocTitle { get; set; }
        public PdfTextCompression TextCompression { get; set; } = PdfTextCompression.Flate;
        public OutlineOptions OutlineOptions { get; } = new OutlineOptions();
        public PageSet PageSet { get; set; }
    }

    public class OutlineOptions
    {
        public BookmarksOutlineLevelCollection BookmarksOutlineLevels { get; } = new BookmarksOutlineLevelCollection();
    }

    /// <summary>Bookmark names the PDF writer turns into outline entries, with their levels.</summary>
    public class BookmarksOutlineLevelCollection : IEnumerable<KeyValuePair<string, int>>
    {
        readonly List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>();
        public int Count => list.Count;
        public void Add(string name, int outlineLevel)
        {
            if (list.Exists(p => p.Key == name)) throw new ArgumentException("The bookmark is already in the collection.");
            list.Add(new KeyValuePair<string, int>(name, outlineLevel));
        }
        public IEnumerator<KeyValuePair<string, int>> GetEnumerator() => list.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Zero-based page indexes.</summary>
    public class PageSet
    {
        public PageSet(params int[] pages) { Pages = pages ?? new int[0]; }
        internal int[] Pages { get; }
    }

    public class ImageSaveOptions : SaveOptions
    {
        public ImageSaveOptions(SaveFormat saveFormat) { SaveFormat = saveFormat; }
        public int JpegQuality { get; set; } = 95;
        public PageSet PageSet { get; set; }
        public float Resolution { get; set; } = 96;
        public TiffCompression TiffCompression { get; set; }
    }

    public class HtmlSaveOptions : SaveOptions
    {
        public HtmlSaveOptions() : this(SaveFormat.Html) { }
        public HtmlSaveOptions(SaveFormat saveFormat) { SaveFormat = saveFormat; }
        public bool ExportTextInputFormFieldAsText { get; set; }
        public string ImagesFolder { get; set; }
        public bool ExportImagesAsBase64 { get; set; }
        public ExportHeadersFootersMode ExportHeadersFootersMode { get; set; } = ExportHeadersFootersMode.PerSection;
        public bool ExportXhtmlTransitional { get; set; }
        public IImageSavingCallback ImageSavingCallback { get; set; }
        public System.Text.Encoding Encoding { get; set; } = new System.Text.UTF8Encoding(false);
    }

    public interface IImageSavingCallback
    {
        void ImageSaving(ImageSavingArgs args);
    }

    public class ImageSavingArgs
    {
        internal ImageSavingArgs(Node shape, string fileName) { CurrentShape = shape; ImageFileName = fileName; }
        public Node CurrentShape { get; }
        public string ImageFileName { get; set; }
    }

    public class SaveOutputParameters
    {
        /// <summary>
        /// ContentType is the SaveFormat enum name, such as "Pdf", whereas Aspose.Words gives a
        /// MIME type such as "application/pdf".
        /// </summary>
        internal SaveOutputParameters(SaveFormat format) { ContentType = format.ToString(); }
        public string ContentType { get; }
    }
}
