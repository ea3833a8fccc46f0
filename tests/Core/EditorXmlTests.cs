/*
 * Checks how text typed into the editor control becomes the act's XML. CreateEditor builds a
 * minimal package configuration, opens an editor control on it and appends the given paragraphs.
 * Each test then calls GetXml(false) and inspects the elements by local name (articles,
 * sub-paragraphs, points, bold runs, links). Matching on LocalName keeps the checks independent of
 * the XML namespace. Some tests first change the document through the rich-edit API, by bolding
 * ranges, running an editor command or inserting RTF, and then check where the result lands in the
 * XML.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraRichEdit.API.Native;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.SettingsElements;
using VELVENEX.Editor.Core.Controls;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// The editor's job: the text typed in the editor (EditorControl) read by the document model
    /// (ModelDocument) into the act's XML.
    /// </summary>
    [Collection("ConfigFile")]
    public class EditorXmlTests
    {
        private static EditorControl CreateEditor(params string[] paragraphs)
        {
            // Reading the registration flag held in another test class must give true before any
            // editor control is created.
            Assert.True(Tests.LegislatorConfiguration.ConfigurationControllersTests.registered.Value);
            // A minimal configuration: default settings, a mark with the act's full title and one
            // legislative body in two grammatical forms, plus empty external and internal
            // relations.
            var zipxConf = new ZipxConfiguration
            {
                Settings = new Settings(),
                Mark = new Mark
                {
                    FullTitle = new MarkFullTitle
                    {
                        Type = Solmeren.Common.Enumerations.LegalAct.LegalActType.ustawa,
                        Date = new DateTime(2026, 12, 1),
                        Title = "o zmianie ustawy o samorządzie gminnym",
                        Numbers = new MarkNumbers(),
                        LegislativeBodies = new MarkLegislativeBodies().Add("Sejm", "Sejmu")
                    }
                },
                ExternalRelations = new Solmeren.Zipx.Package.Properties.RelationsElements.ExternalRelations(),
                InternalRelations = new Solmeren.Zipx.Package.Properties.RelationsElements.InternalRelations()
            };
            var editor = new EditorControl(zipxConf);
            // The strings are joined with CRLF, so each one becomes its own paragraph.
            editor.Document.AppendText(string.Join("\r\n", paragraphs));
            return editor;
        }

        [Fact]
        public void TitleAndTwoArticlesGiveTheActXmlWithTwoArticles()
        {
            using (var editor = CreateEditor(
                "o zmianie ustawy o samorządzie gminnym",
                "Art. 1. W ustawie z dnia 8 marca 1990 r. o samorządzie gminnym wprowadza się zmiany.",
                "Art. 2. Ustawa wchodzi w życie po upływie 14 dni od dnia ogłoszenia."))
            {
                XElement xml = editor.GetXml(false);

                // The first paragraph is the title and yields no article; only the two lines
                // starting with the article marker do.
                var articles = xml.Descendants().Where(x => x.Name.LocalName == "artykul").ToList();
                Assert.Equal(2, articles.Count);
                // The nr attribute takes the number from the marker, so "Art. 2." gives "2".
                Assert.Equal(new[] { "1", "2" }, articles.Select(x => (string)x.Attribute("nr")));
                Assert.Contains("wchodzi w życie", articles[1].Value);
                // The marker itself is not part of the article's text.
                Assert.DoesNotContain("Art. 2.", articles[1].Value);
            }
        }

        [Fact]
        public void SubParagraphsAndPointsAreNestedInTheirArticle()
        {
            // The first line opens both the article and its first numbered sub-paragraph; "1)" and
            // "2)" are points, and "2." opens the second sub-paragraph.
            using (var editor = CreateEditor(
                "Art. 1. 1. Rada gminy ustala:",
                "1) stawki opłat;",
                "2) zwolnienia.",
                "2. Uchwała podlega ogłoszeniu.",
                "Art. 2. Uchwała wchodzi w życie z dniem podjęcia."))
            {
                XElement xml = editor.GetXml(false);

                var first = xml.Descendants().First(x => x.Name.LocalName == "artykul");
                var subParagraphs = first.Elements().Where(x => x.Name.LocalName == "ustep").ToList();
                Assert.Equal(2, subParagraphs.Count);
                // The points nest inside the first sub-paragraph, not directly under the article.
                Assert.Equal(2, subParagraphs[0].Elements().Count(x => x.Name.LocalName == "punkt"));
                Assert.Equal(2, xml.Descendants().Count(x => x.Name.LocalName == "artykul"));
            }
        }

        [Fact]
        public void BoldTextOfAnArticleStaysBoldInItsParagraphOrSubParagraph()
        {
            // Article 1 uses a § unit and article 2 numbered sub-paragraphs. "2. Opłata" looks
            // like a sub-paragraph number but sits inside the text of sub-paragraph 1.
            using (var editor = CreateEditor(
                "Art. 1. § 1. Rada gminy ustala opłaty.",
                "Art. 2. 1. Stawka wynosi 2. Opłata."))
            {
                foreach (var text in new[] { "opłaty", "2. Opłata" })
                {
                    // Only the first match of each text is bolded; the change takes effect through
                    // the Begin/EndUpdateCharacters pair.
                    var cp = editor.Document.BeginUpdateCharacters(editor.Document.FindAll(text, SearchOptions.None)[0]);
                    cp.Bold = true;
                    editor.Document.EndUpdateCharacters(cp);
                }
                XElement xml = editor.GetXml(false);

                // Bold runs become elements with the bold attribute set to "tak", and their parent
                // shows the unit each run stayed in.
                var bold = xml.Descendants().Where(x => (string)x.Attribute("wytluszczenie") == "tak");
                Assert.Equal(new[] { "paragraf: opłaty", "ustep: 2. Opłata" }, bold.Select(x => x.Parent.Name.LocalName + ": " + x.Value));
            }
        }

        [Fact]
        public void PodstawaPrawnaIsWrittenInTheNewParagraphAtTheCaret()
        {
            using (var editor = CreateEditor(
                "o zmianie ustawy o samorządzie gminnym",
                "Art. 1. Ustawa wchodzi w życie po upływie 14 dni od dnia ogłoszenia."))
            {
                // With the caret at the start of article 1, the command inserts its paragraph
                // there.
                editor.Document.CaretPosition = editor.Document.FindAll("Art. 1.", SearchOptions.None)[0].Start;
                editor.ExecuteCommand(VELVENEX.Editor.Common.Commands.EditorCommandId.InsertLegalBasisEditorCommandId);

                // Paragraph 0 is still the title, paragraph 1 is the new legal basis, and the
                // article moves to paragraph 2.
                Assert.StartsWith("Na podstawie", editor.Document.GetText(editor.Document.Paragraphs[1].Range));
                Assert.EndsWith("ogłoszenia.", editor.Document.GetText(editor.Document.Paragraphs[2].Range).TrimEnd());
            }
        }

        [Fact]
        public void OsrHeadingWrittenWithSpacedOutLettersStartsTheOsrUnit()
        {
            // The heading is typed with spaces between its letters and must still be recognised as
            // the start of the unit.
            using (var editor = CreateEditor(
                "o zmianie ustawy o samorządzie gminnym",
                "Art. 1. Ustawa wchodzi w życie po upływie 14 dni od dnia ogłoszenia.",
                "o s r",
                "Projekt nie wywołuje skutków finansowych."))
            {
                XElement xml = editor.GetXml(false);

                Assert.Single(xml.Descendants().Where(x => x.Name.LocalName == "osr"));
                // The heading line does not also remain as an ordinary paragraph.
                Assert.DoesNotContain(xml.Descendants().Where(x => x.Name.LocalName == "akapit"), x => x.Value == "o s r");
            }
        }

        [Fact]
        public void TheTextOfALinkToABookmarkStaysInTheArticle()
        {
            using (var editor = CreateEditor(
                "o zmianie ustawy o samorządzie gminnym",
                "Art. 1. Ustawa wchodzi w życie po upływie 14 dni od dnia ogłoszenia."))
            {
                // "14 dni" becomes the text of a Word link to a bookmark of the document
                DocumentRange at = editor.Document.FindAll("14 dni", SearchOptions.None)[0];
                // The found text is deleted and RTF is inserted at its start. The RTF holds a
                // HYPERLINK field whose \l switch points at a bookmark and whose shown result is
                // the same text.
                editor.Document.Delete(at);
                editor.Document.InsertRtfText(at.Start, @"{\rtf1{\field{\*\fldinst HYPERLINK \\l ""zakladka""}{\fldrslt 14 dni}}}");
                XElement xml = editor.GetXml(false);

                var article = xml.Descendants().Single(x => x.Name.LocalName == "artykul");
                // The article's whole text is unchanged, so the link text is neither dropped nor
                // repeated.
                Assert.Equal("Ustawa wchodzi w życie po upływie 14 dni od dnia ogłoszenia.", article.Value.Trim());
                // The link keeps its own element directly under the article.
                Assert.Equal("14 dni", article.Elements().Single(x => x.Name.LocalName == "link").Value);
            }
        }
    }
}
