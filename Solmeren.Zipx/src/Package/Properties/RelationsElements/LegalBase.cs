/*
 * Holds one legal basis entry: official journal type, year, number, position, institution id,
 * legal act id and description, all settable only inside this class. XML names are built through
 * Get with the external argument.
 */
using System.Xml.Linq;

using Solmeren.Common.Enumerations;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class LegalBase : ZipxXmlBase
    {
        private const string DESCRIPTION = "description";
        public string Description { get; private set; }
        private const string JOURNAL = "journal";
        public OfficialJournalType JournalType { get; private set; }
        internal const string LEGAL_BASE = "legal-base";
        private const string YEAR = "year";
        public int Year { get; private set; }
        public int Number { get; private set; }
        public int Position { get; private set; }
        private const string POSITION = "position";
        private const string NUMBER = "number";
        private const string LEGAL_ACT_ID = "legal-act-id";
        public int LegalActId { get; private set; }

        private const string INSTITUTION_ID = "institution-id";
        public int InstitutionId { get; private set; }

        /// <summary>
        /// Leaves every value at its default: zero numbers, the enum's default journal type and a
        /// null description.
        /// </summary>
        internal LegalBase()
        {
        }
        
        /// <summary>
        /// The parameters put institutionId before legalActid, unlike the property order; both are
        /// int, so swapped arguments still compile.
        /// </summary>
        public LegalBase(OfficialJournalType journalType, int year, int number, int position,int institutionId, int legalActid, string description)
        {
            this.JournalType = journalType;
            this.Year = year;
            this.Number = number;
            this.Position = position;
            this.Description = description;
            this.LegalActId = legalActid;
            this.InstitutionId = institutionId;
        }

        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }
}
