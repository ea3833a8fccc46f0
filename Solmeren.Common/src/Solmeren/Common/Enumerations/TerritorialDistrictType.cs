/*
 * Names kinds of territorial unit, each with a readable Description label and an explicit number,
 * so reordering the members leaves their stored values unchanged.
 */
namespace Solmeren.Common.Enumerations
{
    using System.ComponentModel;

    /// <summary>
    /// Numbering starts at 1, so a zero value falls outside every named member.
    /// </summary>
    public enum TerritorialDistrictType
    {
        [Description("Gmina wiejska")]
        Parish = 1,

        [Description("Gmina miejska")]
        Municipality = 2,

        [Description("Miasto i gmina")]
        TownAndCommune = 3,

        [Description("Miasto na prawach powiatu")]
        DistrictTown = 4,

        [Description("Powiat")]
        District = 5,

        [Description("Województwo samorządowe")]
        Province = 6,

        [Description("Wojewoda")]
        Governor = 7,

        /// <summary>
        /// Other is 8 but not the highest value, since the capital city's member follows it as 9.
        /// </summary>
        [Description("Inne")]
        Other = 8,

        [Description("Miasto stołeczne Warszawa")]
        MiastoStołeczneWarszawa = 9
    }
}
