/*
 * Budget part kinds with matching Polish Description and Category text; None is pinned to 100, so
 * default(BudgetPart) is Communal, not None.
 */
using System.ComponentModel;

namespace VELVENEX.Project.Bestia.Documents
{
    /// <summary>
    /// Typ transferu dochodów i wydatków
    /// </summary>
    internal enum BudgetPart
    {
        [Description("Gminna")]
        [Category("Gminna")]
        Communal,

        [Description("Powiatowa")]
        [Category("Powiatowa")]
        Regional,

        [Description("None")]
        [Category("None")]
        None = 100
    }
}
