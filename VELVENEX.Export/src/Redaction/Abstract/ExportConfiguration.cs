using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Export.Redaction.Abstract
{
    /// <summary>
    /// What a redaction export needs: the act, its formatting, the journal's redaction settings
    /// and the folder for the files it makes.
    /// </summary>
    public class ExportConfiguration
    {
        public ExportConfiguration(XElement legalActXml, DocumentOptionsData documentOptions, XElement redactionSettings, string temporaryDirectory)
        {
            LegalActXml = legalActXml;
            DocumentOptions = documentOptions;
            RedactionSettings = redactionSettings;
            TemporaryDirectory = temporaryDirectory;
        }

        public XElement LegalActXml { get; private set; }

        public DocumentOptionsData DocumentOptions { get; private set; }

        public XElement RedactionSettings { get; private set; }

        public string TemporaryDirectory { get; private set; }
    }
}
