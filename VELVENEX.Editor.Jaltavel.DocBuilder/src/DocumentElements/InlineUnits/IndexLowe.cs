/*
 * Writes the content of "indeks-dolny" elements as subscript. Execute records whether subscript
 * was already on, turns it on if not and renders the child nodes. It switches subscript off only
 * if it switched it on itself, so a nested subscript leaves the outer one in effect.
 */
using Aspose.Words;
using System.Xml.Linq;

using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits;

using VELVENEX.Editor.Jaltavel.DocBuilder.Common;


namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits {
    [ElementName("indeks-dolny")]
    internal class IndexLowe : InlineElementBase {
        public IndexLowe(XElement element, DocumentElementBuilder builder)
            : base("indeks-dolny", element, builder) { }

        public override DocumentElement Execute() {
            bool styleSubscript = Builder.Font.Subscript;
            if (!styleSubscript)
                Builder.Font.Subscript = true;

            ExecuteNodes();

            if (!styleSubscript)
                Builder.Font.Subscript = false;

            return this;
        }
    }
}
