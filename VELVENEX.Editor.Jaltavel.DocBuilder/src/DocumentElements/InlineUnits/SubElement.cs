/*
 * Sets subscript on the builder font around an "indeks-dolny" element's nodes. It clears the flag
 * afterwards only if it was off on entry, so a nested subscript leaves the enclosing one active.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits
{
    [ElementName("indeks-dolny")]
    internal class SubElement : InlineElementBase
    {
        public SubElement(XElement element, DocumentElementBuilder builder) :
            base("indeks-dolny", element, builder)
        {

        }

         public override DocumentElement Execute()
         {
             var styleSubscript = Builder.Font.Subscript;

             if (!styleSubscript)
             {
                 Builder.Font.Subscript = true;
             }

             ExecuteNodes();

             if (!styleSubscript)
             {
                 Builder.Font.Subscript = false;
             }

             return this;
         }
    }
}
