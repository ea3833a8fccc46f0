/*
 * Handles "akapit" elements in a document tree. It renders them with the Style_007_NIEART_TEKST
 * style and asks for a new paragraph.
 */
using System.Xml.Linq;

using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits;

using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits {
    [ElementName("akapit")]
    internal class AcapitElement : DocumentElement {
        public AcapitElement(XElement element, DocumentElementBuilder builder)
            : base("akapit", element, builder) {
        }

        public override JaltavelStyles GetStyle() {
            return JaltavelStyles.Style_007_NIEART_TEKST;
        }

        /// <summary>
        /// Child nodes are written first; the debug style notice runs after them.
        /// </summary>
        public override DocumentElement Execute() {
            ExecuteNodes();
            DebugStyleNotificationExecute();

            return this;
        }

        public override bool AddNewParagraph() {
            return true;
        }
    }
}
