/*
 * Holds one amendment entry's string references, its type, a raw citation XElement and a Parent
 * AmendmentUnitText, all serialized by ZipxXmlBase.GetXml in the amendments namespace.
 */
namespace Solmeren.Zipx.Package.Properties.AmendmentElements
{
    using System;
    using System.Xml.Linq;

    [Solmeren.Common.Attributes.IdPropertyVisibilityAttribute(true)]
    public class AmendmentsItem : ZipxXmlBase
    {
        public String SourceElementId { get; set; }

        public String FolderId { get; set; }

        public String AttachmentId { get; set; }

        public AmendmentsItemType AmendmentType { get; set; }

        public String CitationId { get; set; }

        /// <summary>
        /// GetXml inserts this element unchanged under its own name, not wrapped in a
        /// CitationElement element.
        /// </summary>
        public XElement CitationElement { get; set; }

        public AmendmentUnitText Parent { get; set; }

        public AmendmentsItem()
        {
            // The reference strings start empty, so they are written as empty elements, whereas
            // CitationElement and Parent start null and are omitted.
            this.CitationId = String.Empty;
            this.SourceElementId = String.Empty;
            this.FolderId = String.Empty;
            this.AttachmentId = String.Empty;
        }
                
        protected override XName N(string localName)
        {
            return this.Get(localName, "amendments");
        }
    }
}
