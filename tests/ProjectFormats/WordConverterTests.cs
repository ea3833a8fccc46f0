/*
 * Checks ConverterController while WordVersion reports NotInstalled. Both the PDF and the XML
 * conversions throw a plain Exception carrying the not-installed message, and no PDF appears next
 * to the source path.
 */
using System;
using System.IO;
using VELVENEX.Project.Doc;
using Xunit;

namespace Tests.ProjectFormats
{
    /// <summary>Word is not installed on the build machines, so the converter stops before it starts Word.</summary>
    public class WordConverterTests
    {
        [Fact]
        public void PdfExportWithoutWordFailsBeforeStartingIt()
        {
            // The document path is new and the file is never created. The expected message shows
            // the throw comes from the installation check, before any file is touched.
            var doc = Path.Combine(Path.GetTempPath(), "akt-" + Guid.NewGuid().ToString("N") + ".docx");

            Assert.Equal(WordVersion.NotInstalled, ConverterController.WordVersion);
            Assert.False(ConverterController.WordIsInstalled());
            var e = Assert.Throws<Exception>(() => ConverterController.ConvertDocToPdf(doc, null));
            Assert.Equal("Aplikacja Microsoft Office Word 2007 / 2010 nie została zainstalowana.", e.Message);
            Assert.False(File.Exists(Path.ChangeExtension(doc, ".pdf")));
        }

        [Fact]
        public void XmlExportWithoutWordFailsTheSameWay()
        {
            var e = Assert.Throws<Exception>(() => ConverterController.ConvertToXML("akt.doc", WordXmlFileFormat.DOCX));

            Assert.Equal("Aplikacja Microsoft Office Word 2007 / 2010 nie została zainstalowana.", e.Message);
        }
    }
}
