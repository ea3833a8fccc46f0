/*
 * Leaf row of the table that carries a single amount. Its sum is just Value, and it renders one
 * row whose first three columns are empty.
 */
using System.Xml.Linq;


namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.IE
{
    public class Type : PositionElement
    {
        public double Value { get; set; }

        public override void RenderHTML(XElement mainTable)
        {
            var row = new XElement("tr");
            var budgetSymbolCell = new XElement("td", new XAttribute("style", "width: 9%; font-weight: normal; border: 1px solid  #000000;"));
            row.Add(budgetSymbolCell);
            var departmentSymbolCell = new XElement("td", new XAttribute("style", "width: 9%; font-weight: normal; border: 1px solid  #000000;"));
            row.Add(departmentSymbolCell);
            var chapterSymbolCell = new XElement("td", new XAttribute("style", "width: 9%; font-weight: normal; border: 1px solid  #000000;"));
            row.Add(chapterSymbolCell);
            var symbolCell = new XElement("td", new XAttribute("style", "width: 10%; font-weight: normal; border: 1px solid  #000000;"));
            // The symbol "wlasne", in any letter case, is shown as "Własne", and any other symbol
            // is shown unchanged. A null Symbol makes ToLower throw.
            symbolCell.Value = this.Symbol.ToLower() == "wlasne" ? "Własne" : this.Symbol;
            row.Add(symbolCell);
            var nameCell = new XElement("td", new XAttribute("style", "width: 48%; font-weight: normal; border: 1px solid  #000000;"));
            // The name column shows the same text as the symbol column. The Name property is not
            // used.
            nameCell.Value = this.Symbol.ToLower() == "wlasne" ? "Własne" : this.Symbol;
            row.Add(nameCell);
            var valueCell = new XElement("td", new XAttribute("style", "width: 15%; font-weight: normal; border: 1px solid  #000000; text-align: right;"));
            // This uses the same currency formatting as the department row, with " zł" stripped.
            valueCell.Value = string.Format("{0:C}", this.GetSum()).Replace(" zł", "");
            row.Add(valueCell);
            mainTable.Add(row);
        }

        public override double GetSum()
        {
            return this.Value;
        }
    }
}
