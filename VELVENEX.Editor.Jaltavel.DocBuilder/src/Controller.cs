/*
 * Turns an XML description into a DOCX file. The path-based Execute checks its arguments, reads
 * the XML file into an XElement and passes it to the XElement-based Execute. That overload checks
 * its arguments again, loads the Aspose.Words license from an embedded resource and runs a
 * DocumentElementBuilder over the XML with the legal-act metadata. It then saves the resulting
 * Document to the target path. The caller's baseDirectory becomes the builder's BasePath.
 */
using System;
using System.IO;

using System.Xml;
using System.Xml.Linq;

using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

using VELVENEX.Editor.Jaltavel.DocBuilder.Properties;

namespace VELVENEX.Editor.Jaltavel.DocBuilder {
    public static class Controller {
        /// <summary>
        /// Wywołanie kontrolera aplikacji
        /// </summary>
        /// <param name="destinationDocFilePath">Ścietzka plikju docelowego DOCX</param>
        /// <param name="inputXmlFilePath">Ścieżka do pliku XML opisującego d reprezentacji</param>
        public static void Execute(string destinationDocFilePath, string inputXmlFilePath, string baseDirectory, IJaltavelLegalActMetadata actMetadata) {
            if (destinationDocFilePath.IsNullOrEmpty())
                throw new ArgumentException("Nie przekazano ściezki docelowe do pliku DOCX!", "destinationDocFilePath");

            if (inputXmlFilePath.IsNullOrEmpty())
                throw new ArgumentException("Nie przekazano ściezki docelowe do pliku XML!", "inputXmlFilePath");

            // The file is checked for existence only after both paths have passed the empty check,
            // so a missing argument is reported before a missing file.
            if(!inputXmlFilePath.FileExists())
                throw new FileNotFoundException("Nie znaleziono pliku XML!", inputXmlFilePath);

            XElement xml = null;
            try {
                // DTDs are parsed, but with XmlResolver set to null no external DTD or entity is
                // fetched. IgnoreWhitespace drops whitespace-only nodes, so they never reach the
                // builder.
                XmlReaderSettings settings = new XmlReaderSettings {
                    DtdProcessing = DtdProcessing.Parse,
                    XmlResolver = null,
                    IgnoreWhitespace = true
                };
                using (XmlReader reader = XmlReader.Create(inputXmlFilePath, settings))
                    xml = XElement.Load(reader);
            } catch (Exception ex) {
                throw new XmlException("Wskazany plik XML nie poprawny!", ex);
            }

            Execute(destinationDocFilePath, xml, baseDirectory, actMetadata );
        }

        public static void Execute(string destinationDocFilePath, XElement inputXml, string tempFolder, IJaltavelLegalActMetadata actMetadata) {
            if (destinationDocFilePath.IsNullOrEmpty())
                throw new ArgumentException("Nie przekazano ściezki docelowe do pliku DOCX!", "destinationDocFilePath");

            if (inputXml.IsNull())
                throw new ArgumentException("Nie przekazano pliku XML!", "inputXml");

            // The license is set again on every call, from the resource bytes.
            License aspose_license = new Aspose.Words.License();
            aspose_license.SetLicense(new MemoryStream(Resources.Aspose_Total));

            // The builder is configured, run and only then saved. Aspose.Words picks the output
            // format from the extension of destinationDocFilePath.
            DocumentElementBuilder builder = new DocumentElementBuilder(inputXml, actMetadata, new Plugins.PluginConfiguration());
            builder.BasePath = tempFolder;
            builder.Execute();

            builder.Document.Save(destinationDocFilePath);
        }
    }
}
