/*
 * Holds the WPF project positions of a planning document and renders them as one HTML table.
 * LoadXML reads each Pozycja element into a Position, which attaches itself under the previous
 * top-level position when its symbol matches. Only the positions that did not attach are added
 * here, so Positions holds just the top level. RenderHTML writes a header row with one column per
 * ImportYears entry, then each top-level position renders itself and its children.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.WPFProject
{
    public class Attachment : AttachmentBase
    {
        private List<Position> positions;

        public Attachment(PlanningDocument planningDocument)
            : base(planningDocument)
        {
            positions = new List<Position>();
        }

        /// <summary>
        /// Both year bounds follow the key order of the first position's Limits. With no positions,
        /// or with a first position that has no limits, First throws InvalidOperationException.
        /// </summary>
        public int YearFrom { get { return positions.First().Limits.Keys.First(); } }

        public int YearTo { get { return positions.First().Limits.Keys.Last(); } }

        /// <summary>
        /// ImportYears must be set before RenderHTML, because the header and every position row
        /// iterate it, and each position needs a limit for each of these years.
        /// </summary>
        public int[] ImportYears { get; set; }

        public List<Position> Positions { get { return positions; } }

        public override void LoadXML(XElement element)
        {
            base.LoadXML(element);
            Position position;
            foreach (XElement positionElement in element.Elements("Pozycja"))
            {
                position = new Position(this);
                // LoadXML returns true only for a position that did not nest under the last
                // top-level one; nested positions are already in their parent's list.
                if (position.LoadXML(positionElement))
	            {
                    positions.Add(position);
	            }
            }
        }

        public override XElement RenderHTML()
        {
            if (positions.Count > 0)
            {
                XElement table = new XElement("table",
                    new XAttribute("style", "width: 100%; font-weight: bold; border: 1px solid #000000; font-size: 8px;"));

                XElement headRow = new XElement("tr");
                XElement column = new XElement("td", new XAttribute("style", "text-align: center; font-weight: bold;border: 1px solid black;"));
                column.Value = "Nazwa i cel";
                headRow.Add(column);

                column = new XElement("td", new XAttribute("style", "text-align: center; font-weight: bold;border: 1px solid black;"));
                column.Value = "Jednostka realizująca lub koordynująca";
                headRow.Add(column);

                column = new XElement("td", new XAttribute("style", "text-align: center; font-weight: bold;border: 1px solid black;"));
                column.Value = "Okres realizacji";
                headRow.Add(column);

                column = new XElement("td", new XAttribute("style", "text-align: center; font-weight: bold;border: 1px solid black;"));
                column.Value = "Łączne nakłady finansowe";
                headRow.Add(column);

                foreach (int x in ImportYears)
                {
                    column = new XElement("td", new XAttribute("style", "text-align: center; font-weight: bold;border: 1px solid black;"));
                    column.Value = x.ToString();
                    headRow.Add(column);
                }

                column = new XElement("td", new XAttribute("style", "text-align: center; font-weight: bold;border: 1px solid black;"));
                column.Value = "Limit zoobowiązań";
                headRow.Add(column);
                table.Add(headRow);


                foreach (Position position in positions)
                {
                    position.RenderHTML(table, ImportYears);
                }

                return table;
            }
            // With no positions there is no table, and null is returned instead of an empty one.
            return null;
        }
    }
}
