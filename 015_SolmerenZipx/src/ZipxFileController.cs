using System.Collections.Generic;
using Ionic.Zip;
using Solmeren.Zipx.Common;

namespace Solmeren.Zipx
{
    /// <summary>
    /// The entry point newer callers use; it hands each call to ZipxController and gives the package
    /// back as IZipxFileController (the same ZipxFile object).
    /// </summary>
    public static class ZipxFileController
    {
        public static IZipxFileController Open(string filePath)
        {
            return (IZipxFileController)ZipxController.Open(filePath);
        }

        public static IZipxFileController Create(string filePath)
        {
            return (IZipxFileController)ZipxController.Create(filePath);
        }

        public static IZipxFileController ConvertToZipx(string sourceFilePath, IInternalFilesController controller)
        {
            return (IZipxFileController)ZipxController.ConvertToZipx(sourceFilePath, controller);
        }

        public static bool IsWordZipx(string fileName)
        {
            return fileName.IsWordZipx();
        }

        public static bool IsJaltavelWordZipx(string fileName)
        {
            return fileName.IsJaltavelWordZipx();
        }

        public static bool IsZipFile(string fileName)
        {
            return ZipFile.IsZipFile(fileName);
        }

        /// <summary>
        /// Removes the given parts from the package; parts it does not hold are skipped.
        /// </summary>
        public static void DeleteFilesFromZipx(string filePath, IEnumerable<ZipxFileInfo> files)
        {
            foreach (var file in files)
            {
                if (ArchiveHelper.FileExists(filePath, file.Path))
                    ArchiveHelper.RemoveFile(filePath, file.Path);
            }
        }
    }
}
