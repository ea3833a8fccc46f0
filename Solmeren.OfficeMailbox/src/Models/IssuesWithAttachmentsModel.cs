/*
 * Bundles one page ID, one issue and that issue's attachment list for a view. The page ID and
 * issue are fixed at construction. Only the attachment list can be replaced later, through
 * SetAttachments.
 */
using System.Collections.Generic;
using OfficeMailboxService = Solmeren.OfficeMailbox.Services.OfficeMailboxService;

namespace Solmeren.OfficeMailbox.Models
{
    public class IssuesWithAttachmentsModel
    {
        public int PageID { get; private set; }
        public OfficeMailboxService.Issue Issue { get; private set; }
        public List<OfficeMailboxService.RequestAttachment> Attachments { get; private set; }

        public IssuesWithAttachmentsModel(int pageId, OfficeMailboxService.Issue issue, List<OfficeMailboxService.RequestAttachment> attachments)
        {
            this.PageID = pageId;
            this.Issue = issue;
            this.Attachments = attachments;
        }

        /// <summary>
        /// Stores the given list reference itself, so later changes the caller makes to that list
        /// show through Attachments. Null is accepted as is.
        /// </summary>
        public void SetAttachments(List<OfficeMailboxService.RequestAttachment> attachments)
        {
            this.Attachments = attachments;
        }
    }
}
