namespace Solmeren.OfficeMailbox.Request.Content
{
    using Solmeren.Common.Enumerations.LegalAct;
    using Solmeren.OfficeMailbox.Request.Meta;

    /// <summary>
    /// The format decides how an attachment is handled. XmlRequest uses ZIPX and ZIP, and
    /// WithdrawalRequest uses Other.
    /// </summary>
    public enum XAttachmentFormat
    {
        ZIPX,
        ZIP,
        NonXmlMain,
        NonXmlAttachment,
        Other,
    }

    /// <summary>
    /// URI means the attachment refers to a file path, and base64 means the data is embedded in the
    /// request.
    /// </summary>
    public enum XAttachmentEncoding
    {
        URI,
        base64,
    }
}
