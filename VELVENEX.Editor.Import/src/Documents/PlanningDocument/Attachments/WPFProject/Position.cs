/*
 * Loads and renders one WPF project position, which may own sub-positions and projects. LoadXML
 * reads the symbol, the amounts, the per-year limits and the projects, and decides where the
 * position sits in the attachment's tree. RenderHTML writes one table row and then recurses into
 * sub-positions and then projects, so children always follow their parent. Amounts are parsed with
 * the invariant culture after commas are turned into dots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.WPFProject
{
    public class Position
    {
        private Attachment attachment;
        private Dictionary<int, float> limits;
        private List<Project> projects;
        private List<Position> positions;

        public Position(Attachment attachment)
        {
            this.attachment = attachment;
            limits = new Dictionary<int, float>();
            projects = new List<Project>();
            positions = new List<Position>();
        }

        public string Symbol { get; set; }
        public float Inputs { get; set; }
        public float LiabilitiesLimit { get; set; }
        public List<Project> Projects { get { return projects; } }
        public List<Position> Positions { get { return positions; } }
        public Dictionary<int, float> Limits { get { return limits; } }
        public Attachment Attachment { get { return attachment; } }

        public bool LoadXML(XElement element)
        {
            // The return value tells Attachment whether to add this position to its top-level
            // list: it is true when the position did not nest under the previous one.
            bool fromPreviousPD = false;
            Symbol = element.Attribute("Symbol").Value;
            Position lastPosition = attachment.Positions.LastOrDefault();
            // Only the last top-level position can be a parent. The new symbol is lowercased and
            // has every ".m" and ".b" removed before the comparison, so "1.2.M" becomes "1.2" and
            // nests under a last position "1.2".
            if (lastPosition != null && lastPosition.Symbol.ToLower() == Symbol.ToLower().Replace(".m", "").Replace(".b", ""))
            {
                lastPosition.Positions.Add(this);
            }
            else
            {
                fromPreviousPD = true;
            }
            // Commas become dots so Convert.ToSingle reads the decimal part with the invariant
            // culture, e.g. "1500,25" becomes "1500.25".
            Inputs = Convert.ToSingle(element.GetElement(true, "naklady", true).Value.Replace(',', '.'), CultureInfo.InvariantCulture);
            LiabilitiesLimit = Convert.ToSingle(element.GetElement(true, "LimitZobowiazan", true).Value.Replace(',', '.'), CultureInfo.InvariantCulture);
            // Each Limit element adds an entry keyed by its Rok attribute, and a repeated year
            // makes Dictionary.Add throw. On the first position, these keys also give Attachment's
            // YearFrom and YearTo.
            foreach (XElement limitElement in element.Elements("Limit"))
            {
                limits.Add(Convert.ToInt32(limitElement.Attribute("Rok").Value), Convert.ToSingle(limitElement.Value.Replace(',', '.'), CultureInfo.InvariantCulture));
            }
            Project project;
            // Element returns null when Przedsiewziecia is missing, so a position without that
            // child throws here.
            foreach (XElement projectElement in element.Element("Przedsiewziecia").Elements("Przedsiewziecie"))
            {
                project = new Project();
                project.LoadXML(projectElement);
                projects.Add(project);
            }
            return fromPreviousPD;
        }

        public void RenderHTML(XElement mainTable, int[] years)
        {
            bool bold;
            // The lookup by symbol and budget year also sets bold, which styles the whole row.
            string specification = BudgetController.GetWPFProjectSpecyficationBySymbol(Symbol, out bold, attachment.PlanningDocument.Header.BudgetYear);
            XElement row = new XElement("tr", new XAttribute("style", "font-weight:" + (bold ? "bold" : "normal") + ";"));
            XElement symbolColumn = new XElement("td", new XAttribute("style", "text-align: left;border: 1px solid black;"));
            symbolColumn.Value = specification;
            row.Add(symbolColumn);

            XElement titleColumn = new XElement("td", new XAttribute("style", "text-align: left;border: 1px solid black;"));
            row.Add(titleColumn);

            // The title and period cells stay empty, so the amounts line up under the header's
            // fourth column and after.
            XElement periodColumn = new XElement("td", new XAttribute("style", "text-align: left;border: 1px solid black;"));
            row.Add(periodColumn);

            XElement inputsToInputsColumn = new XElement("td", new XAttribute("style", "text-align: right;border: 1px solid black;"));
            inputsToInputsColumn.Value = string.Format("{0:C}", Inputs).Replace(" zł", "");
            row.Add(inputsToInputsColumn);

            XElement limitForInputsColumn;
            foreach (int x in years)
            {
                limitForInputsColumn = new XElement("td", new XAttribute("style", "text-align: right;border: 1px solid black;"));
                limitForInputsColumn.Value = string.Format("{0:C}", limits[x]).Replace(" zł", ""); ;
                row.Add(limitForInputsColumn);
            }
            XElement LiabilitiesLimitColumn = new XElement("td", new XAttribute("style", "text-align: right;border: 1px solid black;"));
            LiabilitiesLimitColumn.Value = string.Format("{0:C}", LiabilitiesLimit).Replace(" zł", ""); ;
            row.Add(LiabilitiesLimitColumn);

            mainTable.Add(row);
            // Sub-positions render right after this row and before the projects, each recursing
            // the same way.
            foreach (Position position in positions)
            {
                position.RenderHTML(mainTable, years);
            }

            if (projects.Count > 0)
            {
                foreach (Project project in projects)
                {
                    project.RenderHTML(mainTable, years);
                }
            }
        }

    }
}
