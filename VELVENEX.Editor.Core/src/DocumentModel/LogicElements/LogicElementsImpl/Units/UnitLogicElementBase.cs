/*
 * Shared base for redactional units. Static pattern helpers decide whether a text opens a unit,
 * and instance methods build the unit's XML from that same text. Text is computed lazily from the
 * runs, cut at the first superscript fragment or footnote, and cached; GetUnitNumber reads it and
 * may recompute it with struck-out text included. GetXml calls the subclass's GetUnitNumber, adds
 * the runs, and then uses GetStartText and RemoveStartNumber to strip the leading number from the
 * content, unless a centered bold start makes it keep the element as it is. Order units that are
 * not centered fall back to a plain akapit from GetSimpleXml.
 */
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared;
using CommonShared.Extensions;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Model;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using static Solmeren.Common.LegalActXml.NumberAlignmentAttribute;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units {

    internal abstract class UnitLogicElementBase : LogicElementBase {

        public abstract string UnitName { get; }
        public abstract RedactionalUnit UnitType { get; }

        public abstract string GetIsAsText();

        public abstract string GetUnitNumber();

        /// <summary>
        /// The shorter IsAs overloads supply a throwaway match value and case-sensitive matching.
        /// </summary>
        internal static bool IsAs(string text, params string[] patterns) {
            string matchValue = string.Empty;
            return IsAs(text, ref matchValue, patterns);
        }

        internal static bool IsAs(string text, bool ignoreCase, params string[] patterns) {
            string matchValue = string.Empty;
            return IsAs(text, ref matchValue, ignoreCase, patterns);
        }

        internal static bool IsAs(string text, ref string matchValue, params string[] patterns) {
            return IsAs(text, ref matchValue, false, patterns);
        }

        /// <summary>
        /// Null, empty or whitespace-only text never matches. Patterns are tried in order against
        /// the text with its leading spaces trimmed. The first non-empty match is stored in
        /// matchValue and ends the search; when nothing matches, matchValue keeps its incoming
        /// value.
        /// </summary>
        internal static bool IsAs(string text, ref string matchValue, bool ignoreCase, params string[] patterns) {
            if (text.IsNull()) {
                return false;
            }
            if (text.Trim().IsNullOrEmpty()) {
                return false;
            }
            if (patterns.IsNotNull() && patterns.Length > 0) {
                foreach (var pattern in patterns) {
                    var regex = new Regex(pattern, ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
                    foreach (Match m in regex.Matches(text.TrimStartSpaces())) {
                        if (m.Success && !string.IsNullOrEmpty(m.Value)) {
                            matchValue = m.Value;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike IsAs, this trims both ends, always matches case-sensitively and returns null
        /// rather than false when nothing matches. Only the first match of the first matching
        /// pattern is returned.
        /// </summary>
        internal static string GetMatchText(string text, params string[] patterns) {
            if (text.IsNull()) {
                return null;
            }
            if (text.Trim().IsNullOrEmpty()) {
                return null;
            }
            if (patterns.IsNotNull() && patterns.Length > 0) {
                foreach (var pattern in patterns) {
                    Regex regex = new Regex(pattern);
                    Match match = regex.Match(text.Trim());
                    if (match.IsNotNull() && match.Success) {
                        return match.Value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// GetUnitNumber sets this to true when the text holds a form feed; nothing here resets it,
        /// so once set it stays true for this instance.
        /// </summary>
        public bool MustAddPageBreakBefore { get; private set; }

        protected string UnitNumber { get; private set; }

        /// <summary>
        /// Computed on first read and cached in m_Text; GetUnitNumber may overwrite the cache with
        /// a version that keeps struck-out text.
        /// </summary>
        public override string Text {
            get {
                if (m_Text.IsNull()) {
                    m_Text = GetTextToFirstSubscript();
                }
                return m_Text;
            }
        }

        public UnitLogicElementBase(DocumentElement documentElement)
            : base(documentElement) {
            MustAddPageBreakBefore = false;
        }

        /// <summary>
        /// Handles each pattern in turn. A non-empty "noway" group means the unit has no number and
        /// returns empty at once, and a "numer" group returns its value at once; otherwise all
        /// matches of the pattern are joined. For example, a pattern whose numer group captures
        /// "12" in "Art. 12." returns "12".
        /// </summary>
        protected string GetUnitNumber(string text, string[] patterns, string[] stringsToRemove) {
            if (!string.IsNullOrEmpty(text) && patterns.IsNotNull() && patterns.Length > 0) {
                // szukając numerów jednostek redakcyjnych sprawdzamy czy występuje w tekście znak nowej strony - jeśli tak to zmieniamy flagę, żeby potem do tej jednostki dodać
                // znak nowej strony
                if (text.IsNotNullOrEmpty()) {
                    // U+000C is the form-feed (page break) character carried in the text.
                    int position = text.HasSpaceChar('\u000C');
                    if (position != -1) {
                        MustAddPageBreakBefore = true;
                    }
                }

                text = text.TrimStartSpaces();
                foreach (var pattern in patterns) {
                    var regex = new Regex(pattern);
                    string retVal = string.Empty;
                    foreach (Match m in regex.Matches(text)) {
                        if (m.Success && !string.IsNullOrEmpty(m.Value)) {
                            if (m.Groups["noway"].IsNotNull() && m.Groups["noway"].Success && !string.IsNullOrEmpty(m.Groups["noway"].Value)) {
                                return string.Empty;
                            }
                            if (m.Groups["numer"].IsNotNull() && m.Groups["numer"].Success) {
                                return m.Groups["numer"].Value;
                            }
                            retVal += m.Value;
                        }
                    }
                    // When stringsToRemove is given, those strings are removed and the result is
                    // returned only if something remains; otherwise the next pattern is tried. An
                    // empty params array still takes this branch. With null, the first pattern's
                    // trimmed result is returned even when it is empty, so later patterns are
                    // never tried.
                    if (stringsToRemove.IsNotNull()) {
                        var retVal2 = retVal.Remove(stringsToRemove).Trim();
                        if (retVal2.Trim() != string.Empty) {
                            return retVal2.Trim();
                        }
                    } else {
                        return retVal.Trim();
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// If the number is not found, the search is retried with struck-out runs included, and the
        /// cached Text keeps that second version.
        /// </summary>
        /// <summary>The form the units call: one pattern and the strings to remove listed after it.</summary>
        protected string GetUnitNumber(string pattern, params string[] stringsToRemove) {
            return GetUnitNumber(new[] { pattern }, stringsToRemove);
        }

        protected string GetUnitNumber(string[] patterns, params string[] stringsToRemove) {
            string unitNumber = GetUnitNumber(this.Text, patterns, stringsToRemove);

            if (string.IsNullOrEmpty(unitNumber)) {
                // Passing false stops GetTextToFirstSubscript from skipping elements marked
                // tekst-skreslony.
                m_Text = GetTextToFirstSubscript(false);
                unitNumber = GetUnitNumber(this.Text, patterns, stringsToRemove);
            }
            return unitNumber;
        }

        public override XElement GetXml() {
            if (DocumentElement.IsNotNull()) {
                bool isOrderUnit = false;
                if (this is IOrderUnit) {
                    isOrderUnit = true;
                    // An order unit in a paragraph that is not centered is emitted as a plain
                    // akapit, with no unit name or nr.
                    if (base.DocumentElement is ParagraphElement && base.GetParagraphAlign() != DevExpress.XtraRichEdit.Model.ParagraphAlignment.Center) {
                        return GetSimpleXml();
                    }
                }
                var xml = new XElement(N(this.UnitName));
                xml.Add(new XAttribute("id", string.Empty.GenerateId()));
                // GetUnitNumber runs before AddRunsContent and stores its result in UnitNumber for
                // subclasses to read; it reads Text, which builds its own separate copy of the run
                // content.
                UnitNumber = GetUnitNumber();
                if (!string.IsNullOrEmpty(UnitNumber)) {
                    xml.Add(new XAttribute("nr", this.UnitNumber));
                }

                AddRunsContent(xml);
                if (isOrderUnit) {
                    // The unit element takes over the added-text, struck-out, color and
                    // underline-color markers of its first child, so the whole unit carries them;
                    // attributes already on the unit are not overwritten.
                    XElement xFirst = xml.FirstElement();
                    if (xFirst.IsNotNull()) {
                        if (xFirst.Attribute("tekst-dodany").IsNotNull()) {
                            if (xml.Attribute("tekst-dodany").IsNull()) {
                                xml.Add(new XAttribute("tekst-dodany", BooleanValues.True.GetDescription()));
                            }
                        }
                        if (xFirst.Attribute("tekst-skreslony").IsNotNull()) {
                            if (xml.Attribute("tekst-skreslony").IsNull()) {
                                xml.Add(new XAttribute("tekst-skreslony", BooleanValues.True.GetDescription()));
                            }
                        }
                        if (xFirst.Attribute("kolor").IsNotNull()) {
                            if (xml.Attribute("kolor").IsNull()) {
                                xml.Add(new XAttribute("kolor", xFirst.Attribute("kolor").Value()));
                            }
                        }
                        if (xFirst.Attribute("kolor-podkreslenia").IsNotNull()) {
                            if (xml.Attribute("kolor-podkreslenia").IsNull()) {
                                xml.Add(new XAttribute("kolor-podkreslenia", xFirst.Attribute("kolor-podkreslenia").Value()));
                            }
                        }
                    }
                }
                if (!isOrderUnit) {
                    // For units other than tytul, paragraf and artykul, a centered unit whose
                    // content opens with a wytluszczenie element is marked symbol-wysrodkowany. It
                    // is returned without RemoveStartNumber, so its leading number stays in the
                    // content.
                    if (UnitName != "tytul" && UnitName != "paragraf" && UnitName != "artykul" && GetParagraphAlign() == DevExpress.XtraRichEdit.Model.ParagraphAlignment.Center) {
                        var xFirst = xml.Elements().FirstOrDefault();
                        if (xFirst.IsNotNull() && xFirst.Name.LocalName == "wytluszczenie") {
                            if (xml.Attribute("symbol-wysrodkowany").IsNull()) {
                                xml.Add(new XAttribute("symbol-wysrodkowany", NumberAlignmentAttribute.GetValue(true)));
                            }
                            return xml;
                        }
                    }
                }
                // Strips the subclass's start text from the beginning of the content.
                return RemoveStartNumber(xml, GetStartText());
            }
            return null;
        }

        /// <summary>
        /// Plain fallback: an akapit with an id, the paragraph alignment and all runs, with no unit
        /// name or number.
        /// </summary>
        public override XElement GetSimpleXml() {
            if (DocumentElement.IsNotNull()) {
                XElement xml = new XElement(N("akapit"));
                xml.Add(new XAttribute("id", string.Empty.GenerateId()));
                xml.Add(GetParagraphAlignAttribute());
                AddRunsContent(xml);
                return xml;
            }
            return null;
        }

        public override XElement RemoveStartNumber(XElement element, string startText) {
            if (startText.IsNotNullOrEmpty()) {
                // Works on a reparsed copy that preserves whitespace, so the caller's element is
                // left unchanged and the stripped copy is returned.
                XElement x = XElement.Parse(element.ToString(), LoadOptions.PreserveWhitespace);
                // Text nodes and nbsp elements, in document order, are the pieces consumed; each
                // nbsp counts as one U+00A0 character.
                XNode[] nodesArray = x.DescendantNodes().Where(n => n.NodeType == XmlNodeType.Text || (n.NodeType == XmlNodeType.Element && (n as XElement).Name.LocalName == "nbsp")).ToArray();
                int iMax = nodesArray.Length;
                for (int i = 0; i < iMax; i++) {
                    if (startText.IsNullOrEmpty()) {
                        break;
                    }
                    var node = nodesArray[i];
                    string value = node.NodeType == XmlNodeType.Text ?
                        ((node as XText).Value()) : '\u00A0'.ToString();//spacja

                    // Consumes startText node by node. With startText "Art. 5." and nodes "Art. "
                    // and "5. Text", the first node is a prefix, so it is removed and startText
                    // becomes "5."; the second node's trimmed value starts with "5.", so it keeps
                    // " Text" and matching ends. Whitespace-only text nodes and empty elements met
                    // along the way are removed, and any other node stops the loop with the rest
                    // untouched.
                    if (startText.StartsWith(value)) {
                        startText = startText.Substring(value.Length);
                        node.Remove();
                    } else if (value.Trim().StartsWith(startText)) {
                        (node as XText).Value = (node as XText).Value.Substring((node as XText).Value.IndexOf(startText) + startText.Length);
                        startText = string.Empty;
                    } else if (node.NodeType == XmlNodeType.Text && (node as XText).Value.Trim().IsNullOrEmpty()) {
                        node.Remove();
                    } else if (node.NodeType == XmlNodeType.Element && (node as XElement).Value().Trim().IsNullOrEmpty()) {
                        node.Remove();
                    } else {
                        break;
                    }
                }

                return x;
            }
            return element;
        }

        protected string GetStartText(string text, params string[] patterns) {
            return GetStartText(text, false, patterns);
        }

        /// <summary>
        /// Returns all matches of the first pattern that yields non-empty text, joined and trimmed;
        /// returns empty when no pattern matches or the text is empty.
        /// </summary>
        protected string GetStartText(string text, bool ignoreCase, params string[] patterns) {
            if (text.IsNotNullOrEmpty() && patterns.IsNotNull() && patterns.Length > 0) {
                text = text.TrimStartSpaces();
                foreach (var pattern in patterns) {
                    var regex = new Regex(pattern, ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
                    string retVal = string.Empty;

                    foreach (Match m in regex.Matches(text.TrimStart())) {
                        if (m.Success && !string.IsNullOrEmpty(m.Value)) {
                            retVal += m.Value;
                        }
                    }
                    if (retVal.Trim() != string.Empty) {
                        return retVal.Trim();
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The numbering-list text and a space are put before the run content, so an automatic list
        /// number is part of the text the patterns see.
        /// </summary>
        protected string GetTextToFirstSubscript(bool ignoreStrikeout = true) {
            string text = string.Empty;
            XElement xml = new XElement(N("temp"));
            if (DocumentElement.NumberingListText.IsNotNullOrEmpty()) {
                xml.Add(new XText(DocumentElement.NumberingListText + " "));
            }
            AddRunsContent(xml);
            return GetTextToFirstSubscript(xml, text, ignoreStrikeout);
        }

        /// <summary>
        /// Walks the nodes in order and builds plain text. With ignoreStrikeout true, elements
        /// marked tekst-skreslony are skipped, while bare text nodes are always kept. A superscript
        /// fragment or a przypis ends the walk at its own level; inside a nested fragment that
        /// break ends only the nested call, and the caller goes on with the next sibling. The nbsp,
        /// tab and nl elements become U+00A0, a tab and U+000B, and other elements add their full
        /// value.
        /// </summary>
        private string GetTextToFirstSubscript(XElement x, string text, bool ignoreStrikeout = true) {
            foreach (XNode node in x.Nodes()) {
                var el = node as XElement;
                if (!ignoreStrikeout || el.IsNull() || el.Attribute("tekst-skreslony").Value() != BooleanValues.True.GetDescription()) {
                    if (el.IsNotNull() && el.Name.LocalName == "fragment" && el.Attribute("indeks-gorny").Value() == BooleanValues.True.GetDescription()) {
                        break;
                    } else if (el.IsNotNull() && el.Name.LocalName == "przypis") {
                        break;
                    } else if (el.IsNotNull() && el.Name.LocalName == "fragment") {
                        text = GetTextToFirstSubscript(el, text, ignoreStrikeout);
                    } else if (el.IsNotNull() && el.Name.LocalName == "nbsp") {
                        text += "\u00A0";
                    } else if (el.IsNotNull() && el.Name.LocalName == "tab") {
                        text += "\t";
                    } else if (el.IsNotNull() && el.Name.LocalName == "nl") {
                        text += "\u000B";
                    } else if (el.IsNotNull()) {
                        text += el.Value();
                    } else if (node is XText) {
                        text += (node as XText).Value;
                    }
                }
            }
            return text;
        }
    }
}
