/*
 * Round-trips package property parts through their XML in memory, with no files involved: the
 * mark, footnotes, external relations, keywords, the act mark read from a metric element, the
 * attachments of an act, and document formatting options. Each test builds an object, writes it
 * with GetXml or SaveAsNode, loads it into a fresh object, and compares the fields that the format
 * has to keep, including private setters, list attributes and values that fall back.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using Xunit;

namespace Tests.Zipx
{
    public class ZipxXmlTests
    {
        [Fact]
        public void MarkXmlIsReadBackIntoTheSameMark()
        {
            // The mark is frozen, and the test expects a frozen mark to read back as locked as
            // well.
            var mark = new Mark { Id = "M1", Status = LegalActStatus.Passed, IsFrozen = true };
            // The last argument is false, and the copy is expected to report FullTitle.Visible as
            // false.
            mark.SetLegalActMark(LegalActController.CreateLegalActMark(LegalActType.ustawa, LegalActStatus.Passed,
                new DateTime(2020, 1, 2), "12", "Sejm", "Sejmu", "o czymś\r\nważnym", false));
            // A case mark number is added beside the act number. GetNumberText with a type returns
            // that number, while GetNumberText without one returns the act number "12".
            mark.FullTitle.Numbers.Add(MarkNumberType.CaseMark, "ZN.1");
            // The date includes a time of day, and the test checks that hours and minutes survive
            // the round trip.
            mark.Modifications.Add(true, new DateTime(2020, 1, 1, 8, 30, 0), "jan");

            var copy = new Mark();
            copy.LoadXml(mark.GetXml());

            Assert.Equal("M1", copy.Id);
            Assert.True(copy.IsFrozen);
            Assert.True(copy.IsLocked);
            Assert.Equal(LegalActStatus.Passed, copy.Status);
            Assert.Equal("o czymś\r\nważnym", copy.FullTitle.Title);
            Assert.False(copy.FullTitle.Visible);
            Assert.Equal("ZN.1", copy.FullTitle.Numbers.GetNumberText(MarkNumberType.CaseMark));
            Assert.Equal("12", copy.FullTitle.Numbers.GetNumberText());
            Assert.Equal("jan", copy.Modifications.Single().Who);
            Assert.Equal(new DateTime(2020, 1, 1, 8, 30, 0), copy.Modifications.Single().When);
        }

        [Fact]
        public void ListItemsKeepTheirIdsAndHiddenPropertiesAreNotWritten()
        {
            // Add returns the collection itself, which lets the calls chain.
            var footnotes = new Footnotes().Add("F1", "Akt", "pierwszy").Add("F2", "Akt", "drugi");
            var xml = footnotes.GetXml();

            // FullId and TempLength must not be written as elements at any depth.
            Assert.Empty(xml.Descendants().Where(e => e.Name.LocalName == "FullId" || e.Name.LocalName == "TempLength"));

            var copy = new Footnotes(xml);
            Assert.Equal(new[] { "F1", "F2" }, copy.Select(f => f.Id).ToArray());
            Assert.Equal("drugi", copy.GetById("fnote://F2").Text);
        }

        [Fact]
        public void PrivateSettersAndListAttributesAreRead()
        {
            var relations = new ExternalRelations();
            // Of the numeric arguments, the fourth and sixth are the ones checked after reading
            // back, as Position and LegalActId.
            relations.LegalBasis.Add(Solmeren.Common.Enumerations.OfficialJournalType.MONITOR_POLSKI, 2019, 3, 44, 7, 900, "opis");
            relations.Links.Add(Solmeren.Common.Enumerations.SuperiorityType.Master, LegalActRelationType.Unified, "L1", "ujednolicenie");

            var copy = new ExternalRelations();
            copy.LoadXml(relations.GetXml());

            var legalBase = copy.LegalBasis.Single();
            Assert.Equal(44, legalBase.Position);
            Assert.Equal(900, legalBase.LegalActId);
            // A link of type Unified makes the list report a consolidation and not an amendment.
            Assert.True(copy.Links.IsConsolidation);
            Assert.False(copy.Links.IsAmendment);
        }

        [Fact]
        public void XmlOfAnOlderFormatGoesToTheImport()
        {
            // An element of the older format has lowercase names. Its first child holds a Text
            // element and its second child is empty.
            var old = new XElement("keywords", new XElement("keyword", new XElement("Text", "a")), new XElement("keyword"));

            var keywords = new MarkKeywords();
            keywords.LoadXml(old);

            // Each old child becomes one item; the items themselves have nothing to import.
            Assert.Equal(2, keywords.Count);
            // Text stays null even where the old child had a Text element.
            Assert.Null(keywords.First().Text);
        }

        [Fact]
        public void ActMarkIsReadBackFromTheMetricElement()
        {
            var mark = LegalActController.CreateLegalActMark(LegalActType.rozporzadzenie, LegalActStatus.Published,
                new DateTime(2021, 6, 30), "5", "Minister Zdrowia", "Ministra Zdrowia", "w sprawie\r\nszczepień", true);

            // The mark is read back from the XML element that GetXml produced.
            var read = LegalActController.CreateLegalActMark(mark.GetXml());

            Assert.True(read == mark);
            // This mark differs only in its number, "6" instead of "5", and == must then be false.
            Assert.False(read == LegalActController.CreateLegalActMark(LegalActType.rozporzadzenie, LegalActStatus.Published,
                new DateTime(2021, 6, 30), "6", "Minister Zdrowia", "Ministra Zdrowia", "w sprawie\r\nszczepień", true));
        }

        [Fact]
        public void UnknownMetricValuesFallBack()
        {
            // The metric holds an unknown nazwa and an unknown status-aktu. The test expects
            // Undefined, Actual and a title of "w sprawie " with a trailing space.
            var metric = new XElement("metryka", new XAttribute("nazwa", "nieznany"), new XAttribute("status-aktu", "?"));

            var read = LegalActController.CreateLegalActMark(metric);

            Assert.Equal(LegalActType.Undefined, read.Type);
            Assert.Equal(LegalActStatus.Actual, read.Status);
            Assert.Equal("w sprawie ", read.Title);
        }

        [Fact]
        public void BinaryAttachmentsNeedANameAndKeepTheirParent()
        {
            // The inner zalacznik-bin sits inside a zalacznik with id "A". The top-level
            // zalacznik_bin, with an underscore and no nazwa, is not counted as a binary
            // attachment.
            var xml = new XElement("ustawa",
                new XElement("zalacznik", new XAttribute("id", "A"), new XAttribute("nr", "1"),
                    new XElement("zalacznik-bin", new XAttribute("id", "B"), new XAttribute("nr", "2"), new XAttribute("nazwa", "Zalacznik2.pdf"))),
                new XElement("zalacznik_bin", new XAttribute("id", "C")));

            var act = LegalActController.CreateLegalAct(xml);

            var binary = act.BinaryAttachments.Single();
            Assert.Equal("Zalacznik2.pdf", binary.FileName);
            Assert.Equal("A", binary.ParentId);
            // AllAttachments lists both kinds in document order, the outer one first and then the
            // one nested in it.
            Assert.Equal(new[] { "1", "2" }, act.AllAttachments.Select(a => a.Number).ToArray());
            Assert.True(act.HasAttachments);
        }

        [Fact]
        public void FormattingReplacesAnEmptyPlaceholderInTheConfiguration()
        {
            var config = new XElement("Konfiguracja", new XElement("DocumentOptionsData"));
            var options = DocumentOptionsData.Default;
            options.PageSetup.Columns = 2;

            // The configuration already holds an empty DocumentOptionsData element. Saving
            // replaces it, so the configuration still has a single child afterwards.
            options.SaveAsNode(config, DocumentOptionsData.DEFAULT_USER_NAME);

            var back = new DocumentOptionsData();
            // LoadNode returns true when it has read options from the node.
            Assert.True(back.LoadNode(config));
            Assert.Equal(2, back.PageSetup.Columns);
            Assert.Single(config.Elements());
        }
    }
}
