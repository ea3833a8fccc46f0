/*
 * Renders a "zgodnosc-z-oryginalem" element as a signature. It supplies an accordance model so
 * that the base Execute can load it from the XML and write it.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures.SignaturesDataParser.SignatureModels;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures
{
    [ElementName("zgodnosc-z-oryginalem")]
    public class AccordanceElement : SignatureBaseElement
    {
        public AccordanceElement(XElement xmlElement, DocumentElementBuilder builder) :
            base("zgodnosc-z-oryginalem", xmlElement, builder)
        {

        }

        public override DocumentElement Execute()
        {
            // Must be assigned before base.Execute, which calls LoadData on this model.
            SignatureDate = new SignatureAccordanceModel();
            base.Execute();
            return this;
        }
    }
}
