using System;
using System.IO;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.RootElements.Common;
using VELVENEX.Export;
using Xunit;

namespace Tests.Export
{
    public class WordImportTests
    {
        [Fact]
        public void ADraftExportedToDocxIsImportedWithItsTitleAndUnits()
        {
            var dir = Path.Combine(Path.GetTempPath(), "Tests.Export", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string xml = Path.Combine(dir, "akt.xml"), docx = Path.Combine(dir, "akt.docx"), zipx = Path.Combine(dir, "akt.zipx");
            File.WriteAllText(xml, "<uchwala xmlns=\"http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02\" id=\"a1\" status=\"projekt\" widoczny=\"tak\">"
                + "<metryka id=\"m1\" status-aktu=\"projekt\" nazwa=\"uchwala\" numer=\"XVI/90/2024\" opis-typu=\"Uchwała\" data=\"2024-11-07T00:00:00Z\" widoczny=\"tak\" organ-wydajacy=\"Rady Gminy Przykładowo\">"
                + "<organ-wydajacy id=\"o1\" glowny=\"tak\">Rady Gminy Przykładowo</organ-wydajacy><tytul id=\"t1\">w sprawie zmiany budżetu</tytul></metryka>"
                + "<paragraf id=\"p1\" nr=\"1\"><fragment>Zmienia się budżet gminy.</fragment></paragraf>"
                + "<paragraf id=\"p2\" nr=\"2\"><fragment>Uchwała wchodzi w życie z dniem podjęcia.</fragment></paragraf></uchwala>");
            var conf = new Solmeren.Zipx.Package.Properties.ZipxConfiguration
            {
                DocumentOptions = Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData.Default
            };
            using (var controller = new ControllerLegislator())
                controller.Export(System.IO.ExportSaveFormat.Docx, xml, conf, docx);

            WordImport.Instance.CreateZipxFromWordDocument(docx, zipx);

            using (var package = ZipxFileController.Open(zipx))
            {
                var title = package.GetMark().FullTitle;
                Assert.Equal(LegalActType.uchwala, title.Type);
                Assert.Equal("Rady Gminy Przykładowo", title.GetLegislativeBodyNameGenetive());
                Assert.Equal(new DateTime(2024, 11, 7), title.Date.Date);
                Assert.Equal("w sprawie zmiany budżetu", title.Title);
                var text = new Aspose.Words.Document(new MemoryStream(package.GetFileData(ZipxFiles.MAIN_EDIT))).GetText().Replace('\u00A0', ' ');
                Assert.Contains("§ 1. Zmienia się budżet gminy.", text);
                Assert.Contains("§ 2. Uchwała wchodzi w życie z dniem podjęcia.", text);
            }
        }
    }
}
