/*
 * Prepends three empty paragraphs to a document XML element. Each one is an "akapit" element with
 * a single "nl" child, created in the parent's namespace so it matches the parent's existing
 * elements.
 */
using System.Xml.Linq;

namespace VELVENEX.Export.Pdf
{
  public  class ExportPdfParagraphHelper
    {
        public void AddEmptyParagrafOnTheDocumentBeginning(XElement zipxAttachmentXml)
        {
            zipxAttachmentXml.AddFirst(getParagraphWithNl(zipxAttachmentXml));
            zipxAttachmentXml.AddFirst(getParagraphWithNl(zipxAttachmentXml));
            zipxAttachmentXml.AddFirst(getParagraphWithNl(zipxAttachmentXml));
        }

        private XElement getParagraphWithNl(XElement parent)
        {
            return new XElement(XName.Get("akapit", parent.Name.NamespaceName), new XElement(XName.Get("nl", parent.Name.NamespaceName)));
        }

    }
}
