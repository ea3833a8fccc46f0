/*
 * Kinds of budget document; each member pairs a Polish Description label with a Category that is
 * the same label without spaces or Polish letters, such as ProjektBudzetu.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace VELVENEX.Project.Bestia.Documents
{
    internal enum DocumentCategory
    {
        [Description("Projekt budżetu")]
        [Category("ProjektBudzetu")]
        BudgetProject,

        [Description("Autopoprawka")]
        [Category("Autopoprawka")]
        AutoFix,

        [Description("Uchwała budżetowa")]
        [Category("UchwalaBudzetowa")]
        BudgetResolution,

        [Description("Uchwała zmieniająca")]
        [Category("UchwalaZmieniajaca")]
        ResolutionAmending,

        [Description("Układ wykonawczy")]
        [Category("UkladWykonawczy")]
        ExecutionSystem,

        [Description("Zarządzenie zmieniające budżet")]
        [Category("ZarzadzenieZmieniajaceBudzet")]
        BudgetResolutionAmending,

        [Description("Plan finansowy")]
        [Category("PlanFinansowy")]
        FinancialPlan,

        /// <summary>
        /// None is fixed at 100, apart from the 0 to 6 run, so default(DocumentCategory) is
        /// BudgetProject, not None.
        /// </summary>
        [Description("None")]
        [Category("None")]
        None = 100
    }
}
