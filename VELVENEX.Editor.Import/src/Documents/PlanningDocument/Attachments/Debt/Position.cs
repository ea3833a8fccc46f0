/*
 * One year's amount in a debt specification, matched by Year when rendering.
 */
namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.Debt
{
    public class Position
    {
        public int Year { get; set; }
        public float Value { get; set; }
    }
}
