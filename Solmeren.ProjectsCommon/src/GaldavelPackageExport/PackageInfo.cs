namespace Solmeren.ProjectsCommon.GaldavelPackageExport
{
    /// <summary>
    /// Record describing one exported package file: its size, where it can be downloaded from and
    /// its MD5 hash for checking the download.
    /// </summary>
    public class PackageInfo
    {
        /// <summary>
        /// Gets or sets the Jouranl ID.
        /// </summary>
        /// <value>The Jouranl ID.</value>
        public int JouranlID { get; set; }
        /// <summary>
        /// Gets or sets the primary identifier.
        /// </summary>
        /// <value>The primary identifier.</value>
        public string PrimaryIdentifier { get; set; }
        /// <summary>
        /// Gets or sets the name of the package file.
        /// </summary>
        /// <value>The name of the package file.</value>
        public string PackageFileName { get; set; }
        /// <summary>
        /// Gets or sets the length of the file.
        /// </summary>
        /// <value>The length of the file.</value>
        public long FileLenght { get; set; }
        /// <summary>
        /// Gets or sets the download URL.
        /// </summary>
        /// <value>The download URL.</value>
        public string DownloadUrl { get; set; }
        /// <summary>
        /// Gets or sets the MD5 hash.
        /// </summary>
        /// <value>The MD5 hash.</value>
        public string MD5Hash { get; set; }
    }
}
