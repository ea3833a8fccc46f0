/*
 * Exercises two methods of UnifiedFootnotesController inside the editor window sandbox. The first
 * builds an act, adds one article to it and has a footnote written for that article. The second
 * calls CopyFootnotesInCitationElements with a folder key that the amendment lacks and checks that
 * the act comes back unchanged. The ConfigFile collection makes xUnit run these tests one after
 * another with the other classes in that collection, never in parallel.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.RootElements.Common;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using VELVENEX.Editor.ZALNOLIO.Documents.Unified;
using Xunit;

namespace Tests.Zalnolio
{
    /// <summary>
    /// The footnote that the unified text gives a changed unit names the amending act.
    /// </summary>
    [Collection("ConfigFile")]
    public class UnifiedFootnotesTests : Tests.EditorWindow.EditorWindowSandbox
    {
        [Fact]
        public void AddFootnote_NamesAnAmendingActWhoseTitleHoldsAnAmpersand()
        {
            // The title carries a raw ampersand. XElement.Value returns unescaped text, so the
            // Contains check passes only if the title reaches the footnote as the literal "&", not
            // as escaped text such as "&amp;".
            var conf = new ZipxConfiguration
            {
                Mark = new Mark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5), "XII/45/2024",
                    "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie opłat & podatków", true),
                WorkingFolder = new AmendmentWorkingFolder()
            };
            // The act is built from the same mark that the configuration holds, and the article is
            // added to it. The footnote therefore lands in the tree that the assertion searches.
            var act = LegalActController.CreateLegalAct(conf.Mark.GetLegalActMark()).XmlDocument;
            var unit = new XElement(NamespaceHelper.N("artykul"), new XAttribute("id", "A1"), new XAttribute("nr", "1"), "tekst");
            act.Add(unit);

            // The same article element is passed in both element positions, with null in the
            // fourth and a Change item type.
            new UnifiedFootnotesController().AddFootnote(conf, unit, unit, null, AmendmentsItemType.Change);

            // Single requires exactly one footnote-content element in the whole act, so a
            // duplicated footnote also fails the test.
            Assert.Contains("w sprawie opłat & podatków", act.Descendants(NamespaceHelper.N("tresc-przypisu")).Single().Value);
        }

        [Fact]
        public void CopyFootnotesInCitationElements_LeavesTheActAsItIsForAFolderTheAmendmentDoesNotHave()
        {
            // The amendment has an empty working folder, so "K1" names a folder it does not have.
            var amendment = new ZipxConfiguration { WorkingFolder = new AmendmentWorkingFolder() };
            var act = new XElement(NamespaceHelper.N("akt"), new XElement(NamespaceHelper.N("artykul"), new XAttribute("id", "A1"), "tekst"));

            // Assert.Same checks reference identity. The method must return the very act it was
            // given, not a copy with the same content.
            Assert.Same(act, new UnifiedFootnotesController().CopyFootnotesInCitationElements(act, new XElement(NamespaceHelper.N("akt")), amendment, new ZipxConfiguration(), "K1"));
        }
    }
}
