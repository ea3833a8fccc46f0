using System.Linq;
using System.Xml.Linq;
using Xunit;
using DebtForecast = VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.Debt.Attachment;

namespace Tests.Import
{
    /// <summary>
    /// The budget import: the budget's XML documents (planning documents and reports) are read
    /// and rendered as the act's tables.
    /// </summary>
    public class BudgetImportTests
    {
        [Fact]
        public void DebtForecastWithoutAStartYearHasNoYearColumns()
        {
            var debt = new DebtForecast(null);
            debt.LoadXML(new XElement("PrognozaDlugu", new XAttribute("RokDo", "2014"),
                new XElement("Wyszczegolnienie", new XAttribute("Kod", "1"), new XAttribute("Nazwa", "Kwota długu"))));
            Assert.All(debt.RenderHTML().Descendants("tr"), row => Assert.Equal(2, row.Elements("td").Count()));
        }
    }
}
