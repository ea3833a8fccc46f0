/*
 * Writes the element's child nodes in subscript. It turns subscript on only when it was off and
 * turns it back off afterwards, so nested subscript elements leave the outer setting alone.
 */
using System.Xml.Linq;
using Aspose.Words;
using PropCommonShared = CommonShared;
using Solmeren.Common.LegalActXml;
using CommonShared.Attributes;

namespace VELVENEX.Export.DocumentElements.InlineUnits
{
    [ElementName("indeks-dolny")]
    public sealed class IndeksDolny : OldInlineTextElement
    {
        #region Constructor

        public IndeksDolny(XElement element, Aspose.Words.LegalActBuilder builder)
            : base("indeks-dolny", element, builder)
        {
      
        }

        #endregion Constructor

        public override DocumentElement Execute()
        {
            // If an enclosing element already turned subscript on, this element neither sets nor
            // clears it. Clearing it here would end the outer subscript too early.
            bool indeksDolnyPrzedWykonaniem = Builder.Font.Subscript;
            if (!indeksDolnyPrzedWykonaniem)
            {
                Builder.Font.Subscript = true;
            }

            ExecuteNodes();

            if (!indeksDolnyPrzedWykonaniem)
            {
                Builder.Font.Subscript = false;
            }

            return this;
        }
    }
}
