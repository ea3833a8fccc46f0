/*
 * Drives the act document builder end to end. An act XML string and a stub metadata object go in,
 * the built document is saved as a temporary .docx, and it is reopened with the Open XML SDK.
 * Tests then check each body paragraph's style name, text, and whether it sits inside a table
 * cell. `Build` deletes both template files from the per-user application data folder before every
 * run, so each build uses the builder's freshly written templates. The stub's values are fixed
 * except `Type`, which picks the template.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Packaging;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements;
using VELVENEX.Editor.Jaltavel.DocBuilder.Plugins;
using VELVENEX.Editor.Plugins.Core.API;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Tests.Jaltavel
{
    public class JaltavelDocBuilderTests
    {
        /// <summary>
        /// `Type` is the only settable member. `Build` sets it to "uchwala" or "obwieszczenie" to
        /// choose between the two templates.
        /// </summary>
        private class Metadata : IJaltavelLegalActMetadata
        {
            public string Type { get; set; } = "uchwala";
            public string TypeText => "Uchwała";
            /// <summary>
            /// An empty array, so the builder gets no authors.
            /// </summary>
            public IEnumerable<ILegalActAuthor> Authors => new ILegalActAuthor[0];
            public DateTime Date => new DateTime(2024, 3, 14);
            public string Number => "XII/45/2024";
            public string Status => "projekt";
            public string Title => "w sprawie nadania nazwy ulicy";
            public bool IsSigned => false;
            public bool IsFrozen => false;
            public string TypeGenetive => "uchwały";
        }

        // Builds the act through VELVENEX.Editor.Jaltavel.DocBuilder's builder and returns (style name, text) of each
        // body paragraph.
        private static List<(string Style, string Text, bool InTable)> Build(string actXml, string type = "uchwala")
        {
            // the builder writes its shipped template into its folder when none is there
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator");
            // `File.Delete` ignores a missing file. Removing both templates makes the builder
            // write its shipped copies again, so a template already in the folder cannot change
            // the style names the tests check.
            File.Delete(Path.Combine(folder, "Szablon aktu prawnego 4_0.dotm"));
            File.Delete(Path.Combine(folder, "Szablon tekstu jednolitego 4_0.dotm"));
            // A GUID file name keeps concurrent builds from writing to the same temporary file.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx");
            try
            {
                var builder = new DocumentElementBuilder(XElement.Parse(actXml), new Metadata { Type = type }, new PluginConfiguration());
                builder.BasePath = Path.GetTempPath();
                // `Execute` must report success for every act built here, including the one whose
                // table cell holds an island file that does not exist.
                Assert.True(builder.Execute());
                // The document is saved and reopened read-only, so the checks see the package as
                // it was written to disk.
                builder.Document.Save(file);
                using (var doc = WordprocessingDocument.Open(file, false))
                {
                    // Paragraphs refer to styles by id, so this maps each id to its display name.
                    // A style without a name maps to null, and `ToDictionary` throws if two styles
                    // share an id.
                    var names = doc.MainDocumentPart.StyleDefinitionsPart.Styles.Elements<W.Style>().ToDictionary(s => s.StyleId.Value, s => s.StyleName?.Val?.Value);
                    // `Descendants` also returns paragraphs inside table cells, in document order,
                    // which is why each entry records whether it lies in a table.
                    return doc.MainDocumentPart.Document.Body.Descendants<W.Paragraph>().Select(p =>
                    {
                        // A paragraph without a style id gets a null `Style`. The assertions test
                        // `Text` first with `&&`, so a null style only matters on a paragraph
                        // whose text matches.
                        var id = p.ParagraphProperties?.ParagraphStyleId?.Val?.Value;
                        // `InnerText` joins the text of all runs, so a unit label and its body
                        // compare as one string.
                        return (id != null && names.ContainsKey(id) ? names[id] : null, p.InnerText, p.Ancestors<W.TableCell>().Any());
                    }).ToList();
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        private const string Resolution = @"<akt>
  <metryka opis-typu='Uchwała' numer='XII/45/2024' data='2024-03-14T00:00:00Z'>
    <organ-wydajacy>Rady Gminy Zielonka</organ-wydajacy>
    <tytul>w sprawie nadania nazwy ulicy</tytul>
  </metryka>
  <podstawa-prawna>Na podstawie art. 18 ust. 2 pkt 13 ustawy o samorządzie gminnym uchwala się, co następuje:</podstawa-prawna>
  <artykul nr='1'><ustep nr='1'>Ulicy nadaje się nazwę „Lipowa”.</ustep><ustep nr='2'>Przebieg ulicy określa tabela:</ustep></artykul>
  <tabela>
    <wiersz><komorka>Odcinek</komorka><komorka>Długość</komorka></wiersz>
    <wiersz><komorka>od ul. Leśnej do ul. Polnej</komorka><komorka>420 m</komorka></wiersz>
  </tabela>
  <artykul nr='2'>Uchwała wchodzi w życie po upływie 14 dni od dnia ogłoszenia.</artykul>
</akt>";

        // Unit labels are tied to their text by non-breaking spaces ("Art.\u00A02.\u00A0").
        [Fact]
        public void ResolutionXmlBecomesDocxWithStyledParagraphsAndTable()
        {
            var paragraphs = Build(Resolution);

            // The heading joins the `opis-typu` attribute and `numer`: "Uchwała" + " Nr " +
            // "XII/45/2024".
            Assert.Contains(paragraphs, p => p.Text == "Uchwała Nr XII/45/2024" && p.Style.StartsWith("OZN_RODZ_AKTU", StringComparison.Ordinal));
            // The `data` attribute 2024-03-14 is written as "dnia 14 marca 2024 r.".
            Assert.Contains(paragraphs, p => p.Text == "dnia 14 marca 2024 r." && p.Style.StartsWith("DATA_AKTU", StringComparison.Ordinal));
            Assert.Contains(paragraphs, p => p.Text == "w sprawie nadania nazwy ulicy" && p.Style.StartsWith("TYTUŁ_AKTU", StringComparison.Ordinal));
            Assert.Contains(paragraphs, p => p.Text.StartsWith("Na podstawie art. 18") && p.Style.StartsWith("NIEART_TEKST", StringComparison.Ordinal));
            // The paragraph's `nr`="1" becomes the label "1." followed by a no-break space before
            // the text.
            Assert.Contains(paragraphs, p => p.Text == "1.\u00A0Ulicy nadaje się nazwę „Lipowa”." && p.Style.StartsWith("UST", StringComparison.Ordinal));
            // Article 2 has its text directly, without paragraphs, and it is labelled "Art." +
            // no-break space + "2." + no-break space.
            Assert.Contains(paragraphs, p => p.Text == "Art.\u00A02.\u00A0Uchwała wchodzi w życie po upływie 14 dni od dnia ogłoszenia." && p.Style.StartsWith("ART", StringComparison.Ordinal));
            // The four cells must appear row by row, and no other paragraph may lie in a table, or
            // the arrays differ.
            Assert.Equal(new[] { "Odcinek", "Długość", "od ul. Leśnej do ul. Polnej", "420 m" }, paragraphs.Where(p => p.InTable).Select(p => p.Text).ToArray());

            // a notice of a consolidated text is written from the other template
            paragraphs = Build("<akt><metryka opis-typu='Obwieszczenie' data='2024-03-14T00:00:00Z'><tytul>w sprawie tekstu jednolitego</tytul></metryka></akt>", "obwieszczenie");
            // With type "obwieszczenie" the title takes the TYTUŁ_OTJ style instead of TYTUŁ_AKTU.
            Assert.Contains(paragraphs, p => p.Text == "w sprawie tekstu jednolitego" && p.Style.StartsWith("TYTUŁ_OTJ", StringComparison.Ordinal));
        }

        [Fact]
        public void ActWithoutNumberAndWithBlankDateGetsDottedDateOfThisYear()
        {
            // A date of year 1 counts as blank, and there is no `numer`. The stub metadata still
            // carries number XII/45/2024 and date 2024-03-14, so the expected output shows that
            // the heading and date are taken from the act's `metryka`.
            var paragraphs = Build(@"<akt><metryka opis-typu='Uchwała' data='1-01-01T00:00:00Z'><tytul>w sprawie budżetu</tytul></metryka></akt>");

            // The first body paragraph is the bare kind of act, without " Nr ".
            Assert.Equal("Uchwała", paragraphs[0].Text);
            // A blank date is written as dots followed by the current year, taken here from
            // `DateTime.Now`.
            Assert.Contains(paragraphs, p => p.Text == $"z dnia .................... {DateTime.Now.Year} r.");
        }

        // a cell merged down over a row of one empty cell, and a page break inside a cell, keep the table
        [Fact]
        public void TableWithCellMergedDownOverEmptyRowAndPageBreakInCellIsWritten()
        {
            // The first cell spans two rows (`scal-pionowo`='2') over a second row holding one
            // empty cell, and it contains a page break.
            var paragraphs = Build(@"<akt><metryka opis-typu='Uchwała' data='2024-03-14T00:00:00Z'><tytul>w sprawie opłat</tytul></metryka>
  <tabela><wiersz><komorka scal-pionowo='2'>Opłata<podzial-strony/></komorka><komorka>10 zł</komorka></wiersz><wiersz><komorka/></wiersz></tabela></akt>");

            // Empty in-table paragraphs are filtered out, so only the two texts with content are
            // compared, in order.
            Assert.Equal(new[] { "Opłata", "10 zł" }, paragraphs.Where(p => p.InTable && p.Text != "").Select(p => p.Text).ToArray());
        }

        // a cell holding an island whose file is not beside the act stops the table; the text after it stays out of the table
        [Fact]
        public void TextAfterATableWhoseCellCannotBeWrittenIsNotPutIntoTheTable()
        {
            // The island names brak.docx, a file that is not beside the act.
            var paragraphs = Build(@"<akt><metryka opis-typu='Uchwała' data='2024-03-14T00:00:00Z'><tytul>w sprawie opłat</tytul></metryka>
  <tabela><wiersz><komorka><wyspa nazwa='brak.docx'/></komorka><komorka>10 zł</komorka></wiersz></tabela>
  <artykul nr='2'>Uchwała wchodzi w życie po upływie 14 dni od dnia ogłoszenia.</artykul></akt>");

            // Article 2 follows the table and must be written outside it.
            Assert.Contains(paragraphs, p => p.Text == "Art.\u00A02.\u00A0Uchwała wchodzi w życie po upływie 14 dni od dnia ogłoszenia." && !p.InTable);
        }

        [Fact]
        public void BuilderRefusesMissingActXml()
        {
            // A null act XML is rejected by the constructor itself, before any build runs.
            Assert.Throws<ArgumentException>(() => new DocumentElementBuilder(null, new Metadata(), new PluginConfiguration()));
        }
    }
}
