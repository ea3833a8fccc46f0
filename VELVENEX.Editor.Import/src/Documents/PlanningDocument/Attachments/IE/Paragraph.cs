/*
 * Represents a paragraph under a chapter. It holds child types, its own Value and a P4 code, and
 * renders itself as HTML table rows. The full form writes a six-column row whose amount is the sum
 * of its types, followed by the types' rows. The two-column form writes only the name and Value.
 * GetSum totals the types and is what Chapter adds up.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.IE
{
    public class Paragraph : PositionElement
    {
        private List<Type> types;

        public Paragraph()
        {
            types = new List<Type>();
            // P4 starts empty rather than null, so the comparison and Trim in RenderHTML work when
            // no P4 was set.
            P4 = string.Empty;
        }

        public List<Type> Types
        {
            get { return types; }
        }

        public float Value { get; set; }
        public string P4 { get; set; }

        public override void RenderHTML(XElement mainTable)
        {
            XElement row = new XElement("tr");
            XElement column1 = new XElement("td", new XAttribute("style", "width: 9%; font-weight: normal; border: 1px solid  #000000;"));
            row.Add(column1);

            XElement column2 = new XElement("td", new XAttribute("style", "width: 9%; font-weight: normal; border: 1px solid  #000000;"));
            row.Add(column2);

            XElement column3 = new XElement("td", new XAttribute("style", "width: 9%; font-weight: normal; border: 1px solid  #000000;text-align: center;"));
            // P4 is appended unless it is exactly "0". For example, Symbol "4210" with P4 "1"
            // shows "42101", and with P4 "0" it shows just "4210".
            column3.Value = Symbol.Trim() + (P4 != "0" ? P4.Trim() : string.Empty);
            row.Add(column3);

            XElement column4 = new XElement("td", new XAttribute("style", "width: 10%; font-weight: normal; border: 1px solid  #000000;"));
            row.Add(column4);

            XElement column5 = new XElement("td", new XAttribute("style", "width: 48%; font-weight: normal; border: 1px solid  #000000;"));
            column5.Value = BudgetController.GetParagraphName(Symbol);
            row.Add(column5);

            XElement column6 = new XElement("td", new XAttribute("style", "width: 15%; font-weight: normal; border: 1px solid  #000000; text-align: right;"));
            column6.Value = string.Format("{0:C}", GetSum()).Replace(" zł", "");
            row.Add(column6);

            mainTable.Add(row);

            foreach (Type type in Types)
            {
                type.RenderHTML(mainTable);
            }
        }

        public void RenderHTML(XElement mainTable, bool ie)
        {
            // With ie true, the row uses this paragraph's own Value instead of GetSum, and its
            // types are not rendered. With false, it falls through to the full six-column form.
            if (ie)
            {
                XElement row = new XElement("tr");

                XElement column5 = new XElement("td", new XAttribute("style", "width: 80%; font-weight: normal; border: 1px solid  #000000;"));
                column5.Value = BudgetController.GetParagraphName(Symbol);
                row.Add(column5);

                XElement column6 = new XElement("td", new XAttribute("style", "width: 20%; font-weight: normal; border: 1px solid  #000000; text-align: right;"));
                column6.Value = string.Format("{0:C}", Value).Replace(" zł", "");
                row.Add(column6);

                mainTable.Add(row);
                return;}
            RenderHTML(mainTable);
        }

        public override double GetSum()
        {
            // Only the child types are summed; Value is not included, so a paragraph without types
            // totals 0 here.
            double result = 0;
            foreach (Type type in types)
            {
                result += type.GetSum();
            }
            return result;
        }
    }
}
