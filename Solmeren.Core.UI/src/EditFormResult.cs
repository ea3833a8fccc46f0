/*
 * Result of ShowEditForm; PresenterBase.SelectEntity returns on Ignore, otherwise reloads or
 * relists.
 */
namespace Solmeren.Core.UI
{
    public enum EditFormResult
    {
        Refresh,
        Ignore,
        NewEntity
    }
}
