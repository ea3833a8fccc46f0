/*
 * Declares the fixed catalogue of official journals the program works with. Each one is an enum
 * member whose attributes hold its short name, genitive name, symbol, voivodeship, journal type,
 * description and publish address. The enum holds no logic, so this data can only be reached by
 * reading the attributes off each member's field. Numeric values group the journals: 0–15 are the
 * voivodeship journals, 59 is a demo entry, 100–108 are central offices, and 200–236 are
 * ministerial and other journals. Values 237–244 are selection, export and fallback markers that
 * carry no attributes, and one member aliases 235, so two names share that value.
 */
using System.ComponentModel;
using Solmeren.Common.Attributes;

namespace Solmeren.Common.Enumerations
{
    /// <summary>
    /// The underlying type is int by default. Members 0–15 take their values from declaration order
    /// alone, so inserting, removing or reordering any of the first sixteen shifts every later
    /// voivodeship value and breaks any stored number. From the demo entry on, every value is
    /// explicit. Because DOLNOSLASKI is first and equals 0, default(OfficialJournal) and any unset
    /// field of this type read as DOLNOSLASKI, not NoneSelected.
    /// </summary>
    public enum OfficialJournal
    {
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Dolnośląskiego"),
        GenetiveName("Województwa Dolnośląskiego"),
        Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Dol."),
        Symbol("WDU_D"),
        Voivodeship(Enumerations.Voivodeship.DOLNOSLASKIE),
        JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY),
        Description("Dziennik Urzędowy Województwa Dolnośląskiego"),
        PublishAddress("http://edzienniki.duw.pl/duw")]
        DOLNOSLASKI,

        /// <summary>
        /// Voivodeship symbols are WDU_ plus one letter, and that letter does not follow the member
        /// name: KUJAWSKO_POMORSKI carries WDU_C. Mapping a symbol back to a member therefore means
        /// reading the Symbol attribute, not building the symbol from the name.
        /// </summary>
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Kujawsko-Pomorskiego"),
        GenetiveName("Województwa Kujawsko-Pomorskiego"),
        Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Kuj.Pom."),
        Symbol("WDU_C"),
        Voivodeship(Enumerations.Voivodeship.KUJAWSKO_POMORSKIE),
        JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY),
        Description("Dziennik Urzędowy Województwa Kujawsko-Pomorskiego"),
        PublishAddress("http://edzienniki.bydgoszcz.uw.gov.pl")]
        KUJAWSKO_POMORSKI,

        /// <summary>
        /// LUBELSKI is 2. Each of the sixteen voivodeship members names its own Voivodeship value,
        /// one to one, so a filter by voivodeship over this block alone finds exactly one member
        /// per voivodeship.
        /// </summary>
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Lubelskiego"),
        GenetiveName("Województwa Lubelskiego"),
        Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Lubel."),
        Symbol("WDU_L"),
        Voivodeship(Enumerations.Voivodeship.LUBELSKIE),
        JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY),
        Description("Dziennik Urzędowy Województwa Lubelskiego"),
        PublishAddress("http://edziennik.lublin.uw.gov.pl")]
        LUBELSKI,

        /// <summary>
        /// All sixteen voivodeship members share JournalType WOJEWODZKI_DZIENNIK_URZEDOWY, and so
        /// does the demo entry at 59. A filter on that journal type alone therefore yields
        /// seventeen members, not sixteen.
        /// </summary>
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Lubuskiego"),
        GenetiveName("Województwa Lubuskiego"),
        Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Lubus."),
        Symbol("WDU_F"),
        Voivodeship(Enumerations.Voivodeship.LUBUSKIE),
        JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY),
        Description("Dziennik Urzędowy Województwa Lubuskiego"),
        PublishAddress("http://dzienniki.luw.pl")]
        LUBUSKI,

        /// <summary>
        /// LODZKI is 4 only because it is declared after LUBUSKI, as Ł follows L in Polish. Sorting
        /// these members by their ASCII names would put LODZKI ahead of LUBELSKI and LUBUSKI,
        /// moving it to 2 and shifting both of those up by one.
        /// </summary>
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Łódzkiego"),
        GenetiveName("Województwa Łódzkiego"),
        Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Łódz."),
        Symbol("WDU_E"),
        Voivodeship(Enumerations.Voivodeship.LODZKIE),
        JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY),
        Description("Dziennik Urzędowy Województwa Łódzkiego"),
        PublishAddress("http://dziennik.lodzkie.eu")]
        LODZKI,

        /// <summary>
        /// MALOPOPLSKI is 5. Enum.Parse and ToString use the member name exactly as written, so the
        /// spelling is part of any text that stores or parses this value.
        /// </summary>
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Małopolskiego"),
        GenetiveName("Województwa Małopolskiego"),
        Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Mał."),
        Symbol("WDU_K"),
        Voivodeship(Enumerations.Voivodeship.MALOPOLSKIE),
        JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY),
        Description("Dziennik Urzędowy Województwa Małopolskiego"),
        PublishAddress("http://edziennik.malopolska.uw.gov.pl")]
        MALOPOPLSKI,

        /// <summary>
        /// MAZOWIECKI is 6. Its Voivodeship, MAZOWIECKIE, is also carried by every attributed
        /// journal after the voivodeship block. A filter by Voivodeship.MAZOWIECKIE therefore
        /// returns this member together with the demo, central and ministerial journals, not one
        /// journal.
        /// </summary>
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Mazowieckiego"),
        GenetiveName("Województwa Mazowieckiego"),
        Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Maz."),
        Symbol("WDU_W"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY),
        Description("Dziennik Urzędowy Województwa Mazowieckiego"),
        PublishAddress("http://edziennik.mazowieckie.pl")]
        MAZOWIECKI,

        /// <summary>
        /// OPOLSKI is 7. The order of attributes inside the brackets carries no meaning: later
        /// blocks list them in a different order, and a lookup by attribute type finds them either
        /// way.
        /// </summary>
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Opolskiego"),
        GenetiveName("Województwa Opolskiego"),
        Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Opol."),
        Symbol("WDU_O"),
        Voivodeship(Enumerations.Voivodeship.OPOLSKIE),
        JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY),
        Description("Dziennik Urzędowy Województwa Opolskiego"),
        PublishAddress("http://duwo.opole.uw.gov.pl")]
        OPOLSKI,

        /// <summary>
        /// Values continue implicitly here: PODKARPACKI is 8, PODLASKI 9 and POMORSKI 10.
        /// </summary>
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Podkarpackiego"),
        GenetiveName("Województwa Podkarpackiego"),
        Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Podk."),
        Symbol("WDU_R"),
        Voivodeship(Enumerations.Voivodeship.PODKARPACKIE),
        JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY),
        Description("Dziennik Urzędowy Województwa Podkarpackiego"),
        PublishAddress("http://edziennik.rzeszow.uw.gov.pl")]
        PODKARPACKI,

        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Podlaskiego"),
        GenetiveName("Województwa Podlaskiego"),
        Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Podl."),
        Symbol("WDU_B"),
        Voivodeship(Enumerations.Voivodeship.PODLASKIE),
        JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY),
        Description("Dziennik Urzędowy Województwa Podlaskiego"),
        PublishAddress("http://edziennik.bialystok.uw.gov.pl")]
        PODLASKI,

        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Pomorskiego"),
        GenetiveName("Województwa Pomorskiego"),
        Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Pom."),
        Symbol("WDU_G"),
        Voivodeship(Enumerations.Voivodeship.POMORSKIE),
        JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY),
        Description("Dziennik Urzędowy Województwa Pomorskiego"),
        PublishAddress("http://edziennik.gdansk.uw.gov.pl")]
        POMORSKI,

        /// <summary>
        /// SLASKI is 11 and SWIETOKRZYSKI 12. Their member names are plain ASCII while JournalName,
        /// GenetiveName and Description keep the Polish letters, so text matching against those
        /// attributes must use the accented form.
        /// </summary>
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Śląskiego"),
        GenetiveName("Województwa Śląskiego"),
        Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Śląs."),
        Symbol("WDU_S"),
        Voivodeship(Enumerations.Voivodeship.SLASKIE),
        JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY),
        Description("Dziennik Urzędowy Województwa Śląskiego"),
        PublishAddress("http://dzienniki.slask.eu")]
        SLASKI,

        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Świętokrzyskiego"),
        GenetiveName("Województwa Świętokrzyskiego"),
        Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Święt."),
        Symbol("WDU_T"),
        Voivodeship(Enumerations.Voivodeship.SWIETOKRZYSKIE),
        JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY),
        Description("Dziennik Urzędowy Województwa Świętokrzyskiego"),
        PublishAddress("http://edziennik.kielce.uw.gov.pl")]
        SWIETOKRZYSKI,

        /// <summary>
        /// WARMINSKO_MAZURSKI is 13 and WIELKOPOLSKI 14. Compound regions keep the hyphen in their
        /// attribute strings but use an underscore in the member name.
        /// </summary>
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Warmińsko-Mazurskiego"),
        GenetiveName("Województwa Warmińsko-Mazurskiego"),
        Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0War.Maz."),
        Symbol("WDU_N"),
        Voivodeship(Enumerations.Voivodeship.WARMINSKO_MAZURSKIE),
        JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY),
        Description("Dziennik Urzędowy Województwa Warmińsko-Mazurskiego"),
        PublishAddress("http://edzienniki.olsztyn.uw.gov.pl")]
        WARMINSKO_MAZURSKI,

        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Wielkopolskiego"),
        GenetiveName("Województwa Wielkopolskiego"),
        Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Wiel."),
        Symbol("WDU_P"),
        Voivodeship(Enumerations.Voivodeship.WIELKOPOLSKIE),
        JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY),
        Description("Dziennik Urzędowy Województwa Wielkopolskiego"),
        PublishAddress("http://edziennik.poznan.uw.gov.pl")]
        WIELKOPOLSKI,

        /// <summary>
        /// ZACHODNIOPOMORSKI closes the implicit run at 15, and the next member jumps to an
        /// explicit 59. Values 16–58 name no member, so Enum.IsDefined returns false for them and
        /// (OfficialJournal)16 prints as the number 16.
        /// </summary>
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Zachodniopomorskiego"),
        GenetiveName("Województwa Zachodniopomorskiego"),
        Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Zach.Pom."),
        Symbol("WDU_Z"),
        Voivodeship(Enumerations.Voivodeship.ZACHODNIOPOMORSKIE),
        JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY),
        Description("Dziennik Urzędowy Województwa Zachodniopomorskiego"),
        PublishAddress("http://e-dziennik.szczecin.uw.gov.pl")]
        ZACHODNIOPOMORSKI,

        //---------------------------------
        // Dzienniki SOLMEREN Pro

        [JournalName("Dz. Urz. SOLMEREN PRO"),
        GenetiveName("Dziennik SOLMEREN Pro"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("SOLMEREN_DEMO"),
        JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY),
        Description("Testowy Dziennik SOLMEREN Pro"),
        PublishAddress("localhost/edziennik")]
        SOLMEREN_DEMO = 59,

        //----------------------------------

        // Dzienniki urzędów centralnych

        [JournalName("Dz. Urz. Głównego Urzędu Miar"),
        GenetiveName("Głównego Urzędu Miar"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_GUM"),
        JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH),
        Description("Główny Urząd Miar"),
        PublishAddress("")]
        GLOWNY_URZAD_MIAR = 100,

        /// <summary>
        /// GLOWNY_URZAD_MIAR (100) through WYZSZY_URZAD_GORNICZY (108) form the central-office
        /// group: nine consecutive values, all with JournalType
        /// DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH. None of them has a Category, so a Category read
        /// returns no attribute for them.
        /// </summary>
        [JournalName("Dz. Urz. Głównego Urzędu Statystycznego"),
        GenetiveName("Głównego Urzędu Statystycznego"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_GUS"),
        JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH),
        Description("Głównego Urzędu Statystyczny"),
        PublishAddress("")]
        GLOWNY_URZAD_STATYSTYCZNY = 101,

        /// <summary>
        /// Central-office symbols take the DU_ prefix and ministerial ones DUM_. The later group
        /// from 221 on also uses DU_ while being typed RESORTOWY_DZIENNIK_URZEDOWY, so the prefix
        /// alone does not identify the JournalType.
        /// </summary>
        [JournalName("Dz. Urz. Komendy Głównej Policji"),
        GenetiveName("Komendy Głównej Policji"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_KGP"),
        JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH),
        Description("Komenda Główna Policji"),
        PublishAddress("")]
        KOMENDA_GLOWNA_POLICJI = 102,

        /// <summary>
        /// Outside the voivodeship block, JournalName is GenetiveName with a "Dz. Urz. " or "Dz.
        /// Urz. Min. " prefix and plain spaces, not the no-break spaces used above.
        /// </summary>
        [JournalName("Dz. Urz. Narodowego Banku Polskiego"),
        GenetiveName("Narodowego Banku Polskiego"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_NBP"),
        JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH),
        Description("Narodowy Bank Polski"),
        PublishAddress("")]
        NARODOWY_BANK_POLSKI = 103,

        [JournalName("Dz. Urz. Urzędu Komunikacji Elektronicznej"),
        GenetiveName("Urzędu Komunikacji Elektronicznej"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_UKE"),
        JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH),
        Description("Urząd Komunikacji Elektronicznej"),
        PublishAddress("")]
        URZAD_KOMUNIKACJI_ELEKTRONICZNEJ = 104,

        [JournalName("Dz. Urz. Urzędu Lotnictwa Cywilnego"),
        GenetiveName("Urzędu Lotnictwa Cywilnego"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_ULC"),
        JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH),
        Description("Urząd Lotnictwa Cywilnego"),
        PublishAddress("")]
        URZAD_LOTNICTWA_CYWILNEGO = 105,

        [JournalName("Dz. Urz. Urzędu Ochrony Konkurencji i Konsumentów"),
        GenetiveName("Urzędu Ochrony Konkurencji i Konsumentów"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_UOK"),
        JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH),
        Description("Urząd Ochrony Konkurencji i Konsumentów"),
        PublishAddress("")]
        URZAD_OCHRONY_KONKURENCJI_I_KONSUMENTOW = 106,

        [JournalName("Dz. Urz. Urzędu Patentowego Rzeczypospolitej Polskiej"),
        GenetiveName("Urzędu Patentowego Rzeczypospolitej Polskiej"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_UPR"),
        JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH),
        Description("Urząd Patentowy Rzeczypospolitej Polskiej"),
        PublishAddress("")]
        URZAD_PATENTOWY_RZECZYPOSPOLITEJ_POLSKIEJ = 107,

        /// <summary>
        /// WYZSZY_URZAD_GORNICZY ends the central group at 108. Values 109–199 name no member, and
        /// the ministerial group restarts at 200.
        /// </summary>
        [JournalName("Dz. Urz. Wyższego Urzędu Górniczego"),
        GenetiveName("Wyższego Urzędu Górniczego"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_WUG"),
        JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH),
        Description("Wyższy Urzęd Górniczy"),
        PublishAddress("")]
        WYZSZY_URZAD_GORNICZY = 108,

        //----------------------------------
        // Dzienniki resortowe

        [JournalName("Dz. Urz. Min. Edukacji Narodowej"),
        GenetiveName("Ministra Edukacji Narodowej"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MEN"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Edukacji Narodowej"),
        PublishAddress("")]
        MINISTRA_EDUKACJI_NARODOWEJ = 200,

        /// <summary>
        /// Ministerial members run from 200 to 220 with no gaps, each with JournalType
        /// RESORTOWY_DZIENNIK_URZEDOWY and a DUM_ symbol.
        /// </summary>
        [JournalName("Dz. Urz. Min. Finansów"),
        GenetiveName("Ministra Finansów"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MF"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Finansów"),
        PublishAddress("")]
        MINISTRA_FINANSOW = 201,

        [JournalName("Dz. Urz. Min. Infrastruktury"),
        GenetiveName("Ministra Infrastruktury"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MI"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Infrastruktury"),
        PublishAddress("")]
        MINISTRA_INFRASTRUKTURY = 202,

        [JournalName("Dz. Urz. Min. Kultury i Dziedzictwa Narodowego"),
        GenetiveName("Ministra Kultury i Dziedzictwa Narodowego"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MK"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Kultury i Dziedzictwa Narodowego"),
        PublishAddress("")]
        MINISTRA_KULTURY_I_DZIEDZICTWA_NARODOWEGO = 203,

        /// <summary>
        /// Symbol DUM_KBN is not formed from the member's own initials, another case where the
        /// attribute has to be read rather than derived.
        /// </summary>
        [JournalName("Dz. Urz. Min. Nauki i Informatyzacji i Komitetu Badań Naukowych"),
        GenetiveName("Ministra Nauki i Informatyzacji i Komitetu Badań Naukowych"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_KBN"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Nauki i Informatyzacji i Komitetu Badań Naukowych"),
        PublishAddress("")]
        MINISTRA_NAUKI_I_INFORMATYZACJI_I_KOMITETU_BADAN_NAUKOWYCH = 204,

        [JournalName("Dz. Urz. Min. Obrony Narodowej"),
        GenetiveName("Ministra Obrony Narodowej"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MON"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Obrony Narodowej"),
        PublishAddress("")]
        MINISTRA_OBRONY_NARODOWEJ = 205,

        [JournalName("Dz. Urz. Min. Pracy i Polityki Społecznej"),
        GenetiveName("Ministra Pracy i Polityki Społecznej"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MPI"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Pracy i Polityki Społecznej"),
        PublishAddress("")]
        MINISTRA_PRACY_I_POLITYKI_SPOLECZNEJ = 206,

        [JournalName("Dz. Urz. Min. Sprawiedliwości"),
        GenetiveName("Ministra Sprawiedliwości"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MS"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Sprawiedliwości"),
        PublishAddress("")]
        MINISTRA_SPRAWIEDLIWOSCI = 207,

        [JournalName("Dz. Urz. Min. Skarbu Państwa"),
        GenetiveName("Ministra Skarbu Państwa"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MSP"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Skarbu Państwa"),
        PublishAddress("")]
        MINSISTRA_SKARBU_PANSTWA = 208,

        [JournalName("Dz. Urz. Min. Spraw Wewnętrznych"),
        GenetiveName("Ministra Spraw Wewnętrznych"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MSW"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Spraw Wewnętrznych"),
        PublishAddress("")]
        MINISTRA_SPRAW_WEWNETRZNYCH_I_ADMINISTRACJI = 209,

        [JournalName("Dz. Urz. Min. Spraw Zagranicznych"),
        GenetiveName("Ministra Spraw Zagranicznych"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MSZ"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Spraw Zagranicznych"),
        PublishAddress("")]
        MINISTRA_SPRAW_ZAGRANICZNYCH = 210,

        [JournalName("Dz. Urz. Min. Środowiska i Głównego Inspektora Ochrony Środowiska"),
        GenetiveName("Ministra Środowiska i Głównego Inspektora Ochrony Środowiska"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MSR"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Środowiska i Głównego Inspektora Ochrony Środowiska"),
        PublishAddress("")]
        MINISTRA_SRODOWISKA_I_GLOWNEGO_INSPEKTORA_OCHRONY_SRODOWISKA = 211,

        [JournalName("Dz. Urz. Min. Transportu i Budownictwa"),
        GenetiveName("Ministra Transportu i Budownictwa"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MTIB"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Transportu i Budownictwa"),
        PublishAddress("")]
        MINISTRA_TRANSPORTU_I_BUDOWNICTWA = 212,

        [JournalName("Dz. Urz. Min. Transportu i Gospodarki Morskiej"),
        GenetiveName("Ministra Transportu i Gospodarki Morskiej"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MTIG"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Transportu i Gospodarki Morskiej"),
        PublishAddress("")]
        MINISTRA_TRANSPORTU_I_GOSPODARKI_MORSKIEJ = 213,

        [JournalName("Dz. Urz. Min. Zdrowia"),
        GenetiveName("Ministra Zdrowia"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MZ"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Zdrowia"),
        PublishAddress("")]
        MINISTRA_ZDROWIA = 214,

        [JournalName("Dz. Urz. Min. Gospodarki"),
        GenetiveName("Ministra Gospodarki"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MG"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Gospodarki"),
        PublishAddress("")]
        MINISTRA_GOSPODARKI = 215,

        [JournalName("Dz. Urz. Min. Rozwoju Regionalnego"),
        GenetiveName("Ministra Rozwoju Regionalnego"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MRR"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Rozwoju Regionalnego"),
        PublishAddress("")]
        MINISTRA_ROZWOJU_REGIONALNEGO = 216,

        /// <summary>
        /// Symbols from here on mix in lower case (DUM_MSiT, DUM_MNiSW, DU_KPWiG), so an ordinal,
        /// case-sensitive match must use them exactly as written. Each symbol still maps to a
        /// single member when compared without case.
        /// </summary>
        [JournalName("Dz. Urz. Min. Sportu i Turystyki"),
        GenetiveName("Ministra Sportu i Turystyki"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MSiT"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Sportu i Turystyki"),
        PublishAddress("")]
        MINISTRA_SPORTU_I_TURYSTYKI = 217,

        [JournalName("Dz. Urz. Min. Nauki i Szkolnictwa Wyższego"),
        GenetiveName("Ministra Nauki i Szkolnictwa Wyższego"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MNiSW"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Nauki i Szkolnictwa Wyższego"),
        PublishAddress("")]
        MINISTRA_NAUKI_I_SZKOLNICTWA_WZSZEGO = 218,

        [JournalName("Dz. Urz. Min. Rolnictwa i Rozwoju Wsi"),
        GenetiveName("Ministra Rolnictwa i Rozwoju Wsi"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MRIRW"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Rolnictwa i Rozwoju Wsi"),
        PublishAddress("")]
        MINISTRA_ROLNICTWA_I_ROZWOJU_WSI = 219,

        /// <summary>
        /// MINISTRA_ADMINISTRACJI_I_CYFRYZACJI closes the ministry run at 220. The next group
        /// continues straight on at 221 with the same JournalType, so neither the value range nor
        /// the type separates ministries from the other offices.
        /// </summary>
        [JournalName("Dz. Urz. Min. Administracji i Cyfryzacji"),
        GenetiveName("Ministra Administracji i Cyfryzacji"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUM_MAC"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Minister Administracji i Cyfryzacji"),
        PublishAddress("")]
        MINISTRA_ADMINISTRACJI_I_CYFRYZACJI = 220,

        //--------------------------
        // Inne dzienniki resortowe i urzędy

        [JournalName("Dz. Urz. Komisji Papierów Wartościowych i Giełd"),
        GenetiveName("Komisji Papierów Wartościowych i Giełd"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_KPWiG"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Komisja Papierów Wartościowych i Giełd"),
        PublishAddress("")]
        KOMISJA_PAPIEROW_WARTOSIOWYCH_I_GIELD = 221,

        /// <summary>
        /// KOMENDA_GLOWNA_STRAZY_GRANICZNEJ (222) is typed RESORTOWY_DZIENNIK_URZEDOWY, while
        /// KOMENDA_GLOWNA_POLICJI at 102 is typed as a central office. Grouping therefore has to go
        /// by the JournalType attribute, not by how the name reads.
        /// </summary>
        [JournalName("Dz. Urz. Komendy Głównej Straży Granicznej"),
        GenetiveName("Komendy Głównej Straży Granicznej"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_SG"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Komenda Główna Straży Granicznej"),
        PublishAddress("")]
        KOMENDA_GLOWNA_STRAZY_GRANICZNEJ = 222,

        [JournalName("Dz. Urz. Głównego Inspektoratu Ochrony Środowiska"),
        GenetiveName("Głównego Inspektoratu Ochrony Środowiska"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_GIOS"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Główny Inspektorat Ochrony Środowiska"),
        PublishAddress("")]
        GLOWNY_INSPEKTORAT_OCHRONY_SRODOWIKA = 223,

        /// <summary>
        /// CENTRALNE_BIURO_ANTYKORUPCYJNEGO starts the run without JournalName. From 224 through
        /// DZIENNIK_USTAW at 236, plus the Monitor_Polski alias, thirteen members return no
        /// JournalName attribute, and only GenetiveName, Symbol, Description and the others remain.
        /// </summary>
        [GenetiveName("Centralnego Biura Antykorupcyjnego"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_CBA"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Centralne Biura Antykorupcyjnego"),
        PublishAddress("")]
        CENTRALNE_BIURO_ANTYKORUPCYJNEGO = 224,

        [GenetiveName("Komendy Głównej Państwowej Straży Pożarnej"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_PSP"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Komenda Głównea Państwowej Straży Pożarnej"),
        PublishAddress("")]
        KOMENDA_GOWNA_PANSTOWEJ_STRAZY_POZARNEJ = 225,

        /// <summary>
        /// PANSTWOWA_AGENCJA_ATOMISTYKI is 226, and the next member jumps to 228.
        /// </summary>
        [GenetiveName("Państwowej Agencji Atomistyki"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_PAA"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Państwowa Agencja Atomistyki"),
        PublishAddress("")]
        PANSTWOWA_AGENCJA_ATOMISTYKI = 226,

        /// <summary>
        /// Value 227 has no member: (OfficialJournal)227 is not defined, Enum.IsDefined returns
        /// false, and ToString gives "227".
        /// </summary>
        [GenetiveName("Komitetu Integracji Europejskiej"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_KIE"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Komitet Integracji Europejskiej"),
        PublishAddress("")]
        KOMITET_INTEGRACJI_EUROPEJSKIEJ = 228,

        [GenetiveName("Komisji Nadzoru Ubezpieczeń i Funduszy Emerytalnych"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_KNUFE"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Komisja Nadzoru Ubezpieczeń i Funduszy Emerytalnych"),
        PublishAddress("")]
        KOMISJI_NADZORU_UBEZPIECZEN_I_FUNDUSZY_EMERYTALNYCH = 229,

        [GenetiveName("Urzędu Mieszkalnictwa i Rozwoju Miast"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_UMI"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Urzędu Mieszkalnictwa i Rozwoju Miast"),
        PublishAddress("")]
        URZEDU_MIESZKALNICTWA_I_ROZWOJU_MIAST = 230,

        [GenetiveName("Zakładu Ubezpieczeń Społecznych"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_ZUS"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Zakładu Ubezpieczeń Społecznych"),
        PublishAddress("")]
        ZAKLADU_UBEZPIECZEN_SPOLECZNYCH = 231,


        /// <summary>
        /// The two EU-series members, 232 and 233, differ only in the trailing series letter of
        /// their strings and in the DUUE_L and DUUE_C symbols.
        /// </summary>
        [GenetiveName("WE i Dziennik Urzędowy UE seria L"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUUE_L"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("WE i Dziennik Urzędowy UE seria L"),
        PublishAddress("")]
        DZIENNIK_URZEDOWY_UE_SERIA_L = 232,

        [GenetiveName("WE i Dziennik Urzędowy UE seria C."),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DUUE_C"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("WE i Dziennik Urzędowy UE seria C."),
        PublishAddress("")]
        DZIENNIK_URZEDOWY_UE_SERIA_C = 233,


        /// <summary>
        /// KASY_ROLNICZEGO_UBEZPIECZENIA_SPOLECZNEGO at 234 is the last member that carries a
        /// JournalType.
        /// </summary>
        [GenetiveName("Kasy Rolniczego Ubezpieczenia Społecznego"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DU_KRUS"),
        JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY),
        Description("Kasy Rolniczego Ubezpieczenia Społecznego"),
        PublishAddress("")]
        KASY_ROLNICZEGO_UBEZPIECZENIA_SPOLECZNEGO = 234,

        /// <summary>
        /// MONIOR_POLSKI (235) shares its value and every attribute, Symbol included, with the
        /// Monitor_Polski alias declared below. Enum.ToString and Enum.GetName on 235 may return
        /// either name. Because both fields carry the same attributes, a lookup through whichever
        /// name comes back yields the same data, but a scan of fields by Symbol finds two matches.
        /// </summary>
        [GenetiveName("Monitor Polski"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("MONIOR_POLSKI"),
        Description("Monitor Polski"),
        PublishAddress("")]
        MONIOR_POLSKI = 235,

        /// <summary>
        /// Like MONIOR_POLSKI, DZIENNIK_USTAW has no JournalType attribute, so any filter by
        /// journal type skips both. After this member, only the Monitor_Polski alias carries
        /// attributes.
        /// </summary>
        [GenetiveName("Dziennik Ustaw"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("DZIENNIK_USTAW"),
        Description("Dziennik Ustaw"),
        PublishAddress("")]
        DZIENNIK_USTAW = 236,

        /// <summary>
        /// NoneSelected is an explicit 237, not 0, so it marks "no choice" only where code assigns
        /// it. Every attributed member is at or below 236 and every attributeless one at or above
        /// 237, so value &lt; NoneSelected selects exactly the journals that carry attribute data.
        /// </summary>
        NoneSelected = 237,

        // Journals the export (VELVENEX.Export) tells apart when it draws a redaction header.
        PulsMedycynyDlaLekarzy = 238,
        /// <summary>
        /// The export markers run consecutively from 238 to 242 with no attributes, so any
        /// attribute read on them, Description or Symbol included, returns nothing.
        /// </summary>
        PulsFarmacjiDlaFarmaceutow = 239,
        DziennikUrzedowSamorzaduTerytorialnego = 240,
        DziennikUrzedowWojewodz = 241,
        /// <summary>
        /// This marker ends the export run at 242, and Common resumes at 243, so 237–244 form one
        /// unbroken block of attributeless members.
        /// </summary>
        PulsRzeczyPospolitejPolitykaInformacyjnaNBP = 242,

        // Monitor Polski as VELVENEX.Editor.ZALNOLIO's AmendmentController names it.
        [GenetiveName("Monitor Polski"),
        Voivodeship(Enumerations.Voivodeship.MAZOWIECKIE),
        Symbol("MONIOR_POLSKI"),
        Description("Monitor Polski"),
        PublishAddress("")]
        Monitor_Polski = MONIOR_POLSKI,

        // The journal VELVENEX.Editor.ZALNOLIO's amendment controllers fall back to when the act names none, or one not listed.
        Common = 243,
        /// <summary>
        /// Other (244) is the highest value. Any stored int above it, below 0, or in the gaps
        /// 16–58, 60–99, 109–199 and 227 casts to this enum without error yet matches no member.
        /// </summary>
        Other = 244
    }
}
