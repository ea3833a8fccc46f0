/*
 * Turns one XML element of a legal act into the object that renders it, choosing the class by the
 * element's local name. A caller builds the controller once with a LegalActBuilder and then calls
 * CreateDocumentElement for each element it meets. Every created element gets that same builder,
 * so whatever state the builder holds is shared by all of them. Names with no case of their own
 * are tried as legal act types and become a RootElement. Names that match nothing produce null.
 */
using System;
using System.Xml.Linq;
using Aspose.Words;
using CommonShared.Enumerations;
using VELVENEX.Export.DocumentElements;
using VELVENEX.Export.DocumentElements.AmendmentsUnits;
using VELVENEX.Export.DocumentElements.HigherOrderUnits;
using VELVENEX.Export.DocumentElements.InlineUnits;
using VELVENEX.Export.DocumentElements.OtherElements;
using VELVENEX.Export.DocumentElements.RedactionUnits;
using VELVENEX.Export.DocumentElements.ReferencesUnits;
using VELVENEX.Export.DocumentElements.SectionUnits;

namespace VELVENEX.Export.Controllers
{
    /// <summary>
    /// Maps an XML element of a legal act to the document element class that renders it, passing
    /// every instance the same builder.
    /// </summary>
    public class DocumentElementActivatorController
    {
        /// <summary>
        /// Implementacja budowniczego dokumentu w klasie LegalActBuilder
        /// </summary>
        public LegalActBuilder Builder { get; }

        /// <summary>
        /// Kept private so the controller cannot be created without a builder.
        /// </summary>
        private DocumentElementActivatorController() { }

        /// <summary>
        /// Chains to the private parameterless constructor. The builder is not checked here, so a
        /// controller made with null still exists, but its CreateDocumentElement then returns null
        /// for every element instead of throwing.
        /// </summary>
        public DocumentElementActivatorController(LegalActBuilder builder) : this()
        {
            // Builder has only a getter, so this is the one place it is set. It cannot be swapped
            // later, and all elements from one controller share this instance.
            Builder = builder;
        }

        /// <summary>
        /// Returns null when the element or the builder is null, or when the local name matches no
        /// case and no LegalActType value. Only the local name is compared, so the XML namespace
        /// does not affect the choice.
        /// </summary>
        public DocumentElement CreateDocumentElement(XElement e)
        {
            // Both checks come before e.Name is read, so a null element never reaches the switch.
            if (e.IsNotNull() && Builder.IsNotNull())
                switch (e.Name.LocalName)
                {
                    #region AmendmentsUnits

                    // A C# string switch compares names ordinally and case-sensitively, so
                    // "Cytowanie" misses this label and falls to the default branch. The compiler
                    // rejects duplicate labels, so each listed name maps to exactly one class.
                    case "cytowanie":
                        return new Cytowanie(e, Builder);
                    // Any element named "element" becomes a CytowanieElement, whatever its parent
                    // is.
                    case "element":
                        return new CytowanieElement(e, Builder);
                    case "cytuj":
                        return new Cytuj(e, Builder);
                    case "dodaj":
                        return new Dodaj(e, Builder);
                    case "lista-aktow-zmieniajacych":
                        return new ListaAktowZmieniajacych(e, Builder);
                    case "zastap":
                        return new Zastap(e, Builder);
                    #endregion
                    #region HigherOrderUnits
                    case "czesc":
                        return new Czesc(e, Builder);
                    case "dzial":
                        return new Dzial(e, Builder);
                    case "ksiega":
                        return new Ksiega(e, Builder);
                    case "oddzial":
                        return new Oddzial(e, Builder);
                    case "rozdzial":
                        return new Rozdzial(e, Builder);
                    // "tyt" and "tytul" are separate names with separate classes: "tyt" builds
                    // Tyt, while "tytul" further down builds Tytul.
                    case "tyt":
                        return new Tyt(e, Builder);
                    #endregion
                    #region InlineUnits
                    case "fragment":
                        return new Fragment(e, Builder);
                    case "wszystkie-wersaliki":
                        return new WszystkieWersaliki(e, Builder);
                    case "indeks-dolny":
                        return new IndeksDolny(e, Builder);
                    case "indeks-gorny":
                        return new IndeksGorny(e, Builder);
                    // The element name "komentuj" differs from the class it builds, Komentarz.
                    case "komentuj":
                        return new Komentarz(e, Builder);
                    case "kursywa":
                        return new Kursywa(e, Builder);
                    // "nl" builds NowaLinia, a class whose name does not follow the element name.
                    case "nl":
                        return new NowaLinia(e, Builder);
                    // "tabs" and "tab" are distinct labels. Whole names are compared, so neither
                    // one catches the other.
                    case "tabs":
                        return new Tabs(e, Builder);
                    case "tab":
                        return new Tab(e, Builder);
                    case "nbsp":
                        return new NonBreakingSpace(e, Builder);
                    case "podkreslenie":
                        return new Podkreslenie(e, Builder);
                    case "podzial-strony":
                        return new PodzialStrony(e, Builder);
                    case "skreslenie":
                        return new Skreslenie(e, Builder);
                    case "symbol":
                        return new Symbol(e, Builder);
                    case "wytluszczenie":
                        return new Wytluszczenie(e, Builder);
                    #endregion
                    #region OtherElements
                    // "do-aktu" and "nazwa" are rendered by the same class.
                    case "do-aktu":
                    // Only the exact name "nazwa" lands here. Longer names such as
                    // "nazwa-organu-wydajacego" have their own cases below.
                    case "nazwa":
                        return new DoAktu(e, Builder);
                    // Both spellings, "metryczka" and "metryka", are accepted and rendered by the
                    // same class.
                    case "metryczka":
                    case "metryka":
                        return new Metryczka(e, Builder);
                    case "oznaczenie-rodzaju-aktu":
                        return new OznaczenieRodzajuAktu(e, Builder);
                    case "data":
                        return new Data(e, Builder);
                    case "przedmiot-regulacji":
                        return new PrzedmiotRegulacji(e, Builder);
                    case "nazwa-organu-w-porozumieniu":
                        return new NazwaOrganuwPorozumieniu(e, Builder);
                    case "tekst-w-porozumieniu":
                        return new TekstwPorozumieniu(e, Builder);
                    case "nazwa-organu-wydajacego":
                        return new NazwaOrganuWydajacego(e, Builder);
                    case "tekst-zalaczniki":
                        return new TekstZalaczniki(e, Builder);
                    case "podpisy":
                        return new Podpisy(e, Builder);
                    // The element "funkcja" builds PodpisFunkcja, so its class name carries a
                    // prefix the XML name lacks.
                    case "funkcja":
                        return new PodpisFunkcja(e, Builder);
                    case "organ-poswiadczajacy":
                        return new OrganPoswiadczajacy(e, Builder);
                    case "do-wiadomosci":
                        return new DoWiadomosci(e, Builder);
                    case "tabela":
                        return new Tabela(e, Builder);
                    // "tabela-word" is a separate case from "tabela" and builds a different class.
                    case "tabela-word":
                        return new TabelaWord(e, Builder);
                    case "uzasadnienie":
                        return new Uzasadnienie(e, Builder);
                    // The short name "osr" builds OcenaSkutkowRegulacji.
                    case "osr":
                        return new OcenaSkutkowRegulacji(e, Builder);
                    case "wyspa":
                        return new Wyspa(e, Builder);
                    case "zalacznik":
                        return new Zalacznik(e, Builder);
                    // Uses an underscore, unlike the hyphenated names around it, so the XML must
                    // spell it exactly "zalacznik_bin".
                    case "zalacznik_bin":
                        return new ZalacznikBinarny(e, Builder);
                    // "zalacznik", "zalaczniki", "zalacznik_bin" and "zalacznik-opisowy" each
                    // build their own class. A new attachment kind needs its own label here.
                    case "zalaczniki":
                        return new Zalaczniki(e, Builder);
                    case "zalacznik-opisowy":
                        return new ZalacznikOpisowy(e, Builder);
                    #endregion
                    #region RedactionUnits
                    case "artykul":
                        return new Artykul(e, Builder);
                    case "cyfra-rzymska":
                        return new CyfraRzymska(e, Builder);
                    // "litera" and "wielka-litera" are matched as whole names, so they build
                    // Litera and WielkaLitera respectively.
                    case "litera":
                        return new Litera(e, Builder);
                    case "paragraf":
                        return new Paragraf(e, Builder);
                    case "punkt":
                        return new Punkt(e, Builder);
                    // Each indent level of tiret has its own element name and class, from "tiret"
                    // up to "popiatne-tiret". A deeper level would need a new case, because
                    // unlisted names go to the enum check in the default branch.
                    case "tiret":
                        return new Tiret(e, Builder);
                    case "pauza":
                        return new Pauza(e, Builder);
                    case "podwojne-tiret":
                        return new PodwojneTiret(e, Builder);
                    case "potrojne-tiret":
                        return new PotrojneTiret(e, Builder);
                    case "poczworne-tiret":
                        return new PoczworneTiret(e, Builder);
                    case "popiatne-tiret":
                        return new PopiatneTiret(e, Builder);
                    case "ustep":
                        return new Ustep(e, Builder);
                    case "wielka-litera":
                        return new WielkaLitera(e, Builder);
                    #endregion
                    #region ReferencesUnits
                    case "link":
                        return new Link(e, Builder);
                    case "przypis":
                        return new Przypis(e, Builder);
                    // "przypis" and "przypis-nowelizacyjny" build different classes, and the same
                    // split holds for the two "tresc-przypisow" names below.
                    case "przypis-nowelizacyjny":
                        return new PrzypisNowelizacyjny(e, Builder);
                    case "tresc-przypisow":
                        return new TrescPrzypisow(e, Builder);
                    case "tresc-przypisow-nowelizacyjnych":
                        return new TrescPrzypisowNowelizacyjnych(e, Builder);
                    #endregion
                    #region SectionUnits
                    case "akapit":
                        return new Akapit(e, Builder);
                    case "podwyliczenie":
                        return new Podwyliczenie(e, Builder);
                    case "blok":
                        return new Blok(e, Builder);
                    case "organ-wydajacy":
                        return new OrganWydajacy(e, Builder);
                    case "podstawa-prawna":
                        return new PodstawaPrawna(e, Builder);
                    case "preambula":
                        return new Preambula(e, Builder);
                    // "srodtytul" is a name of its own and does not reach the "tytul" case.
                    case "srodtytul":
                        return new Srodtytul(e, Builder);
                    case "tytul":
                        return new Tytul(e, Builder);
                    #endregion
                    // The named cases are checked first. If a LegalActType member had the same
                    // name as one of the labels above, the listed class would win and no
                    // RootElement would be made for it. Example: "Artykul" misses "artykul"
                    // because of case and arrives here. It becomes a RootElement only if
                    // LegalActType has a member whose ToString is exactly "Artykul".
                    default:
                        {
                            // Any name not listed above is tried as the root element of a legal
                            // act type.
                            string elementName = e.Name.LocalName;

                            // The name is accepted only if converting it to LegalActType and back
                            // gives the same string, so the match is exact and case-sensitive. A
                            // name that maps to no enum value falls through to null.
                            if (elementName.GetEnumByName<LegalActType>().ToString().Equals(elementName))
                                return new RootElement(elementName, e, Builder);

                            // Leaves the switch so the method returns null for an unknown element.
                            break;
                        }
                }

            // Null is also what comes back for a null element or builder, and for unknown names.
            // Callers receive null rather than an exception, so each result must be checked before
            // use.
            return null;
        }
    }
}
