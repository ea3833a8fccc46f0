/*
 * Writes the "podpisy" element as one table holding every signature. Execute starts a table after
 * a paragraph break and parses the XML into signature models. It then writes them in two passes
 * through separate SignatureElementBuilder instances that share one SignatureTextBuilder: first
 * the list from GetSignatureElementsOtherThenAgreement, then the list from
 * GetOnlyAggreementsElements. Both passes go into the same open table, which is closed only after
 * the second pass.
 */
using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures.DocSignatureBuilder;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures.SignaturesDataParser;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.TableElements;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations
{
    [ElementName("podpisy")]
    public class SignaturesElement : DocumentElement
    {
        public SignaturesElement(XElement xmlElement, DocumentElementBuilder builder) : base("podpisy", xmlElement, builder)
        {
        }

        public override JaltavelStyles GetStyle()
        {
            return JaltavelStyles.NONE;
        }

        public override DocumentElement Execute()
        {
            SignatureTextBuilder signatureTextBuilder = new SignatureTextBuilder(Builder);

            SignatureElementsModelFilter filter = new SignatureElementsModelFilter();

            // Ends the current paragraph so the table does not begin inside the preceding text.
            Builder.InsertBreak(BreakType.ParagraphBreak);


            Builder.StartTable();
            
            // Applied after StartTable but before either pass writes anything, to whichever
            // paragraph the builder is on at that point.
            SetStyleToCurrentParagraph();
            
            SignaturesModelParser signaturesDataParser = new SignaturesModelParser();
            var signaturesModelList = signaturesDataParser.GetSignaturesModelList(XmlElement);

            var signatureElementsModelList = filter.GetSignatureElementsOtherThenAgreement(signaturesModelList);
            SignatureElementBuilder signatureElementBuilder = new SignatureElementBuilder();
            signatureElementBuilder.WriteSignaturesToDocumentBuilder(signatureElementsModelList, Builder, signatureTextBuilder);



            // Both lists come from the same parsed list, and this one is written after the first,
            // so its entries follow the others in the table whatever their order in the XML.
            var agreementElementsModelList = filter.GetOnlyAggreementsElements(signaturesModelList);
            SignatureElementBuilder agreementSignatureElementBuilder = new SignatureElementBuilder();
            agreementSignatureElementBuilder.WriteSignaturesToDocumentBuilder(agreementElementsModelList, Builder, signatureTextBuilder);
            
            Builder.EndTable();

            return this;
        }

        private List<SignatureDataBaseModel> GetOnlyAggreementsElements(List<SignatureDataBaseModel> signaturesModelList)
        {
            return signaturesModelList.Where(a => a.ElementName == "w-porozumieniu").ToList();
        }

        private List<SignatureDataBaseModel> GetSignatureElementsOtherThenAgreement(List<SignatureDataBaseModel> signaturesModelList)
        {
            return signaturesModelList.Where(a => a.ElementName != "w-porozumieniu").ToList();
        }

        public override bool AddNewParagraph()
        {
            return true;
        }
    }
}
