/*
 * Holds the optional attachments of a planning document and fills them from the children of one
 * XML element. Load looks for each known child by name, creates the matching attachment object,
 * lets it read its own subtree and stores it in a property. The string constants serve both as
 * those child names and as the property-grid categories of the properties. HasAttachments lets the
 * project builder decide whether to emit a zalaczniki section, and the builder then reads the
 * typed properties one by one.
 */
using System.ComponentModel;
using System.Xml.Linq;

namespace VELVENEX.Project.Bestia.Documents
{
    /// <summary>
    /// Załączniki dokumentu BESTIA
    /// </summary>
    internal class PlanningDocumentAttachments : PlanningElement
    {
        /// <summary>
        /// Each constant is the name of a child element that Load looks up and also the Category of
        /// the matching property, so renaming one changes both the XML the loader expects and the
        /// grouping shown in a property grid.
        /// </summary>
        public const string Dochody = "Dochody";

        public const string Wydatki = "Wydatki";

        public const string Przychody = "Przychody";

        public const string Rozchody = "Rozchody";

        public const string Tekst = "Tekst";

        public const string WPI = "WPI";

        public const string CzescRegulacyjna = "CzescRegulacyjna";

        public const string PlanFinansowyDochodowNaZadaniaZlecone = "PlanFinansowyDochodowNaZadaniaZlecone";

        public const string PlanFinansowyWydatkowNaZadaniaZlecone = "PlanFinansowyWydatkowNaZadaniaZlecone";

        public const string PrognozaDlugu = "PrognozaDlugu";

        public const string WydatkiUnijne = "WydatkiUnijne";

        /// <summary>
        /// Plan dochodów
        /// </summary>
        [Category(Dochody)]
        [Description("Plan dochodów")]
        public RevenuePlanAttachment RevenuePlan { get; set; }

        /// <summary>
        /// Plan wydatków
        /// </summary>
        [Category(Wydatki)]
        [Description("Plan wydatów")]
        public OutgoesPlanAttachment OutgoesPlan { get; set; }

        /// <summary>
        /// Plan przychodów
        /// </summary>
        [Description("Plan przychodów")]
        [Category(Przychody)]
        public IncomePlanAttachment IncomePlan { get; set; }

        /// <summary>
        /// Plan rozchodów
        /// </summary>
        [Description("Plan rozchodów")]
        [Category(Rozchody)]
        public UsesPlanAttachment UsesPlan { get; set; }

        /// <summary>
        /// Tekst
        /// </summary>
        [Description("Tekst")]
        [Category(Tekst)]
        public RtfAttachment Text { get; set; }

        /// <summary>
        /// Wieloletni plan inwestycyjny
        /// </summary>
        [Description("Wieloletni plan inwestycyjny")]
        [Category(WPI)]
        public MultiAnnualInvestmentPlanAttachment MultiAnnualInvestmentPlan { get; set; }

        /// <summary>
        /// Część regulacyjna
        /// </summary>
        [Category(CzescRegulacyjna)]
        [Description("Część regulacyjna")]
        public string RegularPart { get; set; }

        /// <summary>
        /// Plan finansowy dochodów na zadania zlecone
        /// </summary>
        [Description("Plan dochodów na zadania zlecone")]
        [Category(PlanFinansowyDochodowNaZadaniaZlecone)]
        public FinancialPlanOfRevenueToTaskAssignedAttachment FinancialPlanOfRevenueToTaskAssigned { get; set; }

        /// <summary>
        /// Plan finansowy wydatków na zadania zlecone
        /// </summary>
        [Description("Plan wydatków na zadania zlecone")]
        [Category(PlanFinansowyWydatkowNaZadaniaZlecone)]
        public FinancialPlanOfOutgoesToTaskAssignedAttachment FinancialPlanOfOutgoesToTaskAssigned { get; set; }

        /// <summary>
        /// Prognazo długu
        /// </summary>
        [Description("Prognoza długu")]
        [Category(PrognozaDlugu)]
        public DebitForecastAttachment DebitForecast { get; set; }

        /// <summary>
        /// Wydatki unijne
        /// </summary>
        [Description("Wydatki unijne")]
        [Category(WydatkiUnijne)]
        public EUOutgoesPlanAttachment EUOutgoesPlan { get; set; }

        /// <summary>
        /// Declared after the other constants but used the same way: Load reads the
        /// InvestmentExpenditure attachment from the child element of this name.
        /// </summary>
        public const string WydatkiInwestycyjne = "WydatkiInwestycyjne";

        /// <summary>
        /// Wydatki inwestycyjne
        /// </summary>
        [Category(WydatkiInwestycyjne)]
        [Description("Wydatki inwestycyjne")]
        public InvestmentExpenditureAttachment InvestmentExpenditure { get; set; }

        /// <summary>
        /// Czy dodano jakikolwiek załącznik
        /// </summary>
        public bool HasAttachments
        {
            get
            {
                // True when at least one of the twelve attachment properties is non-null. On a
                // freshly loaded object this means a matching child was found, except for
                // RegularPart, which is assigned from GetStringValue without a presence check and
                // so counts whenever that helper returns a non-null value.
                return DebitForecast != null ||
                EUOutgoesPlan != null ||
                FinancialPlanOfOutgoesToTaskAssigned != null ||
                FinancialPlanOfRevenueToTaskAssigned != null ||
                IncomePlan != null ||
                InvestmentExpenditure != null ||
                MultiAnnualInvestmentPlan != null ||
                OutgoesPlan != null ||
                RegularPart != null ||
                RevenuePlan != null ||
                Text != null ||
                UsesPlan != null;
            }
        }

        /// <summary>
        /// Fills the properties from the children of element, where every child is optional and a
        /// missing one leaves its property as it was, which is null on a new instance. The checks
        /// are independent of each other, so their order does not change the result. Calling Load
        /// again replaces only the properties whose child is present.
        /// </summary>
        public override PlanningElement Load(XElement element)
        {
            if (element.VELVENEX_HasElement(PrognozaDlugu))
            {
                DebitForecast = new DebitForecastAttachment().Load(element.VELVENEX_GetElement(PrognozaDlugu)) as DebitForecastAttachment;
            }

            if (element.VELVENEX_HasElement(WydatkiUnijne))
            {
                EUOutgoesPlan = new EUOutgoesPlanAttachment().Load(element.VELVENEX_GetElement(WydatkiUnijne)) as EUOutgoesPlanAttachment;
            }

            // Outgoes and revenue plans for commissioned tasks use separate child names and
            // separate types; swapping the two constants here would swap the loaded attachments.
            if (element.VELVENEX_HasElement(PlanFinansowyWydatkowNaZadaniaZlecone))
            {
                FinancialPlanOfOutgoesToTaskAssigned = new FinancialPlanOfOutgoesToTaskAssignedAttachment().Load(element.VELVENEX_GetElement(PlanFinansowyWydatkowNaZadaniaZlecone)) as FinancialPlanOfOutgoesToTaskAssignedAttachment;
            }

            if (element.VELVENEX_HasElement(PlanFinansowyDochodowNaZadaniaZlecone))
            {
                FinancialPlanOfRevenueToTaskAssigned = new FinancialPlanOfRevenueToTaskAssignedAttachment().Load(element.VELVENEX_GetElement(PlanFinansowyDochodowNaZadaniaZlecone)) as FinancialPlanOfRevenueToTaskAssignedAttachment;
            }

            if (element.VELVENEX_HasElement(Przychody))
            {
                IncomePlan = new IncomePlanAttachment().Load(element.VELVENEX_GetElement(Przychody)) as IncomePlanAttachment;
            }

            if (element.VELVENEX_HasElement(WydatkiInwestycyjne))
            {
                InvestmentExpenditure = new InvestmentExpenditureAttachment().Load(element.VELVENEX_GetElement(WydatkiInwestycyjne)) as InvestmentExpenditureAttachment;
            }

            if (element.VELVENEX_HasElement(WPI))
            {
                MultiAnnualInvestmentPlan = new MultiAnnualInvestmentPlanAttachment().Load(element.VELVENEX_GetElement(WPI)) as MultiAnnualInvestmentPlanAttachment;
            }

            if (element.VELVENEX_HasElement(Wydatki))
            {
                OutgoesPlan = new OutgoesPlanAttachment().Load(element.VELVENEX_GetElement(Wydatki)) as OutgoesPlanAttachment;
            }

            // Unlike the others, the regulatory part is a plain string rather than an attachment
            // object, and it is read unconditionally instead of behind a VELVENEX_HasElement
            // check.
            RegularPart = GetStringValue(CzescRegulacyjna, element);

            if (element.VELVENEX_HasElement(Dochody))
            {
                RevenuePlan = new RevenuePlanAttachment().Load(element.VELVENEX_GetElement(Dochody)) as RevenuePlanAttachment;
            }

            if (element.VELVENEX_HasElement(Tekst))
            {
                // The Tekst child is loaded into an RtfAttachment, not into a position-based
                // attachment.
                Text = new RtfAttachment().Load(element.VELVENEX_GetElement(Tekst)) as RtfAttachment;
            }

            if (element.VELVENEX_HasElement(Rozchody))
            {
                UsesPlan = new UsesPlanAttachment().Load(element.VELVENEX_GetElement(Rozchody)) as UsesPlanAttachment;
            }

            // Returns the same instance so a caller can create and load in one expression, as
            // PlanningDocument.Load does with new PlanningDocumentAttachments().Load(...).
            return this;
        }
    }
}
