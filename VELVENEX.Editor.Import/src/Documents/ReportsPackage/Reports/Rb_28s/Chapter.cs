/*
 * Aggregates and renders one chapter of an Rb_28s report. Each GetSum method totals the matching
 * sum over the chapter's paragraphs, so a chapter figure is the sum of its paragraphs' figures for
 * that kind. RenderHTML writes the chapter row with its symbol, a name from BudgetController and
 * three of those totals. It then appends each paragraph's rows below it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Reports.Rb_28s
{
    public class Chapter : PositionElement
    {
        private List<Paragraph> paragraphs;


        public Chapter()
        {
            paragraphs = new List<Paragraph>();
        }

        public List<Paragraph> Paragraphs { get { return paragraphs; } }



        public override void RenderHTML(XElement mainTable)
        {
            XElement row = new XElement("tr");
            // The seven cells are: empty, symbol, empty, name, then the PL, ZA and WW totals. The
            // empty first and third cells keep the symbol and the name in their own columns.
            XElement column1 = new XElement("td", new XAttribute("style", "font-weight: normal; border: 1px solid  #000000;"));
            row.Add(column1);

            XElement column2 = new XElement("td", new XAttribute("style", "font-weight: normal; border: 1px solid  #000000;text-align: center;"));
            column2.Value = Symbol;
            row.Add(column2);

            XElement column3 = new XElement("td", new XAttribute("style", "font-weight: normal; border: 1px solid  #000000;"));
            row.Add(column3);

            XElement column4 = new XElement("td", new XAttribute("style", "font-weight: normal; border: 1px solid  #000000;"));
            column4.Value = BudgetController.GetChapterName(Symbol);
            row.Add(column4);

            XElement column5 = new XElement("td", new XAttribute("style", "font-weight: normal; border: 1px solid  #000000; text-align:right;"));
            // Each total is formatted with the current culture's currency format, and " zł" is
            // stripped, leaving just the number when that culture writes the suffix.
            column5.Value = string.Format("{0:C}", GetSumPL()).Replace(" zł", "");
            row.Add(column5);

            XElement column6 = new XElement("td", new XAttribute("style", "font-weight: normal; border: 1px solid  #000000; text-align:right;"));
            column6.Value = string.Format("{0:C}", GetSumZA()).Replace(" zł", "");
            row.Add(column6);

            XElement column7 = new XElement("td", new XAttribute("style", "font-weight: normal; border: 1px solid  #000000; text-align:right;"));
            column7.Value = string.Format("{0:C}", GetSumWW()).Replace(" zł", "");
            row.Add(column7);

            // The chapter row goes in before the paragraphs, so it heads their rows.
            mainTable.Add(row);

            foreach (Paragraph paragraph in Paragraphs)
            {
                paragraph.RenderHTML(mainTable);
            }
        }

        /// <summary>
        /// All nine sums follow one pattern: start at 0 and add each paragraph's sum of the same
        /// kind in float, so an empty chapter gives 0 for every kind.
        /// </summary>
        public override float GetSumPL()
        {
            float result = 0;
            foreach (Paragraph position in paragraphs)
            {
                result += position.GetSumPL();
            }
            return result;
        }

        /// <summary>
        /// The same aggregation for ZA, whose total fills the sixth cell of the row.
        /// </summary>
        public override float GetSumZA()
        {
            float result = 0;
            foreach (Paragraph position in paragraphs)
            {
                result += position.GetSumZA();
            }
            return result;
        }

        /// <summary>
        /// The same aggregation for WW, whose total fills the last cell of the row.
        /// </summary>
        public override float GetSumWW()
        {
            float result = 0;
            foreach (Paragraph position in paragraphs)
            {
                result += position.GetSumWW();
            }
            return result;
        }

        /// <summary>
        /// The ZO, ZW, WN, LU, RB and WFS totals are computed the same way but are not among the
        /// three shown in this chapter's row.
        /// </summary>
        public override float GetSumZO()
        {
            float result = 0;
            foreach (Paragraph position in paragraphs)
            {
                result += position.GetSumZO();
            }
            return result;
        }

        public override float GetSumZW()
        {
            float result = 0;
            foreach (Paragraph position in paragraphs)
            {
                result += position.GetSumZW();
            }
            return result;
        }

        public override float GetSumWN()
        {
            float result = 0;
            foreach (Paragraph position in paragraphs)
            {
                result += position.GetSumWN();
            }
            return result;
        }

        public override float GetSumLU()
        {
            float result = 0;
            foreach (Paragraph position in paragraphs)
            {
                result += position.GetSumLU();
            }
            return result;
        }

        public override float GetSumRB()
        {
            float result = 0;
            foreach (Paragraph position in paragraphs)
            {
                result += position.GetSumRB();
            }
            return result;                        
        }

        public override float GetSumWFS()
        {
            float result = 0;
            foreach (Paragraph position in paragraphs)
            {
                result += position.GetSumWFS();
            }
            return result;
        }
    }
}
