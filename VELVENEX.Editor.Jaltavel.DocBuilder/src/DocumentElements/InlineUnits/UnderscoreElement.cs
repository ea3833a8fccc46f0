/*
 * Writes the content of "podkreslenie" elements with a thick underline. It then resets the
 * underline unless thick was already in effect.
 */
using Aspose.Words;
using System.Xml.Linq;

using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits;

using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits {
    [ElementName("podkreslenie")]
    internal class UnderscoreElement : InlineElementBase {
        public UnderscoreElement(XElement element, DocumentElementBuilder builder)
            : base("podkreslenie", element, builder) { }

        public override DocumentElement Execute() {
            // Only Thick counts as already underlined. If the font has Single, it becomes Thick
            // for the children and then None, not Single again.
            bool underscore = Builder.Font.Underline == Underline.Thick;
            if (!underscore)
                Builder.Font.Underline = Underline.Thick;

            ExecuteNodes();

            if (!underscore)
                Builder.Font.Underline = Underline.None;

            return this;
        }
    }
}
