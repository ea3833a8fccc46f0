using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.Extensions;
using Solmeren.Common.Interfeces;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.ProjectsCommon.LegalAct;
using Solmeren.ProjectsCommon.Sute;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using Ionic.Zip;
using CommonShared;
using CommonShared.Enumerations;
using Solmeren.ProjectsCommon;
using CommonShared.Extensions;
using VELVENEX.Export;
using VELVENEX.Export.Controllers;
using LegalActType = CommonShared.Enumerations.LegalActType;
using Solmeren.CommonClasses;

namespace Aspose.Words
{
    /// <summary>
    /// Narzędzie do osadzania elementów aktu w dokumencie MS Word.
    /// </summary>
    public class LegalActBuilder : DocumentBuilder, IDisposable
    {
        #region Fields

        /// <summary>
        /// Field code whose presence in a section marks that page numbering restarts at 1 there;
        /// HasRestartPageNumberingField matches only the "RestartPageNumbering" part of it.
        /// </summary>
        public const string RESTART_PAGE_NUMBERING = "MERGEFIELD RestartPageNumbering \\* MERGEFORMAT";

        /// <summary>
        /// Lista zakładek w dokumencie.
        /// </summary>
        private List<LegalActBookmark> bookmarks;

        #endregion Fields

        #region Public Methods

        /// <summary>
        /// Dodaje, gdy nie istnieje na podstawie typu aktu prawnego, główny element outline.
        /// </summary>
        /// <param name="e">Szczegóły konspektu</param>
        public void AddDocumentOutline(DocumentOutlineItem e)
        {
            // The top-level outline entry and its bookmark are created only while the shared list
            // is null or empty, so only the first call per document does this work.
            if (DocumentOutlineItems.IsNull() || DocumentOutlineItems.Count == 0)
            {
                // Tworzy nowy element konspektu na podstawie głównego elementu aktu prawnago
                DocumentOutlineItem.DashNumber = 1;
                // DashNumber and DoubleDashNumber are static, so resetting them here restarts the
                // numbering for every builder in the process, not just this one.
                DocumentOutlineItem.DoubleDashNumber = 1;

                string name = "dokument";
                if (Xml.IsNotNull())
                {
                    if (Xml.Name.LocalName.StartsWith("zalacznik"))
                    {
                        // An attachment stored as a hyperlink gets no outline entry at all, not
                        // even the item passed in.
                        if (Xml.Attribute("hiperlacze").Value() == Solmeren.Common.LegalActXml.BinaryAsLinkAttribute.GetValue(true))
                            return;

                        if (Xml.Name.LocalName == "zalacznik")
                        {
                            // A plain "zalacznik" with no "wyspa" child adds only the passed item
                            // and skips the top-level entry. The list then stays empty only if e
                            // is null, so the next call tries again.
                            if (Xml.Elements().Where(x => x.Name.LocalName == "wyspa").Count() == 0)
                            {
                                // Duplicates are found by level plus name with Polish characters
                                // removed, so "Załącznik" and "Zalacznik" on the same level count
                                // as one entry.
                                if (e.IsNotNull() && DocumentOutlineItems.Where(x => x.Level == e.Level && x.Name.RemovePolishChars() == e.Name.RemovePolishChars()).Count() == 0)
                                    DocumentOutlineItems.Add(e);

                                return;
                            }
                        }

                        // Example: nr="2" gives the bookmark and outline name "Zalacznik 2".
                        name = "Zalacznik " + Xml.Attribute("nr").Value();
                    }
                    else
                        name = Xml.Name.LocalName.ToLegalActType().GetDescription();
                }

                // The bookmark is started and ended at the same place, so it marks a position and
                // wraps no text. Its name matches the outline entry's name.
                var bookmarkStart = base.StartBookmark(name);
                // This replaces the static list, which drops any entries left over from a previous
                // document built in this process.
                DocumentOutlineItems = new List<DocumentOutlineItem> { new DocumentOutlineItem { Name = name, Level = 1 } };
                base.EndBookmark(bookmarkStart.Name);
            }

            // Runs on every call, including the first, so the passed item follows the top-level
            // entry. A null e only makes sure the top-level entry exists.
            if (e.IsNotNull() && DocumentOutlineItems.Where(x => x.Level == e.Level && x.Name.RemovePolishChars() == e.Name.RemovePolishChars()).Count() == 0)
                DocumentOutlineItems.Add(e);
        }

        /// <summary>
        /// Elementy konspektu tworzonego dokumentu.
        /// </summary>
        public static List<DocumentOutlineItem> DocumentOutlineItems { get; internal set; }

        /// <summary>
        /// Metoda ustawia flagę informującą czy dokument ma byc ponownie przetworzony.
        /// </summary>
        /// <param name="e">Tworzony aktualnie dokument LegalActBuilder</param>
        public static bool GetDocumentMustByRefereshed(LegalActBuilder e)
        {
            // Returns true whenever something differs from the last build, so with no builder or
            // no usable document the caller always rebuilds.
            if (e.IsNull())
                return true;

            if (GetDocument(e).IsNull())
                return true;

            // The first difference found updates its Previous* value and returns at once. Later
            // flags are compared only on a following call, which takes one call per changed flag
            // to settle.
            if (PreviousBookmarkSupport != e.BookmarkSupport)
            {
                PreviousBookmarkSupport = e.BookmarkSupport;
                return true;
            }

            if (PreviousFootnoteSupported != e.FootnoteSupported)
            {
                PreviousFootnoteSupported = e.FootnoteSupported;
                return true;
            }

            if (PreviousLandscapeSupport != e.LandscapeSupport)
            {
                PreviousLandscapeSupport = e.LandscapeSupport;
                return true;
            }

            if (PreviousWithoutBinaryAttachments != e.WithoutBinaryAttachments)
            {
                PreviousWithoutBinaryAttachments = e.WithoutBinaryAttachments;
                return true;
            }

            // Unlike the other flags, PreviousFooterVisible is not updated here, so this keeps
            // returning true until it is set from outside.
            if (PreviousFooterVisible != e.Options.Footer.Visible)
                return true;

            return false;
        }

        /// <summary>
        /// Pobiera aktualnie tworzony dokument wraz z istniejącymi sekcjami lub null.
        /// </summary>
        /// <param name="e">Tworzony aktualnie dokument LegalActBuilder</param>
        /// <returns>Aktualny obiekt typu Document lub null</returns>
        public static Document GetDocument(LegalActBuilder e)
        {
            // A document counts as present only when the builder's current paragraph already has
            // child nodes and there is at least one section. A freshly created, empty document
            // yields null.
            if (e.IsNotNull() && e.CurrentParagraph.IsNotNull() && e.CurrentParagraph.ChildNodes.Count > 0 &&
                e.Document.IsNotNull() && e.Document.Sections.IsNotNull() && e.Document.Sections.Count > 0)
                return e.Document;

            return null;
        }

        #endregion Public Methods

        #region Internal Methods

        /// <summary>
        /// Dodaje wskazaną zakładkę do kolekcji <see cref="bookmarks"/>.
        /// </summary>
        /// <param name="name">Nazwa zakładki w dokumencie.</param>
        /// <param name="oid">Identyfikator w aktualnej sesji serwisu, wskazujący na element w bazie danych.</param>
        /// <param name="elementName">Nazwa elementu w dokumencie XML.</param>
        public void AddBookmarkInfo(string name, string oid, string elementName)
        {
            // Duplicate names or oids are not rejected. The lookups below return the first match.
            bookmarks.Add(new LegalActBookmark(name, oid, elementName));
        }

        /// <summary>
        /// Pobiera wartość atrybutu Name wskazanej zakładki.
        /// </summary>
        /// <param name="oid">Oid wskazanego elementu, wartość atrybutu Value wskazanej zakładki.</param>
        public string GetBookmarkName(string oid)
        {
            if (oid.IsNotNull())
            {
                // If several bookmarks share an oid, the one added first wins. A null oid or no
                // match gives an empty string, not null.
                var records = bookmarks.Where(xe => xe.Value == oid);
                if (records.IsNotNull() && records.Count() > 0)
                    return records.First().Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Pobiera wartość atrybutu PageNumber wskazanej zakładki.
        /// </summary>
        /// <param name="bookmarkName">Nazwa zakładki w dokumencie.</param>
        public int GetPageNumber(string bookmarkName)
        {
            // Returns 0 both for an unknown name and for a bookmark whose page was never found in
            // the rendered output.
            var records = bookmarks.Where(xe => xe.Name == bookmarkName);
            if (records.Count() > 0)
                return records.First().PageNumber;

            return 0;
        }

        /// <summary>
        /// The counter starts at -1, so the first name is "bookmark_0". SetBookmarkPageNumbers
        /// finds bookmarks in the rendered pages by the "bookmark_" prefix, so the two must stay in
        /// sync.
        /// </summary>
        internal string GetNextBookmarkName()
        {
            BookmarkCounter++;
            return $"bookmark_{BookmarkCounter}";
        }

        private int BookmarkCounter { get; set; }

        #endregion Internal Methods

        #region Properties

        /// <summary>
        /// Czy dla ostatnio tworzonego dokumentu została zmienona właczność wyświetlania dolnej belki z numerem strony
        /// </summary>
        static internal bool PreviousFooterVisible { get; set; }

        /// <summary>
        /// Czy dla ostatnio tworzonego dokumentu wykorzystano właczność wyświetlania zakładek
        /// </summary>
        static internal bool PreviousBookmarkSupport { get; private set; }

        #region BookmarkSupport

        private bool m_BookmarkSupport;

        /// <summary>
        /// Właczność wyświetlania zakładek w dokumentach DOCX tworzonych na podstawie aktu prawnego.
        /// </summary>
        public bool BookmarkSupport
        {
            get { return m_BookmarkSupport; }
            set
            {
                // Every setter saves the old value into a static Previous* property before
                // overwriting. Setting the same value twice therefore makes Previous equal to the
                // current value.
                PreviousBookmarkSupport = m_BookmarkSupport;
                m_BookmarkSupport = value;
            }
        }

        #endregion BookmarkSupport

        /// <summary>
        /// Pobiera aktywny wpis z bookmarks
        /// </summary>
        /// <param name="name">Nazwa wpisu</param>
        /// <returns>Aktywny wpis z bookmarks</returns>
        public LegalActBookmark GetLegalActBookmark(string name)
        {
            if (bookmarks.IsNotNull())
            {
                return bookmarks.Where(x => x.Name == name).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Czy dla ostatnio tworzonego dokumentu wykorzystano właczność wyswietlania przypisów
        /// </summary>
        static internal bool PreviousFootnoteSupported { get; private set; }

        #region FootnoteSupported

        private bool m_FootnoteSupported;

        /// <summary>
        /// Właczność wyświetlania przpisów w dokumentach DOCX tworzonych na podstawie aktu prawnego.
        /// </summary>
        public bool FootnoteSupported
        {
            get { return m_FootnoteSupported; }
            set
            {
                PreviousFootnoteSupported = m_FootnoteSupported;
                m_FootnoteSupported = value;
            }
        }

        #endregion FootnoteSupported

        /// <summary>
        /// Czy dla ostatnio tworzonego dokumentu wykorzystano właczność wyswietlania elementów w orientacji poziomowej
        /// </summary>
        static internal bool PreviousLandscapeSupport { get; private set; }

        #region LandscapeSupport

        private bool m_LandscapeSupport;

        /// <summary>
        /// Właczność wyświetlania elementów w orientacji poziomowej w dokumentach DOCX tworzonych na podstawie aktu prawnego.
        /// </summary>
        public bool LandscapeSupport
        {
            get { return m_LandscapeSupport; }
            set
            {
                PreviousLandscapeSupport = m_LandscapeSupport;
                m_LandscapeSupport = value;
            }
        }

        #endregion LandscapeSupport

        /// <summary>
        /// Czy dla ostatnio tworzonego dokumentu wykorzystano właczność wyswietlania elementów binarnych
        /// </summary>
        static internal bool PreviousWithoutBinaryAttachments { get; private set; }

        #region WithoutBinaryAttachments

        private bool m_WithoutBinaryAttachments;

        /// <summary>
        /// Właczność wyświetlania plików w formacie binarnym w dokumentach DOCX tworzonych na podstawie aktu prawnego.
        /// </summary>
        public bool WithoutBinaryAttachments
        {
            get { return m_WithoutBinaryAttachments; }
            set
            {
                PreviousWithoutBinaryAttachments = m_WithoutBinaryAttachments;
                m_WithoutBinaryAttachments = value;
            }
        }

        #endregion WithoutBinaryAttachments

        #endregion Properties

        #region Internal Methods

        /// <summary>
        /// Metoda ustawia numery stron zakładek w wynikowym dokumencie na podstawie pliku XPS wygenerowanego na podstawie DOCX.
        /// </summary>
        /// <param name="xpsFilePath">Ścieżka do pliku XPS</param>
        internal void SetBookmarkPageNumbers(string xpsFilePath)
        {
            if (File.Exists(xpsFilePath))
            {
                // The format is chosen by file extension only: ".xps" is read as a zip of fixed
                // pages, ".xaml" as one XML tree. Any other extension is ignored.
                if (Path.GetExtension(xpsFilePath).ToLower().Remove(new string[] { "." }).Trim() == "xps")
                {
                    #region XPS

                    try
                    {
                        DoProgress("Analizowanie stron dokumentu...");
                        // Each fixed page's file name without extension is its page number, e.g.
                        // "3.fpage" gives page 3.
                        var zipFile = ArchiveHelper.GetFiles(xpsFilePath, "Documents\\1\\Pages\\", "fpage");

                        foreach (ArchiveItem pageFile in zipFile)
                        {
                            DoProgress("Analizowanie strony " + Path.GetFileNameWithoutExtension(pageFile.FileName) + "...");

                            XElement PageFile = null;
                            try
                            {
                                var OOXML = Encoding.UTF8.GetString(pageFile.FileData);
                                PageFile = XElement.Parse(OOXML.Trim());
                            }
                            catch
                            {
                                // A page that is not valid UTF-8 XML is skipped. Its bookmarks
                                // keep page number 0.
                                continue;
                            }

                            if (PageFile.IsNotNull())
                            {
                                // Any element whose Name attribute contains "bookmark_" counts, so
                                // a bookmark seen on several pages ends up with the last page
                                // processed.
                                var transtlations = from xe in PageFile.DescendantsAndSelf()
                                                    where xe.Attribute("Name").IsNotNull() && xe.Attribute("Name").Value().Contains("bookmark_")
                                                    select xe.Attribute("Name");

                                foreach (var translation in transtlations)
                                {
                                    SetBookmarkPageNumber(translation.Value, Path.GetFileNameWithoutExtension(pageFile.FileName).ToInt());
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    #endregion XPS
                }
                else if (Path.GetExtension(xpsFilePath).ToLower().Remove(new string[] { "." }).Trim() == "xaml")
                {
                    #region XAML

                    try
                    {
                        DoProgress("Analizowanie stron dokumentu...");

                        XElement PageFile = XElement.Load(xpsFilePath);

                        var pathsInXaml = from xe in PageFile.Descendants()
                                          where xe.Name.LocalName == "Path" && xe.Attribute("Name").IsNotNull() && xe.Attribute("Name").Value().Contains("bookmark_")
                                          select xe;


                        foreach (var path in pathsInXaml)
                        {
                            var parent = path.VELVENEX_GetParentByName("FixedPage");

                            if (parent.IsNotNull())
                            {
                                // Page names have the form "PageN", e.g. "Page7" gives 7.
                                var pageNum = parent.Attribute("Name").Value().Remove(new string[] { "Page" });
                                DoProgress("Analizowanie strony " + pageNum + "...");
                                SetBookmarkPageNumber(path.Attribute("Name").Value(), pageNum.ToInt());
                            }
                        }

                    }
                    catch
                    {
                    }


                    #endregion XAML
                }
            }
        }

        /// <summary>
        /// Pobiera wartość komponentu postępu podczas zapisu xps ze strony aspose.pdf
        /// </summary>
        internal string ProgressDots
        {
            get
            {
                // Each read moves the dots one step through 1 → 2 → 3 → 1, padded with no-break
                // spaces to a constant width of three: ".  " → ".. " → "...".
                if (progressDots.Trim().Length == 1)
                    progressDots = "..\u00A0";
                else if (progressDots.Trim().Length == 2)
                    progressDots = "...";
                else if (progressDots.Trim().Length == 3)
                    progressDots = ".\u00A0\u00A0";

                return progressDots;
            }
        }

        /// <summary>
        /// Metoda informuje o zdarzeniu postępu prac nad generowaniem aktu prawnego.
        /// </summary>
        /// <param name="message">Komunikat o postępie prac</param>
        internal void DoProgress(string message)
        {
            // Przekazuje zdarzenie powiadamiania o postępie
            if (Progress.IsNotNull()) Progress(this, new EventArgs<string>(message));
        }

        #region Metadata

        /// <summary>
        /// Informuje o tym czy aktualna sekcja zawiera pole "MERGEFIELD RestartPageNumbering" oznaczające to, że numeracja stron w sekcji zaczyna się od 1
        /// </summary>
        /// <param name="sect">Aktualna sekcja</param>
        /// <returns>True jeżeli aktualna sekcja zawiera pole "MERGEFIELD RestartPageNumbering", False pozostałe przypadki</returns>
        public bool HasRestartPageNumberingField(Section sect)
        {
            // Only the first Run after each FieldStart is followed, up to the next non-Run node.
            // Text is joined across Runs, so a code split over several Runs is still found.
            NodeCollection fieldCode = sect.GetChildNodes(NodeType.FieldStart, true);
            string fieldStr = string.Empty;
            string showStr = string.Empty;
            Fields.FieldStart fieldStart = default(Fields.FieldStart);
            foreach (Fields.FieldStart field in fieldCode)
            {
                fieldStart = field;
                fieldStr = string.Empty;
                Node node = field.NextSibling;
                // If a FieldStart is the last node, NextSibling is null and this line throws.
                while (node.NodeType == NodeType.Run)
                {
                    fieldStr += (node as Run).Text;
                    if (fieldStr.Contains("RestartPageNumbering"))
                    {
                        (node as Run).Text = string.Empty;
                        return true;
                    }
                    node = node.NextSibling;
                }
            }

            return false;
        }

        #endregion Metadata

        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        /// Metoda ustawia numer strony wskazanej zakładki.
        /// </summary>
        /// <param name="bookmarkName">Nazwa zakładki w dokumencie.</param>
        /// <param name="pageNumber">Numer strony.</param>
        private void SetBookmarkPageNumber(string bookmarkName, int pageNumber)
        {
            // Page numbers come from the rendered document. Names rendered but never registered
            // through AddBookmarkInfo are ignored.
            var records = bookmarks.Where(xe => xe.Name == bookmarkName).FirstOrDefault();
            if (records.IsNotNull())
            {
                records.SetPageNumber(pageNumber);
            }
        }

        private string progressDots = "...";

        #endregion Private Methods

        #region Constructors

        /// <summary>
        /// Inicjalizuje i zwraca nowe narzędzie do osadzania elementów aktu w dokumencie MS Word.
        /// </summary>
        public LegalActBuilder(IZipxConfiguration zipxConf, Document doc, XElement xmlDocument, string basePath, bool createDocumentOutline = false)
            : base(doc)
        {
            // inicjalizacja klasy tworzącej poszczególne elementy rodzaje akt
            Activator = new DocumentElementActivatorController(this);

            // uzupełnienie wartości
            ViewType = SuteViewType.MainTab;
            ZipxConf = zipxConf;
            CreateDocumentOutline = createDocumentOutline;

            // -1 so that the first GetNextBookmarkName returns "bookmark_0".
            BookmarkCounter = -1;
            bookmarks = new List<LegalActBookmark>();

            // opcję formatowania
            Options = zipxConf.DocumentOptions;

            // dane
            Xml = xmlDocument;
            BasePath = basePath;

            if (Xml.IsNotNull())
                Metadata = LegalActController.CreateLegalAct(Xml);

            // obsługa wymagań edytora

            if (base.Document.IsNotNull())
            {
                // dostosowanie dokumentu do wymaganań edytora
                base.Document.EndnoteOptions.NumberStyle = NumberStyle.Arabic;
                // 1045 is the Windows locale ID for Polish (Poland). It is set for Latin,
                // complex-script and East Asian text alike.
                base.Document.Styles.DefaultFont.LocaleId = 1045;
                base.Document.Styles.DefaultFont.LocaleIdBi = 1045;
                base.Document.Styles.DefaultFont.LocaleIdFarEast = 1045;

                // dodaj do outline'u głowny element
                if (CreateDocumentOutline)
                {
                    // dodaj element do konspektu
                    AddDocumentOutline(null);
                }
            }
        }

        public event EventHandler<EventArgs<string>> Progress;

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Obiekt stanowiący wirtual class dla wszystkich element aktu.
        /// </summary>
        public DocumentElementActivatorController Activator
        {
            get;
        }

        public ExportSaveFormat ExportFormat { get; set; }

        /// <summary>
        /// Obecne ustawienia akcji edytora SOLMEREN.
        /// </summary>
        public SuteViewType ViewType { get; set; }

        internal int CommentId { get; set; }

        /// <summary>
        /// Określa czy konspekt na podstawie akt prawnego ma zostać wbudowany do wynikowego dokumentu
        /// </summary>
        public bool CreateDocumentOutline { get; set; }

        /// <summary>
        /// Określa, czy edytor jest w trybie nanoszenia popraw
        /// </summary>
        public bool IsLegislatorApplyFormatingMode { get; set; }

        public bool IsMagicApplyFormatingMode { get; set; }

        /// <summary>
        /// Określa czy szablon obejmuje plik tylko z jednym załącznikiem
        /// </summary>
        public bool IsSingleAttachmentFile { get; set; }

        /// <summary>
        /// Czy proces generowania jest wykonywany w Legislatorze.
        /// </summary>
        internal bool IsLegislator { get; set; }

        internal IRedactionSettings RedactionSettings { get; set; }

        /// <summary>
        /// Czy zapisać nazwe oryginalną elementow img oraz skopiowac je do katalogu gdzie analizowany jest plik XML.
        /// </summary>
        public bool SaveOriginalImageFileNames { get; set; }

        /// <summary>
        /// Wykaz elementów umieszczonych jako opisy w tekscie aktu.
        /// </summary>
        public ILegalActXmlFile Metadata { get; internal set; }

        /// <summary>
        /// Konfiguracja aktualnie przetwarzanego pliku <c>zipx</c>.
        /// </summary>
        public IZipxConfiguration ZipxConf { get; internal set; }

        /// <summary>
        /// Opcje dokumentu.
        /// </summary>
        public DocumentOptionsData Options { get; internal set; }

        /// <summary>
        /// Dokument XML z pliku akt publicznych.
        /// </summary>
        public XElement Xml { get; internal set; }

        /// <summary>
        /// Dokument XML z pliku głównego
        /// </summary>
        public XElement MainDocumentXml { get; internal set; }

        /// <summary>
        /// Ścieżka bazowa MSWord lub Legislator extensions
        /// </summary>
        public string BasePath { get; internal set; }

        /// <summary>
        /// Czy aktualny element jest na początku pierwszej strony i uznawany jest za pierwszy podczas generowania dokumentu.
        /// </summary>
        public bool IsCurrentParagraphAsFirstInSection
        {
            // Compares references, so this is true only while the builder sits on the first
            // paragraph of the section body.
            get { return CurrentParagraph == CurrentSection.Body.FirstParagraph; }
        }

        /// <summary>
        /// Ilość atrybutów aktu prawnego posiadających główny element <c>zalacznik</c>.
        /// </summary>
        public int AttachmentsCount
        {
            get
            {
                // Counts every "zalacznik" and "zalacznik_bin" at any depth, including the root
                // itself.
                if (Xml.IsNotNull())
                    return (from xe in Xml.DescendantsAndSelf()
                            where xe.Name.LocalName == "zalacznik" || xe.Name.LocalName == "zalacznik_bin"
                            select xe).Count();
                return 0;
            }
        }

        public bool HasAttachmentsOrJustification
        {
            get
            {
                if (Xml.IsNotNull())
                    return (from xe in Xml.DescendantsAndSelf()
                            where xe.Name.LocalName == "zalacznik" || xe.Name.LocalName == "zalacznik_bin" || xe.Name.LocalName == "uzasadnienie"
                            select xe).Count() > 0;
                return false;
            }
        }

        private XElement m_LegalActMark;

        /// <summary>
        /// Pobiera element metryki instancji pliku akt.
        /// </summary>
        public XElement LegalActMark
        {
            get
            {
                // Cached on first read. A later change to Xml does not refresh it once it is
                // found; a missing "metryka" is looked up again each time.
                if (Xml.IsNotNull() && m_LegalActMark.IsNull())
                {
                    m_LegalActMark = Xml.GetChildElement("metryka");
                }

                return m_LegalActMark;
            }
        }

        /// <summary>
        /// Rodzaj aktu.
        /// </summary>
        public LegalActType LegalActType
        {
            // Jeżeli osoba nie zdefiniowała metryki (w Legislatorze) to aktualny akt
            // będzie traktowany jako ustawa, ponieważ metryka ze zdefiniowanym rodzajem
            // aktu jest wymagana do walidacji formy
            get
            {
                // Metadata is set only when Xml was given, so with a null Xml these getters throw
                // before reaching the fallback.
                // The act type of the mark (Solmeren.Common) is read as the CommonShared type of the same name.
                if (Metadata.Mark.IsNotNull() && Enum.TryParse(Metadata.Mark.Type.ToString(), true, out LegalActType markType))
                    return markType;
                return LegalActType.Act;
            }
        }

        /// <summary>
        /// Stan ważności aktu prawnego.
        /// </summary>
        public LegalActStatus LegalActStatus
        {
            get
            {
                if (Metadata.Mark.IsNotNull())
                    return Metadata.Mark.Status;
                return LegalActStatus.Actual;
            }
        }

        /// <summary>
        /// Numer aktu prawnego.
        /// </summary>
        public string LegalActNumber
        {
            get
            {
                if (Metadata.Mark.IsNull())
                    return string.Empty;
                return Metadata.Mark.Number;
            }
        }

        /// <summary>
        /// Nazwa organu wydającego akt.
        /// </summary>
        public string LegalActLegislativeBodyName
        {
            get
            {
                if (Metadata.Mark.IsNull())
                    return string.Empty;
                return Metadata.Mark.LegislativeBodyGenetive;
            }
        }

        /// <summary>
        /// Data obowiązywania akty prawnego.
        /// </summary>
        public DateTime LegalActDate
        {
            get
            {
                // With no metadata the current time is returned, so the value changes between
                // calls.
                if (Metadata.Mark.IsNull())
                    return DateTime.Now;

                return Metadata.Mark.Date;
            }
        }

        #region Document

        /// <summary>
        /// Pobiera listę wszystkich paragrafów z aktualnej sekcji dokumentu.
        /// </summary>
        public NodeCollection Paragraphs
        {
            get { return CurrentSection.GetChildNodes(NodeType.Paragraph, true); }
        }

        #endregion Document

        internal List<XElement> InlineIslands { get; set; }

        #endregion Properties

        #region IDisposable Members

        /// <summary>
        /// Zwalnia pamięć.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion IDisposable Members

        /// <summary>
        /// Writes one space at the cursor in the current font: a no-break space when hardSpace is
        /// set, otherwise an ordinary one (so does semiSpaceAsWhiteSpace, for spaces around links
        /// and footnote marks). selectHistorical keeps the font of a historical element, which the
        /// caller has already set.
        /// </summary>
        public void WriteSpace(bool hardSpace = false, bool selectHistorical = false, bool semiSpaceAsWhiteSpace = false)
        {
            Write(hardSpace && !semiSpaceAsWhiteSpace ? "\u00A0" : " ");
        }
    }

    #region Bookmarks support

    /// <summary>
    /// Informuje o wartości bookmark'a dodawanego do metody <see cref="LegalActBuilder.StartBookmark(string)"/>
    /// </summary>
    public sealed class LegalActBookmark : ILegalActBookmark
    {
        /// <summary>
        /// Pobiera nazwę bookmark'a
        /// </summary>
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Pobiera wartość bookmark'a
        /// </summary>
        public string Value
        {
            get;
            private set;
        }

        /// <summary>
        /// Pobiera nazwę elementu bookmark'a
        /// </summary>
        public string ElementName
        {
            get;
            private set;
        }

        /// <summary>
        /// Pobiera numer strony tagu ze zbudowanego artefaktu
        /// </summary>
        public int PageNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// Metoda ustawia nr strony <see cref="PageNumber"/> bookmark'a ze zbudowanego artefaktu
        /// </summary>
        /// <param name="pageNumber">Nr strony</param>
        internal void SetPageNumber(int pageNumber)
        {
            PageNumber = pageNumber;
        }

        /// <summary>
        /// Inicjuje nowy bookmark'a zawierający nazwę xml, wartość xml oraz numer strony.
        /// </summary>
        /// <param name="name">Nazwa bookmark'a</param>
        /// <param name="value">Wartość bookmark'a</param>
        /// <param name="elementName">Nazwa elementu bookmark'a</param>
        public LegalActBookmark(string name, string value, string elementName)
        {
            Name = name;
            Value = value;
            ElementName = elementName;
        }
    }

    public class DocumentOutlineItem
    {
        public string Name { get; set; }

        public int Level { get; set; }
        public static int DashNumber { get; set; } = 1;
        public static int DoubleDashNumber { get; set; } = 1;
    }

    #endregion Bookmarks support
}
