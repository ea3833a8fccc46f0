/*
 * Collects LegalBase entries, adding one only when no equal entry is stored yet.
 */
using System.Linq;
using System.Xml.Linq;

using Solmeren.Common.Enumerations;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class LegalBasis : ZipxXmlBaseCollection<LegalBase>
    {
        internal const string LEGAL_BASIS = "legal-basis";

        public LegalBasis()
        {
        }

        public LegalBasis Add(OfficialJournalType journalType, int year, int number, int position, int institutionId, int legalActId, string description)
        {
            // Equality uses journal type, year, number, position and legal act id but not
            // institution id or description, so a repeat keeps the first entry's values; the
            // collection is returned for chained Add calls.
            LegalBase lb = (from e in list where e.JournalType == journalType && e.Year == year && e.Number == number && e.Position == position && e.LegalActId == legalActId select e).FirstOrDefault();
            if (lb == null)
            {
                LegalBase newLb = new LegalBase(journalType, year, number, position, institutionId, legalActId, description);
                this.list.Add(newLb);
            }
            return this;
        }
        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }


    }
}
