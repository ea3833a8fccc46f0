namespace Solmeren.ProjectsCommon.GaldavelPackageExport
{
    /// <summary>
    /// Plain record describing one journal issue for export. PrimaryIdentifier is a string so it
    /// can hold an enum name rather than the numeric code.
    /// </summary>
    public class JournalInfo
    {
        /// <summary>
        /// Gets or sets the oid.
        /// </summary>
        /// <value>The oid.</value>
        public int Oid { get; set; }
        /// <summary>
        /// Gets or sets the journal number.
        /// </summary>
        /// <value>The journal number.</value>
        public int JournalNumber { get; set; }
        /// <summary>
        /// Gets or sets the year number.
        /// </summary>
        /// <value>The year number.</value>
        public int YearNumber { get; set; }
        /// <summary>
        /// Gets or sets the publish date.
        /// </summary>
        /// <value>The publish date.</value>
        public System.DateTime PublishDate { get; set; }
        /// <summary>
        /// Gets or sets the primary identifier.
        /// </summary>
        /// <value>The primary identifier.</value>
        public string PrimaryIdentifier { get; set; }
    }
}
