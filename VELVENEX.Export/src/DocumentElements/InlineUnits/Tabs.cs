/*
 * Handles the "tabs" container by running ExecuteElements on its content. It sets no font or
 * paragraph state of its own.
 */
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using CommonShared.Attributes;
using PropCommonShared = CommonShared;

namespace VELVENEX.Export.DocumentElements.InlineUnits
{
    [ElementName("tabs")]
    public sealed class Tabs : InlineTextElement
    {
        public Tabs(XElement element, Aspose.Words.LegalActBuilder builder)
            : base("tabs", element, builder)
        {
        }

        public override DocumentElement Execute()
        {
            ExecuteElements();
            return this;
        }
    }
}
