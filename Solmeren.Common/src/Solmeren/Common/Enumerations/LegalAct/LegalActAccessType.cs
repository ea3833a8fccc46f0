/*
 * Lists access levels to a legal act, each with a Polish display description; the Individual
 * members repeat Read, Edit and Manage as values 4 to 6, and Denied is 7.
 */
namespace Solmeren.Common.Enumerations.LegalAct
{
    using System.ComponentModel;
    public enum LegalActAccessType
    {
        [Description("Nie określony")]
        None = 0,
        [Description("Podgląd")]
        Read = 1,
        [Description("Edycja")]
        Edit = 2,
        [Description("Zarządzanie")]
        Manage = 3,

        [Description("Indywidualny Podgląd")]
        IndividualRead = 4,
        [Description("Indywidualna Edycja")]
        IndividualEdit = 5,
        [Description("Indywidualne Zarządzanie")]
        IndividualManage = 6,

        [Description("Brak dostępu")]
        Denied = 7
    }
}
