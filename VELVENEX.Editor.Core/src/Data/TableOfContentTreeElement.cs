/*
 * Node of a table-of-contents tree built from legal-act XML. Each node wraps one XML element and
 * derives from it the unit kind, id, number, display name and paragraph index; the public
 * constructor links the node into its parent's children. Navigation walks siblings within the
 * parent or, for roots, among the parentless entries of a TableOfContentControl. It can also
 * descend to the deepest last child, climb to the nearest chapter, long-title, part or appendix
 * node, build the path from the root, or search a subtree for the node matching one from another
 * tree. Children are only appended, in construction order, and that order is the sibling order.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Core.TreeFramework;
using VELVENEX.Editor.Core.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
namespace VELVENEX.Editor.Core.Data
{
    public partial class TableOfContentTreeElement : ITree<TableOfContentTreeElement, TableOfContentTreeElement>
    {
        #region fields
        /// <summary>
        /// Filled only by child constructors, in the order the children are created.
        /// </summary>
        protected System.Collections.Generic.List<TableOfContentTreeElement> m_Children;
        #endregion
        #region propertys
        public string Name
        {
            get;
            private set;
        }
        public string UnitId
        {
            get;
            private set;
        }
        public string UnitNumber
        {
            get;
            private set;
        }
        public string UnitFullNumber
        {
            get;
            private set;
        }
        /// <summary>
        /// Null for root nodes.
        /// </summary>
        public TableOfContentTreeElement GetParent
        {
            get;
            private set;
        }
        public System.Collections.Generic.IEnumerable<TableOfContentTreeElement> GetChildren
        {
            get { return m_Children; }
        }
        public TableOfContentTreeElement Tag
        {
            get;
            private set;
        }
        public RedactionalUnit Unit
        {
            get;
            private set;
        }
        public string Id
        {
            get;
            private set;
        }
        public XElement Xml
        {
            get;
            private set;
        }
        /// <summary>
        /// True by default, set in the parameterless constructor.
        /// </summary>
        public bool Enabled
        {
            get;
            set;
        }
        public int ConsolidationPointNumber
        {
            get;
            set;
        }
        public int ParagraphIndex
        {
            get;
            private set;
        }
        #endregion
        #region constructors
        /// <summary>
        /// Every constructor chains here, so the children list exists before a node can be added to
        /// it.
        /// </summary>
        private TableOfContentTreeElement()
        {
            Enabled = true;
            m_Children = new System.Collections.Generic.List<TableOfContentTreeElement>();
        }
        /// <summary>
        /// Reads the unit from its XML element: kind from the element name, id and nr attributes, the
        /// paragraph index from par (0 when absent); the element is its own Tag.
        /// </summary>
        private TableOfContentTreeElement(XElement xml)
            : this()
        {
            Xml = xml;
            Tag = this;
            string localName = xml.Name.LocalName;
            // GetRedactionalUnit gives an initial kind, which GetUnit replaces for the element
            // names it lists.
            RedactionalUnit unit = localName.GetRedactionalUnit();
            Unit = GetUnit(localName, unit);
            UnitId = xml.Attribute("id").Value();
            UnitNumber = xml.Attribute("nr").Value();
            int index;
            // A missing or non-numeric attribute gives 0.
            ParagraphIndex = int.TryParse(xml.Attribute(Solmeren.Common.LegalActXml.ParagraphIndexAttribute.Name).Value(), out index) ? index : 0;
            string number = string.IsNullOrEmpty(UnitNumber) ? string.Empty : unit.Format(UnitNumber);
            // Name is the formatted number, else the raw number when formatting gave an empty
            // string, else the unit's description. Format and description use the unit from
            // GetRedactionalUnit, not Unit, so the two can differ for names GetUnit remaps.
            Name = !string.IsNullOrEmpty(number) ? number : !string.IsNullOrEmpty(UnitNumber) ? UnitNumber : System.EnumExtensions.GetDescription(unit);
            // UnitFullNumber starts out equal to Name.
            UnitFullNumber = Name;
        }
        /// <summary>
        /// Maps the known XML element names to units. Any other name keeps the unit passed in.
        /// </summary>
        private static RedactionalUnit GetUnit(string localName, RedactionalUnit unit)
        {
            switch (localName)
            {
                case "czesc": return RedactionalUnit.Part;
                case "ksiega": return RedactionalUnit.Book;
                case "tyt": return RedactionalUnit.Title;
                case "tytul": return RedactionalUnit.LongTitle;
                case "dzial": return RedactionalUnit.Division;
                case "oddzial": return RedactionalUnit.Subdivision;
                case "rozdzial": return RedactionalUnit.Chapter;
                case "paragraf": return RedactionalUnit.Paragraph;
                case "artykul": return RedactionalUnit.Article;
                case "ustep": return RedactionalUnit.Subparagraph;
                case "punkt": return RedactionalUnit.Point;
                case "litera": return RedactionalUnit.Letter;
                case "preambula": return RedactionalUnit.Preambule;
                case "podstawa-prawna": return RedactionalUnit.LegalBase;
                case "zalacznik": return RedactionalUnit.Annex;
                case "zalacznik_bin": return RedactionalUnit.BinaryAnnex;
                case "uzasadnienie": return RedactionalUnit.Justification;
                case "cytowanie": return RedactionalUnit.Citation;
                case "tabela": return RedactionalUnit.Table;
                default: return unit;
            }
        }
        public TableOfContentTreeElement(TableOfContentTreeElement parent, XElement xml, string id)
            : this(xml)
        {
            GetParent = parent;
            Id = id;
            // Creating a child changes its parent's children list, so constructing twice over the
            // same XML adds two children.
            if (GetParent != null)
            {
                GetParent.m_Children.Add(this);
            }
        }
        #endregion
        public int GetParagraphIndex()
        {
            return ParagraphIndex;
        }
        /// <summary>
        /// The last unit within this one (the last child's last child, and so on), so its
        /// paragraph ends the unit; null when the unit has no children.
        /// </summary>
        public TableOfContentTreeElement GetLastChild()
        {
            var last = m_Children.LastOrDefault();
            // Example: with children A and B, where B has one child C and C has none, C's call
            // returns null, so B's call returns C and this call returns C.
            return last == null ? null : (last.GetLastChild() ?? last);
        }
        /// <summary>
        /// The search starts with this node, so a chapter returns itself.
        /// </summary>
        public TableOfContentTreeElement GetParentTabUnit()
        {
            return GetParentTabUnit(this);
        }
        /// <summary>
        /// Returns the sibling right after this one. When there is none, it scans the control's
        /// root entries for this node and returns the root after it. A non-root node that is its
        /// parent's last child is never among the roots, so the scan ends with null.
        /// </summary>
        public TableOfContentTreeElement GetNext(TableOfContentControl parent)
        {
            bool b = false;
            if (this.GetParent != null && this.GetParent.GetChildren != null)
            {
                foreach (var item in this.GetParent.GetChildren)
                {
                    if (item == this)
                    {
                        b = true;
                    }
                    else
                    {
                        if (b)
                        {
                            return item;
                        }
                    }
                }
            }
            if (parent != null)
            {
                b = false;
                // Only parentless entries count as roots. The as-cast turns any entry of another
                // type into null.
                foreach (var item in parent.Entities.Where(xe => xe.GetParent == null))
                {
                    var e = item as TableOfContentTreeElement;
                    if (e == this)
                    {
                        b = true;
                    }
                    else
                    {
                        if (b)
                        {
                            return e;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// The same walk as GetNext: the next sibling, or for a root the next root.
        /// </summary>
        public TableOfContentTreeElement NextSibling(TableOfContentControl parent)
        {
            return GetNext(parent);
        }
        /// <summary>
        /// Returns the sibling before this element; for a root, the root before it in the control's
        /// entities. It returns null when nothing precedes.
        /// </summary>
        public TableOfContentTreeElement PreviousSibiling(TableOfContentControl parent)
        {
            IEnumerable<TableOfContentTreeElement> siblings = null;
            if (this.GetParent != null)
            {
                siblings = this.GetParent.GetChildren;
            }
            else if (parent != null && parent.Entities != null)
            {
                siblings = parent.Entities.Where(xe => xe.GetParent == null).OfType<TableOfContentTreeElement>();
            }
            // previous holds the item seen last. The first sibling gets null because nothing was
            // seen before it.
            TableOfContentTreeElement previous = null;
            if (siblings != null)
            {
                foreach (var item in siblings)
                {
                    if (item == this)
                    {
                        return previous;
                    }
                    previous = item;
                }
            }
            // Also reached when this node is not among the siblings found.
            return null;
        }
        public bool HasChildren
        {
            get { return m_Children.Count > 0; }
        }
        /// <summary>
        /// Only Unit changes; Name and the other derived values are not recomputed.
        /// </summary>
        public void SetUnit(RedactionalUnit unit)
        {
            Unit = unit;
        }
        /// <summary>
        /// Finds, in this element and below, the element for the same unit (same XML element or
        /// UnitId) as the given one, which may come from another tree over the same document. Null
        /// when none matches.
        /// </summary>
        public TableOfContentTreeElement FindElementInTree(TableOfContentTreeElement element)
        {
            if (element == null)
            {
                return null;
            }
            // A node matches when it has the same XElement instance, or the same UnitId when the
            // given UnitId is non-empty. The search is depth-first, checks this node before its
            // children, and returns the first match.
            if (this.Xml == element.Xml || (!string.IsNullOrEmpty(element.UnitId) && this.UnitId == element.UnitId))
            {
                return this;
            }
            foreach (var item in m_Children)
            {
                var found = item.FindElementInTree(element);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
        #region ITree<TableOfContentTreeElement,TableOfContentTreeElement>
        /// <summary>
        /// Every pair compares as equal, so an ordering by this comparison cannot tell elements
        /// apart.
        /// </summary>
        public int CompareTo(ITree<TableOfContentTreeElement, TableOfContentTreeElement> other)
        {
            return 0;
        }
        #endregion
        /// <summary>
        /// Each ancestor is inserted at the front, giving the path from root to node. For root R,
        /// child A and this node, the result is [R, A, this].
        /// </summary>
        public IEnumerable<TableOfContentTreeElement> GetTreeElements()
        {
            var l = new List<TableOfContentTreeElement>();
            var e = this;
            while (e.GetParent != null)
            {
                l.Insert(0, e.GetParent);
                e = e.GetParent;
            }
            l.Add(this);
            return l;
        }
        /// <summary>
        /// Climbs through GetParent until a node of one of the four kinds is found. Returns null
        /// after passing the root.
        /// </summary>
        private TableOfContentTreeElement GetParentTabUnit(TableOfContentTreeElement e)
        {
            if (e != null)
            {
                if (e.Unit == RedactionalUnit.Chapter ||
                    e.Unit == RedactionalUnit.LongTitle ||
                    e.Unit == RedactionalUnit.Part ||
                    e.Unit == RedactionalUnit.Appendix)
                {
                    return e;
                }
                else
                {
                    return GetParentTabUnit(e.GetParent);
                }
            }
            return null;
        }
    }
}
