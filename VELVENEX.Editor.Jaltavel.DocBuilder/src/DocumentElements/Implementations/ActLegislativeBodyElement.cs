/*
 * Writes the "organ-wydajacy" element with a style chosen from the act metadata type. It then runs
 * its nodes and the debug style notification, in that order, and returns true from
 * AddNewParagraph.
 */
using System;
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations
{
    [ElementName("organ-wydajacy")]
    internal class ActLegislativeBodyElement : DocumentElement
    {
        public ActLegislativeBodyElement(XElement xmlElement, DocumentElementBuilder builder)
            : base("organ-wydajacy", xmlElement, builder)
        {
        }

        public override JaltavelStyles GetStyle()
        {

          // The comparison is an exact, case-sensitive string match, so only the type
          // "obwieszczenie" selects the announcement style. Any other value, including a different
          // casing, falls to the act-type style.
          if(Builder.ActMetadata.Type == "obwieszczenie"){
            return JaltavelStyles.Style_176_TEKST_OBWIESZCZENIE_NAZWA_ORGANU_WYDAJĄCEGO_OTJ;
          }

          return JaltavelStyles.Style_004_OZN_RODZ_AKTU_ustawa_lub_rozporzadzenie_organ_wydający;
        }

        public override DocumentElement Execute()
        {
            ExecuteNodes();
            DebugStyleNotificationExecute();
            return this;
        }

        public override bool AddNewParagraph()
        {
            return true;
        }
    }
}
