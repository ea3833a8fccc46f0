using System.IO;
using System.Xml.Linq;

namespace VELVENEX.Project.Xml
{
    /// <summary>
    /// Reads back a document that the editor saved (its temporary HTML file).
    /// </summary>
    public static class Saver
    {
        /// <summary>
        /// Returns null when the file does not exist.
        /// </summary>
        public static XElement Load(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return null;
            }
            return XElementEx.ParseEx(File.ReadAllText(filePath));
        }
    }
}
