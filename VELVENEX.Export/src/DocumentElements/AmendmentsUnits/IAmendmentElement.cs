/*
 * Lets an amendment element expose its ElementFormatting through a read-only property.
 */
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Export.DocumentElements.AmendmentsUnits
{
    public interface IAmendmentElement
    {
        ElementFormatting AmendmentElementFormatting { get; }
    }
}
