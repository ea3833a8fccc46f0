using System.IO.Compression;

namespace VELVENEX.Editor.Plugins.Core.API
{
    /// <summary>
    /// Jest to pojedyncza jednostka w archiwum Zip
    /// </summary>
    public class ArchiveItem
    {
        /// <summary>
        /// Zawartość pliku
        /// </summary>
        public byte[] FileData { get; set; }
        /// <summary>
        /// Nazwa pliku
        /// </summary>
        public string FileName { get; set; }
    }
}
