/*
 * Renders a "w-porozumieniu" element as a signature. It supplies an agreement model so that the
 * base Execute can load it from the XML and write it.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures.SignaturesDataParser.SignatureModels;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures
{
    [ElementName("w-porozumieniu")]
    public class AgreementWithElement : SignatureBaseElement
    {
        public AgreementWithElement(XElement xmlElement, DocumentElementBuilder builder) :
            base("w-porozumieniu", xmlElement, builder)
        {

        }

        public override DocumentElement Execute()
        {
            // Must be assigned before base.Execute, which calls LoadData on this model.
            SignatureDate = new SignatureAgreementWithModel();
            base.Execute();
            return this;
        }
    }
}
