/*
 * Converts resolution acts into documents in the set namespace. Each test writes a small act into
 * its own temporary folder, passes the path to XspController.Convert and inspects or saves the
 * returned element. Saved results are checked with XspController.VerifyXml against a schema file
 * that sits beside the converter's assembly, and an empty report means there were no breaches. The
 * cases cover titles built from the number and date, inline formatting, attachments and footnotes.
 * They also cover null results for unusable input, errors that name the path to an unnumbered
 * unit, and the dropping of unknown elements.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using VELVENEX.Export.XSP;
using Xunit;

namespace Tests.ProjectFormats
{
    /// <summary>
    /// xUnit creates a fresh instance for each test and disposes it afterwards, so every test gets
    /// its own folder and removes it at the end.
    /// </summary>
    public class XspExportTests : IDisposable
    {
        /// <summary>
        /// Every element lookup on a result is qualified with this namespace, because the converter
        /// emits its elements in it and an unqualified name would match nothing.
        /// </summary>
        private static readonly XNamespace Set = XspController.SET_NAMESPACE;
        /// <summary>
        /// The GUID in the folder name keeps repeated or parallel runs from sharing files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "xsp-tests-" + Guid.NewGuid().ToString("N"));

        public XspExportTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Cleanup errors are swallowed so that a file still held open cannot fail a test that
            // otherwise passed.
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// Returns the full path, because Convert takes a file path rather than XML text.
        /// </summary>
        private string Write(string name, string xml)
        {
            var path = Path.Combine(dir, name);
            File.WriteAllText(path, xml);
            return path;
        }

        /// <summary>
        /// Wraps the parts in the root element and default namespace the converter expects; passing
        /// an empty metryczka gives an act that Convert turns down.
        /// </summary>
        private static string Act(string metryczka, string body, string footnotes = "")
        {
            return "<uchwala xmlns=\"http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02\">" + metryczka + body + footnotes + "</uchwala>";
        }

        /// <summary>
        /// The metryczka carries a number, a date, an issuing body and a footnote reference with id
        /// fn1, which Footnote resolves.
        /// </summary>
        private const string Metryczka =
            "<metryczka numer=\"XII/45/2024\" data=\"2024-03-05\" organ-wydajacy=\"Rady Gminy Testowo\">" +
            "<przypis-organu-wydajacego id=\"fn1\" nr=\"1\"/></metryczka>";

        /// <summary>
        /// Covers a chapter, articles, paragraphs, a point, bold and italic runs, a line break and
        /// a binary attachment whose upper-case PDF extension still has to map to the pdf MIME
        /// type.
        /// </summary>
        private const string Body =
            "<rozdzial nr=\"1\"><artykul nr=\"1\"><ustep nr=\"1\">Uchwala się <wytluszczenie>regulamin</wytluszczenie>.</ustep>" +
            "<ustep nr=\"2\">Obejmuje:<punkt nr=\"1\">zasady <kursywa>segregacji</kursywa>;</punkt></ustep></artykul>" +
            "<artykul nr=\"2\">Wchodzi w życie.<nl/>Po 14 dniach.</artykul></rozdzial>" +
            "<zalaczniki><zalacznik_bin nr=\"1\" nazwa=\"mapa.PDF\">Mapa gminy</zalacznik_bin></zalaczniki>";

        /// <summary>
        /// Its ref matches the fn1 id in Metryczka, so its text lands in the footnote container.
        /// </summary>
        private const string Footnote = "<tresc-przypisu ref=\"fn1\">Dz. Urz. Woj. 2024 poz. 1.</tresc-przypisu>";

        private static string SchemaPath
        {
            // CodeBase is a URI, so it is turned into a local path before its directory is taken;
            // ustawa.xsd has to be deployed next to that assembly for the validation tests.
            get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(XspController).Assembly.CodeBase).LocalPath), "ustawa.xsd"); }
        }

        [Fact]
        public void ActIsExportedToSetDocumentThatValidatesAgainstTheSchema()
        {
            var x = XspController.Convert(Write("akt.xml", Act(Metryczka, Body, Footnote)));

            Assert.Equal(Set + "ustawa", x.Name);
            Assert.Equal("nie", (string)x.Attribute("uchylony"));
            Assert.Equal("uchwalony", (string)x.Attribute("status"));
            Assert.Contains("UCHWAŁA", x.Element(Set + "tytul").Value);
            var art = x.Descendants(Set + "artykul").First();
            Assert.Equal("1", (string)art.Attribute("nr"));
            // wytluszczenie and kursywa map to b and i, and Single also proves that each occurs
            // exactly once in the first article.
            Assert.Equal("regulamin", art.Descendants(Set + "b").Single().Value);
            Assert.Equal("segregacji", art.Descendants(Set + "i").Single().Value);
            var link = x.Descendants(Set + "link").Single();
            // The attachment is named mapa.PDF, so this shows the extension is matched without
            // regard to case.
            Assert.Equal("application/pdf", (string)link.Attribute("mime"));
            Assert.Equal("Dz. Urz. Woj. 2024 poz. 1.", x.Element(Set + "tresc-przypisow").Element(Set + "tresc-przypisu").Value);
            // The footnote container comes last, after the body.
            Assert.Equal(Set + "tresc-przypisow", x.Elements().Last().Name);

            var output = Path.Combine(dir, "xsp.xml");
            x.Save(output);
            // VerifyXml returns the collected messages, so an empty string means the saved file
            // met the schema.
            Assert.Equal(string.Empty, XspController.VerifyXml(output, SchemaPath));
        }

        [Fact]
        public void VerificationReportsEveryBreachOfTheSchema()
        {
            var x = XspController.Convert(Write("akt.xml", Act(Metryczka, Body)));
            // Two separate breaches are introduced, a removed required attribute and an unknown
            // child element, so the report must list both and not stop at the first.
            x.Descendants(Set + "link").Single().Attribute("typ").Remove();
            x.Descendants(Set + "artykul").First().Add(new XElement(Set + "obcy"));
            var output = Path.Combine(dir, "zly.xml");
            x.Save(output);

            var result = XspController.VerifyXml(output, SchemaPath);

            Assert.Contains("'typ'", result);
            Assert.Contains("'obcy'", result);
        }

        [Fact]
        public void PlainNumberIsWrittenOnceAndRegistryNumberGoesFirstAsLeftBlock()
        {
            var plain = XspController.Convert(Write("a.xml", Act("<metryczka numer=\"12\" data=\"2024-03-05\"/>", "")));
            var plainTitle = plain.Element(Set + "tytul");
            // Assert.Single with a predicate demands exactly one fragment with this text, so a
            // plain number is not repeated anywhere else in the title.
            Assert.Single(plainTitle.Elements(Set + "fragment"), f => f.Value == " NR 12");

            // A number in this registry form goes into a bold, left-aligned block in the first
            // fragment, and the " NR " fragment is left out entirely.
            var registry = XspController.Convert(Write("b.xml", Act("<metryczka numer=\"Rej. 7/2024\" data=\"2024-03-05\"/>", "")));
            var first = registry.Element(Set + "tytul").Elements(Set + "fragment").First();
            var blok = first.Element(Set + "blok");
            Assert.Equal("do-lewej", (string)blok.Attribute("wyrownanie"));
            Assert.Equal("Rej. 7/2024", blok.Element(Set + "b").Value);
            Assert.DoesNotContain(registry.Descendants(Set + "fragment"), f => f.Value.Contains(" NR "));
        }

        [Fact]
        public void MissingDateGivesDottedPlaceholderWithCurrentYear()
        {
            var x = XspController.Convert(Write("a.xml", Act("<metryczka numer=\"1\"/>", "")));

            // With no date, the title ends in a dotted gap followed by the year of the machine
            // clock.
            Assert.EndsWith("z dnia .............. " + DateTime.Now.Year + " r.", x.Element(Set + "tytul").Value);
        }

        [Fact]
        public void FootnotesOfOneExportDoNotFollowIntoTheNext()
        {
            // The first result is thrown away; what counts is that its footnotes are not carried
            // into the next conversion, whose metryczka has no footnote reference.
            XspController.Convert(Write("a.xml", Act(Metryczka, Body, Footnote)));
            var second = XspController.Convert(Write("b.xml", Act("<metryczka numer=\"2\" data=\"2024-03-05\"/>", Body)));

            Assert.Empty(second.Descendants(Set + "tresc-przypisow"));
        }

        [Fact]
        public void ActWithoutMetryczkaOrOfUnknownKindGivesNoDocument()
        {
            // Convert signals unusable input by returning null rather than throwing: here an act
            // with no metryczka, and a root element of an unrecognised kind.
            Assert.Null(XspController.Convert(Write("a.xml", Act("", Body))));
            Assert.Null(XspController.Convert(Write("b.xml", "<nieznany><metryczka numer=\"1\"/></nieznany>")));
        }

        [Fact]
        public void UnitWithoutNumberFailsWithThePathToIt()
        {
            var path = Write("a.xml", Act(Metryczka, "<rozdzial nr=\"1\"><artykul><ustep nr=\"1\">x</ustep></artykul></rozdzial>"));

            // ThrowsAny accepts any exception type, because only the message is checked.
            var e = Assert.ThrowsAny<Exception>(() => XspController.Convert(path));

            // The message starts at the outermost unit and names each nested unit on the way down,
            // so the unnumbered artykul appears without a number.
            Assert.StartsWith("- Błąd podczas przetwarzania podelementów dla \"rozdzial nr 1\".", e.Message);
            Assert.Contains("dla \"artykul\"", e.Message);
        }

        [Fact]
        public void UnknownElementsAreSkippedWithTheirContent()
        {
            // komentarz is dropped together with its text, while the text runs around it are kept
            // and joined into "ab".
            var x = XspController.Convert(Write("a.xml", Act(Metryczka, "<artykul nr=\"1\">a<komentarz>ukryty</komentarz>b</artykul>")));

            Assert.Equal("ab", x.Descendants(Set + "artykul").Single().Value);
        }
    }
}
