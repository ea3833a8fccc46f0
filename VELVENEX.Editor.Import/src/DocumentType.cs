/*
 * Document kinds; UNKNOWN is first, so it is the enum's default value.
 */
namespace VELVENEX.Editor.Import.Budget
{
    public enum DocumentType
    {
        UNKNOWN,
        PLANNING_DOCUMENT,
        REPORT,
    }
}
