/*
 * Checks that grouping and sorting the amendment points of one amended act orders them by the
 * units of that act, not by their order in the amending text. Each case builds a source act with
 * two articles and an amending act whose paragraph rewords them in reverse order. It then reads
 * back the order of the link targets in the result.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using CommonShared.Extensions;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.RootElements.Common;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using VELVENEX.Editor.ZALNOLIO.GroupAndSort;
using Xunit;

namespace Tests.Zalnolio
{
    /// <summary>
    /// Grouping the amendment markers of one amended act: the generated points follow the order
    /// of the units in the amended act.
    /// </summary>
    public class GroupAndSortAmendmentsTests
    {
        /// <summary>
        /// Wraps the given elements in a newly created resolution act, so the source and the
        /// amending act are built from equal marks.
        /// </summary>
        private static XElement Act(params XElement[] content)
        {
            var act = LegalActController.CreateLegalAct(LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project,
                new DateTime(2024, 3, 5), "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie budżetu", true)).XmlDocument;
            act.Add(content);
            return act;
        }

        /// <summary>
        /// Builds a reword point whose link targets the unit id under the F1 prefix that the
        /// controller call also passes. Its quotation holds a new article whose id is the target id
        /// plus n.
        /// </summary>
        private static XElement Reword(string target)
        {
            return new XElement(NamespaceHelper.N("punkt"),
                new XElement(NamespaceHelper.N("link"), new XAttribute("typ", EnumXmlExtensions.GetXmlEnum(LinkTypeValues.RewordValue)), new XAttribute("cel", "ac://F1." + target)),
                new XElement(NamespaceHelper.N("cytowanie"), new XElement(NamespaceHelper.N("artykul"), new XAttribute("id", target + "n"), "nowe")));
        }

        private static XElement Article(string id, string number, string superscript)
        {
            // A null superscript adds no attribute, because LINQ to XML skips null content.
            return new XElement(NamespaceHelper.N("artykul"), new XAttribute("id", id), new XAttribute("nr", number),
                superscript == null ? null : new XAttribute("nr-indeks-gorny", superscript), "tekst");
        }

        [Theory]
        [InlineData("12b", null, "12j", null)]
        [InlineData("12", "2", "12", "10")]
        public void Points_FollowTheUnitOrderFromTheTenthSuffixOn(string first, string firstSuperscript, string later, string laterSuperscript)
        {
            var source = Act(Article("A1", first, firstSuperscript), Article("A2", later, laterSuperscript));
            // Reword A2 comes before A1, so a result in A1, A2 order shows that the points were
            // re-sorted.
            var amendment = Act(new XElement(NamespaceHelper.N("paragraf"), new XAttribute("nr", "1"), Reword("A2"), Reword("A1")));

            var result = new GroupAndSortAmendmentsController().GroupAndSortAmendments(amendment, source, null, "F1");

            var targets = result.Descendants(NamespaceHelper.N("link")).Select(x => (string)x.Attribute("cel")).Where(x => x.StartsWith("ac://")).ToList();
            Assert.Equal(new[] { "ac://F1.A1", "ac://F1.A2" }, targets);
        }
    }
}
