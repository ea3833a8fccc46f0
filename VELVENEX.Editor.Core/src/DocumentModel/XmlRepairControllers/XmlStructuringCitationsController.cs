using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Extensions;
using System.Collections.Generic;
using VELVENEX.Editor.Core.DocumentModel;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Core.DocumentModel.LogicElements;
using System.Xml;
using Solmeren.Common;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class XmlStructuringCitationsController: BaseXmlRepairController
    {
        #region Private variables

        private const string CITATION_PARENT = "citation-parent";
        private const string CITATION_LEVEL = "citation-level";
        private const string CITATION_ID = "citation-id";
        private const string TO_DELETE = "to-delete";

        private MergeSameSuccessiveElementsController mergeSameSuccessiveElementsController;

        #endregion

        #region Public settings

        public bool DisablePostfixLogic { get; private set; }

        #endregion

        #region Events

        public event EventHandler LocateUnclosedCitationNeeded;

        #endregion

        #region Constructor

        public XmlStructuringCitationsController(Action<string, object[]> onXmlGenerateProgressChanged, bool disablePostfixLogic)
            : base(onXmlGenerateProgressChanged)
        {
            DisablePostfixLogic = disablePostfixLogic;

            mergeSameSuccessiveElementsController = new MergeSameSuccessiveElementsController(OnXmlGenerateProgressChanged);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The steps run in a fixed order. MarkCitationElements must come first, because
        /// RemoveCitationsMarkParagraphs and AddCitationElementsToCitation find their targets
        /// through the citation-level and citation-id attributes it sets. The quote-only paragraphs
        /// are removed before the copy so they never end up inside a citation. Units are recognised
        /// before MoveCitationsToPreviousUnit, which checks IsUnit on the renamed elements.
        /// </summary>
        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            SetProgressText("Jednostki zmieniające", progressText);

            // 1. Sprawdzenie czy wszystkie oznaczniki cytowań mają swojej pary. Jeśli hasCitations == true, to oznacza że wszystki cytowania mają znacznik końcowy
            if (ValidateCitations(xml))
            {
                // 2a. Oznaczenie elementów znajdujących się wewnątrz oznaczników cytowań
                MarkCitationElements(xml);

                // 4. Usunięcie z xml paragrafów z otwierającymi i zamykającymi znacznikami cytowań
                RemoveCitationsMarkParagraphs(xml);

                // 2b. Skopiowowanie elementów z części 2a pomiędzy odpowiadające im parę oznaczników rozpoczynających i znajdujących
                AddCitationElementsToCitation(xml);

                // 3. Rozpoznanie elementów jednostek redakcyjnych na podstawie zawartości fralementu, oraz jego zastąpienie na odpowiedni element jednostki redakcyjnej
                RecognizeUnitsInCitation(xml);

                // 5. Rozpoznannie jakiejkolwiek jednostki redakcyjnej z poprzednego akapitu, i jeśli istnieje przesunięcie fragmentów cytowań z danego akapitu do znalezionej jednostki
                MoveCitationsToPreviousUnit(xml);

                // 6. Dodanie spacji w fragmencie do pustych cytowań
                AddSpaceToEmptyCitation(xml);

                // 7. Usunięcie znaków końca cytowania ("”") z początku lub końca cytowania
                RemoveCitationEndMark(xml);

                // 8/ Usunięcie oznaczników akapitów z levelem i cytowaniem
                xml.Descendants().Where(x => x.Attribute(CITATION_PARENT).IsNotNull()).ToList().ForEach(x => x.RemoveAttribute(CITATION_PARENT));
                // The helper attributes are cleared only here, because every earlier step reads
                // them.
                xml.Descendants().Where(x => x.Attribute(CITATION_LEVEL).IsNotNull()).ToList().ForEach(x => x.RemoveAttribute(CITATION_LEVEL));
                xml.Descendants().Where(x => x.Attribute(CITATION_ID).IsNotNull()).ToList().ForEach(x => x.RemoveAttribute(CITATION_ID));
                
                // 9/ Usunięcie ostatniego oznaczenia "</>"
                xml.Descendants().Where(x => x.Name.LocalName == "end-citation").Remove();
            }

            return xml;
        }

        private bool ValidateCitations(XElement xml)
        {
            var citationsStarts = xml.Descendants().Where(x => x.Name.LocalName == "cytowanie");
            var citationsEnds = xml.Descendants().Where(x => x.Name.LocalName == "end-citation");

            #region Sprawdzenie czy nie występuje więcej oznaczeń rozpoczynających cytowanie aniżeli jest oznaczeń kończących cytowanie

            // Only the totals are compared. When they match, no per-pair check is made here.
            if (citationsStarts.Count() != citationsEnds.Count())
            {
                string debugInf = string.Empty;

                // Dla każdego elementu rozpoczynającego cytowanie sprawdzamy czy posiada znak kończący
                foreach (var citationStart in citationsStarts)
                {
                    // An end marker belongs to a start marker when its ref equals the start
                    // marker's id.
                    var citationEnd = citationsEnds.Where(x => x.Attribute("ref").Value() == citationStart.Attribute("id").Value()).FirstOrDefault();

                    if (citationEnd.IsNull())
                    {
                        // Trzeba też pobrać element następny od obecnego
                        var nextElement = citationStart.NextElement();
                        // The event is raised, and the message text built, only when the unclosed
                        // start marker has a following element. The event's sender is the start
                        // marker's par attribute value, not this controller.
                        if (nextElement.IsNotNull())
                        {
                            // Do komunikaty błędu dodajemy pierwsze 50 znaków od następnego elementu
                            debugInf = string.Format("\r\n\r\nNie zamknięto cytowania w elemencie rozpoczynającym się od słów {0}", nextElement.Value().TrimTo(50, true));
                            if (LocateUnclosedCitationNeeded.IsNotNull())
                            {
                                LocateUnclosedCitationNeeded(citationStart.Attribute("par").Value(), EventArgs.Empty);
                            }
                        }
                    }
                }
                // The exception is always thrown once the counts differ, whether or not any
                // unclosed start was located.
                throw new Exception("Nie zamknięto poprawnie wszystkich cytowań. Nie mozna wygenerować poprawnego pliku XML!" + debugInf);
            }

            #endregion

            // This returns false for a document with no citations, so GetRepairedXml leaves such a
            // document unchanged.
            return citationsStarts.Count() > 0;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Metoda oznaczająca poszczególne elementy w formacie e-USTAW
        /// </summary>
        /// <param name="xml"></param>
        private void MarkCitationElements(XElement xml)
        {
            // This counts how many citations are open at the current direct child. Only direct
            // children of the root are scanned, so markers deeper in the tree are not counted.
            // Example sequence: cytowanie A, akapit, cytowanie B, akapit, end-citation, akapit,
            // end-citation. The three paragraphs get level 1 with id A, level 2 with id B, and
            // level 1 with id A.
            int citationLevel = 0;

            // This stack of open citation ids has the innermost citation last.
            List<string> citationIds = new List<string>();

            foreach (var element in xml.Elements())
            {
                if (element.Name.LocalName == "cytowanie")
                {
                    citationLevel++;

                    // Oznaczenie cytowania rodzicem
                    if (citationLevel > 1 && citationIds.Count > 0)
                    {
                        element.AddOrUpdateAttribute(CITATION_PARENT, citationIds.Last());
                    }

                    // Zapisanie atrybutu ID 
                    citationIds.Add(element.Attribute("id").Value());
                }
                else if (element.Name.LocalName == "end-citation")
                {
                    citationLevel--;

                    // Usunięcie ostatniego identyfikatora
                    if (citationIds.Count > 0)
                    {
                        citationIds.Remove(citationIds.Last());
                    }
                }
                else if (citationLevel > 0)
                {
                    element.AddOrUpdateAttribute(CITATION_LEVEL, citationLevel);
                    // The element is tied to the innermost open citation only, so
                    // AddCitationElementsToCitation copies it there and nowhere else.
                    element.AddOrUpdateAttribute(CITATION_ID, citationIds.Last());
                }
            }
        }

        /// <summary>
        /// Metoda usuwająca puste paragrafy w formacie e-USTAW, w których znajduje się tylko znak rozpoczynający lub kończący cytowanie
        /// </summary>
        /// <param name="xml"></param>
        private void RemoveCitationsMarkParagraphs(XElement xml)
        {
            // Only paragraphs inside a citation whose trimmed text is exactly one opening or one
            // closing quote mark are removed. Paragraphs that hold text besides the mark stay.
            xml.Descendants().Where(x => x.Name.LocalName == "akapit" && x.Attribute(CITATION_LEVEL).IsNotNull() && (x.Value().Trim() == "„" || x.Value().Trim() == "”")).Remove();
        }

        /// <summary>
        /// Metoda skopiowujaca wnetrze xml pomiedzy <cytowanie> a <end-citation> w pare o odpowiednim ID
        /// </summary>
        /// <param name="xml"></param>
        private void AddCitationElementsToCitation(XElement xml)
        {
            // The children are snapshotted into an array because elements are marked during the
            // loop and then removed.
            var citationPartsToMove = xml.Elements().ToArray();

            foreach (var element in citationPartsToMove)
            {
                if (element.Attribute(CITATION_ID).IsNotNull())
                {
                    var citation = xml.Descendants().Where(x => x.Name.LocalName == "cytowanie" && x.Attribute("id").Value() == element.Attribute(CITATION_ID).Value()).FirstOrDefault();

                    if (citation.IsNotNull())
                    {
                        // Clones are appended in document order, so the paragraphs keep their
                        // order inside the citation.
                        citation.Add(element.Clone());
                    }

                    // An element is marked for deletion even when no matching citation is found,
                    // so it is dropped either way.
                    element.AddOrUpdateAttribute(TO_DELETE, true);
                }
            }

            // Usunięcie elementów przeniesionych
            xml.Elements().Where(x => x.Attribute(TO_DELETE).IsNotNull()).Remove();
        }

        /// <summary>
        /// Metoda zamieniająca element w pierwszej wewnętrznym elemencie 
        /// [Przykład: <akapit><fragment>.</> -> <przypis /></>] na element w formacie e-USTAW
        /// </summary>
        /// <param name="xml"></param>
        private void RecognizeUnitsInCitation(XElement xml)
        {
            var citations = xml.Descendants().Where(x => x.Name.LocalName == "cytowanie");

            foreach (var citation in citations)
            {
                // Only the first child element of each citation is examined for a unit or a title.
                var element = citation.FirstElement();

                if (element.IsNotNull())
                {
                    // Jeśli rzeczywisty element w formacie e-USTAW to akapit, sprawdzamy czy element w xml reprezentuje jedno ze znanych rodzajów jednostki redckacji    
                    if (element.Name.LocalName == "akapit")
                    {
                        // Footnotes are stripped from a clone, so the unit type is detected from
                        // the text alone while the real element keeps its footnotes.
                        var value = element.Clone().RemoveElements(true, "przypis").Value().Trim();

                        if (value.StartsWith("„"))
                        {
                            // One leading opening quote is dropped so detection sees the unit's
                            // own start text.
                            value = value.TrimStart().Substring(1);
                        }
                            
                        var unitType = ModelDocument.GetLogicElementClassType(value);

                        if (unitType.IsNotNull())
                        {
                            DummyDocumentElement dummyElement = new DummyDocumentElement(value);
                            ILogicElement logicElement = Activator.CreateInstance(unitType, dummyElement) as ILogicElement;

                            if (logicElement.IsNotNull())
                            {
                                var unit = logicElement as UnitLogicElementBase;

                                if (unit.IsNotNull())
                                {
                                    var unitElement = unit.GetXml();
                                    // The paragraph is renamed to the unit's element name. Its
                                    // children and attributes are kept.
                                    element.Name = unitElement.Name;

                                    var elementNr = unitElement.Attribute("nr").Value();
                                    // The number and the content rewrite are applied only when the
                                    // detected unit yields a non-empty nr.
                                    if (elementNr.IsNotNullOrEmpty())
                                    {
                                        element.AddOrUpdateAttribute("nr", elementNr);

                                        // The quote is removed from the real element before
                                        // RemoveStartNumber, so the start text can be matched at
                                        // the very beginning.
                                        RemoveCitationStartChar(element);

                                        var citationPartWithoutStartingNumber = unit.RemoveStartNumber(element, unit.GetStartText());

                                        if (citationPartWithoutStartingNumber.IsNotNull() && citationPartWithoutStartingNumber.FirstNode.IsNotNull())
                                        {
                                            // The old content is replaced only when number removal
                                            // returned something with at least one node. Otherwise
                                            // the original children stay.
                                            element.RemoveNodes();
                                            element.Add(citationPartWithoutStartingNumber.Nodes());

                                            using (RemoveNonBreakingSpacesFromBeginningAndEndOfRedactionInitController removeNonBreakingSpacesFromBeginningAndEndOfRedactionInitController = new RemoveNonBreakingSpacesFromBeginningAndEndOfRedactionInitController(OnXmlGenerateProgressChanged))
                                            {
                                                // The returned element replaces the local reference,
                                                // and the code below works on that result.
                                                element = removeNonBreakingSpacesFromBeginningAndEndOfRedactionInitController.GetRepairedXml(element);
                                            }

                                            XElement firstChild = element.FirstElement();
                                            // After the number is cut off, one leading whitespace
                                            // character is removed from the first fragment's text.
                                            // This applies only when the fragment is the first
                                            // node.
                                            if (element.FirstNode.NodeType == XmlNodeType.Element && firstChild.Name.LocalName == "fragment" && firstChild.Value.StartsWithWhiteSpace())
                                            {
                                                (firstChild.FirstNode as XText).Value = (firstChild.FirstNode as XText).Value.Substring(1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Gdy element xml reprezentuje tytuł, wyszukujemy możliwych przypisów, oraz sprawdzamy czy nie zawiera tytułu na początku. Jeśli zawiera, to po rozbiciu na formę Xml oddzielamy tytuł od pozostałych elementów
                    else if (element.Name.LocalName == "tytul")
                    {
                        #region Znalezienie i usunięcie w tytule ewentualnych \n tytułu, oraz przypisów

                        // Text and child elements are collected up to the first nl element, which
                        // is removed along with them. Footnotes are left in place. Example:
                        // "„Tytuł I" nl "reszta" becomes titleValue "Tytuł I", and "reszta" stays
                        // in the element.
                        var titleValue = string.Empty;

                        // Skopiowanie tablicy elementów
                        var titleElements = element.Nodes().ToArray(); 

                        foreach (var titleElement in titleElements)
                        {
                            var titleSubElement = titleElement as XElement;

                            // Przerywamy pętlę, gdy napotkany zostanie znak nl
                            if (titleSubElement.IsNotNull() && titleSubElement.Name.LocalName == "nl")
                            {
                                titleElement.Remove();
                                break;
                            }
                            // Dodajemy ewentualne przypisy, ale samych przypisów nie usuwamy tutaj, bo to nie tylko asockacja między Xml a Dokumentem logicznym
                            else if (titleSubElement.IsNull() || titleSubElement.Name.LocalName != "przypis")
                            {
                                // Dodanie tekstu, gdy jest to element inny aniżeli przypis
                                if (titleSubElement.IsNotNull())
                                {
                                    titleValue += titleSubElement.Value();
                                    titleElement.Remove();
                                }
                                // Gdy element jest znakiem, dodaj to dodatku do dotychczasowego znaku
                                else if (titleElement is XText)
                                {
                                    titleValue += (titleElement as XText).Value();
                                    titleElement.Remove();
                                }
                            }
                        }

                        if (titleValue.TrimStart().StartsWith("„"))
                        {
                            titleValue = titleValue.TrimStart().Substring(1);
                        }
                        #endregion

                        #region Stworzenie dummy element i zastąpienia xml podanego typu

                        var titleType = ModelDocument.GetLogicElementClassType(titleValue);

                        if (titleType.IsNotNull())
                        {
                            DummyDocumentElement dummyElement = new DummyDocumentElement(titleValue);
                            ILogicElement logicElement = Activator.CreateInstance(titleType, dummyElement) as ILogicElement;

                            if (logicElement.IsNotNull())
                            {
                                var title = logicElement.GetXml();

                                if (title.IsNotNull())
                                {
                                    // The built title is inserted before the original element, and
                                    // that element keeps whatever was left after the nl.
                                    element.AddBeforeSelf(title);
                                }
                            }
                        }

                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Metoda re-przypisująca cytowanie do poprzedzającej jednostki
        /// </summary>
        /// <param name="xml"></param>
        private void MoveCitationsToPreviousUnit(XElement xml)
        {
            var citationsStarts = xml.Descendants().Where(x => x.Name.LocalName == "cytowanie");
            // Akapity zawierające początek cytowania muszą być przepisywane w odwrotnej kolejności. Inaczej zostaną one dodane w odwórconej kolejności
            var citations = citationsStarts.Reverse();

            // Walking the citations in reverse document order handles inner citations before their
            // enclosing one. A nested citation is moved into its parent first, so the later clone
            // of the parent already carries it.
            foreach (var citation in citations)
            {
                // Only citations found nested by MarkCitationElements carry citation-parent. The
                // attribute holds the id of the citation that was open when this one started.
                if (citation.Attribute(CITATION_PARENT).IsNotNull())
                {
                    // Dla zagnieżdżonego paragrafu cytowania
                    var parent = xml.Descendants().Where(x => x.Name.LocalName == "cytowanie" && x.Attribute("id").Value() == citation.Attribute(CITATION_PARENT).Value()).FirstOrDefault();

                    if (parent.IsNotNull())
                    {
                        // If the parent citation ends with a unit, the nested citation goes inside
                        // that unit. Otherwise it is appended directly to the parent.
                        var lastElement = parent.Elements().LastOrDefault();
                        if (lastElement.IsNotNull() && lastElement.Name.LocalName.IsUnit())
                        {
                            lastElement.Add(citation.Clone());
                        }
                        else
                        {
                            parent.Add(citation.Clone());
                        }
                        
                        // The original is only marked here and all marked elements are deleted
                        // after the loop. Removing it during the walk would change the sequence
                        // still being enumerated.
                        citation.AddOrUpdateAttribute(TO_DELETE, true);
                    }
                }
                else
                {
                    // Dla pierwotnego paragrafu cytowania
                    var previousElement = citation.ElementPrevious();

                    // A top-level citation moves only when the element just before it is a unit.
                    // Otherwise it stays where it is.
                    if (previousElement.IsNotNull() && previousElement.Name.LocalName.IsUnit())
                    {
                        previousElement.Add(citation.Clone());
                        citation.AddOrUpdateAttribute(TO_DELETE, true);
                    }
                }
            }

            xml.Descendants().Where(x => x.Attribute(TO_DELETE).IsNotNull()).Remove();
        }

        private void RemoveCitationStartChar(XElement e)
        {
            if (e.IsNotNull())
            {
                if (e.Value().Trim().StartsWith("„"))
                {
                    // Successive identical elements are merged first, so the opening quote is
                    // expected in the first text node found below.
                    mergeSameSuccessiveElementsController.GetRepairedXml(e);
                    var startText = e.DescendantNodes().Where(x => x is XText).FirstOrDefault() as XText;

                    // Sprawdzamy czy dany fragment zaczyna się od znaku "Rozpoczęcia cytowania" oraz sprawdzamy czy nie miał on poprzedniego elementu
                    if (startText.IsNotNull() && startText.Value.Trim().StartsWith("„"))
                    {
                        // After leading whitespace is trimmed, exactly one character, the opening
                        // quote, is removed.
                        startText.Value = startText.Value.TrimStart().Substring(1);
                    }
                }
            }
        }

        /// <summary>
        /// Metoda wstawiająca spację w pustych cytowaniach
        /// </summary>
        /// <param name="xml"></param>
        private void AddSpaceToEmptyCitation(XElement xml)
        {
            // A citation whose text is empty gets a fragment holding one non-breaking space.
            var emptyCitations = xml.Descendants().Where(x => x.Name.LocalName == "cytowanie" && x.Value().IsNullOrEmpty());

            foreach (var emptyCitation in emptyCitations)
            {
                emptyCitation.Add(new XElement("fragment", new XText('\u00A0'.ToString())));
            }
        }

        /// <summary>
        /// Metoda usuwająca znak "”" z zakończnia/końca cytowania
        /// </summary>
        /// <param name="xml"></param>
        private void RemoveCitationEndMark(XElement xml)
        {
            // Every element still carrying citation-level whose text ends with a closing quote is
            // matched, including nested elements that share the same ending.
            var citations = xml.Descendants().Where(x => x.Attribute(CITATION_LEVEL).IsNotNull() && x.Value().TrimEnd().EndsWith("”"));
            
            foreach (var citation in citations)
            {
                // The first text node whose trimmed text ends with a closing quote is chosen, in
                // document order.
                var citationEndChar = citation.DescendantNodesAndSelf().Where(x => x is XText && (x as XText).Value.TrimEnd().EndsWith("”")).FirstOrDefault() as XText;

                // Only the trailing closing quote in that text node is removed.
                citationEndChar.Value = citationEndChar.Value.Remove(citationEndChar.Value.LastIndexOf('”'), 1);
            }
        }

        #endregion
    }
}
