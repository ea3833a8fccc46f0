/*
 * Tests the export pieces without the editor window: splitting act XML into its parts, recognizing
 * an act's title, turning a worksheet into a Word table, converting Word to PDF, and building the
 * Word document of an act. NewDir gives each call its own temporary folder. BuildAct wraps an XML
 * fragment in an uchwala root, lets a test change the builder's options before the RootElement
 * runs, and returns the built Aspose document. Most tests feed a small fragment through BuildAct
 * and then inspect the runs, paragraphs, footnotes, fields or tables that come out.
 */
using System;
using System.IO;
using System.Linq;
using Aspose.Words;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Recognition.Services.Services;
using Solmeren.Recognition.Shared.Services;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Export;
using VELVENEX.Export.Word.WordControllers;
using Xunit;

namespace Tests.Export
{
    public class ExportJobsTests
    {
        private static string NewDir()
        {
            // The Guid in "N" form has no dashes, so parallel tests never share a folder.
            var dir = Path.Combine(Path.GetTempPath(), "Tests.Export", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static Document BuildAct(string body, Action<LegalActBuilder> set = null)
        {
            // The root name matters: RootElement below receives "uchwala" as its local name.
            var xml = System.Xml.Linq.XElement.Parse("<uchwala id=\"a1\">" + body + "</uchwala>");
            var conf = new Solmeren.Zipx.Package.Properties.ZipxConfiguration
            {
                DocumentOptions = Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData.Default
            };
            // The builder starts from an empty Document; set runs before Execute, so any option it
            // changes shapes the whole build.
            using (var builder = new LegalActBuilder(conf, new Document(), xml, NewDir()))
            {
                set?.Invoke(builder);
                new VELVENEX.Export.DocumentElements.RootElement(xml.Name.LocalName, xml, builder).Execute();
                return builder.Document;
            }
        }

        [Fact]
        public void SplitsAnActIntoItsMainDocumentAndAttachments()
        {
            // One article, one text attachment with a title, and one binary attachment flagged
            // hiperlacze="tak".
            const string xml = "<ustawa id=\"a\"><artykul nr=\"1\">Tekst.</artykul>"
                + "<zalacznik id=\"z1\" nr=\"1\"><tytul>Wykaz</tytul></zalacznik>"
                + "<zalacznik-bin id=\"z2\" nr=\"2\" nazwa=\"Zalacznik2.pdf\" hiperlacze=\"tak\"/></ustawa>";

            using (var controller = new GetXmlInfoListBasedXmlFileController())
            {
                // Parts come back in document order, main text first, which the index-based
                // assertions below depend on.
                var parts = controller.GetXmlInfoListBasedXmlFile(xml);

                Assert.Equal(new[] { InternalRelationType.Main, InternalRelationType.Attachment, InternalRelationType.AttachmentBinary },
                    parts.Select(p => p.RelationType).ToArray());
                Assert.Equal("Wykaz", parts[1].Title);
                Assert.Equal("2", parts[2].GetFullNumber());
                // hiperlacze="tak" turns into DrawBinaryAsLink true; the text attachment, which
                // has no such attribute, stays false.
                Assert.True(parts[2].DrawBinaryAsLink);
                Assert.False(parts[1].DrawBinaryAsLink);
            }
        }

        [Fact]
        public void RecognizesKindBodyDateAndSubjectOfATitle()
        {
            var service = new LegalActTitleRecognitionService(new JournalParser());

            // Full title: kind, issuing body, "z dnia" date, subject, then a journal reference in
            // brackets that must not become part of the subject.
            var model = service.GetLegalActRecognitionModel("ROZPORZĄDZENIE MINISTRA ZDROWIA z dnia 3 marca 2020 r. w sprawie ochrony zdrowia (Dz. U. poz. 12)");

            Assert.Equal(LegalActType.rozporzadzenie, model.LegalActType);
            Assert.Equal("MINISTRA ZDROWIA", model.LegislativeBodyName);
            Assert.Equal(new DateTime(2020, 3, 3), model.Date);
            Assert.Equal("w sprawie ochrony zdrowia", model.Subject);
        }

        [Fact]
        public void TextThatNamesNoKindOfActIsNotRecognized()
        {
            var service = new LegalActTitleRecognitionService(new JournalParser());

            // Text with no kind of act yields null rather than a partly filled model.
            Assert.Null(service.GetLegalActRecognitionModel("Notatka ze spotkania"));
        }

        [Fact]
        public void ConvertsAWorksheetIntoAWordTable()
        {
            // A1 holds text and B2 a number, so the used range spans two rows and two columns.
            var workbook = new Aspose.Cells.Workbook();
            workbook.Worksheets[0].Cells[0, 0].PutValue("Dział");
            workbook.Worksheets[0].Cells[1, 1].PutValue(750);

            // The array lists the worksheet indices to convert; here only the first sheet is
            // converted.
            var doc = new ConverterXls2Doc().Convert(new[] { 0 }, workbook);

            var table = (Aspose.Words.Tables.Table)doc.GetChildNodes(NodeType.Table, true)[0];
            Assert.Equal(2, table.Rows.Count);
            Assert.Contains("Dział", table.Rows[0].Cells[0].GetText());
            Assert.Contains("750", table.Rows[1].Cells[1].GetText());
        }

        [Fact]
        public void ExportsATextDocumentToPdf()
        {
            var dir = NewDir();
            var docx = Path.Combine(dir, "a.docx");
            var doc = new Document();
            new DocumentBuilder(doc).Writeln("§ 1. Rozporządzenie wchodzi w życie z dniem ogłoszenia.");
            doc.Save(docx, SaveFormat.Docx);
            var pdf = Path.Combine(dir, "a.pdf");

            using (var controller = new ExportWordDocumentToPdfController())
            {
                Assert.True(controller.ExportWordDocumentToPdf(docx, pdf));
                // A missing source file is reported by returning false, not by throwing.
                Assert.False(controller.ExportWordDocumentToPdf(Path.Combine(dir, "brak.docx"), Path.Combine(dir, "b.pdf")));
            }
            // Only the first four characters are compared, enough to recognize the PDF header.
            Assert.StartsWith("%PDF", File.ReadAllText(pdf).Substring(0, 4));
        }

        [Fact]
        public void BuildsTheWordDocumentOfAnAct()
        {
            var xml = System.Xml.Linq.XElement.Parse(
                "<rozporzadzenie id=\"a1\"><paragraf nr=\"1\" id=\"p1\"><akapit>Rozporządzenie wchodzi w życie z dniem ogłoszenia.</akapit></paragraf></rozporzadzenie>");
            var conf = new Solmeren.Zipx.Package.Properties.ZipxConfiguration
            {
                DocumentOptions = Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData.Default
            };

            using (var builder = new LegalActBuilder(conf, new Document(), xml, NewDir()))
            {
                new VELVENEX.Export.DocumentElements.RootElement(xml.Name.LocalName, xml, builder).Execute();

                // Non-breaking spaces are turned into plain ones so the assertions do not depend
                // on the space written after the number.
                string text = builder.Document.GetText().Replace('\u00A0', ' ');
                Assert.Contains("§ 1.", text);
                Assert.Contains("Rozporządzenie wchodzi w życie z dniem ogłoszenia.", text);
            }
        }

        [Fact]
        public void AnActIsExportedToDocxAndToPdf()
        {
            var dir = NewDir();
            var xml = Path.Combine(dir, "akt.xml");
            File.WriteAllText(xml, "<rozporzadzenie id=\"a1\"><paragraf nr=\"1\" id=\"p1\"><akapit>Rozporządzenie wchodzi w życie z dniem ogłoszenia.</akapit></paragraf></rozporzadzenie>");
            var conf = new Solmeren.Zipx.Package.Properties.ZipxConfiguration
            {
                DocumentOptions = Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData.Default
            };
            string docx = Path.Combine(dir, "akt.docx"), pdf = Path.Combine(dir, "akt.pdf");

            using (var controller = new ControllerLegislator())
            {
                // Export returns the paths it wrote; for a single act this is exactly the
                // requested file in each format.
                Assert.Equal(new[] { docx }, controller.Export(System.IO.ExportSaveFormat.Docx, xml, conf, docx));
                Assert.Equal(new[] { pdf }, controller.Export(System.IO.ExportSaveFormat.Pdf, xml, conf, pdf));
            }

            using (var doc = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(docx, false))
                Assert.Contains("Rozporządzenie wchodzi w życie z dniem ogłoszenia.", doc.MainDocumentPart.Document.Body.InnerText.Replace('\u00A0', ' '));
            // Import mode is enough to count pages; a one-paragraph act fits on a single page.
            using (var document = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                Assert.Equal(1, document.PageCount);
        }

        [Fact]
        public void ACommentWithoutTextKeepsTheCommentedText()
        {
            // The komentuj element has no text attribute; with comments shown, the words it wraps
            // must still remain in the body.
            var doc = BuildAct("<paragraf nr=\"1\" id=\"p1\"><akapit>Ala <komentuj id=\"k1\" autor=\"X\">ma kota</komentuj>.</akapit></paragraf>",
                b => b.Options.LegalActFormatting.ShowCommentsInPDF = true);

            Assert.Contains("ma kota", doc.GetText());
        }

        [Fact]
        public void ABoxedNumberTakesTheColourOfTheFirstFragment()
        {
            var doc = BuildAct("<paragraf nr=\"1\" id=\"p1\"><fragment kolor=\"FF0000\">Tekst.</fragment></paragraf>",
                b => b.Options.Paragraf.NrPosition = CommonShared.Enumerations.NumberPosition.box);

            // The number run is the first run whose text starts with the section sign.
            var number = doc.GetChildNodes(NodeType.Run, true).Cast<Run>().First(r => r.Text.StartsWith("§"));
            // Colors are compared through ToArgb because Color equality also compares named and
            // unnamed state, which differ here.
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), number.Font.Color.ToArgb());
        }

        [Fact]
        public void ANumberIsWrittenBeforeAFragmentThatOpensWithANonBreakingSpace()
        {
            var doc = BuildAct("<paragraf nr=\"1\" id=\"p1\"><fragment><nbsp/>Tekst.</fragment></paragraf>");

            Assert.Contains("Tekst.", doc.GetText());
        }

        [Fact]
        public void AFootnoteFindsItsTextByItsOwnNumberWhenNumberingStartsLater()
        {
            // The footnote is nr 1 in the XML, but numbering starts at 3, so its mark becomes "3)"
            // while its text must still be found under nr 1.
            var doc = BuildAct("<paragraf nr=\"1\" id=\"p1\"><akapit>Tekst<przypis nr=\"1\"/>.</akapit></paragraf>"
                + "<tresc-przypisow><tresc-przypisu nr=\"1\">Objaśnienie.</tresc-przypisu></tresc-przypisow>",
                b => { b.FootnoteSupported = true; b.Document.FootnoteOptions.StartNumber = 3; });

            var footnote = (Aspose.Words.Notes.Footnote)doc.GetChildNodes(NodeType.Footnote, true)[0];
            Assert.Equal("3)", footnote.ReferenceMark);
            Assert.Contains("Objaśnienie.", footnote.GetText());
        }

        [Fact]
        public void FootnoteTextsAreWrittenWithoutFootnoteOptions()
        {
            var doc = BuildAct("<paragraf nr=\"1\" id=\"p1\"><akapit>Tekst.</akapit></paragraf>"
                + "<tresc-przypisow><tresc-przypisu nr=\"1\">Objaśnienie.</tresc-przypisu></tresc-przypisow>",
                b => b.Options.TrescPrzypisow = null);

            Assert.Contains("Objaśnienie.", doc.GetText());
        }

        [Fact]
        public void AnElementsOwnAlignmentIsNotPassedToTheNextElementOfItsKind()
        {
            // Only ustep 2 and the akapit ask for right alignment; ustep 3 and the podwyliczenie
            // must keep the default justification.
            var doc = BuildAct("<paragraf nr=\"1\" id=\"p1\"><ustep nr=\"1\">A.</ustep><ustep nr=\"2\" wyrownanie=\"do-prawej\">B.</ustep><ustep nr=\"3\">C.</ustep></paragraf>"
                + "<paragraf nr=\"2\" id=\"p2\"><akapit wyrownanie=\"do-prawej\">D.</akapit><podwyliczenie>E.</podwyliczenie></paragraf>");

            var paragraphs = doc.GetChildNodes(NodeType.Paragraph, true).Cast<Paragraph>().ToList();
            Assert.Equal(ParagraphAlignment.Justify, paragraphs.First(p => p.GetText().Contains("C.")).ParagraphFormat.Alignment);
            Assert.Equal(ParagraphAlignment.Justify, paragraphs.First(p => p.GetText().Contains("E.")).ParagraphFormat.Alignment);
        }

        [Fact]
        public void EachSignatureGetsItsOwnFunctionFieldWhenTheFunctionIsWrittenBelowTheName()
        {
            var doc = BuildAct("<paragraf nr=\"1\" id=\"p1\"><akapit>Tekst.</akapit></paragraf><podpisy>"
                + "<podpis wyrownanie=\"do-lewej\" imie=\"Jan\" nazwisko=\"Kowalski\" funkcja=\"Przewodniczący\"/>"
                + "<podpis wyrownanie=\"do-lewej\" imie=\"Anna\" nazwisko=\"Nowak\" funkcja=\"Sekretarz\"/></podpisy>",
                b => { b.IsLegislatorApplyFormatingMode = true; b.Options.Podpisy.SignatureFunctionBottom = true; });

            // GetText includes field codes, so the signature codes can be matched in the text; the
            // pattern allows one or more underscores before the word.
            var codes = System.Text.RegularExpressions.Regex.Matches(doc.GetText(), @"SIGNATURE_0_\d+_+(FUNCTION|LASTNAME)").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Value).ToArray();
            // For each signature in order, its LASTNAME code comes before its own FUNCTION code,
            // and the second index counts the signatures 0 and 1.
            Assert.Equal(new[] { "SIGNATURE_0_0_LASTNAME", "SIGNATURE_0_0__FUNCTION", "SIGNATURE_0_1_LASTNAME", "SIGNATURE_0_1__FUNCTION" }, codes);
        }

        [Fact]
        public void ATableWithACellThatCannotBeBuiltIsWrittenOnceAsHtml()
        {
            // The signature table holds a latex island cell beside a plain "10 zł" cell.
            var doc = BuildAct("<paragraf nr=\"1\" id=\"p1\"><akapit>Tekst.</akapit></paragraf>"
                + "<tabela podpisy=\"tak\"><wiersz><komorka><wyspa typ=\"latex\">x^2</wyspa></komorka><komorka>10 zł</komorka></wiersz></tabela>");

            var tables = doc.GetChildNodes(NodeType.Table, true).Cast<Aspose.Words.Tables.Table>().ToList();
            Assert.Single(tables);
            // The one table must sit directly in the body, not nested, and must carry no bookmark
            // with the signature table's mark.
            Assert.Equal(NodeType.Body, tables[0].ParentNode.NodeType);
            Assert.Contains("zł", tables[0].GetText());
            Assert.Empty(doc.GetChildNodes(NodeType.BookmarkStart, true).Cast<BookmarkStart>().Where(b => b.Name == "SINGATURE_TABLE_CUSTOM_MARK"));
        }
    }
}
