/*
 * Reads a journal's metadata XML from a zip entry and exposes its mark, file list, issuing body,
 * journal name and type. The entry is extracted to memory, decoded as UTF-8 and parsed.
 * JournalMark and JournalFiles then each read their own parts of the same root element, and the
 * journal name is matched against the OfficialJournal enum. JournalPackage builds this from its
 * Metadata.xml entry and swallows any exception, which leaves its Metadata null.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Ionic.Zip;
using Solmeren.Common.Enumerations;

namespace Solmeren.ProjectsCommon.JournalPackages.Journal
{
    public class JournalMetadata
    {
        private const string LEGISLATIVE_BODY = "organ-wydajacy";
        private const string JOURNAL_NAME = "nazwa-dziennika";
        private const string JOURNAL_TYPE = "typ-dziennika";
        /// <summary>
        /// Gets or sets the mark.
        /// </summary>
        /// <value>The mark.</value>
        public JournalMark Mark { get; private set; }

        /// <summary>
        /// Gets or sets the xml files.
        /// </summary>
        /// <value>The xml files.</value>
        public JournalFiles Files { get; private set; }

        /// <summary>
        /// Gets or sets the legislative body.
        /// </summary>
        /// <value>The legislative body.</value>
        public string LegislativeBody { get; private set; }
        /// <summary>
        /// Gets or sets the name of the journal.
        /// </summary>
        /// <value>The name of the journal.</value>
        public string JournalName { get; private set; }
        public string JournalType { get; private set; }

        public OfficialJournal? Journal { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="JournalMetadata"/> class.
        /// </summary>
        /// <param name="entry">The entry.</param>
        public JournalMetadata(ZipEntry entry)
        {
            // Extract writes the whole entry into the memory stream, so the full file is held in
            // memory before it is decoded.
            using (var ms = new MemoryStream())
            {
                entry.Extract(ms);
                var bytes = ms.ToArray();
                string body = Encoding.UTF8.GetString(bytes);
                // The declaration is removed only when it follows the byte order mark and is
                // spelled exactly like this; otherwise the decoded text is left as it is, apart
                // from the trimming.
                body = body.Replace("\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>", string.Empty);
                body = body.Trim();
                XElement xml = XElement.Parse(body.Trim());
                if (xml != null)
                {
                    Mark = new JournalMark(xml);
                    Files = new JournalFiles(xml);

                    // Each of the three text values comes from the first child with that local
                    // name. When the child is missing, the property stays null.
                    var legislativeBody = (from xe in xml.Elements()
                                           where xe.Name.LocalName == LEGISLATIVE_BODY
                                           select xe).FirstOrDefault();
                    if (legislativeBody != null)
                    {
                        this.LegislativeBody = legislativeBody.Value;
                    }

                    var journalName = (from xe in xml.Elements()
                                       where xe.Name.LocalName == JOURNAL_NAME
                                       select xe).FirstOrDefault();
                    if (journalName != null)
                    {
                        this.JournalName = journalName.Value;
                    }

                    var journalType = (from xe in xml.Elements()
                                       where xe.Name.LocalName == JOURNAL_TYPE
                                       select xe).FirstOrDefault();
                    if (journalType != null)
                    {
                        this.JournalType = journalType.Value;
                    }

                    // Journal is set to the first enum value whose GetDescription result equals
                    // JournalName exactly, case included. When none matches, it stays null.
                    foreach (OfficialJournal typ in Enum.GetValues(typeof(OfficialJournal)))
                    {
                        if (typ.GetDescription() == this.JournalName)
                        {
                            this.Journal = typ;
                            break;
                        }
                    }
                }
            }
        }
    }
}
