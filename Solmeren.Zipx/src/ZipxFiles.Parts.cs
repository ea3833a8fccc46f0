using System.IO;
using Solmeren.Zipx.Package;

namespace Solmeren.Zipx
{
    /// <summary>
    /// Package parts added in later versions: comments, unit annotations, tracked changes, the OSR text, the Word
    /// formatting and the JALTAVEL Word document, and the islands' content files.
    /// </summary>
    public static partial class ZipxFiles
    {
        public static ZipxFileInfo COMMENTS = new ZipxFileInfo(PROPERTIES, "comments.xml");

        public static ZipxFileInfo UNIT_ANNOTATION = new ZipxFileInfo(PROPERTIES, "annotations.xml");

        /// <summary>The tracked changes by unit and user (UnitTrackingChanges).</summary>
        public static ZipxFileInfo UNIT_TRACKING_CHANGES = new ZipxFileInfo(PROPERTIES, "trackingchanges.xml");

        /// <summary>Treść OSR - Content\OsrData.dat.</summary>
        public static ZipxFileInfo OSR = new ZipxFileInfo(CONTENT, "OsrData.dat");

        public static ZipxFileInfo WORD_FORMATTING = new ZipxFileInfo("Word", "formatting.xml");

        /// <summary>Dokument JALTAVEL (szablon Word) - Word\Akt_JALTAVEL.docx.</summary>
        public static ZipxFileInfo JALTAVEL = new ZipxFileInfo("Word", "Akt_JALTAVEL.docx");

        /// <summary>
        /// For number "2" this gives "Content\AttachmentDescData2.dat", the island file that
        /// InternalRelations.Add names.
        /// </summary>
        public static ZipxFileInfo GetContentAttachmentDescPath(string number)
        {
            return new ZipxFileInfo(CONTENT, GetContentAttachmentDescFileName(number));
        }

        public static string GetContentAttachmentDescFileName(string number)
        {
            return string.Format("AttachmentDescData{0}.dat", number);
        }

        /// <summary>
        /// Sprawdza, czy plik jest plikiem ZIPX z dokumentem JALTAVEL.
        /// </summary>
        public static bool IsJaltavelWordZipx(this string fileName)
        {
            if (!File.Exists(fileName))
                return false;

            using (var zipx = ZipxController.Open(fileName))
            {
                return zipx.FileExists(JALTAVEL);
            }
        }
    }
}
