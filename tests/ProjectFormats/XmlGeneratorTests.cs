/*
 * Checks the conversion of XHTML act markup into act XML by calling Controller.GetXml with a fixed
 * set of issuing bodies, date and act number. The tests then inspect the returned element in the
 * act schema namespace. GetXml returns an object: an XElement on success, or an Exception
 * describing the failure, so the helpers assert the type before casting. The tests cover the
 * header and structural units, inline text markers and escaping, numbers with a superscript part,
 * fragments and whole pages, images, islands, per-call footnote state and error reporting.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using VELVENEX.Project.Xml;
using Xunit;

namespace Tests.ProjectFormats
{
    public class XmlGeneratorTests
    {
        /// <summary>
        /// Every element the generator writes is in this namespace, so the names used in the
        /// assertions are built from it.
        /// </summary>
        private static readonly XNamespace N = "http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02";

        /// <summary>
        /// Two bodies, each with two name forms and a flag. The header test expects only the second
        /// one, flagged true, in the output.
        /// </summary>
        private static readonly ReadOnlyCollection<LegislativeBodyData> Bodies = new ReadOnlyCollection<LegislativeBodyData>(new[]
        {
            new LegislativeBodyData("Wójta Gminy Testowo", "Wójt Gminy Testowo", false),
            new LegislativeBodyData("Rady Gminy Testowo", "Rada Gminy Testowo", true)
        });

        /// <summary>
        /// Only the markup and schema version vary. Status, bodies, date and act number are fixed,
        /// and the temp path is passed as the folder argument.
        /// </summary>
        private static object Generate(string xhtml, SchemaVersion version = SchemaVersion.NORDARIA2010)
        {
            return Controller.GetXml(version, false, LegalActStatus.Project, Bodies, new DateTime(2024, 3, 5), "XII/45/2024",
                xhtml, false, Path.GetTempPath(), false, null);
        }

        /// <summary>
        /// Wraps the units in a body whose class gives the act kind ("uchwala" by default) and with
        /// it the root element's name. It fails the test unless GetXml returned an element.
        /// </summary>
        private static XElement Act(string body, string kind = "uchwala")
        {
            var result = Generate("<body class=\"" + kind + "\">" + body + "</body>");
            Assert.IsType<XElement>(result);
            return (XElement)result;
        }

        /// <summary>
        /// Shared minimal header: a title and an issuing body whose text matches the first name
        /// form of the second entry in Bodies.
        /// </summary>
        private const string Header = "<div class=\"metryka\" id=\"m1\"><div class=\"tytul\" id=\"t1\">w sprawie regulaminu</div>" +
                                      "<div class=\"organ-wydajacy\">Rady Gminy Testowo</div></div>";

        [Fact]
        public void XhtmlActIsGeneratedAsActXml()
        {
            // A chapter holding one paragraph whose text has bold, a footnote and a numbered
            // sub-unit with italics. The assertions follow each piece into its own element.
            var x = Act(Header +
                "<div class=\"rozdzial\" id=\"r1\"><span class=\"nr\">Rozdział 1</span>" +
                "<div class=\"paragraf\" id=\"p1\"><span class=\"nr\">§ 1.</span><div class=\"text\">Uchwala się <strong>regulamin</strong>" +
                "<span class=\"przypis\" id=\"f1\"><span class=\"nr\">1)</span><span class=\"text\">Dz. Urz. 2024 poz. 1.</span></span>.</div>" +
                "<div class=\"ustep\" id=\"u2\"><span class=\"nr\">2.</span><p>Drugi <em>ustęp</em>.</p></div></div></div>");

            Assert.Equal(N + "uchwala", x.Name);
            Assert.Equal("projekt", (string)x.Attribute("status"));
            var metryka = x.Element(N + "metryka");
            Assert.Equal("XII/45/2024", (string)metryka.Attribute("numer"));
            Assert.Equal("Uchwała", (string)metryka.Attribute("opis-typu"));
            // The date is written as midnight with a Z suffix.
            Assert.Equal("2024-03-05T00:00:00Z", (string)metryka.Attribute("data"));
            // Only the main issuing body is written.
            Assert.Equal("Rady Gminy Testowo", (string)metryka.Attribute("organ-wydajacy"));
            Assert.Equal("Rada Gminy Testowo", (string)metryka.Element(N + "organ-wydajacy").Attribute("w-mianowniku"));
            var paragraf = x.Descendants(N + "paragraf").Single();
            // "§ 1." is reduced to the bare number "1", and the sub-unit's "2." likewise to "2".
            Assert.Equal("1", (string)paragraf.Attribute("nr"));
            Assert.Equal("regulamin", paragraf.Element(N + "wytluszczenie").Value);
            Assert.Equal("2", (string)paragraf.Element(N + "ustep").Attribute("nr"));
            Assert.Equal("ustęp", paragraf.Element(N + "ustep").Element(N + "kursywa").Value);
            // Footnote text leaves the paragraph for the tresc-przypisow list, and the span's id
            // is kept as ref to link it back.
            var footnote = x.Element(N + "tresc-przypisow").Element(N + "tresc-przypisu");
            Assert.Equal("f1", (string)footnote.Attribute("ref"));
            Assert.Equal("Dz. Urz. 2024 poz. 1.", footnote.Value);
        }

        [Fact]
        public void TextMarkersBecomeBreaksHardSpacesAndCharacters()
        {
            // The text holds [] as a hard space and | as a line break. It also has two page-break
            // markers, the second with an orientation, and a doubly escaped &lt; and &gt;.
            var x = Act(Header + "<div class=\"paragraf\" id=\"p1\"><span class=\"nr\">§ 1.</span><div class=\"text\">" +
                "a[]b|c[Podział strony]d[Podział strony (Orientacja pozioma)]e<i>f</i> &amp;lt;5&amp;gt;<b></b></div></div>");

            var p = x.Descendants(N + "paragraf").Single();
            Assert.Equal("a\u00A0bcdef <5>", p.Value);
            Assert.Single(p.Elements(N + "nl"));
            var breaks = p.Elements(N + "podzial-strony").ToList();
            Assert.Equal(2, breaks.Count);
            // The plain marker gives no orientacja attribute, while the parenthesised variant
            // gives "pozioma".
            Assert.Null(breaks[0].Attribute("orientacja"));
            Assert.Equal("pozioma", (string)breaks[1].Attribute("orientacja"));
            // Empty formatting is dropped.
            Assert.Empty(p.Elements(N + "wytluszczenie"));
        }

        [Fact]
        public void EscapedAmpersandIsWrittenAsACharacter()
        {
            // After parsing, &amp;amp; is the text &amp;, which the generator turns into a single
            // & character.
            var x = Act(Header + "<div class=\"paragraf\" id=\"p1\"><span class=\"nr\">§ 1.</span><div class=\"text\">Kowalski &amp;amp; syn</div></div>");

            Assert.Equal("Kowalski & syn", x.Descendants(N + "paragraf").Single().Value);
        }

        [Fact]
        public void AmpersandAndLessThanBeforeALetterAreKeptAsText()
        {
            // Here the markup decodes only once, to & and < followed by letters, and both stay as
            // literal text.
            var x = Act(Header + "<div class=\"paragraf\" id=\"p1\"><span class=\"nr\">§ 1.</span><div class=\"text\">AT&amp;T i x&lt;y</div></div>");

            Assert.Equal("AT&T i x<y", x.Descendants(N + "paragraf").Single().Value);
        }

        [Fact]
        public void HardSpaceBesideEscapedAmpersandOrBracketsIsConverted()
        {
            // The hard-space marker still converts when it stands next to a decoded & and decoded
            // <>.
            var x = Act(Header + "<div class=\"paragraf\" id=\"p1\"><span class=\"nr\">§ 1.</span><div class=\"text\">A &amp;amp; B[]C &lt;&gt;</div></div>");

            Assert.Equal("A & B\u00A0C <>", x.Descendants(N + "paragraf").Single().Value);
        }

        [Fact]
        public void NumberWithBracketIsSplitIntoNumberAndSuperscript()
        {
            // "Art. 12(3)." is split into nr "12" and the bracketed "3" as nr-indeks-gorny.
            var x = Act(Header + "<div class=\"artykul\" id=\"a1\"><span class=\"nr\">Art. 12(3).</span><p>Treść.</p></div>");

            var art = x.Descendants(N + "artykul").Single();
            Assert.Equal("12", (string)art.Attribute("nr"));
            Assert.Equal("3", (string)art.Attribute("nr-indeks-gorny"));
        }

        [Fact]
        public void FragmentIsGeneratedByTheElementOfItsClass()
        {
            // Markup without a body is generated by the element for its own class, so the root is
            // the article itself and keeps its id.
            var result = Generate("<div class=\"artykul\" id=\"a5\"><span class=\"nr\">Art. 5.</span><p>Treść <u>artykułu</u>.</p></div>");

            var art = Assert.IsType<XElement>(result);
            Assert.Equal(N + "artykul", art.Name);
            Assert.Equal("a5", (string)art.Attribute("id"));
            Assert.Equal("5", (string)art.Attribute("nr"));
            Assert.Equal("artykułu", art.Element(N + "podkreslenie").Value);
        }

        [Fact]
        public void FullPageIsCutToItsBody()
        {
            // The html and head wrapper is dropped. The body class zarzadzenie gives both the root
            // name and the metadata type description.
            var result = Generate("<html><head><title>t</title></head><body class=\"zarzadzenie\">" + Header + "</body></html>");

            var x = Assert.IsType<XElement>(result);
            Assert.Equal(N + "zarzadzenie", x.Name);
            Assert.Equal("Zarządzenie", (string)x.Element(N + "metryka").Attribute("opis-typu"));
        }

        [Fact]
        public void ImageBecomesLinkHashedFromTheFileBesideTheProject()
        {
            // A unique folder per run is passed as the project folder, and the finally block
            // removes it.
            var dir = Path.Combine(Path.GetTempPath(), "xml-img-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // The expected hash below is the SHA-1 of these same bytes, as dash-separated hex
                // pairs from BitConverter, so the link must be hashed from the file's content.
                var data = new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
                File.WriteAllBytes(Path.Combine(dir, "rys.png"), data);
                // The file is written directly in dir while src keeps its subfolder, and cel is
                // expected to repeat src unchanged.
                var result = Controller.GetXml(SchemaVersion.NORDARIA2010, false, LegalActStatus.Project, Bodies, new DateTime(2024, 3, 5), "1",
                    "<body class=\"uchwala\">" + Header + "<div class=\"artykul\" id=\"a1\"><span class=\"nr\">Art. 1.</span><p>" +
                    "<img src=\"obrazy/rys.png\" width=\"80\" height=\"40\" style=\"WIDTH: 120px\"/></p></div></body>", false, dir, false, null);

                var link = Assert.IsType<XElement>(result).Descendants(N + "link").Single();
                Assert.Equal("zalacznik", (string)link.Attribute("typ"));
                Assert.Equal("obrazy/rys.png", (string)link.Attribute("cel"));
                Assert.Equal("image/png", (string)link.Attribute("mime"));
                Assert.Equal(BitConverter.ToString(System.Security.Cryptography.SHA1.Create().ComputeHash(data)), (string)link.Attribute("hash"));
                // A style size wins over the attribute.
                Assert.Equal("120px", (string)link.Attribute("szerokosc"));
                // Height has no style value, so the attribute's 40 is kept as written, with no
                // unit.
                Assert.Equal("40", (string)link.Attribute("wysokosc"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void IslandBecomesAttachmentInTheAttachmentsOfTheAct()
        {
            // An island with a numbered label and a space-padded file name. It is expected under
            // zalaczniki rather than where it stands in the body.
            var x = Act(Header + "<div class=\"wyspa\" id=\"w1\"><span class=\"nr\">Załącznik 2</span>" +
                "<span class=\"zalacznik_nazwa_pliku\"> mapa.pdf </span></div>");

            var island = x.Element(N + "zalaczniki").Element(N + "zalacznik").Element(N + "wyspa");
            Assert.Equal("w1", (string)island.Attribute("id"));
            // "Załącznik 2" is reduced to "2", and the file name is trimmed to "mapa.pdf".
            Assert.Equal("2", (string)island.Attribute("nr"));
            Assert.Equal("rozdzial2b", (string)island.Attribute("typ"));
            Assert.Equal("mapa.pdf", (string)island.Attribute("nazwa"));
        }

        [Fact]
        public void FootnotesOfOneRunDoNotFollowIntoTheNext()
        {
            // The first act has a footnote. Its result is discarded, since only the state the call
            // might leave behind matters.
            Act(Header + "<div class=\"artykul\" id=\"a1\"><span class=\"nr\">Art. 1.</span><div class=\"text\">x" +
                "<span class=\"przypis\" id=\"f1\"><span class=\"nr\">1)</span><span class=\"text\">Przypis.</span></span></div></div>");
            // Same article id and no footnote, so any tresc-przypisu here could only have come
            // from the earlier call.
            var second = Act(Header + "<div class=\"artykul\" id=\"a1\"><span class=\"nr\">Art. 1.</span><p>y</p></div>");

            Assert.Empty(second.Descendants(N + "tresc-przypisu"));
        }

        [Fact]
        public void BadMarkupIsReturnedAsExceptionNamingTheUnit()
        {
            // &amp;#0; decodes to the character reference &#0;, which XML 1.0 does not allow, so
            // the conversion fails.
            var result = Generate("<body class=\"uchwala\">" + Header +
                "<div class=\"artykul\" id=\"a1\"><span class=\"nr\">Art. 7.</span><div class=\"text\">a &amp;#0; b</div></div></body>");

            // The failure is returned, not thrown. Its message starts with a fixed sentence and
            // quotes the unit as its class, its number and a trailing space.
            var e = Assert.IsType<Exception>(result);
            Assert.StartsWith("Błąd podczas tworzenia struktury XML aktu prawnego.", e.Message);
            Assert.Contains("dla \"artykul 7 \"", e.Message);
        }
    }
}
