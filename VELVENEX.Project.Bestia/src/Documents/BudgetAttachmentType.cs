using System;
using System.ComponentModel;

namespace VELVENEX.Project.Bestia.Documents
{
    /// <summary>
    /// Enum stanowiący o rodzaju adnotacji
    /// np. Plan Dochodów, Plan Wydatków
    /// </summary>
    internal enum BudgetAttachmentType
    {
        /// <summary>
        /// Wyciąg z Planu Dochodów
        /// </summary>
        [Description("Plan dochodów")]
        RevenuePlan,

        /// <summary>
        /// Wyciąg z Planu Wydatków
        /// </summary>
        [Description("Plan wydatów")]
        OutgoesPlan,

        /// <summary>
        /// Wyciąg z Planu Przychodów
        /// </summary>
        [Description("Plan przychodów")]
        IncomePlan,

        /// <summary>
        /// Wyciąg z Planu Rozchodów
        /// </summary>
        [Description("Plan rozchodów")]
        UsesPlan,

        /// <summary>
        /// Wyciąg z Planu Dochodów na zadania zlecone
        /// </summary>
        [Description("Plan dochodów na zadania zlecone")]
        FinancialPlanOfRevenueToTaskAssigned,

        /// <summary>
        /// Wyciąg z Planu Wydatków na zadania zlecone
        /// </summary>
        [Description("Plan wydatków na zadania zlecone")]
        FinancialPlanOfOutgoesToTaskAssigned
    }
}
