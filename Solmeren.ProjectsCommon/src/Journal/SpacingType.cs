/*
 * Lists three text spacing modes with Polish display names; values are implicit, so Normal is 0
 * and is the default.
 */
namespace Solmeren.ProjectsCommon.Journal
{
    public enum SpacingType
    {
        [System.ComponentModel.Description("Normalne")]
        Normal,

        [System.ComponentModel.Description("Zagęszczone")]
        Concentrated,

        [System.ComponentModel.Description("Rozstrzelone")]
        Split
    }
}
