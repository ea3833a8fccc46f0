/*
 * Extends the report part builder with two settable header text lines.
 */
namespace VELVENEX.Export.Reports
{
    public interface IHeaderReportPartBuilder : IReportPartBuilder
    {
        string HeaderFirstLine { get; set; }
        string HeaderSecondLine { get; set; }
    }
}
