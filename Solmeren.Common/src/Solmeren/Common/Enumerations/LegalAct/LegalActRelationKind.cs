/*
 * Sorts relation types into kinds, each tagged with a Polish description, a sorting index and a
 * visibility flag.
 */
namespace Solmeren.Common.Enumerations.LegalAct
{
    using System.ComponentModel;
    using Attributes;

    public enum LegalActRelationKind
    {
        [Description("Podstawowa")]
        [SortingIndex(0)]
        [Visible(true)]
        Basic = 0,

        [Description("Uzupełniająca")]
        [SortingIndex(1)]
        [Visible(true)]
        Complement = 1, 

        /// <summary>
        /// Value 2 is unused, so Automatic holds 3 while its sorting index is 2, and it is hidden.
        /// </summary>
        [Description("Tworzona automatycznie")]
        [SortingIndex(2)]
        [Visible(false)]
        Automatic = 3, 

        [Description("Inne")]
        [SortingIndex(3)]
        [Visible(false)]
        Other = 4
    }
}
