namespace VELVENEX.Project.Bestia.Documents
{
    /// <summary>
    /// Rozbicie pozycji: element Rozbicie niesie te same dane co pozycja.
    /// </summary>
    internal class PositionExtension : PlanningDocumentPosition
    {
    }
}
