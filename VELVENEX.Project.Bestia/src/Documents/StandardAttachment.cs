/*
 * Reads position rows from XML and gives each budget attachment kind its own type.
 * StandardAttachment.Load turns every child named Pozycja into a PlanningDocumentPosition. The
 * empty subclasses differ only in their Description attribute, which the document controller reads
 * from the runtime type to build the attachment title.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Project.Bestia.Documents
{
    /// <summary>
    /// Załącznik z pozycjami
    /// </summary>
    internal class StandardAttachment : PlanningElement
    {
        public const string Pozycja = "Pozycja";

        /// <summary>
        /// Created together with the instance and exposed without a setter, so Positions is never
        /// null and callers can only add to it.
        /// </summary>
        private Collection<PlanningDocumentPosition> m_Positions = new Collection<PlanningDocumentPosition>();

        /// <summary>
        /// Pozycje dochodów
        /// </summary>
        [Description(Pozycja)]
        [Category(Pozycja)]
        public Collection<PlanningDocumentPosition> Positions
        {
            get { return m_Positions; }
        }

        public override PlanningElement Load(XElement element)
        {
            // Children are matched by local name only, so a namespace on Pozycja does not affect
            // the match, and other children are ignored. Positions are added in document order.
            // Load appends without clearing, so loading twice into one instance adds each position
            // twice.
            var p = from xe in element.Elements()
                    where xe.Name.LocalName == Pozycja
                    select xe;

            if (p.Count() > 0)
            {
                foreach (var p1 in p)
                {
                    Positions.Add(new PlanningDocumentPosition().Load(p1) as PlanningDocumentPosition);
                }
            }

            // Returns the same instance, so callers that create and load in one expression, such
            // as PlanningDocumentAttachments.Load, get the filled object back from the cast.
            return this;
        }
    }

    /// <summary>
    /// Plan dochodów
    /// </summary>
    [Description("Plan dochodów")]
    internal class RevenuePlanAttachment : StandardAttachment { }

    /// <summary>
    /// Plan wydatów
    /// </summary>
    [Description("Plan wydatków")]
    internal class OutgoesPlanAttachment : StandardAttachment { }

    /// <summary>
    /// Plan przychodów
    /// </summary>
    [Description("Plan przychodów")]
    internal class IncomePlanAttachment : StandardAttachment { }

    /// <summary>
    /// Plan rozchodów
    /// </summary>
    [Description("Plan rozchodów")]
    internal class UsesPlanAttachment : StandardAttachment { }

    /// <summary>
    /// Wieloletni plan inwestycyjny
    /// </summary>
    [Description("Wieloletni plan inwestycyjny")]
    internal class MultiAnnualInvestmentPlanAttachment : ExtendedAttachment { }

    /// <summary>
    /// Plan finansowy dochodów zadań zleconych
    /// </summary>
    [Description("Plan dochodów na zadania zlecone")]
    internal class FinancialPlanOfRevenueToTaskAssignedAttachment : StandardAttachment { }

    /// <summary>
    /// Plan finansowy wydatków zadań zleconych
    /// </summary>
    [Description("Plan wydatków na zadania zlecone")]
    internal class FinancialPlanOfOutgoesToTaskAssignedAttachment : StandardAttachment { }

    /// <summary>
    /// Wydatki unijne
    /// </summary>
    [Description("Wydatki pokrywane z środków pochodzących z funduszy strukturalnych i Funduszu Spójności")]
    internal class EUOutgoesPlanAttachment : ExtendedAttachment { }

    /// <summary>
    /// Wydatki inwestycyjne
    /// </summary>
    [Description("Załącznik inwestycyjny")]
    internal class InvestmentExpenditureAttachment : StandardAttachment { }
}
