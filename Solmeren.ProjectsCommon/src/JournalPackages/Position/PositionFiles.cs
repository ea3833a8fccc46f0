using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.JournalPackages.Position
{
    /// <summary>
    /// File list of one position, passing the position number on to each PositionFile.
    /// </summary>
    public class PositionFiles : FilesBase<PositionFile>
    {
        private int number;

        /// <summary>
        /// Initializes a new instance of the <see cref="PositionFiles"/> class.
        /// </summary>
        /// <param name="xml">The XML.</param>
        public PositionFiles(XElement xml, int number)
            : base(xml) 
        {
            // Must be set before Load, since GetFile reads it.
            this.number = number;
            Load();
        }
        /// <summary>
        /// Gets the file.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <returns></returns>
        protected override PositionFile GetFile(XElement xml)
        {
            return new PositionFile(xml, number);
        }
    }
}
