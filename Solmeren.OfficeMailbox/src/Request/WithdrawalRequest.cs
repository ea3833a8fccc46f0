namespace Solmeren.OfficeMailbox.Request
{
    using System;

    using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
    using Solmeren.OfficeMailbox.Request.Content;

    /// <summary>
    /// Represents the request to withdraw legal acts from publication.
    /// </summary>
    public sealed class WithdrawalRequest : BaseRequest
    {
        /// <summary>
        /// Gets the category kind of the request
        /// </summary>
        protected override string DocumentCategoryKind
        {
            // This text is identical to DocumentDescriptionDescription, so a change to one should
            // usually be made to the other as well.
            get { return "WNIOSEK O WYCOFANIE AKTU NORMATYWNEGO / INNEGO AKTU PRZEKAZANEGO DO OGŁOSZENIA W WOJEWÓDZKIM DZIENNIKU URZĘDOWYM"; }
        }

        /// <summary>
        /// Gets the description of the request
        /// </summary>
        protected override string DocumentDescriptionDescription
        {
            get { return "WNIOSEK O WYCOFANIE AKTU NORMATYWNEGO / INNEGO AKTU PRZEKAZANEGO DO OGŁOSZENIA W WOJEWÓDZKIM DZIENNIKU URZĘDOWYM"; }
        }

        /// <summary>
        /// Gets the information text of the request content
        /// </summary>
        protected override string DocumentContentInformation
        {
            get
            {
                // Environment.NewLine splits the text into three lines. The final sentence ends
                // with a colon because the listed acts follow it.
                return "Dotyczy:" + Environment.NewLine
                       + "Wycofania aktu normatywnego / innego aktu przekazanego do ogłoszenia w wojewódzkim dzienniku urzędowym."
                       + Environment.NewLine
                       + "Niniejszym wycofuję niżej wymieniony akt normatywny / inny akt prawny z ogłoszenia w wojewódzkim dzienniku urzędowym:";
            }
        }

        /// <summary>
        /// Gets the statement of the request content
        /// </summary>
        protected override string DocumentContentStatement
        {
            // The withdrawal request has no statement text, so an empty string is returned.
            get { return string.Empty; }
        }

        public override string Symbol
        {
            get { return WITHDRAWAL_REQUEST_SYMBOL; }
        }

        /// <summary>
        /// Generates attachments for the request.
        /// </summary>
        /// <param name="legalActs">Specifies the legal acts details.</param>
        protected override void GenerateAttachments(ILegalActInfo[] legalActs)
        {
            // Unlike XmlRequest, this method does not check that the file exists and does not look
            // at its extension. Every act's main file is added with the Other format.
            foreach (var legalAct in legalActs)
            {
                AddAttachmentToContent(legalAct, XAttachmentFormat.Other, legalAct.MainFile);
            }
        }
    }
}
