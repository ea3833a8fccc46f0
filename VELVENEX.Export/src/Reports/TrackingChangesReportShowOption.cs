/*
 * Choices for a tracking-changes report: do not show it, show it in an internal window, or open it
 * in Word.
 */
namespace VELVENEX.Export.Reports
{
    public enum TrackingChangesReportShowOption
    {
        DontShow,
        InternalWindow,
        OpenInWord,
    }
}
