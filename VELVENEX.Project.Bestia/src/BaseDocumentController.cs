using System;
using System.IO;
using System.Xml.Linq;
using VELVENEX.Project.Zipx;

namespace VELVENEX.Project.Bestia
{
    /// <summary>
    /// Base for converters: the path constructor loads the XML at once, while the FileInfo
    /// constructor leaves XmlDocument and FileName null.
    /// </summary>
    public abstract class BaseDocumentController : IDisposable
    {
        /// <summary>
        /// Plik XML z danymi z programu Bestia
        /// </summary>
        public XElement XmlDocument { get; protected set; }

        /// <summary>
        /// Ścieżka do pliku wejściowego
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// Wskazany element w strukturze dokumentu XML
        /// </summary>
        public XElement DocumentElement { get; protected set; }

        /// <summary>
        /// tablica zawierająca informacje na temat plików, od których się odwołujemy
        /// </summary>
        public FileInfo[] FileInfosNames { get; private set; }

        /// <summary>
        /// Inicjalizacja obiektu
        /// </summary>
        private BaseDocumentController()
            : this(string.Empty)
        {
        }

        public BaseDocumentController(string fileName)
        {
            // Checked up front so a missing file gives a readable message that includes the path,
            // instead of the load exception.
            if (!File.Exists(fileName))
            {
                throw new Exception(string.Format("Nie znaleziono wskazanego pliku XML programu Bestia\r\n\"{0}\".", fileName));
            }
            FileName = fileName;
            XmlDocument = XElement.Load(FileName);
        }

        /// <summary>
        /// Used by the image workflow; no file check is made and the array is kept as passed.
        /// </summary>
        public BaseDocumentController(FileInfo[] fileNames)
        {
            FileInfosNames = fileNames;
        }

        /// <summary>
        /// Element procesu inicjalizacji obiektu - określenie pliku wejściowego, utworzenie elementu bazowego do przetwarzania
        /// </summary>
        public abstract BaseDocumentController Initialize();

        /// <summary>
        /// Wykonywanie generowania zawartości wyjściowego pliku - generowanie zipx lub pliku w innym formacie
        /// </summary>
        public abstract ProjectFile Execute();

        /// <summary>
        /// Uwalnianie zasobów
        /// </summary>
        public void Dispose()
        {
        }
    }
}
