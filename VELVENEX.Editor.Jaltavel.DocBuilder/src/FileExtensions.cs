using System.IO;

namespace VELVENEX.Editor.Jaltavel.DocBuilder
{
    /// <summary>
    /// Writes a buffer to a file; a null buffer writes nothing.
    /// </summary>
    internal static class FileExtensions
    {
        public static void SaveBytes(this byte[] bytes, string fileName)
        {
            if (bytes == null)
                return;
            string folder = Path.GetDirectoryName(fileName);
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            File.WriteAllBytes(fileName, bytes);
        }
    }
}
