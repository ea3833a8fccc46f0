/*
 * Turns on all caps for a "wszystkie-wersaliki" element's nodes. The finally block sets AllCaps to
 * false on every exit, including exceptions, whatever its value was on entry.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits
{
    [ElementName("wszystkie-wersaliki")]
    internal class WszystkieWersaliki : InlineElementBase
    {
         public WszystkieWersaliki(XElement element, DocumentElementBuilder builder) :
            base("wszystkie-wersaliki", element, builder)
        {

        }

         public override DocumentElement Execute()
         {
             try
             { 
                 Builder.Font.AllCaps = true;
                 ExecuteNodes();
             }
             finally
             {
                 Builder.Font.AllCaps = false; 
             }

             return this;
         }
    }
}
