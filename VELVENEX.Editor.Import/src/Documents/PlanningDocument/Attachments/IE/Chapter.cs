/*
 * Renders a chapter and its paragraphs as rows of a six-column HTML table, and totals them. The
 * chapter row shows the symbol, a name looked up by BudgetController and the chapter sum. Each
 * paragraph then appends its own row and its types' rows below it, so the table reads depth-first.
 * Sums build bottom-up: the types feed the paragraph sums, and those feed the chapter sum.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.IE
{
    public class Chapter : PositionElement
    {
        private List<Paragraph> paragraphs;


        public Chapter()
        {
            paragraphs = new List<Paragraph>();
        }

        public List<Paragraph> Paragraphs
        {
            get { return paragraphs; }
        }

        public override void RenderHTML(XElement mainTable)
        {
            XElement row = new XElement("tr");
            // Column widths add up to 100% (9+9+9+10+48+15), matching the six cells that Paragraph
            // writes, so the empty cells keep the chapter symbol and name in their own columns.
            XElement column1 = new XElement("td", new XAttribute("style", "width: 9%; font-weight: normal; border: 1px solid  #000000;"));
            row.Add(column1);

            XElement column2 = new XElement("td", new XAttribute("style", "width: 9%; font-weight: normal; border: 1px solid  #000000;"));
            column2.Value = Symbol;
            row.Add(column2);

            XElement column3 = new XElement("td", new XAttribute("style", "width: 9%; font-weight: normal; border: 1px solid  #000000;"));
            row.Add(column3);

            XElement column4 = new XElement("td", new XAttribute("style", "width: 10%; font-weight: normal; border: 1px solid  #000000;"));
            row.Add(column4);

            XElement column5 = new XElement("td", new XAttribute("style", "width: 48%; font-weight: normal; border: 1px solid  #000000;text-align: center;"));
            column5.Value = BudgetController.GetChapterName(Symbol);
            row.Add(column5);

            XElement column6 = new XElement("td", new XAttribute("style", "width: 15%; font-weight: normal; border: 1px solid  #000000; text-align: right;"));
            column6.Value = string.Format("{0:C}", GetSum()).Replace(" zł", "");
            row.Add(column6);

            // The chapter row is added before its paragraphs so that it appears above them.
            mainTable.Add(row);

            foreach (Paragraph paragraph in Paragraphs)
            {
                paragraph.RenderHTML(mainTable);
            }
        }

        public override double GetSum()
        {
            // Totals the paragraphs' GetSum results, which come from their types and not from
            // Paragraph.Value; a chapter with no paragraphs gives 0.
            double result = 0;
            foreach (Paragraph position in this.Paragraphs)
            {
                result += position.GetSum();
            }
            return result;
        }
    }
}
