/*
 * Copies the files that a legal act's XML refers to out of its package into a folder, so the DOCX
 * export can find them on disk. The extracter helper locates images, islands and Excel islands,
 * and each file is written under the folder with its own name. Any name that would resolve outside
 * the folder is skipped rather than written.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using VELVENEX.Editor.Jaltavel.DocBuilder.Properties;
using System;
using System.IO;
using System.Xml.Linq;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.Editor.Jaltavel.DocBuilder.Plugins.Actions;


namespace VELVENEX.Editor.Jaltavel.DocBuilder.Plugins
{
    public class ZipxExtractor
    {
        private LapxDocFileExtracterHelper fileExtracter;
        private IController ControllerInstance;
        public ZipxExtractor(IController ControllerInstance)
        {
            fileExtracter = new LapxDocFileExtracterHelper();
            this.ControllerInstance = ControllerInstance;
        }

        public void ExtractNecessaryFilesToTempFolder(string zipxFilePath, string tempLegislatorPath, XElement xml)
        {
            //Zdjęcia
            var imgNames = fileExtracter.ExtractImagesNames(xml);
            foreach (var img in imgNames)
            {
                var imgFilename = Path.Combine(tempLegislatorPath, img);
                if (!IsInsideFolder(tempLegislatorPath, imgFilename))
                {
                    continue;
                }
                var imgBuffer = ControllerInstance.GetFile(zipxFilePath, img);
                FileExtensions.SaveBytes(imgBuffer, imgFilename);
            }
            //Wyspy Excela i Wordowe
            var islandFilenames = fileExtracter.GetIslandFileNames(xml);
            foreach (var islandFilename in islandFilenames)
            {
                // Island files are read from the Content subfolder of the package but written
                // directly under the target folder.
                var filenameInLapx = string.Format(@"Content\{0}", islandFilename);
                var fileName = Path.Combine(tempLegislatorPath, islandFilename);
                if (!IsInsideFolder(tempLegislatorPath, fileName))
                {
                    continue;
                }
                var fileBuffer = ControllerInstance.GetFile(zipxFilePath, filenameInLapx);
                FileExtensions.SaveBytes(fileBuffer, fileName);
            }
            //Wyspy Excela i Wordowe
            var excelIslandFilenames = fileExtracter.GetExcelIslandFileNames(xml);
            foreach (var islandFilename in excelIslandFilenames)
            {
                // Excel island names are used as the package entry path as they stand, with no
                // Content prefix.
                var filenameInLapx = string.Format(@"{0}", islandFilename);
                var fileName = Path.Combine(tempLegislatorPath, islandFilename);
                if (!IsInsideFolder(tempLegislatorPath, fileName))
                {
                    continue;
                }
                var fileBuffer = ControllerInstance.GetFile(zipxFilePath, filenameInLapx);
                FileExtensions.SaveBytes(fileBuffer, fileName);
            }
        }

        /// <summary>
        /// Compares full, normalized paths. The root gets a trailing separator so that folder C:\T
        /// does not accept C:\T2\a.png, while C:\T\a.png passes. A name such as ..\a.png resolves
        /// above the root and fails. An empty folder means the current directory, and case is
        /// ignored.
        /// </summary>
        private static bool IsInsideFolder(string folder, string filePath)
        {
            var root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            var fullPath = Path.GetFullPath(filePath);
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
