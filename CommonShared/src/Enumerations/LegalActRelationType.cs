/*
 * Kinds of link between a legal act and another act in a package's external relations, each shown
 * under the Polish name in its Description.
 */
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Rodzaj powiązania aktu z innym aktem (relacje zewnętrzne pakietu).
    /// </summary>
    public enum LegalActRelationType
    {
        /// <summary>
        /// Being 0, Unknown is the default value, so GetEnumByXmlEnum returns it for empty or
        /// unmatched text.
        /// </summary>
        [Description("Nieznane")]
        Unknown = 0,
        [Description("Podstawowy")]
        Basic,
        [Description("Nowelizuje")]
        Nowelizuje,
        [Description("Nowelizowany")]
        Nowelizowany,
        [Description("Wspólne uchylenie")]
        JointRepeal,
        [Description("Wspólna zmiana")]
        JointChange,
        [Description("Tekst jednolity")]
        Consolidation,
        /// <summary>
        /// Shares its Description with Consolidation, so GetDisplayName shows both under the same
        /// name.
        /// </summary>
        [Description("Tekst jednolity")]
        Overwriting,
        [Description("Akt w pakiecie")]
        ActInPackage,
        [Description("Uzasadnienie")]
        Description
    }
}
