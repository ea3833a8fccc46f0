using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

using Solmeren.Common;
using Solmeren.Common.Attributes;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using Solmeren.Common.LegalActXml.Enumerations;

namespace Solmeren.Zipx.Package.Properties.MarkElements
{
    /// <summary> 
    /// Klasa charakterystyki cechy dokumentu funkcjonalnego
    /// </summary>
    public class Mark : ZipxXmlBase
    {
        public DateTime DocDate { get; set; }

        public LegalActDocumentType DocType { get; set; }

        public bool MustByPublishedInJournal { get; set; }

        public bool LocalLaw { get; set; }

        /// <summary>
        /// Źródło dokumentu funkcjonalnego
        /// </summary>
        public LegalActSource Source { get; set; }

        /// <summary>
        /// Status globalny dokumentu funkcjonalnego
        /// </summary>
        public LegalActGlobalStatus GlobalStatus { get; set; }

        /// <summary>
        /// Określa czy treść dokumentu funkcjonalnego uległa zamrożeniu.
        /// </summary>
        public bool IsFrozen { get; set; }

        /// <summary>
        /// Określa czy treść dokumentu funkcjonalnego jest podpisana przez 
        /// wymaganą liczbę osób.
        /// </summary>
        public bool IsSigned { get; set; }

        /// <summary>
        /// Określa czy procedura podpisywania przez wymaganą liczbę osób 
        /// jest obecnie częściowo zakończona
        /// </summary>
        public bool IsSignedPartial { get; set; }

        /// <summary>
        /// Położenie dokumentu funkcjonalnego w systemie ZIPX
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Status dokumentu funkcjonalnego
        /// </summary>
        public LegalActStatus Status { get; set; }

        /// <summary>
        /// Określa czy treść dokumentu funkcjonalnego jest zamrożona
        /// </summary>
        [PropertyVisibility(false)]
        public bool IsLocked
        {
            // Content counts as locked when it is frozen or fully signed. A partial signature
            // alone does not lock it.
            get
            {
                return IsFrozen || IsSigned;
            }
        }

        /// <summary>
        /// Pobiera klasę kolekcji modyfikacji cechy
        /// </summary>
        public MarkModifications Modifications { get; set; }

        /// <summary>
        /// Identyfikator aktu w systemie SOLLALOR
        /// </summary>
        public String SollalorLegalActId { get; set; }

        /// <summary>
        /// Unikalny identyfikator aktu w systemie SOLLALOR
        /// </summary>
        public String SollalorLegalActGuid { get; set; }

        /// <summary>
        /// Określa, czy obiekt jest głównym elementem
        /// </summary>
        protected override bool IsMainElement
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Pobiera klasę powiązania dokumentu z systemem Eureka
        /// </summary>
        public MarkBinding Binding { get; set; }

        /// <summary>
        /// Pobiera klasę danych dziennika ustaw, w którym opublikowany jest dokument funkcjonalny
        /// </summary>
        public MarkJournal Journal { get; set; }

        /// <summary>
        /// Pobiera klasę charakterystyk procesu powstawania dokumentu
        /// </summary>
        public MarkStatuses Statuses { get; set; }

        /// <summary>
        /// Pobiera klasę opisu dokumentu funkcjonalnego
        /// </summary>
        public MarkFullTitle FullTitle { get; set; }

        /// <summary>
        /// Pobiera klasę opisu ujednolicenia dokumentu funkcjonalnego
        /// </summary>
        public MarkFullTitle ConsolidationMark { get; set; }

        /// <summary>
        /// Pobiera klasę słów kluczowych jednostki redakcyjnej
        /// </summary>
        public MarkKeywords Keywords { get; set; }

        /// <summary>
        /// Pobiera listę zbioroów danych, w których znajduje się dokument funkcjonalny
        /// </summary>
        public MarkCollections Collections { get; set; }

        /// <summary>
        /// Podmiot, którego dotyczy dokument funkcjonalny
        /// </summary>
        public MarkConcerned Concerned { get; set; }

        /// <summary>
        /// Kategoria dokumentu funkcjonalnego
        /// </summary>
        public MarkCategory Category { get; set; }

        /// <summary>
        /// Zawiera informację czy aktywny jest tryb śledzenia zmian
        /// </summary>
        public Boolean TrackingChangesMode { get; set; }

        /// <summary>
        /// Numer i nazwa szablonu, z którego tworzone są nowe akty (puste, gdy dokument nie jest szablonem)
        /// </summary>
        public String TemplateNumber { get; set; }

        public String TemplateName { get; set; }

        /// <summary>
        /// Katalog roboczy, w którym dokument jest edytowany w programie Word (Legislator Magic)
        /// </summary>
        public String WordDirectory { get; set; }

        /// <summary>
        /// Element names of this type and its parts are resolved under the "mark" name set, so
        /// renaming it would change the stored XML.
        /// </summary>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }

        /// <summary>
        /// Konstruktor klasy.
        /// </summary>
        public Mark()
        {
            // Modifications is always created, while the other part objects stay null until they
            // are loaded or assigned.
            Modifications = new MarkModifications();
        }

        /// <summary>
        /// The mark of a new act: a new id, and the title fields set as SetLegalActMark sets them.
        /// </summary>
        public Mark(LegalActType legalActType, LegalActStatus status, DateTime date, string number, string legislativeBody, string legislativeBodyGenitive, string title, bool visible)
            : this()
        {
            Id = "".GenerateId();
            SetLegalActMark(LegalActController.CreateLegalActMark(legalActType, status, date, number, legislativeBody, legislativeBodyGenitive, title, visible));
        }

        public LegalActMark GetLegalActMark()
        {
            // Any failure while building the mark, including a null FullTitle or Numbers, is
            // swallowed and the method returns null instead of throwing.
            try
            {
                // A missing issuing-body list is replaced by one entry with empty nominative and
                // genitive names, so the First accesses below always find an item. This writes
                // into FullTitle, so even a read call changes the stored title data.
                if (FullTitle.LegislativeBodies == null)
                {
                    FullTitle.LegislativeBodies = new MarkLegislativeBodies().Add(string.Empty, string.Empty);
                }

                LegalActMark mark = LegalActController.CreateLegalActMark(
                    FullTitle.Type,
                    Status,
                    FullTitle.Date,
                    FullTitle.Numbers.GetNumberText(MarkNumberType.Default),
                    FullTitle.LegislativeBodies.First.Nominative,
                    FullTitle.LegislativeBodies.First.Genetive,
                    FullTitle.Title,
                    FullTitle.Visible);

                return mark;
            }
            catch { }

            return null;
        }

        public XElement GetEmptyLegalAct()
        {
            try
            {
                // If GetLegalActMark returns null or act creation throws, the exception is
                // swallowed and null is returned, so callers must check for null.
                return LegalActController.CreateLegalAct(GetLegalActMark()).XmlDocument;
            }
            catch { }

            return null;
        }

        public XElement GetEmptyLegalActWithNamespaces()
        {
            try
            {
                // Same as GetEmptyLegalAct, but returns the namespace-qualified XML; a failure
                // also gives null.
                return LegalActController.CreateLegalAct(GetLegalActMark()).XmlDocumentWithNamespace;
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Copies the mark into this object, creating FullTitle, Numbers and the issuing-body list
        /// when they are missing. Existing entries are updated in place, so other numbers,
        /// footnotes and titles are kept.
        /// </summary>
        /// <summary>
        /// Sets the mark from a "metryka" element of a legal act's XML.
        /// </summary>
        public void SetLegalActMark(System.Xml.Linq.XElement mark)
        {
            SetLegalActMark(LegalActController.CreateLegalActMark(mark));
        }

        /// <summary>
        /// Status aktu w postaci tekstowej.
        /// </summary>
        public string StatusText
        {
            get { return Status.GetDescription(); }
        }

        public void SetLegalActMark(LegalActMark mark)
        {
            Status = mark.Status;

            if (FullTitle == null)
            {
                FullTitle = new MarkFullTitle();
            }

            FullTitle.Visible = mark.ShowMetric;
            FullTitle.Type = mark.Type;
            FullTitle.Date = mark.Date;

            if (FullTitle.Numbers == null)
            {
                FullTitle.Numbers = new MarkNumbers();
            }

            // The existing Default number is updated rather than added again, so repeated calls
            // never produce two Default entries.
            MarkNumber number = FullTitle.Numbers.GetNumber(MarkNumberType.Default);
            if (number != null)
            {
                number.Number = mark.Number;
            }
            else
            {
                FullTitle.Numbers.Add(MarkNumberType.Default, mark.Number);
            }

            if (FullTitle.LegislativeBodies == null)
            {
                FullTitle.LegislativeBodies = new MarkLegislativeBodies();
            }

            // With an empty list a body is added. Otherwise only the first body is overwritten,
            // and any later bodies are left as they are.
            if (FullTitle.LegislativeBodies.Count() == 0)
            {
                FullTitle.LegislativeBodies.Add(mark.LegislativeBodyNominative, mark.LegislativeBodyGenetive);
            }
            else
            {
                // First returns a new detached object when the list is empty, but that case is
                // handled above, so here it is always the stored item.
                MarkLegislativeBody body = FullTitle.LegislativeBodies.First;
                if (body != null)
                {
                    body.Genetive = mark.LegislativeBodyGenetive;
                    body.Nominative = mark.LegislativeBodyNominative;
                }
            }

            FullTitle.Title = mark.Title;
        }

        public MarkFullTitleFootnote GetCustomFootnote(string id)
        {
            if (id.StartsWith("fnote://"))
                id = id.Replace("fnote://", "");

            if (FullTitle.IsNotNull())
            {
                if (FullTitle.LegislativeBodyFootnotes.IsNotNull())
                {
                    var results = FullTitle.LegislativeBodyFootnotes.Where(x => x.Id.ToLower() == id.ToLower());
                    if (results.IsNotNull() && results.Count() > 0)
                        return results.First();
                }

                if (FullTitle.TitleFootnotes.IsNotNull())
                {
                    var results = FullTitle.TitleFootnotes.Where(x => x.Id.ToLower() == id.ToLower());
                    if (results.IsNotNull() && results.Count() > 0)
                        return results.First();
                }
            }

            return null;
        }

        public void RemoveCustomFootnote(string id)
        {
            if (FullTitle.IsNotNull())
            {
                if (FullTitle.LegislativeBodyFootnotes.IsNotNull())
                {
                    var results = FullTitle.LegislativeBodyFootnotes.Where(x => x.Id.ToLower() == id.ToLower());
                    // Only the first match is removed; duplicates with the same id stay in the
                    // list.
                    if (results.IsNotNull() && results.Count() > 0)
                        FullTitle.LegislativeBodyFootnotes.Remove(results.First());
                }

                if (FullTitle.TitleFootnotes.IsNotNull())
                {
                    var results = FullTitle.TitleFootnotes.Where(x => x.Id.ToLower() == id.ToLower());
                    if (results.IsNotNull() && results.Count() > 0)
                        FullTitle.TitleFootnotes.Remove(results.First());
                }
            }
        }
    }

    /// <summary>
    /// Klasa opisu kategorii dokumentu funkcjonalnego
    /// </summary>
    public class MarkCategory : ZipxXmlBase
    {
        public String Name { get; set; }

        public String DisplayName { get; set; }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }

    public class MarkCollections : ZipxXmlBaseCollection<MarkCollection>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public MarkCollections()
        {

        }

        /// <summary>
        /// Dodaje element
        /// </summary>
        /// <param name="id">Identyfikator</param>
        /// <param name="name">Nazwa</param>
        public void Add(Int32 id, String name)
        {
            // The numeric id is stored as its decimal text; for example 42 becomes "42".
            list.Add(new MarkCollection { Id = id.ToString(), Name = name });
        }

        /// <summary>
        /// Importuje starego XML-a do nowego formatu
        /// </summary>
        /// <param name="xml">Stary XML</param>
        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                // Each child element of the old-format XML is loaded as one item and appended in
                // document order. A null element leaves the collection unchanged.
                foreach (XElement e in xml.Elements())
                {
                    MarkCollection item = new MarkCollection();
                    item.LoadXml(e);
                    list.Add(item);
                }
            }
        }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }

    /// <summary>
    /// Klasa opisu zbioru dokumentów funkcjonalnych
    /// </summary>
    [IdPropertyVisibility(true)]
    public class MarkCollection : ZipxXmlBase
    {
        /// <summary>
        /// Pobiera nazwę lokalizacji
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }

    /// <summary>
    /// Klasa opisu podmiotu, którego dotyczy dokument funkcjonalny
    /// </summary>
    public class MarkConcerned : ZipxXmlBase
    {
        /// <summary>
        /// Pobiera nazwę podmiotu, którego dotyczy
        /// dokument funkcjonalny
        /// </summary>
        public String Who { get; set; }

        /// <summary>
        /// Pobiera adres, pod którym można się skontaktować
        /// z podmiotem, którego dotyczy dokument
        /// funkcjonalny
        /// </summary>
        public String Address { get; set; }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }

    /// <summary>
    /// Klasa opisu pełnego tytułu dokumentu funkcjonalnego
    /// </summary>
    public class MarkFullTitle : ZipxXmlBase
    {
        /// <summary>
        /// Rodzaj dokumentu
        /// </summary>
        public LegalActType Type { get; set; }

        /// <summary>
        /// Data dokumentu
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Date and time, not only date!
        /// </summary>
        public DateTime CurrentDate
        {
            get
            {
                try
                {
                    // DateTime.MinValue means no date is set, and in that case the stored value is
                    // returned unchanged.
                    if (this.Date != DateTime.MinValue)
                    {
                        // The date part comes from Date and the time part from the current clock.
                        // For example, a Date of 19.05.2010 read at 14:30 gives 19.05.2010 14:30.
                        // The text round trip uses the Polish short date format plus the local
                        // short time format.
                        return (this.Date.ToShortDateStringPL() + " " + DateTime.Now.ToShortTimeString()).ToDateTime(); 
                    }
                }
                catch { }

                return this.Date;
            }
        }

        /// <summary>
        /// Określa czy na dokumencie funkcjonalnym ma zostać wydrukowany opis w formacie
        /// 19.05.2010 r. Ustawa
        /// </summary>
        public Boolean Visible { get; set; }

        /// <summary>
        /// Organ ustawodawczy, wydający dokument
        /// </summary>
        public MarkLegislativeBodies LegislativeBodies { get; set; }

        /// <summary>
        /// Numery dokumentu
        /// </summary>
        public MarkNumbers Numbers { get; set; }

        /// <summary>
        /// Tytuł dokumentu
        /// </summary>
        public String Title { get; set; }

        /// <summary>
        /// Przypisy do tytułu dokumentu
        /// </summary>
        public MarkFullTitleFootnotes TitleFootnotes { get; set; }

        /// <summary>
        /// Przypisy do tytułu organu ustawodawczego
        /// </summary>
        public MarkFullTitleFootnotes LegislativeBodyFootnotes { get; set; }

        /// <summary>
        /// Pobiera lub ustawia tytuły dokumentu, np. skrócony, rozszerzony itp.
        /// </summary>
        public MarkTitles Titles { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public MarkFullTitle()
        {
            // Both footnote lists are created empty, so the footnote lookups in Mark find no match
            // rather than skip the list.
            TitleFootnotes = new MarkFullTitleFootnotes();
            LegislativeBodyFootnotes = new MarkFullTitleFootnotes();
        }

        #region Metody

        /// <summary>
        /// Pobiera opis dokumentu funkcjonalnego
        /// </summary>
        /// <returns>Opis dukumentu funkcjonalnego</returns>
        public String GetFullTitleText()
        {
            // Builds a single-line description from the type, the issuing body's genitive name,
            // "Nr" with the Default number, the date and the title. Parts that are missing are
            // skipped. Any failure gives an empty string.
            try
            {
                String title = String.Empty;

                title += Type.GetDescription();

                if (LegislativeBodies != null && LegislativeBodies.First != null)
                {
                    title += " " + LegislativeBodies.First.Genetive;
                }

                // The number part is added only when a non-empty Default number exists; numbers of
                // other types never appear.
                if (Numbers != null && Numbers.Count() > 0 && !String.IsNullOrEmpty(Numbers.GetNumberText(MarkNumberType.Default)))
                {
                    title += " Nr " + Numbers.GetNumberText(MarkNumberType.Default);
                }

                if (Date != DateTime.MinValue)
                {
                    title += Date.GetDateName(" z dnia");
                }

                if (!String.IsNullOrEmpty(Title))
                {
                    title += " " + Title;
                }

                // Line breaks in the title or body name are turned into spaces so the result stays
                // on one line. "\r\n" is replaced first so that one break becomes one space, not
                // two.
                return title.Replace("\r\n", " ").Replace("\n", " ");
            }
            catch { }

            return String.Empty;
        }

        /// <summary>
        /// Pobiera opis dokumentu funkcjonalnego ze znacznikami mogącymi
        /// do wyświetlenia opisu w formacie HTML
        /// </summary>
        /// <returns>Opis dokumentu funkcjonalnego ze znacznikami HTML</returns>
        public String GetFullTitleHtmlText()
        {
            // Same structure as GetFullTitleText, with HTML markup around the type, body and
            // title. The texts themselves are inserted without HTML encoding.
            try
            {
                String title = String.Empty;

                title += "<b>" + Type.GetDescription() + "</b>";

                if (LegislativeBodies != null && LegislativeBodies.First != null)
                {
                    title += " <span style='color: DarkBlue;'>" + LegislativeBodies.First.Genetive + "</span>";
                }

                if (Numbers != null && Numbers.Count() > 0 && !String.IsNullOrEmpty(Numbers.GetNumberText(MarkNumberType.Default)))
                {
                    title += " Nr " + Numbers.GetNumberText(MarkNumberType.Default);
                }

                if (Date != DateTime.MinValue)
                {
                    title += Date.GetDateName(" z dnia");
                }

                if (!String.IsNullOrEmpty(Title))
                {
                    title += " <i>" + Title + "</i>";
                }

                return title.Replace("\r\n", " ").Replace("\n", " ");
            }
            catch { }

            return String.Empty;
        }

        /// <summary>
        /// Pobiera opis dokumentu funkcjonalnego
        /// </summary>
        /// <returns>Opis dokumentu funkcjonalnego</returns>
        public override string ToString()
        {
            return GetFullTitleText();
        }
        #endregion

        /// <summary>
        /// Numer domyślny aktu (pusty, gdy aktu nie ponumerowano).
        /// </summary>
        public string GetDefaultNumber()
        {
            return Numbers != null ? Numbers.GetNumberText() : string.Empty;
        }

        /// <summary>
        /// Ustawia numer domyślny aktu; gdy go nie ma (np. w ustawieniach domyślnych), dodaje go.
        /// </summary>
        public void SetDefaultNumber(string number)
        {
            if (Numbers == null)
                Numbers = new MarkNumbers();
            if (Numbers.Default != null)
                Numbers.Default.Number = number;
            else
                Numbers.Add(MarkNumberType.Default, number);
        }

        /// <summary>
        /// Nazwa pierwszego organu wydającego w mianowniku.
        /// </summary>
        public string GetLegislativeBodyNameNominative()
        {
            return LegislativeBodies != null && LegislativeBodies.First != null ? LegislativeBodies.First.Nominative : string.Empty;
        }

        /// <summary>
        /// Nazwa pierwszego organu wydającego w dopełniaczu.
        /// </summary>
        public string GetLegislativeBodyNameGenetive()
        {
            return LegislativeBodies != null && LegislativeBodies.First != null ? LegislativeBodies.First.Genetive : string.Empty;
        }

        /// <summary>
        /// Ustawia nazwy pierwszego organu wydającego; gdy lista jest pusta, dodaje organ.
        /// </summary>
        public void SetLegislativeBody(string nominative, string genetive)
        {
            if (LegislativeBodies == null)
            {
                LegislativeBodies = new MarkLegislativeBodies();
            }
            if (LegislativeBodies.Count() == 0)
            {
                LegislativeBodies.Add(nominative, genetive);
            }
            else
            {
                LegislativeBodies.First.Nominative = nominative;
                LegislativeBodies.First.Genetive = genetive;
            }
        }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }

    /// <summary>
    /// Klasa kolekcji przypisów z tytule dokumentu funkcjonalnego
    /// </summary>
    public class MarkFullTitleFootnotes : ZipxXmlBaseCollection<MarkFullTitleFootnote>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public MarkFullTitleFootnotes()
        { }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                // Each old-format child element becomes one footnote. A null element leaves the
                // list unchanged.
                foreach (XElement e in xml.Elements())
                {
                    MarkFullTitleFootnote item = new MarkFullTitleFootnote();
                    item.LoadXml(e);
                    list.Add(item);
                }
            }
        }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }

        public MarkFullTitleFootnotes Add(String id, String number)
        {
            // Ids are not checked for duplicates; lookups by id return the first match.
            var footnote = new MarkFullTitleFootnote { Id = id, Number = number };
            list.Add(footnote);

            return this;
        }
    }

    /// <summary>
    /// Klasa opisu informacji o przypisie tytułu dokumentu funkcjonalnego
    /// </summary>
    [IdPropertyVisibility(true)]
    public class MarkFullTitleFootnote : ZipxXmlBase
    {
        /// <summary>
        /// Pobiera lub ustawia numer przypisu
        /// </summary>
        public String Number { get; set; }

        /// <summary>
        /// Footnotes have no old-format data to convert, so nothing is imported.
        /// </summary>
        protected override void ImportPreviousVersionXml(XElement xml)
        {
            return;
        }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }

    public class MarkLegislativeBodies : ZipxXmlBaseCollection<MarkLegislativeBody>
    {
        public MarkLegislativeBodies()
        {
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                foreach (XElement e in xml.Elements())
                {
                    var item = new MarkLegislativeBody();
                    item.LoadXml(e);
                    list.Add(item);
                }            
            }
        }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }

        [PropertyVisibility(false)]
        public MarkLegislativeBody First
        {
            get
            {
                // With an empty list a new detached body with empty names is returned, never null.
                // Changes made to that object are not stored in the list.
                if (list != null && list.Count > 0)
                {
                    return list[0];
                }

                return new MarkLegislativeBody()
                {
                    Genetive = String.Empty,
                    Nominative = String.Empty
                };
            }
        }

        public MarkLegislativeBodies Add(String nominative, String genetive)
        {
            // Duplicates are not checked; every call adds a new body.
            var legislativeBody = new MarkLegislativeBody { Genetive = genetive, Nominative = nominative };
            list.Add(legislativeBody);

            return this;
        }

        public MarkLegislativeBodies Add(MarkLegislativeBody item)
        {
            // A null item is ignored, and the collection is returned so calls can be chained.
            if (item != null)
            {
                list.Add(item);
            }

            return this;
        }
    }

    /// <summary>
    /// Klasa opisu informacji o wydającym akt ustawodawcy
    /// </summary>
    public class MarkLegislativeBody : ZipxXmlBase
    {
        private const String NOMINATIVE = "nominative";
        private const String GENETIVE = "genetive";
        private const String LEGISLATIVE_BODY = "legislative-body";

        /// <summary>
        /// Pobiera lub ustawia nazwę wydającego w mianowniku
        /// </summary>
        public String Nominative { get; set; }

        /// <summary>
        /// Pobiera lub ustawia nazwę wydającego w dopełniaczu
        /// </summary>
        public String Genetive { get; set; }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }

    /// <summary>
    /// Klasa opisu numerów dokumentu funkcjonalnego
    /// </summary>
    public class MarkNumbers : ZipxXmlBaseCollection<MarkNumber>
    {
        /// <summary>
        /// Pobiera numer dokumentu
        /// </summary>
        [PropertyVisibility(false)]
        public MarkNumber Default
        {
            get
            {
                // Returns null when there is no number of type Default, including when the list is
                // empty.
                if (list != null && list.Count > 0)
                {
                    return GetNumber(MarkNumberType.Default);
                }

                return null;
            }
        }


        /// <summary>
        /// Konstruktor
        /// </summary>
        public MarkNumbers()
        { }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                foreach (XElement e in xml.Elements())
                {
                    MarkNumber item = new MarkNumber();
                    item.LoadXml(e);
                    list.Add(item);
                }
            }
        }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }

        /// <summary>
        /// Pobiera tekstową wartość numeru dokumentu
        /// </summary>
        /// <param name="type">Typ numeru dokumentu</param>
        /// <returns>Tekstowa wartość numeru dokumentu</returns>
        public String GetNumberText(MarkNumberType type)
        {
            // Returns the first number of the requested type, or an empty string if there is none.
            // The result is never null unless a stored Number is null.
            if (list != null && list.Count > 0)
            {
                foreach (MarkNumber n in list)
                {
                    if (n.Type == type)
                    {
                        return n.Number;
                    }
                }
            }

            return String.Empty;
        }

        public String GetNumberText()
        {
            return this.GetNumberText(MarkNumberType.Default);
        }

        /// <summary>
        /// Pobiera numer dokumentu
        /// </summary>
        /// <param name="type">Typ numeru</param>
        /// <returns>Klasa numeru</returns>
        public MarkNumber GetNumber(MarkNumberType type)
        {
            // Returns the first matching entry, or null when none exists.
            if (list != null && list.Count > 0)
            {
                foreach (MarkNumber n in list)
                {
                    if (n.Type == type)
                    {
                        return n;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Dodaje numer do kolekcji numerów
        /// </summary>
        public MarkNumbers Add(MarkNumberType type, String number)
        {
            // Does not check for an existing number of the same type; a duplicate type is added,
            // and lookups will then see only the first one.
            var markNumber = new MarkNumber { Type = type, Number = number };
            list.Add(markNumber);

            return this;
        }
    }

    /// <summary>
    /// Klasa opisu dodatkowego numeru do dokumentu funkcjonalnego
    /// </summary>
    public class MarkNumber : ZipxXmlBase
    {
        /// <summary>
        /// Pobiera lub ustawia typ dodatkowego numeru
        /// </summary>
        public MarkNumberType Type { get; set; }

        /// <summary>
        /// Pobiera lub ustawia dodatkowy numer do dokumentu funkcjonalnego
        /// </summary>
        public String Number { get; set; }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }

    public class MarkTitles : ZipxXmlBaseCollection<MarkTitle>
    {
        public MarkTitles()
        { }

        public void Add(MarkTitleType type, String title)
        {
            list.Add(new MarkTitle { Type = type, Title = title });
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                foreach (XElement e in xml.Elements())
                {
                    MarkTitle item = new MarkTitle();
                    item.LoadXml(e);
                    list.Add(item);
                }
            }
        }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }

    public class MarkTitle : ZipxXmlBase
    {
        public MarkTitleType Type { get; set; }

        public String Title { get; set; }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }

    /// <summary>
    /// Klasa opisu dziennika ustaw, w którym opublikowany jest dokument funkcjonalny
    /// </summary>
    public class MarkJournal : ZipxXmlBase
    {
        /// <summary>
        /// Data wejścia w życie dokumentu
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Pobiera pełną nazwę tytułu dziennika
        /// </summary>
        public String FullName { get; set; }

        /// <summary>
        /// Pobiera skróconą nazwę tytułu dziennika
        /// </summary>
        public String ShortName { get; set; }

        /// <summary>
        /// Rok wydania tytułu dziennika
        /// </summary>
        public Int32 Year { get; set; }

        /// <summary>
        /// Numer wydania tytułu dziennika
        /// </summary>
        public Int32 Number { get; set; }

        /// <summary>
        /// Numer pozycji w dzienniku ustaw
        /// </summary>
        public Int32 Position { get; set; }

        /// <summary>
        /// Adres url dokumentu w dzienniku ustaw
        /// </summary>
        public String Url { get; set; }

        /// <summary>
        /// Określa czy klasa zawiera informacje o dzienniku ustaw
        /// </summary>
        public Boolean HasValue
        {
            get
            {
                // Publication data counts as present when either the position or the issue number
                // is non-zero. The year and names are not checked.
                return Position != 0 || Number != 0;
            }
        }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }

        /// <summary>
        /// Formats a journal reference. With year 2010, number 5 and position 12 it gives
        /// "(ShortName z 2010 r. Nr 5, poz. 12)". A zero number leaves out the "Nr" part:
        /// "(ShortName z 2010 r. poz. 12)".
        /// </summary>
        public override string ToString()
        {
            String s = "(" + ShortName + " z " + Year.ToString() + " r. ";

            if (Number != 0)
                s += "Nr " + Number.ToString() + ", ";

            s += "poz. " + Position.ToString() + ")";

            return s;
        }
    }

    /// <summary>
    /// Klasa opisu słów kluczowych jednostki redakcyjnej
    /// </summary>
    public class MarkKeywords : ZipxXmlBaseCollection<MarkKeyword>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public MarkKeywords()
        { }

        /// <summary>
        /// Dodaje słowo
        /// </summary>
        /// <param name="guid">Identyfikator słowa</param>
        /// <param name="text">Tekst słowa kluczowego</param>
        /// <returns>Obiekt słowa kluczowego</returns>
        public MarkKeyword Add(Guid guid, String text, MarkKeywords keywords)
        {
            // The keyword guid acts as a unique key. If it is already present, the existing
            // keyword is returned and the text and keywords arguments are ignored.
            if (!KeywordExists(guid))
            {
                var mk = new MarkKeyword
                    {
                        Guid = guid,
                        Keywords = keywords,
                        Text = text
                    };

                list.Add(mk);

                return mk;
            }
            else
            {
                return list.Where(x => x.Guid == guid).FirstOrDefault();
            }
        }

        /// <summary>
        /// Sprawdza czy słowo istnieje
        /// </summary>
        /// <param name="guid">Identyfikator</param>
        /// <returns>Informacja czy słowo istnieje</returns>
        public Boolean KeywordExists(Guid guid)
        {
            // An empty or missing list means no keyword exists.
            if (list.IsNotNull() && list.Count > 0)
            {
                return list.Where(x => x.Guid == guid).Count() > 0;
            }

            return false;
        }

        /// <summary>
        /// Importuje starego XML-a do nowego formatu
        /// </summary>
        /// <param name="xml">Stary XML</param>
        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                foreach (XElement e in xml.Elements())
                {
                    MarkKeyword item = new MarkKeyword();
                    item.LoadXml(e);
                    list.Add(item);
                }
            }
        }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }

    /// <summary>
    /// Klasa pojedynczego słowa kluczowego
    /// </summary>
    public class MarkKeyword : ZipxXmlBase
    {
        /// <summary>
        /// Guid słowa
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// Tekst kluczowy
        /// </summary>
        public String Text { get; set; }

        /// <summary>
        /// Pobiera klasę kolekcji słów kluczowych <see cref="MarkKeywords"/>
        /// </summary>
        public MarkKeywords Keywords { get; set; }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }

    /// <summary>
    /// Klasa kolekcji zmian cechy dokumentu funkcjonalnego
    /// </summary>
    public class MarkModifications : ZipxXmlBaseCollection<MarkModification>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public MarkModifications()
        { }

        public MarkModifications Add(Boolean isFirst, DateTime when, String who)
        {
            // Entries are only appended, so the list keeps the order of the calls. Nothing
            // enforces that only one entry has IsFirst set.
            list.Add(new MarkModification { IsFirst = isFirst, When = when, Who = who });

            return this;
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                foreach (XElement e in xml.Elements())
                {
                    MarkModification item = new MarkModification();
                    item.LoadXml(e);
                    list.Add(item);
                }
            }
        }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }

    /// <summary>
    /// Klasa opisu informacji o zmianach cechy dokumentu
    /// </summary>
    public class MarkModification : ZipxXmlBase
    {
        /// <summary>
        /// Określa czy jest to pierwsze utworzenie dzieła prawnego
        /// </summary>
        [Description("Utworzenie")]
        public Boolean IsFirst { get; set; }

        /// <summary>
        /// Pobiera kiedy zostało dokonane zmiany nad dokumentem
        /// </summary>
        [Description("Data modyfikacji")]
        public DateTime When { get; set; }

        /// <summary>
        /// Pobiera  kto dokonał zmiany nad dokumentem
        /// </summary>
        [Description("Użytkownik")]
        public String Who { get; set; }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }

    /// <summary>
    /// Klasa opisu chrakterystyki powiązania z projektem Eureka
    /// </summary>
    public class MarkBinding : ZipxXmlBase
    {
        private const String FROM = "from";
        private const String TO = "to";
        private const String RETROSPECTIVE = "retrospective";
        private const String RULE = "rule";

        /// <summary>
        /// Pobiera lub ustawia część od której akt wchodzi w życie
        /// </summary>
        public DateTime From { get; set; }

        /// <summary>
        /// Pobiera lub ustawia część od której akt wychodzi z życia
        /// </summary>
        public DateTime To { get; set; }

        /// <summary>
        /// Pobiera lub ustawia część wsteczną od której akt wchodzi w życie
        /// </summary>
        public DateTime Retrospective { get; set; }

        /// <summary>
        /// Pobiera lub ustawia regułę
        /// </summary>
        public Int32 Rule { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public MarkBinding()
        {
            // A new binding starts with rule 14 rather than 0. Loaded XML may replace this value.
            Rule = 14;
        }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }

    /// <summary>
    /// Klasa opisu charakterystyk procesu powstania dokumentu funkcjonalnego
    /// </summary>
    public class MarkStatuses : ZipxXmlBaseCollection<MarkStatus>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public MarkStatuses()
        {
        }

        /// <summary>
        /// Dodaje statut dokumentu
        /// </summary>
        /// <param name="type">Typ statusu</param>
        /// <param name="when">W aktualnej dacie pracy dokumentu</param>
        /// <param name="who">Użytkownik systemu</param>
        public void Add(MarkStatusType type, DateTime when, String who)
        {
            // Statuses are appended in call order, and the same type may appear more than once.
            list.Add(new MarkStatus { Type = type, When = when, Who = who });
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            // Each child element of the old-format XML becomes one status entry, in document
            // order.
            foreach (XElement e in xml.Elements())
            {
                MarkStatus item = new MarkStatus();
                item.LoadXml(e);
                list.Add(item);
            }
        }

        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }

    /// <summary>
    /// Klasa opisu etapu procesu powstania dokumentu funkcjonalnego
    /// </summary>
    public class MarkStatus : ZipxXmlBase
    {
        /// <summary>
        /// Pobiera lub ustawia typ etapu procesu powstawania dokumentu
        /// </summary>
        public MarkStatusType Type { get; set; }

        /// <summary>
        /// Pobiera lub ustawia kiedy etap powstał.
        /// </summary>
        public DateTime When { get; set; }

        /// <summary>
        /// Pobiera lub ustawia kto powodował, utworzył etap pracy nad dokumentem.
        /// </summary>
        public String Who { get; set; }

        /// <summary>
        /// Pobiera nazwę elementu XML.
        /// </summary>
        /// <param name="localName">Nazwa elementu w XML.</param>
        /// <returns>Nazwa elementu lokalizacji.</returns>
        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }
}
