/*
 * Writes the element's child nodes with strikethrough. It turns strikethrough on only when it was
 * off and off again afterwards, so strikethrough begun by an enclosing element continues past this
 * one.
 */
using System.Xml.Linq;
using PropCommonShared = CommonShared;
using CommonShared.Attributes;

namespace VELVENEX.Export.DocumentElements.InlineUnits
{
    [ElementName("skreslenie")]
    public sealed class Skreslenie : OldInlineTextElement
    {
        #region Constructor

        public Skreslenie(XElement element, Aspose.Words.LegalActBuilder builder)
            : base("skreslenie", element, builder)
        {
          
        }

        #endregion Constructor

        public override DocumentElement Execute()
        {
            bool skresleniePrzedWykonaniem = Builder.Font.StrikeThrough;
            if (!skresleniePrzedWykonaniem)
            {
                Builder.Font.StrikeThrough = true;
            }

            ExecuteNodes();

            if (!skresleniePrzedWykonaniem)
            {
                Builder.Font.StrikeThrough = false;
            }

            return this;
        }
    }
}
