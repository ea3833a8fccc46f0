using System.Collections.Generic;
using Solmeren.ProjectsCommon.JournalPackages.Journal;
using Solmeren.ProjectsCommon.JournalPackages.Position;
using Ionic.Zip;
using System.Linq;
using System.IO;
using System;

namespace Solmeren.ProjectsCommon
{
    /// <summary>
    /// Reads a journal package zip: one journal metadata entry plus one metadata entry per
    /// position. Keeps the zip open until Dispose.
    /// </summary>
    public class JournalPackage : IDisposable
    {
        private const string METADATA_XML = "Metadata.xml";
        /// <summary>
        /// Any entry whose path contains this name is taken as a position's metadata.
        /// </summary>
        private const string METADANE_XML = "metadane.xml";
        
        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName { get; private set; }
        /// <summary>
        /// Gets the metadata.
        /// </summary>
        /// <value>The metadata.</value>
        public JournalMetadata Metadata { get; private set; }
        /// <summary>
        /// Gets the positions.
        /// </summary>
        /// <value>The positions.</value>
        public IEnumerable<PositionMetadata> Positions { get { return this.positions.OrderBy(xe => xe.Position); } }

        private List<PositionMetadata> positions;
        private ZipFile zip;

        /// <summary>
        /// Initializes a new instance of the <see cref="JournalPackage"/> class.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        public JournalPackage(string filePath)
        {
            this.positions = new List<PositionMetadata>();
            // With a missing path or file, FileName, Metadata and zip stay null and GetFile will
            // throw.
            if (!string.IsNullOrEmpty(filePath) &&
                File.Exists(filePath))
            {
                this.FileName = filePath;
                // Entry names are decoded with code page 852, so non-ASCII names inside the
                // package read correctly.
                this.zip = ZipFile.Read(FileName, new ReadOptions { Encoding = System.Text.Encoding.GetEncoding(852) });
                var positionEntries = from xe in this.zip
                                      where xe.FileName.Contains(METADANE_XML)
                                      select xe;
                foreach (var entry in positionEntries)
                {
                    this.positions.Add(new PositionMetadata(entry));
                }
                try
                {
                    // The lookup is by this exact name at the archive root; if it is absent or
                    // fails to parse, Metadata stays null.
                    var metadataEntry = this.zip[METADATA_XML];
                    if (metadataEntry != null)
                    {
                        this.Metadata = new JournalMetadata(metadataEntry);
                    }
                }
                catch (Exception)
                {

                }
            }
        }
        
        /// <summary>
        /// Gets the file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        public ZipEntry GetFile(string fileName)
        {
            // Checks for an exact, case-sensitive name first, so the indexer is only used once the
            // entry is known to exist.
            var entry = this.zip.Entries.Where(f => f.FileName == fileName).FirstOrDefault();
            if (entry != null)
            {
                return this.zip[fileName];
            }
            return null;
        }

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Setting zip to null lets Dispose be called more than once.
            if (this.zip != null)
            {
                this.zip.Dispose();
                this.zip = null;
            }
        }
        #endregion
    }
}
