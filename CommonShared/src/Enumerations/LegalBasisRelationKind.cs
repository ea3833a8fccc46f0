using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// How an act named in a legal basis stands to the document.
    /// </summary>
    public enum LegalBasisRelationKind
    {
        [Description("Podstawa prawna")]
        None = 0,
        [Description("Akt w związku")]
        InConnectionWith,
        [Description("Akt nadrzędny")]
        MainAct,
        [Description("Akt wykonujący")]
        ExecuteAct,
        [Description("Akt zmieniający")]
        AmendmentAct
    }
}
