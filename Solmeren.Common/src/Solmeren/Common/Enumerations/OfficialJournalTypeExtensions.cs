/*
 * Reads symbol attributes off OfficialJournalType members by reflection and matches a text symbol
 * against them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Solmeren.Common.Attributes;


namespace Solmeren.Common.Enumerations
{
    public static class OfficialJournalTypeExtensions
    {
        /// <summary>
        /// Collects every SymbolAttribute on the member and drops duplicates with Distinct. For an
        /// undefined value, GetField returns null, and the catch turns the failure into an empty
        /// list.
        /// </summary>
        public static IEnumerable<string> GetSymbols(this OfficialJournalType value)
        {
            try
            {
                var result = new List<string>();
                FieldInfo fi = value.GetType().GetField(value.ToString());
                var attributes = (SymbolAttribute[])fi.GetCustomAttributes(typeof(SymbolAttribute), false);
                foreach (var attr in attributes)
                {
                    result.Add(attr.Symbol);
                }

                return result.Distinct();
            }
            catch
            {
                return new List<string>();
            }


        }

        public static string GetLegalisSymbol(this OfficialJournalType value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());
            var attributes = (LegalisSymbolAttribute[])fi.GetCustomAttributes(typeof(LegalisSymbolAttribute), false);
            // The loop returns on its first pass, so only the first LegalisSymbolAttribute is
            // used.
            foreach (LegalisSymbolAttribute attr in attributes)
            {
                return attr.Symbol;
            }
            // zwrócimy Dz.U., ale to nie powinno się właściwie zdarzyć
            return OfficialJournalType.DZIENNIK_USTAW.GetLegalisSymbol();
        }

        /// <summary>
        /// Each stored symbol is lowercased and has its spaces removed before an exact comparison,
        /// but symbol is used as given. The caller must therefore pass it already normalised: a
        /// stored "Ab C" matches only "abc".
        /// </summary>
        public static bool Is(this OfficialJournalType value, string symbol)
        {
            foreach (var item in value.GetSymbols())
            {
                if (symbol == item.ToLower().Replace(" ", "")) return true;
            }
            return false;
        }
    }
}
