/*
 * Recognises paragraph units, whose text starts with the § sign and a number such as "§ 12a.", and
 * builds their XML. The static IsAs checks test raw text against the two patterns, while the
 * overrides hand PARAGRAPH to the base class to get the matched text, number and start text.
 * GetXml takes the base XML and runs a fixed sequence on it: trim empty leading nodes, lift a
 * superscript number into an attribute, merge successive fragments, lift a bracketed title, wrap
 * text opening with "1." or "1)" in a first numbered child unit, then add the number alignment
 * attribute. CleanUp and both GetFirst helpers share one rule: a leading footnote (przypis)
 * element is skipped and never removed.
 */
using System;
using System.Linq;
using System.Xml.Linq;

using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Common.Commands;
using Solmeren.Common.Extensions;

using CommonShared.Extensions;
using CommonShared;
using CommonShared.Enumerations;
using Solmeren.Common.Attributes;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using VELVENEX.Editor.Core.DocumentModel;
using System.Text.RegularExpressions;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits
{
    /// <summary>
    /// logiczny element paragrafu
    /// </summary>
    internal class ParagraphUnitLogicElement : UnitLogicElementBase
    {
        // Może mieć postać:
        // 1. Dziełczych liczebnkowi - TAK
        // 2. Dziesiątek wielokrotnych setki - TAK (np. 2a, 2b - konsoliodacja przepisów paragraf 2, np. powielenie przepisów k.p.a paragraf 99d) 
        // 3. Setki wielokrotnej setki - TAK (np. 37b, 37c - to się zdarzyło w VELVENEX Forms)

        /// <summary>
        /// paragrafu ( numer ) 
        /// </summary>
        public const string PARAGRAPH = @"(^\u00A7(\s+)?(?<numer>[0-9]+(([a-z]+)|([a-z]?)))\.?)";

        /// <summary>
        /// zawiera paragraf i ustęp 
        /// </summary>
        public const string PARAGRAPH_WITH_SUB = @"(^\u00A7(\s+)?[0-9]+\w?\.(\s+)?(?<numer>[0-9])\.?)";

        /// <summary>
        /// sprawdza czy element zaczyna się od paragrafu ( numeru ) 
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool IsAs(string text)
        {
            // PARAGRAPH takes §, optional whitespace, and digits followed by lowercase letters,
            // with an optional dot; "§ 12a." gives the number group "12a" and "§12" gives "12".
            return IsAs(text, PARAGRAPH);
        }

        /// <summary>
        /// sprawdza czy element zaczyna się od paragrafu . / ustępu 
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool IsAsSub(string text)
        {
            // PARAGRAPH_WITH_SUB needs a paragraph number, a dot and then one digit, so "§ 3. 1."
            // matches with the number group "1", while "§ 3." alone does not.
            return IsAs(text, PARAGRAPH_WITH_SUB);
        }

        /// <summary>
        /// typ jednostki redakcyjnej
        /// </summary>
        public override RedactionalUnit UnitType
        {
            get { return RedactionalUnit.Paragraf; }
        }

        /// <summary>
        /// nazwa jednostki redakcyjnej
        /// </summary>
        public override string UnitName
        {
            get { return "paragraf"; }
        }

        /// <summary>
        /// identyfikator polecenia
        /// </summary>
        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendParagraphUnitEditorCommandId; }
        }
        
        public ParagraphUnitLogicElement(DocumentElement documentElement) : base(documentElement)
        {
        }

        /// <summary>
        /// tekst rozpoznany jako oznaczenie elementu
        /// </summary>
        /// <returns></returns>
        public override string GetIsAsText()
        {
            return GetMatchText(Text , PARAGRAPH);
        }

        /// <summary>
        /// numer enumeratora 
        /// </summary>
        /// <returns></returns>
        public override string GetUnitNumber()
        {
            // Only PARAGRAPH is passed here, so the combined "§ 3. 1." form plays no part when
            // reading this unit's number.
            return GetUnitNumber(new[] { PARAGRAPH }, new[] { "§", "." });
        }

        /// <summary>
        /// zwraca numer jednostki 
        /// </summary>
        /// <returns></returns>
        public override string GetStartText()
        {
            return GetStartText(Text , PARAGRAPH);
        }

        /// <summary>
        /// XML jednostki redakcyjnej 
        /// </summary>
        /// <returns></returns>
        public override XElement GetXml()
        {
            // XML 
            var el = base.GetXml();

            // Strips leading blank text, empty elements and nbsp markers so the checks below see
            // the first element with content; redundant also trims the front of that element.
            CleanUp(el, true);

            var _firstEl = GetFirstElement(el);
            // A leading fragment with an indeks-gorny attribute holds the superscript part of the
            // number; its text moves to the unit's nr-indeks-gorny attribute and the fragment is
            // dropped.
            if (_firstEl.IsNotNull() && _firstEl.Name.LocalName == "fragment" && _firstEl.Attribute("indeks-gorny").Value().IsNotNullOrEmpty())
            {
                el.Add(new XAttribute("nr-indeks-gorny", _firstEl.Value()));
                _firstEl.Remove();
                // The dot that followed the superscript number is dropped too.
                if (el.FirstElement().Value().Trim() == ".")
                {
                    el.FirstElement().Remove();
                }
                // Runs again because the removals can expose new leading whitespace.
                CleanUp(el, true);
            }

            // Parse builds a new tree, so el no longer refers to the old one.
            el = XElement.Parse(el.ToString(), LoadOptions.PreserveWhitespace).MergeSameSuccessiveElements("fragment", true, ignoreIndeksGorny: false);

            // Fetched again because the previous reference belongs to the tree discarded by the
            // reparse.
            _firstEl = GetFirstElement(el);
            if (_firstEl.IsNotNull() && _firstEl.Name.LocalName == "fragment" && _firstEl.Attribute("wytluszczenie").Value().IsNotNullOrEmpty())
            {
                // wyłuszczenie --> wielkie litery + pagrubione 
                string _pattern = @"^\[(?<title>.+)\]";
                // Takes bracketed text at a line start: a bold first fragment "[Przepisy ogólne]"
                // yields "Przepisy ogólne", stored as tytul-odredakcyjny.
                string _title = _firstEl.Value.GetPatternGroupValue(_pattern, "title", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                if (_title.IsNotNullOrEmpty())
                {
                    el.AddOrUpdateAttribute("tytul-odredakcyjny", _title);
                    // The whole fragment goes, including any text after the closing bracket in it;
                    // without a bracketed title the bold fragment stays as content.
                    _firstEl.Remove();
                    CleanUp(el, true);
                }
            }

            _firstEl = GetFirstElement(el);
            // Text opening with "1." or "1)" means the paragraph begins directly with its first
            // subordinate unit; "1)" makes it a punkt, otherwise a ustep.
            if (_firstEl.IsNotNull() && _firstEl.Name.LocalName == "fragment" && _firstEl.Value().Trim().StartsWith(true, "1.", "1)"))
            {
                var _nlistNodeName = "ustep";
                if (_firstEl.Value().Trim().StartsWith("1)")) _nlistNodeName = "punkt";

                // The new unit gets a fresh id and the fixed number "1", since only the first unit
                // is recognised here.
                var _xustep = new XElement(N(_nlistNodeName), new XAttribute("id", string.Empty.GenerateId()), new XAttribute("nr", "1"));

                XElement _x = null;
                if (_firstEl.Value().Trim().StartsWith("1)"))
                {
                    _x = RemoveStartNumber(_firstEl, "1)");
                }
                else
                {
                    _x = RemoveStartNumber(_firstEl, "1.");
                }

                // When RemoveStartNumber returns null the original fragment stays, number
                // included.
                if (_x.IsNotNull())
                {
                    _firstEl.AddAfterSelf(_x);
                    _firstEl.Remove();
                }

                // Every child node, including a leading footnote and all text after the first
                // fragment, moves into the new unit, which then becomes the paragraph's only
                // child; attributes stay on the paragraph.
                while (el.FirstNode.IsNotNull())
                {
                    var _y = el.FirstNode;
                    // Detaching first makes Add move the node; LINQ to XML clones a node that
                    // still has a parent.
                    _y.Remove();

                    _xustep.Add(_y);
                }
                el.Add(_xustep);
            }

            // Added last so the attribute lands on the final, reparsed element.
            AddNumberAlignmentAttribute(el);

            return el;
        }

        /// <summary>
        /// zwraca element zapisany w fragmencie 
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        private XElement GetFirstElement(XElement x)
        {
            if (x.HasElements)
            {
                // If the first node is text, the cast gives null and null is returned even when
                // elements follow, so the GetXml checks are skipped.
                var _firstElement = x.FirstNode as XElement;

                // sprawdzenie czy jest przypis 
                if (_firstElement.IsNotNull() && _firstElement.Name.LocalName == "przypis")
                {
                    // After a leading footnote the next sibling element is returned, skipping text
                    // between them.
                    return _firstElement.NextElement();
                }
                return _firstElement;
            }

            return null;
        }

        /// <summary>
        /// zwraca pierwszy nie znacznik przypisu 
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        private XNode GetFirstNode(XElement x)
        {
            // Same footnote rule, but the node returned may be text, which lets CleanUp see
            // leading whitespace.
            var _firstElement = x.FirstNode as XElement;

            // sprawdzenie czy jest przypis 
            if (_firstElement.IsNotNull() && _firstElement.Name.LocalName == "przypis")
            {
                return _firstElement.NextNode;
            }
            return x.FirstNode;
        }

        private void AddNumberAlignmentAttribute(XElement x)
        {
            // Any exception, from the configuration lookup or from Add when the attribute already
            // exists, is swallowed and leaves the element as it was.
            try
            {
                // Centred only when the configured paragraph number position is Center; with no
                // Control the false value is still written.
                if (Control.IsNotNull() && Control.ZipxConf.DocumentOptions.Paragraf.NrPosition == NumberPosition.Center)
                {
                    x.Add(new XAttribute("symbol-wysrodkowany", NumberAlignmentAttribute.GetValue(true)));
                }
                else
                {
                    x.Add(new XAttribute("symbol-wysrodkowany", NumberAlignmentAttribute.GetValue(false)));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Removes leading nodes one at a time until the first node after any footnote holds
        /// content; x is changed in place and returned as is.
        /// </summary>
        private XElement CleanUp(XElement x, bool redundant = false)
        {
            while (true)
            {
                var _firstNode = GetFirstNode(x);
                if (_firstNode is XElement)
                {
                    var _xel = _firstNode as XElement;

                    // A blank element is removed unless it holds child elements other than nbsp,
                    // which count as content and stop the loop; a fragment wrapping only nbsp is
                    // dropped.
                    if (_xel.Value().IsNullOrWhiteSpace())
                    {
                        if (_xel.HasElements)
                        {
                            if (_xel.Elements().Where(_x => _x.Name.LocalName != "nbsp").Count() > 0)
                            {
                                break;
                            }
                        }
                        _firstNode.Remove();
                        continue;
                    }
                    else if (_xel.Name.LocalName == "nbsp")
                    {
                        // nbsp markers go even when their value is not blank.
                        _firstNode.Remove();
                        continue;
                    }
                    else
                    {
                        if (redundant)
                        {
                            // The first content element is trimmed once, one level deep, since the
                            // nested call passes false.
                            CleanUp(_xel, false);
                        }
                        break;
                    }
                }
                else if (_firstNode is XText && (_firstNode as XText).Value().IsNullOrWhiteSpace())
                {
                    // Whitespace text is removed; other text, or no node at all, ends the loop.
                    _firstNode.Remove();
                    continue;
                }
                break;
            }

            return x;
        }
    }
}
