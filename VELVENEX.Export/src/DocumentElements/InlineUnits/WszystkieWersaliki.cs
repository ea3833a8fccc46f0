/*
 * Writes the children of a "wszystkie-wersaliki" element in capitals: Execute turns the builder's
 * AllCaps on, renders the nodes through ExecuteNodes, and turns it off in a finally block, so this
 * happens even after an exception.
 */
namespace VELVENEX.Export.DocumentElements.InlineUnits
{
    using Solmeren.Common.LegalActXml;
    using CommonShared.Attributes;
    using System.Xml.Linq;
    using Aspose.Words;

    [ElementName("wszystkie-wersaliki", CommonShared.Enumerations.TextAlignment.None)]
    public sealed class WszystkieWersaliki : InlineTextElement
    {
        public WszystkieWersaliki(XElement element, LegalActBuilder builder) : base("fragment", element, builder)
        {
        }

        public override DocumentElement Execute()
        {
            try
            {
                base.Builder.Font.AllCaps = true;
                this.ExecuteNodes();
            }
            finally
            {
                base.Builder.Font.AllCaps = false;
            }
            return this;
        }
    }
}
