/*
 * Kinds of institution that may file a document; each member pairs a Polish Description with a
 * distinct Category code of one to three letters, from G to ORG.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace VELVENEX.Project.Bestia.Documents
{
    /// <summary>
    /// Enumerator, ktory opisuje rodzaj skladajacy dokument
    /// </summary>
    internal enum InstitutionKind
    {
        [Description("Gmina")]
        [Category("G")]
        Commune,

        [Description("Miasto na prawach powiatu")]
        [Category("M")]
        RegionalCity,


        [Description("Powiat")]
        [Category("P")]
        District,


        [Description("Województwo")]
        [Category("W")]
        State,


        [Description("Związek JST")]
        [Category("Z")]
        RelatedUnits,

        [Description("Jednostka budżetowa")]
        [Category("JB")]
        BudgetUnit,

        [Description("Zakład budżetowy")]
        [Category("ZB")]
        BudgetPlant,

        [Description("Gospodarstwo pomocnicze")]
        [Category("GP")]
        AuxiliaryHolding,

        [Description("Fundusz celowy")]
        [Category("FC")]
        SpecialPurposeFund,

        [Description("Rachunek dochodów własnych")]
        [Category("RDW")]
        OwnRevenue,

        /// <summary>
        /// The eleven members take 0 to 10 in order with no explicit values, so inserting one
        /// shifts the number of every later member.
        /// </summary>
        [Description("Organ")]
        [Category("ORG")]
        AdministrativeAuthority
    }
}
