/*
 * String constants naming the kinds of legal act, each a lowercase ASCII word or hyphen-joined
 * phrase with Polish diacritics left out, for use wherever a type name is written or compared as
 * text. No two constants share a value. Because they are const, the values are copied into each
 * calling assembly at compile time, so changing one means rebuilding those callers too, or old and
 * new spellings will meet.
 */
namespace Solmeren.Common.Enumerations.LegalAct {
    public static class LegalActTypeName {
        public const string ZARZADZENIE_PORZADKOWE = "zarzadzenie-porzadkowe";
        public const string USTAWA = "ustawa";
        public const string ROZPORZADZENIE = "rozporzadzenie";
        /// <summary>
        /// Several values begin with another whole value, such as rozporzadzenie and
        /// rozporzadzenie-porzadkowe or umowa and umowa-miedzynarodowa, so a prefix or StartsWith
        /// test would match the shorter type for both; only whole-string comparison keeps them
        /// apart.
        /// </summary>
        public const string ROZPORZADZENIE_PORZADKOWE = "rozporzadzenie-porzadkowe";
        public const string UCHWALA = "uchwala";
        public const string ZARZADZENIE = "zarzadzenie";
        public const string INFORMACJA = "informacja";
        public const string KOMUNIKAT = "komunikat";
        public const string DECYZJA = "decyzja";
        public const string OSWIADCZENIE = "oswiadczenie";
        public const string POSTANOWIENIE = "postanowienie";
        public const string WYROK = "wyrok";
        public const string POROZUMIENIE = "porozumienie";
        public const string OGLOSZENIE = "ogloszenie";
        public const string OBWIESZCZENIE = "obwieszczenie";
        public const string ANEKS = "aneks";
        public const string STATUT = "statut";
        public const string SPRAWOZDANIE = "sprawozdanie";
        public const string PROTOKOL = "protokol";
        public const string UMOWA = "umowa";
        /// <summary>
        /// Two values extend porozumienie with a suffix, this one and porozumienie-komunalne, so
        /// three types share that start and need exact comparison to be told apart.
        /// </summary>
        public const string POROZUMIENIE_MIEDZYGMINNE = "porozumienie-miedzygminne";
        public const string LICENCJA = "licencja";
        public const string UCHWALA_BUDZETOWA_2010 = "uchwala-budzetowa-2010";
        public const string ROZSTRZYGNIECIE_NADZORCZE = "rozstrzygniecie-nadzorcze";
        public const string ZARZADZENIE_WEWNETRZNE = "zarzadzenie-wewnetrzne";
        public const string POROZUMIENIE_KOMUNALNE = "porozumienie-komunalne";
        public const string ZESTAWIENIE = "zestawienie";
        public const string INSTRUKCJA = "instrukcja";
        public const string WYTYCZNE = "wytyczne";
        public const string ROZKAZ = "rozkaz";
        public const string REGULAMIN = "regulamin";
        public const string KOMENTARZ = "komentarz";
        public const string INTERPRETACJA = "interpretacja";
        public const string OPINIA_PRAWNA = "opinia-prawna";
        public const string APEL = "apel";
        public const string DEKLARACJA = "deklaracja";
        public const string DEKRET = "dekret";
        public const string DOKUMENT = "dokument";
        public const string ZAWIADOMIENIE = "zawiadomienie";
        public const string KARTA = "karta";
        public const string KONWENCJA = "konwencja";
        public const string LISTA = "lista";
        public const string OKOLNIK = "okolnik";
        public const string ORZECZENIE = "orzeczenie";
        public const string PISMO_OKOLNE = "pismo-okolne";
        public const string PLAN = "plan";
        public const string RAPORT = "raport";
        public const string REZOLUCJA = "rezolucja";
        public const string SKARGA = "skarga";
        public const string SPROSTOWANIE = "sprostowanie";
        public const string STANOWISKO = "stanowisko";
        public const string TRAKTAT = "traktat";
        public const string UKLAD = "uklad";
        public const string UMOWA_MIEDZYNARODOWA = "umowa-miedzynarodowa";
        public const string WYJASNIENIE = "wyjasnienie";
        public const string WYKAZ = "wykaz";
        public const string ZALECENIE = "zalecenie";
    }
}
