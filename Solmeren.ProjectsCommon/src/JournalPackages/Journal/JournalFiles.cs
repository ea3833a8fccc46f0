using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.JournalPackages.Journal
{
    /// <summary>
    /// File list of the journal-level metadata.
    /// </summary>
    public class JournalFiles : FilesBase<JournalFile>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JournalFiles"/> class.
        /// </summary>
        /// <param name="xml">The XML.</param>
        public JournalFiles(XElement xml)
            : base(xml)
        {
            // Called here because Load needs the derived GetFile.
            Load();
        }
        /// <summary>
        /// Gets the file.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <returns></returns>
        protected override JournalFile GetFile(XElement xml)
        {
            return new JournalFile(xml);
        }
    }
}
