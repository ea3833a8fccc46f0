using System;
using System.Xml.Linq;
using System.Linq;

namespace VELVENEX.Project.Bestia.Documents
{
    internal struct DictionaryReplacement
    {
        /// <summary>
        /// Czy wykonywać wyszukiwanie opisu działu w uchwałach
        /// </summary>
        public bool Division { get; set; }

        /// <summary>
        /// Czy wykonywać wyszukiwanie opisu rozdziału w uchwałach
        /// </summary>
        public bool Chapter { get; set; }

        /// <summary>
        /// Czy wykonywać wyszukiwanie opisu paragrafu dochodowego w uchwałach
        /// </summary>
        public bool RevenueParagraph { get; set; }

        /// <summary>
        /// Czy wykonywać wyszukiwanie opisu paragrafu przychodowego w uchwałach
        /// </summary>
        public bool IncomeParagraph { get; set; }

        /// <summary>
        /// Czy wykonywać wyszukiwanie opisu paragrafu wydatkowego w uchwałach
        /// </summary>
        public bool UsesParagraph { get; set; }

        /// <summary>
        /// Czy wykonywać wyszukiwanie opisu paragrafu rozchodowego w uchwałach
        /// </summary>
        public bool OutgoesParagraph { get; set; }
    }

    /// <summary>
    /// Looks up descriptions of budget symbols in the embedded dictionary resource.
    /// </summary>
    internal static class DictionaryData
    {
        /// <summary>
        /// Pobieranie opisu do symbolu podanej kategorii 
        /// </summary>
        /// <param name="type">Kategoria opisu</param>
        /// <param name="symbol">Symbol</param>
        /// <returns>Opis symbolu</returns>
        public static string GetDescription(DictionaryReplacementType type, string symbol)
        {
            // The symbol itself is the fallback when no dictionary or entry matches, or when the
            // resource cannot be parsed.
            var result = symbol;
            try
            {
                // The resource is parsed again on every call; callers doing many lookups pay that
                // cost each time.
                var xml = XElement.Parse(Properties.Resources.SlownikiBestia);
                // A dictionary is matched on its Name attribute against the enum value's
                // description; if several match, the first wins.
                var diagrams = xml.DescendantsAndSelf().Where(xe => xe.Name.LocalName == "Dictionary" && xe.Attribute("Name") != null && xe.Attribute("Name").Value == type.GetDescription());
                if (diagrams.Count() > 0)
                {
                    var diagram = diagrams.First().Elements().Where(i => i.Attribute("Symbol") != null && i.Attribute("Symbol").Value == symbol);
                    if (diagram.Count() > 0)
                    {
                        result = diagram.First().Value;
                    }
                }
            }
            catch
            {
            }
            return result;
        }
    }
}
