/*
 * Italicises a "kursywa" element's content by setting Builder.Font.Italic around ExecuteNodes, and
 * clears the flag afterwards only if it was off on entry. A nested kursywa therefore sees italic
 * already set, touches nothing, and leaves the outer italic in place.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits
{
    [ElementName("kursywa")]
    internal class ItalicElement : InlineElementBase
    {
        public ItalicElement(XElement element, DocumentElementBuilder builder) :
            base("kursywa", element, builder)
        {

        }

        public override DocumentElement Execute()
        {
            var styleItalic = Builder.Font.Italic;

            if (!styleItalic)
            {
                Builder.Font.Italic = true;
            }
            ExecuteNodes();

            if (!styleItalic)
            {
                Builder.Font.Italic = false; ;
            }

            return this;
        }

    }
}
