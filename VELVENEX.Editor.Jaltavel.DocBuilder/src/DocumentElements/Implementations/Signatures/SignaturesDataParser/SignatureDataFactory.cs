/*
 * Picks a new, empty signature model class from an XML element's local name. Four names are
 * recognised, and any other name returns null, which callers must handle.
 */
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures.SignaturesDataParser
{
    public class SignatureDataFactory
    {
        public SignatureDataBaseModel CreateSignatureElementModel(XElement xml)
        {
            SignatureDataBaseModel metric = null;
            switch (xml.Name.LocalName)
            {
                case "podpis":
                    metric = new SignatureDefaultModel();
                    break;
                case "kontrasygnata":
                    metric = new SignatureModels.SignatureKontrasignateModel();
                    break;
                case "w-porozumieniu":
                    metric = new SignatureModels.SignatureAgreementWithModel();
                    break;
                case "zgodnosc-z-oryginalem":
                    metric = new SignatureModels.SignatureAccordanceModel();
                    break;

            }
            return metric;
        }
    }
}
