/*
 * Base class for objects that turn elements of an XML document into content of a Word document
 * through Aspose.Words. Each element writes its text into the shared builder's current paragraph
 * and applies its own style. ExecuteNodes walks mixed text and child elements; ExecuteElements
 * walks child elements only. Both pass child elements to ExecuteElement, which creates the
 * subclass mapped to the element name by reflection, links Parent and Previous, records the child,
 * opens a paragraph if the child asks for one, and runs the child's Execute. Helper members manage
 * non-breaking spaces around 'indeks-dolny' and 'indeks-gorny' text, find neighbouring XML nodes,
 * and read formatting attributes such as colours and added or struck text.
 */
using Aspose.Words;
using Aspose.Words.Fields;
using Aspose.Words.Lists;
using Aspose.Words.Notes;
using Aspose.Words.Tables;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Citation;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements
{
    /// <summary>
    /// Subclasses need a public constructor taking (XElement, DocumentElementBuilder), because
    /// ExecuteElement creates them with Activator.CreateInstance and passes exactly those two
    /// arguments.
    /// </summary>
    public abstract class DocumentElement : IDisposable
    {
        /// <summary>
        /// Children created by ExecuteElement, in the order they were executed. It stays null until
        /// a child is added or ChildNodes is read. ExecuteElements resets it to an empty list, but
        /// ExecuteNodes does not.
        /// </summary>
        private List<DocumentElement> childNodes;
        /// <summary>
        /// Non-breaking space (U+00A0). The trimming methods below remove it from the ends of runs.
        /// </summary>
        public const char HARD_SPACE = '\x00A0';
        /// <summary>
        /// A text node that consists only of this character makes removeSpaceReplacement drop a
        /// trailing non-breaking-space run.
        /// </summary>
        public const char HARD_SPACE_REPLACEMENT = '^';

        /// <summary>
        /// Set only in the constructor. The same builder is passed to every child that
        /// ExecuteElement creates, so all elements write into one document.
        /// </summary>
        public DocumentElementBuilder Builder
        {
            get;
            private set;
        }

        public abstract JaltavelStyles GetStyle();
        /// <summary>
        /// Called by ExecuteElement after addParagraphIfNeeded has run, so any new paragraph
        /// already exists when Execute starts writing.
        /// </summary>
        public abstract DocumentElement Execute();

        protected virtual void BeforeStartExecutinElement()
        {
        }

        protected virtual void OnEndExecute()
        {
        }

        /// <summary>
        /// Read by the parent's addParagraphIfNeeded before Execute runs. Returning true asks for a
        /// new paragraph unless the current one is empty.
        /// </summary>
        public abstract bool AddNewParagraph();

        /// <summary>
        /// Reports only in debug mode. GetStyle is evaluated only when a notification is actually
        /// sent.
        /// </summary>
        protected void DebugStyleNotificationExecute()
        {
            if (Builder.IsDebugMode())
            {
                Builder.NotifyStyle(ElementName, GetStyle(), Id);
            }
        }

        /// <summary>
        /// This can differ from the constructor argument: when a node in the builder's document
        /// carries the same id or oid, that node is stored instead.
        /// </summary>
        public XElement XmlElement { get; private set; }
        public string ElementName { get; private set; }
        public string Id { get; private set; }
        public string ElementNumber { get; private set; }
        /// <summary>
        /// Assigned by the parent's ExecuteElement just before this element executes.
        /// </summary>
        public DocumentElement Parent { get; set; }
        public DocumentElement Previous { get; set; }

        /// <summary>
        /// Finds this element in Parent.ChildNodes and returns the entry after it. Returns null
        /// when there is no parent, when this is the last entry, or when it is not found. Only
        /// siblings that ExecuteElement has already added can be found, and ExecuteElement adds
        /// each child just before running it.
        /// </summary>
        public DocumentElement NextElement
        {
            get
            {
                if (Parent.IsNotNull())
                {
                    bool keep = false;
                    foreach (var item in Parent.ChildNodes)
                    {
                        if (item.Equals(this))
                            keep = true;
                        else
                        {
                            if (keep)
                                return item;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns a new array on each read, so adding to or removing from it leaves the internal
        /// list unchanged.
        /// </summary>
        public DocumentElement[] ChildNodes
        {
            get
            {
                if (childNodes.IsNull())
                    childNodes = new List<DocumentElement>();
                return childNodes.ToArray();
            }
        }

        /// <summary>
        /// Resolves Id first, because that value may replace the XML node. ElementNumber is then
        /// read from whichever node was kept.
        /// </summary>
        public DocumentElement(string elementName, XElement xmlElement, DocumentElementBuilder builder)
        {
            Builder = builder;
            XmlElement = xmlElement;
            ElementName = elementName;
            Id = getElementId();
            // getElementId returns a generated value when the element has no id or oid, and the
            // lookup below runs for that value too.
            if (Id.IsNotNullOrEmpty())
            {
                // Takes the first node in the whole builder document, including its root, whose id
                // or oid attribute equals Id.
                var relatedNode = Builder.XmlDocument.DescendantsAndSelf()
                    .Where(x => x.Attribute(new string[] { "id", "oid" }).Value() == Id).FirstOrDefault();
                if (relatedNode.IsNotNull())
                    XmlElement = relatedNode;
            }
            // For 'cyfra-rzymska' the 'nr' value goes through ArabicToRoman, and for
            // 'wielka-litera' it is upper-cased. Every other element keeps 'nr' unchanged.
            if (ElementName == "cyfra-rzymska")
                ElementNumber = XmlElement.Attribute("nr").Value().ArabicToRoman();
            else if (ElementName == "wielka-litera")
                ElementNumber = XmlElement.Attribute("nr").Value().ToUpper();
            else
                ElementNumber = XmlElement.Attribute("nr").Value();
        }

        protected void ExecuteNodes()
        {
            // Clears the pending citation style, so a value left over from an earlier element
            // cannot restyle this element's paragraph.
            Builder.KeepCititonStyle = null;
            ExecuteNodes(XmlElement);
        }

        /// <summary>
        /// Processes direct text nodes and child elements in document order. Text is written into
        /// the current paragraph, and elements are delegated to ExecuteElement.
        /// </summary>
        public void ExecuteNodes(XElement e)
        {
            // extractNodes returns detached, re-parsed copies. Edits made to these nodes never
            // reach the source tree.
            var nodes = extractNodes(e);
            for (var i = 0; i < nodes.Count; i++)
            {
                var node = nodes[i];
                var addSpace = false;
                if (node is XText)
                {
                    // Runs before the text is written, so for index elements a trailing
                    // non-breaking-space run is removed first.
                    removeScriptSpace();
                    var text = (node as XText).Value();
                    // Applies the style before writing, so the paragraph that receives the text
                    // carries this element's style.
                    SetStyleToCurrentParagraph();
                    if (text.IsNotNullOrEmpty())
                    {
                        Builder.Write(text);
                    }
                    // Runs after Write, so it inspects the paragraph's last child as it is once
                    // this text has been written.
                    removeSpaceReplacement(node, ref addSpace);
                    addScriptSpace(nodes, ref addSpace, i, e);
                    if (addSpace)
                    {
                        Builder.WriteSpace();
                    }
                }
                else if (node is XElement)
                {
                    // Only inside a 'komorka' element: page breaks are removed from each child
                    // copy, and a direct 'podzial-strony' child is skipped.
                    if (e.Name.LocalName == "komorka")
                    {
                        // The copy has no parent, so the removal cannot take the copy itself. That
                        // is why a top-level 'podzial-strony' needs the separate check below.
                        removePageBreakFromDescendingNodes(node);
                        if ((node as XElement).Name.LocalName == "podzial-strony")
                            continue;
                    }
                    ExecuteElement(node as XElement);
                }
            }
        }

        /// <summary>
        /// Does nothing for NONE or when there is no current paragraph. A pending KeepCititonStyle
        /// takes priority and is used only once. Otherwise the mapped document style is assigned
        /// when its name differs from the paragraph's current style.
        /// </summary>
        protected void SetStyleToCurrentParagraph()
        {
            var style = GetStyle();
            if (style != JaltavelStyles.NONE
                && Builder.CurrentParagraph.IsNotNull())
            {
                // The citation style applies only when it was recorded for this very instance. It
                // is cleared in either case, so the normal style is skipped once for whichever
                // element reaches this point first.
                if (Builder.KeepCititonStyle != null)
                {
                    if (Builder.KeepCititonStyle.DocumentElement == this)
                    {
                        Builder.CurrentParagraph.ParagraphFormat.Style = Builder.KeepCititonStyle.CitationElementStyle;
                    }
                    Builder.KeepCititonStyle = null;
                    return;
                }
                var id = getElementId();
                var nr = ElementNumber;
                var name = ElementName;
                var documentStyle = style.GetStyle(Builder.Document);
                // Comparing names avoids reassigning a style the paragraph already has. A null
                // mapped style leaves the paragraph as it is.
                if (documentStyle.IsNotNull() &&
                    Builder.CurrentParagraph.ParagraphFormat.Style.Name != documentStyle.Name)
                {
                    // Any failure to assign the style is ignored, and the paragraph keeps its
                    // previous style.
                    try
                    {
                        Builder.CurrentParagraph.ParagraphFormat.Style = documentStyle;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Executes the direct child elements in order, skipping those whose local name matches one
        /// of the given names. Text nodes are ignored.
        /// </summary>
        protected void ExecuteElements(params string[] whitoutElements)
        {
            // The child list is rebuilt, so ChildNodes afterwards holds only the children of this
            // run.
            childNodes = new List<DocumentElement>();
            if (XmlElement.IsNotNull() && XmlElement.HasElements)
            {
                foreach (var item in XmlElement.Elements())
                {
                    if (!item.Name.LocalName.ContainsInTable(true, whitoutElements))
                    {
                        ExecuteElement(item);
                    }
                }
            }
        }

        /// <summary>
        /// Same as the overload above, but with no names excluded.
        /// </summary>
        protected void ExecuteElements()
        {
            childNodes = new List<DocumentElement>();
            if (XmlElement.IsNotNull() && XmlElement.HasElements)
            {
                foreach (var item in XmlElement.Elements())
                {
                    ExecuteElement(item);
                }
            }
        }

        /// <summary>
        /// Does nothing for null input or for names that map to no type. Any exception from
        /// construction or from the child's Execute is wrapped with this element's path.
        /// </summary>
        protected void ExecuteElement(XElement e)
        {
            if (e.IsNotNull())
            {
                try
                {
                    var type = ElementNameAttribute.GetDocumentElementType(e.Name.LocalName);
                    if (type.IsNotNull())
                    {
                        // Creates the subclass with the (XElement, DocumentElementBuilder)
                        // arguments. A missing constructor of that shape throws here and is
                        // wrapped below.
                        var element = Activator.CreateInstance(type, new object[] { e, Builder }) as DocumentElement;
                        if (element.IsNotNull())
                        {
                            element.Parent = this;
                            // current is static and is set only after a child's Execute returns.
                            // Siblings therefore see the previous sibling. A first child sees
                            // whatever element last finished before it, because its parent is not
                            // stored until the parent's own Execute completes.
                            element.Previous = current;
                            if (childNodes.IsNull())
                                childNodes = new List<DocumentElement>();
                            childNodes.Add(element);
                            // The paragraph decision is made before Execute, so the child writes
                            // into the new paragraph.
                            addParagraphIfNeeded(element);
                            element.Execute();
                            current = element;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Nested failures are wrapped at each level. The outer message starts with
                    // this element's path and then contains the inner message, which has its own
                    // path.
                    throw ThrowXmlException(e, ex);
                }
            }
        }

        /// <summary>
        /// Returns the raw 'nr' value, without the Roman-numeral or upper-case conversion applied
        /// to ElementNumber. Returns an empty string when the value is missing.
        /// </summary>
        public string GetElementNumber()
        {
            if (XmlElement.Attribute("nr").Value().IsNotNullOrEmpty())
                return XmlElement.Attribute("nr").Value();
            else
                return String.Empty;
        }

        /// <summary>
        /// Inserts a 'nazwa-elementu' child in the element's own namespace before all other nodes.
        /// It is seen only by processing that runs after this call.
        /// </summary>
        public void AddElementAsFirstElement(string text)
        {
            XmlElement.AddFirst(new XElement(XName.Get("nazwa-elementu", XmlElement.Name.NamespaceName), new XText(text)));
        }

        /// <summary>
        /// Builds the exception but does not throw it; the caller throws. The path is the element's
        /// local name plus its 'nr' when present, for example "ust nr 2".
        /// </summary>
        protected Exception ThrowXmlException(XElement x, Exception ex)
        {
            // Used when the element is unknown, so a message can still be built when x is null.
            var path = x.IsNotNull() ? x.Name.LocalName : "Nieznany";

            try
            {
                if (x.Attribute("nr").IsNotNull())
                {
                    path = $"{path} nr {x.Attribute("nr").Value()}";
                }
            }
            catch
            {

                //   w  tym wypadku nie robie nic bo chodzi mi o spr czy wartosc w xml jest nulem
            }

            //2 info dla operatora
            if (ex.Message.Contains("Znak \'<\' o wartości szesnastkowej 0x3C nie może wchodzić w skład nazwy")
            || ex.Message.Contains("Nazwa nie może rozpoczynać się od znaku \'<\' ani wartości szesnastkowej 0x3C")
            || ex.Message.Contains("Name cannot begin with the \'<\' character, hexadecimal value 0x3C"))
            {
                // Chosen when the inner message matches one of three texts about a '<' character
                // inside a name. The operator gets a specific hint in place of the raw parser
                // message, and the original exception stays as InnerException.
                return new Exception($"- Błąd podczas przetwarzania podelementów dla \"{path}\".\r\n\r\nProszę za znakiem \'<\' wstawić znak spacji.", ex);
            }
            else
            {
                return new Exception($"- Błąd podczas przetwarzania podelementów dla \"{path}\".\r\n{ex.Message}", ex);
            }
        }

        public void RemoveLastHardSpace()
        {
            RemoveLastHardSpace(null);
        }

        /// <summary>
        /// A null paragraph means the builder's current paragraph. Only the last run is checked,
        /// and at most one character is removed. For example, a last run "abc" followed by two
        /// NBSPs keeps one NBSP.
        /// </summary>
        public void RemoveLastHardSpace(Paragraph p)
        {
            if (p == null)
            {
                p = Builder.CurrentParagraph;
            }
            if (p.Runs.Count > 0)
            {
                var lastRun = p.Runs[p.Runs.Count - 1];
                if (lastRun.IsNotNull())
                {
                    // A run that is only a non-breaking space is removed entirely, so no empty run
                    // is left behind.
                    if (lastRun.Text == HARD_SPACE.ToString())
                    {
                        p.Runs.Remove(lastRun);
                    }
                    else if (lastRun.Text.EndsWith(HARD_SPACE.ToString()))
                    {
                        var newStr = lastRun.Text.Substring(0, lastRun.Text.Length - 1);
                        lastRun.Text = newStr;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike RemoveLastHardSpace, every run in the paragraph is checked, not only the trailing
        /// one. Each run loses at most one trailing non-breaking space, and runs that are just that
        /// character are removed.
        /// </summary>
        public void RemoveAllEndHardSpace(Paragraph p)
        {
            if (p == null)
            {
                p = Builder.CurrentParagraph;
            }
            if (p.Runs.Count > 0)
            {
                // Walks from the end so that removing a run does not shift the indexes still to be
                // visited.
                for (var i = p.Runs.Count - 1; i >= 0; i--)
                {
                    if (i >= 0)
                    {
                        var run = p.Runs[i];
                        if (run.IsNotNull())
                        {
                            if (run.Text == HARD_SPACE.ToString())
                            {
                                p.Runs.Remove(run);
                            }
                            else if (run.Text.EndsWith(HARD_SPACE.ToString()))
                            {
                                var newStr = run.Text.Substring(0, run.Text.Length - 1);
                                run.Text = newStr;
                            }
                        }
                    }
                }                
            }
        }

        /// <summary>
        /// Przechodzi z aktualnego paragrafu do glownego paragrafu
        /// </summary>
        public void EscapeFromFootnote()
        {
            // Acts only when the current paragraph sits directly in a Footnote that has a parent
            // paragraph. The builder then moves to the paragraph that holds the footnote
            // reference; in any other case the position stays the same.
            if (Builder.CurrentParagraph.ParentNode is Footnote
                && (Builder.CurrentParagraph.ParentNode as Footnote).ParentParagraph.IsNotNull())
            {
                Builder.MoveTo((Builder.CurrentParagraph.ParentNode as Footnote).ParentParagraph);
            }
        }

        #region Script then index if nex element is not comma dot or something the we add space

        /// <summary>
        /// Both index element names share the spacing rules in this region.
        /// </summary>
        private bool isTopOrLowerIndex()
        {
            return ElementName == "indeks-dolny" || ElementName == "indeks-gorny";
        }

        /// <summary>
        /// For index elements only, writes a plain space after the text unless the following text
        /// starts with ',', ')', ';' or '.'. For example, "2" followed by ", dalej" gets no space,
        /// while "2" followed by "m" gets one. Any exception means no space is written.
        /// </summary>
        private void addScriptSpace(List<XNode> nodes, ref bool addSpace, int i, XElement e)
        {
            if (isTopOrLowerIndex())
            {
                addSpace = false;
                var nextNodeText = string.Empty;
                try
                {
                    // Looks first for the next node in the extracted list. If there is none, it
                    // uses the source element's following sibling.
                    var nextNode = nodes.Count > (i + 1) ? nodes[(i + 1)] : e.NextNode;
                    if (nextNode.IsNull()
                        && Parent.IsNotNull())
                    {
                        // Otherwise it searches the parent element's nodes for one whose
                        // serialized XML equals e. If that fails too, it uses the first node of
                        // NextElement.
                        var p = Parent.XmlElement;
                        if (p.IsNotNull())
                        {
                            var keep = false;
                            // Nodes are matched by their serialized text. This scan stops at the
                            // first node after the match.
                            foreach (var item in p.Nodes())
                            {
                                if (item.ToString() == e.ToString())
                                    keep = true;
                                else if (keep)
                                {
                                    nextNode = item;
                                    break;
                                }
                            }
                        }
                    }
                    if (nextNode.IsNull())
                    {
                        var ne = NextElement;
                        if (ne.IsNotNull())
                        {
                            nextNode = ne.XmlElement.FirstNode;
                        }
                    }
                    // Element text is the concatenated, trimmed value, so the check below sees the
                    // first visible character.
                    nextNodeText = getNextNodeText(nextNode);
                }
                catch
                { }
                if (nextNodeText.IsNotNullOrEmpty())
                {
                    if (!nextNodeText[0].ToString().ContainsInTable(true, ",", ")", ";", "."))
                    {
                        Builder.Write(" ");
                    }
                }
            }
        }

        /// <summary>
        /// For index elements, drops a last run that is a single non-breaking space before the
        /// index text is written.
        /// </summary>
        private void removeScriptSpace()
        {
            if (isTopOrLowerIndex())
            {
                var last = Builder.CurrentParagraph.LastChild as Run;
                if (last.IsNotNull())
                {
                    if (last.Text == '\x00A0'.ToString())
                    {
                        last.Remove();
                    }
                }
            }
        }

        /// <summary>
        /// Applies only when the text node is exactly '^'. It then drops a last run equal to a
        /// single non-breaking space and clears addSpace.
        /// </summary>
        private void removeSpaceReplacement(XNode node, ref bool addSpace)
        {
            if ((node as XText).Value() == HARD_SPACE_REPLACEMENT.ToString())
            {
                if (Builder.CurrentParagraph != null && Builder.CurrentParagraph.Runs.Count > 0
                && Builder.CurrentParagraph.LastChild is Run)
                {
                    if ((Builder.CurrentParagraph.LastChild as Run).Text == '\x00A0'.ToString())
                    {
                        Builder.CurrentParagraph.RemoveChild(Builder.CurrentParagraph.LastChild);
                    }
                }
                addSpace = false;
            }
        }

        #endregion Script then index if nex element is not comma dot or something the we add space

        #region Dodawanie spacji przy extractNodes

        /// <summary>
        /// Re-serializes root into an XmlElement and re-parses each element child into a new
        /// XElement, and each text child into a new XText. Node types other than Element and Text,
        /// such as comments and whitespace nodes, are skipped.
        /// </summary>
        private List<XNode> extractNodes(XElement root)
        {
            var extractedNodes = new List<XNode>();
            var rootElement = root.ToXmlElement();
            if (rootElement != null)
            {
                foreach (XmlNode item in rootElement.ChildNodes)
                {
                    switch (item.NodeType)
                    {
                        case XmlNodeType.Element:
                            extractedNodes.Add(XElement.Parse(item.OuterXml));
                            break;

                        case XmlNodeType.Text:
                            extractedNodes.Add(new XText(item.Value));
                            break;
                    }
                }
            }

            return extractedNodes;
        }

        /// <summary>
        /// Prefers the id attribute value, falling back to oid. If the element is null or both
        /// values are empty, a new id is generated instead.
        /// </summary>
        protected string getElementId()
        {
            if (XmlElement.IsNotNull())
            {
                var id = XmlElement.Attribute(new string[] { "id", "oid" }).Value();
                if (id.IsNotNullOrEmpty())
                {
                    return id;
                }
            }
            return StringExtensions.GenerateId(string.Empty);
        }

        /// <summary>
        /// Trims the value of an element or text node. Returns an empty string for null and for any
        /// other node type.
        /// </summary>
        public string getNextNodeText(XNode nextNode)
        {
            var nextNodeText = string.Empty;
            if (nextNode.IsNotNull())
            {
                if (nextNode is XElement)
                {
                    nextNodeText = (nextNode as XElement).Value().Trim();
                }
                else if (nextNode is XText)
                {
                    nextNodeText = (nextNode as XText).Value().Trim();
                }
            }
            return nextNodeText;
        }

        /// <summary>
        /// Trimmed variant, so leading and trailing whitespace do not affect which character comes
        /// first.
        /// </summary>
        public string GetNextNodeText(XNode nextNode)
        {
            return GetNextNodeText(nextNode, true);
        }

        public string GetNextNodeText(XNode nextNode, bool trim)
        {
            var nextNodeText = string.Empty;
            if (nextNode.IsNotNull())
            {
                if (nextNode is XElement)
                {
                    if (trim)
                    {
                        nextNodeText = (nextNode as XElement).Value().Trim();
                    }
                    else
                    {
                        nextNodeText = (nextNode as XElement).Value();
                    }
                }
                else if (nextNode is XText)
                {
                    if (trim)
                    {
                        nextNodeText = (nextNode as XText).Value().Trim();
                    }
                    else
                    {
                        nextNodeText = (nextNode as XText).Value();
                    }
                }
            }
            return nextNodeText;
        }

        /// <summary>
        /// Returns the text of the node that follows e among its parent's nodes, or an empty string
        /// when e has no parent.
        /// </summary>
        public string GetNextNodeText(XElement e)
        {
            if (e.Parent == null)
                return string.Empty;

            var nodes = ExtractNodes(e.Parent);
            if (nodes.IsNotNull())
            {
                // Matching is by reference against the nodes from ExtractNodes. Identical siblings
                // all map to the first one, so a later copy is not found and i ends at
                // nodes.Count.
                var i = 0;
                foreach (var item in nodes)
                {
                    if (item == e) break;
                    i++;
                }
                // When i equals nodes.Count, GetNextNode falls back to e.NextNode and then to a
                // text match. In <a><b/>x<b/></a> with e as the second b, e.NextNode is null and
                // the scan matches the first b, so "x" is returned.
                return GetNextNodeText(e, nodes, i);
            }
            return String.Empty;
        }

        /// <summary>
        /// Every exception is swallowed, and the result is then an empty string.
        /// </summary>
        protected string GetNextNodeText(XElement e, List<XNode> nodes, int i)
        {
            var nextNodeText = string.Empty;
            try
            {
                var next = GetNextNode(e, nodes, i);
                nextNodeText = GetNextNodeText(next);
            }
            catch {
            }
            return nextNodeText;
        }

        /// <summary>
        /// Tries the next entry in nodes, then e.NextNode, then a serialized-text match inside e's
        /// parent or this element's XML, and finally NextElement's first node. Returns null if all
        /// of these fail or throw.
        /// </summary>
        protected XNode GetNextNode(XElement e, List<XNode> nodes, int i)
        {
            XNode next = null;
            try
            {
                next = nodes.Count > (i + 1) ? nodes[(i + 1)] : e.NextNode;
                if (next.IsNull())
                {
                    XElement p = null;
                    if(e.Parent.IsNotNull())
                    {
                        p = e.Parent;
                    }

                    // This element's XML is used only when e has no parent of its own.
                    if (p.IsNull() && Parent.IsNotNull())
                    {
                        p = Parent.XmlElement;
                    }
                    if (p.IsNotNull())
                    {
                        var keep = false;
                        // Like the scan in addScriptSpace, this one stops at the first node
                        // after the match.
                        foreach (var item in p.Nodes())
                        {
                            if (item.ToString() == e.ToString())
                                keep = true;
                            else if (keep)
                            {
                                next = item;
                                break;
                            }
                        }
                    }
                }
                // Falls back to the next executed sibling element, if one exists.
                if (next.IsNull())
                {
                    var ne = NextElement;
                    if (ne.IsNotNull())
                    {
                        next = ne.XmlElement.FirstNode;
                    }
                }
            }
            catch 
            {
                //sa tak marazmatyczne sytuajce ze nawt nie bede tego analizowal
            }
            return next;
        }

        /// <summary>
        /// Unlike extractNodes, returns the original child of root when one with equal serialized
        /// XML, or an equal text value, exists. The first such match is taken, so duplicates share
        /// one instance. Only when no match exists is a detached copy returned.
        /// </summary>
        public static List<XNode> ExtractNodes(XElement root)
        {
            var extractedNodes = new List<XNode>();
            var rootElement = root.ToXmlElement();
            if (rootElement != null)
            {
                foreach (XmlNode item in rootElement.ChildNodes)
                {
                    switch (item.NodeType)
                    {
                        case XmlNodeType.Element:
                            var el = XElement.Parse(item.OuterXml);
                            // Compares serialized XML, so attributes, namespaces and inner content
                            // must all be equal for a match.
                            var result = root.Nodes().Where(x => x is XElement && x.ToString() == el.ToString()).FirstOrDefault();
                            if (result.IsNotNull())
                            {
                                extractedNodes.Add(result);
                            }
                            else
                            {
                                extractedNodes.Add(el);
                            }
                            break;

                        case XmlNodeType.Text:
                            var text = item.Value;
                            // Text is matched by value only, so repeated equal text nodes all
                            // resolve to the first one.
                            var tResult = root.Nodes().Where(x => x is XText && (x as XText).Value() == text).FirstOrDefault();
                            if (tResult.IsNotNull())
                            {
                                extractedNodes.Add(tResult);
                            }
                            else
                            {
                                extractedNodes.Add(new XText(text));
                            }
                            break;
                    }
                }
            }

            return extractedNodes;
        }

        #endregion Dodawanie spacji przy extractNodes

        #region Remove Page break

        /// <summary>
        /// Removes every 'podzial-strony' element under the node that has a parent. The node itself
        /// is removed only if it has a parent.
        /// </summary>
        private void removePageBreakFromDescendingNodes(XNode node)
        {
            // Remove on this sequence works on a snapshot, so removing elements does not disturb
            // the enumeration.
            var pageBreaks = (node as XElement).DescendantsAndSelf().Where(ee => ee.Name.LocalName == "podzial-strony" && ee.Parent != null);
            if (pageBreaks.IsNotNull() && pageBreaks.Count() > 0)
            {
                pageBreaks.Remove();
            }
        }

        #endregion Remove Page break

        #region Paragraph

        /// <summary>
        /// True for an element whose local name is not one of 'nl', 'podzial-strony',
        /// 'indeks-gorny', 'indeks-dolny' or 'link'. False for any other node, including text.
        /// </summary>
        private bool isCandidateForParagraphBreak(XNode node)
        {
            if (node is XElement)
            {
                var localName = (node as XElement).Name.LocalName;
                switch (localName)
                {
                    case "nl":
                    case "podzial-strony":
                    case "indeks-gorny":
                    case "indeks-dolny":
                    case "link":
                        return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when this element is the first child element of its XML parent. Text nodes before
        /// it are ignored.
        /// </summary>
        protected bool IsFirstElementInContainer()
        {
            var isFirst = false;
            if (XmlElement.Parent.IsNotNull() && XmlElement.Parent.Elements().First() == XmlElement)
            {
                isFirst = true;
            }
            return isFirst;
        }

        /// <summary>
        /// Checks only the parent's first node. True when that node is text, even if text also
        /// appears later.
        /// </summary>
        protected bool IsParentElementContainText()
        {
            var isFirst = false;
            if (XmlElement.Parent.IsNotNull() && XmlElement.Parent.Nodes().First() is XText)
            {
                return true;
            }
            return isFirst;
        }

        /// <summary>
        /// Skips the new paragraph for the first child element of a CitationElement. Otherwise a
        /// paragraph is inserted only when the current one already has text, so no empty paragraph
        /// is created.
        /// </summary>
        private void addParagraphIfNeeded(DocumentElement e)
        {
            if (e.AddNewParagraph())
            {
                // e.Parent is this element, because ExecuteElement sets Parent before calling this
                // method.
                if (e.Parent is CitationElement)
                {
                    if (IsFirstElementInContainer(e))
                    {
                        return;
                    }
                }

                if (!Builder.CurrentParagraph.GetText().IsNullOrEmpty())
                {
                    Builder.InsertParagraph();
                }
            }
        }

        /// <summary>
        /// Compares references: true only when e.XmlElement is the same instance as this element's
        /// first child element. A child built from a re-parsed copy fails this test unless its
        /// constructor replaced the node by id.
        /// </summary>
        private bool IsFirstElementInContainer(DocumentElement e)
        {
            var isFirst = false;
            if (XmlElement.Parent.IsNotNull() && XmlElement.Elements().First() == e.XmlElement)
            {
                isFirst = true;
            }
            return isFirst;
        }

        /// <summary>
        /// Static, so it is shared by every instance and every builder in the process. It is
        /// written only in ExecuteElement and is not cleared between documents.
        /// </summary>
        private static DocumentElement current = null;

        #endregion Paragraph

        #region Dispose

        public void Dispose()
        {
        }

        #endregion Dispose

        #region Modyfikacje - odczytuje atrybuty dotyczace modyfikacji i ustawica odpowiednie formatowanie itp.

        /// <summary>
        /// Underlines text marked 'tekst-dodany' and strikes through text marked 'tekst-skreslony'.
        /// Returns the strike-through state from before the change so the caller can restore it;
        /// the previous underline state is not returned.
        /// </summary>
        protected bool SetFormattingToTextDeletedAndAdded()
        {
            //atrtybuty modyfikacji MODYFIKACJE-NA-TEKSCIE
            //ustawiamy stan poczatkowy, zapisujac poczatkowy stan

            var initialState = Builder.Font.StrikeThrough;

            // Only a true value changes the font; a false or missing attribute leaves the current
            // setting as it was.
            if (XmlElement.Attribute("tekst-dodany").Value().ToBool())
            {
                Builder.Font.Underline = Underline.Single;
            }
            if (XmlElement.Attribute("tekst-skreslony").Value().ToBool())
            {
                Builder.Font.StrikeThrough = true;
            }

            return initialState;
        }


        #endregion Modyfikacje - odczytuje atrybuty dotyczace modyfikacji i ustawica odpowiednie formatowanie itp.
        /// <summary>
        /// Local name of PreviousElement, or an empty string when there is none.
        /// </summary>
        protected string PreviousElementLocalName
        {
            get
            {
                XElement element = PreviousElement;
                if (element != null)
                {
                    return element.Name.LocalName;
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Returns the directly preceding sibling only if it is an element. A text node in between
        /// gives null, with no further searching.
        /// </summary>
        protected XElement RealPreviousElement
        {
            get
            {
                XNode node = this.XmlElement;
                if (node.IsNotNull())
                {
                    XNode prevNode = node.PreviousNode;
                    if (prevNode.IsNotNull() && prevNode is XElement)
                    {
                        return prevNode as XElement;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Walks backwards, skipping text nodes and 'tresc-przypisow' or
        /// 'tresc-przypisow-nowelizacyjnych' elements. For example,
        /// &lt;x/&gt;text&lt;tresc-przypisow/&gt;&lt;this/&gt; yields x. Returns null when nothing
        /// remains.
        /// </summary>
        protected XElement PreviousElement
        {
            get
            {
                XNode prevNode = null;
                XNode node = this.XmlElement;
                string name = this.ElementName;
                do
                {
                    // For 'podpis', 'zalacznik' and 'zalacznik_bin', the search starts from the
                    // parent's previous sibling. A null parent ends the search with null.
                    if (name == "podpis" || name == "zalacznik" || name == "zalacznik_bin")
                    {
                        if (node.Parent.IsNotNull())
                        {
                            prevNode = node.Parent.PreviousNode;
                        }
                    }
                    else
                    {
                        prevNode = node.PreviousNode;
                    }

                    if (prevNode.IsNotNull())
                    {
                        if (prevNode is XElement)
                        {
                            var el = prevNode as XElement;
                            if (el.Name.LocalName == "tresc-przypisow" ||
                                el.Name.LocalName == "tresc-przypisow-nowelizacyjnych")
                            {
                                node = el;
                                name = el.Name.LocalName;
                                continue;
                            }
                            return el;
                        }
                        else
                        {
                            // Clearing name means that later steps always use the plain previous
                            // sibling.
                            node = prevNode;
                            name = string.Empty;
                            continue;
                        }
                    }
                } while (prevNode.IsNotNull());
                return null;
            }
        }

        /// <summary>
        /// Treats black the same as Empty, so a black colour counts as no colour.
        /// </summary>
        protected bool ColorIsEmpty(Color color)
        {
            return color.CompareColors(System.Drawing.Color.Empty) || color.CompareColors(System.Drawing.Color.Black);
        }

        /// <summary>
        /// Parses the attribute as a hex colour. A missing or empty value, or any parse failure,
        /// gives Color.Empty.
        /// </summary>
        protected Color GetColor(string attributeName)
        {
            try
            {
                string colorned = XmlElement.Attribute(attributeName).Value();
                if (colorned.IsNotNullOrEmpty())
                {
                    return colorned.FromHex();
                }
            }
            catch { }
            return System.Drawing.Color.Empty;
        }
    }
}
