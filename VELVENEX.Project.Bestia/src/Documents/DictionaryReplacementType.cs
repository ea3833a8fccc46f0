/*
 * Dictionary kinds, each tagged only with a Polish Description and no Category; with no access
 * modifier the enum is internal, and its values run 0 to 5.
 */
using System.ComponentModel;

namespace VELVENEX.Project.Bestia.Documents
{
    enum DictionaryReplacementType
    {
        [Description("Działy")]
        Division,

        [Description("Rozdziały")]
        Chapter,

        [Description("Paragrafy dochodowe")]
        RevenueParagraph,

        [Description("Paragrafy przychodowe")]
        IncomeParagraph,

        [Description("Paragrafy rozchodowe")]
        UsesParagraph,

        [Description("Paragrafy wydatkowe")]
        OutgoesParagraph
    }
}
