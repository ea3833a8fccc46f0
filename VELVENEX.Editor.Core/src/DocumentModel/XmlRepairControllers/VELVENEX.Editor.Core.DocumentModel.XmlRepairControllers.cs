/*
 * Three XML repair steps, each overriding GetRepairedXml(xml, progressText) from
 * BaseXmlRepairController and reporting progress through the callback handed to the base
 * constructor. GetFlattenXmlController walks a list of logic elements in order and appends each
 * one's XML to a root element. In attachment mode, elements produced before any root exists wait
 * in OrphanElements and are placed into the root once it appears. While walking, it also pairs
 * cytowanie openers with end-citation markers and inserts podzial-strony breaks.
 * MergeSameSuccessiveElementsController then tidies the fragment elements, and
 * MoveElementsController relocates page breaks, signature tables, organ-poswiadczajacy and the
 * elements that follow an ustep.
 */
using System;
using System.Linq;
using System.Xml.Linq;
namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers {
    
    
    /// <summary>
    /// Flattens logic elements into a single XML tree, either for the main document or, when
    /// AttachmentInfo is set, for one attachment, justification or osr part.
    /// </summary>
    internal class GetFlattenXmlController : VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers.BaseXmlRepairController {
        
        /// <summary>
        /// When null, elements are added straight under the xml passed in; when set, its relation
        /// type, Number, IsConsolidation and GenerateSimpleXml steer root creation, numbering and
        /// simple output.
        /// </summary>
        public Solmeren.Zipx.Package.Properties.RelationsElements.InternalRelation AttachmentInfo {
            get;
            private set;
        }
        
        /// <summary>
        /// Holds elements generated before a root exists in attachment mode; it is emptied into the
        /// root and replaced by a fresh list once a zalacznik or uzasadnienie element arrives.
        /// </summary>
        public System.Collections.Generic.List<System.Xml.Linq.XElement> OrphanElements {
            get;
            private set;
        }
        
        /// <summary>
        /// Processed strictly in list order, because citation pairing and orphan placement depend
        /// on what came before each element.
        /// </summary>
        public System.Collections.Generic.List<VELVENEX.Editor.Core.DocumentModel.LogicElements.ILogicElement> LogicElements {
            get;
            private set;
        }
        
        /// <summary>
        /// Takes effect only together with AttachmentInfo, where it is ORed with
        /// AttachmentInfo.GenerateSimpleXml to pick GetSimpleXml over GetXml.
        /// </summary>
        public bool GenerateSimpleXmlInAttachments {
            get;
            private set;
        }
        
        public GetFlattenXmlController(System.Action<string, object[]> onXmlGenerateProgressChanged, System.Collections.Generic.List<VELVENEX.Editor.Core.DocumentModel.LogicElements.ILogicElement> logicElements, bool generateSimpleXmlInAttachments, Solmeren.Zipx.Package.Properties.RelationsElements.InternalRelation attachmentInfo=null, System.Collections.Generic.List<System.Xml.Linq.XElement> orphanElements=null) : 
                base(onXmlGenerateProgressChanged) {
            this.AttachmentInfo = attachmentInfo;
            this.OrphanElements = orphanElements;
            this.LogicElements = logicElements;
            this.GenerateSimpleXmlInAttachments = generateSimpleXmlInAttachments;
        }
        
        /// <summary>
        /// With AttachmentInfo null the caller must pass a root, since elements are added to xml
        /// directly; in attachment mode xml may be null and the method builds or chooses a root
        /// itself, returning whichever root it ends with.
        /// </summary>
        public override System.Xml.Linq.XElement GetRepairedXml(System.Xml.Linq.XElement xml, string progressText=null) {
            this.SetProgressText("Budowanie struktury logicznej dokumentu XML", progressText);
            // Stays true across elements from an opening cytowanie until the counts of cytowanie
            // and end-citation in xml are equal again.
            bool is_citation_needs_end = false;
            string previous_citation_id = null;
            // Lets only the first justification unit be skipped, because the uzasadnienie root
            // already stands for it.
            bool is_attachment = true;
            int current = 0;
            int c = 0;
            // If the list is empty the loop never runs, so the zero total is never used as a
            // divisor.
            int total = this.LogicElements.Count;
            foreach (VELVENEX.Editor.Core.DocumentModel.LogicElements.ILogicElement logic_element in this.LogicElements) {
                try {
                    c++;
                    // Progress is reported only when the whole percentage rises; with total 3 the
                    // reports read 33, 66 and 100, and with 1000 elements at most 100 reports are
                    // sent.
                    int p = c * 100 / total;
                    if (p > current) {
                        current = p;
                        this.OnProgressChanged("{0}Budowanie struktury logicznej dokumentu XML...{1}%", new object[] {
                                    VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers.BaseXmlRepairController.INITIALIZED_XML_TEXT,
                                    current});
                    }
                }
                catch {
                }
                // For a justification built as simple XML, the root uzasadnienie is created up
                // front and the first JustificationUnitLogicElement is dropped, so the root
                // element does not appear twice.
                if (this.AttachmentInfo.IsNotNull() && this.AttachmentInfo.RelationType == Solmeren.Zipx.Package.Properties.RelationsElements.InternalRelationType.Justification) {
                    if (xml == null) {
                        if (this.GenerateSimpleXmlInAttachments || this.AttachmentInfo.GenerateSimpleXml) {
                            xml = new System.Xml.Linq.XElement("uzasadnienie");
                        }
                    }
                    if (this.GenerateSimpleXmlInAttachments || this.AttachmentInfo.GenerateSimpleXml) {
                        if (logic_element is VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits.JustificationUnitLogicElement) {
                            if (is_attachment) {
                                is_attachment = false;
                                continue;
                            }
                        }
                    }
                }
                // The attachment number and consolidation flag are copied onto the element before
                // its XML is generated a few steps later, so the output carries the values from
                // AttachmentInfo.
                if (this.AttachmentInfo != null) {
                    if (logic_element is VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits.AttachmentUnitLogicElement) {
                        VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits.AttachmentUnitLogicElement attachment_unit = logic_element as VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits.AttachmentUnitLogicElement;
                        (attachment_unit.DocumentElement as VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl.AttachmentElement).Number = this.AttachmentInfo.Number;
                        (attachment_unit.DocumentElement as VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl.AttachmentElement).IsConsolidation = this.AttachmentInfo.IsConsolidation;
                    }
                }
                System.Xml.Linq.XElement element = null;
                bool is_simple_xml = false;
                // Simple XML is chosen only in attachment mode with either simple flag set; the
                // main document always uses GetXml.
                if (this.AttachmentInfo != null) {
                    if (this.GenerateSimpleXmlInAttachments || this.AttachmentInfo.GenerateSimpleXml) {
                        element = logic_element.GetSimpleXml();
                        is_simple_xml = true;
                    }
                    else {
                        element = logic_element.GetXml();
                    }
                }
                else {
                    element = logic_element.GetXml();
                }
                // A cyfra-rzymska element is renamed wielka-litera when the last element already
                // in the root is a wielka-litera whose nr is the value just before this element's
                // nr, as computed through ConvertStringDec and ConvertDecString; in that case the
                // element continues the letter sequence.
                if (!is_simple_xml && element.IsNotNull() && xml.IsNotNull() && xml.HasElements && element.Name.LocalName == "cyfra-rzymska") {
                    System.Xml.Linq.XElement prevLiteered = System.Linq.Enumerable.LastOrDefault(xml.Elements());
                    if (prevLiteered.IsNotNull() && prevLiteered.Name.LocalName == "wielka-litera" && (prevLiteered.Attribute("nr").Value() == (((element.Attribute("nr").Value()).ConvertStringDec() - 1)).ConvertDecString(false))) {
                        element.Name = System.Xml.Linq.XName.Get("wielka-litera", element.Name.NamespaceName);
                    }
                }
                // The par attribute records the source paragraph index, or a table's first
                // paragraph index, and is copied later onto cytowanie and end-citation markers.
                if (element != null) {
                    if (logic_element.DocumentElement.IsNotNull() && (logic_element.DocumentElement.ElementType == VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementType.Paragraph)) {
                        VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl.ParagraphElement para = (logic_element.DocumentElement as VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl.ParagraphElement);
                        if (para.IsNotNull() && para.InnerParagraph.IsNotNull()) {
                            element.Add(new System.Xml.Linq.XAttribute("par", para.InnerParagraph.Index));
                        }
                    }
                    else if (logic_element.DocumentElement.IsNotNull() && (logic_element.DocumentElement.ElementType == VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementType.Table)) {
                        VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl.TableElement table = (logic_element.DocumentElement as VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl.TableElement);
                        if (table.IsNotNull() && table.InnerTable.IsNotNull()) {
                            element.Add(new System.Xml.Linq.XAttribute("par", table.InnerTable.StartParagraphIndex));
                        }
                    }
                    // Attachment placement: the first zalacznik or uzasadnienie element becomes
                    // the root and receives the buffered orphans at its start, while earlier
                    // elements are buffered. After the root exists, each later zalacznik gets its
                    // own new zalaczniki wrapper.
                    if (this.AttachmentInfo != null) {
                        if (xml == null) {
                            if ((element.Name.LocalName == "zalacznik") || (element.Name.LocalName == "uzasadnienie")) {
                                xml = element;
                                xml.AddFirst(this.OrphanElements);
                                this.OrphanElements = new System.Collections.Generic.List<System.Xml.Linq.XElement>();
                            }
                            else {
                                this.OrphanElements.Add(element);
                            }
                        }
                        else if (element.Name.LocalName == "zalacznik") {
                            System.Xml.Linq.XElement attachments = new System.Xml.Linq.XElement(System.Xml.Linq.XName.Get("zalaczniki", xml.Name.NamespaceName), new System.Xml.Linq.XAttribute("id", string.Empty.GenerateId()));
                            attachments.Add(element);
                            xml.Add(attachments);
                        }
                        else if (element.Name.LocalName == "uzasadnienie") {
                            System.Xml.Linq.XElement justification = new System.Xml.Linq.XElement(System.Xml.Linq.XName.Get("uzasadnienie", xml.Name.NamespaceName), new System.Xml.Linq.XAttribute("id", string.Empty.GenerateId()));
                            xml.Add(justification);
                        }
                        else {
                            xml.Add(element);
                        }
                    }
                    // Main-document placement: every zalacznik is gathered into the root's first
                    // zalaczniki child, which is created on first use; all other elements are
                    // appended in order.
                    if (this.AttachmentInfo == null) {
                        if (element.Name.LocalName == "zalacznik") {
                            System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> atts = System.Linq.Enumerable.Where(xml.Elements(), (System.Xml.Linq.XElement xe) => (xe.Name.LocalName == "zalaczniki"));
                            if (System.Linq.Enumerable.Count(atts) > 0) {
                                System.Linq.Enumerable.First(atts).Add(element);
                            }
                            else {
                                System.Xml.Linq.XElement attachments = new System.Xml.Linq.XElement(System.Xml.Linq.XName.Get("zalaczniki", xml.Name.NamespaceName), new System.Xml.Linq.XAttribute("id", string.Empty.GenerateId()));
                                attachments.Add(element);
                                xml.Add(attachments);
                            }
                        }
                        else {
                            xml.Add(element);
                        }
                    }
                    // Citation pairing runs unless simple output was requested through
                    // AttachmentInfo.GenerateSimpleXml; the GenerateSimpleXmlInAttachments flag is
                    // not part of this test.
                    string element_value = element.Value().Trim();
                    if ((this.AttachmentInfo == null) || (this.AttachmentInfo.IsNotNull() && !this.AttachmentInfo.GenerateSimpleXml)) {
                        // An opener is an akapit, tytul or srodtytul whose trimmed text starts
                        // with „. addCitation set true means the quote already closes inside this
                        // element with more than one character after the last ”, as in "„Art. 1” w
                        // brzmieniu", so no cytowanie is opened.
                        if (element_value.StartsWith("„")) {
                            if ((element.Name.LocalName == "akapit") || (element.Name.LocalName == "tytul") || (element.Name.LocalName == "srodtytul")) {
                                bool addCitation = false;
                                if (((element_value.CountChar("„") == 1) && element_value.Contains("”")) || (element_value.CountChar("„") == element_value.CountChar("”"))) {
                                    int ind = element_value.LastIndexOf('”');
                                    if ((ind != -1) && ((ind + 1) < element_value.Length)) {
                                        string lastElement = element_value.Substring((ind + 1)).Trim();
                                        // The text "[Zakończenie nowelizacji aktu]" after the
                                        // closing quote is treated like a bare ending, so a
                                        // cytowanie is still opened.
                                        if (((lastElement.Length > 1) && !lastElement.Equals("[Zakończenie nowelizacji aktu]"))) {
                                            addCitation = true;
                                        }
                                    }
                                }
                                if (!addCitation) {
                                    previous_citation_id = string.Empty.GenerateId();
                                    System.Xml.Linq.XElement citation = new System.Xml.Linq.XElement(System.Xml.Linq.XName.Get("cytowanie", element.Name.NamespaceName), new System.Xml.Linq.XAttribute("id", previous_citation_id));
                                    if (element.Attribute("par").IsNotNull()) {
                                        citation.Add(new System.Xml.Linq.XAttribute("par", element.Attribute("par").Value()));
                                    }
                                    // An element with no parent is the newest orphan at the end of
                                    // the list, so the cytowanie goes just before it; for example,
                                    // [a, e] becomes [a, cytowanie, e], and [e] becomes
                                    // [cytowanie, e].
                                    if (element.Parent.IsNull()) {
                                        if (this.OrphanElements.Count > 1) {
                                            this.OrphanElements.Insert((this.OrphanElements.Count - 1), citation);
                                        }
                                        else {
                                            this.OrphanElements.Insert(0, citation);
                                        }
                                    }
                                    else {
                                        element.AddBeforeSelf(citation);
                                    }
                                    is_citation_needs_end = true;
                                }
                            }
                        }
                        // Closing is tested on any element containing ” while a citation is open.
                        // This includes the opener itself: "„Treść.”." has only "." after the last
                        // ”, so it passes every skip test and closes its own cytowanie at once.
                        if (is_citation_needs_end && element_value.Contains("”")) {
                            // The text starts elsewhere but contains quotes: exactly one ”, or
                            // balanced counts above one, are taken as inline quotes within the
                            // citation, and the element is skipped.
                            if (!element_value.StartsWith("„") && element_value.Contains("„")) {
                                int closing_count = element_value.CountChar('”');
                                int opening_count = element_value.CountChar('„');
                                if (closing_count == 1) {
                                    continue;
                                }
                                if (((opening_count == closing_count) && (opening_count > 1))) {
                                    continue;
                                }
                            }
                            else {
                                // The text starts with „ or has no „: the element is skipped if
                                // more than one character follows the last ” (other than the
                                // ending text), or if there are more „ than ”, since the outer
                                // quote is then still open.
                                try {
                                    int ind = element_value.LastIndexOf('”');
                                    if ((ind != -1) && ((ind + 1) < element_value.Length)) {
                                        string lastElement = element_value.Substring((ind + 1)).Trim();
                                        if (((lastElement.Length > 1) && !lastElement.Equals("[Zakończenie nowelizacji aktu]"))) {
                                            continue;
                                        }
                                    }
                                }
                                catch {
                                }
                                int opening_count = element_value.CountChar('„');
                                int closing_count = element_value.CountChar('”');
                                if (((opening_count > 0) && (closing_count > 0) && (opening_count > closing_count))) {
                                    continue;
                                }
                            }
                            // The end-citation refers to the nearest earlier cytowanie, as found
                            // by GetPreviousNearestElement, or else the last one among the
                            // orphans. If that one already has a matching end-citation in xml, the
                            // one before it is used instead, so nested quotes close from the
                            // inside out.
                            System.Xml.Linq.XElement prevInMainXml = element.GetPreviousNearestElement("cytowanie");
                            if (prevInMainXml.IsNull()) {
                                prevInMainXml = System.Linq.Enumerable.Last(this.OrphanElements, (System.Xml.Linq.XElement x) => (x.Name.LocalName == "cytowanie"));
                            }
                            string previousCitationId = string.Empty;
                            if (prevInMainXml.IsNotNull()) {
                                previousCitationId = prevInMainXml.Attribute("id").Value();
                                bool previousCitationIsClosed = (System.Linq.Enumerable.Count(System.Linq.Enumerable.Where(xml.Descendants(), (System.Xml.Linq.XElement x) => ((x.Name.LocalName == "end-citation") && (x.Attribute("ref").Value() == previousCitationId)))) > 0);
                                if (previousCitationIsClosed) {
                                    prevInMainXml = prevInMainXml.GetPreviousNearestElement("cytowanie");
                                    if (prevInMainXml.IsNotNull()) {
                                        previousCitationId = prevInMainXml.Attribute("id").Value();
                                    }
                                }
                            }
                            System.Xml.Linq.XElement citation_end = new System.Xml.Linq.XElement(System.Xml.Linq.XName.Get("end-citation", xml.Name.NamespaceName), new System.Xml.Linq.XAttribute("id", string.Empty.GenerateId()), new System.Xml.Linq.XAttribute("par", element.Attribute("par").Value()), new System.Xml.Linq.XAttribute("ref", previousCitationId));
                            // The same rule as for openers: an end-citation for an orphan element
                            // stays in the orphan list, and otherwise it is placed right after the
                            // element.
                            if (element.Parent.IsNull()) {
                                this.OrphanElements.Add(citation_end);
                            }
                            else {
                                element.AddAfterSelf(citation_end);
                            }
                            // Only descendants of xml are counted, so the flag stays set while any
                            // cytowanie there still lacks an end-citation.
                            is_citation_needs_end = System.Linq.Enumerable.Count(System.Linq.Enumerable.Where(xml.Descendants(), (System.Xml.Linq.XElement x) => x.Name.LocalName == "cytowanie")) > System.Linq.Enumerable.Count(System.Linq.Enumerable.Where(xml.Descendants(), (System.Xml.Linq.XElement x) => x.Name.LocalName == "end-citation"));
                            previous_citation_id = null;
                        }
                    }
                    // Page breaks are placed before the unit, using the same orphan-or-sibling
                    // placement as cytowanie openers.
                    if (logic_element is VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.UnitLogicElementBase && (logic_element as VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.UnitLogicElementBase).MustAddPageBreakBefore) {
                        System.Xml.Linq.XElement pb = new System.Xml.Linq.XElement("podzial-strony");
                        if (element.Parent.IsNull()) {
                            if (this.OrphanElements.Count > 1) {
                                this.OrphanElements.Insert((this.OrphanElements.Count - 1), pb);
                            }
                            else {
                                this.OrphanElements.Insert(0, pb);
                            }
                        }
                        else {
                            element.AddBeforeSelf(pb);
                        }
                    }
                }
            }
            // When no zalacznik or uzasadnienie ever arrived, a root is made from the relation
            // type, and the orphans are appended to it; for any other relation type the method
            // returns null.
            if (xml.IsNull() && this.AttachmentInfo.IsNotNull() && this.OrphanElements.IsNotNull() && (this.OrphanElements.Count > 0)) {
                if (this.AttachmentInfo.RelationType == Solmeren.Zipx.Package.Properties.RelationsElements.InternalRelationType.Attachment) {
                    xml = new VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits.AttachmentUnitLogicElement(new VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl.AttachmentElement(null, this.AttachmentInfo.Number)).GetXml();
                }
                else if (this.AttachmentInfo.RelationType == Solmeren.Zipx.Package.Properties.RelationsElements.InternalRelationType.Justification) {
                    xml = new System.Xml.Linq.XElement("uzasadnienie");
                }
                else if (this.AttachmentInfo.RelationType == Solmeren.Zipx.Package.Properties.RelationsElements.InternalRelationType.OsrDocument) {
                    xml = new System.Xml.Linq.XElement("osr");
                }
                if (xml.IsNotNull()) {
                    xml.Add(this.OrphanElements);
                }
            }
            return xml;
        }
    }
    
    /// <summary>
    /// Cleans up fragment elements in a fixed sequence: whitespace-only fragments are folded into
    /// earlier ones before the merge, and the empty fragments that are left are removed last.
    /// </summary>
    internal class MergeSameSuccessiveElementsController : VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers.BaseXmlRepairController {
        
        public MergeSameSuccessiveElementsController(System.Action<string, object[]> onXmlGenerateProgressChanged) : 
                base(onXmlGenerateProgressChanged) {
        }
        
        public override System.Xml.Linq.XElement GetRepairedXml(System.Xml.Linq.XElement xml, string progressText=null) {
            this.SetProgressText("Optymalizacja XML", progressText);
            // Usuniêcie bia³ych pustych has³ wlaczajac przenoszenie bia³ego has³a z pocz¹tku lub ³añcucha wczeœniejszego has³a
            xml = this.MoveFragmentsWithSpacesToPreviousFragment(xml);
            // Indentation that earlier reparses of formatted text left (a line break with spaces) is
            // no text of the act and goes; whitespace without a line break is a space of the text and stays.
            System.Xml.Linq.Extensions.Remove(System.Linq.Enumerable.Where(System.Linq.Enumerable.OfType<System.Xml.Linq.XText>(xml.DescendantNodes()), (System.Xml.Linq.XText x) => (string.IsNullOrWhiteSpace(x.Value) && x.Value.Contains("\n"))));
            // Na skutek wczeœniejszego has³a mog¹ siê powstaæ nastêpne powtarzaj¹ce siê has³a musimy jeszcze raz przeci¹gn¹æ XML
            xml = System.Xml.Linq.XElement.Parse(xml.ToString(System.Xml.Linq.SaveOptions.DisableFormatting), System.Xml.Linq.LoadOptions.PreserveWhitespace);
            // Przeci¹gniêcie ³añcuchów powtarzaj¹cych siê elementów którym mo¿na przypisaæ dowoln¹ iloœæ atrybutów
            xml = xml.MergeSameSuccessiveElements("fragment", true, false);
            // Przenoszenie atryburów has³a i zawartoœci has³a do nadrzêdnego elementu o ile has³o nie posiada innych has³ ni¿ bia³e has³a
            xml = this.MoveFragmentContentToParent(xml);
            // Usuniêcie bia³ych haset z pocz¹tku i koñca tekstu
            using (VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers.RemoveNonBreakingSpacesFromBeginningAndEndOfRedactionInitController controller = new VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers.RemoveNonBreakingSpacesFromBeginningAndEndOfRedactionInitController(this.OnXmlGenerateProgressChanged)) {
                // The nested controller reports through this controller's progress callback and is
                // disposed as soon as its pass is done.
                xml = controller.GetRepairedXml(xml, null);
            }
            // Usuniêcie haset które s¹ puste
            xml = this.RemoveEmptyFragments(xml);
            return xml;
        }
        
        /// <summary>
        /// A leaf fragment with only whitespace has its nodes appended to the nearest preceding
        /// fragment sibling. Text and other non-element nodes are stepped over, but any other
        /// element stops the search and leaves the fragment in place. For example, &lt;fragment
        /// b="1"&gt;abc&lt;/fragment&gt;&lt;fragment&gt; &lt;/fragment&gt; becomes &lt;fragment
        /// b="1"&gt;abc &lt;/fragment&gt;.
        /// </summary>
        private System.Xml.Linq.XElement MoveFragmentsWithSpacesToPreviousFragment(System.Xml.Linq.XElement xml) {
            // The matches are copied into an array first, because fragments are removed while
            // looping.
            foreach (System.Xml.Linq.XElement fragment in System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(xml.Descendants(N("fragment")), (System.Xml.Linq.XElement x) => (!x.HasElements && x.Value().IsNullOrWhiteSpace())))) {
                System.Xml.Linq.XNode previousElement = fragment.PreviousNode;
                while (true) {
                    if (previousElement.IsNull()) {
                        break;
                    }
                    if (((previousElement.NodeType == System.Xml.XmlNodeType.Element) && ((previousElement as System.Xml.Linq.XElement).Name.LocalName != "fragment"))) {
                        previousElement = null;
                        break;
                    }
                    if (((previousElement.NodeType == System.Xml.XmlNodeType.Element) && ((previousElement as System.Xml.Linq.XElement).Name.LocalName == "fragment"))) {
                        break;
                    }
                    previousElement = previousElement.PreviousNode;
                }
                if (previousElement.IsNotNull()) {
                    (previousElement as System.Xml.Linq.XElement).Add(fragment.Nodes());
                    fragment.Remove();
                }
            }
            return xml;
        }
        
        /// <summary>
        /// A fragment with no attributes that is the only element child of its parent is unwrapped,
        /// so &lt;akapit&gt;&lt;fragment&gt;abc&lt;/fragment&gt;&lt;/akapit&gt; becomes
        /// &lt;akapit&gt;abc&lt;/akapit&gt;. Its nodes are appended at the end of the parent.
        /// </summary>
        public System.Xml.Linq.XElement MoveFragmentContentToParent(System.Xml.Linq.XElement xml) {
            if (xml.IsNotNull()) {
                foreach (System.Xml.Linq.XElement fragment in System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(xml.Descendants(N("fragment")), (System.Xml.Linq.XElement x) => ((!x.HasAttributes && x.Parent.IsNotNull()) && ((x.Parent.FirstElement() == x) && (x.Parent.Elements().LastOrDefault() == x)))))) {
                    fragment.Parent.Add(fragment.Nodes());
                    fragment.Remove();
                }
            }
            return xml;
        }
        
        /// <summary>
        /// Removes only leaf fragments whose value is null or empty; whitespace-only fragments are
        /// kept at this stage. Extensions.Remove takes a snapshot of the query before removing
        /// anything.
        /// </summary>
        public System.Xml.Linq.XElement RemoveEmptyFragments(System.Xml.Linq.XElement xml) {
            if (xml.IsNotNull()) {
                System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> fragments = System.Linq.Enumerable.Where(xml.Descendants(N("fragment")), (System.Xml.Linq.XElement x) => (!x.HasElements && x.Value().IsNullOrEmpty()));
                System.Xml.Linq.Extensions.Remove(fragments);
            }
            return xml;
        }
    }
    
    /// <summary>
    /// Relocates elements to the places their parents require, working on the passed tree in place
    /// and returning the same root.
    /// </summary>
    internal class MoveElementsController : VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers.BaseXmlRepairController {
        
        public MoveElementsController(System.Action<string, object[]> onXmlGenerateProgressChanged) : 
                base(onXmlGenerateProgressChanged) {
        }
        
        public override System.Xml.Linq.XElement GetRepairedXml(System.Xml.Linq.XElement xml, string progressText=null) {
            this.SetProgressText("Ustawianie podpisów", progressText);
            //jak jest podzial strony w tabeli przenies do akapitu po tabeli
            System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> elementsWithPageBreakInTable = System.Linq.Enumerable.Where(xml.Descendants(), (System.Xml.Linq.XElement xe) => ((xe.Name.LocalName == "podzial-strony") && (xe.Parent != null) && (xe.Parent != null) && ((xe.Parent.Name.LocalName == "tabela") || (xe.Parent.Name.LocalName == "tabela-word"))));
            System.Xml.Linq.XElement[] eptArray = System.Linq.Enumerable.ToArray(elementsWithPageBreakInTable);
            // Each break directly inside tabela or tabela-word is wrapped in a new akapit with nr
            // 1 placed after the table. Because each wrapper is inserted directly after the table,
            // the one for a later break lands ahead of earlier ones.
            for (int i = 0; (i < eptArray.Length); i++) {
                System.Xml.Linq.XElement table = eptArray[i].Parent;
                // zawijamy brake => w nowy akapit
                System.Xml.Linq.XElement paragraph = new System.Xml.Linq.XElement(System.Xml.Linq.XName.Get("akapit", table.Name.NamespaceName), new System.Xml.Linq.XAttribute("id", string.Empty.GenerateId()), new System.Xml.Linq.XAttribute("nr", "1"));
                eptArray[i].Remove();
                paragraph.Add(eptArray[i]);
                table.AddAfterSelf(paragraph);
            }
            //jak jest atrybut podpisy w tabeli przenie do elementu podpisy
            System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> tablesWithAttributeSignature = System.Linq.Enumerable.Where(xml.Descendants(), (System.Xml.Linq.XElement x) => ((x.Name.LocalName == "tabela-word") && x.HasAttribute("podpisy") && (x.Parent.Name.LocalName != "podpisy")));
            // The query is materialised before tables are moved into podpisy, so the tree can
            // change safely during the loop.
            if (System.Linq.Enumerable.Count(tablesWithAttributeSignature) > 0) {
                foreach (System.Xml.Linq.XElement table in System.Linq.Enumerable.ToArray(tablesWithAttributeSignature)) {
                    // When no podpisy is found near the table, one is created in the enclosing
                    // zalacznik, before its zalaczniki child if it has one, or else at the end.
                    System.Xml.Linq.XElement signatures = table.GetNearestElement("podpisy");
                    if (signatures.IsNull()) {
                        System.Xml.Linq.XElement attachment = table.GetParent("zalacznik", xml.Name.LocalName);
                        signatures = new System.Xml.Linq.XElement(N("podpisy"), new System.Xml.Linq.XAttribute("id", string.Empty.GenerateId()));
                        if (attachment.HasElement("zalaczniki")) {
                            attachment.GetElement(false, "zalaczniki").AddBeforeSelf(signatures);
                        }
                        else {
                            attachment.Add(signatures);
                        }
                    }
                    if (signatures.IsNotNull()) {
                        // The w-tabeli attribute marks the podpisy as holding a table before the
                        // table is moved inside it.
                        signatures.AddOrUpdateAttribute("w-tabeli", Solmeren.Common.LegalActXml.Enumerations.BooleanValues.True.GetDescription());
                        table.Remove();
                        signatures.Add(table);
                    }
                }
            }
            // Only the first organ-poswiadczajacy outside a podpisy is moved, and only into a
            // podpisy that already exists; none is created for it.
            System.Xml.Linq.XElement organConfirmingSignature = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Where(xml.Descendants(), (System.Xml.Linq.XElement x) => ((x.Name.LocalName == "organ-poswiadczajacy") && x.Parent.IsNotNull() && (x.Parent.Name.LocalName != "podpisy"))));
            if (organConfirmingSignature.IsNotNull()) {
                System.Xml.Linq.XElement signatures = organConfirmingSignature.GetNearestElement("podpisy");
                if (signatures.IsNotNull()) {
                    organConfirmingSignature.Remove();
                    signatures.Add(organConfirmingSignature);
                }
            }
            // Each ustep followed by a punkt or litera takes in the sibling elements that follow
            // it, stopping at the next element with its own name, at a non-element node, or at the
            // end.
            System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> sections = System.Linq.Enumerable.Where(xml.Descendants(), (System.Xml.Linq.XElement xe) => (xe.Name.LocalName == "ustep") && xe.NextNode is System.Xml.Linq.XElement && ((xe.NextNode as System.Xml.Linq.XElement).Name.LocalName == "punkt" || (xe.NextNode as System.Xml.Linq.XElement).Name.LocalName == "litera"));
            foreach (System.Xml.Linq.XElement section in sections)
            {
                while (section.NextNode != null && (section.NextNode is System.Xml.Linq.XElement && (section.NextNode as System.Xml.Linq.XElement).Name.LocalName != section.Name.LocalName))
                {
                    System.Xml.Linq.XElement element = section.NextNode as System.Xml.Linq.XElement;
                    element.Remove();
                    section.Add(element);
                }
            }
            return xml;
        }
    }
}
