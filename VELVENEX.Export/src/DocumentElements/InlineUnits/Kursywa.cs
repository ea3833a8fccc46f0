/*
 * Writes the element's child nodes in italics. It turns italics on only if they were off and off
 * again afterwards, so italics opened by an enclosing element stay on.
 */
using System.Xml.Linq;
using CommonShared.Attributes;
using PropCommonShared = CommonShared;

namespace VELVENEX.Export.DocumentElements.InlineUnits
{
    [ElementName("kursywa")]
    public sealed class Kursywa : OldInlineTextElement
    {
        #region Constructor

        public Kursywa(XElement element, Aspose.Words.LegalActBuilder builder)
            : base("kursywa", element, builder)
        {
       
        }

        #endregion Constructor

        public override DocumentElement Execute()
        {
            // When a nested italic element finds italics already on, it neither sets nor clears
            // the flag.
            bool kursywaPrzedWykonaniem = Builder.Font.Italic;
            if (!kursywaPrzedWykonaniem)
            {                
                Builder.Font.Italic = true;
            }

            ExecuteNodes();

            if (!kursywaPrzedWykonaniem)
            {
                Builder.Font.Italic = false;
            }

            return this;
        }
    }
}
