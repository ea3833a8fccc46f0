using System;
using System.IO;
using System.Xml.Linq;
using Ionic.Zip;
using Solmeren.Common.Enumerations.LegalAct;

namespace Solmeren.ProjectsCommon.JournalPackages.Position
{
    /// <summary>
    /// Metadane dotyczące lokalizacji w systemie
    /// </summary>
    public class PositionMetadata
    {
        /// <summary>
        /// Pozycja w wydaniu tomie dziennika
        /// </summary>
        public int Position
        {
            // Every property has a private setter, so values can only be assigned inside this
            // class.
            get;
            private set;
        }

        /// <summary>
        /// Ścieżka do aktu prawngo
        /// </summary>
        public string Path
        {
            get;
            private set;
        }
        /// <summary>
        /// Metadane odnoeśnie czasu
        /// </summary>
        public PositionMark Mark
        {
            get;
            private set;
        }

        /// <summary>
        /// Umiejscawianie aktu prawnego w dziennikach
        /// </summary>
        public PositionDictionary Dictionary
        {
            get;
            private set;
        }

        /// <summary>
        /// Powiązania aktów prawnych w systemie
        /// </summary>
        public PositionRelation Relations
        {
            get;
            private set;
        }

        /// <summary>
        /// Informacje o instytucjach w systemie XML
        /// np. wydajacy, publikujący
        /// </summary>
        public PositionInstitution Institution
        {
            get;
            private set;
        }

        /// <summary>
        /// Informacje o plikach
        /// </summary>
        public PositionFiles Files
        {
            get;
            private set;
        }

        /// <summary>
        /// Reads a position's metadata entry of a journal package ("12/metadane.xml"): the folder
        /// holding the entry is the position number and the folder of the position's files.
        /// </summary>
        public PositionMetadata(ZipEntry entry)
        {
            string name = entry.FileName.Replace('\\', '/');
            this.Path = name.Contains("/") ? name.Substring(0, name.LastIndexOf('/')) : string.Empty;
            this.Position = this.Path.Substring(this.Path.LastIndexOf('/') + 1).ToInt();
            XElement xml;
            using (var ms = new MemoryStream())
            {
                entry.Extract(ms);
                ms.Position = 0;
                xml = XElement.Load(ms);
            }
            this.Mark = new PositionMark(xml);
            this.Dictionary = new PositionDictionary(xml);
            this.Relations = new PositionRelation(xml);
            this.Institution = new PositionInstitution(xml);
            this.Files = new PositionFiles(xml, this.Position);
        }
    }
}
