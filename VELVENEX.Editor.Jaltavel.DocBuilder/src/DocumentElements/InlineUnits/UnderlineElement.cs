/*
 * Applies a thick underline around a "podkreslenie" element's nodes. Only a thick underline counts
 * as already set: if the font had none or another kind, it is switched to thick and afterwards set
 * to None, not to the value found on entry.
 */
using System.Xml.Linq;
using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits
{
    [ElementName("podkreslenie")]
    internal class UnderlineElement : InlineElementBase
    {
        public UnderlineElement(XElement element, DocumentElementBuilder builder) :
            base("podkreslenie", element, builder)
        {

        }

        public override DocumentElement Execute()
        {

            var styleUnderline = Builder.Font.Underline == Underline.Thick;

            if (!styleUnderline)
            {
                Builder.Font.Underline = Underline.Thick;
            }
            ExecuteNodes();

            if (!styleUnderline)
            {
                Builder.Font.Underline = Underline.None;
            }

            return this;
        }
    }
}
