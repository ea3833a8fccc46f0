/*
 * Lists where a unit's number stands relative to its text, with a Polish display name for each,
 * counting up implicitly from None = 0. Center (5) and center (6) are distinct members with the
 * same description. A case-sensitive name lookup keeps them apart, but one that ignores case
 * matches both.
 */
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Położenie numeru jednostki redakcyjnej względem jej tekstu.
    /// </summary>
    public enum NumberPosition
    {
        [Description("Brak")]
        None = 0,
        [Description("Automatycznie")]
        Auto,
        [Description("Przed tekstem")]
        Before,
        [Description("Po lewej")]
        Left,
        [Description("Po prawej")]
        Right,
        [Description("Na środku")]
        Center,
        [Description("Na środku")]
        center,
        [Description("W linii z tekstem")]
        inline,
        [Description("W ramce")]
        box,
        [Description("Bez formatowania")]
        unformat,
        [Description("Osadzony w tekście")]
        EmbeddedWithText,
        [Description("Przed tekstem w redakcji dokumentu")]
        InDocumentRedactionBefore,
        [Description("W środku tekstu w redakcji dokumentu")]
        InDocumentRedactionMiddle,
        [Description("Po jednostce sekcji")]
        AfterSectionUnit,
        [Description("Między jednostką nadrzędną a podrzędną")]
        BetweenUpperParentAndLowerChild
    }
}
