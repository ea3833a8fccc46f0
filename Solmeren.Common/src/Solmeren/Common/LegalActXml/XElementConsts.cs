/*
 * Names the elements and attributes of the legal act XML as constants and builds display labels
 * from them. XElementName holds element names, tag-string helpers and two label builders. The
 * label builders switch on an element's local name and read its "nr" attribute. The attribute
 * classes each pair an attribute name with GetValue overloads. Most GetValue overloads return an
 * enum member's description text, and the bool overloads map true and false onto
 * BooleanValues.True and BooleanValues.False first. Two pairs of classes share one attribute name
 * ("typ" and "naglowek"), so the element decides which value set applies.
 */
using System;
using System.Xml.Linq;

namespace Solmeren.Common.LegalActXml
{
	#region XElementName

	/// <summary>
	/// Element names of the legal act XML. Some concepts carry more than one spelling
	/// (ZALACZNIK_BIN and ZALACZNIK_BIN2, ORGAN_WYDAJACY with and without Polish letters), so
	/// lookups by name may need to check each variant.
	/// </summary>
	public static class XElementName
	{
		/// <summary>The empty tag of an element, e.g. "&lt;nl/&gt;" (VELVENEX.Editor.Core writes run text through it before parsing).</summary>
		public static string GetXmlTag(string name) { return "<" + name + "/>"; }
		/// <summary>
		/// The name is concatenated as given, with no escaping, so it must already be a valid XML
		/// name. For example "tab" gives "&lt;tab&gt;" here and "&lt;/tab&gt;" from GetEndXmlTag.
		/// </summary>
		public static string GetStartXmlTag(string name) { return "<" + name + ">"; }
		public static string GetEndXmlTag(string name) { return "</" + name + ">"; }
		public const string NL = "nl";
		public const string TAB = "tab";
		public const string SPACE = "space";
		public const string PAGEBREAK = "podzial-strony";
		/// <summary>
		/// The three page-break texts contain spaces and brackets, so they cannot be element names.
		/// They are display strings kept beside PAGEBREAK, which is the element name.
		/// </summary>
		public const string PAGEBREAKTEXT = "[Podział strony]";
		public const string PAGEBREAKTEXT_PORTRAIT = "[Podział strony (Orientacja pionowa)]";
		public const string PAGEBREAKTEXT_LANDSCAPE = "[Podział strony (Orientacja pozioma)]";
		public const string DODAJ = "dodaj";
		public const string ZASTAP = "zastap";
		public const string UCHYL = "uchyl";
		public const string ELEMENT = "element";
		public const string PO_ELEMENCIE = "po-elemencie";
		public const string DO_ELEMENTU = "do-elementu";
		public const string ELEMENTEM = "elementem";
		public const string ORGAN_WYDAJACY = "organ-wydajacy";
		public const string ORGAN_WYDAJACY_PL = "organ-wydający";
		public const string METRYCZKA = "metryczka";
		public const string METRYKA = "metryka";
		public const string LISTA_AKTOW_ZMIENIAJACYCH = "lista-aktow-zmieniajacych";
		public const string AKT_ZMIENIAJACY = "akt-zmieniajacy";
		public const string PRZYPIS_NOWELIZACYJNY = "przypis-nowelizacyjny";
		public const string TRESC_PRZYPISOW_NOWELIZACYJNYCH = "tresc-przypisow-nowelizacyjnych";
		public const string TRESC_PRZYPISU = "tresc-przypisu";
		public const string USTEP = "ustep";
		public const string WYTLUSZCZENIE = "wytluszczenie";
		public const string KURSYWA = "kursywa";
		public const string PODKRESLENIE = "podkreslenie";
		public const string INDEKS_GORNY = "indeks-gorny";
		public const string INDEKS_DOLNY = "indeks-dolny";
		public const string TABELA = "tabela";
		public const string PRZYPIS = "przypis";
		public const string UZASADNIENIE = "uzasadnienie";
		public const string CYTOWANIE = "cytowanie";
		/// <summary>
		/// Unlike its neighbours this name is English.
		/// </summary>
		public const string CYTOWANIE_KONIEC = "end-citation";
		public const string LITERA = "litera";
		public const string PUNKT = "punkt";
		public const string WIELKA_LITERA = "wielka-litera";
		public const string CYFRA_RZYMSKA = "cyfra-rzymska";
		public const string TYTUL = "tytul";
		public const string ROZDZIAL = "rozdzial";
		public const string WIERSZ = "wiersz";
		public const string NAGLOWEK_TABELI = "naglowek-tabeli";
		public const string STOPKA_TABELI = "stopka-tabeli";
		public const string KOMORKA = "komorka";
		public const string KOMENTARZ = "komentarz";
		public const string CZESC = "czesc";
		public const string KSIEGA = "ksiega";
		public const string TIRET = "tiret";
		public const string PAUZA = "pauza";
		public const string ARTYKUL = "artykul";
		public const string ZALACZNIK = "zalacznik";
		/// <summary>
		/// ZALACZNIK_L and ZALACZNIK_PL differ from ZALACZNIK only in case and letters. The switch
		/// statements below compare case-sensitively, so an element named "Zalacznik" gets the
		/// default empty label.
		/// </summary>
		public const string ZALACZNIK_L = "Zalacznik";
		public const string ZALACZNIK_PL = "Załącznik";
		public const string ZALACZNIK_BIN = "zalacznik_bin";
		public const string ZALACZNIK_BIN2 = "zalacznik-bin";
		public const string ZALACZNIK_OPISOWY = "zalacznik-opisowy";
		public const string OBRAZ = "obraz";
		public const string TYT = "tyt";
		public const string TRESC_PRZYPISOW = "tresc-przypisow";
		public const string ZALACZNIKI = "zalaczniki";
		public const string DZIAL = "dzial";
		public const string ODDZIAL = "oddzial";
		public const string PREAMBULA = "preambula";
		public const string AKAPIT = "akapit";
		public const string PARAGRAF = "paragraf";
		public const string LINK = "link";
		public const string ISAP_LINK = "isap-link";
		public const string SRODTYTUL = "srodtytul";
		public const string PRZYPIS_ORGANU_WYDAJACEGO = "przypis-organu-wydajacego";
		public const string PODWYLICZENIE = "podwyliczenie";
		public const string CYTUJ = "cytuj";
		public const string DO_AKTU = "do-aktu";
		public const string WYROK_SKLAD = "sklad";
		public const string WYROK_SKLAD_WSTEP = "wstep";
		public const string WYROK_SKLAD_OSOBA = "osoba";
		public const string FRAGMENT = "fragment";
		public const string BLOK = "blok";
		public const string PODPIS = "podpis";
		public const string KONTRASYGNATA = "kontrasygnata";
		public const string W_POROZUMIENIU = "w-porozumieniu";
		public const string ORGAN_POSWIADCZAJACY = "organ-poswiadczajacy";
		public const string ZGODNOSC_Z_ORYGINALEM = "zgodnosc-z-oryginalem";
		public const string PODPISY = "podpisy";
		public const string LISTA = "lista";
		public const string WYSPA = "wyspa";
		public const string PODSTAWA_PRAWNA = "podstawa-prawna";
		public const string NAZWA = "nazwa";
		public const string NAZWA_ZALACZNIKA = "nazwa-zalacznika";
		public const string POKAZ_STANDARDOWA_NAZWE = "pokaz-standardowa-nazwe";
		public const string FUNKCJA = "funkcja";
		public const string ZAKONCZENIE_NOWELIZACJI_AKTU = "zakonczenie-nowelizacji-aktu";
		public const string TEKST_USUNIETY = "tekst-usuniety";
		public const string TEKST_DODANY = "tekst-dodany";

		/// <summary>
		/// Short reference label built from the "nr" attribute, for example artykul with nr="5"
		/// gives "Art. 5". A missing nr gives an empty number, and unlisted tags give an empty
		/// string. Throws if the element is null.
		/// </summary>
		public static string ToShortString(XElement i)
		{
			// Only the local name is taken, so a namespaced artykul is labelled the same as an
			// unqualified one.
			var tagName = i.Name.LocalName;
			// Only an unqualified "nr" attribute is found. An nr that is present but empty gives,
			// for example, "Art. " with nothing after it.
			var num = (i.Attribute("nr") == null ? string.Empty : i.Attribute("nr").Value);
			// Switching on const strings is an exact ordinal match, so a tag in another case falls
			// through to default.
			switch (tagName)
			{
				case ARTYKUL:
					return string.Format("Art. {0}", num);
				case PARAGRAF:
					return string.Format("§ {0}", num);
				case PUNKT:
					// For example punkt nr="3" gives "pkt. 3" and litera nr="a" gives "lit. a".
					// The text after the number is empty, unlike ToString's "3) ".
					return string.Format("pkt. {0}", num);
				case LITERA:
					return string.Format("lit. {0}", num);
				case USTEP:
					return string.Format("ust. {0}", num);

				// Every other tag gets an empty string. For example rozdzial gives "" here, while
				// ToString gives "Rozdział 4" for it.
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Display prefix for an element. For example ustep nr="2" gives "2. ", punkt nr="3" gives
		/// "3) " and rozdzial nr="4" gives "Rozdział 4". Only the local name is compared, so
		/// namespaces are ignored.
		/// </summary>
		public static string ToString(XElement i)
		{
			var tagName = i.Name.LocalName;
			// The lookup matches ToShortString, so both methods read the same number for the same
			// element.
			var num = (i.Attribute("nr") == null ? string.Empty : i.Attribute("nr").Value);

			switch (tagName)
			{
				case PARAGRAF:
					return string.Format("§ {0}", num);

				case USTEP:
					// The trailing space is part of the label, so text placed after it needs no
					// separator. For example nr="2" gives "2. ".
					return num + ". ";

				// The three cases share one label, so przypis nr="1", litera nr="1" and punkt
				// nr="1" all give "1) ".
				case PRZYPIS:
				case LITERA:
				case PUNKT:
					return num + ") ";

				// Tiret uses a hyphen and pauza uses an en dash; the two must stay different.
				case TIRET:
					// Neither dash label uses nr, so tirets and pauzas get the same text at every
					// position.
					return "- ";

				case PAUZA:
					return "– ";

				case ARTYKUL:
					// This is the full word with no trailing space: artykul nr="5" gives "Artykuł
					// 5" here but "Art. 5" from ToShortString.
					return "Artykuł " + num;

				case ROZDZIAL:
					return "Rozdział " + num;

				// Only the underscore spelling is listed here. An element named with
				// ZALACZNIK_BIN2 ("zalacznik-bin") reaches default and gets an empty string.
				case ZALACZNIK_BIN:
					return "Załącznik nr " + num;

				case ZALACZNIK:
					return "Załącznik nr " + num;

				// Unlike punkt, there is no trailing space here.
				case TRESC_PRZYPISU:
					return num + ")";

				case KSIEGA:
					// Book, part, title, division and subdivision numbers are shown in Roman
					// numerals, for example nr="3" gives "Księga III". What a non-numeric nr
					// produces depends on ToInt and ArabicToRoman.
					return "Księga " + num.ToInt().ArabicToRoman();

				// Like ksiega, the number goes through ToInt and then ArabicToRoman, for example
				// nr="2" gives "Część II".
				case CZESC:
					return "Część " + num.ToInt().ArabicToRoman();

				case TYT:
					return "Tytuł " + num.ToInt().ArabicToRoman();

				case DZIAL:
					return "Dział " + num.ToInt().ArabicToRoman();

				case ODDZIAL:
					return "Oddział " + num.ToInt().ArabicToRoman();

				// No conversion is done here, so nr must already hold the numeral or letter. For
				// example nr="IV" gives "IV. " and nr="B" gives "B. ".
				case CYFRA_RZYMSKA:
				case WIELKA_LITERA:
					return num + ". ";

				// Both fixed labels ignore nr entirely.
				case NAZWA_ZALACZNIKA:
					return "Nazwa załącznika";

				case UZASADNIENIE:
					return "Uzasadnienie";

				// Unlisted elements, including ZALACZNIK_BIN2 and the capitalised attachment
				// spellings, get an empty string.
				default:
					return string.Empty;
			}
		}
	}
	#endregion

	#region Attributes

	#region LockedAttribute

	/// <summary>
	/// Each attribute class pairs an XML attribute name with its allowed values, which are taken
	/// from the enum's description text rather than from its member name.
	/// </summary>
	public static class LockedAttribute
	{
		public const string Name = "zablokowany";
		/// <summary>
		/// The written value is the enum member's description text, so editing that description
		/// changes what is stored in and matched against documents.
		/// </summary>
		public static string GetValue(Enumerations.BooleanValues valueName)
		{
			return valueName.GetDescription();
		}

	}
	#endregion

	#region AnnulledAttribute
	public static class AnnulledAttribute
	{
		public const string Name = "uchylony";
		public static string GetValue(Enumerations.BooleanValues valueName)
		{
			return valueName.GetDescription();
		}
	}
	#endregion

	#region MainAttribute
	public static class MainAttribute
	{
		public const string Name = "glowny";
		public static string GetValue(Enumerations.BooleanValues valueName)
		{
			return valueName.GetDescription();
		}
	}
	#endregion

	#region VisibilityAttribute
	public static class VisibilityAttribute
	{
		public const string Name = "widoczny";
		public static string GetValue(Enumerations.BooleanValues valueName)
		{
			return valueName.GetDescription();
		}

		/// <summary>
		/// This gives the same string as true.ToBooleanValueDescription() in AttributeValues,
		/// because both choose BooleanValues.True or False and take its description.
		/// </summary>
		public static string GetValue(bool value)
		{
			return (value ? Enumerations.BooleanValues.True : Enumerations.BooleanValues.False).GetDescription();
		}
	}
	#endregion

	#region VerticalJustificationAttribute
	public static class VerticalJustificationAttribute
	{
		public const string Name = "wyrownanie-w-pionie";
		public static string GetValue(Enumerations.VerticalJustificationValues valueName)
		{
			return valueName.GetDescription();
		}
	}
	#endregion

	#region HorizontalJustificationAttribute
	public static class HorizontalJustificationAttribute
	{
		public const string Name = "wyrownanie-w-poziomie";
		/// <summary>
		/// ShortName is a separate attribute name for the same setting. Code that reads or writes
		/// this setting must choose between Name and ShortName.
		/// </summary>
		public const string ShortName = "wyrownanie";
		public static string GetValue(Enumerations.HorizontalJustificationValues valueName)
		{
			return valueName.GetDescription();
		}
	}
	#endregion

	#region TypeAttribute
	public static class TypeAttribute
	{
		/// <summary>
		/// The three overloads take different enums but write to the same "typ" attribute. The
		/// compiler picks the overload by the argument's enum type.
		/// </summary>
		public const string Name = "typ";
		public static string GetValue(Enumerations.LinkTypeValues valueName)
		{
			return valueName.GetDescription();
		}

		public static string GetValue(Enumerations.FootnoteTypeValues valueName)
		{
			return valueName.GetDescription();
		}

		public static string GetValue(Enumerations.FootnoteContentType valueName)
		{
			return valueName.GetDescription();
		}
	}
	#endregion

	#region HistoricAttribute
	public static class HistoricAttribute
	{
		public const string Name = "historyczny";
		public static string GetValue(Enumerations.BooleanValues valueName)
		{
			return valueName.GetDescription();
		}
	}
	#endregion

	#region UniformTextAttribute
	public static class UniformTextAttribute
	{
		public const string Name = "tekst-jednolity";
		public static string GetValue(Enumerations.BooleanValues valueName)
		{
			return valueName.GetDescription();
		}
	}
	#endregion

	#region HeaderAttribute
	public static class HeaderAttribute
	{
		public const string Name = "naglowek";
		public static string GetValue(Enumerations.BooleanValues valueName)
		{
			return valueName.GetDescription();
		}

		/// <summary>
		/// The if/else gives the same result as the ternary form used in VisibilityAttribute.
		/// </summary>
		public static string GetValue(bool flag)
		{
			if (flag)
			{
				return Enumerations.BooleanValues.True.GetDescription();
			}
			else
			{
				return Enumerations.BooleanValues.False.GetDescription();
			}
		}
	}
	#endregion

	#region NumberAlignmentAttribute
	public static class NumberAlignmentAttribute
	{
		/// <summary>
		/// The attribute name refers to a centred symbol although the class is called
		/// NumberAlignment, so search for it by the string value.
		/// </summary>
		public const string Name = "symbol-wysrodkowany";
		public static string GetValue(Enumerations.BooleanValues valueName)
		{
			return valueName.GetDescription();
		}

		public static string GetValue(bool value)
		{
			if (value)
			{
				return Enumerations.BooleanValues.True.GetDescription();
			}
			else
			{
				return Enumerations.BooleanValues.False.GetDescription();
			}
		}
	}
	#endregion

	#region PaperSizeAttribute
	/// <summary>
	/// Unlike the other attributes, the value is the PaperKind member name itself, for example
	/// "A4".
	/// </summary>
	public static class PaperSizeAttribute
	{
		public const string Name = "rozmiar-papieru";
		/// <summary>
		/// Enum.ToString gives the member name. For a value with no named PaperKind member it gives
		/// the number instead, for example "999".
		/// </summary>
		public static string GetValue(System.Drawing.Printing.PaperKind valueName)
		{
			return valueName.ToString();
		}
	}
	#endregion

	#region OrientationAttribute
	public static class OrientationAttribute
	{
		public const string Name = "orientacja";
		public static string GetValue(Enumerations.OrientationValues valueName)
		{
			return valueName.GetDescription();
		}
	}
	#endregion

	#region AuthorizationTypeAttribute
	public static class AuthorizationTypeAttribute
	{
		public const string Name = "rodzaj-upowaznienia";
		public static string GetValue(Enumerations.AuthorizationTypeValues valueName)
		{
			return valueName.GetDescription();
		}
	}
	#endregion

	#region IslandAttribute
	/// <summary>
	/// This shares the name "typ" with TypeAttribute; which value set applies depends on the
	/// element.
	/// </summary>
	public static class IslandAttribute
	{
		public const string Name = "typ";
		public static string GetValue(Enumerations.IslandTypeValues valueName)
		{
			return valueName.GetDescription();
		}

		/// <summary>The yes/no value of an island's "w-tresci" attribute (VELVENEX.Editor.Core's RepairInlineIslandsController).</summary>
		public static string GetValue(bool value)
		{
			// The island value goes through the header attribute's bool overload. Both therefore
			// write the same True or False description, and changing BinaryHeaderAttribute changes
			// island values too.
			return BinaryHeaderAttribute.GetValue(value);
		}
	}
	#endregion

	#region TableBorderAttribute
	public static class TableBorderAttribute
	{
		/// <summary>
		/// This is a border flag for the whole table. The four classes below hold one flag per cell
		/// side.
		/// </summary>
		public const string Name = "obramowanie";
		public static string GetValue(Enumerations.BooleanValues valueName)
		{
			return valueName.GetDescription();
		}
	}
	#endregion

	#region BinaryHeaderAttribute
	/// <summary>
	/// This shares the name "naglowek" with HeaderAttribute.
	/// </summary>
	public static class BinaryHeaderAttribute
	{
		/// <summary>
		/// The name is the same string as HeaderAttribute.Name, so reading "naglowek" from an
		/// element does not say which of the two classes wrote it.
		/// </summary>
		public const string Name = "naglowek";
		public static string GetValue(Enumerations.BooleanValues valueName)
		{
			return valueName.GetDescription();
		}

		public static string GetValue(bool value)
		{
			if (value)
			{
				return Enumerations.BooleanValues.True.GetDescription();
			}
			else
			{
				return Enumerations.BooleanValues.False.GetDescription();
			}
		}
	}
	#endregion

	#region TableCellBorderTopAttribute
	public static class TableCellBorderTopAttribute
	{
		/// <summary>
		/// Each side has its own attribute, so setting one border leaves the other three untouched.
		/// </summary>
		public const string Name = "obramowanie-gorne";
		public static string GetValue(Enumerations.BooleanValues valueName)
		{
			return valueName.GetDescription();
		}
	}
	#endregion

	#region TableCellBorderRightAttribute
	public static class TableCellBorderRightAttribute
	{
		public const string Name = "obramowanie-prawe";
		public static string GetValue(Enumerations.BooleanValues valueName)
		{
			return valueName.GetDescription();
		}
	}
	#endregion

	#region TableCellBorderBottomAttribute
	public static class TableCellBorderBottomAttribute
	{
		public const string Name = "obramowanie-dolne";
		public static string GetValue(Enumerations.BooleanValues valueName)
		{
			return valueName.GetDescription();
		}
	}
	#endregion

	#region TableCellBorderLeftAttribute
	public static class TableCellBorderLeftAttribute
	{
		public const string Name = "obramowanie-lewe";
		public static string GetValue(Enumerations.BooleanValues valueName)
		{
			return valueName.GetDescription();
		}
	}
	#endregion

	#region AttributeValues
	public static class AttributeValues
	{
		/// <summary>
		/// Extension methods that turn a bool into the attribute enum and into its written value.
		/// </summary>
		public static Enumerations.BooleanValues ToBooleanValue(this bool b)
		{
			// The conditional is needed because BooleanValues is matched by member rather than by
			// numeric value. For example false maps to BooleanValues.False.
			return b ? Enumerations.BooleanValues.True : Enumerations.BooleanValues.False;
		}

		public static string ToBooleanValueDescription(this bool b)
		{
			// Composing the two steps gives the same text as every bool GetValue overload in this
			// file. The attribute classes and this extension therefore write identical values.
			return b.ToBooleanValue().GetDescription();
		}
	}
	#endregion
	#endregion

	#region FootnoteReferenceAttribute
	/// <summary>
	/// Whether a footnote is a reference to another one (VELVENEX.Export).
	/// </summary>
	public static class FootnoteReferenceAttribute
	{
		public const string Name = "odsylacz";
		public static string GetValue(Enumerations.BooleanValues valueName)
		{
			return valueName.GetDescription();
		}

		public static string GetValue(bool value)
		{
			// The mapping is the same ternary used in VisibilityAttribute.GetValue(bool).
			return (value ? Enumerations.BooleanValues.True : Enumerations.BooleanValues.False).GetDescription();
		}
	}
	#endregion

	#region InTableAttribute
	/// <summary>
	/// Whether signatures are laid out in a table (VELVENEX.Export).
	/// </summary>
	public static class InTableAttribute
	{
		public const string Name = "w-tabeli";
		public static string GetValue(Enumerations.BooleanValues valueName)
		{
			return valueName.GetDescription();
		}

		public static string GetValue(bool value)
		{
			// For example true writes BooleanValues.True's description into the "w-tabeli"
			// attribute.
			return (value ? Enumerations.BooleanValues.True : Enumerations.BooleanValues.False).GetDescription();
		}
	}
	#endregion

	#region BinaryTitleAttribute
	/// <summary>
	/// Whether a binary attachment shows its title (VELVENEX.Export).
	/// </summary>
	public static class BinaryTitleAttribute
	{
		/// <summary>
		/// The string equals XElementName.TYTUL. One is an attribute name and the other an element
		/// name, and XML keeps the two apart, so they do not clash.
		/// </summary>
		public const string Name = "tytul";
		public static string GetValue(Enumerations.BooleanValues valueName)
		{
			return valueName.GetDescription();
		}

		public static string GetValue(bool value)
		{
			return (value ? Enumerations.BooleanValues.True : Enumerations.BooleanValues.False).GetDescription();
		}
	}
	#endregion

	#region BinaryAsLinkAttribute
	/// <summary>
	/// Whether a binary attachment is drawn as a link (VELVENEX.Export).
	/// </summary>
	public static class BinaryAsLinkAttribute
	{
		/// <summary>
		/// Like the other flag classes, GetValue(bool) and GetValue(BooleanValues) produce the same
		/// description for the same truth value.
		/// </summary>
		public const string Name = "hiperlacze";
		public static string GetValue(Enumerations.BooleanValues valueName)
		{
			return valueName.GetDescription();
		}

		public static string GetValue(bool value)
		{
			return (value ? Enumerations.BooleanValues.True : Enumerations.BooleanValues.False).GetDescription();
		}
	}
	#endregion
}
