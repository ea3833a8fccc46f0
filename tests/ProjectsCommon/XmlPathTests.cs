/*
 * Checks two XElement extensions on the program's HTML form of an act. In that form, each unit is
 * a div whose class names its kind, and whose p child with class nr holds the unit's number text.
 */
using System.Xml.Linq;
using Xunit;

namespace Tests.ProjectsCommon
{
    /// <summary>
    /// Paths of units in the program's HTML form of an act, built from their number children.
    /// </summary>
    public class XmlPathTests
    {
        [Fact]
        public void ClassPathGivesEachUnitWithItsNumber()
        {
            var act = XElement.Parse(
                "<div class=\"ustawa\"><div class=\"artykul\"><p class=\"nr\">Art. 5</p>" +
                "<div class=\"ustep\"><p class=\"nr\">2.</p><p class=\"tekst\">Treść</p></div></div></div>");
            var paragraph = act.Element("div").Element("div");

            // Each step is class[@nr="digits"], taken from the unit's nr child: "Art. 5" gives 5
            // and "2." gives 2. The root has no nr child, so its value is empty.
            Assert.Equal("ustawa[@nr=\"\"]/artykul[@nr=\"5\"]/ustep[@nr=\"2\"]", paragraph.VELVENEX_GetClassPath());
        }

        [Fact]
        public void NumberTextIsRewrittenForTheUnitClass()
        {
            var article = XElement.Parse("<div class=\"artykul\"><p class=\"nr\">art. 12</p></div>");
            // The nr text is rewritten in place from the unit's class, so "art. 12" under artykul
            // becomes "Artykuł 12".
            article.VELVENEX_SetElementNrValue();
            Assert.Equal("Artykuł 12", article.Element("p").Value);
        }
    }
}
