using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Ionic.Zip;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using System.Xml.XPath;
using MarkModifications = Solmeren.Zipx.Package.Properties.MarkElements.MarkModifications;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using Solmeren.Common;
using Solmeren.Zipx.Common;

namespace Solmeren.Zipx
{
    public static partial class ZipxController
    {
        /// <summary>
        /// Otwiera plik *.zipx
        /// </summary>
        /// <param name="filePath">Ścieżka pliku</param>
        /// <returns></returns>
        public static IZipxFile Open(string filePath)
        {
            return Open(filePath, true);
        }

        /// <summary>
        /// Otwiera plik zipx. W trybie readonly!
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="validate">true - sprawdza poprawność, zgłasza wyjątek.</param>
        /// <returns></returns>
        public static IZipxFile Open(string filePath, bool validate)
        {
            // A missing file gives null rather than an exception, so callers must check the
            // result.
            if(File.Exists(filePath))
            {
                var zip = new ZipxFile(filePath);
                // With validate false the archive is returned as is, even if Validate would fail.
                if (validate)
                {
                    var result = zip.Validate();
                    if (result.Success)
                        return zip;
                    else
                        throw new Exception(result.Message);
                }
                else
                    return zip;
            }
            else
                return null;
        }

        /// <summary>
        /// Otwiera plik zipx; z lockFile = true zapisuje w nim wpis blokady (kto i kiedy).
        /// </summary>
        public static IZipxFile Open(string filePath, bool validate, bool lockFile)
        {
            var zipx = Open(filePath, validate);
            if (lockFile && zipx != null)
                ((ZipxFile)zipx).LockFile();
            return zipx;
        }
                
        /// <summary>
        /// Tworzy nowy plik ZIPX
        /// </summary>
        /// <param name="zipxConfiguration"></param>
        /// <param name="createXmlFile">Czy wygenerować plik XML?</param>
        /// <returns></returns>
        public static IZipxFile Create(Solmeren.Zipx.Package.Properties.IZipxConfiguration zipxConfiguration, bool createXmlFile)
        {
            // The package starts in a generated file under the temp folder; the caller gets no
            // path back except through FileName.
            var file = GetTempFileName();            
            ArchiveHelper.CreateArchive(file, false);
            var zipx = new ZipxFile(file);            

            // Konfiguracja
            if (zipxConfiguration.Mark.IsNull())
                zipxConfiguration.LoadDefaultSettings();            
            zipxConfiguration.AddToZipx(zipx);

            // XML
            zipx.AppendMetadata(zipx.GetTemporaryMetadataXml());
            if(createXmlFile)
            {
                // A failure while building the act reaches the caller, so no package is returned
                // without akt.xml. The First legislative body must exist.
                // Ulatwiony tryb utworzenia aktu prawnego
                var legalActMark = zipxConfiguration.Mark;
                var legalActMarkFull = LegalActController.CreateLegalActMark(legalActMark.FullTitle.Type,
                    legalActMark.Status,
                    legalActMark.FullTitle.Date, legalActMark.FullTitle.Numbers.GetNumberText(),
                    legalActMark.FullTitle.LegislativeBodies.First.Nominative,
                    legalActMark.FullTitle.LegislativeBodies.First.Genetive,
                    legalActMark.FullTitle.Title,
                    legalActMark.FullTitle.Visible);
                                    

                var legalAct = LegalActController.CreateLegalAct(legalActMarkFull);
                zipx.AppendXml(legalAct.XmlDocument);
            }
            return zipx;
        }

        /// <summary>
        /// Tworzy nowy plik ZIPX w podanej localizacji
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static IZipxFile Create(string filePath)
        {
            // An explicit path must be new. An existing file raises an exception instead of being
            // overwritten.
            if(string.IsNullOrEmpty(filePath))
                throw new Exception("Nie przekazano nazwy pliku ZIPX");

            if (File.Exists(filePath))
                throw new Exception("Plik " + Path.GetFileName(filePath) + " już istnieje!");

            ArchiveHelper.CreateArchive(filePath, false);
            var zipx = new ZipxFile(filePath);            
            // A fresh package gets a temporary act XML, metadata and a mark with a new id and one
            // modification entry for the current user.
            zipx.AppendXml(zipx.GetTemporaryXml());
            zipx.AppendMetadata(zipx.GetTemporaryMetadataXml());
            zipx.AppendFile(ZipxFiles.MARK, new Solmeren.Zipx.Package.Properties.MarkElements.Mark
                {
                    Id = "".GenerateId(),
                    Modifications = new MarkModifications().Add(true, DateTime.Now, Environment.UserName)
                }.GetXml());
            return zipx;
        }

        /// <summary>
        /// Tworzy nowy plik ZIPX na podstawie przekazanej marki aktu prawnego. Data != null.
        /// </summary>
        /// <param name="mark"></param>
        /// <returns></returns>
        public static IZipxFile Create(Solmeren.Zipx.Package.RootElements.XmlFiles.LegalActMark mark)
        {
            return Create(mark, null);
        }
        
        /// <summary>
        /// Konwertuje plik aktu *.* do formatu .ZIPX
        /// </summary>
        /// <param name="sourceFilePath">Ścieżka pliku aktu źródłowego (możliwe format: xml, lapx, HTML).</param>
        /// <param name="zipxFilePath">Ścieżka do pliku zipx.</param>
        /// <returns></returns>
        public static IZipxFile ConvertToZipx(string sourceFilePath, string zipxFilePath)
        {
            return ConvertToZipx(sourceFilePath, zipxFilePath, null);
        }

        /// <summary>
        /// Konwertuje plik aktu *.* do formatu .ZIPX
        /// </summary>        
        /// <param name="lapxFilePath">Ścieżka pliku aktu źródłowego (możliwe format: xml, lapx, HTML).</param>        
        /// <returns></returns>
        public static IZipxFile ConvertToZipx(string lapxFilePath, IInternalFilesController controller)
        {
            return ConvertToZipx(lapxFilePath, null, controller, null);
        }

        /// <summary>
        /// Konwertuje plik aktu *.* do formatu .ZIPX
        /// </summary>
        /// <param name="sourceFilePath">Ścieżka pliku aktu źródłowego (możliwe format: xml, lapx, HTML).</param>
        /// <param name="zipxFilePath">Ścieżka do pliku zipx. Jeżeli ścieżka jest pusta, wówczas plik zapisany zostanie tam, gdzie plik źródłowy.</param>
        /// <returns></returns>
        public static IZipxFile ConvertToZipx(string sourceFilePath, string zipxFilePath, IInternalFilesController controller)
        {
            return ConvertToZipx(sourceFilePath, zipxFilePath, controller, null);
        }

        #region Conversion        

        /// <summary>
        /// A package counts as already converted when some file under Properties/ ends with
        /// mark.xml. Otherwise the metadata parts are created from scratch.
        /// </summary>
        private static IZipxFile updateZipx(string fileName,IInternalFilesController controller)
        {
            // Opened without validation because the package may not yet have the parts that
            // Validate expects.
            var zipx = ZipxController.Open(fileName, false);
            var correctFolder = false;
            var metadataFiles = ArchiveHelper.GetFilesFromPath(fileName, ZipxFiles.PROPERTIES + @"/");
            if (metadataFiles.IsNotNull())
                correctFolder = metadataFiles.Where(pp => pp.EndsWith(ZipxFiles.MARK.FileName)).Count() > 0;

            if (!correctFolder)
            {
                CreateMetadatas(zipx, fileName, controller);
            }
            else
            {
                updateMetadatas(zipx, fileName, metadataFiles, controller);
            }
            return zipx;
        }

        /// <summary>
        /// Kopiuje pliki między archiwami.
        /// </summary>
        /// <param name="destinationZipx"></param>
        public static void CopyFilesBetweenArchives(IZipxFile destinationZipx, IZipxFile sourceZipxPath, IEnumerable<string> files)
        {            
            // Each file keeps the same internal path in the destination as in the source.
            foreach (var file in files)
            {
                CopyFileBetweenArchives(destinationZipx, file, sourceZipxPath, file);
            }
        }

        /// <summary>
        /// Kopiuje plik między archiwami.
        /// </summary>
        /// <param name="destinationZipx"></param>
        public static void CopyFileBetweenArchives(IZipxFile destinationZipx, string destinationInternalPath,IZipxFile sourceZipxPath, string sourceInternalPath)
        {            
            // Reads the whole file into memory. What happens when the source file is absent
            // depends on GetFile and AppendFile.
            destinationZipx.AppendFile(destinationInternalPath, sourceZipxPath.GetFile(sourceInternalPath));
        }

        private static void CopyFileBetweenLapxAndZipx(IZipxFile zipx, string zipxInternalPath, string lapxFilePath, string lapxInternalPath, string logPath)
        {
            try
            {
                var data = ArchiveHelper.GetFileData(lapxFilePath, lapxInternalPath);
                // A missing entry in the lapx archive is skipped silently.
                if (data.IsNotNull())
                {
                    zipx.AppendFile(zipxInternalPath, data);
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown only when it could not be written to the log at
                // logPath.
                if (!Utils.WriteException(ex, logPath)) throw ex;
            }
        }
        #endregion

        #region More

        /// <summary>
        /// Zwraca nazwę pliku w temp.
        /// </summary>
        /// <returns></returns>
        private static string GetTempFileName()
        {
            // The temp subfolder depends on the running application, so the two applications never
            // share a folder.
            var app = "VELVENEX";
            if (Utils.IsLegislator()) app = "Legislator";
            if (!Directory.Exists(Path.Combine(Path.GetTempPath(), app)))
                Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), app));

            // The name comes from a generated id plus .zipx, so each call gives a new file name.
            var fileName = "".GenerateId().ToUpper() + ZipxFiles.EXT;
            return Path.Combine(Path.Combine(Path.GetTempPath(), app), fileName);
        }

        #endregion
    }
    
}
