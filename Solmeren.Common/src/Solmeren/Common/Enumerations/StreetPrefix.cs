/*
 * Lists street-name prefixes, each with the Polish abbreviation or word used before a street name;
 * None's description is empty.
 */
namespace Solmeren.Common.Enumerations
{
    using System.ComponentModel;

    public enum StreetPrefix
    {
        [Description("")]
        None = 0,
        [Description("Ul.")]
        Street = 1,
        /// <summary>
        /// Alley holds 3 though it is declared before Place, which holds 2.
        /// </summary>
        [Description("Al.")]
        Alley = 3,
        [Description("Pl.")]
        Place = 2,
        [Description("Skwer")]
        Square = 4,
        [Description("Rondo")]
        Roundabout = 5,
        [Description("Park")]
        Park = 6,
        [Description("Rynek")]
        Market = 7,
        [Description("Szosa")]
        Highroad = 8,
        [Description("Droga")]
        Road = 9,
        [Description("Os.")]
        HousingEstate = 10,
        [Description("Ogród")]
        Garden = 11,
        [Description("Wyspa")]
        Island = 12,
        [Description("Wyb.")]
        Seaside = 13,
        /// <summary>
        /// Boulevard holds 15, the highest value, though Other with 14 is declared after it.
        /// </summary>
        [Description("Bulw.")]
        Boulevard = 15,
        [Description("Inne")] 
        Other = 14
    }
}
