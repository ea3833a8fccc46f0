// Stand-in for Aspose.Words, written for this project from its callers: the node tree that
// documents and builders keep (nodes, composite nodes, live node collections).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Aspose.Words
{
    public enum NodeType
    {
        Any, Document, Section, Body, HeaderFooter, Table, Row, Cell, Paragraph, BookmarkStart, BookmarkEnd,
        Run, FieldStart, FieldSeparator, FieldEnd, Footnote, Comment, Shape, GroupShape, SpecialChar,
        StructuredDocumentTag, CommentRangeStart, CommentRangeEnd, OfficeMath, SmartTag, FormField
    }

    /// <summary>Control characters that stand for breaks and marks inside document text.</summary>
    public static class ControlChar
    {
        public const string Cell = "\a";
        public const string Tab = "\t";
        public const string Lf = "\n";
        public const string Cr = "\r";
        public const string CrLf = "\r\n";
        public const string LineBreak = "\v";
        public const string ParagraphBreak = "\r";
        public const string PageBreak = "\f";
        public const string SectionBreak = "\f";
        public const string ColumnBreak = "\u000e";
        public const string NonBreakingSpace = "\u00a0";
        public const char LineBreakChar = '\v';
        public const char ParagraphBreakChar = '\r';
        public const char PageBreakChar = '\f';
        public const char SectionBreakChar = '\f';
        public const char CellChar = '\a';
        public const char TabChar = '\t';
        public const char NonBreakingSpaceChar = '\u00a0';
        public const char FieldStartChar = '\u0013';
        public const char FieldSeparatorChar = '\u0014';
        public const char FieldEndChar = '\u0015';
    }

    public abstract class Node
    {
        internal DocumentBase doc;
        protected Node(DocumentBase doc) { this.doc = doc; }

        public abstract NodeType NodeType { get; }
        public CompositeNode ParentNode { get; internal set; }
        public virtual DocumentBase Document => doc;
        public virtual bool IsComposite => false;

        public Node NextSibling
        {
            get
            {
                if (ParentNode == null) return null;
                var l = ParentNode.children; int i = l.IndexOf(this);
                return i >= 0 && i + 1 < l.Count ? l[i + 1] : null;
            }
        }

        public Node PreviousSibling
        {
            get
            {
                if (ParentNode == null) return null;
                var l = ParentNode.children; int i = l.IndexOf(this);
                return i > 0 ? l[i - 1] : null;
            }
        }

        public Range Range => new Range(this);

        public void Remove() => ParentNode?.RemoveChild(this);

        public Node Clone(bool isCloneChildren)
        {
            var n = (Node)MemberwiseClone();
            n.ParentNode = null;
            n.CopyState(this, isCloneChildren);
            return n;
        }

        /// <summary>Gives the clone its own formatting and, when asked, its own children.</summary>
        internal virtual void CopyState(Node source, bool deep) { }

        internal virtual void SetDocument(DocumentBase d) { doc = d; }

        public CompositeNode GetAncestor(NodeType type)
        {
            for (var p = ParentNode; p != null; p = p.ParentNode)
                if (p.NodeType == type) return p;
            return null;
        }

        public CompositeNode GetAncestor(Type type)
        {
            for (var p = ParentNode; p != null; p = p.ParentNode)
                if (type.IsInstanceOfType(p)) return p;
            return null;
        }

        /// <summary>Text with the control characters that mark paragraph, cell and field ends.</summary>
        public virtual string GetText() => string.Empty;

        /// <summary>
        /// Only Text and Html are rendered here. Every other SaveFormat returns the raw GetText
        /// output with its control characters, while Aspose.Words exports the node in the requested
        /// format.
        /// </summary>
        public string ToString(SaveFormat format)
        {
            if (format == SaveFormat.Text)
                return TextWriter.PlainText(this);
            if (format == SaveFormat.Html)
                return HtmlWriter.Fragment(this);
            return GetText();
        }

        public string ToTxt() => ToString(SaveFormat.Text);


        public Node NextPreOrder(Node root)
        {
            if (this is CompositeNode c && c.children.Count > 0) return c.children[0];
            for (Node n = this; n != null && n != root; n = n.ParentNode)
            {
                var s = n.NextSibling;
                if (s != null) return s;
            }
            return null;
        }

        internal void Touch() { if (doc != null) doc.version++; }
    }

    public abstract class CompositeNode : Node, IEnumerable<Node>
    {
        internal List<Node> children = new List<Node>();
        protected CompositeNode(DocumentBase doc) : base(doc) { }

        public override bool IsComposite => true;
        public bool HasChildNodes => children.Count > 0;
        public int Count => children.Count;
        public Node FirstChild => children.Count > 0 ? children[0] : null;
        public Node LastChild => children.Count > 0 ? children[children.Count - 1] : null;
        public NodeCollection ChildNodes => new NodeCollection(this, NodeType.Any, false);

        public NodeCollection GetChildNodes(NodeType type, bool isDeep) => new NodeCollection(this, type, isDeep);



        public int IndexOf(Node child) => children.IndexOf(child);

        public virtual Node AppendChild(Node newChild) => Insert(children.Count, newChild);

        public Node PrependChild(Node newChild) => Insert(0, newChild);

        public Node InsertAfter(Node newChild, Node refChild)
        {
            int i = refChild == null ? -1 : children.IndexOf(refChild);
            if (refChild != null && i < 0) throw new ArgumentException("The reference node is not a child of this node.");
            return Insert(i + 1, newChild);
        }

        public Node InsertBefore(Node newChild, Node refChild)
        {
            int i = refChild == null ? children.Count : children.IndexOf(refChild);
            if (i < 0) throw new ArgumentException("The reference node is not a child of this node.");
            return Insert(i, newChild);
        }

        /// <summary>
        /// This stub never checks whether this parent may hold the given node type, so for example
        /// a table can be put straight into a run's parent paragraph. Aspose.Words throws
        /// ArgumentException when a node is inserted where its type is not allowed.
        /// </summary>
        internal Node Insert(int index, Node newChild)
        {
            if (newChild == null) return null;
            if (newChild.ParentNode != null)
            {
                if (newChild.ParentNode == this && children.IndexOf(newChild) < index) index--;
                newChild.ParentNode.children.Remove(newChild);
            }
            // A node created by another document is silently moved into this one by resetting its
            // document on it and its whole subtree. Aspose.Words throws ArgumentException for a
            // node from a different document, which must first be brought in through ImportNode.
            if (newChild.doc != doc && doc != null) newChild.SetDocument(doc);
            children.Insert(Math.Max(0, Math.Min(index, children.Count)), newChild);
            newChild.ParentNode = this;
            Touch();
            return newChild;
        }

        public Node RemoveChild(Node oldChild)
        {
            if (children.Remove(oldChild)) { oldChild.ParentNode = null; Touch(); }
            return oldChild;
        }

        public void RemoveAllChildren()
        {
            foreach (var c in children) c.ParentNode = null;
            children.Clear();
            Touch();
        }


        internal override void CopyState(Node source, bool deep)
        {
            var src = (CompositeNode)source;
            children = new List<Node>();
            if (deep)
                foreach (var c in src.children) { var k = c.Clone(true); k.ParentNode = this; children.Add(k); }
        }

        internal override void SetDocument(DocumentBase d)
        {
            base.SetDocument(d);
            foreach (var c in children) c.SetDocument(d);
        }

        public override string GetText()
        {
            var sb = new StringBuilder();
            foreach (var c in children) sb.Append(c.GetText());
            return sb.ToString();
        }

        public IEnumerator<Node> GetEnumerator() => children.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal IEnumerable<Node> Descendants()
        {
            foreach (var c in children)
            {
                yield return c;
                if (c is CompositeNode cc)
                    foreach (var d in cc.Descendants()) yield return d;
            }
        }
    }

    /// <summary>A live view of the nodes of one type under a node; it follows changes of the tree.</summary>
    public class NodeCollection : IEnumerable<Node>
    {
        readonly CompositeNode parent;
        readonly NodeType type;
        readonly bool deep;
        List<Node> cache;
        int cacheVersion = -1;

        internal NodeCollection(CompositeNode parent, NodeType type, bool deep)
        {
            this.parent = parent; this.type = type; this.deep = deep;
        }

        internal virtual bool Matches(Node n) => type == NodeType.Any || n.NodeType == type;

        internal List<Node> Items
        {
            get
            {
                int v = parent.doc?.version ?? -2;
                if (cache == null || v != cacheVersion || v == -2)
                {
                    cache = (deep ? parent.Descendants() : parent.children).Where(Matches).ToList();
                    cacheVersion = v;
                }
                return cache;
            }
        }

        public int Count => Items.Count;

        public Node this[int index]
        {
            get
            {
                var l = Items;
                if (index < 0) index += l.Count;
                return index >= 0 && index < l.Count ? l[index] : null;
            }
        }

        public int IndexOf(Node node) => Items.IndexOf(node);
        public bool Contains(Node node) => Items.Contains(node);

        public void Add(Node node) => parent.AppendChild(node);
        public void Insert(int index, Node node)
        {
            var l = Items;
            if (index >= l.Count) parent.AppendChild(node);
            else l[index].ParentNode.InsertBefore(node, l[index]);
        }
        public void Remove(Node node) => node.Remove();
        public void RemoveAt(int index) => this[index]?.Remove();
        public void Clear() { foreach (var n in Items.ToList()) n.Remove(); }
        public Node[] ToArray() => Items.ToArray();

        public IEnumerator<Node> GetEnumerator() => Items.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Typed live collection.</summary>
    public class NodeCollection<T> : NodeCollection, IEnumerable<T> where T : Node
    {
        internal NodeCollection(CompositeNode parent, NodeType type, bool deep) : base(parent, type, deep) { }
        public new T this[int index] => (T)base[index];
        public new T[] ToArray() => Items.Cast<T>().ToArray();
        public new IEnumerator<T> GetEnumerator() => Items.Cast<T>().ToList().GetEnumerator();
    }



    public enum ImportFormatMode { UseDestinationStyles, KeepSourceFormatting, KeepDifferentStyles }

    /// <summary>Copies nodes of one document into another, bringing the styles the nodes use.</summary>
    public class NodeImporter
    {
        readonly DocumentBase src, dst;
        readonly ImportFormatMode mode;

        public NodeImporter(DocumentBase srcDoc, DocumentBase dstDoc, ImportFormatMode importFormatMode)
        {
            src = srcDoc; dst = dstDoc; mode = importFormatMode;
        }

        public Node ImportNode(Node srcNode, bool isImportChildren) => dst.ImportNode(srcNode, isImportChildren, mode);
    }
}
