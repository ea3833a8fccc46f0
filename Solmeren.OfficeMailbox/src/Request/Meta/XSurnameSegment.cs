/*
 * Surname segment indices where none is -1, so an unset value equals pierwszy.
 */
namespace Solmeren.OfficeMailbox.Request.Meta
{
    public enum XSurnameSegment
    {
        none = -1,
        pierwszy,
        drugi,
        trzeci,
    }
}
