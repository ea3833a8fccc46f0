/*
 * Kinds of request document content, with none as the zero default.
 */
namespace Solmeren.OfficeMailbox.Request.Content
{
    public enum XDocumentContentKind
    {
        none,
        decyzja,
        wniosek,
        pismo,
        inny,
    }
}
