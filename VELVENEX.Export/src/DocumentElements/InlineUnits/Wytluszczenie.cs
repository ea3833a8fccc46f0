/*
 * Writes the element's child nodes in bold. It turns bold on only when it was off and clears it
 * afterwards, so an enclosing bold run stays bold after this element ends.
 */
using System.Xml.Linq;
using PropCommonShared = CommonShared;
using CommonShared.Attributes;

namespace VELVENEX.Export.DocumentElements.InlineUnits
{
    [ElementName("wytluszczenie")]
    public sealed class Wytluszczenie : OldInlineTextElement
    {
        #region Constructor

        public Wytluszczenie(XElement element, Aspose.Words.LegalActBuilder builder)
            : base("wytluszczenie", element, builder)
        {

        }

        #endregion Constructor

        public override DocumentElement Execute()
        {
            bool wytluszczeniePrzedWykonaniem = Builder.Font.Bold;
            if (!wytluszczeniePrzedWykonaniem)
            {
                Builder.Font.Bold = true;
            }

            ExecuteNodes();

            if (!wytluszczeniePrzedWykonaniem)
            {
                Builder.Font.Bold = false;
            }

            return this;
        }
    }
}
