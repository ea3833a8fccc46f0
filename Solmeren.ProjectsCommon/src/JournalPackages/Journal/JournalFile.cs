using System.IO;
using System.Xml.Linq;
using Ionic.Zip;

namespace Solmeren.ProjectsCommon.JournalPackages.Journal
{
    /// <summary>
    /// One file listed in the journal-level metadata, read from its attributes.
    /// </summary>
    public class JournalFile
    {
        /// <summary>
        /// Gets or sets the type of the file.
        /// </summary>
        /// <value>The type of the file.</value>
        public string FileType { get; private set; }
        /// <summary>
        /// Gets or sets the kind of the file.
        /// </summary>
        /// <value>The kind of the file.</value>
        public string FileKind { get; private set; }
        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName { get; private set; }

        /// <summary>
        /// Attribute is not null-checked, so a missing attribute here depends on the Value()
        /// extension's null handling.
        /// </summary>
        public JournalFile(XElement e)
        {
            this.FileType = e.Attribute("typ-pliku").Value();
            this.FileKind = e.Attribute("rodzaj").Value();
            this.FileName = e.Attribute("nazwa-pliku").Value();
        }
        /// <summary>
        /// Opens the zip file anew on each call and returns the entry's bytes, or null when the
        /// entry is missing or reading fails.
        /// </summary>
        public byte[] GetFile(string zipFilePath)
        {
            using (var zip = new ZipFile(zipFilePath, System.Text.Encoding.GetEncoding(852)))
            {
                using (var ms = new MemoryStream())
                {
                    try
                    {
                        // FileName is used as the path inside the archive, so it must match the
                        // entry name exactly.
                        var entry = zip[this.FileName];
                        if (entry != null)
                        {
                            entry.Extract(ms);
                            return ms.ToArray();
                        }
                    }
                    catch (System.Exception)
                    {

                    }
                }
            }
            return null;
        }
    }
}
