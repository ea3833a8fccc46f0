using Solmeren.Common.Enumerations;

namespace Solmeren.ProjectsCommon.GaldavelPackageExport
{
    /// <summary>
    /// Record describing one legal act for export, carrying enough fields to build its publication
    /// address and to name its issuing body and journal.
    /// </summary>
    public class LegalActMark
    {
        /// <summary>
        /// Gets or sets the name of the institution.
        /// </summary>
        /// <value>The name of the institution.</value>
        public string InstitutionName { get; set; }
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }
        /// <summary>
        /// Gets or sets the symbol.
        /// </summary>
        /// <value>The symbol.</value>
        public string Symbol { get; set; }
        /// <summary>
        /// Gets or sets the act date.
        /// </summary>
        /// <value>The act date.</value>
        public System.DateTime ActDate { get; set; }
        /// <summary>
        /// Gets or sets the publication date.
        /// </summary>
        /// <value>The publication date.</value>
        public System.DateTime PublicationDate { get; set; }
        /// <summary>
        /// Gets or sets the server path.
        /// </summary>
        /// <value>The server path.</value>
        public string ServerPath { get; set; }
        /// <summary>
        /// Gets or sets the act publication address.
        /// </summary>
        /// <value>The act publication address.</value>
        public string ActPublicationAddress { get; set; }

        /// <summary>
        /// Gets or sets the publish year.
        /// </summary>
        /// <value>The publish year.</value>
        public int PublishYear { get; set; }
        /// <summary>
        /// Gets or sets the position number.
        /// </summary>
        /// <value>The position number.</value>
        public int PositionNumber { get; set; }
        /// <summary>
        /// Gets or sets the journal number.
        /// </summary>
        /// <value>The journal number.</value>
        public int JournalNumber { get; set; }
        /// <summary>
        /// Gets or sets the type of the legal act.
        /// </summary>
        /// <value>The type of the legal act.</value>
        public string LegalActType { get; set; }
        /// <summary>
        /// Gets or sets the office journal.
        /// </summary>
        /// <value>The office journal.</value>
        public OfficialJournal OfficeJournal { get; set; }
        /// <summary>
        /// Gets or sets the legislative body nominative.
        /// </summary>
        /// <value>The legislative body nominative.</value>
        public string LegislativeBodyNominative { get; set; }
        /// <summary>
        /// Gets the publication addres.
        /// </summary>
        /// <returns></returns>
        public string GetPublicationAddres()
        {
            // A journal number of zero or less means the act has no issue number, so that segment
            // is left out rather than printed as zero.
            if (JournalNumber > 0)
            {
                // Example: ServerPath "srv", Symbol "DU", year 2010, journal 5, position 12 gives
                // "srv/DU/2010/5/12".
                return string.Format("{0}/{1}/{2}/{3}/{4}", ServerPath, Symbol, PublishYear, JournalNumber, PositionNumber);
            }
            // Same address without the journal segment, e.g. "srv/DU/2010/12".
            return string.Format("{0}/{1}/{2}/{3}", ServerPath, Symbol, PublishYear, PositionNumber);
        }
    }
}
