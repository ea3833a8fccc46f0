// Stand-in for Aspose.Words, written for this project from its callers: the document, its
// sections, bodies, headers and footers, and page setup; loading and saving hand on to the
// readers and writers beside this file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.Words.Notes;
using Aspose.Words.Saving;
using Aspose.Words.Loading;
using Aspose.Words.Properties;

namespace Aspose.Words
{
    /// <summary>Numbers as the project's own export format enum (Solmeren.Common ExportSaveFormat) gives them.</summary>
    public enum SaveFormat
    {
        Unknown = 0, Doc = 10, Dot = 11, Docx = 20, Docm = 21, Dotx = 22, Dotm = 23, FlatOpc = 24, Rtf = 30, WordML = 31,
        Pdf = 40, Xps = 41, XamlFixed = 42, Swf = 43, Svg = 44, HtmlFixed = 45, OpenXps = 46, Ps = 47, Pcl = 48,
        Html = 50, Mhtml = 51, Epub = 52, Odt = 60, Ott = 61, Text = 70, XamlFlow = 71, XamlFlowPack = 72,
        Tiff = 100, Png = 101, Bmp = 102, Emf = 103, Jpeg = 104, Gif = 105
    }

    public enum LoadFormat { Auto, Doc, Dot, Docx, Docm, Dotx, Dotm, FlatOpc, Rtf, WordML, Html, Mhtml, Odt, Ott, Text, Unknown }
    public enum BreakType { ParagraphBreak, PageBreak, ColumnBreak, SectionBreakContinuous, SectionBreakNewColumn, SectionBreakNewPage, SectionBreakEvenPage, SectionBreakOddPage, LineBreak }
    public enum SectionStart { Continuous, NewColumn, NewPage, EvenPage, OddPage }
    public enum HeaderFooterType { HeaderEven, HeaderPrimary, FooterEven, FooterPrimary, HeaderFirst, FooterFirst }
    public enum PaperSize { A3, A4, A5, B4, B5, Executive, Folio, Ledger, Legal, Letter, EnvelopeDL, Quarto, Statement, Tabloid, Paper10x14, Paper11x17, Custom }
    public enum Orientation { Portrait = 1, Landscape = 2 }
    public enum ProtectionType { AllowOnlyRevisions, AllowOnlyComments, AllowOnlyFormFields, ReadOnly, NoProtection = -1 }
    public enum NumberStyle { Arabic, UppercaseRoman, LowercaseRoman, UppercaseLetter, LowercaseLetter, Ordinal, Bullet = 23, None = 255 }

    public abstract class DocumentBase : CompositeNode
    {
        internal int version;
        protected DocumentBase() : base(null) { doc = this; Styles = new StyleCollection(this); }

        public StyleCollection Styles { get; internal set; }
        public override DocumentBase Document => this;

        public Node ImportNode(Node srcNode, bool isImportChildren) => ImportNode(srcNode, isImportChildren, ImportFormatMode.UseDestinationStyles);

        /// <summary>
        /// The importFormatMode argument is never read, so the same style import by name happens
        /// for every mode, whereas Aspose.Words treats KeepSourceFormatting and
        /// UseDestinationStyles differently.
        /// </summary>
        public Node ImportNode(Node srcNode, bool isImportChildren, ImportFormatMode importFormatMode)
        {
            var n = srcNode.Clone(isImportChildren);
            var src = srcNode.Document;
            n.SetDocument(this);
            if (src != null && src != this)
            {
                // Styles the imported nodes name are brought over by name.
                IEnumerable<Node> all = n is CompositeNode c ? new[] { n }.Concat(c.Descendants()) : new[] { n };
                foreach (var x in all)
                {
                    if (x is Paragraph p && src.Styles.Find(p.ParagraphFormat.StyleName) is Style ps) Styles.Import(ps);
                    if (x is Inline r && r.Font.Has("StyleName") && src.Styles.Find(r.Font.StyleName) is Style rs) Styles.Import(rs);
                }
            }
            return n;
        }
    }

    public class Document : DocumentBase
    {
        public Document()
        {
            var s = new Section(this);
            AppendChild(s);
            s.EnsureMinimum();
        }

        public Document(string fileName) : this(fileName, null) { }

        public Document(string fileName, LoadOptions loadOptions)
        {
            using (var fs = File.OpenRead(fileName))
                Load(fs, loadOptions, Path.GetExtension(fileName));
        }

        public Document(Stream stream) : this(stream, null) { }

        public Document(Stream stream, LoadOptions loadOptions) { Load(stream, loadOptions, null); }

        void Load(Stream stream, LoadOptions options, string ext)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            var data = ms.ToArray();
            var format = options?.LoadFormat ?? LoadFormat.Auto;
            if (format == LoadFormat.Auto) format = Detect(data, ext);
            OriginalLoadFormat = format;
            switch (format)
            {
                case LoadFormat.Docx: case LoadFormat.Docm: case LoadFormat.Dotx: case LoadFormat.Dotm:
                    DocxReader.Read(this, data); break;
                case LoadFormat.Rtf: TextReaders.ReadRtf(this, data); break;
                case LoadFormat.Html: case LoadFormat.Mhtml: TextReaders.ReadHtml(this, data); break;
                case LoadFormat.Odt: case LoadFormat.Ott: TextReaders.ReadOdt(this, data); break;
                // Formats with no case of their own, such as Doc, FlatOpc or WordML given through
                // LoadOptions, fall through to the plain-text reader here, whereas Aspose.Words
                // parses each of them in its own format.
                default: TextReaders.ReadText(this, data); break;
            }
            if (Sections.Count == 0) AppendChild(new Section(this));
            foreach (Section s in Sections) s.EnsureMinimum();
        }

        static LoadFormat Detect(byte[] d, string ext)
        {
            if (d.Length > 4 && d[0] == 'P' && d[1] == 'K')
            {
                var text = System.Text.Encoding.ASCII.GetString(d, 0, Math.Min(d.Length, 300));
                return text.Contains("vnd.oasis.opendocument") || text.Substring(0, Math.Min(text.Length, 60)).Contains("mimetype") ? LoadFormat.Odt : LoadFormat.Docx;
            }
            var head = System.Text.Encoding.UTF8.GetString(d, 0, Math.Min(d.Length, 512)).TrimStart('\ufeff', ' ', '\r', '\n', '\t');
            if (head.StartsWith("{\\rtf")) return LoadFormat.Rtf;
            if (head.StartsWith("<") || (ext ?? "").StartsWith(".htm", StringComparison.OrdinalIgnoreCase)) return LoadFormat.Html;
            // This stub refuses a binary Word file with this exception, while Aspose.Words loads
            // DOC files.
            if (d.Length > 8 && d[0] == 0xD0 && d[1] == 0xCF) throw new UnsupportedFileFormatException("The binary Word format is not read by this build.");
            return LoadFormat.Text;
        }

        public override NodeType NodeType => NodeType.Document;
        public LoadFormat OriginalLoadFormat { get; private set; } = LoadFormat.Docx;
        public SectionCollection Sections => new SectionCollection(this);
        public Section FirstSection => (Section)children.FirstOrDefault(n => n is Section);
        public Section LastSection => (Section)children.LastOrDefault(n => n is Section);
        public BuiltInDocumentProperties BuiltInDocumentProperties { get; } = new BuiltInDocumentProperties();
        public FootnoteOptions FootnoteOptions { get; } = new FootnoteOptions();
        public EndnoteOptions EndnoteOptions { get; } = new EndnoteOptions();
        public CompatibilityOptions CompatibilityOptions { get; } = new CompatibilityOptions();
        public ProtectionType ProtectionType { get; private set; } = ProtectionType.NoProtection;
        public string AttachedTemplate { get; set; } = "";
        public Markup.CustomPartCollection PackageCustomParts { get; } = new Markup.CustomPartCollection();
        public VariableCollection Variables { get; } = new VariableCollection();
        public DigitalSignatureCollection DigitalSignatures { get; } = new DigitalSignatureCollection();

        /// <summary>Pages as the PDF writer lays them out.</summary>
        public int PageCount => PdfWriter.CountPages(this);

        public void Protect(ProtectionType type) => ProtectionType = type;
        /// <summary>
        /// The password is discarded and only the protection type is recorded, whereas Aspose.Words
        /// stores the password with the protection.
        /// </summary>
        public void Protect(ProtectionType type, string password) => ProtectionType = type;
        /// <summary>
        /// Does nothing in this stub; Aspose.Words removes the VBA macros from the document.
        /// </summary>
        public void RemoveMacros() { }
        public void EnsureMinimum()
        {
            if (Sections.Count == 0) AppendChild(new Section(this));
            FirstSection.EnsureMinimum();
        }

        public override string GetText() => base.GetText();


        internal override void CopyState(Node source, bool deep)
        {
            base.CopyState(source, deep);
            var src = (Document)source;
            doc = this;
            Styles = new StyleCollection(this);
            foreach (var s in src.Styles) Styles.Import(s);
            Styles.defaultFontBag.CopyFrom(src.Styles.defaultFontBag); Styles.defaultParaBag.CopyFrom(src.Styles.defaultParaBag);
            foreach (var c in children) c.SetDocument(this);
        }

        /// <summary>Appends the sections of another document at the end of this one.</summary>
        public void AppendDocument(Document srcDoc, ImportFormatMode importFormatMode)
        {
            foreach (Section s in srcDoc.Sections)
                AppendChild(ImportNode(s, true, importFormatMode));
        }

        public void Save(string fileName) => Save(fileName, SaveOptions.CreateSaveOptions(SaveOptions.FormatFromExtension(fileName)));

        public void Save(string fileName, SaveFormat saveFormat) => Save(fileName, SaveOptions.CreateSaveOptions(saveFormat));

        public SaveOutputParameters Save(string fileName, SaveOptions saveOptions)
        {
            saveOptions = saveOptions ?? SaveOptions.CreateSaveOptions(SaveOptions.FormatFromExtension(fileName));
            var dir = Path.GetDirectoryName(Path.GetFullPath(fileName));
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            using (var fs = File.Create(fileName))
                Write(fs, saveOptions, fileName);
            return new SaveOutputParameters(saveOptions.SaveFormat);
        }

        public void Save(Stream stream, SaveFormat saveFormat) => Save(stream, SaveOptions.CreateSaveOptions(saveFormat));

        public SaveOutputParameters Save(Stream stream, SaveOptions saveOptions)
        {
            Write(stream, saveOptions, null);
            return new SaveOutputParameters(saveOptions.SaveFormat);
        }

        void Write(Stream stream, SaveOptions o, string fileName)
        {
            switch (o.SaveFormat)
            {
                // Doc and Dot go to the DOCX writer here, so the output is not the binary Word
                // format that Aspose.Words produces for them.
                case SaveFormat.Docx: case SaveFormat.Docm: case SaveFormat.Dotx: case SaveFormat.Dotm: case SaveFormat.Doc: case SaveFormat.Dot:
                    DocxWriter.Write(this, stream, o.SaveFormat); break;
                // Xps and OpenXps requests also go to the PDF writer here instead of being written
                // as XPS, as Aspose.Words does.
                case SaveFormat.Pdf: case SaveFormat.Xps: case SaveFormat.OpenXps:
                    PdfWriter.Write(this, stream, o as PdfSaveOptions); break;
                // HtmlFixed, Mhtml and Epub all go through one HTML writer here, while
                // Aspose.Words gives each of them its own output format.
                case SaveFormat.Html: case SaveFormat.HtmlFixed: case SaveFormat.Mhtml: case SaveFormat.Epub:
                    HtmlWriter.Write(this, stream, o as HtmlSaveOptions, fileName); break;
                case SaveFormat.Rtf: TextWriter.WriteRtf(this, stream); break;
                case SaveFormat.Odt: case SaveFormat.Ott: TextWriter.WriteOdt(this, stream); break;
                case SaveFormat.Jpeg: case SaveFormat.Png: case SaveFormat.Bmp: case SaveFormat.Gif: case SaveFormat.Tiff: case SaveFormat.Emf:
                    PdfWriter.WriteImage(this, stream, o as ImageSaveOptions ?? new ImageSaveOptions(o.SaveFormat)); break;
                // Every other format, such as Svg, Ps, Pcl, WordML or FlatOpc, comes out as plain
                // text here, unlike Aspose.Words, which writes each one in its own format.
                default: TextWriter.WriteText(this, stream); break;
            }
        }
    }

    public class UnsupportedFileFormatException : Exception
    {
        public UnsupportedFileFormatException(string message) : base(message) { }
    }

    /// <summary>Signatures found in the loaded package; a document made here has none.</summary>
    public class DigitalSignatureCollection
    {
        internal int count;
        public int Count => count;
    }

    public class VariableCollection : Dictionary<string, string>
    {
        public new void Add(string name, string value) => this[name] = value;
    }

    public class CompatibilityOptions
    {
        public Settings.MsWordVersion MsWordVersion { get; private set; } = Settings.MsWordVersion.Word2019;
        /// <summary>
        /// Only records the version here; in Aspose.Words this call also sets the compatibility
        /// options that match that Word version.
        /// </summary>
        public void OptimizeFor(Settings.MsWordVersion version) => MsWordVersion = version;
    }

    public class SectionCollection : NodeCollection<Section>
    {
        internal SectionCollection(Document d) : base(d, NodeType.Section, false) { }
    }

    public class Section : CompositeNode
    {
        internal PropBag pageBag = new PropBag();

        public Section(DocumentBase doc) : base(doc) { }

        public override NodeType NodeType => NodeType.Section;
        public Body Body => (Body)children.FirstOrDefault(n => n is Body);
        public HeaderFooterCollection HeadersFooters => new HeaderFooterCollection(this);
        public void ClearHeadersFooters() { foreach (var h in children.OfType<HeaderFooter>().ToList()) h.Remove(); }
        public PageSetup PageSetup => new PageSetup(pageBag);

        public void EnsureMinimum()
        {
            if (Body == null) AppendChild(new Body(doc));
            Body.EnsureMinimum();
        }


        internal override void CopyState(Node source, bool deep)
        {
            base.CopyState(source, deep);
            pageBag = ((Section)source).pageBag.Copy();
        }

        public override string GetText() => base.GetText() + "\f";
    }

    /// <summary>Base of Body and HeaderFooter: a run of block nodes.</summary>
    public abstract class Story : CompositeNode
    {
        protected Story(DocumentBase doc) : base(doc) { }
        public ParagraphCollection Paragraphs => new ParagraphCollection(this, false);
        public Tables.TableCollection Tables => new Tables.TableCollection(this);
        public Paragraph FirstParagraph => (Paragraph)children.FirstOrDefault(n => n is Paragraph);
        public Paragraph LastParagraph => (Paragraph)children.LastOrDefault(n => n is Paragraph);

        internal void EnsureMinimum()
        {
            if (!(LastChild is Paragraph)) AppendChild(new Paragraph(doc));
        }
    }


    public class Body : Story
    {
        public Body(DocumentBase doc) : base(doc) { }
        public override NodeType NodeType => NodeType.Body;
        public Section ParentSection => ParentNode as Section;
        public new void EnsureMinimum() => base.EnsureMinimum();
    }

    public class HeaderFooter : Story
    {
        public HeaderFooter(DocumentBase doc, HeaderFooterType headerFooterType) : base(doc) { HeaderFooterType = headerFooterType; }
        public override NodeType NodeType => NodeType.HeaderFooter;
        public HeaderFooterType HeaderFooterType { get; }
        public bool IsHeader => HeaderFooterType == HeaderFooterType.HeaderPrimary || HeaderFooterType == HeaderFooterType.HeaderFirst || HeaderFooterType == HeaderFooterType.HeaderEven;
        public Section ParentSection => ParentNode as Section;
    }

    public class HeaderFooterCollection : NodeCollection<HeaderFooter>
    {
        readonly Section section;
        internal HeaderFooterCollection(Section s) : base(s, NodeType.HeaderFooter, false) { section = s; }
        public HeaderFooter this[HeaderFooterType type] => Items.Cast<HeaderFooter>().FirstOrDefault(h => h.HeaderFooterType == type);
    }

    public class ParagraphCollection : NodeCollection<Paragraph>
    {
        internal ParagraphCollection(CompositeNode parent, bool deep) : base(parent, NodeType.Paragraph, deep) { }
    }

    public class TextColumnCollection
    {
        readonly PropBag bag;
        internal TextColumnCollection(PropBag bag) { this.bag = bag; }
        public int Count => bag.TryGet("Columns", out var v) ? (int)v : 1;
        public double Spacing { get => bag.TryGet("ColumnSpacing", out var v) ? (double)v : 36d; set => bag.Set("ColumnSpacing", value); }
        public bool LineBetween { get => bag.TryGet("ColumnLine", out var v) && (bool)v; set => bag.Set("ColumnLine", value); }
        public void SetCount(int newCount) => bag.Set("Columns", Math.Max(1, newCount));
    }

    public class PageSetup
    {
        internal readonly PropBag bag;
        internal PageSetup(PropBag bag) { this.bag = bag; }
        T Get<T>(string k, T def) => bag.TryGet(k, out var v) && v is T ? (T)v : def;

        static readonly Dictionary<PaperSize, double[]> sizes = new Dictionary<PaperSize, double[]>
        {
            { PaperSize.A3, new[] { 841.9, 1190.55 } }, { PaperSize.A4, new[] { 595.3, 841.9 } }, { PaperSize.A5, new[] { 419.55, 595.3 } },
            { PaperSize.B4, new[] { 728.5, 1031.8 } }, { PaperSize.B5, new[] { 515.9, 728.5 } }, { PaperSize.Letter, new[] { 612d, 792d } },
            { PaperSize.Legal, new[] { 612d, 1008d } }, { PaperSize.Executive, new[] { 522d, 756d } }, { PaperSize.Tabloid, new[] { 792d, 1224d } },
            { PaperSize.Ledger, new[] { 1224d, 792d } }, { PaperSize.Folio, new[] { 612d, 936d } }, { PaperSize.Quarto, new[] { 609.5, 779.5 } },
            { PaperSize.Statement, new[] { 396d, 612d } }, { PaperSize.EnvelopeDL, new[] { 311.8, 623.6 } },
            { PaperSize.Paper10x14, new[] { 720d, 1008d } }, { PaperSize.Paper11x17, new[] { 792d, 1224d } },
        };

        public PaperSize PaperSize
        {
            get => Get("PaperSize", PaperSize.A4);
            set
            {
                bag.Set("PaperSize", value);
                if (sizes.TryGetValue(value, out var s))
                {
                    bool land = Orientation == Orientation.Landscape;
                    bag.Set("PageWidth", land ? s[1] : s[0]); bag.Set("PageHeight", land ? s[0] : s[1]);
                }
            }
        }

        public Orientation Orientation
        {
            get => Get("Orientation", Orientation.Portrait);
            set
            {
                if (value != Orientation) { var w = PageWidth; bag.Set("PageWidth", PageHeight); bag.Set("PageHeight", w); }
                bag.Set("Orientation", value);
            }
        }

        public double PageWidth { get => Get("PageWidth", 595.3); set { bag.Set("PageWidth", value); bag.Set("PaperSize", PaperSize.Custom); } }
        public double PageHeight { get => Get("PageHeight", 841.9); set { bag.Set("PageHeight", value); bag.Set("PaperSize", PaperSize.Custom); } }
        public double TopMargin { get => Get("TopMargin", 72d); set => bag.Set("TopMargin", value); }
        public double BottomMargin { get => Get("BottomMargin", 72d); set => bag.Set("BottomMargin", value); }
        public double LeftMargin { get => Get("LeftMargin", 90d); set => bag.Set("LeftMargin", value); }
        public double RightMargin { get => Get("RightMargin", 90d); set => bag.Set("RightMargin", value); }
        public double HeaderDistance { get => Get("HeaderDistance", 35.4); set => bag.Set("HeaderDistance", value); }
        public double FooterDistance { get => Get("FooterDistance", 35.4); set => bag.Set("FooterDistance", value); }
        public double Gutter { get => Get("Gutter", 0d); set => bag.Set("Gutter", value); }
        public bool DifferentFirstPageHeaderFooter { get => Get("DifferentFirstPage", false); set => bag.Set("DifferentFirstPage", value); }
        public bool OddAndEvenPagesHeaderFooter { get => Get("OddAndEven", false); set => bag.Set("OddAndEven", value); }
        public bool RestartPageNumbering { get => Get("RestartPageNumbering", false); set => bag.Set("RestartPageNumbering", value); }
        public int PageStartingNumber { get => Get("PageStartingNumber", 1); set => bag.Set("PageStartingNumber", value); }
        public SectionStart SectionStart { get => Get("SectionStart", SectionStart.NewPage); set => bag.Set("SectionStart", value); }
        public TextColumnCollection TextColumns => new TextColumnCollection(bag);
        public BorderCollection Borders => new BorderCollection(bag, "Borders.");
        public void ClearFormatting() => bag.Clear();
    }
}

namespace Aspose.Words.Properties
{
    public class DocumentProperty
    {
        readonly BuiltInDocumentProperties owner;
        internal DocumentProperty(BuiltInDocumentProperties owner, string name) { this.owner = owner; Name = name; }
        public string Name { get; }
        public object Value { get => owner.Get<object>(Name, null); set => owner.values[Name] = value; }
        public override string ToString() => Convert.ToString(Value);
    }

    public class BuiltInDocumentProperties
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        internal T Get<T>(string name, T def) => values.TryGetValue(name, out var v) && v is T t ? t : def;
        public DocumentProperty this[string name] => new DocumentProperty(this, name);
        public string Title { get => Get("Title", ""); set => values["Title"] = value; }
        public string Subject { get => Get("Subject", ""); set => values["Subject"] = value; }
        public string Author { get => Get("Author", ""); set => values["Author"] = value; }
        public string Keywords { get => Get("Keywords", ""); set => values["Keywords"] = value; }
        public string Comments { get => Get("Comments", ""); set => values["Comments"] = value; }
        public string Company { get => Get("Company", ""); set => values["Company"] = value; }
        public string Category { get => Get("Category", ""); set => values["Category"] = value; }
        public string Manager { get => Get("Manager", ""); set => values["Manager"] = value; }
        public string LastSavedBy { get => Get("LastSavedBy", ""); set => values["LastSavedBy"] = value; }
        public string NameOfApplication { get => Get("NameOfApplication", ""); set => values["NameOfApplication"] = value; }
        public int Version { get => Get("Version", 0); set => values["Version"] = value; }
        public DateTime CreatedTime { get => Get("CreatedTime", DateTime.Now); set => values["CreatedTime"] = value; }
        public DateTime LastSavedTime { get => Get("LastSavedTime", DateTime.Now); set => values["LastSavedTime"] = value; }
    }
}
