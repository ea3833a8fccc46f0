/*
 * Eleven unit kinds, each tagged with a short Category code (G, M, P, W, Z, JB, ZB, GP, FC, RDW,
 * ORG) and a Polish Description label.
 */
namespace VELVENEX.Editor.Import.Budget.Documents
{
    /// <summary>
    /// Members take implicit values 0 to 10 in declaration order, so inserting or reordering
    /// members changes the number of every later member.
    /// </summary>
    public enum UnitType {

        [System.ComponentModel.Category("G")]
        [System.ComponentModel.Description("Gmina")]
        Commune,

        /// <summary>
        /// Attribute order differs on some members but has no effect; every member carries both
        /// attributes.
        /// </summary>
        [System.ComponentModel.Description("Miasto na prawach powiatu")]
        [System.ComponentModel.Category("M")]
        RegionalCity,

        [System.ComponentModel.Category("P")]
        [System.ComponentModel.Description("Powiat")]
        District,

        [System.ComponentModel.Category("W")]
        [System.ComponentModel.Description("Województwo")]
        State,

        [System.ComponentModel.Category("Z")]
        [System.ComponentModel.Description("Związek JST")]
        RelatedUnits,

        [System.ComponentModel.Category("JB")]
        [System.ComponentModel.Description("Jednostka budżetowa")]
        BudgetUnit,

        [System.ComponentModel.Description("Zakład budżetowy")]
        [System.ComponentModel.Category("ZB")]
        BudgetPlant,

        [System.ComponentModel.Category("GP")]
        [System.ComponentModel.Description("Gospodarstwo pomocnicze")]
        AuxiliaryHolding,

        [System.ComponentModel.Category("FC")]
        [System.ComponentModel.Description("Fundusz celowy")]
        SpecialPurposeFund,

        [System.ComponentModel.Category("RDW")]
        [System.ComponentModel.Description("Rachunek dochodów własnych")]
        OwnRevenue,

        [System.ComponentModel.Description("Organ")]
        [System.ComponentModel.Category("ORG")]
        AdministrativeAuthority,
    }
}
