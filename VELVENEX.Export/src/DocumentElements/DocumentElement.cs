/*
 * Abstract base for elements that turn legal-act XML into Aspose.Words content through a shared
 * LegalActBuilder. The constructor finds the matching node in Builder.Xml, then a subclass's
 * Execute writes content and calls ExecuteElements or ExecuteNodes. Each child element goes
 * through ExecuteElement, which creates it with Builder.Activator, links Parent and Previous,
 * records it in childNodes and runs its Execute, so the element tree is built while the document
 * is written. Amendment marks come in pairs: InsertHistoricalStartChar opens a mark and
 * SetComparativeFormatting closes it, re-styling every paragraph from StartParagraph on. The
 * static field current is shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.ProjectsCommon.Sute;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.RootElements.Common;
using Aspose.Words;
using Aspose.Words.Notes;
using Aspose.Words.Tables;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using VELVENEX.Export.DocumentElements.AmendmentsUnits;
using VELVENEX.Export.DocumentElements.OtherElements;
using VELVENEX.Export.DocumentElements.ReferencesUnits;

namespace VELVENEX.Export.DocumentElements
{
    public abstract partial class DocumentElement : IDisposable
    {
        /// <summary>
        /// The element whose Execute finished last, shared by all instances and all documents.
        /// ExecuteElement gives it to a new child as Previous. Example: when X starts, current is
        /// X's previous sibling, so X's first child gets that sibling as Previous. X's second child
        /// gets the first child, which is assigned after the first child's Execute returns.
        /// </summary>
        private static DocumentElement current;
        /// <summary>
        /// Created lazily by AddChild or ChildNodes. ExecuteElements replaces it with an empty
        /// list, so children from an earlier run are dropped.
        /// </summary>
        private List<DocumentElement> childNodes;
        public const char HARD_SPACE = '\u00a0';
        /// <summary>
        /// In source text a caret stands for a non-breaking space. ExecuteNodes,
        /// RemoveOrphansAndWidows and table cell processing turn it into HARD_SPACE before writing.
        /// </summary>
        public const char HARD_SPACE_REPLACEMENT = '^';
        public const double DEFAULT_LINE_HEIGHT = 12;
        public const double DEFAULT_SPACING = 14;

        private const string MAKRO_DATA = "[DATA]";
        private const string MAKRO_NR = "[NR]";
        private const string MAKRO_TYTUL = "[TYTUL]";

        /// <summary>
        /// Cache for AmendmentFootnoteStatus. Null means it has not been read yet.
        /// </summary>
        private AmendmentStatus? m_AmendmentFootnoteStatus;
        /// <summary>
        /// First paragraph of a multi-paragraph element. A subclass sets it.
        /// SetComparativeFormatting walks back from EndParagraph until it reaches this paragraph.
        /// When it is null, only the closing bracket is added.
        /// </summary>
        protected Paragraph StartParagraph;
        /// <summary>
        /// Set only by SetComparativeFormatting to the builder's paragraph at that moment. The
        /// closing mark is appended there.
        /// </summary>
        private Paragraph EndParagraph;

        public abstract DocumentElement Execute();

        #region Private methods

        /// <summary>
        /// True when e or any ancestor is named "fragment" or "komentuj". The search climbs to the
        /// XML root.
        /// </summary>
        private bool IsInFragment(XElement e)
        {
            if (e.Name.LocalName == "fragment" || e.Name.LocalName == "komentuj") return true;

            if (e.Parent.IsNotNull()) return IsInFragment(e.Parent);

            return false;
        }

        /// <summary>
        /// For a non-element node, such as text, the check starts at its parent element. A detached
        /// node with no parent gives false.
        /// </summary>
        private bool IsInFragment(XNode node)
        {
            if (node is XElement)
                return IsInFragment(node as XElement);

            if (node.Parent.IsNotNull())
                return IsInFragment(node.Parent);

            return false;
        }

        /// <summary>
        /// Text inside fragment or komentuj keeps its whitespace, and other text is trimmed.
        /// Element nodes always give their trimmed Value(). Any other node type gives an empty
        /// string. e is the container used for the fragment check.
        /// </summary>
        private string GetNodeValue(XNode node, XElement e)
        {
            string value = string.Empty;

            if (node is XText)
            {
                if (IsInFragment(e))
                    value = (node as XText).Value();

                else
                    value = (node as XText).Value().Trim();
            }
            else if (node is XElement)
            {
                value = (node as XElement).Value().Trim();
            }

            return value;
        }

        /// <summary>
        /// Turns the three escaped entities &amp;amp;, &amp;lt; and &amp;gt; back into characters,
        /// in that order. Other entities are left as they are.
        /// </summary>
        private string RepairNodeValueHtml(string nodeValue)
        {
            if (nodeValue.Contains("&amp;"))
                nodeValue = nodeValue.Replace("&amp;", "&");

            if (nodeValue.Contains("&lt;"))
                nodeValue = nodeValue.Replace("&lt;", "<");

            if (nodeValue.Contains("&gt;"))
                nodeValue = nodeValue.Replace("&gt;", ">");

            return nodeValue;
        }


        /// <summary>
        /// Reads the builder's current paragraph. Text is the last child's text only when that
        /// child is a Run, and empty otherwise. ParagraphText is the whole paragraph trimmed.
        /// </summary>
        private LastRunInfo GetLastRunText()
        {
            var r = Builder.CurrentParagraph.LastChild as Run;
            var pText = Builder.CurrentParagraph.GetText();
            var text = string.Empty;

            if (r.IsNotNull())
                text = r.Text;

            return new LastRunInfo
            {
                ParagraphText = pText.Trim(),
                Text = text
            };
        }

        protected void InsertSectionBreak()
        {
            InsertSectionBreak(false);
        }


        /// <summary>
        /// Adds a new-page section break. Unless dontRemoveCurrentParagraph is true, a blank
        /// current paragraph is removed first, so the break does not leave an empty line at the end
        /// of the section.
        /// </summary>
        protected void InsertSectionBreak(bool dontRemoveCurrentParagraph)
        {
            // The previous sibling is read before any removal, so the builder still has a node to
            // move to after the blank paragraph is gone.
            if (Builder.CurrentParagraph.IsNotNull() && !dontRemoveCurrentParagraph)
            {
                // Pobiera poprzedzający węzeł
                var prevInline = Builder.CurrentParagraph.PreviousSibling;

                // Jeżeli ostatni akapit jest pusty, a nie jest to częścią treści to jest usuwany
                if (Builder.CurrentParagraph.GetText().TrimStartSpaces().Trim() == string.Empty)
                    Builder.CurrentParagraph.Remove();


                // W przypadku, gdy poprzedzający węzeł został znaleziony, to Builder przechodzi do ostatniego elementu Inline
                // Następnie jest zorbiony podział
                if (prevInline.IsNotNull() && (prevInline is Inline || prevInline is Paragraph))
                {

                    // The break goes after the preceding inline or paragraph, not after the
                    // paragraph that may have been removed.
                    Builder.MoveTo(prevInline);
                }
                else
                {
                    // With no suitable previous sibling, such as a table or nothing at all, the
                    // break goes at the end of the document.
                    Builder.MoveToDocumentEnd();
                }
            }

            // Wykonuje podział sekcji
            Builder.InsertBreak(BreakType.SectionBreakNewPage);
        }

        /// <summary>
        /// Tworzy obiekt Run w którym zapisywany jest tekst
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontFamily"></param>
        /// <param name="fontSize"></param>
        /// <returns></returns>
        protected Run GetRun(string text, string fontFamily = null, int fontSize = 0)
        {
            // A standalone run that the builder does not insert. The caller must append it to a
            // paragraph. Font choice: both explicit arguments when both are set, otherwise the
            // attachment font inside a "zalacznik" when configured, otherwise the default
            // legal-act font.
            var run = new Run(Builder.Document, text);

            // Nadawanie formatowania. Ustalanie czcionki na  podstwie ekstermnego parametru, ewentualnie po instrukcji dołaczonej
            // do elementu, bądź czcionki usatawionej w konfiguracji.
            if (fontFamily.IsNotNullOrEmpty() && fontSize != 0)
            {
                run.Font.Name = fontFamily;
                run.Font.Size = fontSize;
            }
            else if (IsInAttachment
                     && Builder.Options.Zalacznik.FontFamily.IsNotNullOrEmpty()
                     && Builder.Options.Zalacznik.FontSize != 0)
            {
                run.Font.Name = Builder.Options.Zalacznik.FontFamily;
                run.Font.Size = Builder.Options.Zalacznik.FontSize;
            }
            else
            {
                run.Font.Name = Builder.Options.LegalActFormatting.FontFamily;
                run.Font.Size = Builder.Options.LegalActFormatting.FontSize;
            }

            return run;
        }


        #endregion


        /// <summary>
        /// Formatting for this element kind. It may be null. GetParagraphAlignment and
        /// delAmendmentFormatting check for null before using it.
        /// </summary>
        public virtual ElementFormatting Format { get; protected set; }

        public string ElementName { get; private set; }

        /// <summary>
        /// Jednostka redakcyjna
        /// </summary>
        public RedactionalUnit Unit
        {
            // Derived from ElementName on each read by the GetRedactionalUnit extension.
            get { return ElementName.GetRedactionalUnit(); }
        }

        /// <summary>
        /// Id z XML
        /// </summary>
        public string ElementId
        {
            // Prefers "id" and falls back to "oid". It is an empty string when Element is null.
            get
            {
                string elId = string.Empty;
                if (Element.IsNotNull())
                {
                    elId = Element.Attribute("id").Value();

                    if (elId.IsNullOrEmpty())
                        elId = Element.Attribute("oid").Value();
                }

                return elId;
            }
        }


        /// <summary>
        /// Wyrównanie dla elementu
        /// </summary>
        public TextAlignment ElementAlignment
        {
            // Read from the "wyrownanie" attribute. It is None when there is no element.
            get
            {
                var textAlignment = TextAlignment.None;

                if (Element.IsNotNull())
                {
                    var align = Element.Attribute("wyrownanie").Value();
                    textAlignment = GetAlignment(align);
                }

                return textAlignment;
            }
        }


        /// <summary>
        /// Pobieranie wyrównania z konfiguracji
        /// </summary>
        /// <param name="align"></param>
        /// <returns></returns>
        protected TextAlignment GetAlignment(string align)
        {
            return align.GetEnumByXmlEnum<TextAlignment>();
        }

        /// <summary>
        /// Pobranie typu wyrównania z konfiguracji
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        protected ParagraphAlignment GetParagraphAlignment(TextAlignment a)
        {
            // Maps the XML alignment to Word alignment. Anything not listed, None included,
            // becomes Left.
            switch (a)
            {
                case TextAlignment.Justified:
                    // Plain Justified gives Justify only when Format exists and ForceAlign is set,
                    // and Left otherwise. Justyfied_Both below always gives Justify.
                    return (Format.IsNotNull() && Format.ForceAlign)
                       ? ParagraphAlignment.Justify
                       : ParagraphAlignment.Left;

                case TextAlignment.Right:
                    return ParagraphAlignment.Right;

                case TextAlignment.Justyfied_Both:
                    return ParagraphAlignment.Justify;

                case TextAlignment.Center:
                    return ParagraphAlignment.Center;
            }
            return ParagraphAlignment.Left;
        }

        /// <summary>
        /// Builder używany podczas tworzenia
        /// </summary>
        public LegalActBuilder Builder { get; private set; }

        /// <summary>
        /// Element jest to podstawowym elementem nadrzędnym dla danego dokumentu
        /// </summary>
        public bool IsRoot
        {
            // A reference comparison with the builder's current XML root. It is false when Builder
            // is null.
            get { return Element == Builder?.Xml; }
        }


        /// <summary>
        /// Element zwraca informację o tym, czy jest bezpośrednio w cytowaniu
        /// </summary>
        protected bool IsQuoted
        {
            get
            {
                return ParentQuotedElement.IsNotNull();
            }
        }


        /// <summary>
        /// Nearest ancestor named cytowanie, dodaj or zastap. It is null when none exists or when
        /// the found element does not implement IAmendmentElement.
        /// </summary>
        protected IAmendmentElement ParentQuotedElement
        {
            get
            {
                return FindParentElement("cytowanie", "dodaj", "zastap") as IAmendmentElement;
            }
        }


        /// <summary>
        /// Element zwraca informację o nadrzędnym elemencie redakcyjnym
        /// </summary>
        protected HigherOrderElement ParentHigherOrderElement
        {
            // Looks only at the direct Parent, not further ancestors. The same holds for
            // ParentCitation, ParentRedactionElement and ParentAttachment below.
            get
            {
                if (Parent.IsNotNull() && Parent is HigherOrderElement) return Parent as HigherOrderElement;
                return null;
            }
        }


        /// <summary>
        /// Element zwraca informację o nadrzędnym szablonie cytowania
        /// </summary>
        protected Cytowanie ParentCitation
        {
            get
            {
                if (Parent.IsNotNull() && Parent is Cytowanie) return Parent as Cytowanie;
                return null;
            }
        }



        /// <summary>
        /// Element zwraca informację o nadrzędnym elemencie ogólnie przyjętego
        /// </summary>
        protected RedactionElement ParentRedactionElement
        {
            get
            {
                if (Parent.IsNotNull() && Parent is RedactionElement) return Parent as RedactionElement;
                return null;
            }
        }



        /// <summary>
        /// Element zwraca informację o nadrzędnym elemencie załacznika
        /// </summary>
        protected AttachementBase ParentAttachment
        {
            get
            {
                if (Parent.IsNotNull() && Parent is AttachementBase) return Parent as AttachementBase;
                return null;
            }
        }

        /// <summary>
        /// Wstawia strukture dokumentu (bookmarki)
        /// </summary>
        protected void InsertDocumentStructureBookmark()
        {
            // Sprawdzanie czy wygenerować strukture dokumentu
            if (Builder.CreateDocumentOutline)
            {
                // Pobiera obiekt, który reprezentuje strukture dokumentu
                DocumentOutlineItem dOI = GetDocumentOutlineItem();

                // Generowany jest bookmark z obiektu
                Builder.AddDocumentOutline(dOI);


                // An empty bookmark whose start and end are in the same place marks the outline
                // item's position in the text.
                var bs = Builder.StartBookmark(dOI.Name);
                Builder.EndBookmark(bs.Name);

            }
        }

        /// <summary>
        /// Pobranie obiektu który reprezentuje strukture dokumentu
        /// </summary>
        /// <returns>Null lub DocumentOutlineItem</returns>
        public virtual DocumentOutlineItem GetDocumentOutlineItem()
        {
            return null;
        }

        /// <summary>
        /// Depth in the element tree. A node without a parent is level 1, so a grandchild of the
        /// root is 3.
        /// </summary>
        protected int GetLevel()
        {
            int level = 1;
            if (Parent.IsNotNull())
            {
                level += Parent.GetLevel();
            }

            return level;
        }

        /// <summary>
        /// These checks start at Parent via FindParentElement, so the element itself never counts.
        /// A "komorka" element is not inside a cell by this test.
        /// </summary>
        protected bool IsInCell
        {
            get { return FindParentElement("komorka").IsNotNull(); }
        }

        protected bool IsInAttachment
        {
            get { return FindParentElement("zalacznik").IsNotNull(); }
        }

        protected bool IsInBinaryAttachment
        {
            get { return FindParentElement("zalacznik_bin", "zalacznik-bin").IsNotNull(); }
        }

        protected bool IsInJustification
        {
            get { return FindParentElement("uzasadnienie").IsNotNull(); }
        }

        /// <summary>
        /// Cache for IsHistorical. The attribute is read once per element.
        /// </summary>
        private bool? isHistorical;


        /// <summary>
        /// Sprawdza czy element jest jest historyczny
        /// </summary>
        public bool IsHistorical
        {
            get
            {
                // True only when the "historyczny" attribute equals the description of
                // BooleanValues.True. A missing attribute gives false.
                if (isHistorical.IsNull())
                {
                    isHistorical = (Element.Attribute("historyczny").Value() == BooleanValues.True.GetDescription());
                }

                return isHistorical.Value;
            }
        }

        /// <summary>
        /// Cache for HasAmendmentFootnote.
        /// </summary>
        private bool? hasAmendmentFootnote;

        /// <summary>
        /// Sprawdza czy element posiada w sobie przypis nowelizacyjny
        /// </summary>
        public bool HasAmendmentFootnote
        {
            get
            {
                // False when there is no element or it has no child elements. Otherwise the result
                // of searching for a "przypis-nowelizacyjny" element.
                if (!hasAmendmentFootnote.HasValue)
                {
                    if (Element.IsNotNull() && Element.HasElements)
                        hasAmendmentFootnote = Element.VELVENEX_HasElement("przypis-nowelizacyjny");

                    if (!hasAmendmentFootnote.HasValue)
                        hasAmendmentFootnote = false;
                }

                return hasAmendmentFootnote.Value;
            }
        }

        protected AmendmentStatus AmendmentFootnoteStatus
        {
            get
            {
                // Takes the status of the "przypis-nowelizacyjny" element. When that lookup finds
                // nothing, GetAmendmentStatus(null) gives None.
                if (!m_AmendmentFootnoteStatus.HasValue)
                {
                    if (Element.IsNotNull() && Element.HasElements)
                    {
                        m_AmendmentFootnoteStatus = GetAmendmentStatus(Element.VELVENEX_GetElement("przypis-nowelizacyjny"));
                    }
                    else
                    {
                        m_AmendmentFootnoteStatus = AmendmentStatus.None;
                    }
                }

                return m_AmendmentFootnoteStatus.Value;

            }
        }


        /// <summary>
        /// Cache for Status.
        /// </summary>
        private AmendmentStatus? amendmentStatus;

        /// <summary>
        /// Status nowelizacji elementu
        /// </summary>
        public AmendmentStatus Status
        {
            get
            {
                if (amendmentStatus.IsNull())
                {
                    amendmentStatus = GetAmendmentStatus(Element);
                }

                return amendmentStatus.Value;
            }
        }


        /// <summary>
        /// Zwraca status nowelki dla z przekazanego elementu
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        protected AmendmentStatus GetAmendmentStatus(XElement x)
        {
            // Maps the "status" attribute: "dodaj" to Add, "zastap" to Change, "uchyl" to Delete.
            // Null elements, a missing attribute and any other value give None.
            if (x != null)
            {
                var nowelizacja = x.Attribute("status").Value();
                if (nowelizacja.IsNotNullOrEmpty())
                {
                    switch (nowelizacja)
                    {
                        case "dodaj":
                            return AmendmentStatus.Add;
                        case "zastap":
                            return AmendmentStatus.Change;
                        case "uchyl":
                            return AmendmentStatus.Delete;
                    }
                }
            }
            return AmendmentStatus.None;
        }

        /// <summary>
        /// Element punktu interpretacji prawa
        /// </summary>
        public XElement Element { get; protected set; }


        /// <summary>
        /// Local name of PreviousElement, or an empty string when there is none.
        /// </summary>
        protected string PreviousElementLocalName
        {
            get
            {
                var pe = PreviousElement;
                if (pe.IsNotNull())
                {
                    return pe.Name.LocalName;
                }
                return string.Empty;
            }
        }


        /// <summary>
        /// Only the node right before this element, and only when that node is an element. A text
        /// node in between gives null, unlike PreviousElement, which skips it.
        /// </summary>
        protected XElement RealPreviousElement
        {
            get
            {
                var current = Element as XNode;
                if (current.IsNotNull())
                {
                    var previous = current.PreviousNode;
                    if(previous.IsNotNull() && previous is XElement)
                    {
                        return previous as XElement;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Walks backwards to the nearest preceding element. Non-element nodes are skipped, and so
        /// are footnote-content containers. For podpis and zalacznik elements the search starts
        /// from the parent's previous sibling, so their wrapper is looked past. It gives null when
        /// the start of the sibling list is reached.
        /// </summary>
        protected XElement PreviousElement
        {
            get
            {
                XNode previousNode = null;
                XNode currentNode = Element;

                var localName = ElementName;

                while (true)
                {
                    // localName is switched to the container's name after a skip, so this branch
                    // applies only on the first step for podpis or zalacznik.
                    if (localName == "podpis" || localName == "zalacznik" || localName == "zalacznik_bin")
                    {
                        if (currentNode.Parent.IsNotNull())
                            previousNode = currentNode.Parent.PreviousNode;
                    }
                    else
                        previousNode = currentNode.PreviousNode;


                    if (previousNode.IsNotNull())
                    {
                        if (previousNode is XElement)
                        {
                            var element = previousNode as XElement;
                            // Footnote-content blocks are skipped, so an element after them sees
                            // the element before them as its predecessor.
                            if (element.Name.LocalName == "tresc-przypisow" ||
                                 element.Name.LocalName == "tresc-przypisow-nowelizacyjnych")
                            {
                                currentNode = element;
                                localName = element.Name.LocalName;
                                continue;
                            }

                            return element;
                        }
                        // A text or comment node: the walk continues from it.
                        currentNode = previousNode;
                    }
                    else
                        break;
                }
                return null;
            }
        }

       protected XName Name
       {
            get { return Element.Name; }
        }

        protected string LocalName
        {
            get { return Name.LocalName; }
        }

        /// <summary>
        /// Taken in the constructor from the element passed in ("id" first, then "oid"), before
        /// Element is resolved against Builder.Xml.
        /// </summary>
        protected string Id
        {
            get; private set;
        }

        /// <summary>
        /// Numer elementu
        /// </summary>
        public string ElementNumber
        {
            get;
            protected set;
        }


        /// <summary>
        /// Nadrzędny element punktu interpretacji prawa
        /// </summary>
        public DocumentElement Parent { get; set; }

        /// <summary>
        /// Element poprzedzający punkt interpetacji prawa
        /// </summary>
        public DocumentElement Previous { get; set; }


        /// <summary>
        /// The sibling after this one in Parent.ChildNodes, by reference. It is null when this is
        /// the last child, has no parent, or has not been added to the parent yet.
        /// </summary>
        public DocumentElement NextElement
        {
            get
            {                
                if (Parent.IsNotNull())
                {
                    var nextChild = false;
                    foreach(var p in Parent.ChildNodes)
                    {
                        if (p == this)
                            nextChild = true;
                        else if (nextChild)
                            return p;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Elementy podrzedne punktu interpretacji prawa
        /// </summary>
        public DocumentElement[] ChildNodes
        {
            // Gives a copy. Changing the array does not change the children; use AddChild for
            // that.
            get
            {
                if (childNodes.IsNull())
                    childNodes = new List<DocumentElement>();

                return childNodes.ToArray();
            }
        }

        /// <summary>
        /// Builder must be set and Builder.Xml must not be null, because both are used right away
        /// to find the element's node in the builder's document.
        /// </summary>
        public DocumentElement(string elementName, XElement element, LegalActBuilder builder)
        {
            Id = GetElementId(element);
            Builder = builder;

            // With an id, every node in Builder.Xml that has the same local name and a matching
            // oid or id is a candidate.
            if (Id.IsNotNullOrEmpty())
            {
                var xList = Builder.Xml.DescendantsAndSelf()
                    .Where(x => (x.Attribute("oid").Value() == Id || x.Attribute("id").Value() == Id)
                    && x.Name.LocalName == element.Name.LocalName);


                // One candidate is taken directly. With several, the first whose trimmed text
                // equals the passed element's is taken. With none, Element stays null and the
                // passed element is used below.
                if (xList.Count() == 1)
                    Element = xList.First();
                else if (xList.Count() > 1)
                    Element = xList.Where(x => x.Value().Trim() == element.Value().Trim()).FirstOrDefault();

                else Element = null;
            }
            else
            {
                // Without an id, a node counts as a match when it has the same name, non-empty
                // text equal to the passed element's text, and the same "nr" when the passed
                // element has one.
                var eNumber = element.Attribute("nr").Value();

                var els = Builder.Xml.DescendantsAndSelf()
                    .Where(x => x.Name.LocalName == element.Name.LocalName
                    && x.Value().IsNotNullOrEmpty()
                    && (eNumber.IsNotNullOrEmpty() ? x.Attribute("nr").Value() == eNumber : true)
                    && x.Value() == element.Value());

                // Only a single match is used. Zero or several matches leave Element null and fall
                // back to the passed node.
                if (els.Count() == 1)
                    Element = els.First();
            }


            // The passed element is used when it cannot be found in Builder.Xml. Element is never
            // null after this.
            if (Element.IsNull())
                Element = element;

            ElementName = elementName;

            //Pobieranie typu znaczenia z XML. 

            if (ElementName == "cyfra-rzymska")
            {
                // W przypadku gdy element jest cyfrą rzymską
                // Konwertowanie wartości liczby na wartość rzymską
                ElementNumber = Element.Attribute("nr").Value().ToInt().ArabicToRoman();
            }
            else if (ElementName == "wielka-litera")
            {
                //W przypadku gdy element jest wielką literą
                ElementNumber = Element.Attribute("nr").Value().ToUpper();

            }
            else
            {
                // W pozostałych przypadkach pobierana jest wartość atrybutu
                ElementNumber = Element.Attribute("nr").Value();
            }


        }

        /// <summary>
        /// Finds the enclosing attachment ("zalacznik" or "zalacznik_bin") above Element's parent.
        /// When there is none and the builder is working on a separate attachment XML, it searches
        /// the main document instead.
        /// </summary>
        protected XElement FindParentInMainXml()
        {
            // GetParent is started from Element.Parent, so an element with no parent gets null
            // here.
            var x = Element.Parent.IsNotNull() ? Element.Parent.GetParent("zalacznik", "zalacznik_bin") : null;

            // This runs only when the main document is a different tree from the one being
            // converted; otherwise the ancestor search above is the only source.
            if (x.IsNull() && Builder.MainDocumentXml.IsNotNull() && Builder.MainDocumentXml != Builder.Xml)
            {
                // Matches on "id" alone against Id. The grandparent is taken only when it is an
                // attachment element.
                var el = Builder.MainDocumentXml.DescendantsAndSelf().Where(e => e.Attribute("id").Value() == Id).FirstOrDefault();
                if (el.IsNotNull() && el.Parent.IsNotNull() && el.Parent.Parent.IsNotNull())
                {
                    if (el.Parent.Parent.Name.LocalName == "zalacznik" || el.Parent.Parent.Name.LocalName == "zalacznik_bin")
                        x = el.Parent.Parent;
                }
            }

            return x;
        }

        protected XName N(string localName)
        {
            return NamespaceHelper.N(localName);
        }


        /// <summary>
        /// Only appends to the list. Parent and Previous are set by the caller; ExecuteElement does
        /// this before adding.
        /// </summary>
        protected void AddChild(DocumentElement e)
        {
            if (childNodes.IsNull())
                childNodes = new List<DocumentElement>();

            if (childNodes.IsNotNull())
                childNodes.Add(e);
        }

        #region Zmiany odnoszące się do nowelizacji

        /// <summary>
        /// Dokonuje formatowania elementu w zależności od zmiany jaką wprowadza
        /// </summary>
        /// <returns></returns>
        protected AmendmentStatus InsertHistoricalStartChar(Paragraph p)
        {
            // Marks are added only in the Analysis and Integration views. In other views nothing
            // is added and None is returned.
            if (Builder.ViewType == SuteViewType.Analysis || Builder.ViewType == SuteViewType.Integration)
            {
                // For a historical element, Change and Delete get an italic "[" in the change or
                // delete colour. The element's Status is returned even when it is Add or None and
                // no bracket was added.
                if (IsHistorical)
                {
                    var status = Status;
                    switch (status)
                    {
                        case AmendmentStatus.Change:
                            var runBefore = new Run(Builder.Document, "[");
                            runBefore.Font.Italic = true;
                            if(!Builder.Options.Historyczny.DisableColors)
                            {
                                runBefore.Font.Color = Builder.Options.Historyczny.ChangeColor;
                            }

                            p.Runs.Add(runBefore);

                            break;

                        case AmendmentStatus.Delete:
                            var runBefore2 = new Run(Builder.Document, "[");
                            runBefore2.Font.Italic = true;


                            if (!Builder.Options.Historyczny.DisableColors)
                            {
                                runBefore2.Font.Color = Builder.Options.Historyczny.DeleteColor;
                            }


                            p.Runs.Add(runBefore2);


                            break;
                    }

                    // The caller gets the status so it can pair this opening mark with the closing
                    // one from SetComparativeFormatting.
                    return status;
                }
                else if (HasAmendmentFootnote)
                {
                    // A non-historical element with an amendment footnote gets a bold "<". It is
                    // coloured only when the footnote status is Add.
                    var run = new Run(Builder.Document, "<");
                    run.Font.Bold = true;

                    var status = AmendmentFootnoteStatus;

                    if (status == AmendmentStatus.Add)
                    {
                        if (!Builder.Options.Historyczny.DisableColors)
                        {
                            run.Font.Color = Builder.Options.Historyczny.AddColor;
                        }
                    }

                    p.Runs.Add(run);

                    // Only Add is returned here. Other footnote statuses still get the "<" but the
                    // method returns None.
                    if (status == AmendmentStatus.Add)
                        return status;
                }
            }

            return AmendmentStatus.None;
        }

        /// <summary>
        /// Dokonuje formatowania elementu w zależności od zmiany jaką wprowadza
        /// </summary>
        protected void SetComparativeFormatting()
        {
            // EndParagraph is set before the view check, so it always points at the builder's
            // paragraph after this call.
            EndParagraph = Builder.CurrentParagraph;

            if (Builder.ViewType == SuteViewType.Analysis || Builder.ViewType == SuteViewType.Integration)
            {
                if (IsHistorical)
                {
                    var status = Status;
                    switch (status)
                    {
                        case AmendmentStatus.Change:
                            var runAfter = new Run(Builder.Document, "]");
                            if(!Builder.Options.Historyczny.DisableColors)
                            {
                                runAfter.Font.Color = Builder.Options.Historyczny.ChangeColor;
                            }
                            EndParagraph.Runs.Add(runAfter);
                            break;

                        case AmendmentStatus.Delete:

                            var runAfter2 = new Run(Builder.Document, "]");
                            if(!Builder.Options.Historyczny.DisableColors)
                            {
                                runAfter2.Font.Color = Builder.Options.Historyczny.DeleteColor;
                            }
                            EndParagraph.Runs.Add(runAfter2);
                            break;
                    }

                    // Dla elementów wielu akapitowych następuje prześledzenie CompositeNode i odpowiednie sformatowanie

                    if (StartParagraph.IsNotNull())
                    {
                        // Walks backwards from the last paragraph through previous siblings,
                        // restyling runs in paragraphs and in every cell paragraph of tables. It
                        // stops at StartParagraph, at the first sibling, or at a sibling that is
                        // not a CompositeNode.
                        CompositeNode cn = EndParagraph;

                        // The closing bracket was added first, so it is restyled together with the
                        // text. For Add or None statuses the loop changes nothing.
                        while (cn.IsNotNull())
                        {
                            if (cn is Paragraph)
                            {
                                foreach (Run r in (cn as Paragraph).Runs)
                                {
                                    switch (Status)
                                    {
                                        case AmendmentStatus.Change:
                                            r.Font.Bold = false;
                                            r.Font.Italic = true;
                                            if (!Builder.Options.Historyczny.DisableColors)
                                            {
                                                r.Font.Color = Builder.Options.Historyczny.ChangeColor;
                                            }
                                            break;
                                        case AmendmentStatus.Delete:
                                            r.Font.Bold = false;
                                            r.Font.Italic = true;
                                            if (!Builder.Options.Historyczny.DisableColors)
                                            {
                                                r.Font.Color = Builder.Options.Historyczny.DeleteColor;
                                            }
                                            break;
                                    }
                                }
                            }
                            else if (cn is Table)
                            {
                                var table = (cn as Table);
                                foreach (Row row in table.Rows)
                                {
                                    foreach (Cell cell in row.Cells)
                                    {
                                        foreach (Paragraph para in cell.Paragraphs)
                                        {
                                            foreach (Run r in para.Runs)
                                            {
                                                switch (Status)
                                                {
                                                    case AmendmentStatus.Change:
                                                        r.Font.Bold = false;
                                                        r.Font.Italic = true;
                                                        if (!Builder.Options.Historyczny.DisableColors)
                                                        {
                                                            r.Font.Color = Builder.Options.Historyczny.ChangeColor;
                                                        }
                                                        break;
                                                    case AmendmentStatus.Delete:
                                                        r.Font.Bold = false;
                                                        r.Font.Italic = true;
                                                        if (!Builder.Options.Historyczny.DisableColors)
                                                        {
                                                            r.Font.Color = Builder.Options.Historyczny.DeleteColor;
                                                        }
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Stopping at StartParagraph keeps paragraphs of earlier elements
                            // untouched.
                            if (cn == StartParagraph)
                                break;

                            // A cast that fails gives null and ends the walk.
                            cn = (cn.PreviousSibling as CompositeNode);
                        }
                    }
                }
                else if (HasAmendmentFootnote)
                {
                    // Closing mark for footnoted amendments. It pairs with the "<" from
                    // InsertHistoricalStartChar and is coloured only for Add.
                    var run = new Run(Builder.Document, ">");
                    if (AmendmentFootnoteStatus == AmendmentStatus.Add)
                    {
                        if (!Builder.Options.Historyczny.DisableColors)
                        {
                            run.Font.Color = Builder.Options.Historyczny.AddColor;
                        }
                    }
                    EndParagraph.Runs.Add(run);

                    // Dla elementów wielu akapitowych następuje prześledzenie CompositeNode i odpowiednie sformatowanie

                    if (StartParagraph.IsNotNull())
                    {
                        CompositeNode cn = EndParagraph;

                        while (cn.IsNotNull())
                        {
                            if (cn is Paragraph)
                            {
                                foreach (Run r in (cn as Paragraph).Runs)
                                {
                                    // Footnoted amendment text is shown bold and upright, the
                                    // opposite of the italic used for historical changes.
                                    r.Font.Bold = true;
                                    r.Font.Italic = false;

                                    var status = AmendmentFootnoteStatus;
                                    if (status == AmendmentStatus.Add)
                                    {
                                        if (!Builder.Options.Historyczny.DisableColors)
                                        {
                                            r.Font.Color = Builder.Options.Historyczny.AddColor;
                                        }
                                    }
                                }
                            }
                            else if (cn is Table)
                            {
                                var table = (cn as Table);
                                foreach (Row row in table.Rows)
                                {
                                    foreach (Cell cell in row.Cells)
                                    {
                                        foreach (Paragraph para in cell.Paragraphs)
                                        {
                                            foreach (Run r in para.Runs)
                                            {
                                                r.Font.Bold = true;
                                                r.Font.Italic = false;

                                                var status = AmendmentFootnoteStatus;
                                                if (status == AmendmentStatus.Add)
                                                {
                                                    if (!Builder.Options.Historyczny.DisableColors)
                                                    {
                                                        r.Font.Color = Builder.Options.Historyczny.AddColor;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (cn == StartParagraph)
                                break;

                            cn = (cn.PreviousSibling as CompositeNode);
                        }
                    }
                }
            }
        }

        #endregion

        #region Makra

        /// <summary>
        /// Replaces the [DATA], [NR] and [TYTUL] placeholders in the descendants' text nodes with
        /// values from Builder.Metadata. This changes the source XML in place, so a later read sees
        /// the replaced text. It returns true when any placeholder was replaced.
        /// </summary>
        protected bool ExecuteMacros()
        {
            var executed = false;

            // Skipped entirely in legislator apply-formatting mode. The placeholders then stay in
            // the text.
            if (!Builder.IsLegislatorApplyFormatingMode)
            {
                var options = Builder.Options.LegalActHeader;

                // Nowelizacja 03.04.2013 - zgodnie z umową makra pracują tylko w elementach posiadające wartości tekstowe
                var els = Element.Descendants().Where(x => x.HasTexts() && x.Value().ContainsInTable(false, MAKRO_DATA, MAKRO_NR, MAKRO_TYTUL));
                // Descendants exclude Element itself, so placeholders directly in this element's
                // own text are not replaced. Without metadata nothing is done.
                if (els.Count() > 0 && Builder.Metadata.IsNotNull())
                {
                    foreach (var e in els)
                    {
                        // Each text node goes through date, number and title in that order. A node
                        // holding all three has all of them replaced.
                        foreach (var node in e.Nodes())
                        {
                            if (node is XText)
                            {
                                var t = (node as XText);
                                if (ExecuteMacros_Date(options, t))
                                {
                                    executed = true;
                                }

                                if (ExecuteMacros_Number(options, t))
                                {
                                    executed = true;
                                }

                                if (ExecuteMacros_Title(t))
                                {
                                    executed = true;
                                }
                            }
                        }
                    }
                }
            }

            return executed;
        }

        /// <summary>
        /// Sets the builder's font, in this order: both explicit arguments when both are given,
        /// then the attachment font inside a "zalacznik", then the justification font inside an
        /// "uzasadnienie", then the default legal-act font. A special font is used only when both
        /// its family and a non-zero size are configured.
        /// </summary>
        internal void SetDifferentFont(string fontFamily = "", int fontSize = 0)
        {
            // One argument alone is not enough: a family without a size falls through to the
            // context rules.
            if (fontFamily.IsNotNullOrEmpty() && fontSize != 0)
            {
                // Nadpisywanie czcionki na taką z parametru, jeżli jest wypełniony

                Builder.Font.Name = fontFamily;
                Builder.Font.Size = fontSize;
            }
            else if (IsInAttachment
                     && Builder.Options.Zalacznik.FontFamily.IsNotNullOrEmpty()
                     && Builder.Options.Zalacznik.FontSize != 0)
            {
                // Nadpisywanie czcionki jeżeli element jest w załączniku

                Builder.Font.Name = Builder.Options.Zalacznik.FontFamily;
                Builder.Font.Size = Builder.Options.Zalacznik.FontSize;
            }
            else if (IsInJustification
                     && Builder.Options.Uzasadnienie.FontFamily.IsNotNullOrEmpty()
                     && Builder.Options.Uzasadnienie.FontSize != 0)
            {
                // Nadpisywanie czcionki jeżeli element jest w uzasadnieniu

                Builder.Font.Name = Builder.Options.Uzasadnienie.FontFamily;
                Builder.Font.Size = Builder.Options.Uzasadnienie.FontSize;
            }
            else
            {
                // Ustawienie czcionki na podstawie konfiguracji

                Builder.Font.Name = Builder.Options.LegalActFormatting.FontFamily;
                Builder.Font.Size = Builder.Options.LegalActFormatting.FontSize;
            }
        }
        /// <summary>
        /// The same order of font choices as the builder overload, applied to a single run.
        /// </summary>
        internal void SetDifferentFont(Run run, string fontFamily = "", int fontSize = 0)
        {
            if (fontFamily.IsNotNullOrEmpty() && fontSize != 0)
            {
                // Nadpisywanie czcionki na taką z parametru, jeżli jest wypełniony

                run.Font.Name = fontFamily;
                run.Font.Size = fontSize;
            }
            else if (IsInAttachment
                     && Builder.Options.Zalacznik.FontFamily.IsNotNullOrEmpty()
                     && Builder.Options.Zalacznik.FontSize != 0)
            {
                // Nadpisywanie czcionki jeżeli element jest w załączniku

                run.Font.Name = Builder.Options.Zalacznik.FontFamily;
                run.Font.Size = Builder.Options.Zalacznik.FontSize;
            }
            else if (IsInJustification
                     && Builder.Options.Uzasadnienie.FontFamily.IsNotNullOrEmpty()
                     && Builder.Options.Uzasadnienie.FontSize != 0)
            {
                // Nadpisywanie czcionki jeżeli element jest w uzasadnieniu

                run.Font.Name = Builder.Options.Uzasadnienie.FontFamily;
                run.Font.Size = Builder.Options.Uzasadnienie.FontSize;
            }
            else
            {
                // Ustawienie czcionki na podstawie konfiguracji

                run.Font.Name = Builder.Options.LegalActFormatting.FontFamily;
                run.Font.Size = Builder.Options.LegalActFormatting.FontSize;
            }
        }


        /// <summary>
        /// An empty or missing title removes the placeholder instead of leaving it in the text.
        /// </summary>
        private bool ExecuteMacros_Title(XText t)
        {
            if (t.IsNotNull() && t.Value.Contains(MAKRO_TYTUL))
            {
                if (Builder.Metadata.Mark.Title.IsNotNullOrEmpty())
                {
                    t.Value = t.Value.Replace(MAKRO_TYTUL, Builder.Metadata.Mark.Title);
                }
                else
                {
                    t.Value = t.Value.Replace(MAKRO_TYTUL, "");
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// With a number, [NR] becomes "Nr " plus the trimmed number, or a single space plus the
        /// number when DontShowPrefix is set.
        /// </summary>
        private bool ExecuteMacros_Number(LegalActHeaderOptions options, XText t)
        {
            if (t.IsNotNull() && t.Value.Contains(MAKRO_NR))
            {
                if (Builder.Metadata.Mark.Number.IsNotNullOrEmpty())
                {
                    // Example: number " 15 " gives "Nr 15", or " 15" without the prefix.
                    var tr = $"Nr ";
                    if (options.Number.DontShowPrefix)
                        tr = $" ";

                    t.Value = t.Value.Replace(MAKRO_NR, tr + Builder.Metadata.Mark.Number.Trim());
                }
                else
                {
                    var tr = String.Empty;
                    // With no number, the gap is NumberEmptySpaceCount dots or hard spaces; Dots
                    // with 10 gives ten dots. Any other EmptySpaceType leaves an empty gap.
                    if (options.NumberEmptySpace == EmptySpaceType.Dots)
                    {
                        tr = String.Empty.PadRight(options.NumberEmptySpaceCount, '.');
                    }
                    else if (options.NumberEmptySpace == EmptySpaceType.HardSpaces)
                    {
                        tr = String.Empty.PadRight(options.NumberEmptySpaceCount, HARD_SPACE);
                    }
                    t.Value = t.Value.Replace(MAKRO_NR, tr);
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// A known date is written by GetDateName with "r." or "roku" as the suffix. When the text
        /// already contains either word anywhere, no suffix is added, so it does not appear twice.
        /// </summary>
        private bool ExecuteMacros_Date(LegalActHeaderOptions options, XText t)
        {
            if (t.IsNotNull() && t.Value.Contains(MAKRO_DATA))
            {
                if (Builder.Metadata.Mark.Date != DateTime.MinValue)
                {
                    // Sprawdzenie czy wstawić skróta roku
                    var tr = options.Date.WithoutYearShortcut ? "roku" : "r.";

                    // Gdy data nie jest wyliczana i posiada już wpisany skrót roku, to makro usuwa z wyliczonego formatu
                    if (t.Value.Contains("r.") || t.Value.Contains("roku"))
                        tr = string.Empty;

                    // Dodanie wyliczonej wartości w miejsce makra
                    t.Value = t.Value.Replace(MAKRO_DATA, Builder.Metadata.Mark.Date.GetDateName(string.Empty, tr).Trim());
                }
                else
                {
                    // Without a date, the gap is built as: placeholder characters, hard space,
                    // year, hard space, suffix. Example: Dots with count 5 gives five dots, a hard
                    // space, the current year, a hard space and "r.".
                    string resultEmptySpace = string.Empty, resultEmptySpaceOfYear = string.Empty;
                    if (options.DateEmptySpace == EmptySpaceType.Dots)
                    {
                        resultEmptySpace += string.Empty.PadRight(options.DateEmptySpaceCount, '.');
                        resultEmptySpaceOfYear += string.Empty.PadRight(4, '.');
                    }
                    else if (options.DateEmptySpace == EmptySpaceType.HardSpaces)
                    {
                        resultEmptySpace += string.Empty.PadRight(options.DateEmptySpaceCount, HARD_SPACE);
                        resultEmptySpaceOfYear += string.Empty.PadRight(4, HARD_SPACE);
                    }
                    var yearShortcut = options.Date.WithoutYearShortcut ? "roku" : "r.";
                    // With WithoutYearWhenDateIsEmpty, four placeholder characters replace the
                    // current year. Dots then gives five dots, hard space, four dots, hard space,
                    // "r.".
                    var yearValue = options.Date.WithoutYearWhenDateIsEmpty ? resultEmptySpaceOfYear : DateTime.Now.Year.ToString();

                    // With an EmptySpaceType that is neither Dots nor HardSpaces, both
                    // placeholders are empty, but the hard spaces, year and suffix are still
                    // written.
                    resultEmptySpace = resultEmptySpace + HARD_SPACE + yearValue + HARD_SPACE + yearShortcut;

                    // Dodanie wyliczonej wartości w miejsce makra
                    t.Value = t.Value.Replace(MAKRO_DATA, resultEmptySpace);
                }
                return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Starts from Parent, not from this element, so its own siblings are never returned.
        /// </summary>
        protected XNode GetNextNode()
        {
            return GetNextNode(Parent);
        }

        /// <summary>
        /// Climbs the ancestors and gives the first XML node that follows one of them. It is null
        /// when no ancestor has a following node.
        /// </summary>
        private XNode GetNextNode(DocumentElement parentDocumentElement)
        {
            if (parentDocumentElement.IsNotNull())
            {
                if (parentDocumentElement.Element.NextNode.IsNotNull())
                {
                    return parentDocumentElement.Element.NextNode;
                }
                return GetNextNode(parentDocumentElement.Parent);
            }
            return null;
        }

        /// <summary>
        /// Works on the builder's current paragraph.
        /// </summary>
        public void RemoveLastHardSpace()
        {
            RemoveLastHardSpace(null);
        }

        /// <summary>
        /// Removes one trailing ordinary or hard space from the last run, so following content or a
        /// break does not leave an extra space. An empty paragraph is left as it is.
        /// </summary>
        protected void RemoveLastHardSpace(Paragraph p)
        {
            if (p.IsNull())
                p = Builder.CurrentParagraph;

            if (p.Runs.Count > 0)
            {
                var lastRun = p.Runs[p.Runs.Count - 1];
                if (lastRun.IsNotNull())
                {
                    // A run that is only a space is removed entirely. Otherwise only its last
                    // character is dropped, so at most one space is removed per call.
                    if (lastRun.Text == HARD_SPACE.ToString() || lastRun.Text == " ")
                        p.Runs.Remove(lastRun);

                    else if (lastRun.Text.EndsWith(false, new[] { HARD_SPACE.ToString(), " " }))
                    {
                        string value = (lastRun.Text).Substring(0, lastRun.Text.Length - 1);
                        lastRun.Text = value;
                    }
                }
            }
        }


        /// <summary>
        /// The same rule as ElementId, but for any element passed in. It works without an Element
        /// and is used by the constructor.
        /// </summary>
        protected string GetElementId(XElement e)
        {
            string elId = e.Attribute("id").Value();

            if (elId.IsNullOrEmpty())
                elId = e.Attribute("oid").Value();

            return elId;
        }
        #region Ogólne

        /// <summary>
        /// Sets paragraph spacing to zero and turns off caps, bold, underline, italic, subscript
        /// and superscript. The font family and size are restored by the context rules of
        /// SetDifferentFont.
        /// </summary>
        protected void ResetFormatting()
        {


            Builder.ParagraphFormat.ClearFormatting();
            Builder.ParagraphFormat.SpaceAfter = 0;
            Builder.ParagraphFormat.SpaceBefore = 0;

            Builder.Font.AllCaps = false;
            Builder.Font.Bold = false;
            Builder.Font.Underline = Underline.None;
            Builder.Font.Italic = false;

            // Called without arguments, so the attachment, justification or default font is
            // chosen.
            SetDifferentFont();

            Builder.Font.Subscript = false;
            Builder.Font.Superscript = false;
        }

        /// <summary>
        /// Moves to the end of the document, not just past the table, before adding the paragraph.
        /// It returns whether a paragraph was inserted.
        /// </summary>
        protected bool InsertNewParagraphWhenPreviousSiblingIsTable()
        {
            if (Builder.CurrentParagraph.PreviousSibling is Table)
            {
                Builder.MoveToDocumentEnd();
                Builder.InsertBreak(BreakType.ParagraphBreak);
                return true;
            }
            return false;
        }

        /// <summary>
        /// When the builder is writing inside a footnote, it moves back to the paragraph that holds
        /// the footnote, so body text does not go into the note.
        /// </summary>
        public void EscapeFromFootnote()
        {
            if (Builder.CurrentParagraph.ParentNode is Footnote && ((Builder.CurrentParagraph.ParentNode as Footnote)).ParentParagraph.IsNotNull())
            {
                Builder.MoveTo(((Builder.CurrentParagraph.ParentNode as Footnote)).ParentParagraph);
            }
        }


        /// <summary>
        /// Decides whether this element continues the builder's current paragraph or starts a new
        /// one. Any exception on the way is ignored and a new paragraph is inserted.
        /// </summary>
        protected Paragraph GetParagraph()
        {
            try
            {
                Paragraph p = null;

                // The first child of an amendment element writes into the current paragraph. Later
                // children fall through to getParagraph.
                if (Parent is IAmendmentElement)
                {
                    // Wyjątek dla elementów znajdujących się w elementach nowelizacyjnych, do tej pory
                    // Nowe nowelki (elementy redakcyjne) zawsze tworzyły nowy akapit. 
                    // Obecnie oczekuje się aby tworzyły tylko nowy akapit, jeżeli nie występuje tekst przed elementem.
                    // W problematyce tej sprawdzane jest czy element będzie najpierwszym elementem nowelizacyjnym
                    // Jeżeli tak to sprawdzane jest czy element nowelizacyjny ma treść. Jeżeli nie ma treści to
                    // zakładane jest w bieżącym akapicie, jeżeli posiada to takie działanie nie jest konieczne.

                    if (Parent.ChildNodes.Length > 0 && Parent.ChildNodes[0].Element == Element)
                    {
                        // Only the first child in ChildNodes counts. The element is compared by
                        // XElement reference.
                        p = Builder.CurrentParagraph;
                    }
                }
                else if (Parent is Uzasadnienie)
                {
                    // Wyjątek dla elementów znajdujących się w uzasadnieniu. Justyfikacji nie można wklejać w akapitach w których istnieje treść.
                    // Cała treść uzasadnienia zawsze powinna być w oddzielnych akapitach

                    if (Parent.ChildNodes.Length > 0)
                    {
                        if (Parent.ChildNodes[0].Element == Element)
                        {
                            if (Parent.Element.VELVENEX_InnerText().IsNullOrEmpty())
                            {
                                p = Builder.CurrentParagraph;
                            }
                        }
                        else if (Builder.IsLegislator && PreviousElementLocalName == "tytul" && PreviousElement.Value().Trim() == string.Empty)
                        {
                            p = Builder.CurrentParagraph;
                        }
                    }
                }
                else if (Parent.IsNotNull()
                           && this.IsNotNull()
                           && Parent is RedactionElement
                           && this is RedactionElement
                           && (Parent as RedactionElement).RedactionElementFormat.NrPosition == NumberPosition.BetweenUpperParentAndLowerChild
                           && (this as RedactionElement).RedactionElementFormat.NrPosition == NumberPosition.EmbeddedWithText
                           && Parent.ChildNodes.Length > 0
                           && Parent.ChildNodes[0].Element == Element
                           && Parent.Element.VELVENEX_InnerText() == string.Empty
                        )
                {
                    // A child whose number is written with its text, being the first child of a
                    // parent numbered between parent and child levels and with no text of its own,
                    // continues the parent's paragraph.
                    p = Builder.CurrentParagraph;
                }

                if (p.IsNull())
                {
                    // No special parent rule applied, so the general rules are used.
                    p = getParagraph();
                }

                return p;
            }
            catch
            {
            }

            // Reached only after an exception.
            return Builder.InsertParagraph();
        }

        /// <summary>
        /// General paragraph rules. It continues the current paragraph after a metryczka or metryka
        /// in multi-column layouts or with the by-right header types (not in legislator apply
        /// mode), and after an empty or page-break-ended paragraph. Otherwise it inserts a new one.
        /// </summary>
        private Paragraph getParagraph()
        {
            if (PreviousElement.IsNotNull())
            {
                // Multi-column layouts keep the first element after the header record in the same
                // paragraph, whatever the header type.
                if ((PreviousElement.Name.LocalName == "metryczka" || PreviousElement.Name.LocalName == "metryka") && Builder.Options.PageSetup.Columns > 1)
                {
                    return Builder.CurrentParagraph;
                }
            }

            if (PreviousElement.IsNotNull())
            {
                if (PreviousElement.Name.LocalName == "metryczka" || PreviousElement.Name.LocalName == "metryka")
                {
                    if (Builder.Options.LegalActHeader.Type == LegalActHeaderType.NormalByRight
                        || Builder.Options.LegalActHeader.Type == LegalActHeaderType.NormalByRightWithoutTitle)
                    {
                        if (!Builder.IsLegislatorApplyFormatingMode)
                        {
                            return Builder.CurrentParagraph;
                        }
                    }
                }
            }

            // After a "tytul" inside a metryczka, metryka or zalacznik, the current paragraph is
            // reused only in multi-column layouts or when it has no runs yet.
            if (PreviousElement.IsNotNull() && PreviousElement.Name.LocalName == "tytul")
            {
                if (PreviousElement.Parent.IsNotNull()
                    && (PreviousElement.Parent.Name.LocalName == "metryczka"
                        || PreviousElement.Parent.Name.LocalName == "metryka"
                        || PreviousElement.Parent.Name.LocalName == "zalacznik")
                    && (Builder.Options.PageSetup.Columns > 1 || Builder.CurrentParagraph.Runs.Count == 0))
                {
                    return Builder.CurrentParagraph;
                }
            }
            else
            {
                // (char)12 is the form-feed character. A last run that contains it means the
                // paragraph already ends in a break, so it is reused.
                if (Builder.CurrentParagraph.Runs.Count > 0 && Builder.CurrentParagraph.Runs[Builder.CurrentParagraph.Runs.Count - 1].Text.Contains((char)12))
                {
                    return Builder.CurrentParagraph;
                }

                // An empty current paragraph is reused instead of adding a second empty one.
                if (Builder.CurrentParagraph.Runs.Count == 0)
                {
                    return Builder.CurrentParagraph;
                }
            }

            // Also reached after a "tytul" that does not meet the conditions above.
            return Builder.InsertParagraph();
        }

        /// <summary>
        /// Shrinks a table whose first-row widths add up to more than the space available. Every
        /// cell in every row is scaled by the same ratio. The widths of the first row alone decide
        /// whether scaling is needed.
        /// </summary>
        protected void FixTableWidth(Table tab, bool removeBorders, CellVerticalAlignment valign)
        {
            Section section = Builder.CurrentSection;


            // Usable page width is the page width minus the left and right margins and the gutter.
            double width = (section.PageSetup.PageWidth - section.PageSetup.LeftMargin - section.PageSetup.RightMargin - section.PageSetup.Gutter);



            if (tab.ParentNode is Cell)
            {
                // A nested table must fit in its containing cell instead of the page.
                width = (tab.ParentNode as Cell).CellFormat.Width;
            }


            double totalwidth = 0;

            foreach (Cell c in tab.FirstRow.Cells)
            {
                totalwidth += c.CellFormat.Width;
            }


            // Tables that already fit are left unchanged, including their borders and vertical
            // alignment, because those are only set inside this branch.
            if (width < totalwidth)
            {
                // Example: available 450 and total 600 give a ratio of 0.75, so a 200-point cell
                // becomes 150.
                double ratio = width / totalwidth;

                foreach (Row r in tab.Rows)
                {
                    foreach (Cell c in r.Cells)
                    {
                        c.CellFormat.Width = c.CellFormat.Width * ratio;

                        if (removeBorders)
                        {
                            c.CellFormat.Borders.LineStyle = LineStyle.None;
                            c.CellFormat.Borders.Top.LineStyle = LineStyle.None;
                            c.CellFormat.Borders.Bottom.LineStyle = LineStyle.None;
                            c.CellFormat.Borders.Right.LineStyle = LineStyle.None;
                            c.CellFormat.Borders.Left.LineStyle = LineStyle.None;
                        }

                        c.CellFormat.VerticalAlignment = valign;

                        if (c.Tables.Count > 0)
                        {
                            foreach (Table tab2 in c.Tables)
                            {
                                // Nested tables are checked after their cell has been shrunk. They
                                // keep their borders and are aligned to the top.
                                FixTableWidth(tab2, false, CellVerticalAlignment.Top);
                            }
                        }
                    }
                }
            }
        }


        protected DocumentElement FindParentElement(params string[] elementNames)
        {
            return FindParentElement(Parent, elementNames);
        }


        /// <summary>
        /// Walks up from parent, including parent itself, and gives the first element whose
        /// ElementName is in the list, or null at the root.
        /// </summary>
        protected DocumentElement FindParentElement(DocumentElement parent, params string[] elementNames)
        {
            if (parent.IsNotNull())
            {
                if (parent.ElementName.ContainsInTable(true, elementNames)) 
                    return parent;

                return FindParentElement(parent.Parent, elementNames);
            }
            return null;
        }

        


        /// <summary>
        /// Nearest ancestor of type T, starting at Parent. It is null when none exists.
        /// </summary>
        public T FindParent<T>() where T : class
        {
            if (Parent.IsNotNull())
            {
                if (Parent is T)
                    return Parent as T;
                return Parent.FindParent<T>();
            }
            return default(T);
        }

        #endregion

        /// <summary>
        /// Replaces childNodes with an empty list and then executes each direct child element in
        /// document order. Text nodes are not written here; ExecuteNodes writes them.
        /// </summary>
        protected void ExecuteElements()
        {
            childNodes = new List<DocumentElement>();
            if (Element.IsNotNull() && Element.HasElements)
            {
                var elements = Element.Elements();
                foreach (var e in elements)
                {
                    ExecuteElement(e);
                }
            }
        }
        /// <summary>
        /// Same as ExecuteElements, but child elements whose local name is in the list are skipped
        /// and not added to ChildNodes.
        /// </summary>
        protected void ExecuteElements(params string[] whitoutElements)
        {
            childNodes = new List<DocumentElement>();
            if (Element.IsNotNull() && Element.HasElements)
            {
                var elements = Element.Elements();
                foreach (var e in elements)
                {
                    if (!e.Name.LocalName.ContainsInTable(true, whitoutElements))
                    {
                        ExecuteElement(e);
                    }
                }
            }
        }
        /// <summary>
        /// wykonywane przed Execute Nodes
        /// </summary>
        protected void ExecuteElement(XElement element)
        {
            // The namespace checked is that of this element (the container), not of the child.
            // Children of an element in any other namespace are skipped silently.
            if (element.IsNotNull())
            {
                try
                {
                    // Nowelizacja 25.05.2012
                    // wykonuje na dziecięcych elementach tylko te komendy XML które pochodzą z wersji 2010
                    // w przeciwnym wypadku omija komendy, które są ze schemy E/DAP 1.4           
                    if (Element.Name.NamespaceName != "http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02"
                        && Element.Name.NamespaceName != "http://www.crd.gov.pl/xml/schematy/nordaria/2009/01/01"
                        && Element.Name.NamespaceName != "http://www.crd.mswia.gov.pl/repo/"
                        && Element.Name.NamespaceName != string.Empty // Nowelizacja 01.10.2015 - dopuszcza Pracownikom otwarcie plików wyeksportowanych z VELVENEX.
                       )
                    {
                        return;
                    }

                    // The activator picks the subclass. A null result means no handler, and the
                    // element is skipped without being added as a child.
                    DocumentElement newDocumentElement = Builder.Activator.CreateDocumentElement(element);

                    if (newDocumentElement.IsNotNull())
                    {

                        newDocumentElement.Parent = this;
                        // Previous is set from the shared field before Execute, so the child can
                        // look at what was written before it.
                        newDocumentElement.Previous = current;

                        if (childNodes.IsNull())
                            childNodes = new List<DocumentElement>();

                        AddChild(newDocumentElement);

                        newDocumentElement.Execute();

                        // Updated only after the child's whole subtree is done, so the next
                        // sibling's Previous is this child, not this child's last descendant.
                        current = newDocumentElement;
                    }
                }
                catch (Exception ex)
                {
                    // Each level wraps the inner exception with its own element name. An error in
                    // ust nr 2 inside art nr 5 ends up with a message that names art nr 5 first
                    // and then ust nr 2.
                    throw ThrowXmlException(element, ex);
                }
            }
        }

        /// <summary>
        /// Builds the exception without throwing it; the caller throws it. The element's "nr" is
        /// added to the name when present, and a missing element is called "Nieznany".
        /// </summary>
        protected Exception ThrowXmlException(XElement x, Exception ex)
        {
            var elName = x.IsNotNull() ? x.Name.LocalName : "Nieznany";

            try
            {
                if (x.Attribute("nr").IsNotNull())
                    elName += " nr " + x.Attribute("nr").Value();
            }
            catch
            {
            }

            // XML parser messages about a '<' in a name, in Polish or English, get a hint to put a
            // space after the '<' instead of the raw parser text.
            if (ex.Message.Contains(@"Znak '<' o wartości szesnastkowej 0x3C nie może wchodzić w skład nazwy")
                || ex.Message.Contains(@"Nazwa nie może rozpoczynać się od znaku '<' ani wartości szesnastkowej 0x3C")
                || ex.Message.Contains(@"Name cannot begin with the '<' character, hexadecimal value 0x3C")
            )
            {
                return new Exception($"- Błąd podczas przetwarzania podelementów dla \"{elName}\".\r\n\r\nProszę za znakiem '<' wstawić znak spacji.", ex);
            }

            return new Exception($"- Błąd podczas przetwarzania podelementów dla \"{elName}\".\r\n{ex.Message}", ex);
        }

        #region Inserting methods
        /// <summary>
        /// Wstawia zakładkę  do bieżacego elemntu
        /// (jego id)
        /// </summary>
        protected void InsertBookmark()
        {
            InsertBookmark(ElementId, ElementName);
        }



        /// <summary>
        /// Wstawia zakładkę  do bieżacego elemntu
        /// (jego id)
        /// </summary>
        protected void InsertBookmark(string elementId, string elementName)
        {
            // Only when the builder supports bookmarks and is not in legislator apply-formatting
            // mode. An element with an empty id gets no bookmark.
            if (Builder.BookmarkSupport && !Builder.IsLegislatorApplyFormatingMode)
            {
                if (elementId != string.Empty)
                {
                    // The bookmark name comes from the builder, and AddBookmarkInfo links it to
                    // the XML id and element name so the position can be traced back to the
                    // source.
                    string name = Builder.GetNextBookmarkName();


                    Builder.AddBookmarkInfo(name, elementId, elementName);
                    Builder.StartBookmark(name);

                    // A MERGEFIELD with an empty result is placed inside the bookmark. Hyphens in
                    // the id become underscores, so "art-5" gives "MERGEFIELD art_5 \*
                    // MERGEFORMAT".
                    Builder.InsertField(string.Format("MERGEFIELD {0} \\* MERGEFORMAT", elementId.Replace("-", "_")), "");

                    Builder.EndBookmark(name);
                }
            }
        }
        #endregion

        
        #region Ogólny mechanizm interpretacji węzłów karty artykułu

        /// <summary>
        /// Wykonuje węzły XML w akapicie
        /// </summary>
        /// <param name="paragraph"></param>
        public void ExecuteNodes(Paragraph paragraph)
        {
            ExecuteNodes(paragraph, Element);
        }

        /// <summary>
        /// Appends e's content to the given paragraph. Text nodes become runs styled only by e's
        /// own name: bold, italic, underline, subscript or superscript. Elements with widoczny set
        /// to false are skipped. "nl" gives a line break, and other elements go through
        /// ExecuteElement.
        /// </summary>
        public void ExecuteNodes(Paragraph paragraph, XElement e, params string[] whitoutElements)
        {
            var nodes = ExtractNodes(e);
            for (var i = 0; i < nodes.Count; i++)
            {
                var node = nodes[i];

                if (node is XText)
                {
                    // Text is trimmed and carets become hard spaces. Inner whitespace is kept, and
                    // each run gets one trailing space.
                    var nodeValue = (node as XText).Value()
                        .Trim()
                        .Replace(DocumentElement.HARD_SPACE_REPLACEMENT, DocumentElement.HARD_SPACE); 

                    // The trailing space keeps consecutive runs from joining. Use
                    // RemoveLastHardSpace to drop the space after the last one.
                    var run = new Run(Builder.Document, nodeValue + " ");
                    // Only e's own name is checked. A wytluszczenie ancestor further up does not
                    // make this text bold here, unlike SetFontStyle.
                    if (e.Name.LocalName == "wytluszczenie")
                        run.Font.Bold = true;

                    if (e.Name.LocalName == "kursywa")
                        run.Font.Italic = true;

                    if (e.Name.LocalName == "podkreslenie")
                        run.Font.Underline = Underline.Single;


                    if (e.Name.LocalName == "indeks-dolny")
                        run.Font.Subscript = true;

                    if (e.Name.LocalName == "indeks-gorny")
                        run.Font.Superscript = true;

                    // Without a paragraph, a justified one is inserted the first time content is
                    // written, and later nodes reuse it.
                    if (paragraph.IsNull())
                    {
                        paragraph = Builder.InsertParagraph();
                        paragraph.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
                    }

                    paragraph.AppendChild(run);
                }
                else if (node is XElement && ((node as XElement).Attribute("widoczny").Value() != VisibilityAttribute.GetValue(false)))
                {
                    // Elements whose names are in whitoutElements are skipped. With no list, every
                    // visible element is processed.
                    if (!whitoutElements.IsNotNull() || whitoutElements.Length == 0 || !((node as XElement).Name.LocalName).ContainsInTable(true, whitoutElements))
                    {
                        if ((node as XElement).Name.LocalName == "nl")
                        {
                            if (paragraph.IsNull())
                            {
                                paragraph = Builder.InsertParagraph();
                                paragraph.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
                            }

                            paragraph.AppendChild(new Run(Builder.Document, ControlChar.LineBreak));
                        }
                        else
                        {
                            // Child elements are written at the builder's position, which need not
                            // be inside paragraph.
                            ExecuteElement(node as XElement);
                        }
                    }
                }
            }
        }

        public virtual void ExecuteNodes()
        {
            ExecuteNodes(Element);
        }

        /// <summary>
        /// Main writer for mixed content. It handles empty "akapit" lines in table cells, writes
        /// text at the builder with amendment and inherited formatting, and sends child elements to
        /// ExecuteElement. Inside "cytowanie", a child element that follows text starts a new
        /// paragraph.
        /// </summary>
        public virtual void ExecuteNodes(XElement e)
        {
            var nodes = ExtractNodes(e);
            for (var i = 0; i < nodes.Count; i++)
            {
                var node = nodes[i];
                // Computed for every node; for elements it is their trimmed text, used below to
                // find empty akapit elements.
                var nodeValue = GetNodeValue(node, e);

                #region Nowy element

                // Empty akapit elements in cells, outside legislator and magic apply modes, become
                // blank lines in the cell. This block always ends with continue, so the block
                // below runs only in those modes.
                if (!Builder.IsLegislatorApplyFormatingMode && !Builder.IsMagicApplyFormatingMode && e.Name.LocalName == "komorka" && node is XElement)
                {
                    var element = node as XElement;

                    if (element.Name.LocalName == "akapit" && !element.HasElements && nodeValue.IsNullOrEmpty())
                    {
                        bool writePargraph = true;
                        bool insertBreak = true;

                        // When the current cell paragraph is already blank, no extra paragraph
                        // break is added; the Writeln alone makes the line.
                        if (Builder.CurrentParagraph.IsNotNull() && Builder.CurrentParagraph.IsInCell && Builder.CurrentParagraph.GetText().IsTrimNullOrWhiteSpace())
                        {
                            writePargraph = false;
                        }

                        // An empty akapit that is the only node in the cell writes nothing, so the
                        // cell's own paragraph is enough.
                        if (writePargraph && nodes.Count == 1)
                        {
                            writePargraph = false;
                            insertBreak = false;
                        }

                        // Writeln ends the current paragraph. When writePargraph is still true,
                        // another break follows, leaving an empty line. Example: two empty akapit
                        // elements in a cell whose paragraph has text give two breaks for each
                        // akapit.
                        if (insertBreak)
                        {
                            Builder.Writeln(element.Value);
                        }

                        // A blank cell paragraph gets just the single Writeln break.
                        if (!writePargraph)
                            continue;
                        Builder.InsertBreak(BreakType.ParagraphBreak);
                        continue;
                    }
                }

                // Nowelizacja 25.05.2012
                // Unikanie ustawiania dodatkowej linii
                if (e.Name.LocalName == "komorka" && node is XElement)
                {
                    // Apply-mode handling: an empty akapit as the first node is skipped. An empty
                    // akapit as the last node writes nothing, so the cell does not end with an
                    // extra empty line.
                    var element = node as XElement;
                    if (element.Name.LocalName == "akapit" && !element.HasElements && nodeValue.IsNullOrEmpty())
                    {
                        if (i != 0)
                        {
                            if (nodes.Count > 1)
                            {
                                bool writePargraph = true;
                                bool insertBreak = true;

                                if (Builder.CurrentParagraph.IsNotNull() && Builder.CurrentParagraph.IsInCell && Builder.CurrentParagraph.GetText().IsTrimNullOrWhiteSpace())
                                {
                                    writePargraph = false;
                                }

                                // Being the last node turns off both the Writeln and the break.
                                if ((writePargraph && nodes.Count == 1) || i == nodes.Count - 1)
                                {
                                    writePargraph = false;
                                    insertBreak = false;
                                }
                                
                                if (insertBreak)
                                {
                                    Builder.Writeln(element.Value);
                                }

                                if (!writePargraph)
                                    continue;
                                Builder.InsertBreak(BreakType.ParagraphBreak);
                                continue;
                            }
                        }
                        else
                        {
                            // An empty first akapit in apply mode is skipped without writing.
                            continue;
                        }
                    }
                }

                #endregion

                // Text nodes are written at the builder's position, not into a given paragraph as
                // in the other overload.
                if (node is XText)
                {
                    // Escaped entities are turned back into characters before writing.
                    nodeValue = RepairNodeValueHtml(nodeValue);

                    // Uses this element's Status, not e's, so all text this element writes gets
                    // the same amendment style.
                    bool setAmendment = setAmendmentFormatting();

                    // Applied after the amendment style, so inherited bold, italic or underline
                    // are added on top.
                    SetFontStyle(e);

                    // Hard-space handling keeps short words, numbers and legal abbreviations on
                    // the same line as the word after them.
                    Builder.Write(RemoveOrphansAndWidows(nodeValue));

                    // The amendment style is undone only when it was set. Bold from SetFontStyle
                    // stays on the builder.
                    if (setAmendment)
                    {
                        delAmendmentFormatting();
                    }
                }
                else if (node is XElement)
                {
                    // Inside a quotation, a block element directly after text starts a new
                    // paragraph. Inline kinds (nl, page break, superscript, subscript, link) stay
                    // in the same paragraph.
                    if (e.Name.LocalName == "cytowanie")
                    {
                        if (i > 0)
                        {
                            string actualElement = (node as XElement).Name.LocalName;

                            // Only a text node directly before the element triggers the break. Two
                            // elements in a row stay together.
                            if (nodes[i - 1] is XText && actualElement != "nl" && actualElement != "podzial-strony" && actualElement != "indeks-gorny" && actualElement != "indeks-dolny" && actualElement != "link")
                                Builder.InsertBreak(BreakType.ParagraphBreak);
                        }
                    }

                    ExecuteElement(node as XElement);
                }
            }
        }

        /// <summary>
        /// Turns bold, italic or underline on when e is, or sits inside, the matching element. It
        /// never turns them off; ResetFormatting and delAmendmentFormatting do that.
        /// </summary>
        private void SetFontStyle(XElement e)
        {
            // Only a flag that is off is checked, so formatting already on is left as it is.
            if (!Builder.Bold)
            {
                if (e.Name.LocalName == "wytluszczenie")
                    Builder.Bold = true;
                else if (e.GetFirstParent("wytluszczenie").IsNotNull())
                    Builder.Bold = true;
            }

            if (!Builder.Italic)
            {
                if (e.Name.LocalName == "kursywa")
                    Builder.Italic = true;
                else if (e.GetFirstParent("kursywa").IsNotNull())
                    Builder.Italic = true;
            }

            if (Builder.Underline == Underline.None)
            {
                if (e.Name.LocalName == "podkreslenie")
                    Builder.Underline = Underline.Single;
                else if (e.GetFirstParent("podkreslenie").IsNotNull())
                    Builder.Underline = Underline.Single;
            }
        }

        private XNode GetPreviousNode(XElement e, List<XNode> nodes, int i)
        {
            XNode nextElement = null;
            try
            {
                nextElement = nodes.Count > i + 1 ? nodes[i + 1] : e.NextNode;

                if (nextElement.IsNull() && this.Parent.IsNotNull())
                {
                    XElement parentElement = Parent.Element;

                    if (parentElement.IsNotNull())
                    {
                        foreach (var node in parentElement.Nodes())
                        {
                            if (node.ToString() == e.ToString())
                            {
                                nextElement = node.PreviousNode;
                                break;
                            }
                        }
                    }
                }

                if (nextElement.IsNull())
                {
                    var prevElement = PreviousElement;


                    if (prevElement.IsNotNull())
                    {
                        nextElement = prevElement.LastNode;
                    }
                }
            }
            catch
            {
                // ignored
            }

            return nextElement;
        }


        /// <summary>
        /// The node after position i: the next list entry, or e's next sibling. Failing that, the
        /// node after an identical node in e's parent (or in Parent.Element). Failing that, the
        /// first node of NextElement. Any exception gives null.
        /// </summary>
        protected XNode GetNextNode(XElement e, List<XNode> nodes, int i)
        {
            XNode nextElement = null;
            try
            {
                // nodes[i+1] is used only when i is inside the list, so the last position falls
                // back to e.NextNode.
                nextElement = nodes.Count > i + 1 ? nodes[i + 1] : e.NextNode;

                if (nextElement.IsNull())
                {
                    XElement parentElement = null;

                    if (e.Parent.IsNotNull())
                    {
                        parentElement = e.Parent;
                    }

                    if (parentElement.IsNull() && Parent.IsNotNull())
                    {
                        parentElement = Parent.Element;
                    }

                    if (parentElement.IsNotNull())
                    {
                        bool nextChild = false;
                        // Nodes are compared by their serialized markup, so the first node with
                        // identical markup counts as e.
                        foreach (var node in parentElement.Nodes())
                        {
                            if (node.ToString() == e.ToString())
                            {
                                nextChild = true;
                            }
                            else if (nextChild)
                            {
                                nextElement = node;
                                break;
                            }
                        }
                    }
                }

                // Last resort: the first node of the next sibling DocumentElement.
                if (nextElement.IsNull())
                {
                    var nextElementSimple = NextElement;
                    if (nextElementSimple.IsNotNull())
                    {
                        nextElement = nextElementSimple.Element.FirstNode;
                    }
                }
            }
            catch
            {
                // ignored
            }

            return nextElement;
        }

        protected string GetNextNodeText(XElement e, List<XNode> nodes, int i, bool trim = true)
        {
            string text = string.Empty;

            try
            {
                var nextElement = GetNextNode(e, nodes, i);
                text = GetNextNodeText(nextElement as XElement, trim);
            }
            catch
            {
                // ignored
            }

            return text;
        }

        public string GetNextNodeText(XElement e, bool trim = true)
        {
            var nodes = ExtractNodes(e.Parent);

            if (nodes.IsNotNull())
            {
                var i = 0;
                foreach (var node in nodes)
                {
                    if (node == e)
                        break;

                    i++;
                }

                return GetNextNodeText(e, nodes, i, trim);
            }

            return string.Empty;
        }

        /// <summary>
        /// Undoes setAmendmentFormatting. Bold goes back to Format.IsBold (false without Format),
        /// italic goes back to whether the element sits inside "kursywa", and the colour becomes
        /// black.
        /// </summary>
        private void delAmendmentFormatting()
        {
            if (Format.IsNull())
            {
                Builder.Font.Bold = false;
            }
            else
            {
                Builder.Font.Bold = Format.IsBold;
            }

            // GetParent is assumed to search the ancestors, so italic from an enclosing kursywa
            // survives the reset.
            Builder.Font.Italic = Element.GetParent("kursywa").IsNotNull();

            Builder.Font.Color = Color.Black;
        }

        /// <summary>
        /// Sets the builder's font for this element's amendment status: italic and the change or
        /// delete colour for Change and Delete, bold and the add colour for Add. Colours are
        /// skipped when disabled. It returns true when the caller must call delAmendmentFormatting
        /// afterwards.
        /// </summary>
        private bool setAmendmentFormatting()
        {
            if (Status != AmendmentStatus.None)
            {
                if (Status == AmendmentStatus.Change)
                {
                    Builder.Font.Italic = true;
                    if (!Builder.Options.Historyczny.DisableColors)
                    {
                        Builder.Font.Color = Builder.Options.Historyczny.ChangeColor;
                    }
                }
                else if (Status == AmendmentStatus.Delete)
                {
                    Builder.Font.Italic = true;
                    if (!Builder.Options.Historyczny.DisableColors)
                    {
                        Builder.Font.Color = Builder.Options.Historyczny.DeleteColor;
                    }
                }
                else if (Status == AmendmentStatus.Add)
                {
                    Builder.Font.Bold = true;
                    if (!Builder.Options.Historyczny.DisableColors)
                    {
                        Builder.Font.Color = Builder.Options.Historyczny.AddColor;
                    }
                }
                return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Converts a line-spacing option to points. Single and any unlisted value give
        /// DEFAULT_LINE_HEIGHT (12).
        /// </summary>
        public static double GetLineSpacing(LineSpacingValue value)
        {
            var h = DEFAULT_LINE_HEIGHT;
            // Value used for OneAndHalf.
            var h15 = 13.8;


            switch (value)
            {
                case LineSpacingValue.Single: h = DEFAULT_LINE_HEIGHT; break;
                case LineSpacingValue.OneAndHalf: h = h15; break;
                case LineSpacingValue.Double: h = 18; break;
                case LineSpacingValue.Two: h = 24; break;
                case LineSpacingValue.Three: h = 36; break;
            }

            return h;
        }

        /// <summary>
        /// Starts a new section without a page break and gives it the configured number of columns
        /// and spacing (converted from centimetres to points). It does nothing with one column or
        /// in legislator apply-formatting mode, and the return value tells whether a section was
        /// added.
        /// </summary>
        protected bool SetTextColumns()
        {
            if (Builder.Options.PageSetup.Columns > 1 && !Builder.IsLegislatorApplyFormatingMode)
            {
                // The section break comes first, so the column settings go to the new section and
                // not to the content before it.
                Builder.InsertBreak(BreakType.SectionBreakContinuous);
                var columns = Builder.PageSetup.TextColumns;
                columns.Spacing = Builder.Options.PageSetup.ColumnSpacing.CentimetersToPoints();
                columns.SetCount(Builder.Options.PageSetup.Columns);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns to a single column after a multi-column part. It does nothing when one column is
        /// configured.
        /// </summary>
        protected bool SetOneColumn(bool insertSectionBreakContinuous)
        {
            bool insertedNewSection = false;

            if (Builder.Options.PageSetup.Columns > 1)
            {
                if (insertSectionBreakContinuous)
                {
                    Builder.InsertBreak(BreakType.SectionBreakContinuous);
                    insertedNewSection = true;
                }

                // Without a break, the current section is switched to one column, and the content
                // already in it changes too.
                var columns = Builder.CurrentSection.PageSetup.TextColumns;
                columns.SetCount(1);

            }

            return insertedNewSection;
        }

        /// <summary>
        /// Applies "kolor" to the run text and an underline colour: from "kolor-podkreslenia", or
        /// the text colour as fallback, or the text colour for added or struck-through text. It
        /// returns the underline colour from before the call so the caller can restore it.
        /// </summary>
        public Color SetFontUnderlineColor(Run run)
        {
            // Read before any change, so this is the previous value.
            var result = run.Font.UnderlineColor;

            var colorText = GetColor("kolor");
            // ColorIsEmpty treats black as empty, so a black "kolor" never overrides the run's
            // colour.
            if (!ColorIsEmpty(colorText))
            {
                run.Font.Color = colorText;
            }

            // A "kolor-podkreslenia" attribute that is present takes priority even when it cannot
            // be read; then the text colour is used.
            if (Element.Attribute("kolor-podkreslenia").IsNotNull())
            {
                var colorUnderline = GetColor("kolor-podkreslenia");
                if (!ColorIsEmpty(colorUnderline))
                {
                    run.Font.UnderlineColor = colorUnderline;
                }
                else if (!ColorIsEmpty(colorText))
                {
                    run.Font.UnderlineColor = colorText;
                }
            }
            else if (Element.Attribute("tekst-dodany").Value().ToBool() || Element.Attribute("tekst-skreslony").Value().ToBool())
            {
                if (!ColorIsEmpty(colorText))
                {
                    run.Font.UnderlineColor = colorText;
                }
            }

            return result;
        }

        /// <summary>
        /// Marks added text with a single underline and struck text with a strike-through. Nothing
        /// is turned off. It returns the strike-through state from before the call.
        /// </summary>
        public bool SetFormattingToTextDeletedAndAdded(Run run)
        {
            var result = run.Font.StrikeThrough;

            var tda = Element.Attribute("tekst-dodany").Value().ToBool();
            if (tda)
            {
                run.Font.Underline = Underline.Single;
            }

            var tds = Element.Attribute("tekst-skreslony").Value().ToBool();
            if (tds)
            {
                run.Font.StrikeThrough = true;
            }

            return result;
        }

        public Color SetFontUnderlineColor(Footnote footnote)
        {
            //Kolory w przypisach

            var result = footnote.Font.UnderlineColor;

            var colorText = GetColor("kolor");
            if (!ColorIsEmpty(colorText))
            {
                footnote.Font.Color = colorText;
            }

            //Kolory w przypisach

            if (Element.Attribute("kolor-podkreslenia").IsNotNull())
            {
                var colorUnderline = GetColor("kolor-podkreslenia");
                if (!ColorIsEmpty(colorUnderline))
                {
                    footnote.Font.UnderlineColor = colorUnderline;
                }
                else if (!ColorIsEmpty(colorText))
                {
                    footnote.Font.UnderlineColor = colorText;
                }
            }
            else if (Element.Attribute("tekst-dodany").Value().ToBool() || Element.Attribute("tekst-skreslony").Value().ToBool())
            {
                if (!ColorIsEmpty(colorText))
                {
                    footnote.Font.UnderlineColor = colorText;
                }
            }

            return result;
        }

        public bool SetFormattingToTextDeletedAndAdded(Footnote footnote)
        {
            // Przetwarzanie obu atrybutów jeżeli występują

            var result = footnote.Font.StrikeThrough;

            var tda = Element.Attribute("tekst-dodany").Value().ToBool();
            if (tda)
            {
                footnote.Font.Underline = Underline.Single;
            }

            var tds = Element.Attribute("tekst-skreslony").Value().ToBool();
            if (tds)
            {
                footnote.Font.StrikeThrough = true;
            }

            return result;
        }

        /// <summary>
        /// Applies the "kolor" attribute to the builder's font when it can be read and is not black
        /// or empty.
        /// </summary>
        protected Color SetFontColor()
        {
            var result = Builder.Font.UnderlineColor;

            if (Element.Attribute("kolor").IsNotNull())
            {
                var c = GetColor("kolor");
                if (!ColorIsEmpty(c))
                {
                    Builder.Font.Color = c;
                }
            }

            return result;
        }

        /// <summary>
        /// The builder version of the underline-colour rules in the Run overload. It leaves the
        /// text colour unchanged.
        /// </summary>
        protected Color SetFontUnderlineColor()
        {
            var result = Builder.Font.UnderlineColor;

            var colorText = GetColor("kolor");
            if (Element.Attribute("kolor-podkreslenia").IsNotNull())
            {
                var colorUnderline = GetColor("kolor-podkreslenia");
                if (!ColorIsEmpty(colorUnderline))
                {
                    Builder.Font.UnderlineColor = colorUnderline;
                }
                else if (!ColorIsEmpty(colorText))
                {
                    Builder.Font.UnderlineColor = colorText;
                }
            }
            else if (Element.Attribute("tekst-dodany").Value().ToBool() || Element.Attribute("tekst-skreslony").Value().ToBool())
            {
                if (!ColorIsEmpty(colorText))
                {
                    Builder.Font.UnderlineColor = colorText;
                }
            }

            return result;
        }

        protected bool SetFormattingToTextDeletedAndAdded()
        {
            var result = Builder.Font.StrikeThrough;

            var tda = Element.Attribute("tekst-dodany").Value().ToBool();
            if (tda)
            {
                Builder.Font.Underline = Underline.Single;
            }
            var tds = Element.Attribute("tekst-skreslony").Value().ToBool();
            if (tds)
            {
                Builder.Font.StrikeThrough = true;
            }

            return result;
        }

        /// <summary>
        /// Black counts as empty, so an explicit black never replaces an inherited colour.
        /// </summary>
        protected bool ColorIsEmpty(Color color)
        {
            return color.CompareColors(Color.Empty) || color.CompareColors(Color.Black);
        }

        /// <summary>
        /// Parses the hex colour in attributeName on e, or on Element when e is null. A missing or
        /// empty attribute or a failed parse gives Color.Empty.
        /// </summary>
        protected Color GetColor(string attributeName, XElement e = null)
        {
            try
            {
                if (e.IsNull())
                    e = Element;

                var color = e.Attribute(attributeName).Value();
                if (color.IsNotNullOrEmpty())
                {
                    // Parsed by the FromHex extension. Any exception is caught below.
                    return color.FromHex();
                }
            }
            catch
            {
                // Pozostawienie pustego koloru
            }
            return Color.Empty;
        }
        /// <summary>
        /// Finds the first cell, row by row, whose trimmed plain text equals id. Cells merged into
        /// a previous cell are skipped. It returns null when nothing matches.
        /// </summary>
        public static Cell FindCellByValue(string id, Table table)
        {
            foreach (Row r in table.Rows)
            {
                foreach (Cell c in r.Cells)
                {
                    // Merged continuation cells are skipped, so only the first cell of a merged
                    // area can match.
                    if (c.CellFormat.HorizontalMerge != CellMerge.Previous && c.CellFormat.VerticalMerge != CellMerge.Previous)
                    {
                        // Compares the whole cell text, so a cell with extra text beside the id
                        // does not match.
                        string c_id = c.ToString(SaveFormat.Text).Trim();

                        if (c_id == id)
                        {
                            return c;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Prepares a finished table. It clears merged continuation cells, applies the table's font
        /// when sender is a Tabela, turns carets into hard spaces, and replaces "przypis;id;text)"
        /// markers in runs with real footnotes, or strips them when footnotes are off.
        /// </summary>
        public static void ReplaceCellsWhiteSpacesAndRemoveMergedContent(Table table, LegalActBuilder builder, DocumentElement sender)
        {
            foreach (Row r in table.Rows)
            {
                foreach (Cell c in r.Cells)
                {
                    // Content in continuation cells would be hidden by the merge, so it is
                    // removed.
                    if (c.CellFormat.HorizontalMerge == CellMerge.Previous || c.CellFormat.VerticalMerge == CellMerge.Previous)
                    {
                        c.RemoveAllChildren();
                    }

                    var fontFamily = string.Empty;
                    var fontSize = 0;

                    // Only a Tabela sender gives a font. Other senders leave the run fonts
                    // unchanged.
                    if (sender is Tabela)
                    {
                        fontFamily = (sender as Tabela).Format.FontFamily;
                        fontSize = (sender as Tabela).Format.FontSize;
                    }

                    if (c.CellFormat.HorizontalMerge != CellMerge.Previous
                        && c.CellFormat.VerticalMerge != CellMerge.Previous
                        && c.Paragraphs.Count > 0)
                    {
                        foreach (Paragraph p in c.Paragraphs)
                        {
                            // Ustawianie wcału w tabeli
                            foreach (Run r2 in p.Runs)
                            {
                                if (!string.IsNullOrEmpty(fontFamily))
                                {
                                    if (r2.Font.Name != fontFamily)
                                        r2.Font.Name = fontFamily;
                                }

                                if (fontSize != 0)
                                {
                                    if (r2.Font.Size != fontSize.ToDouble())
                                        r2.Font.Size = fontSize.ToDouble();
                                }

                                // The same caret rule as in ExecuteNodes.
                                if (r2.Text.Contains('^')) r2.Text = r2.Text.Replace('^', '\u00a0');

                                // A run holding a marker such as "przypis;7;abc)" is split on ';'.
                                // The id is "7" and the note text is "abc" after removing ")" and
                                // trimming.
                                if (builder.FootnoteSupported)
                                {
                                    if (r2.Text.Contains("przypis;"))
                                    {
                                        var parsed = r2.Text.Split(';');
                                        if (parsed is string[])
                                        {
                                            // The marker needs at least three parts after the
                                            // split.
                                            string id = parsed[1];
                                            string text = (parsed[2]).Remove(")").Trim();

                                            r2.Text = string.Empty;

                                            // Moves the caller's builder into the cell paragraph.
                                            // Callers must move it back before writing more.
                                            builder.MoveTo(r2.ParentParagraph);

                                            // opcja na ktorej jest wygenerowany footnote                                            
                                            var isOnCurrentPage = builder.Options.TrescPrzypisow.FootNotesOnCurrentPage;

                                            #region Standard/Nowelizacyjny

                                            // The footnote type depends on whether footnotes are
                                            // shown on the current page: Mixed when they are,
                                            // otherwise amendment footnote content.
                                            Przypis.AddStandardFootnote(builder,
                                                sender,
                                                id,
                                                text,
                                                TypeAttribute.GetValue(isOnCurrentPage ? FootnoteContentType.Mixed : FootnoteContentType.NowelizacyjneTrescPrzypisow));
                                            #endregion
                                        }
                                    }
                                }
                                else
                                {
                                    // Without footnote support the marker's first two parts and
                                    // the semicolons are removed from the run text.
                                    if (r2.Text.Contains("przypis;"))
                                    {
                                        var parsed = r2.Text.Split(';');
                                        if (parsed is string[])
                                        {
                                            r2.Text = r2.Text.Remove(new[] { parsed[0], parsed[1], ";" });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to the builder. hardSpace selects a non-breaking space.
        /// </summary>
        public void WriteSpace(bool hardSpace)
        {
            Builder.WriteSpace(hardSpace);
        }

        /// <summary>
        /// Lists the element and text children of root in order. Each element found is one from
        /// root's own tree with identical markup, or a detached parsed copy when none is found.
        /// Each text node is the first direct text child with the same value, or a new XText. Other
        /// node types are left out.
        /// </summary>
        public static List<XNode> ExtractNodes(XElement root)
        {
            var nodes = new List<XNode>();
            // The children are read through an XmlElement copy of root. The nodes are mapped back
            // to the XElement tree below, so changes made to them reach the source document.
            var xe = root.ToXmlElement();

            if (xe.IsNotNull())
            {
                foreach (XmlNode node in xe.ChildNodes)
                {
                    switch (node.NodeType)
                    {
                        case XmlNodeType.Element:
                            // Reparsing and reserializing gives the same formatting as
                            // XElement.ToString for the comparison below.
                            var elString = XElement.Parse(node.OuterXml).ToString();
                            // Two identical children both resolve to the first match. Any
                            // descendant can match, not only direct children.
                            var element = root.Descendants().Where(x => x.ToString() == elString).FirstOrDefault();

                            if (element.IsNotNull())
                            {
                                nodes.Add(element);
                            }
                            else
                            {
                                // A copy that is not attached to root. Changes to it do not reach
                                // the source document.
                                nodes.Add(XElement.Parse(elString));
                            }
                            break;

                        case XmlNodeType.Text:
                            var text = node.Value;
                            // Text children with the same value also resolve to the first one.
                            var xText = root.Nodes().Where(x => x is XText && (x as XText).Value() == text).FirstOrDefault();

                            if (xText.IsNotNull())
                            {
                                nodes.Add(xText);
                            }
                            else
                            {
                                nodes.Add(new XText(text));
                            }
                            break;
                    }
                }
            }

            return nodes;
        }

        /// <summary>
        /// Inserts carets so that short words and numbers stay with their neighbours, then turns
        /// every caret into a hard space. When the setting is off, only existing carets are
        /// converted.
        /// </summary>
        protected string RemoveOrphansAndWidows(string text)
        {
            // A global switch on ControllerLegislator, not a per-element setting.
            if(ControllerLegislator.DisableRemovingOrphansAndWidows)
            {
                if (text.Contains(HARD_SPACE_REPLACEMENT))
                    return text.Replace(HARD_SPACE_REPLACEMENT, HARD_SPACE);
                return text;
            }


            // A single-letter word (a, i, o, u, w, z in either case), "nie", or a number standing
            // alone gets a caret after it. Example: "jest w domu" becomes "jest w^domu".
            var commonOrphans = new string[] 
            {
                @"\s([aiouwzAIOUWZ])\s", 
                @"\s(nie)\s", 
                @"\s[0-9]+\s",
            };

            // A run of numbers before zł or km followed by whitespace gets a caret in front of it.
            var prevOrphans = new string[]
            {
                @"\s([0-9]+\s)+(zł|km)\s",
            };

            // Abbreviations and number-unit pairs get every inner whitespace turned into a caret.
            // Example: "art. 5 ust." becomes "art. 5^ust." in the first pass and then
            // "art.^5^ust." here.
            var innerOrphans = new string[]
            {
                @"[0-9]+\s(zł|km)", 
                @"t\.\sj\.", 
                @"Dz\.\sU\.", 
                @"[0-9]+\sr\.", 
                @"Nr\s[0-9]+", 
                @"poz\.\s[0-9]+", 
                @"art\.\s[0-9]+", 
                @"ust\.\s[0-9]+", 
                @"pkt\.\s[0-9]+", 
                @"pkt\s[0-9]+"
            };

            var r = text;

            // Runs first, so later passes see the carets it added. \s no longer matches at those
            // places.
            foreach (var orphanGrp in commonOrphans)
                r = Regex.Replace(r, orphanGrp, orphansMatchEvaluator);

            foreach (var orphanGrp in prevOrphans)
                r = Regex.Replace(r, orphanGrp, orphansMatchEvaluatorPrev);

            foreach (var orphanGrp in innerOrphans)
                r = Regex.Replace(r, orphanGrp, orphansMatchEvaluatorInner);

            // Every evaluator inserts at least one caret. Without a caret in r no pass matched, so
            // r equals text.
            if (r.Contains(HARD_SPACE_REPLACEMENT))
                return r.Replace(HARD_SPACE_REPLACEMENT, HARD_SPACE);

            return text;
        }

        /// <summary>
        /// Replaces each whitespace inside the match with a caret. Example: "Dz. U." becomes
        /// "Dz.^U.".
        /// </summary>
        private string orphansMatchEvaluatorInner(Match m)
        {
            return Regex.Replace(m.ToString(), @"\s", HARD_SPACE_REPLACEMENT.ToString());
        }

        /// <summary>
        /// The leading whitespace becomes an ordinary space, and the trailing one becomes a caret
        /// that ties the word to the next one.
        /// </summary>
        private string orphansMatchEvaluator(Match m)
        {
            return " " + m.ToString().Trim() + HARD_SPACE_REPLACEMENT.ToString();
        }

        /// <summary>
        /// The leading whitespace becomes a caret, and the trailing one an ordinary space.
        /// </summary>
        private string orphansMatchEvaluatorPrev(Match m)
        {
            return HARD_SPACE_REPLACEMENT.ToString() + m.ToString().Trim() + " ";
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Compares only the "id" attribute with Id. A node matched by "oid" is not counted.
        /// </summary>
        private bool HasSameId(XElement x)
        {
            return x.Attribute("id").Value() == Id;
        }
    }
}
