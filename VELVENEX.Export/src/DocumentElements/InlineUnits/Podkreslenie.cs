/*
 * Writes the element's child nodes with a thick underline. It sets the underline only if the
 * current one is not already thick, and resets the underline to none afterwards.
 */
using System.Xml.Linq;
using Aspose.Words;
using PropCommonShared = CommonShared;
using CommonShared.Attributes;

namespace VELVENEX.Export.DocumentElements.InlineUnits
{
    [ElementName("podkreslenie")]
    public sealed class Podkreslenie : OldInlineTextElement
    {
        #region Constructor

        public Podkreslenie(XElement element, Aspose.Words.LegalActBuilder builder)
            : base("podkreslenie", element, builder)
        {
            
        }

        #endregion Constructor

        public override DocumentElement Execute()
        {
            // Only Thick counts as already underlined. Any other current style is replaced by
            // Thick for the children and ends as None afterwards.
            bool podkreslenieJednoliniowePrzedWykonaniem = Builder.Font.Underline == Aspose.Words.Underline.Thick;
            if (!podkreslenieJednoliniowePrzedWykonaniem)
            {
            Builder.Font.Underline = Aspose.Words.Underline.Thick;
            }
            
            ExecuteNodes();
            
            if (!podkreslenieJednoliniowePrzedWykonaniem)
            {
                Builder.Font.Underline = Aspose.Words.Underline.None;
            }

            return this;
        }
    }
}
