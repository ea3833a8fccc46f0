using System;
using System.Diagnostics;
using System.IO;
using Solmeren.Zipx.Package.Properties.SettingsElements;

namespace Solmeren.Zipx.Legislator.Magic.Government
{
    /// <summary>
    /// Opens the JALTAVEL document (government template) of a zipx package in Word.
    /// </summary>
    public class OpenLegislatorMagicForGovermentZipxFileController : IDisposable
    {
        public bool IsNewFileCreatedFromLegislator { get; }

        public OpenLegislatorMagicForGovermentZipxFileController(bool isNewFileCreatedFromLegislator)
        {
            IsNewFileCreatedFromLegislator = isNewFileCreatedFromLegislator;
        }

        /// <summary>
        /// Writes the package's JALTAVEL document to a new working folder and opens it in Word;
        /// false when the package holds no such document.
        /// </summary>
        public bool OpenLegislatorMagicForGovermentZipxFile(string zipxFilePath, out string docxFilePath)
        {
            docxFilePath = null;
            if (!File.Exists(zipxFilePath))
                return false;

            using (var zipx = ZipxController.Open(zipxFilePath))
            {
                if (!zipx.FileExists(ZipxFiles.JALTAVEL))
                    return false;

                string directory = Settings.GetTemporaryDirectory();
                docxFilePath = Path.Combine(directory, Path.GetFileName(zipxFilePath) + ".docx");
                if (!zipx.ExtractFileAs(ZipxFiles.JALTAVEL, docxFilePath))
                    return false;
            }

            Process.Start(docxFilePath);
            return true;
        }

        public void Dispose()
        {
        }
    }
}
