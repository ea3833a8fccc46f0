/*
 * Turns the act XML of an ExportConfiguration into a PDF in redaction view. It saves the XML to a
 * uniquely named file and passes that file to ControllerLegislator.Export. The folder comes from
 * the configuration or, when that is null, from the constructor, and is created if missing. The
 * XML and PDF share one GUID-based name, so separate exports do not write to the same files.
 */
using System;
using System.IO;
using Solmeren.ProjectsCommon.Sute;
using Solmeren.Zipx.Package.Properties;
using VELVENEX.Export.Redaction.Abstract;

namespace VELVENEX.Export.Redaction
{
    /// <summary>
    /// Lays out an act as the official journal publishes it (its redaction settings: header,
    /// numbering) and saves it as PDF in the temporary folder.
    /// </summary>
    public class RedactionController : IDisposable
    {
        private readonly string temporaryDirectory;
        private readonly Action<string> progress;

        public RedactionController(string temporaryDirectory, Action<string> progress)
        {
            this.temporaryDirectory = temporaryDirectory;
            this.progress = progress;
        }

        public GenerartionResult ExportToPDF(ExportConfiguration configuration)
        {
            progress?.Invoke("Tworzenie pliku PDF...");

            string directory = configuration.TemporaryDirectory ?? temporaryDirectory;
            Directory.CreateDirectory(directory);
            // Format "N" gives 32 hex digits without hyphens, so the files become that name plus
            // ".xml" and ".pdf" side by side in one folder.
            string name = Guid.NewGuid().ToString("N");
            string xmlFilePath = Path.Combine(directory, name + ".xml");
            string pdfFilePath = Path.Combine(directory, name + ".pdf");
            configuration.LegalActXml.Save(xmlFilePath);

            var zipxConf = new ZipxConfiguration { DocumentOptions = configuration.DocumentOptions };
            using (var controller = new ControllerLegislator())
            {
                // The Export result is wrapped in GenerartionResult; the arguments fix PDF output
                // in redaction view with the configuration's redaction settings.
                return new GenerartionResult(controller.Export(ExportSaveFormat.Pdf, xmlFilePath, zipxConf, pdfFilePath, true, SuteViewType.Redaction, false, configuration.RedactionSettings));
            }
        }

        public void Dispose()
        {
        }
    }
}
