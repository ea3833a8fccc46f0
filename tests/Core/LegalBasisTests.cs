/*
 * Tests how a legal basis is recognised and converted into package metadata. The first test
 * answers a single request from a local HttpListener with a fixed JSON recognition and lets the
 * regulations controller build a model from it. RegulationAndUsagesController.GetZipxMetadata
 * converts that model, and the result makes a round trip through ExternalRelations XML. The second
 * test passes a serialised XmlPackageModel through an XmlReaderController reader into a unit's
 * DecisionPackage and checks the decisions taken from it. The third checks the citation text built
 * from a chosen product, and NoLog provides the logger dependency with members that do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using CommonShared.Enumerations;
using CommonShared.Models.Spartakus;
using Legislator.Configuration.Controllers;
using Solmeren.Spartakus.XmlServices;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.Core.Common;
using VELVENEX.Legalis;
using VELVENEX.Legalis.Controllers;
using VELVENEX.Legalis.Model;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// The legal basis of a document recognised by the Legalis service (here a listener of the test
    /// answering with a recognition) and turned into the package's metadata.
    /// </summary>
    public class LegalBasisTests
    {
        /// <summary>
        /// Logs nothing and returns null for every dependency, so the controllers can be built
        /// without any log setup.
        /// </summary>
        private class NoLog : ILogFileControllerSingleton
        {
            public IConfigFileControllerSingleton ConfigFileController { get { return null; } }
            public IDbLogControllerSingleton DbLogController { get { return null; } }
            public string FilePath { get { return null; } }
            public void InitLogFile(string message) { }
            public void Log(string message) { }
            public void LogException(Exception ex, string message = null) { }
        }

        /// <summary>
        /// Fixed answer: one main act with a group unit art. 18 whose own SolmerenSipId is 0,
        /// holding two sub-units where the second is NotFound. It also has one correct fragment
        /// with a journal and one journal reference.
        /// </summary>
        private const string Recognition = @"{
  ""DefaultLegalBasisText"": ""Na podstawie art. 18 ust. 2 pkt 15 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym"",
  ""LegalBasisActsTree"": [ {
    ""Display"": ""Ustawa o samorządzie\r\ngminnym"", ""Title"": ""o samorządzie\r\ngminnym"", ""ShortTitle"": ""o samorządzie gminnym"",
    ""Status"": ""Current"", ""SolmerenSipId"": 16793509, ""RelationKind"": ""MainAct"", ""Type"": ""Ustawa"",
    ""ExternalActInfo"": { ""Journal"": { ""Type"": ""DzU"", ""Year"": 2023, ""Position"": 40 }, ""Status"": ""Current"" },
    ""Units"": [ { ""Display"": ""art. 18"", ""SolmerenSipId"": 0, ""IsGroupUnit"": true, ""FullUnitMark"": ""art. 18"", ""Status"": ""Current"",
      ""Units"": [ { ""Display"": ""ust. 2"", ""SolmerenSipId"": 1234, ""FullUnitMark"": ""art. 18 ust. 2"", ""Status"": ""Current"" },
                   { ""Display"": ""pkt 99"", ""SolmerenSipId"": 0, ""FullUnitMark"": ""art. 18 ust. 2 pkt 99"", ""Status"": ""NotFound"" } ] } ] } ],
  ""CorrectLegalBasisFragments"": [ { ""Text"": ""art. 18 ust. 2 pkt 15 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym"", ""IsConsolidationText"": true,
    ""LegalBasisJournal"": { ""Type"": ""DzU"", ""Year"": 2023, ""Position"": 40 },
    ""JournalReferences"": [ { ""Type"": ""DzU"", ""Year"": 2023, ""Position"": 572 } ] } ]
}";

        [Fact]
        public async Task LegalBasisIsRecognisedIntoThePackageMetadata()
        {
            int port;
            // Binding to port 0 lets the operating system pick a free port, and the probe is
            // stopped so that HttpListener can take the same number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://localhost:" + port + "/");
                listener.Start();
                string request = null;
                // Serves exactly one request on a background task, recording its path and body
                // before writing the JSON answer.
                var serve = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    // Path and body are joined with a space, which the StartsWith check below
                    // relies on.
                    request = context.Request.Url.AbsolutePath + " " + new System.IO.StreamReader(context.Request.InputStream).ReadToEnd();
                    byte[] body = Encoding.UTF8.GetBytes(Recognition);
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    // Closing the response completes it, so the awaiting client call can return.
                    context.Response.Close();
                });

                var legalis = new CurrentLegalRegulationsControllerSingleton { ServiceUrl = "http://localhost:" + port };
                // LegalBasisFullCheck sends the text, date and journal to ServiceUrl and parses
                // the JSON answer into the model used below.
                var model = await legalis.LegalBasisFullCheck("Na podstawie art. 18 ust. 2 pkt 15 ustawy o samorządzie gminnym", new DateTime(2024, 3, 1), "WDU_M");
                // Awaiting the task makes sure request has been assigned, and rethrows any failure
                // of the handler, before the asserts read it.
                await serve;
                Assert.StartsWith("/api/LegalBasisFullCheck ", request);
                // The date goes out as year-month-day, and the journal symbol goes out exactly as
                // given.
                Assert.Contains("\"validFrom\":\"2024-03-01\"", request);
                Assert.Contains("\"journal\":\"WDU_M\"", request);

                SolmerenLegalBasis metadata;
                // The controller is disposed as soon as the metadata is built; only the metadata
                // is used afterwards.
                using (var controller = new RegulationAndUsagesController(new NoLog(), legalis))
                {
                    metadata = controller.GetZipxMetadata(model);
                }

                // saved in the package and read back
                var relations = new ExternalRelations { SolmerenLegalBasis = metadata };
                var loaded = new ExternalRelations();
                // Parsing the written XML text into a new ExternalRelations checks that every
                // field survives serialisation.
                loaded.LoadXml(XElement.Parse(relations.GetXml().ToString()));

                SolmerenLegalBasisAct act = loaded.SolmerenLegalBasis.LegalBasisActsTree.Single();
                // The expected title has no line break, unlike the Title field of the answer.
                Assert.Equal("o samorządzie gminnym", act.Title);
                Assert.Equal(LegalActType.Ustawa, act.Type);
                Assert.Equal(LegalBasisRelationKind.MainAct, act.RelationKind);
                // Built from the journal's Type, Year and Position: DzU, 2023 and 40.
                Assert.Equal("DzU z 2023 r. poz. 40", act.PublishNumberDisplay);
                SolmerenLegalBasisUnit article = act.Single();
                // a group unit without its own id takes its first sub-unit's
                Assert.Equal(1234, article.SolmerenSipId);
                // Sub-units keep their full marks, their order and their own status.
                Assert.Equal(new[] { "art. 18 ust. 2", "art. 18 ust. 2 pkt 99" }, article.Select(u => u.FullUnitMark));
                Assert.Equal(LegalActUnitStatus.NotFound, article.Last().Status);
                SolmerenCorrectLegalBasisTextFragment fragment = loaded.SolmerenLegalBasis.CorrectLegalBasisFragments.Single();
                Assert.True(fragment.IsConsolidationText);
                Assert.Equal(40, fragment.LegalBasisJournal.Position);
                // Positions 40 and 572 show that the fragment's own journal and its reference are
                // kept apart.
                Assert.Equal(572, fragment.JournalReferences.Single().Position);
            }
        }

        [Fact]
        public void DecisionsOfAUnitAreReadFromASpartakusPackage()
        {
            // One act with two relations: 55 carries a mark and a publication, while 56 has only
            // ids.
            var package = new XmlPackageModel
            {
                ArticleNumber = "18", Symbol = "WDU_W", Url = "http://edziennik.example/", TotalCount = 1,
                LegalActs = new List<LegalAct>
                {
                    new LegalAct
                    {
                        Id = 7, Mark = new LegalActMark { Type = LegalActType.Uchwala, Number = "XII/90/2023", LegislativeBodyNominative = "Rada Gminy Celestynów" },
                        Publication = new Publication { Symbol = "WDU_W", Year = 2023, Position = 1234 },
                        Relations = new List<Relation>
                        {
                            new Relation { RelationId = "55", MasterId = 7, SlaveId = 8, LegalActMark = new LegalActMark { Type = LegalActType.DeRep, Number = "WNP-I.4131.10.2023", LegislativeBodyNominative = "Wojewoda Mazowiecki" }, Publication = new Publication { Symbol = "WDU_W", Year = 2023, Position = 2000 } },
                            new Relation { RelationId = "56", MasterId = 7, SlaveId = 9 }
                        }
                    }
                }
            };
            // GetTempFileName creates an empty file, which File.Create then overwrites.
            string file = System.IO.Path.GetTempFileName();
            try
            {
                using (var stream = System.IO.File.Create(file))
                {
                    // Serialised with XmlSerializer, so the reader gets the XML shape that the
                    // model maps to.
                    new System.Xml.Serialization.XmlSerializer(typeof(XmlPackageModel)).Serialize(stream, package);
                }
                IXmlReader reader = XmlReaderController.CreateReader();
                // The reader loads the file, and GetPackageData below returns its content for the
                // art. 18 unit.
                reader.Initialize(file);
                var check = new CommonShared.Models.Recognition.LegalBasisFullCheckModel
                {
                    LegalBasisActsTree = new List<CommonShared.Models.Recognition.LegalBasisActFullCheckModel>
                    {
                        new CommonShared.Models.Recognition.LegalBasisActFullCheckModel
                        {
                            Units = new List<CommonShared.Models.Recognition.LegalBasisUnitFullCheckModel>
                            {
                                new CommonShared.Models.Recognition.LegalBasisUnitFullCheckModel { FullUnitMark = "art. 18", DecisionPackage = reader.GetPackageData() }
                            }
                        }
                    }
                };

                SolmerenSimilarLegalActUnit decisions;
                using (var controller = new RegulationAndUsagesController(new NoLog(), new CurrentLegalRegulationsControllerSingleton()))
                {
                    // The first Single picks the only act and the second picks its only unit.
                    decisions = controller.GetZipxMetadata(check).LegalBasisActsTree.Single().Single().DecisionPackage;
                }
                Assert.Equal(SimilarLegalActUnitType.Decision, decisions.Type);
                SolmerenSimilarLegalAct act = decisions.LegalActs.Single();
                // The integer Id 7 comes back as the string 7.
                Assert.Equal("7", act.Id);
                // The first 19 characters are the relation's 18-character number followed by a
                // space.
                Assert.Equal("WNP-I.4131.10.2023 ", act.DecisionRelationText.Substring(0, 19));
                // only relations carrying a mark count as decisions
                SolmerenSimilarLegalActRelation decision = decisions.GetDecisions().Single();
                Assert.Equal("Wojewoda Mazowiecki", decision.LegalActMark.LegislativeBodyNominative);
                // The fragment is built from the publication's year 2023 and position 2000.
                Assert.Equal("legalact/2023/2000/akt.pdf", decision.Publication.GetActPdfUrlFragment());
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }

        [Fact]
        public void ChosenActIsWrittenAsALegalBasis()
        {
            var before2012 = new LegalBasisFindDialogFormResult
            {
                ArticleString = "art. 7 ust. 1",
                Product = new LegalisProduct
                {
                    LegalActType = LegalActType.Ustawa, DocumentDate = new DateTime(1990, 3, 8), Title = "o samorządzie gminnym",
                    Creator = "Dz. U.", PublishNumberYear = "1990", PublishNumberNumber = "16", PublishNumberPosition = "95",
                    References = new List<string> { "Dz. U. z 1990 r. Nr 34, poz. 198" }
                }
            };
            // Before the change, the citation takes Nr from PublishNumberNumber and poz. from
            // PublishNumberPosition, and adds z późn. zm. because References is not empty. The
            // text of the reference itself does not appear.
            Assert.Equal("art. 7 ust. 1 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (Dz. U. z 1990 r. Nr 16, poz. 95 z późn. zm.)", before2012.GetOriginalString());

            var product = (LegalisProduct)before2012.Product;
            product.PublishNumberYear = "2023";
            product.PublishNumberPosition = "40";
            // Year, position and References change in one step, so the expected text below drops
            // both the Nr part and the z późn. zm. suffix.
            product.References.Clear();
            // from 2012 a journal has no numbers, so only the position is cited
            Assert.Equal("art. 7 ust. 1 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (Dz. U. z 2023 r. poz. 40)", before2012.GetOriginalString());
        }
    }
}
