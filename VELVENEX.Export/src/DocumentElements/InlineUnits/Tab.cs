/*
 * Handles a "tab" element. With a non-zero "pozycja", it adds a tab stop to the current paragraph
 * and writes no text; otherwise it writes a tab character.
 */
using System;
using Aspose.Words;
using PropCommonShared = CommonShared;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using CommonShared.Attributes;

namespace VELVENEX.Export.DocumentElements.InlineUnits
{
    [ElementName("tab")]
    public sealed class Tab : InlineTextElement
    {
        #region Constructor

        public Tab(XElement element, Aspose.Words.LegalActBuilder builder)
            : base("tab", element, builder)
        {
            
        }

        #endregion Constructor

        public override DocumentElement Execute()
        {
            // An element with attributes whose position reads as 0 falls back to a plain tab
            // character, the same as an element with no attributes.
            if (Element.HasAttributes)
            {
                double position = Element.Attribute("pozycja").Value().ToDouble(0);
                if (position != 0)
                {
                    // The alignment defaults to left, and only the center and right justification
                    // values change it. The stop is added at the given position with no leader.
                    TabAlignment alignment = TabAlignment.Left;
                    string alignAttribute = Element.Attribute("wyrownanie").Value();

                    if (alignAttribute.IsNotNullOrEmpty())
                    {
                        if (alignAttribute == HorizontalJustificationAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.HorizontalJustificationValues.Center))
                        {
                            alignment = TabAlignment.Center;
                        }
                        else if (alignAttribute == HorizontalJustificationAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.HorizontalJustificationValues.Right))
                        {
                            alignment = TabAlignment.Right;
                        }
                    }
                    
                    Builder.CurrentParagraph.ParagraphFormat.TabStops.Add(position, alignment, TabLeader.None);
                }
                else
                {
                    Builder.Write('\t'.ToString());
                }
            }
            else
            {
                Builder.Write('\t'.ToString());
            }
            return this;
        }
    }
}
