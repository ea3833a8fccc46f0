/*
 * Wraps the root element of a legal act XML document and exposes its id, mark, editor origin,
 * signature state and attachments. An instance is built from existing XML, from XML plus a new
 * mark, which gives the document a new id, strips its signatures and swaps in the mark's metric,
 * or from a mark alone through GenerateEmptyXml. Attachment lists are built from the element tree
 * on first access and then cached, so later edits to XmlDocument do not reach them. Id and
 * IsSigned check XmlDocument for null first, and the attachment members do not.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Common;
using Solmeren.Common.Xml;

namespace Solmeren.Zipx.Package.RootElements.XmlFiles
{
	internal partial class LegalActXmlFile : ILegalActXmlFile, IEnumerable<LegalActXmlAttachment>
	{
		#region Constants

		/// <summary>
		/// Matched by local name only, among the root's direct children, by both IsSigned and
		/// RemoveSingnatures.
		/// </summary>
		private const string SIGNATURE = "Signature";

		#endregion

		#region Private Properties

		/// <summary>
		/// Null until BinaryAttachments or enumeration first needs it; from then on it is reused.
		/// </summary>
		private List<LegalActXmlAttachment> binaryAttachments;

		/// <summary>
		/// Null until InternalAttachments first needs it.
		/// </summary>
		private List<LegalActXmlAttachment> internalAttachments;

		#endregion

		#region Private Constructors

		private LegalActXmlFile() { }

		#endregion

		#region Public Constructors

		/// <summary>
		/// Tworzy obiekt LegalActXmlFile.
		/// </summary>
		/// <param name="xml">Markowany XML.</param>
		internal LegalActXmlFile(XElement xml) : this() 
		{
			// With null XML nothing is set, so every property keeps its default.
			if (xml != null)
			{
				SetValues(xml);
				SetEditorVersion(xml);
			}
		}

		/// <summary>
		/// Tworzy obiekt LegalActXmlFile z metryczką.
		/// </summary>
		/// <param name="xml">Markowany XML.</param>
		/// <param name="mark">Nadane cechy.</param>
		internal LegalActXmlFile(XElement xml, LegalActMark mark) : this(xml) 
		{
			// The order matters: this(xml) must populate XmlDocument first, because all three
			// steps edit that root.
			SetOid();
			RemoveSingnatures();
			ReplaceMark(mark);
		}

		/// <summary>
		/// Tworzy obiekt LegalActXmlFile metryczką.
		/// </summary>
		/// <param name="mark">Nadane cechy.</param>
		internal LegalActXmlFile(LegalActMark mark) 
		{ 
			// The document starts as a generated empty root whose only content is the mark's
			// metric.
			var x = GenerateEmptyXml(mark);
			if (x != null)
			{
				SetValues(x);
				SetEditorVersion(x);
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Pobiera dzieci należące do wskazanej gałęzi.
		/// </summary>
		/// <param name="baseElement">Nazwa gałęzi.</param>
		/// <param name="children">Nazwy dzieci.</param>
		/// <returns>Dzieci należące do wskazanej gałęzi.</returns>
		public IEnumerable<XElement> GetElements(string baseElement, params string[] children)
		{
			// Descendants excludes the root, so the base element is found at any depth below it,
			// under any namespace; GetElements("a", "b", "c") yields the direct b and c children
			// of every such a, lazily.
			var xml = XmlDocument.Descendants().Where(x => x.Name.LocalName == baseElement);
			return xml.Elements().Where(r => children.Contains(r.Name.LocalName));
		}

		/// <summary>
		/// Zastępuje lub nadpisuje element.
		/// </summary>
		/// <param name="elementName">Nazwa elementu.</param>
		/// <param name="content">Zawartość elementu.</param>
		public void SetElement(string elementName, params XObject[] content)
		{
			if (XmlDocument != null)
			{
				// The element takes the root's namespace and is appended as the last child;
				// existing elements with the same name stay in place.
				var e = new XElement(XName.Get(elementName, XmlDocument.Name.NamespaceName), content);
				XmlDocument.Add(e);
			}
		}

        #endregion

        #region Private Methods

        /// <summary>
        /// Usuwa znaki elektronicznego podpisu z dokumentu.
        /// </summary>
        public void RemoveSingnatures()
        {
            // Only an existing "zablokowany" attribute is changed to the false value; none is
            // added if it is absent.
            var atrZablokowany = XmlDocument.Attribute("zablokowany");

            if (atrZablokowany != null)
                atrZablokowany.Value = LockedAttribute.GetValue(BooleanValues.False);

            // signature
            var signatures = XmlDocument.Elements().Where(xe => xe.Name.LocalName == LegalActXmlFile.SIGNATURE);
            // Only direct children named Signature are removed; the Remove extension detaches each
            // one from its parent.
            if (signatures.Count() > 0)
                signatures.Remove();

        }

        internal static XElement GenerateEmptyXml(LegalActMark mark)
        {
            // The root's name comes from the act type; the id is new, the "uchylony" and
            // "widoczny" attributes take the false and true values, and the status comes from the
            // mark's description.
            return new XElement(
                Package.RootElements.Common.NamespaceHelper.N(mark.Type.GetElementName()),
                new XAttribute("id", "".GenerateId()),
                new XAttribute("uchylony", AnnulledAttribute.GetValue(BooleanValues.False)),
                new XAttribute("status", mark.Status.GetDescription()),
                new XAttribute("widoczny", VisibilityAttribute.GetValue(BooleanValues.True)),
                // Definicja metryki - uzupełniona dane
                mark.GetXmlMetric());
        }

        private void SetOid()
        {
            // Whether or not an id exists, it ends up holding a new random value, so the document
            // no longer shares the id of its source.
            if (XmlDocument.Attribute("id") == null)
                XmlDocument.Add(new XAttribute("id", "".GetRandomString(25, StringCase.Upper, true, null, 5)));
            else
                XmlDocument.Attribute("id").Value = "".GetRandomString(25, StringCase.Upper, true, null, 5);

            XmlDocument.RenameAttributeValue("id", "".GenerateId(), XmlDocument.Name.LocalName);
        }

        private void SetEditorVersion(XElement x)
        {
            // Defaults to MSWIA; any XML comment containing one of the listed markers switches it
            // to SOLMEREN, and the first match ends the search.
            EditorVersion = EditorVersion.MSWIA;
            // DescendantNodesAndSelf reaches comments at every depth, not only the root's direct
            // children.
            var comments = x.DescendantNodesAndSelf().Where(e => e is XComment);
            if (comments.Count() > 0)
            {
                foreach (XComment c in comments)
                {
                    if
                    (
                        c.Value.Contains("Administration & Business Consulting") ||
                        c.Value.Contains("ProgId: VELVENEX") ||
                        c.Value.Contains("Legislator")
                    )
                    {
                        EditorVersion = EditorVersion.SOLMEREN;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Clearing an existing list keeps repeated calls from duplicating entries; only elements
        /// with a "nazwa" attribute become attachments, each bound to the current Mark.
        /// </summary>
        private void SetBinaryAttachments()
        {
            if (binaryAttachments == null)
                binaryAttachments = new List<LegalActXmlAttachment>();
            else
                binaryAttachments.Clear();

            var xml = GetBinaryAttachments();
            foreach (var item in xml)
            {
                if (item.Attribute("nazwa") != null)
                {
                    var a = new LegalActXmlAttachment(item, Mark);
                    binaryAttachments.Add(a);
                }
            }
        }

        /// <summary>
        /// Unlike the binary list, every matching element is taken, with no attribute filter.
        /// </summary>
        private void SetInternalAttachments()
        {
            if (internalAttachments == null)
                internalAttachments = new List<LegalActXmlAttachment>();
            else
                internalAttachments.Clear();

            var xml = GetInternalAttachments();
            foreach (var item in xml)
            {
                var a = new LegalActXmlAttachment(item, Mark);
                internalAttachments.Add(a);
            }
        }

        private IEnumerable<XElement> GetBinaryAttachments()
        {
            // Both the underscore and the hyphen spelling count, and DescendantsAndSelf includes
            // the root itself.
            return XmlDocument.DescendantsAndSelf().Where(e => e.Name.LocalName == "zalacznik_bin"  || e.Name.LocalName == "zalacznik-bin");
        }

        private IEnumerable<XElement> GetInternalAttachments()
        {
            return XmlDocument.DescendantsAndSelf().Where(e => e.Name.LocalName == "zalacznik");
        }

        private void ReplaceMark(LegalActMark mark)
        {
            // Any direct child named "metryczka" or "metryka" is removed before the mark's metric
            // is inserted as the first child.
            var metric = XmlDocument.Elements().Where(xe => xe.Name.LocalName == "metryczka" || xe.Name.LocalName == "metryka");
            if (metric.Count() > 0)
                metric.Remove();

            XmlDocument.AddFirst(mark.GetXmlMetric());
        }

        #endregion

        #region ILegalActXmlFile Members

        /// <summary>
        /// Root dokumentu.
        /// </summary>
        public XElement XmlDocument { get; private set; }

        /// <summary>
        /// Root z oidem dokumentu
        /// </summary>
        public XElement XmlDocumentWithNamespace { get; private set; }

        /// <summary>
        /// Cechy dokumentu.
        /// </summary>
        public LegalActMark Mark { get; private set; }

        /// <summary>
        /// Zastosowany edytor dokumentu.
        /// </summary>
        public EditorVersion EditorVersion { get; private set; }

        /// <summary>
        /// Identyfikator dokumentu aktu prawnego.
        /// </summary>
        public string Id
        {
            get
            {
                // Empty string, not null, when there is no document or no id attribute.
                if (XmlDocument != null)
                    return XmlDocument.Attribute("id") == null ? string.Empty : XmlDocument.Attribute("id").Value;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Pobiera binarne załączniki.
        /// </summary>
        public LegalActXmlAttachment[] BinaryAttachments
        {
            get
            {
                // ToArray returns a copy, so callers cannot alter the cached list.
                if (binaryAttachments == null)
                    SetBinaryAttachments();
                return binaryAttachments.ToArray();
            }
        }

        /// <summary>
        /// Pobiera wewnętrzne załączniki.
        /// </summary>
        public LegalActXmlAttachment[] InternalAttachments
        {
            get
            {
                if (internalAttachments == null)
                    SetInternalAttachments();
                return internalAttachments.ToArray();
            }
        }

        /// <summary>
        /// Pobiera wszystkie załączniki.
        /// </summary>
        public LegalActXmlAttachment[] AllAttachments
        {
            get
            {
                // Internal attachments are added before binary ones and OrderBy is stable, so with
                // equal Number values internal attachments come first.
                var l = new List<LegalActXmlAttachment>();
                l.AddRange(InternalAttachments);
                l.AddRange(BinaryAttachments);

                return l.OrderBy(xe => xe.Number).ToArray();
            }
        }

        /// <summary>
        /// Sprawdza czy dokument został wyposażony w jakikolwiek załącznik.
        /// </summary>
        public bool HasAttachments
        {
            // Matches "zalacznik" by local name, so elements in any namespace count.
            get { return XmlDocument.DescendantsAndSelf().Elements().Where(e => e.Name.LocalName == "zalacznik").Count() > 0; }
        }

        /// <summary>
        /// Sprawdza czy dokument został wystawiony jako elektroniczny.
        /// </summary>
        public bool IsSigned
        {
            get
            {
                // Signed means at least one Signature element among the root's direct children, in
                // any namespace.
                if (XmlDocument == null) return false;
                var xeTmp = XmlDocument.Elements().Where(xe => xe.Name.LocalName == SIGNATURE);
                return xeTmp.Count() > 0;
            }
        }

        #endregion

        #region IEnumerable<LegalActXmlAttachment> Members

        public IEnumerator<LegalActXmlAttachment> GetEnumerator()
        {
            // Enumerates only binary attachments, building the list on first use.
            if (binaryAttachments == null)
                SetBinaryAttachments();
            // Unlike BinaryAttachments, this enumerates the cached list itself rather than a copy.
            return binaryAttachments.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator goes through the generic one, so it also yields only
            // binary attachments.
            return GetEnumerator();
        }

        #endregion
    }
}
