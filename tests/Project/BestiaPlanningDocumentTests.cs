/*
 * Tests reading a Bestia planning document from XML and writing it out as a legal act project. The
 * Plan helper saves a minimal plan file, with a header and any given attachment sections, into a
 * per-test temporary folder. The constructor creates that folder and Dispose deletes it.
 * CreateProject writes to the static BestiaController.OutputFileName, so the writing test sets
 * that path first and Dispose resets it to empty, which keeps the static value from reaching other
 * tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Project.Bestia;
using VELVENEX.Project.Bestia.Documents;
using Xunit;

namespace Tests.Project
{
    public class BestiaPlanningDocumentTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bestia-tests-" + Guid.NewGuid().ToString("N"));

        public BestiaPlanningDocumentTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            BestiaController.OutputFileName = string.Empty;
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// The header values written here are the ones the reading test asserts on. The Kategoria
        /// value comes back as the uchwala act type.
        /// </summary>
        private string Plan(params XElement[] attachments)
        {
            var source = Path.Combine(dir, "plan.xml");
            new XElement("DokumentPlanistyczny", new XAttribute("Wersja", "2.1"),
                new XElement("Naglowek",
                    new XElement("Kategoria", "UchwalaBudzetowa"),
                    new XElement("RokBudzetowy", "2024"),
                    new XElement("Numer", "XII/7/2024")),
                new XElement("Zalaczniki", attachments)).Save(source);
            return source;
        }

        [Fact]
        public void BestiaPlanIsReadWithHeaderAndPositions()
        {
            var document = new PlanningDocument().Load(Plan(new XElement("Dochody",
                new XElement("Pozycja", new XElement("Dzial", "010"), new XElement("Rozdzial", "01010"),
                    new XElement("Paragraf", "0750"), new XElement("Wartosc", "1500,50")))));

            Assert.Equal("2.1", document.Version);
            Assert.Equal(2024, document.Header.BudgetYear);
            Assert.Equal("XII/7/2024", document.Header.Number);
            Assert.Equal(LegalActType.uchwala, document.Header.Kind);
            var position = document.Attachments.RevenuePlan.Positions.Single();
            Assert.Equal("0750", position.Pharagraph);
            // The comma in 1500,50 is read as the decimal separator, which gives 1500.50M.
            Assert.Equal(1500.50M, position.Value);
        }

        [Fact]
        public void BestiaPlanIsWrittenAsProjectWithTitleFromLegislativeBody()
        {
            var document = new PlanningDocument().Load(Plan());
            var body = new LegislativeBodyData { NameNominative = "Rada Gminy Testowo", NameGenitive = "Rady Gminy Testowo" };
            // The output path has to be set before CreateProject is called, because the file is
            // looked for at this path afterwards.
            BestiaController.OutputFileName = Path.Combine(dir, "plan.zipx");

            var project = PlanningDocumentController.CreateProject(body, new InstitutionData(), document.Header.Kind, document.Header.Number,
                "projekt", document.Header.GetTitle(body), new DateTime(2024, 1, 10), "Na podstawie art. 18", document, new DictionaryReplacement());

            Assert.NotNull(project);
            Assert.True(File.Exists(BestiaController.OutputFileName));
            var xml = project.Xml;
            Assert.Equal("uchwala", xml.Name.LocalName);
            // GetTitle builds the title from the body passed to it and the plan's budget year.
            Assert.Equal("w sprawie uchwalenia budżetu Rady Gminy Testowo na 2024 rok.", xml.Descendants("tytul").First().Value);
            Assert.Equal("Na podstawie art. 18", xml.Element("podstawa-prawna").Value);
            project.Close(false);
        }
    }
}
