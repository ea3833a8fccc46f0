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
    }
}
