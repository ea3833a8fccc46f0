/*
 * Lists the levels of the territorial dictionary. Values 1 to 9 arrive as integers from a row's
 * type column and are cast directly, so numbers not listed here still produce unnamed values.
 * Province and District are assigned by AddressData itself.
 */
using System.ComponentModel;

namespace Solmeren.Infrastructure.Addresses
{
    public enum AddressesTypes
    {
        [Description("Gmina miejska")]
        None = 0,

        [Description("Gmina miejska")]
        Municipality = 1,

        [Description("Gmina wiejska")]
        Parish = 2,

        [Description("Gmina miejsko-wiejska")]
        CombineMunicipality = 3,

        [Description("Miasto w gminie miejsko-wiejskiej")]
        TownInCombineMunicipality = 4,

        [Description("Obszar wiejski w gminie miejsko-wiejskiej")]
        VillageInCombineMunicipality = 5,
        
        [Description("Dzielnica w m.st. Warszawa")]
        CapitalDistrict = 8,

        [Description("Delegatura gminy miejskiej")]
        MunicipalityRepresentation = 9,

        [Description("Województwo")]
        Province = 100,

        [Description("Powiat")]
        District = 101
    }
}
