/*
 * Renders a "podpis" element. It supplies a default signature model so that the base Execute can
 * load it from the XML and write it.
 */
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures
{
    [ElementName("podpis")]
    internal class SignatureElement : SignatureBaseElement
    {
        public SignatureElement(XElement xmlElement, DocumentElementBuilder builder) :
            base("podpis", xmlElement, builder)
        {
        }

        public override DocumentElement Execute()
        {
            // Must be assigned before base.Execute, which calls LoadData on this model.
            SignatureDate = new SignatureDefaultModel();
            return base.Execute();

        }
        public override bool AddNewParagraph()
        {
            return false;
        }
    }
}
