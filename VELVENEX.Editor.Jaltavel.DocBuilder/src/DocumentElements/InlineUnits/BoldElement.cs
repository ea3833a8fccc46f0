/*
 * Applies bold to the content of a "wytluszczenie" element by switching Builder.Font.Bold on and
 * off around its nodes. It leaves the flag alone when bold already comes from the paragraph style
 * or the builder font, or when the parent is an ActTitleElement. Diagnostic lines are written to
 * the console.
 */
using System;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits
{
    [ElementName("wytluszczenie")]
    internal class BoldElement : InlineElementBase
    {
        public BoldElement(XElement element, DocumentElementBuilder builder) :
            base("wytluszczenie", element, builder)
        {

        }

         public override DocumentElement Execute()
         {
             bool isTitleElement = false;

             isTitleElement = IsParentaTitleElement();

             // Both values are captured before the children run. The same three conditions decide
             // whether bold is set before and cleared after, so bold present on entry is left in
             // place.
             var styleBold = Builder.Font.Bold;

             var paragraphStyle = Builder.CurrentParagraph.ParagraphFormat.Style;

             if (!paragraphStyle.Font.Bold)
             {
                 System.Console.WriteLine("Styl nie jest BOLD dla tego paragrafu: " + paragraphStyle.Name);  
              
                 if (!styleBold && !isTitleElement)
                 {
                     Builder.Font.Bold = true;
                     System.Console.WriteLine("ustawianie Bold");  
                 }
                        
             }

             ExecuteNodes();

             if (!paragraphStyle.Font.Bold && !styleBold && !isTitleElement) 
             {
                 Builder.Font.Bold = false;
                 System.Console.WriteLine("ustawianie Bold Koniec");
             }


             return this;
         }

         /// <summary>
         /// Only the immediate parent is checked; a title element further up the tree does not
         /// count.
         /// </summary>
         private bool IsParentaTitleElement()
         {
             if (Parent != null && Parent is ActTitleElement)
             {
                 return true;
             }

             return false;
         }

         
    }
}
