/*
 * Three choices returned by IEditFormView.DisplayDirtyObjectWarningMessage: save then close,
 * close, or cancel.
 */
namespace Solmeren.Core.UI
{
    public enum DirtyObjectCloseResult
    {
        SaveAndClose,
        Close,
        Cancel
    }
}
