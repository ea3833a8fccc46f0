/*
 * Defines the request variant for legal acts sent without an XML act. It supplies the description
 * text and the symbol, and fills the content's attachment list from the given acts' files.
 */
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Request.Meta;
using System.IO;
using Solmeren.OfficeMailbox.Request.Content;

namespace Solmeren.OfficeMailbox.Request
{
    public sealed class NonXmlRequest : BaseRequest
    {
        protected override string DocumentDescriptionDescription
        {
            get { return "Wniosek o ogłoszenie aktów w dzienniku urzędowym województwa (brak aktu XML)"; }
        }

        public override string Symbol
        {    
            get { return NONXML_REQUEST_SYMBOL; }
        }

        protected override void GenerateAttachments(ILegalActInfo[] legalActs)
        {
            // With no acts, Content.Attachments is left as it was; otherwise it is replaced by a
            // new list before any file is added.
            if (legalActs.Length > 0)
            {
                this.Content.Attachments = new XAttachments();
                foreach (ILegalActInfo legalAct in legalActs)
                {
                    // akt główny
                    if (legalAct.MainFile != null)
                    {
                        // The main file is added whenever it is set, without the on-disk check
                        // applied to attachments.
                        this.AddAttachmentToContent(legalAct, XAttachmentFormat.NonXmlMain, legalAct.MainFile);
                    }

                    // załączniki
                    foreach (ILegalActFileInfo attachment in legalAct.Attachments)
                    {
                        // Attachment files missing from disk are skipped silently.
                        if (File.Exists(attachment.FilePath))
                        {
                            this.AddAttachmentToContent(legalAct, XAttachmentFormat.NonXmlAttachment, attachment);
                        }
                    }
                }
            }
        }
    }
}
