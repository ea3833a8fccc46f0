/*
 * Renames "podstawa-prawna" elements to "akapit", keeping their namespace, but only when the tree
 * holds more than one of them. The first one in document order is kept only when its preceding
 * sibling node is a "metryka" or "tytul" element; otherwise it is renamed as well.
 */
using System.Linq;
using System.Xml.Linq;
using System;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class RenameRedundantLegalBasisController : BaseXmlRepairController
    {
        public RenameRedundantLegalBasisController(Action<string, object[]> onXmlGenerateProgressChanged) : base(
            onXmlGenerateProgressChanged)
        {
        }

        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            SetProgressText("Ustawianie akapitów", progressText);
            var elems = xml.DescendantsAndSelf().Where(xe => xe.Name.LocalName == "podstawa-prawna");
            if (elems.Count() > 1)
            {
                bool isFirst = true;
                foreach (var elem in elems)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        // When the previous node is text, the cast gives null and the first
                        // element is renamed; for example three elements, the first following a
                        // "tytul", leave two renamed.
                        if (elem.PreviousNode != null)
                        {
                            var xe = elem.PreviousNode as XElement;
                            if (xe != null && (xe.Name.LocalName == "metryka" || xe.Name.LocalName == "tytul"))
                            {
                                continue;
                            }
                        }
                    }

                    elem.Name = XName.Get("akapit", elem.Name.NamespaceName);
                }
            }
            
            return xml;
        }
    }
}
