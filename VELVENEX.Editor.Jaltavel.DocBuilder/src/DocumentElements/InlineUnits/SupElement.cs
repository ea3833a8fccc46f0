/*
 * Sets superscript on the builder font around an "indeks-gorny" element's nodes. It clears the
 * flag afterwards only when it was off on entry, so nested superscript elements do not end the
 * outer one early.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits
{
    [ElementName("indeks-gorny")]
    internal class SupElement : InlineElementBase
    {
         public SupElement(XElement element, DocumentElementBuilder builder) :
            base("indeks-gorny", element, builder)
        {

        }

         public override DocumentElement Execute()
         {
             var styleSuperscript = Builder.Font.Superscript;

             if (!styleSuperscript)
             {
                 Builder.Font.Superscript = true;
             }

             ExecuteNodes();

             if (!styleSuperscript)
             {
                 Builder.Font.Superscript = false;
             }


             return this;
         }
    }
}
