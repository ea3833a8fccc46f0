using Solmeren.Zipx;

namespace VELVENEX.Editor.Sollalor.Data
{
    /// <summary>
    /// An act published from a zipx package, opened from the given path.
    /// </summary>
    public class ZipxLegalActPublishData
    {
        public string FilePath { get; private set; }
        public IZipxFileController ZipxFile { get; private set; }

        public ZipxLegalActPublishData(string filePath)
        {
            FilePath = filePath;
            ZipxFile = ZipxFileController.Open(filePath);
        }
    }
}
