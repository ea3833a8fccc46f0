using Solmeren.Zipx.Package.RootElements.XmlFiles;

namespace Solmeren.Zipx
{
    /// <summary>
    /// Zawiera informacje o postaci danych xml aktu prawnego oraz właściwości aktu prawnego.
    /// </summary>
    public class LegalActXmlData
    {
        /// <summary>
        /// Właściwości aktu aprawnego
        /// </summary>
        public ILegalActXmlFile LegalAct { get; set; }

        /// <summary>
        /// Dane XML aktu prawnego
        /// </summary>
        public byte[] XmlData { get; set; }

        /// <summary>
        /// Nazwa pliku aktu prawnego.
        /// </summary>
        public string FileName { get; set; }
    }

}
