/*
 * Wraps each OfficialJournal value in an OfficialJournalInfo, whose Symbol, DatabaseName and text
 * are read on every access from extension methods on the wrapped value. FindBySymbol rebuilds the
 * whole list on each call and picks the single entry whose symbol matches without regard to case.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Solmeren.Common.Enumerations
{
    public class OfficialJournalInfo
    {
        public static List<OfficialJournalInfo> GetList()
        {
            var result = new List<OfficialJournalInfo>();
            IEnumerable<OfficialJournal> journalsEnumerable = EnumExtensions.GetEnumValues<OfficialJournal>();
            foreach (OfficialJournal item in journalsEnumerable)
            {
                result.Add(new OfficialJournalInfo
                               {
                                   Journal = item,
                               });
            }
            return result;
        }

        public OfficialJournal Journal { get; set; }

        public string Symbol { get { return Journal.GetSymbol(); } }

        public string DatabaseName { get { return Journal.GetDatabaseName(); } }

        public override string ToString()
        {
            return Journal.GetDescription();
        }

        public static OfficialJournal FindBySymbol(string symbol)
        {
            try
            {
                var records = GetList();
                // symbol must not be null. If two journals have the same symbol after ToUpper,
                // SingleOrDefault throws InvalidOperationException.
                OfficialJournalInfo result = records.Where(ss => ss.Symbol.ToUpper() == symbol.ToUpper()).SingleOrDefault();
                // A miss is reported as an Exception that carries the symbol, not as a default
                // value.
                if (result == null) throw new Exception("Nie znaleziono identyfikatora dla symbolu " + symbol);

                return result.Journal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
