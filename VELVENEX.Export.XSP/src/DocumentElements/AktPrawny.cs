/*
 * Maps the root element of an exported legal act to one document class, whatever act type the
 * element is named after. The ElementName attributes list the local names this class is tied to,
 * one per act type, so supporting a further act type means adding an attribute here. The
 * constructor passes the element's own local name on to RootElement. The object therefore keeps
 * the actual act type rather than one fixed name, along with the element and its parent.
 */
using System.Xml.Linq;

using Solmeren.Common.Attributes;

namespace VELVENEX.Export.XSP.DocumentElements
{
    /// <summary>
    /// Korzeń pliku lapx: element nazwany rodzajem aktu prawnego (nazwy elementów z LegalActType).
    /// "lista" jest pominięta, bo w treści lapx to lista organów w podpisach, nie korzeń.
    /// </summary>
    [ElementName("ustawa")]
    [ElementName("rozporzadzenie")]
    [ElementName("uchwala")]
    [ElementName("zarzadzenie")]
    [ElementName("informacja")]
    [ElementName("komunikat")]
    [ElementName("decyzja")]
    [ElementName("oswiadczenie")]
    [ElementName("postanowienie")]
    [ElementName("wyrok")]
    [ElementName("porozumienie")]
    [ElementName("ogloszenie")]
    [ElementName("obwieszczenie")]
    [ElementName("aneks")]
    [ElementName("statut")]
    [ElementName("sprawozdanie")]
    [ElementName("protokol")]
    [ElementName("umowa")]
    [ElementName("porozumienie-miedzygminne")]
    [ElementName("licencja")]
    [ElementName("uchwala-budzetowa-2010")]
    [ElementName("rozstrzygniecie-nadzorcze")]
    [ElementName("zarzadzenie-wewnetrzne")]
    [ElementName("porozumienie-komunalne")]
    [ElementName("zestawienie")]
    [ElementName("instrukcja")]
    [ElementName("wytyczne")]
    [ElementName("rozkaz")]
    [ElementName("regulamin")]
    [ElementName("komentarz")]
    [ElementName("interpretacja")]
    [ElementName("opinia-prawna")]
    [ElementName("apel")]
    [ElementName("deklaracja")]
    [ElementName("dekret")]
    [ElementName("dokument")]
    [ElementName("zawiadomienie")]
    [ElementName("karta")]
    [ElementName("konwencja")]
    [ElementName("okolnik")]
    [ElementName("orzeczenie")]
    [ElementName("pismo-okolne")]
    [ElementName("plan")]
    [ElementName("raport")]
    [ElementName("rezolucja")]
    [ElementName("skarga")]
    [ElementName("sprostowanie")]
    [ElementName("stanowisko")]
    [ElementName("traktat")]
    [ElementName("uklad")]
    [ElementName("umowa-miedzynarodowa")]
    [ElementName("wyjasnienie")]
    [ElementName("wykaz")]
    [ElementName("zalecenie")]
    [ElementName("rozporzadzenie-porzadkowe")]
    [ElementName("zarzadzenie-porzadkowe")]
    public class AktPrawny : RootElement
    {
        /// <summary>
        /// Uses element.Name.LocalName, without any namespace, so one class serves every listed
        /// name; for example, an ustawa root element gives the name "ustawa".
        /// </summary>
        public AktPrawny(XElement element, XElement parent)
            : base(element.Name.LocalName, element, parent)
        {
        }
    }
}
