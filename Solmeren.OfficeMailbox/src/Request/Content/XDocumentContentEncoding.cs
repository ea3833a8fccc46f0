/*
 * Lists the encodings a request's document content can declare.
 */
namespace Solmeren.OfficeMailbox.Request.Content
{
    public enum XDocumentContentEncoding
    {
        base64,
        URI,
        XML
    }
}
