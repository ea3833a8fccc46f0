/*
 * Access-level values for request metadata, numbered from zero in declared order.
 */
namespace Solmeren.OfficeMailbox.Request.Meta
{
    public enum XAccessKind
    {
        wszystko,
        metadane,
        niedostepne
    }
}
