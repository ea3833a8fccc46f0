using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.ProjectsCommon.ArchivePackages;
using Ionic.Zip;

namespace DALDADOR.Common
{
    /// <summary>
    /// Builds an archive package from files written into a private temporary work directory, or
    /// reads one back from an existing archive.
    /// </summary>
    public class LegalActPackage : ArchivePackage
    {
        /// <summary>
        /// Nazwa pakietu
        /// </summary>
        private const string NAME = "AktPrawny";

        /// <summary>
        /// Nazwa pliku z metryką
        /// </summary>
        private const string MARK_FILE_NAME = "Metryka.xml";

        /// <summary>
        /// Nazwa pliku html
        /// </summary>
        private const string HTML_FILE_NAME = "AktPrawny.html";

        /// <summary>
        /// Nazwa pliku pdf
        /// </summary>
        private const string PDF_FILE_NAME = "AktPrawny.pdf";

        /// <summary>
        /// Nazwa pliku xml
        /// </summary>
        private const string XML_FILE_NAME = "AktPrawny.xml";

        /// <summary>
        /// Nazwa pliku zipx
        /// </summary>
        private const string ZIPX_FILE_NAME = "AktPrawny.zipx";

        /// <summary>
        /// Nazwa pliku lapx
        /// </summary>
        private const string LAPX_FILE_NAME = "AktPrawny.lapx";

        /// <summary>
        /// Pliki zawarte w pakiecie.
        /// </summary>
        private List<string> files;

        /// <summary>
        /// Metadane plików zawartych w pakiecie.
        /// </summary>
        private List<string> metadata;

        /// <summary>
        /// Lista plików.
        /// </summary>
        public IEnumerable<FileInfo> Files { get; private set; }

        /// <summary>
        /// Miejsce pracy przy tworzeniu dokumentów.
        /// </summary>
        private DirectoryInfo workDirectory;

        /// <summary>
        /// Konstruktor klasy.
        /// </summary>
        /// <param name="destinationPath">Miejsce docelowe tworzenia pakietu.</param>
        public LegalActPackage(string destinationPath)
            : base(destinationPath)
        {
            // tmp
            var tmpPath = Path.Combine(Path.GetTempPath(), "SOLLALOR");
            // miejsce pracy
            var workPath = Path.Combine(tmpPath, Guid.NewGuid().ToString());
            // The GUID-named subfolder keeps each instance's files apart, so two packages built at
            // once do not overwrite each other's fixed file names.
            workDirectory = new DirectoryInfo(workPath);
            if (!workDirectory.Exists)
            {
                workDirectory.Create();
            }

            // inicjalizacja
            files = new List<string>();
            metadata = new List<string>();

            // czyszczenie pamięci
            Solmeren.Common.Utils.ClearMemory();
        }

        /// <summary>
        /// Dodanie metryki aktu prawnego.
        /// </summary>
        /// <param name="xml">Zawartość metryki.</param>
        public void AddMark(XElement xml)
        {
            // plik
            var filePath = Path.Combine(workDirectory.FullName, MARK_FILE_NAME);
            // Every file is paired with an empty "dokument" metadata file named after it plus the
            // META suffix, and both lists grow in step.
            xml.Save(filePath);
            files.Add(filePath);

            // metadane
            var metadata = new XElement("dokument");
            var metadataPath = Path.Combine(workDirectory.FullName, MARK_FILE_NAME + FileFormats.META.GetDescription());
            metadata.Save(metadataPath);
            this.metadata.Add(metadataPath);
        }

        /// <summary>
        /// Dodanie html aktu prawnego.
        /// </summary>
        /// <param name="data">Zawartość pliku.</param>
        public void AddHtml(byte[] data)
        {
            // plik
            var filePath = Path.Combine(workDirectory.FullName, HTML_FILE_NAME);
            data.ToFile(filePath);
            files.Add(filePath);

            // metadane
            var metadata = new XElement("dokument");
            var metadataPath = Path.Combine(workDirectory.FullName, HTML_FILE_NAME + FileFormats.META.GetDescription());
            metadata.Save(metadataPath);
            this.metadata.Add(metadataPath);
        }

        /// <summary>
        /// Dodanie pliku xml aktu prawnego.
        /// </summary>
        /// <param name="data">Zawartość pliku.</param>
        public void AddXml(byte[] data)
        {
            // plik
            var filePath = Path.Combine(workDirectory.FullName, XML_FILE_NAME);
            data.ToFile(filePath);
            files.Add(filePath);

            // metadane
            var metadata = new XElement("dokument");
            var metadataPath = Path.Combine(workDirectory.FullName, XML_FILE_NAME + FileFormats.META.GetDescription());
            metadata.Save(metadataPath);
            this.metadata.Add(metadataPath);
        }

        /// <summary>
        /// Dodanie załącznika do aktu prawnego.
        /// </summary>
        /// <param name="filePath">Ścieżka do pliku.</param>
        public void AddZipx(string filePath)
        {
            // plik
            var destFilePath = Path.Combine(workDirectory.FullName, ZIPX_FILE_NAME);
            // File.Copy without overwrite throws if a zipx was already added to this instance, so
            // it can be added only once.
            File.Copy(filePath, destFilePath);
            files.Add(destFilePath);

            // metadane
            var metadata = new XElement("dokument");
            var metadataPath = Path.Combine(workDirectory.FullName, ZIPX_FILE_NAME + FileFormats.META.GetDescription());
            metadata.Save(metadataPath);
            this.metadata.Add(metadataPath);
        }

        /// <summary>
        /// Dodanie pdf aktu prawnego.
        /// </summary>
        /// <param name="data">Zawartość pliku.</param>
        public void AddPdf(byte[] data)
        {
            // plik
            var filePath = Path.Combine(workDirectory.FullName, PDF_FILE_NAME);
            data.ToFile(filePath);
            files.Add(filePath);

            // metadane
            var metadata = new XElement("dokument");
            var metadataPath = Path.Combine(workDirectory.FullName, PDF_FILE_NAME + FileFormats.META.GetDescription());
            metadata.Save(metadataPath);
            this.metadata.Add(metadataPath);
        }

        /// <summary>
        /// Dodanie innego pliku aktu prawnego.
        /// </summary>
        /// <param name="data">Zawartość pliku.</param>
        /// <param name="fileName">Nazwa pliku.</param>
        public void AddOtherFile(byte[] data, string fileName)
        {
            // plik
            var filePath = Path.Combine(workDirectory.FullName, fileName);
            // fileName is combined with the work directory unchanged, and a name equal to one of
            // the fixed names overwrites that file on disk while the path is listed twice.
            data.ToFile(filePath);
            files.Add(filePath);

            // metadane
            var metadata = new XElement("dokument");
            var metadataPath = Path.Combine(workDirectory.FullName, fileName + FileFormats.META.GetDescription());
            metadata.Save(metadataPath);
            this.metadata.Add(metadataPath);
        }

        /// <summary>
        /// Ekstrakcja danych z pakietu.
        /// </summary>
        /// <param name="sourceFilePath">Ścieżka do pakietu aktu prawnego.</param>
        /// <returns>Pakiet aktu prawnego.</returns>
        public static LegalActPackage ExtractLegalActPackage(string sourceFilePath)
        {
            // The source path is passed as the destination path, and a new empty work directory is
            // still created even though extraction goes to TmpPath.
            var legalActPackage = new LegalActPackage(sourceFilePath);

            // wypakowanie zasobów
            ArchiveHelper.ExtractArchive(sourceFilePath, legalActPackage.TmpPath.FullName);

            // dokumenty
            legalActPackage.CreateDocuments();
            // ustawienie plików
            legalActPackage.SetFiles();

            return legalActPackage;
        }

        /// <summary>
        /// Pobieranie metryki.
        /// </summary>
        /// <returns></returns>
        public FileInfo GetMark()
        {
            // Files is set only by SetFiles, so these getters work only on a package produced by
            // ExtractLegalActPackage; on a package being built Files is null.
            return Files.Where(f => f.Name == MARK_FILE_NAME).FirstOrDefault();
        }

        /// <summary>
        /// Pobieranie tresci.
        /// </summary>
        /// <returns></returns>
        public FileInfo GetHtml()
        {
            return Files.Where(f => f.Name == HTML_FILE_NAME).FirstOrDefault();
        }

        /// <summary>
        /// Pobieranie załączników.
        /// </summary>
        /// <returns></returns>
        public FileInfo GetZipx()
        {
            return Files.Where(f => f.Name == ZIPX_FILE_NAME).FirstOrDefault();
        }

        /// <summary>
        /// Pobieranie PDFa.
        /// </summary>
        /// <returns></returns>
        public FileInfo GetPdf()
        {
            return Files.Where(f => f.Name == PDF_FILE_NAME).FirstOrDefault();
        }

        /// <summary>
        /// Pobieranie XMLa.
        /// </summary>
        /// <returns></returns>
        public FileInfo GetXml()
        {
            return Files.Where(f => f.Name == XML_FILE_NAME).FirstOrDefault();
        }

        /// <summary>
        /// Pobieranie zewnetrznych.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<FileInfo> GetOtherFiles()
        {
            // The zipx file is not excluded here, so it is returned both by GetZipx and among the
            // other files.
            return Files.Where(f => f.Name != PDF_FILE_NAME && f.Name != HTML_FILE_NAME && f.Name != MARK_FILE_NAME && f.Name != XML_FILE_NAME);
        }

        /// <summary>
        /// Ustawienie plików pakietu aktu prawnego.
        /// </summary>
        private void SetFiles()
        {
            var files = new List<FileInfo>();

            // If the archive has no document named NAME, Files becomes an empty list rather than
            // null.
            var document = GetDocument(NAME);
            if (document != null)
            {
                foreach (var file in document.Files)
                {
                    files.Add(file);
                }
            }

            Files = files;
        }

        /// <summary>
        /// Utworzenie pakietu aktu prawnego.
        /// </summary>
        public override void CreatePackage()
        {
            // The document is built from the files and metadata lists as they are at this moment,
            // so anything added after this call is not packaged.
            var document = new ArchivePackageDocument(NAME, metadata, string.Empty, files);
            AddDocument(document);

            base.CreatePackage();
        }

        /// <summary>
        /// Implementacja interfejsu IDisposable.
        /// </summary>
        public override void Dispose()
        {
            // The base is disposed first, then the work directory is removed; a failed delete is
            // ignored so Dispose does not throw.
            base.Dispose();

            try
            {
                workDirectory.Delete(true);
            }
            catch { }
        }
    }
}
