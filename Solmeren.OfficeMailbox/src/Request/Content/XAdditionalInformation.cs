/*
 * Names the additional-information list as an InformacjeDodatkowe container of Informacja items,
 * with all writing and reading done by the shared string-container base.
 */
namespace Solmeren.OfficeMailbox.Request.Content
{
    using Solmeren.OfficeMailbox.Request;

    public class XAdditionalInformation : XStringContainer
    {
        protected override string ContainerName
        {
            get
            {
                // Read back by XDocumentContent under the same name; items are added through the
                // inherited Data list.
                return "InformacjeDodatkowe";
            }
        }

        protected override string ItemName
        {
            get
            {
                return "Informacja";
            }
        }
    }
}
