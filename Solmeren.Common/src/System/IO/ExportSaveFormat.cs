using System.ComponentModel;

namespace System.IO {
    /// <summary>
    /// Numbers are explicit and not contiguous, so declaration order does not matter. No member
    /// equals 0, so default(ExportSaveFormat) has no name. Image formats occupy 100 to 104.
    /// </summary>
    public enum ExportSaveFormat {
        [Description("Dokument XML programu Word")]
        [Category("xml")]
        WORDML = 31,

        [Description("Dokument programu Word")]
        [Category("docx")]
        DOCX = 20,

        [Description("Plik tekstowy OpenDocument")]
        [Category("odt")]
        ODT = 60,

        [Description("Portable Document Format")]
        [Category("pdf")]
        PDF = 40,

        [Description("Tekst sformatowany RTF")]
        [Category("rtf")]
        RTF = 30,

        [Description("Dokument XPS")]
        [Category("xps")]
        XPS = 41,

        [Description("Dokument programu Word 97-2003")]
        [Category("doc")]
        DOC = 10,

        [Description("Szablon programu Word 97-2003")]
        [Category("dot")]
        DOT = 11,

        [Description("Dokument programu Word 97-2003 z makrami")]
        [Category("docm")]
        DOCM = 21,

        [Description("Publikacja elektroniczna")]
        [Category("epub")]
        EPUB = 52,

        [Description("Document XAML")]
        [Category("xaml")]
        XAML = 42,

        [Description("Adobe Shockwave Flash")]
        [Category("swf")]
        SWF = 43,

        [Description("Strona sieci Web")]
        [Category("html")]
        HTML = 50,

        [Description("Obraz TIFF")]
        [Category("tiff")]
        TIFF = 100,

        [Description("Obraz PNG")]
        [Category("png")]
        PNG = 101,

        [Description("Obraz BMP")]
        [Category("bmp")]
        BMP = 102,

        [Description("Obraz Emf")]
        [Category("emf")]
        EMF = 103,

        [Description("Obraz Jpeg")]
        [Category("jpg")]
        JPEG = 104,

        [Description("Plik tekstowy")]
        [Category("txt")]
        TXT = 70,

        /// <summary>
        /// Has the same Description and Category as PDF, and only the number (200 against 40) tells
        /// them apart. A lookup by Category "pdf" finds two members.
        /// </summary>
        [Description("Portable Document Format")]
        [Category("pdf")]
        FULL_PDF = 200,

        // The names the export (VELVENEX.Export) uses. Those that Aspose.Words saves to carry its SaveFormat
        // number, as the members above do, so the export hands them on by a cast.
        [Description("Portable Document Format")]
        [Category("pdf")]
        Pdf = 40,

        [Description("Dokument programu Word")]
        [Category("docx")]
        Docx = 20,

        [Description("Plik tekstowy OpenDocument")]
        [Category("odt")]
        Odt = 60,

        [Description("Obraz TIFF")]
        [Category("tiff")]
        Tiff = 100,

        [Description("Obraz PNG")]
        [Category("png")]
        Png = 101,

        [Description("Obraz Jpeg")]
        [Category("jpg")]
        Jpg = 104,

        [Description("Obraz GIF")]
        [Category("gif")]
        Gif = 105,

        // The names the editor (VELVENEX.Editor.Core's EditorControl.DefaultSaveFormat) gives the rich-edit formats.
        [Description("Dokument programu Word 97-2003")]
        [Category("doc")]
        Doc = 10,

        [Description("Dokument XML programu Word")]
        [Category("xml")]
        Xml = 31,

        HtmlFixed = 45,

        // HTML variants the export turns into HtmlFixed pages itself (bookmarks, attachments).
        HtmlFixedAsBookmarks = 210,
        HtmlFixedWithAttachments = 211,
        HtmlFixedWithAttachmentsAsBookmarks = 212,
        HtmlEmbeded = 213,
        HtmlBinary = 214,
        Template = 215,
        // The signer (VELVENEX.ZipxSigner) exports the simple document with PZP ODP this way.
        DOCUMENT_SIMPLE_WITH_PZP_ODP = 216,

        // The editor's own PDF exports (VELVENEX.Editor.UI's ExportFileHelper, PdfCreatorHelper): PDF/A, the number the
        // export (VELVENEX.Export) takes as a PDF, a PDF written to the given path without the save dialog, a PDF made
        // through PdfCreatorHelper, and the one-file PDF such an export gives.
        [Description("PDF/A")]
        [Category("pdf")]
        PdfA1 = 201,

        [Description("Portable Document Format")]
        [Category("pdf")]
        PDFTempFile = 217,

        [Description("Portable Document Format")]
        [Category("pdf")]
        CreatorPdf = 218,

        [Description("Portable Document Format")]
        [Category("pdf")]
        PdfSingle = 219,

        // The names the edit files are exported with: VELVENEX.Editor.ZALNOLIO's amendment controllers (the new amendment's
        // edit file, the passage put into the editor) and VELVENEX.Editor.Import's InternalFileCreator (the main content,
        // descriptive attachments, justification). The editor loads them as OpenXml.
        [Description("Dokument programu Word")]
        [Category("docx")]
        WordML = 20,

        [Description("Dokument programu Word")]
        [Category("docx")]
        OxmlPackage = 20,

        [Description("Dokument programu Word")]
        [Category("docx")]
        DocumentAmendment = 20,

        [Description("Dokument programu Word")]
        [Category("docx")]
        XHTML = 20,
    }
}
