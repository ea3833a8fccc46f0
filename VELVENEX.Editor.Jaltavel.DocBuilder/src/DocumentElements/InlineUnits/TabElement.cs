/*
 * Writes a single tab character for a "tab" element at the builder's current position. It has no
 * children and no style of its own.
 */
using System.Xml.Linq;
using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits
{
    [ElementName("tab")]
    internal class TabElement : InlineElementBase
    {
        public TabElement(XElement element, DocumentElementBuilder builder) :
            base("tab", element, builder)
        {

        }

        public override DocumentElement Execute()
        {
            Builder.Write("\t");
            return this;
        }
    }
}
