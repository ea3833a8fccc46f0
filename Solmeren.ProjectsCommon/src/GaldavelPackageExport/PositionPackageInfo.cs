using System;
using System.Data.SqlClient;

namespace Solmeren.ProjectsCommon.GaldavelPackageExport
{
    /// <summary>
    /// Record describing one exported position (act) package, filled by hand or from a database
    /// row.
    /// </summary>
    public class PositionPackageInfo
    {
        /// <summary>
        /// Gets or sets the year.
        /// </summary>
        /// <value>The year.</value>
        public int Year { get; set; }
        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        /// <value>The number.</value>
        public int? JournalNumber { get; set; }
        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>The position.</value>
        public int Position { get; set; }
        /// <summary>
        /// Gets or sets the primary identifier.
        /// </summary>
        /// <value>The primary identifier.</value>
        public string PrimaryIdentifier { get; set; }
        /// <summary>
        /// Gets or sets the publication date.
        /// </summary>
        /// <value>The publication date.</value>
        public DateTime PublicationDate { get; set; }
        /// <summary>
        /// Gets or sets the name of the institution.
        /// </summary>
        /// <value>The name of the institution.</value>
        public string InstitutionName { get; set; }
        /// <summary>
        /// Gets or sets the institution ID.
        /// </summary>
        /// <value>The institution ID.</value>
        public int InstitutionID { get; set; }
        /// <summary>
        /// Gets or sets the download URL.
        /// </summary>
        /// <value>The download URL.</value>
        public string DownloadUrl { get; set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PositionPackageInfo"/> class.
        /// </summary>
        public PositionPackageInfo() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="PositionPackageInfo"/> class.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public PositionPackageInfo(SqlDataReader reader)
        {
            // The column holds a numeric code; int.Parse throws if it is DBNull or not a number.
            int primaryIdentifier = int.Parse(reader["PrimaryIdentifier"].ToString());
            // The number is cast to the Journal.PrimalIdentifier enum and stored as its name; a
            // number with no matching member gives its digits as the text.
            PrimaryIdentifier = ((Journal.PrimalIdentifier)primaryIdentifier).ToString();
            // A DBNull here leaves the nullable JournalNumber unset.
            if (reader["Journal_Number"] != DBNull.Value)
            {
                JournalNumber = int.Parse(reader["Journal_Number"].ToString());
            }
            Year = int.Parse(reader["YearNumber"].ToString());
            // A missing or DBNull date leaves PublicationDate at DateTime.MinValue; parsing
            // follows the current culture.
            if (reader["PublishDate"] != null && reader["PublishDate"] != DBNull.Value)
            {
                PublicationDate = DateTime.Parse(reader["PublishDate"].ToString());
            }
        } 
        #endregion
    }
}
