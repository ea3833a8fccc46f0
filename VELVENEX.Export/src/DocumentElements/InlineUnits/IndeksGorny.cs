/*
 * Writes the element's child nodes in superscript. It turns superscript on only when it was off
 * and clears it afterwards only in that case. A superscript whose trimmed text is exactly ")"
 * writes nothing when it sits next to a "przypis" element under the conditions below, but
 * superscript is still switched on and off around it.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Aspose.Words;
using PropCommonShared = CommonShared;
using Solmeren.Common.LegalActXml;
using CommonShared.Attributes;

namespace VELVENEX.Export.DocumentElements.InlineUnits
{
    [ElementName("indeks-gorny")]
    public sealed class IndeksGorny : OldInlineTextElement
    {
        #region Constructor

        public IndeksGorny(XElement element, Aspose.Words.LegalActBuilder builder)
            : base("indeks-gorny", element, builder)
        {

        }

        #endregion Constructor

        public override DocumentElement Execute()
        {
            bool indeksGornyPrzedWykonaniem = Builder.Font.Superscript;
            if (!indeksGornyPrzedWykonaniem)
            {
                Builder.Font.Superscript = true;
            }

            bool executeNodes = true;
            // The ")" is skipped in three cases. First, when the previous element's local name is
            // "przypis". Second, when the parent is a "przypis" whose "odsylacz" value differs
            // from the True value. Third, when the last child of the parent's previous sibling is
            // such a "przypis". The IsNotNull checks stop each lookup chain from failing on a
            // missing parent, sibling or child.
            if (Element.Value().Trim().Equals(")"))
            {
                if (PreviousElementLocalName == "przypis" ||
                   (Parent.IsNotNull() &&
                    Parent.ElementName == "przypis" &&
                    Parent.Element.Attribute("odsylacz").Value() != FootnoteReferenceAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.BooleanValues.True)) ||
                   (Parent.IsNotNull() && Parent.Previous.IsNotNull() && Parent.Previous.ChildNodes.IsNotNull() && Parent.Previous.ChildNodes.LastOrDefault().IsNotNull() &&
                     Parent.Previous.ChildNodes.LastOrDefault().ElementName == "przypis" && Parent.Previous.ChildNodes.LastOrDefault().Element.Attribute("odsylacz").Value() != FootnoteReferenceAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.BooleanValues.True)))
                {
                    executeNodes = false;
                }
            }
            if (executeNodes)
            {
                ExecuteNodes();
            }
            if (!indeksGornyPrzedWykonaniem)
            {
                Builder.Font.Superscript = false;
            }

            return this;
        }
    }
}
