/*
 * Lists the kinds of legal act and gives each member its Polish wording as attributes: Description
 * holds the singular name, Category and PluralName hold headings, Accusative holds one more form,
 * and Amendment holds declined forms, a verb and set phrases. Each kind has two identifiers, and
 * they differ for multi-word kinds because ElementName uses hyphens while EnumMember uses
 * underscores: porozumienie_miedzygminne becomes "porozumienie-miedzygminne" in one and
 * "porozumienie_miedzygminne" in the other. Under the DataContract, DataContractSerializer writes
 * a value as its EnumMember string, not as an integer. Changing a Value string therefore breaks
 * data already serialized, even when the numbering stays the same.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Solmeren.Common.Enumerations.LegalAct 
{
	using System.ComponentModel;
	using Solmeren.Common.Attributes;

	/// <summary>
	/// Member values are implicit and sequential: ustawa is 0, rozporzadzenie 1, uchwala 2, and so
	/// on down the list. Inserting, removing or reordering a member renumbers every member after
	/// it, so any stored or transmitted integer would then name a different kind. New kinds belong
	/// at the end.
	/// </summary>
	[DataContract(Name = "LegalActType ", Namespace = "http://schema.legalacts.example/common/2012/09/18/")]
	public enum LegalActType
	{
        /// <summary>
        /// Rodzaj aktu prwanego: Ustawa
        /// </summary>
		[Description("Ustawa")]
		[Category("Ustawy")]
        [Amendment(
            Name = "ustawie", PluralName = "ustaw", GenitiveName = "ustawy", AblativeName = "ustawą", VerbName = "",
            BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku"
            )]
        [ElementName("ustawa")]
        [PluralName("Ustawy")]
        [Accusative("ustawę")]
        [EnumMember(Value = "ustawa")]
		ustawa = 0,

        /// <summary>
        /// Rodzaj aktu prwanego: Rozporządzenie
        /// </summary>
		[Accusative("rozporządzenie")]
        [PluralName("Rozporządzenia")]
        [ElementName("rozporzadzenie")]
		[Description("Rozporządzenie")]
		[Category("Rozporządzenia")]
        [Amendment(
            Name = "rozporządzeniu", PluralName = "rozporządzeń", GenitiveName = "rozporządzenia", AblativeName = "rozporządzeniem", VerbName = "rozporządza",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
		[EnumMember(Value = "rozporzadzenie")]
		rozporzadzenie,

        /// <summary>
        /// Rodzaj aktu prwanego: Uchwała
        /// </summary>
        [Description("Uchwała")]
		[Category("Uchwały")]
        [Accusative("uchwałę")]
        [PluralName("Uchwały")]
        [ElementName("uchwala")]
        [Amendment(
            Name = "uchwale", PluralName = "uchwał", GenitiveName = "uchwały", AblativeName = "uchwałą", VerbName = "uchwala",
            BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku"
            )]
		[EnumMember(Value = "uchwala")]
		uchwala,

        /// <summary>
        /// Rodzaj aktu prwanego: Zarządzenie
        /// </summary>
		[Description("Zarządzenie")]
		[PluralName("Zarządzenia")]
        [ElementName("zarzadzenie")]
        [Accusative("zarządzenie")]
		[Category("Zarządzenia")]
        [Amendment(
            "zarządzeniu", PluralName = "zarządzeń", GenitiveName = "zarządzenia", AblativeName = "zarządzeniem", VerbName = "zarządza",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "zarzadzenie")]
		zarzadzenie,

        /// <summary>
        /// Rodzaj aktu prwanego: Informacja
        /// </summary>
		[Description("Informacja")]
		[Category("Informacji")]
        [Accusative("informację")]
        [PluralName("Informacje")]
        [ElementName("informacja")]
        [Amendment(
            "informacji", PluralName = "informacji", GenitiveName = "informacji", AblativeName = "informacją", VerbName = "informuje",
            BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku"
            )]
        [EnumMember(Value = "informacja")]
		informacja,

        /// <summary>
        /// Rodzaj aktu prwanego: Komunikat
        /// </summary>
		[Description("Komunikat")]
		[Category("Komunikatu")]
		[Accusative("komunikat")]
        [PluralName("Komunikaty")]
        [ElementName("komunikat")]
        [Amendment(
            "komunikacie", PluralName = "komunikatów", GenitiveName = "komunikatu", AblativeName = "komunikatem", VerbName = "informuje",
            BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
        )]
        [EnumMember(Value = "komunikat")]
		komunikat,

        /// <summary>
        /// Rodzaj aktu prwanego: Decyzja
        /// </summary>
		[Description("Decyzja")]
		[Category("Decyzji")]
        [PluralName("Decyzje")]
        [Accusative("decyzję")]
        [ElementName("decyzja")]
        [Amendment(
            "decyzji", PluralName = "decyzji", GenitiveName = "decyzji", AblativeName = "decyzją", VerbName = "zarządza",
            BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku"
            )]
        [EnumMember(Value = "decyzja")]
		decyzja,
		
        /// <summary>
        /// Rodzaj aktu prwanego: Oświadczenie
        /// </summary>
        [Description("Oświadczenie")]
        [Category("Oświadczenia")]
        [PluralName("Oświadczenia")]
        [Accusative("oświadczenie")]
        [ElementName("oswiadczenie")]
        [Amendment(
            "oświadczeniu", PluralName = "oświadczeń", GenitiveName = "oświadczenia", AblativeName = "oświadczeniem", VerbName = "oświadcza",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "oswiadczenie")]
        oswiadczenie,

        /// <summary>
        /// Rodzaj aktu prwanego: Postanowienie
        /// </summary>
        [Description("Postanowienie")]
        [Category("Postanowienia")]
        [PluralName("Postanowienia")]
        [Accusative("postanowienie")]
        [ElementName("postanowienie")]
        [Amendment(
            "postanowieniu", PluralName = "postanowień", GenitiveName = "postanowienia", AblativeName = "postanowieniem", VerbName = "postanawia",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "postanowienie")]
        postanowienie,

        /// <summary>
        /// Rodzaj aktu prwanego: Wyrok
        /// </summary>
        [Description("Wyrok")]
        [Category("Wyroku")]
        [PluralName("Wyroki")]
        [Accusative("wyrok")]
        [ElementName("wyrok")]
        [Amendment(
            "wyroku", PluralName = "wyroków", GenitiveName = "wyroku", AblativeName = "wyrokiem", VerbName = "postanawia",
            BindingFrom = "który weszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "wyrok")]
        wyrok,

        /// <summary>
        /// Rodzaj aktu prwanego: Porozumienie
        /// </summary>
        [Description("Porozumienie")]
        [Category("Porozumienia")]
        [PluralName("Porozumienia")]
        [Accusative("porozumienie")]
        [ElementName("porozumienie")]
        [Amendment(
            "porozumieniu", PluralName = "porozumień", GenitiveName = "porozumienia", AblativeName = "porozumieniem", VerbName = "uchwala",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "porozumienie")]
        porozumienie,

        /// <summary>
        /// Rodzaj aktu prwanego: Ogłoszenie
        /// </summary>
        [Description("Ogłoszenie")]
        [Category("Ogłoszenia")]
        [PluralName("Ogłoszenia")]
        [Accusative("ogłoszenie")]
        [ElementName("ogloszenie")]
        [Amendment(
            "ogłoszeniu", PluralName = "ogłoszeń", GenitiveName = "ogłoszenia", AblativeName = "ogłoszeniem", VerbName = "ogłasza",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "ogloszenie")]
        ogloszenie,

        /// <summary>
        /// Rodzaj aktu prwanego: Obwieszczenie
        /// </summary>
        [Description("Obwieszczenie")]
        [Category("Obwieszczenia")]
        [PluralName("Obwieszczenia")]
        [Accusative("obwieszczenie")]
        [ElementName("obwieszczenie")]
        [Amendment(
            "obwieszczeniu", PluralName = "obwieszczeń", GenitiveName = "obwieszczenia", AblativeName = "obwieszczeniem", VerbName = "uchwala",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "obwieszczenie")]
        obwieszczenie,

        /// <summary>
        /// Rodzaj aktu prwanego: Aneks
        /// </summary>
        [Description("Aneks")]
        [Category("Aneksu")]
        [PluralName("Aneksy")]
        [Accusative("aneks")]
        [ElementName("aneks")]
        [Amendment(
            "aneksie", PluralName = "aneksów", GenitiveName = "aneksu", AblativeName = "aneksem", VerbName = "uchwala",
            BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "aneks")]
        aneks,

        /// <summary>
        /// Rodzaj aktu prwanego: Statut
        /// </summary>
        [Description("Statut")]
        [Category("Statutu")]
        [PluralName("Statuty")]
        [Accusative("statut")]
        [ElementName("statut")]
        [Amendment(
            "statucie", PluralName = "statutów", GenitiveName = "statutu", AblativeName = "statutem", VerbName = "uchwala",
            BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "statut")]
        statut,

        /// <summary>
        /// Rodzaj aktu prwanego: Sprawozdanie
        /// </summary>
        [Description("Sprawozdanie")]
        [Category("Sprawozdania")]
        [PluralName("Sprawozdania")]
        [Accusative("sprawozdanie")]
        [ElementName("sprawozdanie")]
        [Amendment(
            "sprawozdaniu", PluralName = "sprawozdań", GenitiveName = "sprawozdania", AblativeName = "sprawozdaniem", VerbName = "informuje",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "sprawozdanie")]
        sprawozdanie,

        /// <summary>
        /// Rodzaj aktu prwanego: Protokół
        /// </summary>
        [Description("Protokół")]
        [Category("Protokołu")]
        [PluralName("Protokoły")]
        [Accusative("protokół")]
        [ElementName("protokol")]
        [Amendment(
            "protokole", PluralName = "protokołów", GenitiveName = "protokołu", AblativeName = "protokołem", VerbName = "informuje",
            BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "protokol")]
        protokol,

        /// <summary>
        /// Rodzaj aktu prawnego: Umowa
        /// </summary>
        [Description("Umowa")]
        [Category("Umowy")]
        [PluralName("Umowy")]
        [Accusative("umowę")]
        [ElementName("umowa")]
        [Amendment(
            "umowie", PluralName = "umów", GenitiveName = "umowy", AblativeName = "umową", VerbName = "uzgadnia",
            BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku"
            )]
        [EnumMember(Value = "umowa")]
        umowa,

        /// <summary>
        /// Rodzaj aktu prwanego: Porozumienie międzygminne
        /// </summary>
        [Description("Porozumienie międzygminne")]
        [Category("Porozumienia międzygminnego")]
        [PluralName("Porozumienia międzygminne")]
        [Accusative("porozumienie międzygminne")]
        [ElementName("porozumienie-miedzygminne")]
        [Amendment(
            "porozumieniu międzygminnym", PluralName = "porozumień międzygminnych", GenitiveName = "porozumienia międzygminnego", AblativeName = "porozumieniem miedzygminnym", VerbName = "uchwala",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "porozumienie_miedzygminne")]
        porozumienie_miedzygminne,

        /// <summary>
        /// Rodzaj aktu prawnego: Licencja
        /// </summary>
        [Description("Licencja")]
        [Category("Licencji")]
        [PluralName("Licencje")]
        [Accusative("licencję")]
        [ElementName("licencja")]
        [Amendment(
            "licencji", PluralName = "licencji", GenitiveName = "licencji", AblativeName = "licencją", VerbName = "",
            BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku"
            )]
        [EnumMember(Value = "licencja")]
        licencja,

        /// <summary>
        /// Rodzaj aktu prwanego: Uchwała budżetowa na rok 2010
        /// </summary>
        [Description("Uchwała Budżetowa na rok 2010")]
        [Category("Uchwały Budżetowej na rok 2010")]
        [PluralName("Uchwały Budżetowe na rok 2010")]
        [Accusative("uchwałę budżetową na rok 2010")]
        [ElementName("uchwala-budzetowa-2010")]
        [Amendment(
            "uchwale", PluralName = "uchwał", GenitiveName = "uchwały", AblativeName = "uchwałą", VerbName = "uchwala",
            BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku"
            )]
        [EnumMember(Value = "uchwala_budzetowa_2010")]
        uchwala_budzetowa_2010,

        /// <summary>
        /// Rodzaj aktu prwanego: Rozstrzygnięcia nadzorcze
        /// </summary>
        [Description("Rozstrzygnięcie nadzorcze")]
        [Category("Rozstrzygnięcia nadzorczego")]
        [PluralName("Rozstrzygnięcia nadzorcze")]
        [Accusative("rozstrzygnięcie nadzorcze")]
        [ElementName("rozstrzygniecie-nadzorcze")]
        [Amendment(
            "rozstrzygnięciu nadzorczym", PluralName = "rozstrzygnięć nadzorczych", GenitiveName = "rozstrzygnięcia nadzorczego", AblativeName = "rozstrzygnięciem nadzorczym", VerbName = "stwierdzam nieważność",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "rozstrzygniecie_nadzorcze")]
        rozstrzygniecie_nadzorcze,

        /// <summary>
        /// Rodzaj aktu prawnego: Zarzadzenie wewnętrzne
        /// </summary>
        [Description("Zarządzenie wewnętrzne")]
        [Category("Zarządzenia wewnętrznego")]
        [PluralName("Zarządzenia wewnętrzne")]
        [Accusative("zarządzenie wewnętrzne")]
        [ElementName("zarzadzenie-wewnetrzne")]
        [Amendment(
            "zarządzeniu wewnętrznym", PluralName = "zarządzeń wewnętrznych", GenitiveName = "zarządzenia wewnętrznego", AblativeName = "zarządzeniem wewnętrznym",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "zarzadzenie_wewnetrzne")]
        zarzadzenie_wewnetrzne,

        /// <summary>
        /// Rodzaj aktu prawnego: Porozumienie jednostek samorządu terytorialnego
        /// </summary>
        [Description("Porozumienie komunalne")]
        [Category("Porozumienia komunalnego")]
        [PluralName("Porozumienia komunalne")]
        [Accusative("porozumienie komunalne")]
        [ElementName("porozumienie-komunalne")]
        [Amendment(
            "porozumieniu komunalnym", PluralName = "porozumień komunalnych", GenitiveName = "porozumienia komunalnego", AblativeName = "porozumieniem komunalnym", VerbName = "uchwala",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "porozumienie_komunalne")]
        porozumienie_komunalne,

        /// <summary>
        /// Rodzaj aktu prawnego: Zestawienie
        /// </summary>
        [Description("Zestawienie")]
        [Category("Zestawienia")]
        [PluralName("Zestawienia")]
        [Accusative("zestawienie")]
        [ElementName("zestawienie")]
        [Amendment(
            "zestawieniu", PluralName = "zastawień", GenitiveName = "zestawienia", AblativeName = "zestawieniem", VerbName = "informuje",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "zestawienie")]
        zestawienie,

        /// <summary>
        /// Rodzaj aktu prawnego: Instrukcja
        /// </summary>
        [Description("Instrukcja")]
        [Category("Instrukcji")]
        [PluralName("Instrukcje")]
        [Accusative("instrukcję")]
        [ElementName("instrukcja")]
        [Amendment(
            "instrukcji", PluralName = "instrukcji", GenitiveName = "instrukcji", AblativeName = "instrukcją", VerbName = "zarządza",
            BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku"
            )]
        [EnumMember(Value = "instrukcja")]
        instrukcja,

        /// <summary>
        /// Rodzaj aktu prawnego: Wytyczne
        /// </summary>
        [Description("Wytyczne")]
        [Category("Wytycznych")]
        [PluralName("Wytyczne")]
        [Accusative("wytyczne")]
        [ElementName("wytyczne")]
        [Amendment(
                "wytycznych", PluralName = "wytycznych", GenitiveName = "wytycznych", AblativeName = "wytycznymi", VerbName = "zarządza",
                BindingFrom = "które weszły w życie", MultipleFootnotesText = "o których mowa w odnośniku"
            )]
        [EnumMember(Value = "wytyczne")]
        wytyczne,

        /// <summary>
        /// Rodzaj aktu prawnego: Rozkaz
        /// </summary>
        [Description("Rozkaz")]
        [Category("Rozkazu")]
        [PluralName("Rozkazy")]
        [Accusative("rozkaz")]
        [ElementName("rozkaz")]
        [Amendment(
            "rozkazie", PluralName = "rozkazów", GenitiveName = "rozkazu", AblativeName = "rozkazem", VerbName = "zarządza",
            BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "rozkaz")]
        rozkaz,

        /// <summary>
        /// Rodzaj aktu prawnego: Regulamin
        /// </summary>
        [Description("Regulamin")]
        [Category("Regulaminu")]
        [PluralName("Regulaminy")]
        [Accusative("regulamin")]
        [ElementName("regulamin")]
        [Amendment(
            "regulaminie", PluralName = "regulaminów", GenitiveName = "regulaminu", AblativeName = "regulaminem", VerbName = "uchwala",
            BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "regulamin")]
        regulamin,

        /// <summary>
        /// Rodzaj aktu prawnego: Komentarz
        /// </summary>
        [Description("Komentarz")]
        [Category("Komentarza")]
        [PluralName("Komentarze")]
        [Accusative("komentarz")]
        [ElementName("komentarz")]
        [Amendment(
            "komentarzu", PluralName = "komentarzy", GenitiveName = "komentarza", AblativeName = "komentarzem", VerbName = "",
            BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "komentarz")]
        komentarz,

        /// <summary>
        /// Rodzaj aktu prawnego: Interpretacja
        /// </summary>
        [Description("Interpretacja")]
        [Category("Interpretacji")]
        [PluralName("Interpretacje")]
        [Accusative("interpretację")]
        [ElementName("interpretacja")]
        [Amendment(
            "interpretacji", PluralName = "interpretacji", GenitiveName = "interpretacji", AblativeName = "interpretacją", VerbName = "",
            BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku"
            )]
        [EnumMember(Value = "interpretacja")]
        interpretacja,

        /// <summary>
        /// Rodzaj aktu prawnego: Opinia prawna
        /// </summary>
        [Description("Opinia prawna")]
        [Category("Opinii prawnej")]
        [PluralName("Opinie prawne")]
        [Accusative("opinię prawną")]
        [ElementName("opinia-prawna")]
        [EnumMember(Value = "opinia_prawna")]
        opinia_prawna,

        /// <summary>
        /// Rodzaj aktu prawnego: Apel
        /// </summary>
        [Description("Apel")]
        [Category("Apelu")]
        [PluralName("Apele")]
        [Accusative("apel")]
        [ElementName("apel")]
        [Amendment(
            "apelu", PluralName = "apelów", GenitiveName = "apelu", AblativeName = "apelem", VerbName = "",
            BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "apel")]
        apel,

        /// <summary>
        /// Rodzaj aktu prawnego: Deklaracja
        /// </summary>
        [Description("Deklaracja")]
        [Category("Deklaracji")]
        [PluralName("Deklaracje")]
        [Accusative("deklarację")]
        [ElementName("deklaracja")]
        [Amendment(
            "deklaracji", PluralName = "deklaracji", AblativeName = "deklaracją", VerbName = "",
            BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku"
            )]
        [EnumMember(Value = "deklaracja")]
        deklaracja,

        /// <summary>
        /// Rodzaj aktu prawnego: Dekret
        /// </summary>
        [Description("Dekret")]
        [Category("Dekretu")]
        [PluralName("Dekrty")]
        [Accusative("dekret")]
        [ElementName("dekret")]
        [Amendment(
            "dekrecie", PluralName = "dekretów", AblativeName = "dekretem", VerbName = "",
            BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "dekret")]
        dekret,

        /// <summary>
        /// Rodzaj aktu prawnego: Dokument
        /// </summary>
        [Description("Dokument")]
        [Category("Dokumentu")]
        [PluralName("Dokumenty")]
        [Accusative("dokument")]
        [ElementName("dokument")]
        [Amendment(
            "dokumencie", PluralName = "dokumentów", AblativeName = "dokumentem", VerbName = "",
            BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "dokument")]
        dokument,

        /// <summary>
        /// Rodzaj aktu prawnego: Zawiadomienie
        /// </summary>
        [Description("Zawiadomienie")]
        [Category("Zawiadomienia")]
        [PluralName("Zawiadomienia")]
        [Accusative("zawiadomienie")]
        [ElementName("zawiadomienie")]
        [Amendment(
            "zawiadomieniu", PluralName = "zawiadomień", AblativeName = "zawiadomieniem", VerbName = "",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "zawiadomienie")]
        zawiadomienie,

        /// <summary>
        /// Rodzaj aktu prawnego: Karta
        /// </summary>
        [Description("Karta")]
        [Category("Karty")]
        [PluralName("Karty")]
        [Accusative("kartę")]
        [ElementName("karta")]
        [Amendment(
            "karcie", PluralName = "kart", AblativeName = "kartą", VerbName = "",
            BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku"
            )]
        [EnumMember(Value = "karta")]
        karta,

        /// <summary>
        /// Rodzaj aktu prawnego: Konwencja
        /// </summary>
        [Description("Konwencja")]
        [Category("Konwencji")]
        [PluralName("Konwencje")]
        [Accusative("konwencję")]
        [ElementName("konwencja")]
        [Amendment(
            "konwencji", PluralName = "konwencji", AblativeName = "konwencją", VerbName = "",
            BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku"
            )]
        [EnumMember(Value = "konwencja")]
        konwencja,

        /// <summary>
        /// Rodzaj aktu prawnego: Lista
        /// </summary>
        [Description("Lista")]
        [Category("Listy")]
        [PluralName("Listy")]
        [Accusative("listę")]
        [ElementName("lista")]
        [Amendment(
            "liście", PluralName = "list", AblativeName = "listą", VerbName = "",
            BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku"
            )]
        [EnumMember(Value = "lista")]
        lista,

        /// <summary>
        /// Rodzaj aktu prawnego: Okólnik
        /// </summary>
        [Description("Okólnik")]
        [Category("Okólnika")]
        [PluralName("Okólniki")]
        [Accusative("okólnik")]
        [ElementName("okolnik")]
        [Amendment(
            "okólniku", PluralName = "okólników", AblativeName = "okólnikiem", VerbName = "",
            BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "okolnik")]
        okolnik,

        /// <summary>
        /// Rodzaj aktu prawnego: Orzeczenie
        /// </summary>
        [Description("Orzeczenie")]
        [Category("Orzeczenia")]
        [PluralName("Orzeczenia")]
        [Accusative("orzeczenie")]
        [ElementName("orzeczenie")]
        [Amendment(
            "orzeczeniu", PluralName = "orzeczeń", AblativeName = "orzeczeniem", VerbName = "",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "orzeczenie")]
        orzeczenie,

        /// <summary>
        /// Rodzaj aktu prawnego: Pismo okólne
        /// </summary>
        [Description("Pismo okólne")]
        [Category("Pisma okólnego")]
        [PluralName("Pisma okólne")]
        [Accusative("pisma okólne")]
        [ElementName("pismo-okolne")]
        [Amendment(
            "piśmie okólnym", PluralName = "pism okólnych", AblativeName = "pismem okólnym", VerbName = "",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "pismo_okolne")]
        pismo_okolne,

        /// <summary>
        /// Rodzaj aktu prawnego: Plan
        /// </summary>
        [Description("Plan")]
        [Category("Planu")]
        [PluralName("Plany")]
        [Accusative("plan")]
        [ElementName("plan")]
        [Amendment(
            "planie", PluralName = "planów", AblativeName = "planem", VerbName = "",
            BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "plan")]
        plan,

        /// <summary>
        /// Rodzaj aktu prawnego: Raport
        /// </summary>
        [Description("Raport")]
        [Category("Raportu")]
        [PluralName("Raporty")]
        [Accusative("raport")]
        [ElementName("raport")]
        [Amendment(
            "raporcie", PluralName = "raportów", AblativeName = "raportem", VerbName = "",
            BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "raport")]
        raport,

        /// <summary>
        /// Rodzaj aktu prawnego: Rezolucja
        /// </summary>
        [Description("Rezolucja")]
        [Category("Rezolucji")]
        [PluralName("Rezolucje")]
        [Accusative("rezolucję")]
        [ElementName("rezolucja")]
        [Amendment(
            "rezolucji", PluralName = "rezolucji", AblativeName = "rezolucją", VerbName = "",
            BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku"
            )]
        [EnumMember(Value = "rezolucja")]
        rezolucja,

        /// <summary>
        /// Rodzaj aktu prawnego: Skarga
        /// </summary>
        [Description("Skarga")]
        [Category("Skargi")]
        [PluralName("Skargi")]
        [Accusative("skargę")]
        [ElementName("skarga")]
        [Amendment(
            "skardze", PluralName = "skarg", AblativeName = "skargą", VerbName = "",
            BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku"
            )]
        [EnumMember(Value = "skarga")]
        skarga,

        /// <summary>
        /// Rodzaj aktu prawnego: Sprostowanie
        /// </summary>
        [Description("Sprostowanie")]
        [Category("Sprostowania")]
        [PluralName("Sprostowania")]
        [Accusative("sprostowanie")]
        [ElementName("sprostowanie")]
        [Amendment(
            "sprostowaniu", PluralName = "sprostowań", AblativeName = "sprostowaniem", VerbName = "",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "sprostowanie")]
        sprostowanie,

        /// <summary>
        /// Rodzaj aktu prawnego: Stanowisko
        /// </summary>
        [Description("Stanowisko")]
        [Category("Stanowiska")]
        [PluralName("Stanowiska")]
        [Accusative("stanowisko")]
        [ElementName("stanowisko")]
        [Amendment(
            "stanowisku", PluralName = "stanowisk", AblativeName = "stanowiskiem", VerbName = "",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "stanowisko")]
        stanowisko,

        /// <summary>
        /// Rodzaj aktu prawnego: Traktat
        /// </summary>
        [Description("Traktat")]
        [Category("Traktatu")]
        [PluralName("Traktaty")]
        [Accusative("traktat")]
        [ElementName("traktat")]
        [Amendment(
            "traktacie", PluralName = "traktatów", AblativeName = "traktatem", VerbName = "",
            BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "traktat")]
        traktat,

        /// <summary>
        /// Rodzaj aktu prawnego: Uklad
        /// </summary>
        [Description("Układ")]
        [Category("Układu")]
        [PluralName("Układy")]
        [Accusative("układ")]
        [ElementName("uklad")]
        [Amendment(
            "układzie", PluralName = "układów", AblativeName = "układem", VerbName = "",
            BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "uklad")]
        uklad,

        /// <summary>
        /// Rodzaj aktu prawnego: Umowa międzynarodowa
        /// </summary>
        [Description("Umowa międzynarodowa")]
        [Category("Umowy międzynarodowej")]
        [PluralName("Umowy międzynarodowe")]
        [Accusative("umowę międzynarodową")]
        [ElementName("umowa-miedzynarodowa")]
        [Amendment(
            "umowie międzynarodowej", PluralName = "umów międzynarodowych", AblativeName = "umową miedzynarodową", VerbName = "",
            BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku"
            )]
        [EnumMember(Value = "umowa_miedzynarodowa")]
        umowa_miedzynarodowa,

        /// <summary>
        /// Rodzaj aktu prawnego: Wyjaśnienie
        /// </summary>
        [Description("Wyjaśnienie")]
        [Category("Wyjaśnienia")]
        [PluralName("Wyjaśnienia")]
        [Accusative("wyjaśnienie")]
        [ElementName("wyjasnienie")]
        [Amendment(
            "wyjaśnieniu", PluralName = "wyjaśnień", AblativeName = "wyjaśnieniem", VerbName = "",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "wyjasnienie")]
        wyjasnienie,

        /// <summary>
        /// Rodzaj aktu prawnego: Wykaz
        /// </summary>
        [Description("Wykaz")]
        [Category("Wykazu")]
        [PluralName("Wykazy")]
        [Accusative("wykaz")]
        [ElementName("wykaz")]
        [Amendment(
            "wykazie", PluralName = "wykazów", AblativeName = "wykazem", VerbName = "",
            BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "wykaz")]
        wykaz,

        /// <summary>
        /// Rodzaj aktu prawnego: Zalecenie
        /// </summary>
        [Description("Zalecenie")]
        [Category("Zalecenia")]
        [PluralName("Zalecenia")]
        [Accusative("zalecenie")]
        [ElementName("zalecenie")]
        [Amendment(
            "zaleceniu", PluralName = "zaleceń", AblativeName = "zaleceniem", VerbName = "",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "zalecenie")]
        zalecenie,

        /// <summary>
        /// Rodzaj aktu prawnego: Rozporządzenie porządkowe
        /// </summary>
        [Description("Rozporządzenie porządkowe")]
        [Category("Rozporządzenia porządkowego")]
        [PluralName("Rozporządzenia porządkowe")]
        [Accusative("rozporządzenie porządkowe")]
        [ElementName("rozporzadzenie-porzadkowe")]
        [Amendment(
            "rozporządzeniu porządkowym", PluralName = "rozporządzeń porządkowych", AblativeName = "rozporządzeniem porządkowym", VerbName = "",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "rozporzadzenie_porzadkowe")]
        rozporzadzenie_porzadkowe,

        /// <summary>
        /// Rodzaj aktu prawnego: Zarządzenie porządkowe
        /// </summary>
        [Description("Zarządzenie porządkowe")]
        [Category("Zarządzenia porządkowego")]
        [PluralName("Zarządzenia porządkowe")]
        [Accusative("zarządzenie porządkowe")]
        [ElementName("zarzadzenie-porzadkowe")]
        [Amendment(
            "zarządzeniu porządkowym", GenitiveName = "zarządzenia porządkowego", AblativeName = "zarządzeniem porządkowym", PluralName = "zarządzeń porządkowych",
            BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"
            )]
        [EnumMember(Value = "zarzadzenie_porzadkowe")]
        zarzadzenie_porzadkowe,

        /// <summary>
        /// This member has no attributes, so reflection finds no Description, names or Amendment
        /// for it. DataContractSerializer only accepts values marked with EnumMember on a
        /// DataContract enum, so serializing Undefined that way throws. Its implicit value is 57,
        /// one more than zarzadzenie_porzadkowe at 56. Adding a kind above it moves it to 58. It is
        /// not the default value: an unassigned LegalActType holds 0, which is ustawa.
        /// </summary>
        Undefined
	}
}
