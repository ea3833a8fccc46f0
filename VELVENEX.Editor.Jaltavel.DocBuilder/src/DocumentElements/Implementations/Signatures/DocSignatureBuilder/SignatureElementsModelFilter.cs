/*
 * Splits signature models by their ElementName into the "w-porozumieniu" ones and all the rest,
 * keeping the input order. The two results together cover every input item once. A model with a
 * null ElementName lands in the second list.
 */
using System.Collections.Generic;
using System.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures.DocSignatureBuilder
{
    public class SignatureElementsModelFilter
    {
        public List<SignatureDataBaseModel> GetOnlyAggreementsElements(List<SignatureDataBaseModel> signaturesModelList)
        {
            return signaturesModelList.Where((a) => { return a.ElementName == "w-porozumieniu"; }).ToList();
        }

        public List<SignatureDataBaseModel> GetSignatureElementsOtherThenAgreement(List<SignatureDataBaseModel> signaturesModelList)
        {
            return signaturesModelList.Where((a) => { return a.ElementName != "w-porozumieniu"; }).ToList();
        }
    }
}
