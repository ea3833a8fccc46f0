/*
 * Handles the "do-wiadomosci" element by rendering its child nodes in order through ExecuteNodes
 * and returning itself, with no formatting of its own.
 */
using System.Xml.Linq;
using Aspose.Words;
using CommonShared;
using CommonShared.Attributes;
using CommonShared.Enumerations;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
    [ElementName("do-wiadomosci", TextAlignment.Default)]
    public sealed class DoWiadomosci : DocumentElement
    {
        public DoWiadomosci(XElement element, LegalActBuilder builder)
            : base("do-wiadomosci", element, builder)
        {
        }

        public override DocumentElement Execute() 
        {
            ExecuteNodes();
            return this;
        }
    }
}
