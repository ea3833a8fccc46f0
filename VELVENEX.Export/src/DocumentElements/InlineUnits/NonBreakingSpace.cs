/*
 * Writes one no-break space (U+00A0) at the builder's position for each "nbsp" element. It ignores
 * the element's content and attributes, and the space joins the text on both sides so no line
 * breaks there.
 */
using System.Xml.Linq;
using PropCommonShared = CommonShared;
using CommonShared.Attributes;

namespace VELVENEX.Export.DocumentElements.InlineUnits
{
    [ElementName("nbsp")]
    public sealed class NonBreakingSpace : InlineTextElement
    {
        #region Constructor

        public NonBreakingSpace(XElement element, Aspose.Words.LegalActBuilder builder)
            : base("nbsp", element, builder) { }

        #endregion Constructor

        public override DocumentElement Execute()
        {
            this.Builder.Write('\u00A0'.ToString());
            return this;
        }
    }
}
