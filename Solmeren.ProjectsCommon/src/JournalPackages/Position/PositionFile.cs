using System;
using System.IO;
using System.Xml.Linq;
using Ionic.Zip;

namespace Solmeren.ProjectsCommon.JournalPackages.Position
{
    /// <summary>
    /// Dolaczony plik do aktu
    /// </summary>
    public class PositionFile
    {
        /// <summary>
        /// XML attribute names and values describing one attached file.
        /// </summary>
        private const string FILE_SIZE = "rozmiar-pliku";
        private const string FILE_TYPE = "typ-pliku";
        private const string SOURCE = "pochodzenie";
        private const string ATTACHED = "dolaczony";
        private const string FILE_NAME = "nazwa-pliku";
        private const string MAIN_XML = "glowny-xml";
        private const string MAIN_PDF = "glowny-pdf";
        private const string NO = "nie";
        private const string YES = "tak";
        private const string TO_PAPER_VERSION = "do-wersji-papierowej";
        private const string TO_DIGITAL_VERSION = "do-wersji-elektronicznej";
        /// <summary>
        /// A file is taken as the main HTML file only when its name equals this, ignoring case.
        /// </summary>
        private const string MAIN_HTML_FILE_NAME = "printable.html";
        

        /// <summary>
        /// Gets or sets the length of the file.
        /// </summary>
        /// <value>The length of the file.</value>
        public string FileLength { get; private set; }
        /// <summary>
        /// Gets or sets the type of the file.
        /// </summary>
        /// <value>The type of the file.</value>
        public string FileType { get; private set; }
        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        /// <value>The source.</value>
        public PositionFileType FileSource { get; private set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is main XML file.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is main XML file; otherwise, <c>false</c>.
        /// </value>
        public bool IsMainXmlFile { get; private set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is main PDF file.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is main PDF file; otherwise, <c>false</c>.
        /// </value>
        public bool IsMainPdfFile { get; private set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is main HTML file.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is main HTML file; otherwise, <c>false</c>.
        /// </value>
        public bool IsMainHtmlFile { get; private set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is lapx file.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is lapx file; otherwise, <c>false</c>.
        /// </value>
        public bool IsLapxFile { get; private set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is zipx file.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is zipx file; otherwise, <c>false</c>.
        /// </value>
        public bool IsZipxFile { get; private set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is to use in paper version.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is to use in paper version; otherwise, <c>false</c>.
        /// </value>
        public bool IsToUseInPaperVersion { get; private set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is to use in electronical varsion.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is to use in electronical varsion; otherwise, <c>false</c>.
        /// </value>
        public bool IsToUseInElectronicalVarsion { get; private set; }
        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName { get; private set; }
        /// <summary>
        /// Gets or sets the file path.
        /// </summary>
        /// <value>The file path.</value>
        public string FilePath { get; private set; }

        /// <summary>
        /// positionNumber is the folder that holds the position's files in the zip; it is used to
        /// build FilePath.
        /// </summary>
        public PositionFile(XElement fileData, int positionNumber)
        {
            if (fileData != null)
            {
                this.FileLength = fileData.Attribute(FILE_SIZE).Value();
                this.FileType = fileData.Attribute(FILE_TYPE).Value();
                // A missing source attribute defaults to "dolaczony" before being mapped to
                // PositionFileType by name.
                this.FileSource = (PositionFileType)TypeExtensions.GetEnumByName(typeof(PositionFileType), fileData.Attribute(SOURCE).Value(ATTACHED));
                // Yes/no attributes default to "nie", so only an exact lowercase "tak" sets a
                // flag.
                this.IsMainXmlFile = (fileData.Attribute(MAIN_XML).Value(NO) == YES) ? true : false;
                this.IsMainPdfFile = (fileData.Attribute(MAIN_PDF).Value(NO) == YES) ? true : false;
                // These three checks use the Value property directly and throw if nazwa-pliku is
                // missing.
                this.IsMainHtmlFile = (fileData.Attribute(FILE_NAME).Value.ToLower() == MAIN_HTML_FILE_NAME) ? true : false;
                // Extension checks compare the lowercased name with each format's description
                // string.
                this.IsLapxFile = (fileData.Attribute(FILE_NAME).Value.ToLower().EndsWith(FileFormats.Lapx.GetDescription())) ? true : false;
                this.IsZipxFile = (fileData.Attribute(FILE_NAME).Value.ToLower().EndsWith(FileFormats.Zipx.GetDescription())) ? true : false;
                this.IsToUseInPaperVersion = (fileData.Attribute(TO_PAPER_VERSION).Value(NO) == YES) ? true : false;
                this.IsToUseInElectronicalVarsion = (fileData.Attribute(TO_DIGITAL_VERSION).Value(NO) == YES) ? true : false;
                this.FileName = fileData.Attribute(FILE_NAME).Value();
                // Example: position 12, file "akt.pdf" gives the archive path "12/akt.pdf".
                this.FilePath = string.Format("{0}/{1}", positionNumber, this.FileName);
            }
        }
        /// <summary>
        /// Gets the file.
        /// </summary>
        /// <param name="zipFilePath">The zip file path.</param>
        /// <returns></returns>
        public byte[] GetFile(string zipFilePath)
        {
            // Opens the zip anew; entry names are read with code page 852, as in
            // JournalPackage.
            using (var zip = new ZipFile(zipFilePath, System.Text.Encoding.GetEncoding(852)))
            {
                using (var ms = new MemoryStream())
                {
                    try
                    {
                        // Returns null when the entry is missing or extraction throws.
                        var entry = zip[this.FilePath];
                        if (entry != null)
                        {
                            entry.Extract(ms);
                            return ms.ToArray();
                        }
                    }
                    catch (System.Exception)
                    {

                    }
                }
            }
            return null;
        }
    }
}
