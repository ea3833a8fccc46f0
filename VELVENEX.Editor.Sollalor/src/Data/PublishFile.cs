using System.IO;

namespace VELVENEX.Editor.Sollalor.Data
{
    /// <summary>
    /// A file on disk chosen for publication, with the name it is shown under.
    /// </summary>
    public class PublishFile
    {
        public PublishFileType Type { get; private set; }
        public string FilePath { get; private set; }
        public string DisplayName { get; private set; }

        /// <summary>
        /// Throws when the file is not on disk, so a wrong choice is refused before it is added.
        /// </summary>
        public PublishFile(PublishFileType type, string filePath, string displayName)
        {
            if (!File.Exists(filePath))
                throw new FileNotFoundException("Nie odnaleziono pliku!", filePath);

            Type = type;
            FilePath = filePath;
            DisplayName = displayName;
        }
    }
}
