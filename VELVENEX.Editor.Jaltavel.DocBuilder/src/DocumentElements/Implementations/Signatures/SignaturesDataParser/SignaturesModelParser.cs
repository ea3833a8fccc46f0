/*
 * Builds a list of loaded signature models from the direct children of an XML element, in document
 * order. The factory chooses each child's model class, and children it does not recognise are
 * skipped.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures.SignaturesDataParser
{
    public class SignaturesModelParser
    {
        private SignatureDataFactory signatureFacotry;

        public SignaturesModelParser()
        {
            signatureFacotry = new SignatureDataFactory();
        }

        public List<SignatureDataBaseModel> GetSignaturesModelList(XElement xml)
        {
            var result = new List<SignatureDataBaseModel>();
            foreach (var signatureElement in xml.Elements())
            {
                // Grandchildren are not examined. Only element names known to the factory produce
                // a model.
                var metric = signatureFacotry.CreateSignatureElementModel(signatureElement);
                if (metric != null)
                {
                    metric.LoadData(signatureElement);
                    result.Add(metric);
                }
            }
            return result;
        }
    }
}
