using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
	/// <summary>
	/// Nazwy elementu wg nazewnictwa ISAP.
	/// </summary>
	public static class XElementName
	{
		/// <summary>
		/// Wartość znacznika przechowującego nazwę aktu prawnego.
		/// </summary>
		public const string ACT_NAME = "nazwa-aktu";

		/// <summary>
		/// Wartość znacznika przechowującego datę obowiązywania aktu prawnego (inaczej date aktu).
		/// </summary>
		public const string ACT_DATE = "data-aktu";

		/// <summary>
		/// Wartość znacznika przechowującego nazwę struktury XML.
		/// </summary>
		public const string ELEMENT_NAME = "nazwa-elementu";

		/// <summary>
		/// Wartość atrybutu "id" przechowującego informację o unikalnym identyfikatorze pojedynczego elementu.
		/// </summary>
		public const string ID = "id";

		/// <summary>
		/// Wartość atrybutu "nr" przechowującego informację o charakterystyce artykułu (np. "1a").
		/// </summary>
		public const string NR = "nr";

		/// <summary>
		/// Nazwa elementu jednostki "Numer jednostki"
		/// </summary>
		public const string ELEMENT_NAME_UNIT_NUMBER = "Unit-Number";

		/// <summary>
		/// Nowa linia.
		/// </summary>
		public const string NL = "nl";

		/// <summary>
		/// Znak niełamiącej się spacji.
		/// </summary>
		public const string NBSP = "nbsp";

		/// <summary>
		/// Tabulator.
		/// </summary>
		public const string TAB = "tab";

		/// <summary>
		/// Znak spacji
		/// </summary>
		public const string SPACE = "space";

		/// <summary>
		/// Miejsce (W treści dokumentu) określające podział strony
		/// </summary>
		public const string PAGEBREAK = "podzial-strony";

		/// <summary>
		/// Tekst określający dodanie lub miejsce podziału strony
		/// </summary>
		public const string PAGEBREAKTEXT = "[Podział strony]";

		/// <summary>
		/// Tekst określający dodanie lub miejsce podziału strony w wersji pionowej
		/// </summary>
		public const string PAGEBREAKTEXT_PORTRAIT = "[Podział strony (Orientacja pionowa)]";

		/// <summary>
		/// Tekst określający dodanie lub miejsce podziału strony w wersji poziomej
		/// </summary>
		public const string PAGEBREAKTEXT_LANDSCAPE = "[Podział strony (Orientacja pozioma)]";

		/// <summary>
		/// Znacznik określający dodanie nowych załączników do zmienianego załącznika.
		/// </summary>
		public const string DODAJ = "dodaj";

		/// <summary>
		/// Znacznik określający zastąpienie załącznika.
		/// </summary>
		public const string ZASTAP = "zastap";

		/// <summary>
		/// Znacznik określający uchylenie załącznika.
		/// </summary>
		public const string UCHYL = "uchyl";

		/// <summary>
		/// Element wskazywany oraz podlegający zmianie. Artykuły (a gdy element jest podzielony na jednostki redakcyjne także paragrafy, itd.), które będą dodane do aktu zmieniającego, będą wstawiane po wskazanym elemencie.
		/// Nazwa elementu, w którym ma nastąpić dodanie w aktualnym elementie, w atrybucie nazwa.
		/// </summary>
		public const string ELEMENT = "element";

		/// <summary>
		/// Element wstawiany po wskazanym elemencie.
		/// </summary>
		public const string PO_ELEMENCIE = "po-elemencie";

		/// <summary>
		/// Element, w którym ma nastąpić dodanie, zmiana lub uchylenie, zawarty bezpośrednio w elemencie tnp
		/// </summary>
		public const string DO_ELEMENTU = "do-elementu";

		/// <summary>
		/// Element przed którym ma zostać wstawiony element.
		/// </summary>
		public const string ELEMENTEM = "elementem";

		/// <summary>
		/// Tytuł/funkcja organu wydającego
		/// </summary>
		public const string ORGAN_WYDAJACY = "organ-wydajacy";

		/// <summary>
		/// Polski z ogonkiem
		/// </summary>
		public const string ORGAN_WYDAJACY_PL = "organ-wydający";

		/// <summary>
		/// Element edycyjny zawierający podstawowe informacje o akcie prawnym.
		/// </summary>
		public const string METRYCZKA = "metryczka";

		/// <summary>
		/// Element określający informację o akcie prawnym.
		/// </summary>
		public const string METRYKA = "metryka";

		/// <summary>
		/// Element zawierający informację o akcie prawnym, który jest aktem zmieniającym.
		/// </summary>
		public const string LISTA_AKTOW_ZMIENIAJACYCH = "lista-aktow-zmieniajacych";

		/// <summary>
		/// Element określający informację o akcie prawnym, który jest aktem zmieniającym.
		/// </summary>
		public const string AKT_ZMIENIAJACY = "akt-zmieniajacy";

		/// <summary>
		/// Tekst przypisu nowelizacyjnego dot. uchylenia całego aktu
		/// </summary>
		public const string PRZYPIS_NOWELIZACYJNY = "przypis-nowelizacyjny";

		/// <summary>
		/// Treść przypisów nowelizacyjnych zawierający tekst i informację o miejscu nowelizacji
		/// </summary>
		public const string TRESC_PRZYPISOW_NOWELIZACYJNYCH = "tresc-przypisow-nowelizacyjnych";

		/// <summary>
		/// Treść przypisu
		/// </summary>
		public const string TRESC_PRZYPISU = "tresc-przypisu";

		/// <summary>
		/// Element edycyjny określający ustęp.
		/// </summary>
		public const string USTEP = "ustep";

		/// <summary>
		/// Element edycyjny określający pojedyncze słowo lub wyrażenie wyróżnione grubością czcionki.
		/// </summary>
		public const string WYTLUSZCZENIE = "wytluszczenie";

		/// <summary>
		/// Element edycyjny określający pojedyncze słowo lub pojedyncze wyrażenie wyróżnione kursywą.
		/// </summary>
		public const string KURSYWA = "kursywa";

		/// <summary>
		/// Element edycyjny określający pojedyncze słowo lub pojedyncze wyrażenie podkreślone.
		/// </summary>
		public const string PODKRESLENIE = "podkreslenie";

		/// <summary>
		/// Element edycyjny określający pojedyncze słowo lub pojedyncze wyrażenie znajdujące się nad linią bazową.
		/// </summary>
		public const string INDEKS_GORNY = "indeks-gorny";

		/// <summary>
		/// Element edycyjny określający pojedyncze słowo lub pojedyncze wyrażenie znajdujące się nad linią bazową.
		/// </summary>
		public const string PRIM = "nr-indeks-gorny";

		/// <summary>
		/// Element edycyjny określający pojedyncze słowo lub pojedyncze wyrażenie znajdujące się poniżej linii bazowej.
		/// </summary>
		public const string INDEKS_DOLNY = "indeks-dolny";

		/// <summary>
		/// Element edycyjny określający tabelę.
		/// </summary>
		public const string TABELA = "tabela";

		/// <summary>
		/// Element edycyjny określający tabelę skopiowanó z programu Microsoft Word.
		/// </summary>
		public const string TABELA_WORD = "tabela-word";

		/// <summary>
		/// Element edycyjny określający pojedynczy przypis.
		/// </summary>
		public const string PRZYPIS = "przypis";

		/// <summary>
		/// Element edycyjny określający uzasadnienie.
		/// </summary>
		public const string UZASADNIENIE = "uzasadnienie";

		/// <summary>
		/// Element edycyjny określający pojedynczy cytat.
		/// </summary>
		public const string CYTOWANIE = "cytowanie";

		/// <summary>
		/// Element edycyjny określający pojedyczna literę.
		/// </summary>
		public const string LITERA = "litera";

		/// <summary>
		/// Element edycyjny określający pojedynczy punkt.
		/// </summary>
		public const string PUNKT = "punkt";

		/// <summary>
		/// Element edycyjny określający pojedynczą wielką literę.
		/// </summary>
		public const string WIELKA_LITERA = "wielka-litera";

		/// <summary>
		/// Element edycyjny określający pojedynczą cyfrę rzymską.
		/// </summary>
		public const string CYFRA_RZYMSKA = "cyfra-rzymska";

		/// <summary>
		/// Element edycyjny określający tytuł aktu prawnego.
		/// </summary>
		public const string TYTUL = "tytul";

		/// <summary>
		/// Element edycyjny określający pojedynczy rozdział.
		/// </summary>
		public const string ROZDZIAL = "rozdzial";

		/// <summary>
		/// Element edycyjny określający pojedynczy wiersz.
		/// </summary>
		public const string WIERSZ = "wiersz";

		/// <summary>
		/// Element edycyjny określający pojedynczy nagłówek tabeli.
		/// </summary>
		public const string NAGLOWEK_TABELI = "naglowek-tabeli";

		/// <summary>
		/// Element edycyjny określający pojedyncze stopki tabeli.
		/// </summary>
		public const string STOPKA_TABELI = "stopka-tabeli";

		/// <summary>
		/// Element edycyjny określający pojedynczą komórkę tabeli.
		/// </summary>
		public const string KOMORKA = "komorka";

		/// <summary>
		/// Element edycyjny określający pojedynczy komentarz.
		/// </summary>
		public const string KOMENTARZ = "komentarz";

		/// <summary>
		/// Element edycyjny określający pojedynczą część aktu prawnego.
		/// </summary>
		public const string CZESC = "czesc";

		/// <summary>
		/// Element edycyjny określający pojedynczą księgę.
		/// </summary>
		public const string KSIEGA = "ksiega";

		/// <summary>
		/// Element edycyjny określający myślnik krótki.
		/// </summary>
		public const string TIRET = "tiret";

		/// <summary>
		/// Element edycyjny określający podwójny myślnik krótki.
		/// </summary>
		public const string PODWOJNE_TIRET = "podwojne-tiret";

		/// <summary>
		/// Element edycyjny określający pauzę.
		/// </summary>
		public const string PAUZA = "pauza";

		/// <summary>
		/// Element edycyjny określający pojedynczy artykuł.
		/// </summary>
		public const string ARTYKUL = "artykul";

		/// <summary>
		/// Element edycyjny określający załącznik w formie elementu mieszanego, gdy pojęcie z decyzji nie istnieje.
		/// </summary>
		public const string ZALACZNIK = "zalacznik";

		/// <summary>
		/// Element edycyjny określający załącznik w formie elementu mieszanego.
		/// </summary>
		public const string ZALACZNIK_L = "Zalacznik";

		/// <summary>
		/// Element edycyjny określający załącznik w formie elementu mieszanego.
		/// </summary>
		public const string ZALACZNIK_PL = "Załącznik";

		/// <summary>
		/// Element edycyjny określający pojedynczy załącznik w formie binarnej.
		/// </summary>
		public const string ZALACZNIK_BIN = "zalacznik_bin";

		/// <summary>
		/// Element edycyjny określający pojedynczy załącznik w formie binarnej.
		/// </summary>
		public const string ZALACZNIK_BIN2 = "zalacznik-bin";

		/// <summary>
		/// Element edycyjny określający załącznik w formie pojedynczego załącznika opisowego.
		/// </summary>
		public const string ZALACZNIK_OPISOWY = "zalacznik-opisowy";

		/// <summary>
		/// Element edycyjny określający całość obrazu.
		/// </summary>
		public const string OBRAZ = "obraz";

		/// <summary>
		/// Element edycyjny określający pojedynczy tytuł bez leadu (nagłówka).
		/// </summary>
		public const string TYT = "tyt";

		/// <summary>
		/// Element edycyjny określający wstęp do jednej lub wielu treści przypisów.
		/// </summary>
		public const string TRESC_PRZYPISOW = "tresc-przypisow";

		/// <summary>
		/// Element edycyjny określający podział na kolumny.
		/// </summary>
		public const string KOLUMNY_PODZIAL = "kolumny-podzial";

		/// <summary>
		/// Element edycyjny określający podgrupę załączników.
		/// </summary>
		public const string ZALACZNIKI = "zalaczniki";

		/// <summary>
		/// Element edycyjny określający pojedynczy dział.
		/// </summary>
		public const string DZIAL = "dzial";

		/// <summary>
		/// Element edycyjny określający pojedynczy oddział.
		/// </summary>
		public const string ODDZIAL = "oddzial";

		/// <summary>
		/// Element edycyjny określający wstęp do aktu prawnego.
		/// </summary>
		public const string PREAMBULA = "preambula";

		/// <summary>
		/// Element edycyjny określający pojedynczy akapit w tekście.
		/// </summary>
		public const string AKAPIT = "akapit";

		/// <summary>
		/// Element edycyjny określający pocztatek zawierający cytowanie
		/// </summary>
		public const string CitationStart = "CitationStartElement";

		/// <summary>
		/// Element edycyjny określający pojedynczy paragraf.
		/// </summary>
		public const string PARAGRAF = "paragraf";

		/// <summary>
		/// Element edycyjny określający link internetowy.
		/// </summary>
		public const string LINK = "link";

		/// <summary>
		/// Element edycyjny określający link internetowy do systemu ISAP.
		/// </summary>
		public const string ISAP_LINK = "isap-link";

		/// <summary>
		/// Element edycyjny określający podtytuł.
		/// </summary>
		public const string SRODTYTUL = "srodtytul";

		/// <summary>
		/// Element edycyjny określający przypis organu wydającego akt prawny.
		/// </summary>
		public const string PRZYPIS_ORGANU_WYDAJACEGO = "przypis-organu-wydajacego";

		/// <summary>
		/// Element edycyjny określający pojedynczą literę w tekście, która stanowi punkt.
		/// </summary>
		public const string PODWYLICZENIE = "podwyliczenie";

		/// <summary>
		/// Element wskazujący na cytowanie.
		/// </summary>
		public const string CYTUJ = "cytuj";

		/// <summary>
		/// Element wskazujący miejsce na wstawienie informacji o numerze aktu i datach.
		/// </summary>
		public const string DO_AKTU = "do-aktu";

		public const string WYROK_SKLAD = "sklad";

		public const string WYROK_SKLAD_WSTEP = "wstep";

		public const string WYROK_SKLAD_OSOBA = "osoba";

		/// <summary>
		/// Element edycyjny określający pojedynczy fragment.
		/// </summary>
		public const string FRAGMENT = "fragment";

		/// <summary>
		/// Element edycyjny określający blok tekstu.
		/// </summary>
		public const string BLOK = "blok";

		/// <summary>
		/// Element edycyjny określający podpis.
		/// </summary>
		public const string PODPIS = "podpis";

		/// <summary>
		/// Element edycyjny określający kontrasygnatę.
		/// </summary>
		public const string KONTRASYGNATA = "kontrasygnata";

		/// <summary>
		/// Element edycyjny określający w porozumieniu.
		/// </summary>
		public const string W_POROZUMIENIU = "w-porozumieniu";

		/// <summary>
		/// Element edycyjny określający organ poświadczający.
		/// </summary>
		public const string ORGAN_POSWIADCZAJACY = "organ-poswiadczajacy";

		/// <summary>
		/// Element edycyjny określający zgodność z oryginałem.
		/// </summary>
		public const string ZGODNOSC_Z_ORYGINALEM = "zgodnosc-z-oryginalem";

		/// <summary>
		/// Element edycyjny określający pojedynczy podpis elektroniczny.
		/// </summary>
		public const string PODPISY = "podpisy";

		/// <summary>
		/// Element edycyjny określający pojedynczą listę uzyskanych sygnatariuszy elektronicznych.
		/// </summary>
		public const string LISTA = "lista";

		/// <summary>
		/// Element edycyjny określający pojedynczą wyspę podpisu.
		/// </summary>
		public const string WYSPA = "wyspa";

		/// <summary>
		/// Element edycyjny określający pojedynczą informację o podstawie prawnej.
		/// </summary>
		public const string PODSTAWA_PRAWNA = "podstawa-prawna";

		/// <summary>
		/// Element edycyjny określający pojedynczą nazwę.
		/// </summary>
		public const string NAZWA = "nazwa";

		/// <summary>
		/// Element edycyjny określający pojedynczą nazwę załącznika.
		/// </summary>
		public const string NAZWA_ZALACZNIKA = "nazwa-zalacznika";

		/// <summary>
		/// Element edycyjny określający pojedynczy atrybut informujący o formie wyświetlania nazwy załącznika.
		/// </summary>
		public const string POKAZ_STANDARDOWA_NAZWE = "pokaz-standardowa-nazwe";

		/// <summary>
		/// Element edycyjny określający pojedynczy podpis funkcji.
		/// </summary>
		public const string FUNKCJA = "funkcja";

		/// <summary>
		/// Element edycyjny określający pojedynczy znacznik zakończenia nowelizacji aktu prawnego.
		/// </summary>
		public const string ZAKONCZENIE_NOWELIZACJI_AKTU = "zakonczenie-nowelizacji-aktu";

		/// <summary>
		/// Element edycyjny określający usunięty tekst.
		/// </summary>
		public const string TEKST_USUNIETY = "tekst-usuniety";

		/// <summary>
		/// Element edycyjny określający skreślony tekst.
		/// </summary>
		public const string TEKST_SKRESLONY = "tekst-skreslony";

		/// <summary>
		/// Element edycyjny określający dodany tekst.
		/// </summary>
		public const string TEKST_DODANY = "tekst-dodany";

		/// <summary>
		/// Atrybut określający kolor tekstu usuniętego.
		/// </summary>
		public const string KOLOR_TEKSTU = "kolor";

		/// <summary>
		/// Atrybut określający kolor podkreślenia dla tekstu usuniętego.
		/// </summary>
		public const string KOLOR_PODKRESLENIA = "kolor-podkreslenia";

		/// <summary>
		/// Atrybut identyfikujący zmianę.
		/// </summary>
		public const string ID_ZMIANY = "id-zmiany";

		/// <summary>
		/// Atrybut identyfikujący indeks zmiany.
		/// </summary>
		public const string INDEKS_ZMIANY = "indeks-zmiany";

		/// <summary>
		/// Atrybut określający autora zmiany.
		/// </summary>
		public const string AUTOR_ZMIANY = "autor-zmiany";

		/// <summary>
		/// Atrybut określający datę zmiany.
		/// </summary>
		public const string DATA_ZMIANY = "data-zmiany";

		/// <summary>
		/// Atrybut określający status zmiany.
		/// </summary>
		public const string STATUS_ZMIANY = "status-zmiany";

		/// <summary>
		/// Atrybut określający datę zmiany statusu zmiany.
		/// </summary>
		public const string DATA_ZMIANY_STATUSU = "data-zmiany-statusu";

		/// <summary>
		/// Atrybut określający przyczynę odrzucenia zmiany.
		/// </summary>
		public const string PRZYCZYNA_ODRZUCENIA_ZMIANY = "przyczyna-odrzucenia-zmiany";

		/// <summary>
		/// Atrybut określający autora zmiany statusu.
		/// </summary>
		public const string AUTOR_ZMIANY_STATUSU = "autor-zmiany-statusu";

		/// <summary>
		/// Atrybut informujący że konkretny teskt ma zostać wyświetlony wielkimi literami
		/// </summary>
		public const string WSZYSTKIE_WERSALIKI = "wszystkie-wersaliki";

		/// <summary>
		/// Atrybut zawierający szerokość kolumny tabeli.
		/// </summary>
		public const string KOLUMNA_SZEROKOSC = "kolumna-szerokosc";

		/// <summary>
		/// Element metryki
		/// </summary>
		public const string OZNACZENIE_RODZAJU_AKTU = "oznaczenie-rodzaju-aktu";

		/// <summary>
		/// Element metryki zawierający datę aktu prawnego.
		/// </summary>
		public const string DATA = "data";

		/// <summary>
		/// Element metryki zawierający przedmiot regulacji.
		/// </summary>
		public const string PRZEDMIOT_REGULACJI = "przedmiot-regulacji";

		/// <summary>
		/// Element metryki zawierający nazwę organu wydającego.
		/// </summary>
		public const string NAZ_ORG_WYD = "nazwa-organu-wydajacego";

		/// <summary>
		/// Element metryki zawierający tekst informacji o porozumieniu.
		/// </summary>
		public const string TEKST_W_POROZUMIENIU = "tekst-w-porozumieniu";

		/// <summary>
		/// Element metryki zawierający nazwę organów w porozumieniu.
		/// </summary>
		public const string NAZ_ORG_W_POROZUMIENIU = "nazwa-organu-w-porozumieniu";

		/// <summary>
		/// Element metryki zawierający informację o załącznikach.
		/// </summary>
		public const string TEKST_ZALACZNIKI = "tekst-zalaczniki";


		/// <summary>
		/// Zwraca nazwę struktury w postaci skrótu
		/// </summary>
		public static string ToShortString(XElement i)
		{
			// Only the local name is compared, so elements from any XML namespace match these
			// cases.
			var lName = i.Name.LocalName;
			// A missing "nr" attribute yields an empty number, so the label still ends with a
			// space. For example, an article with no number gives "Art. ".
			var nr = i.Attribute(NR) == null ? string.Empty : i.Attribute(NR).Value;
			switch (lName)
			{
				// Short citation form. For example, an article with nr="1a" gives "Art. 1a" and a
				// paragraph with nr="2" gives "§ 2". Elements not listed here return an empty
				// string.
				case XElementName.ARTYKUL: return $"Art. {nr}";
				case XElementName.PARAGRAF: return $"§ {nr}";
				case XElementName.PUNKT: return $"pkt. {nr}";
				case XElementName.LITERA: return $"lit. {nr}";
				case XElementName.USTEP:return $"ust. {nr}";
				default:return string.Empty;
			}

		}

		/// <summary>
		/// Zwraca nazwę struktury w postaci normalnej z biegnącym nr.
		/// </summary>
		public static string ToString(XElement i)
		{
			// Only the local name is compared, so elements from any XML namespace match these
			// cases.
			var lName = i.Name.LocalName;
			// A missing "nr" attribute yields an empty number, so numbered labels still come out
			// with an empty number, such as "Rozdział ".
			var nr = i.Attribute(NR) == null ? string.Empty : i.Attribute(NR).Value;
			switch (lName)
			{
				case XElementName.PARAGRAF: return $"§ {nr}";
				// A paragraph-level unit (ustęp) is labelled as the number plus a dot and a space.
				// For example, nr="3" gives "3. ".
				case XElementName.USTEP: return nr+". ";
				// Points, footnotes and letters share the same closing-parenthesis form. For
				// example, nr="b" gives "b) ".
				case XElementName.PUNKT:
				case XElementName.PRZYPIS:
				case XElementName.LITERA: return nr + ") ";
				// Dash items ignore "nr" entirely and always produce the same marker.
				case XElementName.TIRET: return "- ";
				case XElementName.PAUZA: return "– ";
				case XElementName.ARTYKUL: return $"Artykuł {nr}";
				case XElementName.ROZDZIAL: return $"Rozdział {nr}";
				// Both spellings of a binary attachment are not covered here: only the underscore
				// form has a label. The hyphen form falls through to an empty string.
				case XElementName.ZALACZNIK_BIN: return $"Załącznik nr {nr}";
				case XElementName.ZALACZNIK: return $"Załącznik nr {nr}";
				// Footnote text uses no trailing space, unlike points and letters. For example,
				// nr="4" gives "4)".
				case XElementName.TRESC_PRZYPISU: return nr + ")";
				// For these larger units "nr" is read as an Arabic integer and shown in Roman
				// numerals. For example, nr="4" is meant to give "Księga IV". The result for a
				// non-numeric "nr" depends on ToInt and ArabicToRoman.
				case XElementName.KSIEGA: return "Księga " + nr.ToInt().ArabicToRoman();
				case XElementName.CZESC: return "Część " + nr.ToInt().ArabicToRoman();
				case XElementName.TYT: return "Tytuł " + nr.ToInt().ArabicToRoman();
				case XElementName.DZIAL: return "Dział " + nr.ToInt().ArabicToRoman();
				case XElementName.ODDZIAL: return "Oddział " + nr.ToInt().ArabicToRoman();
				// Roman-numeral and capital-letter items use "nr" as stored, without conversion.
				// For example, nr="II" gives "II. ".
				case XElementName.CYFRA_RZYMSKA:
				case XElementName.WIELKA_LITERA: return nr + ". ";
				// Attachment names and justifications get a fixed label that does not include any
				// number.
				case XElementName.NAZWA_ZALACZNIKA: return "Nazwa załącznika";
				case XElementName.UZASADNIENIE: return "Uzasadnienie";
				default: return string.Empty;

			}
		}
	}
}
