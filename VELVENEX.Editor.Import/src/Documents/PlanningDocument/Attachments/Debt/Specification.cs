/*
 * Renders one debt specification as an HTML table row: a code cell, a name cell, then one amount
 * cell per year in the requested range, each looked up from Positions by year.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.Debt
{
    public class Specification
    {
        private List<Position> positions;

        public Specification()
        {
            positions = new List<Position>();
        }

        public string Code { get; set; }

        public string Name { get; set; }

        public List<Position> Positions { get { return positions; } }

        public void RenderHTML(XElement mainTable, int yearFrom, int yearTo)
        {
            XElement row = new XElement("tr");

            XElement column = new XElement("td", new XAttribute("style", "text-align: left; font-weight: normal;border: 1px solid #000000;"));
            column.Value = Code;
            row.Add(column);

            column = new XElement("td", new XAttribute("style", "text-align: left; font-weight: normal;border: 1px solid #000000;"));
            column.Value = Name;
            row.Add(column);

            // The range is inclusive at both ends, so a three-year span adds three cells; if
            // yearFrom exceeds yearTo, no year cells are added.
            for (int i = yearFrom; i <= yearTo; i++)
            {
                column = new XElement("td", new XAttribute("style", "text-align: center; font-weight: normal;border: 1px solid #000000; text-align:right"));
                // Find returns the first position with that year, so a duplicated year shows only
                // the first one; a year with no position leaves its cell empty, which keeps the
                // columns aligned.
                Position position = positions.Find(x => x.Year == i);
                if (position != null)
                {
                    // {0:C} formats with the current culture, and removing " zł" drops that
                    // currency suffix when the culture writes it, leaving only the number.
                    column.Value = string.Format("{0:C}", position.Value).Replace(" zł", "");
                }
                row.Add(column);
            }

            mainTable.Add(row);
        }
    }
}
