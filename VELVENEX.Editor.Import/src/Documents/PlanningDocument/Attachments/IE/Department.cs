/*
 * Represents one department in a budget table, holding a list of chapters. RenderHTML appends the
 * department's own row to the shared table and then asks each chapter to render into the same
 * table, so the department row comes before its chapters' rows. Its sum is the total of its
 * chapters' sums and is computed again on every call.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.IE
{
    public class Department : PositionElement
    {
        private List<Chapter> chapters;


        public Department()
        {
            this.chapters = new List<Chapter>();
        }

        public List<Chapter> Chapters
        {
            get
            {
                return this.chapters;
            }
        }

        public override void RenderHTML(XElement mainTable)
        {
            var row = new XElement("tr");
            var budgetSymbolCell = new XElement("td", new XAttribute("style", "width: 9%; font-weight: normal; border: 1px solid  #000000;text-align: center;"));
            // The department's Symbol goes in the first column, and the next three columns stay
            // empty on this row.
            budgetSymbolCell.Value = this.Symbol;
            row.Add(budgetSymbolCell);
            var departmentSymbol = new XElement("td", new XAttribute("style", "width: 9%; font-weight: normal; border: 1px solid  #000000;"));
            row.Add(departmentSymbol);
            var chapterSymbolCell = new XElement("td", new XAttribute("style", "width: 9%; font-weight: normal; border: 1px solid  #000000;"));            
            row.Add(chapterSymbolCell);
            var symbolCell = new XElement("td", new XAttribute("style", "width: 10%; font-weight: normal; border: 1px solid  #000000;"));
            row.Add(symbolCell);
            var nameCell = new XElement("td", new XAttribute("style", "width: 48%; font-weight: normal; border: 1px solid  #000000;"));
            // The name shown comes from BudgetController looked up by Symbol, not from the
            // inherited Name property.
            nameCell.Value = BudgetController.GetDepartmentName(this.Symbol);
            row.Add(nameCell);
            var valueCell = new XElement("td", new XAttribute("style", "width: 15%;  font-weight: normal; border: 1px solid  #000000; text-align: right;"));
            // The amount is formatted as currency in the current culture, and any " zł" suffix is
            // removed, so under other cultures their currency symbol stays in the text.
            valueCell.Value = string.Format("{0:C}", this.GetSum()).Replace(" zł", "");
            row.Add(valueCell);
            mainTable.Add(row);
            // The chapters run after mainTable.Add(row), so their rows follow the department row.
            foreach(var chapter in Chapters){chapter.RenderHTML(mainTable);}
        }

        public override double GetSum()
        {
            // With no chapters the sum is 0.
            double sum = 0;
            foreach (var chapter in Chapters)
                sum += chapter.GetSum();
            return sum;
        }
    }
}
