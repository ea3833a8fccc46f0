using System.ComponentModel;
using Solmeren.Common.Attributes;

namespace Solmeren.Common.LegalActXml.Enumerations {
    /// <summary>
    /// Znaczniki dostępne w dokumencie - jednostki redakcyjne.
    /// </summary>
    public enum RedactionalUnit {
        /// <summary>
        /// Część
        /// </summary>
        [NumberPattern("^(Część|CZĘŚĆ)(\\s+)?(M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3}))([0-9]+)?(\\.)?")]
        [Description("Część")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", IsRoman = true, AmendmentName = "Część", AmendmentShortName = "części")]
        [Solmeren.Common.Attributes.ElementName("czesc")]
        Czesc,
        /// <summary>
        /// KSIĘGA
        /// </summary>
        [Description("Księga")]
        [Solmeren.Common.Attributes.ElementName("ksiega")]
        [NumberPattern("^(Księga|KSIĘGA)(\\s+)?(M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3}))([0-9]+)?(\\.)?")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", IsRoman = true, AmendmentName = "Księga", AmendmentShortName = "księdze")]
        Ksiega,
        /// <summary>
        /// TYTUŁ
        /// </summary>
        [Solmeren.Common.Attributes.ElementName("tyt")]
        [Description("Tytuł")]
        [NumberPattern("^(Tytuł|TYTUŁ)(\\s+)?(M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3}))([0-9]+)?(\\.)?")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", IsRoman = true, AmendmentName = "Tytuł", AmendmentShortName = "tyt.")]
        Tytul,
        /// <summary>
        /// DZIAŁ
        /// </summary>
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", IsRoman = true, AmendmentName = "Dział", AmendmentShortName = "dziale")]
        [Description("Dział")]
        [NumberPattern("^(Dział|DZIAŁ)(\\s+)?(M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3}))([0-9]+)?(\\.)?")]
        [Solmeren.Common.Attributes.ElementName("dzial")]
        Dzial,
        /// <summary>
        /// ODDZIAŁ
        /// </summary>
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", AmendmentName = "Oddział", AmendmentShortName = "oddziale")]
        [Solmeren.Common.Attributes.ElementName("oddzial")]
        [NumberPattern("^(Oddział|ODDZIAŁ)(\\s+)?(M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3}))([0-9]+)?(\\.)?")]
        [Description("Oddział")]
        Oddzial,
        /// <summary>
        /// ROZDZIAŁ
        /// </summary>
        [NumberPattern("^(Rozdział|ROZDZIAŁ)(\\s+)?(M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3}))([0-9]+)?(\\.)?")]
        [Solmeren.Common.Attributes.ElementName("rozdzial")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", AmendmentName = "Rozdział", AmendmentShortName = "rozdz.")]
        [Description("Rozdział")]
        Rozdzial,
        /// <summary>
        /// PARAGRAF
        /// </summary>
        [Description("Paragraf")]
        [NumberFormat(Prefix = "§", Postfix = ".", AmendmentName = "§", AmendmentShortName = "§")]
        [Solmeren.Common.Attributes.ElementName("paragraf")]
        [NumberPattern("(^\\§\\s?(?<numer>[0-9]+\\w?)\\.?)")]
        Paragraf,

        /// <summary>
        /// ARTYKUŁ
        /// </summary>
        [Description("Artykuł")]
        [Solmeren.Common.Attributes.ElementName("artykul")]
        [NumberPattern("(^Art\\.\\s?(?<numer>[0-9]+\\w?)\\.?)")]
        [NumberFormat(Prefix = "Art.", Postfix = ".", AmendmentName = "art.", AmendmentShortName = "art.")]
        Artykul,
        /// <summary>
        /// Litera
        /// </summary>
        [NumberPattern("(^(?<numer>[a-z]+\\w?)(\\)))")]
        [NumberFormat(Postfix = ")", AmendmentName = "lit.", AmendmentShortName = "lit.")]
        [Solmeren.Common.Attributes.ElementName("litera")]
        [Description("Litera")]
        Litera,

        /// <summary>
        /// Tiret
        /// </summary>
        [Solmeren.Common.Attributes.ElementName("tiret")]
        [NumberPattern("(^-)")]
        [NumberFormat(Value = "-", AmendmentName = "tiret", AmendmentShortName = "tir.")]
        [Description("Tiret")]
        Tiret,
        /// <summary>
        /// Punkt
        /// </summary>
        [Solmeren.Common.Attributes.ElementName("punkt")]
        [NumberFormat(Postfix = ")", AmendmentName = "pkt.", AmendmentShortName = "pkt.")]
        [Description("Punkt")]
        [NumberPattern("(^(?<numer>[0-9]+\\w?)(\\)))")]
        Punkt,
        /// <summary>
        /// Ustęp
        /// </summary>
        [NumberFormat(Postfix = ".", AmendmentName = "ust.", AmendmentShortName = "ust.")]
        [Description("Ustęp")]
        [Solmeren.Common.Attributes.ElementName("ustep")]
        [NumberPattern("(^(?<numer>[0-9]+\\w?)(\\.))")]
        Ustep,
        /// <summary>
        /// Przypis
        /// </summary>
        [Solmeren.Common.Attributes.ElementName("przypis")]
        [NumberFormat(Postfix = ")")]
        [Description("Przypis")]
        Przypis,
        /// <summary>
        /// Podstawa Prawna
        /// </summary>
        [Description("Podstawa prawna")]
        [Solmeren.Common.Attributes.ElementName("podstawa-prawna")]
        PodstawaPrawna,
        /// <summary>
        /// Załącznik
        /// </summary>
        [Description("Załącznik")]
        [Solmeren.Common.Attributes.ElementName("zalacznik")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", AmendmentName = "Załącznik", AmendmentShortName = "załączniku")]
        Zalacznik,
        /// <summary>
        /// Załącznik binarny
        /// </summary>
        [Solmeren.Common.Attributes.ElementName("zalacznik_bin")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", AmendmentName = "Załącznik", AmendmentShortName = "załączniku")]
        [Description("Zalacznik binarny")]
        ZalacznikBinarny,

        /// <summary>
        /// Załącznik wyspa
        /// </summary>
        [Solmeren.Common.Attributes.ElementName("zalacznik")]
        [Description("Wyspa")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", AmendmentName = "Załącznik", AmendmentShortName = "załączniku")]
        ZalacznikWyspa,
        /// <summary>
        /// Obraz
        /// </summary>
        [Description("Obraz")]
        [Solmeren.Common.Attributes.ElementName("obraz")]
        Obraz,
        /// <summary>
        /// Tytuł
        /// </summary>
        [Solmeren.Common.Attributes.ElementName("tytul")]
        [Description("Tytuł")]
        SubTytul,
        /// <summary>
        /// Śródtytuł
        /// </summary>
        [Description("Śródtytuł")]
        [Solmeren.Common.Attributes.ElementName("srodtytul")]
        Subtitle,
        /// <summary>
        /// Tabela
        /// </summary>
        [Solmeren.Common.Attributes.ElementName("tabela")]
        [Description("Tabela")]
        [NumberFormat(AmendmentName = "Tabela", AmendmentShortName = "tabeli")]
        Tabela,
        /// <summary>
        /// Komentarz
        /// </summary>
        [Solmeren.Common.Attributes.ElementName("komentarz")]
        [Description("Komentarz")]
        [NumberFormat(Prefix = "Komentarz:", AmendmentName = "Komentarz", AmendmentShortName = "komentarzu")]
        Komentarz,
        /// <summary>
        /// Podpis
        /// </summary>
        [Description("Podpis")]
        [Solmeren.Common.Attributes.ElementName("podpis")]
        Podpis,
        /// <summary>
        /// Kontrasygnata
        /// </summary>
        [Solmeren.Common.Attributes.ElementName("kontrasygnata")]
        [Description("Kontrasygnata")]
        Kontrasygnata,
        /// <summary>
        /// W porozumieniu
        /// </summary>
        [Solmeren.Common.Attributes.ElementName("w-porozumieniu")]
        [Description("W porozumieniu")]
        WPorozumieniu,
        /// <summary>
        /// Za zgodność z oryginałem
        /// </summary>
        [Description("Za zgodność z oryginałem")]
        [Solmeren.Common.Attributes.ElementName("zgodnosc-z-oryginalem")]
        ZgodnoscZOryginalem,
        /// <summary>
        /// Preambula
        /// </summary>
        [Description("Preambuła")]
        [Solmeren.Common.Attributes.ElementName("preambula")]
        Preambula,
        /// <summary>
        /// Wielka litera
        /// </summary>
        [Solmeren.Common.Attributes.ElementName("wielka-litera")]
        [Description("Wielka litera")]
        [NumberFormat(Postfix = ".", AmendmentName = "lit.", AmendmentShortName = "lit.")]
        WielkaLitera,
        /// <summary>
        /// Cyfra rzymska
        /// </summary>
        [Description("Cyfra rzymska")]
        [Solmeren.Common.Attributes.ElementName("cyfra-rzymska")]
        [NumberFormat(Postfix = ".", AmendmentName = "lit.", AmendmentShortName = "lit.")]
        CyfraRzymska,
        /// <summary>
        /// Akapit
        /// </summary>
        [Solmeren.Common.Attributes.ElementName("akapit")]
        [Description("Akapit")]
        Akapit,
        /// <summary>
        /// Blok.
        /// </summary>
        [Description("Blok")]
        [Solmeren.Common.Attributes.ElementName("blok")]
        Blok,
        /// <summary>
        /// Cytowanie.
        /// </summary>
        [Solmeren.Common.Attributes.ElementName("cytowanie")]
        [Description("Cytowanie")]
        Cytowanie,
        /// <summary>
        /// Znacznik nowelizacyjny
        /// </summary>
        [Solmeren.Common.Attributes.ElementName("znacznik-nowelizacyjny")]
        [Description("Znacznik nowelizacyjny")]
        ZnacznikNowelizacyjny,
        /// <summary>
        /// Kolekcja deklaracji politycznych.
        /// </summary>
        [Solmeren.Common.Attributes.ElementName("podpisy")]
        [Description("Podpisy")]
        Podpisy,

        /// <summary>
        /// Organ kolegialny potwiedzający rozstrzygnięcia.
        /// </summary>
        [Description("Organ kolegialny")]
        [Solmeren.Common.Attributes.ElementName("organ-poswiadczajacy")]
        OrganPoswiadczajacy,
        /// <summary>
        /// Treść przypisów.
        /// </summary>
        [Description("Treść Przypisów")]
        [Solmeren.Common.Attributes.ElementName("tresc-przypisow")]
        TrescPrzypisow,
        /// <summary>
        /// Treść przypisu.
        /// </summary>
        [Solmeren.Common.Attributes.ElementName("tresc-przypisu")]
        [Description("Treść Przypisu")]
        TrescPrzypisu,

        /// <summary>
        /// Uzasadnienie.
        /// </summary>
        [NumberFormat(AmendmentName = "Uzasadnienie", AmendmentShortName = "uzasadnieniu")]
        [Description("Uzasadnienie")]
        [Solmeren.Common.Attributes.ElementName("uzasadnienie")]
        Uzasadnienie,

        /// <summary>
        /// Wyspa
        /// </summary>
        [Description("Wyspa")]
        [Solmeren.Common.Attributes.ElementName("wyspa")]
        Wyspa,

        /// <summary>
        /// Pauza
        /// </summary>
        [Description("Pauza")]
        [Solmeren.Common.Attributes.ElementName("pauza")]
        [NumberPattern("(^–)")]
        [NumberFormat(Value = "–", AmendmentName = "pauza", AmendmentShortName = "pauza")]
        Pauza,

        Typing,

        // Units the export (VELVENEX.Export) names in English that have no Polish member above.
        Pro,
        Liquid,
        InisgitaPar,
        Hearing,
        PreConstitutionSubject,
        PreConstitutionSentence,

        [Description("Ocena skutków regulacji")]
        Regeneration,

        [Description("Podwójne tiret")]
        DoubleDash,

        // The number a pauza gets when it has none.
        [NumberFormat(Value = "–")]
        PointWithBracket,

        // Markers of tiret levels in legislator formatting mode.
        [NumberFormat(Value = "–")]
        Pauzatiret,
        [NumberFormat(Value = "– –")]
        Czterokatiret,
        [NumberFormat(Value = "– – –")]
        TrojkatiretOznaczenia,
        [NumberFormat(Value = "– – – –")]
        Ósemkatiret,
        [NumberFormat(Value = "– – – – –")]
        Pietatiret,

        // Names the table of contents (VELVENEX.Editor.Core's TableOfContent*) uses: the units it shows, by English name,
        Part, Book, Title, LongTitle, Division, Subdivision, Chapter, Paragraph, Article, Subparagraph, Point, Letter,
        Preambule, LegalBase, Annex, BinaryAnnex, DescriptiveAnnex, Appendix, Justification, Citation, Table,
        AttachmentSignature, ChangingSignature,
        // and the XML elements it walks, by element name (ust, pkt, lit, tir are ustep, punkt, litera, tiret).
        [ElementName("ustep")] ust, [ElementName("punkt")] pkt, [ElementName("litera")] lit, [ElementName("tiret")] tir,
        czesc, dzial, rozdzial, oddzial, paragraf, artykul, akapit, tabela, zalacznik, uzasadnienie, cz,
        jednostkaRedakcyjnaWyliczenia, statdef, statobj, redakcjaUzasadnienia,
        // The deeper tiret levels of the editor (VELVENEX.Editor.Core's dash units), by their XML elements.
        [Description("Podwójne tiret")]
        [ElementName("podwojne-tiret")]
        [NumberPattern("^((-|–)(\\s)?){2}")]
        PodwojneTiret,
        [Description("Potrójne tiret")]
        [ElementName("potrojne-tiret")]
        [NumberPattern("^((-|–)(\\s)?){3}")]
        PotrojneTiret,
        [Description("Poczwórne tiret")]
        [ElementName("poczworne-tiret")]
        [NumberPattern("^((-|–)(\\s)?){4}")]
        PoczworneTiret,
        [Description("Popiątne tiret")]
        [ElementName("popiatne-tiret")]
        [NumberPattern("^((-|–)(\\s)?){5}")]
        PopiatneTiret,
        // The formatting area the editor's XML nesting (VELVENEX.Editor.Core) steps over between a unit and the one before it.
        FormattingArea,
        // Units the ZALNOLIO source document tree (VELVENEX.Editor.ZALNOLIO) offers neither for change nor
        // repeal, and the spreadsheet attachment.
        [Description("Wprowadzenie")]
        [ElementName("wprowadzenie")]
        Intro,
        UnitAdd, InterChanged, DifferenceFormula, DifferenceFormulaAmendment, Spreadsheet,
        // A unit of a consolidation change whose element name is empty (VELVENEX.Editor.ZALNOLIO's ConsolidationChangeItemInfo).
        NotDefined,
        // An appendix unit tested by VELVENEX.Editor.ZALNOLIO's AmendmentCommons alongside the attachments.
        appendix2,
        // The sub-point element and the fallback for any other element name, as the VELVENEX.Editor.ZALNOLIO
        // GroupAndSort units read them.
        podpunkt, Inny,
        // Units the ZALNOLIO amendment controllers (VELVENEX.Editor.ZALNOLIO) tell apart: the opening part of an act, an amendment
        // (numbered by letters) and the parts of an attachment.
        [Description("Przyczółek")]
        Przyczolek,
        [Description("Poprawka")]
        Poprawka,
        [Description("Numer załącznika")]
        NumerZalacznika,
        [Description("Tytuł załącznika")]
        TytulZalacznika,
        [Description("Nagłówek załącznika")]
        NaglowekZalacznika,
        [Description("Treść załącznika")]
        TrescZalacznika,
        // The number the dash closing an amendment gets (VELVENEX.Editor.ZALNOLIO's TrackingChangesAmendmentController): a tiret's dash.
        [NumberFormat(Value = "-")]
        AmendmentDashMark,
        // Units VELVENEX.Editor.ZALNOLIO's ConsolidationController words in the feminine, beside Chapter and Paragraph.
        AppendixSection, Section,
        // Units the tracking-changes code names that no element has: the record of an attachment opened for
        // editing (VELVENEX.Editor.Core's BinaryAttachmentControl) and a unit the ad-hoc change report leaves
        // out of "treść usunięto" (VELVENEX.Export).
        [Description("Edycja załącznika")]
        Task,
        Rub,
        // Other names VELVENEX.Editor.ZALNOLIO gives the editor's deeper tiret levels and the preamble: the same units.
        [Description("Podwójne tiret")]
        [ElementName("podwojne-tiret")]
        [NumberPattern("^((-|–)(\\s)?){2}")]
        TiretDwukropek = PodwojneTiret,
        [Description("Potrójne tiret")]
        [ElementName("potrojne-tiret")]
        [NumberPattern("^((-|–)(\\s)?){3}")]
        TiretTrzykropek = PotrojneTiret,
        [Description("Poczwórne tiret")]
        [ElementName("poczworne-tiret")]
        [NumberPattern("^((-|–)(\\s)?){4}")]
        TiretCzterykropek = PoczworneTiret,
        [Description("Popiątne tiret")]
        [ElementName("popiatne-tiret")]
        [NumberPattern("^((-|–)(\\s)?){5}")]
        TiretPiecDwukropek = PopiatneTiret,
        [Description("Preambuła")]
        [Solmeren.Common.Attributes.ElementName("preambula")]
        Preamble = Preambula,
    }
}
