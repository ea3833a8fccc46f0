/*
 * Lists the header layouts an act can use: none, standard, the layouts modelled on decisions,
 * judgments and statutes, and the consolidated-text and by-right kinds. Description holds each
 * display name, and None is 0.
 */
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Rodzaj metryki aktu.
    /// </summary>
    public enum LegalActHeaderType
    {
        [Description("Brak")]
        None = 0,
        [Description("Standardowy")]
        Standard,
        [Description("Jak dla Decyzji")]
        Decision,
        [Description("Jak dla Wyroków")]
        Judgment,
        [Description("Jak dla Ustaw")]
        Law,
        [Description("Obwieszczenie tekstu jednolitego")]
        ConsolidattionType,
        [Description("Z mocy prawa")]
        NormalByRight,
        [Description("Z mocy prawa bez tytułu")]
        NormalByRightWithoutTitle
    }
}
