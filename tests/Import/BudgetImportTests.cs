/*
 * Tests the budget import by building XML fragments in memory, passing them to the readers'
 * `LoadXML` or `ReportsPackage.Parse`, and checking the parsed fields or the rendered HTML. No
 * files are read. One test changes the thread's culture and restores it in `finally`, so later
 * tests on that thread keep their own culture.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Xunit;
using DebtForecast = VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.Debt.Attachment;
using PlanningHeader = VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Header;
using ReportsPackage = VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.ReportsPackage;
using Rb28sParagraph = VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Reports.Rb_28s.Paragraph;

namespace Tests.Import
{
    /// <summary>
    /// The budget import: the budget's XML documents (planning documents and reports) are read
    /// and rendered as the act's tables.
    /// </summary>
    public class BudgetImportTests
    {
        [Fact]
        public void ReportAmountsWithADecimalPointAreReadUnderADotCulture()
        {
            // The saved culture is put back in `finally`, because `CurrentCulture` is shared by
            // every later test that runs on this thread.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Under en-US the dot is the decimal mark, and a plain `float.Parse` of "12,5" would
            // read the comma as a group separator and give 125. Expecting 12.5 for `WW` therefore
            // requires the reader to take the comma as a decimal mark too.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                var paragraph = new Rb28sParagraph();
                paragraph.LoadXML(new XElement("Pozycja", new XElement("P4", "0"), new XElement("PL", "1234.50"), new XElement("WW", "12,5")));
                Assert.Equal(1234.5f, paragraph.PL);
                Assert.Equal(12.5f, paragraph.WW);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void DebtForecastWithoutAStartYearHasNoYearColumns()
        {
            var debt = new DebtForecast(null);
            // Only the end year `RokDo` is given and no start year, so there is no range of years
            // to turn into columns.
            debt.LoadXML(new XElement("PrognozaDlugu", new XAttribute("RokDo", "2014"),
                new XElement("Wyszczegolnienie", new XAttribute("Kod", "1"), new XAttribute("Nazwa", "Kwota długu"))));
            // Each rendered row must hold just the two cells for the item's code and name.
            // `Assert.All` also passes when there are no rows at all.
            Assert.All(debt.RenderHTML().Descendants("tr"), row => Assert.Equal(2, row.Elements("td").Count()));
        }

        [Fact]
        public void HeaderReadsTheLastForecastDebtYearFromItsOwnElement()
        {
            var header = new PlanningHeader();
            // The two year elements carry different values, 2027 and 2035. A header that read the
            // debt year from the spending-limit element would therefore fail the second assertion.
            header.LoadXML(new XElement("Naglowek", new XElement("Jednostka"), new XElement("Kategoria", "wpf"), new XElement("RokBudzetowy", "2024"),
                new XElement("Numer", "1"), new XElement("DataPodjecia", "2024-01-15"), new XElement("OrganPodejmujacy", "RG"),
                new XElement("OstRokLimituWydatkowWPF", "2027"), new XElement("OstRokPrognozyDluguWPF", "2035")));
            Assert.Equal("2027", header.WPF_LastYearSpendingLimit);
            Assert.Equal("2035", header.WPF_LastYearForecastDebt);
        }

        [Fact]
        public void ReportsPackageKeepsThePeriodNumber()
        {
            // `Rok` and `TypOkresu` are given as well, but only the period number is checked. It
            // is kept as the string "12".
            var pack = ReportsPackage.Parse(new XDocument(new XElement("Paczka",
                new XElement("Okres", new XElement("Rok", "2024"), new XElement("TypOkresu", "M"), new XElement("Numer", "12")))));
            Assert.Equal("12", pack.Period.Number);
        }

        [Fact]
        public void ReportKeepsPositionsOfOneParagraphThatDifferInTheFourthDigit()
        {
            // Both positions share `Dzial` 801, `Rozdzial` 80101 and `Paragraf` 401, and differ
            // only in `P4` (7 and 9). If either were merged away as a duplicate, the sum would be
            // 1000 or 250 instead of 1250.
            var pack = ReportsPackage.Parse(new XDocument(new XElement("Paczka",
                new XElement("Jednostki", new XElement("Jednostka", new XElement("Sprawozdania", new XElement("Rb-28s", new XElement("Pozycje",
                    new XElement("Pozycja", new XElement("Dzial", "801"), new XElement("Rozdzial", "80101"), new XElement("Paragraf", "401"), new XElement("P4", "7"), new XElement("PL", "1000")),
                    new XElement("Pozycja", new XElement("Dzial", "801"), new XElement("Rozdzial", "80101"), new XElement("Paragraf", "401"), new XElement("P4", "9"), new XElement("PL", "250"))))))))));
            // `Single()` throws unless the package holds exactly one unit with exactly one report.
            // `IsType` both checks the report's type and returns it cast.
            var report = Assert.IsType<VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Reports.Rb_28s.Rb_28s>(pack.Units.Single().Reports.Single());
            // Both positions fall in the one department 801, so there is a single department
            // entry, and its `PL` sum is 1000 + 250 = 1250.
            Assert.Equal(1250f, report.PositionsDepartment.Single().GetSumPL());
        }
    }
}
