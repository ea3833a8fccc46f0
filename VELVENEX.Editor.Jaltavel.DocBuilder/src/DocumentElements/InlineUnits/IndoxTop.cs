/*
 * Writes the content of "indeks-gorny" elements as superscript. Execute records whether
 * superscript was already on, turns it on if not and renders the child nodes. It switches
 * superscript off only if it switched it on itself, so a nested superscript leaves the outer one
 * active.
 */
using System.Xml.Linq;

using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits;

using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits {
    [ElementName("indeks-gorny")]
    internal class IndoxTop : InlineElementBase {
        public IndoxTop(XElement element, DocumentElementBuilder builder)
            : base("indeks-gorny", element, builder) { }

        public override DocumentElement Execute() {
            bool styleSuperscript = Builder.Font.Superscript;
            if (!styleSuperscript)
                Builder.Font.Superscript = true;

            ExecuteNodes();

            if (!styleSuperscript)
                Builder.Font.Superscript = false;

            return this;
        }
    }
}
