/*
 * Holds document formatting options as a tree of plain property bags and moves that tree to and
 * from XML through XSerializer. Save and both SaveAsNode overloads serialize the whole tree,
 * adding a comment built from an assembly's product and version and a custom attribute holding a
 * user name. Load and LoadNode fill the current instance in place and then call
 * repairInvalidProperties to patch missing fonts. Default and Clone use the same serializer:
 * Default reads an embedded XML resource, and Clone serializes this object and deserializes the
 * result. The nested option classes hold no logic beyond static default instances, one computed
 * flag and a font factory.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Solmeren.CommonClasses;
using Solmeren.CommonClasses.Linq.Xml;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    /// <summary>
    /// Each property is one option group that XSerializer reads and writes. A new instance has
    /// every group null until Load, LoadNode, Default or Clone fills it, so code that reads a group
    /// directly cannot assume it is set.
    /// </summary>
    [Serializable]
    public sealed class DocumentOptionsData : ICloneable<DocumentOptionsData>, ICloneable
    {
        public const string DEFAULT_USER_NAME = "Domyślne";
        
        public LegalActFormattingOptions LegalActFormatting { get; set; }
        public ProjectNoteOptions ProjectNote { get; set; }
        public PageSetupOptions PageSetup { get; set; }
        public FooterOptions Footer { get; set; }
        public LegalActHeaderOptions LegalActHeader { get; set; }
        public TitleOptions Title { get; set; }
        public ElementFormatting Preambula { get; set; }
        public LegalBasisElementFormatting PodstawaPrawna { get; set; }
        /// <summary>
        /// Each of the five tiret levels has its own RedactionElementFormatting, so prefix, postfix
        /// and indents are set per level.
        /// </summary>
        public RedactionElementFormatting Tiret { get; set; }
        public RedactionElementFormatting PodwojneTiret { get; set; }
        public RedactionElementFormatting PotrojneTiret { get; set; }
        public RedactionElementFormatting PoczworneTiret { get; set; }
        public RedactionElementFormatting PopiatneTiret { get; set; }
        public RedactionElementFormatting Punkt { get; set; }
        public RedactionElementFormatting Litera { get; set; }
        public RedactionElementFormatting WielkaLitera { get; set; }
        public RedactionElementFormatting CyfraRzymska { get; set; }
        public ElementFormatting Srodtytul { get; set; }
        public RedactionElementFormatting Ustep { get; set; }
        public RedactionElementFormatting Paragraf { get; set; }
        public RedactionElementFormatting Artykul { get; set; }
        public ElementFormatting Akapit { get; set; }
        public ElementFormatting Blok { get; set; }
        public CitationElementFormatting Cytowanie { get; set; }
        public ElementFormatting ZnacznikNowelizacyjny { get; set; }
        /// <summary>
        /// Six higher-order units each hold separate number and title options of the same shape.
        /// </summary>
        public HigherOrderElementFormatting Czesc { get; set; }
        public HigherOrderElementFormatting Oddzial { get; set; }
        public HigherOrderElementFormatting Rozdzial { get; set; }
        public HigherOrderElementFormatting Dzial { get; set; }
        public HigherOrderElementFormatting Tyt { get; set; }
        public HigherOrderElementFormatting Ksiega { get; set; }
        public AttachmentElementFormatting Zalacznik { get; set; }
        public BinaryAttachmentElementFormatting ZalacznikBinarny { get; set; }
        /// <summary>
        /// Bordered and borderless tables keep separate fonts, and both are among the three groups
        /// patched after loading.
        /// </summary>
        public TableElementFormatting TabelaZObramowaniem { get; set; }
        public TableElementFormatting TabelaBezObramowaniem { get; set; }
        public SignatureElementFormatting Podpisy { get; set; }
        public FootNoteElementFormatting TrescPrzypisow { get; set; }
        public HistoricalElementFormatting Historyczny { get; set; }

        public JustificationElementFormatting Uzasadnienie { get; set; }

        #region Save / Load

        /// <summary>
        /// Serializes the whole tree and writes it to configFilePath. The entry assembly's product
        /// and version become the comment, and userName becomes the custom attribute. When
        /// Serialize returns false, nothing is written and the call returns normally, so the caller
        /// gets no sign of the failure.
        /// </summary>
        public void Save(string configFilePath, string userName)
        {
            var ai = new AssemblyInformation(Assembly.GetEntryAssembly());

            XSerializer serializer = new XSerializer();
            // For product "Editor" and version "2.1" the comment reads "Editor 2.1". Both
            // SaveAsNode overloads build the same text by concatenation.
            serializer.CommentInfo = string.Format("{0} {1}", ai.Product, ai.Version);
            serializer.CustomAttribute = userName;
            if (serializer.Serialize(this))
            {
                // XElement.Save creates the file or overwrites an existing one at that path.
                serializer.SerializedObject.Save(configFilePath);
            }
        }

        /// <summary>
        /// Zapisuje obiekt jako XML
        /// </summary>
        public XElement SaveAsNode()
        {
            // Unlike the other two save methods, this one takes product and version from the
            // assembly that contains this class, not from the process entry assembly. The custom
            // attribute is the fixed text "Domyślny" rather than a caller-supplied name.
            var ai = new AssemblyInformation(Assembly.GetExecutingAssembly());

            XSerializer serializer = new XSerializer();
            serializer.CommentInfo = ai.Product + " " + ai.Version;
            serializer.CustomAttribute = "Domyślny";
            if (serializer.Serialize(this))
            {
                return serializer.SerializedObject;
            }
            // null means Serialize returned false, so callers must check for it before using the
            // node.
            return null;
        }

        /// <summary>
        /// Zapisuje obiekt jako XML
        /// </summary>
        public XElement SaveAsNode(XElement configFile, string userName)
        {
            // Writes the serialized tree into configFile and also returns it. The first element
            // named DocumentOptionsData, in configFile or any descendant, is replaced. When no
            // such element exists, the new node is appended as the last child of configFile.
            var ai = new AssemblyInformation(Assembly.GetEntryAssembly());

            XSerializer serializer = new XSerializer();
            serializer.CommentInfo = ai.Product + " " + ai.Version;
            serializer.CustomAttribute = userName;
            if (serializer.Serialize(this))
            {
                // Matching uses the local name only, so an element in any namespace counts.
                // DescendantsAndSelf tests configFile itself first and then walks in document
                // order, so an outer match wins over one nested inside it.
                var doc = from xe in configFile.DescendantsAndSelf() where xe.Name.LocalName == "DocumentOptionsData" select xe;
                if (doc.Count() > 0)
                {
                    // An existing element is replaced, an empty placeholder too; only configFile
                    // itself, having no parent, is left in place, and the serialized node is then
                    // returned without being attached.
                    if (doc.First().Parent != null)
                    {
                        doc.First().ReplaceWith(serializer.SerializedObject);
                    }
                }
                else
                {
                    configFile.Add(serializer.SerializedObject);
                }
                return serializer.SerializedObject;
            }
            return null;
        }

        /// <summary>
        /// Fills this instance in place from the file and returns the same instance, so new
        /// DocumentOptionsData().Load(path) loads in one expression. Unlike LoadNode, this method
        /// catches nothing, so serializer exceptions reach the caller.
        /// </summary>
        public DocumentOptionsData Load(string configFilePath)
        {
            XSerializer serializer = new XSerializer();
            serializer.Deserialize(configFilePath, this);
            // Runs after deserialization so that empty font names and sizes read from an
            // incomplete file are replaced before any caller sees them.
            repairInvalidProperties();
            return this;
        }

        /// <summary>
        /// Wczytuje opcje z przekazanego pliku konfiguracyjnego XML
        /// </summary>
        /// <param name="configFile">obiekt XElement z plikiem konfiguracyjnym XML</param>
        public bool LoadNode(XElement configFile)
        {
            // Any exception thrown while searching, deserializing or repairing is swallowed and
            // reported as false. That is the same result as when no DocumentOptionsData element
            // exists, so the caller cannot tell the two cases apart.
            try
            {
                // Uses the same search as SaveAsNode(configFile, userName), so it reads the
                // element that method replaces.
                var doc = from xe in configFile.DescendantsAndSelf() where xe.Name.LocalName == "DocumentOptionsData" select xe;

                if (doc.Count() > 0)
                {
                    XSerializer serializer = new XSerializer();
                    // Only the first match is read; any further DocumentOptionsData elements
                    // deeper in the tree are ignored.
                    serializer.Deserialize(doc.First(), this);
                    repairInvalidProperties();
                    return true;
                }
            }
            catch { }
            return false;
        }

        #endregion


        /// <summary>
        /// Patches only LegalActFormatting and the two table groups. An empty or null FontFamily
        /// becomes Times New Roman, and a FontSize below 1 becomes 9: a size of 0 or -3 turns into
        /// 9, while 10 is kept. A group that is itself null stays null, and fonts in every other
        /// group are left as read.
        /// </summary>
        private void repairInvalidProperties()
        {

            // uzupełnianie brakujących nazw i rozmiarów czcionek
            if (LegalActFormatting != null)
            {
                if (string.IsNullOrEmpty(LegalActFormatting.FontFamily)) { LegalActFormatting.FontFamily = "Times New Roman"; }
                if (LegalActFormatting.FontSize < 1) { LegalActFormatting.FontSize = 9; }
            }

            if (TabelaBezObramowaniem != null)
            {
                if (string.IsNullOrEmpty(TabelaBezObramowaniem.FontFamily)) { TabelaBezObramowaniem.FontFamily = "Times New Roman"; }
                if (TabelaBezObramowaniem.FontSize < 1) { TabelaBezObramowaniem.FontSize = 9; }
            }

            if (TabelaZObramowaniem != null)
            {
                if (string.IsNullOrEmpty(TabelaZObramowaniem.FontFamily)) { TabelaZObramowaniem.FontFamily = "Times New Roman"; }
                if (TabelaZObramowaniem.FontSize < 1) { TabelaZObramowaniem.FontSize = 9; }
            }
        }

        /// <summary>
        /// Domyślny obiekt z opcjami, wczytywany z wbudowanego zasobu XML.
        /// Utworzenie nowego obiektu jest kosztowne, dlatego zaleca się przechowywanie
        /// raz utworzonego obiektu "Default" i korzystanie z jego klonów.
        /// </summary>
        public static DocumentOptionsData Default
        {
            get
            {
                // Each read returns a new DocumentOptionsData built from the embedded Default
                // resource. Unlike Load and LoadNode, no font repair runs here, so the resource
                // itself must carry font names and sizes.
                DocumentOptionsData result = new DocumentOptionsData();
                XSerializer serializer = new XSerializer();
                serializer.Deserialize(XElement.Parse(Solmeren.Zipx.Properties.Resources.Default), result);
                // ShowLine is forced on whatever the resource says. This line needs the resource
                // to yield a Footer group, because a null Footer would throw here.
                result.Footer.ShowLine = true;
                return result;
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Typed wrapper over the explicit ICloneable.Clone below. The cast cannot yield null,
        /// because that method always returns a DocumentOptionsData.
        /// </summary>
        public DocumentOptionsData Clone()
        {
            var result = ((ICloneable)this).Clone();
            return result as DocumentOptionsData;
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Copies by serializing this instance and deserializing that XML into a new object, so the
        /// copy holds whatever XSerializer writes and reads back. If Serialize returns false, the
        /// copy comes back with every group null and no exception is thrown. Neither the font
        /// repair nor the ShowLine override runs, so values are copied as they are.
        /// </summary>
        object ICloneable.Clone()
        {
            DocumentOptionsData result = new DocumentOptionsData();
            XSerializer serializer = new XSerializer();
            if (serializer.Serialize(this))
            {
                serializer.Deserialize(serializer.SerializedObject, result);
            }
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Base paragraph layout extended by CitationElementFormatting, LegalBasisElementFormatting,
    /// FootNoteElementFormatting and RedactionElementFormatting. Three of these hide Default with
    /// their own static property.
    /// </summary>
    [Serializable]
    public class ElementFormatting
    {
        public TextAlignment Alignment{ get; set; }
        public double LeftIndent { get; set; }
        public double RightIndent { get; set; }
        public bool KeepTogether { get; set; }
        public bool KeepWithNext { get; set; }
        public double FirstLineIndent { get; set; }
        public LineSpacingValue LineSpacing { get; set; }
        public double SpaceBefore { get; set; }
        public double SpaceAfter { get; set; }
        public bool IsBold { get; set; }
        public bool IsCaps { get; set; }
        public bool LeftIndentWithPrior { get; set; }
        public bool ForceAlign { get; set; }

        /// <summary>
        /// Builds a new object on every read, so a caller may change it without affecting later
        /// reads. Default is static and hidden with new in the subclasses, so the type named in the
        /// call decides which default is built; there is no virtual dispatch.
        /// </summary>
        public static ElementFormatting Default
        {
            get
            {
                return new ElementFormatting()
                {
                    Alignment = TextAlignment.Justify,
                    FirstLineIndent = 0.0,
                    IsBold = false,
                    IsCaps = false,
                    KeepTogether = true,
                    KeepWithNext = false,
                    LeftIndent = 0.0,
                    LeftIndentWithPrior = false,
                    LineSpacing = LineSpacingValue.OneAndHalf,
                    RightIndent = 0.0,
                    SpaceAfter = 0.0,
                    SpaceBefore = 0.0,
                    ForceAlign = false
                };
            }
        }
    }

    [Serializable]
    public class CitationElementFormatting : ElementFormatting
    {
        public bool DisablePostfixLogic { get; set; }

        /// <summary>
        /// Same layout as ElementFormatting.Default, plus DisablePostfixLogic turned off.
        /// </summary>
        public new static CitationElementFormatting Default
        {
            get
            {
                return new CitationElementFormatting()
                {
                    Alignment = TextAlignment.Justify,
                    FirstLineIndent = 0.0,
                    IsBold = false,
                    IsCaps = false,
                    KeepTogether = true,
                    KeepWithNext = false,
                    LeftIndent = 0.0,
                    LeftIndentWithPrior = false,
                    LineSpacing = LineSpacingValue.OneAndHalf,
                    RightIndent = 0.0,
                    SpaceAfter = 0.0,
                    SpaceBefore = 0.0,
                    ForceAlign = false,
                    DisablePostfixLogic = false
                };
            }
        }
    }

    /// <summary>
    /// Legal basis formatting: an empty font family or a zero size means the document font.
    /// </summary>
    [Serializable]
    public sealed class LegalBasisElementFormatting : ElementFormatting
    {
        public string FontFamily { get; set; }
        public int FontSize { get; set; }

        /// <summary>
        /// Hides ElementFormatting.Default with the same layout for a legal basis.
        /// </summary>
        public new static LegalBasisElementFormatting Default
        {
            get
            {
                // FontFamily stays null and FontSize stays 0 here, which are the values that
                // select the document font.
                return new LegalBasisElementFormatting()
                {
                    Alignment = TextAlignment.Justify,
                    FirstLineIndent = 0.0,
                    IsBold = false,
                    IsCaps = false,
                    KeepTogether = true,
                    KeepWithNext = false,
                    LeftIndent = 0.0,
                    LeftIndentWithPrior = false,
                    LineSpacing = LineSpacingValue.OneAndHalf,
                    RightIndent = 0.0,
                    SpaceAfter = 0.0,
                    SpaceBefore = 0.0,
                    ForceAlign = false
                };
            }
        }
    }

    /// <summary>
    /// Has no defaults of its own; DocumentOptionsData.Default turns ShowLine on after loading the
    /// resource.
    /// </summary>
    [Serializable]
    public sealed class FooterOptions
    {
        public bool Visible { get; set; }
        public bool IdVisible { get; set; }
        public bool StatusVisible { get; set; }
        public bool PageNumberVisible { get; set; }
        public string FontFamily { get; set; }
        public int FontSize { get; set; }
        public int PageStartingNumber { get; set; }
        public bool ShowPageTotal { get; set; }
        public bool ShowPageTotalText { get; set; }
        public bool DifferentOddAndEvenPages { get; set; }
        public bool ShowLine { get; set; }
        public bool RestartPageNumberingForAttachments { get; set; }
    }

    [Serializable]
    public sealed class FootNoteElementFormatting : ElementFormatting
    {
        public string FontFamily { get; set; }
        public int FontSize { get; set; }
        public bool FootNotesOnCurrentPage { get; set; }
        public bool ContinuousNumbering { get; set; }

        /// <summary>
        /// Not blank despite its name. Each read returns a new instance with Verdana at size 8,
        /// footnotes on the current page and ContinuousNumbering off. Indents, spacing, IsBold and
        /// IsCaps keep their zero or false values.
        /// </summary>
        public static FootNoteElementFormatting Empty
        {
            get
            {
                FootNoteElementFormatting ele = new FootNoteElementFormatting() { Alignment = TextAlignment.Justify, KeepTogether = true, LineSpacing = LineSpacingValue.OneAndHalf };

                ele.FontFamily = "Verdana";
                ele.FontSize = 8;
                ele.FootNotesOnCurrentPage = true;
                ele.ContinuousNumbering = false;
                return ele;
            }
        }
    }

    [Serializable]
    public sealed class HistoricalElementFormatting
    {
        /// <summary>
        /// The colors are System.Drawing.Color values, so an unset one is Color.Empty rather than
        /// null.
        /// </summary>
        public Color AddColor { get; set; }

        public Color ChangeColor { get; set; }

        public Color DeleteColor { get; set; }

        public bool IsItalic { get; set; }

        public string HistoricalFooterFontFamily { get; set; }

        public int HistoricalFooterFontSize { get; set; }

        public bool DisableColors { get; set; }
    }

    [Serializable]
    public sealed class HigherOrderElementFormatting
    {
        public HigherOrderNumberOptions NumberOptions { get; set; }
        public TitleOptions TitleOptions { get; set; }

        /// <summary>
        /// Returns a new object per read. The nested TitleOptions sets only alignment, bold, caps
        /// and new-line, so spacing stays 0, LineSpacing keeps its default enum value and
        /// FontFamily stays null.
        /// </summary>
        public static HigherOrderElementFormatting Default
        {
            get
            {
                return new HigherOrderElementFormatting()
                {
                    NumberOptions = new HigherOrderNumberOptions()
                    {
                        IsBold = true,
                        IsCaps = true,
                        LineSpacing=LineSpacingValue.OneAndHalf,
                        Postfix = string.Empty,
                        Prefix = string.Empty,
                        VisualType = NumberVisualType.Arabic,
                    },
                    TitleOptions = new TitleOptions()
                    {
                        Alignment = TextAlignment.Center,
                        IsBold = true,
                        IsCaps = false,
                        IsInNewLine = true
                    }
                };
            }
        }
    }

    /// <summary>
    /// Its FontFamily and FontSize are repaired after loading when they are empty or below 1.
    /// </summary>
    [Serializable]
    public sealed class LegalActFormattingOptions
    {
        public TextAlignment Alignment { get; set; }
        public string FontFamily { get; set; }
        public int FontSize { get; set; }

        public bool UseWord2007ToCreatePdfFile { get; set; }
         
        public bool AutoScaleImages { get; set; }

        public bool NlAsNewParagraph { get; set; }

        public bool EmptyDateAndNumberInProjectStatus { get; set; }

        public bool ShowCommentsInPDF { get; set; }
    }

    /// <summary>
    /// LegalActType, Number, LegislativeBody, Date and Stamp are separate objects of the nested
    /// classes below, and each is null on a new instance until filled.
    /// </summary>
    [Serializable]
    public sealed class LegalActHeaderOptions
    {
        public LegalActHeaderType Type { get; set; }
        public TextAlignment Alignment { get; set; }
        public LegalActTypeOptions LegalActType { get; set; }
        public NumberOptions Number { get; set; }
        public LegislativeBodyOptions LegislativeBody { get; set; }
        public DateOptions Date { get; set; }
        /// <summary>
        /// The general placeholder kind and count, kept apart from the number- and date-specific
        /// pairs below.
        /// </summary>
        public EmptySpaceType EmptySpace { get; set; }
        public int EmptySpaceCount { get; set; }
        /// <summary>
        /// Placeholders written in place of a missing number and a missing date.
        /// </summary>
        public EmptySpaceType NumberEmptySpace { get; set; }
        public int NumberEmptySpaceCount { get; set; }
        public EmptySpaceType DateEmptySpace { get; set; }
        public int DateEmptySpaceCount { get; set; }
        public string CityName { get; set; }
        public string Concerned { get; set; }
        public bool ShowEmblem { get; set; }
        public StampSettings Stamp { get; set; }
        public bool ShowJournalHeader { get; set; }

        #region element definitions

        [Serializable]
        public sealed class LegalActTypeOptions
        {
            public bool IsBold { get; set; }
            public bool IsCaps { get; set; }
            public string FontFamily { get; set; }
            public int FontSize { get; set; }
        }

        [Serializable]
        public sealed class NumberOptions
        {
            public bool IsBold { get; set; }
            public bool IsCaps { get; set; }
            public bool ShowAlways { get; set; }

            /// <summary>
            /// Pozycja wyświetlania numeru: domyślnie - Pomiędzy typem aktu a datą aktu,
            /// lub - Nad (Powyżej i z lewej strony) metryką
            /// </summary>
            public LegalActNumberPosition NumberPosition { get; set; }

            /// <summary>
            /// Jeżeli ustawione jest na true to flaga wyłącza pokazywanie przedrostka zdefiniowanego w
            /// TypeAlias nalezącym do typu aktu
            /// </summary>
            public bool DontShowPrefix { get; set; }
            public string FontFamily { get; set; }
            public int FontSize { get; set; }
        }

        [Serializable]
        public sealed class LegislativeBodyOptions
        {
            public bool Visible { get; set; }

            public bool IsBold { get; set; }

            public bool IsCaps { get; set; }

            public bool AdditionalBreakLine { get; set; }

            public string FontFamily { get; set; }
            public int FontSize { get; set; }
        }

        [Serializable]
        public sealed class DateOptions
        {
            public bool IsBold { get; set; }
            public bool IsCaps { get; set; }
            public bool ShowAlways { get; set; }
            public double SpaceBefore { get; set; }
            public double SpaceAfter { get; set; }

            public bool WithoutYearShortcut{ get; set; }
            public bool WithoutYearWhenDateIsEmpty { get; set; }
            public string FontFamily { get; set; }
            public int FontSize { get; set; }
        }

        [Serializable]
        public sealed class StampSettings
        {
            public bool Visible { get; set; }
            public bool ShowEmblem { get; set; }
            public double SpaceBefore { get; set; }
            public double SpaceAfter { get; set; }
            public LineSpacingValue LineSpacing { get; set; }
            public string FontFamily { get; set; }
            public int FontSize { get; set; }
            public string Text { get; set; }
        }

        #endregion

    }

    [Serializable]
    public sealed class HigherOrderNumberOptions
    {
        public NumberVisualType VisualType { get; set; }
        public bool IsBold { get; set; }
        public bool IsCaps { get; set; }
        public string Prefix { get; set; }
        public string Postfix { get; set; }
        public LineSpacingValue LineSpacing { get; set; }
    }

    [Serializable]
    public sealed class PageMarginOptions
    {
        public double Top{ get; set; }
        public double Left { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }

    [Serializable]
    public sealed class PageSetupOptions
    {
        public PaperKindSize PaperSize { get; set; }

        public PageOrientationOptions Orientation { get; set; }

        public int Columns { get; set; }

        public double ColumnSpacing { get; set; }
        public PageMarginOptions Margins { get; set; }
    }

    [Serializable]
    public sealed class ProjectNoteOptions
    {
        /// <summary>
        /// A compile-time constant; nothing in this class assigns it to HeaderText, which starts
        /// null.
        /// </summary>
        public const string DEFAULT_HEADER = "Projekt";

        public bool Visible { get; set; }
        public bool HeaderVisible { get; set; }
        public string HeaderText { get; set; }
        public string DetailedText { get; set; }
        public string FontFamily { get; set; }
        public int FontSize { get; set; }
        public bool HeaderIsUnderlined { get; set; }
        public bool HeaderInItalics { get; set; }
        public bool HeaderIsBold { get; set; }
        public TextAlignment Alignment { get; set; }
        public double LeftIndent { get; set; }
        public double RightIndent { get; set; }
    }

    [Serializable]
    public sealed class RedactionElementFormatting : ElementFormatting
    {
        public NumberPosition NrPosition { get; set; }
        public string NrPrefix { get; set; }
        public string NrPostfix { get; set; }
        public bool NrIsBold { get; set; }
        /// <summary>
        /// Number text used instead of the counted one when not empty.
        /// </summary>
        public string CustomNumber { get; set; }

        /// <summary>
        /// True when nothing of the layout was set (no indents, spacing or number affixes), as in
        /// options read from an old package; the export then uses the unit's own defaults. Values
        /// assigned to it (the options file reader sets every property it writes) are not stored.
        /// </summary>
        public bool ProbablyEmpty
        {
            get
            {
                // Compares each value exactly with zero: LeftIndent 0.5 alone makes the result
                // false, as does an NrPrefix of "x". Alignment, NrPosition, NrIsBold and
                // CustomNumber are not checked, so the object built by Default reads as empty.
                return LeftIndent == 0 && RightIndent == 0 && FirstLineIndent == 0 && SpaceBefore == 0 && SpaceAfter == 0
                    && string.IsNullOrEmpty(NrPrefix) && string.IsNullOrEmpty(NrPostfix);
            }
            set { }
        }

        public new static RedactionElementFormatting Default
        {
            get
            {
                // ForceAlign and CustomNumber are not set here, so they stay false and null.
                return new RedactionElementFormatting()
                {
                    Alignment = TextAlignment.Justify,
                    FirstLineIndent = 0.0,
                    IsBold = false,
                    IsCaps = false,
                    KeepTogether = true,
                    KeepWithNext = false,
                    LeftIndent = 0.0,
                    LeftIndentWithPrior = false,
                    LineSpacing = LineSpacingValue.OneAndHalf,
                    NrIsBold = false,
                    NrPosition = NumberPosition.Left,
                    NrPostfix = string.Empty,
                    NrPrefix = string.Empty,
                    RightIndent = 0.0,
                    SpaceAfter = 0.0,
                    SpaceBefore = 0.0
                };
            }
        }
    }

    [Serializable]
    public sealed class SignatureElementFormatting
    {
        public string UnderTheAuthorityOf { get; set; }
        public string InsteadOf { get; set; }
        public SignatureVisualType VisualType { get; set; }
        public bool SignatureFunctionBottom { get; set; }
        public bool SignatureFunctionBold { get; set; }
        public bool UnderTheAuthorityOfIsBold { get; set; }
        public double LeftIndent { get; set; }
        public double RightIndent { get; set; }
        public double SpaceBefore { get; set; }
        public double SpaceAfter { get; set; }
        public int DotCount { get; set; }
        public bool KeepWithNext { get; set; }
        public bool FirstnameInitialsOnly { get; set; }
        public bool LegislativeBodyFunctionIsBold { get; set; }

        public string InAgreementText { get; set; }
        public bool InAgreementIsBold { get; set; }
        public bool InAgreementIsItalic { get; set; }

        public string ProofOfApprovalText { get; set; }
        public bool ProofOfApprovalIsBold { get; set; }
        public bool ProofOfApprovalIsItalic { get; set; }

        public bool ShowLegislativeBodyFunctions { get; set; }

        /// <summary>
        /// A plain int rather than an enum, so any value can be stored.
        /// </summary>
        public int LegislativeBodyOrientation { get; set; }

        public bool LegislativeBodyItemIsItalic { get; set; }

        public bool LegislativeBodyItemIsBold { get; set; }

        public double LegislativeBodyItemSpaceBefore{ get; set; }

        public double LegislativeBodyItemSpaceAfter { get; set; }

        public bool FirstAndSurnameIsNotBold { get; set; }

        public bool HideSignatures { get; set; }

        public bool FirstAndSurnameIsItalic { get; set; }

        public string CounterSignatureText { get; set; }
        public bool CounterSignatureIsBold { get; set; }
        public bool CounterSignatureIsItalic { get; set; }

        public bool LegislativeBodyItemCenterAlign { get; set; }

        public bool InsteadOfUnderFunction { get; set; }

        public bool AddComaSeparatorInSimpleSignature { get; set; }

    }

    [Serializable]
    public sealed class TableElementFormatting
    {
        public string FontFamily { get; set; }
        public int FontSize { get; set; }
        public bool InsertTableWithHtml { get; set; }

        /// <summary>
        /// Builds a new Font on every call, and the caller owns and disposes it. If the constructor
        /// throws, for example for a FontSize of 0 or below, the fallback is Times New Roman at 9.
        /// Those are the same values repairInvalidProperties writes into empty table settings.
        /// </summary>
        public Font GetFont()
        {
            try
            {
                return new Font(FontFamily, FontSize);
            }
            catch { }
            return new Font("Times New Roman", 9f);
        }
    }

    /// <summary>
    /// Used both for the document title and as the title part of every
    /// HigherOrderElementFormatting.
    /// </summary>
    [Serializable]
    public sealed class TitleOptions
    {
        public bool IsBold { get; set; }
        public bool IsCaps { get; set; }
        public TextAlignment Alignment { get; set; }
        public bool IsInNewLine { get; set; }
        public double SpaceBefore { get; set; }
        public double SpaceAfter { get; set; }
        public LineSpacingValue LineSpacing { get; set; }
        public string FontFamily { get; set; }
        public int FontSize { get; set; }
    }

}
