using System;
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;
using Solmeren.Common;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.RootElements.XmlFiles;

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

        /// <summary>
        /// Opens the package without validating it (null when the file does not exist). readOnly
        /// refuses writes, lockFile writes the lock entry, extract unpacks the package into the
        /// working folder at once, directory is that folder (null: a new temp folder). The
        /// packages this program writes are not encrypted, so passwordNeeded is not asked.
        /// </summary>
        public static IZipxFileController Open(string filePath, PasswordNeededEventHandler passwordNeeded, bool readOnly = false, bool lockFile = false, bool extract = false, string directory = null)
        {
            var zipx = (ZipxFile)ZipxController.Open(filePath, false, lockFile);
            if (zipx != null)
                zipx.SetWorkingDirectory(directory, readOnly, extract);
            return zipx;
        }

        public static IZipxFileController Create(Mark mark)
        {
            return Create(mark, null, null);
        }

        public static IZipxFileController Create(Mark mark, string filePath)
        {
            return Create(mark, filePath, null);
        }

        /// <summary>
        /// Creates the package (empty filePath: in the temp folder) with the act built from the
        /// mark, and the mark itself. footnoteText, the issuing body's footnote, goes into the
        /// footnotes part and is referred to from the mark's title.
        /// </summary>
        public static IZipxFileController Create(Mark mark, string filePath, string footnoteText)
        {
            if (mark == null)
                return null;

            var zipx = (IZipxFileController)ZipxController.Create(mark.GetLegalActMark(), filePath);
            if (zipx == null)
                return null;

            var created = zipx.GetMark();
            if (string.IsNullOrEmpty(mark.Id))
                mark.Id = created.Id;
            if (mark.Modifications == null || mark.Modifications.Count == 0)
                mark.Modifications = created.Modifications;

            addLegislativeBodyFootnote(zipx, mark, footnoteText);
            zipx.SaveConfig(mark);
            return zipx;
        }

        public static IZipxFileController Create(LegalActMark mark, string filePath, string footnoteText)
        {
            var zipx = (IZipxFileController)ZipxController.Create(mark, filePath);
            if (zipx != null && !string.IsNullOrEmpty(footnoteText))
            {
                var zipxMark = zipx.GetMark();
                addLegislativeBodyFootnote(zipx, zipxMark, footnoteText);
                zipx.SaveConfig(zipxMark);
            }
            return zipx;
        }

        public static IZipxFileController Create(IZipxConfiguration zipxConfiguration)
        {
            return Create(zipxConfiguration, null, true);
        }

        /// <summary>
        /// Creates the package from the configuration (see ZipxController.Create) and, given a
        /// path, moves it there; an existing file is not overwritten.
        /// </summary>
        public static IZipxFileController Create(IZipxConfiguration zipxConfiguration, string filePath, bool createXmlFile)
        {
            var zipx = ZipxController.Create(zipxConfiguration, createXmlFile);
            if (string.IsNullOrEmpty(filePath))
                return (IZipxFileController)zipx;

            if (File.Exists(filePath))
                throw new Exception("Plik " + Path.GetFileName(filePath) + " już istnieje!");

            File.Move(zipx.FileName, filePath);
            return Open(filePath, null);
        }

        private static void addLegislativeBodyFootnote(IZipxFileController zipx, Mark mark, string footnoteText)
        {
            if (string.IsNullOrEmpty(footnoteText) || mark.FullTitle == null)
                return;

            string id = "".GenerateId();
            if (mark.FullTitle.LegislativeBodyFootnotes == null)
                mark.FullTitle.LegislativeBodyFootnotes = new MarkFullTitleFootnotes();
            mark.FullTitle.LegislativeBodyFootnotes.Add(id, (mark.FullTitle.LegislativeBodyFootnotes.Count + 1).ToString());

            var footnotes = zipx.GetConfigFile<Footnotes>() ?? new Footnotes { Id = mark.Id };
            footnotes.Add(new Footnote(id, "tabEdit", footnoteText) { Type = FootnoteType.LegislativeBody });
            zipx.SaveConfig(footnotes);
        }

        /// <summary>
        /// Copies the parts from one package into the other under the same paths. Without
        /// overwrite a part the destination already holds is kept; with removeFromSource the
        /// copied parts leave the source.
        /// </summary>
        public static void CopyFilesBetweenTwoArchives(IZipxFile source, IZipxFile destination, IEnumerable<string> files, bool overwrite, bool removeFromSource)
        {
            foreach (var file in files)
            {
                if (!overwrite && destination.FileExists(file))
                    continue;

                var data = source.GetFile(file);
                if (data == null)
                    continue;

                destination.AppendFile(file, data);
                if (removeFromSource)
                    source.DeleteFile(file);
            }
        }

        /// <summary>
        /// Makes a downloaded package ready to open here: the lock entry left where it was
        /// written goes, and an issuing body and formatting it lacks come from the given ones.
        /// </summary>
        public static void ClearDownloadedZipx(string filePath, MarkLegislativeBody legislativeBody, DocumentOptionsData formatting)
        {
            if (!File.Exists(filePath))
                return;

            using (var zipx = Open(filePath, null))
            {
                zipx.UnlockFile();

                var mark = zipx.GetMark();
                if (mark != null && mark.FullTitle != null && legislativeBody != null
                    && (mark.FullTitle.LegislativeBodies == null || mark.FullTitle.LegislativeBodies.Count == 0
                        || string.IsNullOrEmpty(mark.FullTitle.LegislativeBodies.First.Nominative)))
                {
                    mark.FullTitle.LegislativeBodies = new MarkLegislativeBodies().Add(legislativeBody.Nominative, legislativeBody.Genetive);
                    zipx.SaveConfig(mark);
                }

                if (formatting != null && !zipx.FileExists(ZipxFiles.FORMATTING))
                    zipx.SaveConfig(formatting);

                zipx.SaveAll();
            }
        }

        /// <summary>
        /// Converts the file into a package beside it and gives back the package's path (null
        /// when it could not be converted).
        /// </summary>
        public static string ConvertToZipx(string sourceFilePath, IInternalFilesController controller)
        {
            return ConvertToZipx(sourceFilePath, null, controller);
        }

        /// <summary>
        /// As above, into zipxFilePath (empty: beside the source).
        /// </summary>
        public static string ConvertToZipx(string sourceFilePath, string zipxFilePath, IInternalFilesController controller)
        {
            using (var zipx = ZipxController.ConvertToZipx(sourceFilePath, zipxFilePath, controller))
                return zipx != null ? zipx.FileName : null;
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
