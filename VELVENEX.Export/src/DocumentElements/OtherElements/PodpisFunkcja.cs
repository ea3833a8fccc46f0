/*
 * Renders a signature "funkcja" element, applying bold from the signature options except in
 * legislator formatting mode. In that mode each <nl/> is first turned into "|" by reparsing the
 * element's XML. After the nodes are rendered, the current paragraph is kept together, and with
 * the next one as configured. Bold is then reset so following text is unaffected.
 */
using System.Xml.Linq;
using Aspose.Words;
using CommonShared;
using CommonShared.Attributes;
using CommonShared.Enumerations;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
    [ElementName("funkcja", TextAlignment.Default)]
    public sealed class PodpisFunkcja : DocumentElement
    {
        public PodpisFunkcja(XElement element, LegalActBuilder builder)
            : base("funkcja", element, builder)
        {
        }

        public override DocumentElement Execute()
        {

            if (Builder.IsLegislatorApplyFormatingMode) {
                this.Element = XElement.Parse(this.Element.ToString().Replace("<nl />", "|").Replace("<nl/>", "|"));
            }
            bool isBold = Builder.Options.Podpisy.SignatureFunctionBold && !Builder.IsLegislatorApplyFormatingMode;
            if (Builder.IsLegislatorApplyFormatingMode)
            {
                Builder.Bold = false;
            }
            else {
                Builder.Bold = isBold;
            }
            
            ExecuteNodes();
            //formatowanie w ramach jednego akapitu
            Builder.CurrentParagraph.ParagraphFormat.KeepTogether = true;
            Builder.CurrentParagraph.ParagraphFormat.KeepWithNext = Builder.Options.Podpisy.KeepWithNext;
            Builder.Bold = false;
            return this;
        }
    }
}
