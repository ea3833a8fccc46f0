/*
 * Registers under the name "zalaczniki" and, when executed, passes its children to
 * ExecuteElements, then returns itself for the caller.
 */
using System.Xml.Linq;
using CommonShared.Attributes;
using CommonShared.Enumerations;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
    /// <summary>
    /// Container for the attachments: renders every child element in order.
    /// </summary>
    [ElementName("zalaczniki", CommonShared.Enumerations.TextAlignment.Default)]
    public sealed class Zalaczniki : DocumentElement
    {
        public Zalaczniki(XElement element, Aspose.Words.LegalActBuilder builder)
            : base("zalaczniki", element, builder)
        { }

        public override DocumentElement Execute()
        {
            // No names are passed, so, unlike the descriptive attachment's call, no child kind
            // such as tytul, nazwa or do-aktu is left out.
            ExecuteElements();
            return this;
        }
    }
}
