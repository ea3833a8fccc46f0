/*
 * Surrounds inline text with spaces. A space is written before the element's nodes unless the last
 * run already is one. Another is written after, unless nothing follows or the next node starts
 * with ")", ".", "," or ";".
 */
using Solmeren.Common.LegalActXml;
using Aspose.Words;
using CommonShared;
using System.Xml.Linq;
using Solmeren.Common;
using System;

namespace VELVENEX.Export.DocumentElements
{
    /// <summary>
    /// Element wyliczeniowy
    /// </summary>
    public abstract class OldInlineTextElement : InlineTextElement
    {
        public OldInlineTextElement(string elementName, XElement element, LegalActBuilder builder) :
            base(elementName, element, builder)
        {
                
        }

        public override void ExecuteNodes()
        {
            if (!PrevoiusRunIsSpace())
            {
                Builder.WriteSpace(selectHistorical:true);
            }

            base.ExecuteNodes();

            if (Element.NextNode.IsNotNull() && !NextNodeStartWithBracketDotOrOther())
            {
                Builder.WriteSpace(selectHistorical: true);
            }
        }
    }
}
