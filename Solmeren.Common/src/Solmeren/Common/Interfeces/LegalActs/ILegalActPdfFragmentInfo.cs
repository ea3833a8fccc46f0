namespace Solmeren.Common.Interfeces.LegalActs
{
    /// <summary>
    /// One part of a legal act already printed to PDF, handed to the merge of the act's PDF
    /// parts. A part with a binary attachment name or title gets that header or title stamped
    /// on its pages before the merge.
    /// </summary>
    public interface ILegalActPdfFragmentInfo
    {
        /// <summary>
        /// Path of the part's PDF file.
        /// </summary>
        string PdfFilePath { get; }

        /// <summary>
        /// Name of the binary attachment the part shows, empty for other parts.
        /// </summary>
        string BinaryAttachmentName { get; }

        /// <summary>
        /// Title of the binary attachment the part shows, empty for other parts.
        /// </summary>
        string BinaryAttachmentTitle { get; }
    }
}
