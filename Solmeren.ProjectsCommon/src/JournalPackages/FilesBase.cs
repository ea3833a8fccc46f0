/*
 * Turns the children of the first "pliki" element under a metadata element into a list of T,
 * building each item through the subclass's GetFile. The base constructor only stores the element,
 * so each subclass calls Load itself after setting any field its GetFile needs, as PositionFiles
 * does with its number.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.JournalPackages
{
    public abstract class FilesBase<T> where T : class
    {
        private const string FILES = "pliki";

        private List<T> files;
        private XElement xml;

        /// <summary>
        /// Gets the files.
        /// </summary>
        /// <value>The files.</value>
        public IEnumerable<T> Files { get { return this.files; } }

        public FilesBase(XElement xml)
        {
            this.files = new List<T>();
            this.xml = xml;
        }

        /// <summary>
        /// Loads this instance.
        /// </summary>
        protected void Load()
        {
            var parts = from xe in this.xml.Elements()
                        where xe.Name.LocalName == FILES
                        select xe;
            // With no "pliki" element the list stays empty. Every child is passed to GetFile
            // whatever its name, and calling Load a second time would append duplicates.
            if (parts.Count() > 0)
            {
                var part = parts.First();
                foreach (var e in part.Elements())
                {
                    var file = GetFile(e);
                    this.files.Add(file);
                }
            }
        }
        /// <summary>
        /// Gets the file.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <returns></returns>
        protected abstract T GetFile(XElement xml);
    }
}
