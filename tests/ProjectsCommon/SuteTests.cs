/*
 * Builds two one-act packages in a temporary folder: an act, and an amendment whose paragraph adds
 * a unit under the act's paragraph. It then asks SuteController for the unified view and checks
 * the merged units and the amendment note. The constructor creates the folder and Dispose removes
 * it, swallowing any error so cleanup never fails a test.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Solmeren.ProjectsCommon.Sute;
using Solmeren.Zipx;
using Xunit;

namespace Tests.ProjectsCommon
{
    /// <summary>
    /// The unified text of an act built from the act and the acts amending it.
    /// </summary>
    public class SuteTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the GUID in "N" form (32 hex digits, no
        /// dashes) gives each test its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sute-" + Guid.NewGuid().ToString("N"));

        public SuteTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void AddedUnitWithFormattedTextGoesIntoTheUnifiedAct()
        {
            string act = Path.Combine(dir, "akt.zipx"), amendment = Path.Combine(dir, "zmiana.zipx");
            using (var zipx = ZipxController.Create(act))
                zipx.AppendXml(XElement.Parse("<uchwala id=\"A\"><metryka><tytul>w sprawie budżetu</tytul></metryka><paragraf nr=\"1\"><ustep nr=\"1\">Uchwala się budżet.</ustep></paragraf></uchwala>"));
            // The path uchwala//paragraf targets the act's paragraph. The added ustep holds an
            // inline wytluszczenie element, so formatted text has to survive the merge.
            using (var zipx = ZipxController.Create(amendment))
                zipx.AppendXml(XElement.Parse("<uchwala id=\"B\"><metryka><tytul>w sprawie zmiany budżetu</tytul></metryka><paragraf nr=\"1\" id=\"P1\"><dodaj><do-elementu sciezka=\"uchwala//paragraf\"/>"
                    + "<element><ustep nr=\"2\" id=\"U2\">Tworzy się <wytluszczenie>rezerwę</wytluszczenie>.</ustep></element></dodaj></paragraf></uchwala>"));

            var xml = SuteController.GetUnifiedXml(act, dir, SuteViewType.Unified, amendment);

            // Unit 1 comes from the act and unit 2 from the amendment, so the order 1, 2 shows the
            // added unit was placed after the existing one.
            Assert.Equal(new[] { "1", "2" }, xml.Descendants("ustep").Select(u => u.Attribute("nr").Value));
            // Single also requires exactly one note, which refers to the added unit by its id U2.
            Assert.Equal("U2", xml.Descendants("przypis-nowelizacyjny").Single().Attribute("przypis-id").Value);
        }
    }
}
