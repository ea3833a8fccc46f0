/*
 * Loads a multi-year forecast attachment as a list of positions and renders it as a centred
 * year-range heading above a table with one column per forecast key. Each "Pozycja" element
 * becomes a Position that loads itself and holds a back-reference to this attachment. The first
 * position acts as the template: its forecast keys give both the year range and the table's
 * columns, and every row is read through those same keys.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text.RegularExpressions;

namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.WPF
{
    public class Attachment : AttachmentBase
    {
        /// <summary>
        /// Positions in document order; the first one defines the year columns.
        /// </summary>
        private List<Position> positions;

        public Attachment(PlanningDocument planningDocument)
            : base(planningDocument)
        {
            this.positions = new List<Position>();
        }

        /// <summary>
        /// First key of the first position's forecasts, or an empty string when nothing is loaded;
        /// the base DisplayName checks for that empty string to leave out the year range.
        /// </summary>
        public string YearFrom
        {
            get
            {
                if (this.positions.Count > 0)
                    return this.positions[0].Forecasts.Keys.First();
                return String.Empty;
            }
        }

        /// <summary>
        /// Last key under the same rule, so both ends of the range come from a single position.
        /// </summary>
        public string YearTo
        {
            get
            {
                if (this.positions.Count > 0)
                    return this.positions[0].Forecasts.Keys.Last();
                return String.Empty;
            }
        }

        public override void LoadXML(System.Xml.Linq.XElement element)
        {
            base.LoadXML(element);

            Position position;
            foreach (var xPosition in element.Elements("Pozycja"))
            {
                position = new Position(this);
                position.LoadXML(xPosition);
                this.positions.Add(position);
            }
        }

        public override XElement RenderHTML()
        {
            // No positions means no table: null is returned and the caller gets nothing to render.
            if (this.positions.Count > 0)
            {
                string fontSize = "8px";

                var container = new XElement("div");                
                var xDisplayName = new XElement("p", new XAttribute("style", "text-align: center"));
                xDisplayName.Value = String.Format("Lata {0} - {1}", this.YearFrom, this.YearTo);
                
                container.Add(xDisplayName);                

                // tabela z danymi
                var xTable = new XElement("table", new XAttribute("style", String.Format("width: 100%; font-weight: bold; border: 1px solid #000000; font-size: {0}", fontSize)));

                // naglowek tabeli
                var xHeader = new XElement("tr");

                var xNo = new XElement("td", new XAttribute("style", String.Format("text-align: center; font-weight: bold; border: 1px solid #000000; font-size: {0}", fontSize)));
                xNo.Value = "Lp";
                xHeader.Add(xNo);

                var xSpecification = new XElement("td", new XAttribute("style", String.Format("text-align: center; font-weight: bold;border: 1px solid black;font-size: {0}", fontSize)));
                xSpecification.Value = "Wyszczególnienie";
                xHeader.Add(xSpecification);

                // One header cell per key of the first position, so a first position with four
                // keys yields six header cells in total after Lp and Wyszczególnienie.
                foreach (string key in this.positions[0].Forecasts.Keys)
                {
                    var xForecast = new XElement("td", new XAttribute("style", String.Format("text-align: center; font-weight: bold;border: 1px solid black;font-size: {0}", fontSize)));
                    xForecast.Value = key;
                    xHeader.Add(xForecast);
                }

                xTable.Add(xHeader);

                // dane tabeli
                for (int i = 0; i < this.positions.Count; i++)
                {
                    var position = this.positions[i];
                    var xRow = new XElement("tr");

                    var xNumber = new XElement("td", new XAttribute("style", String.Format("font-weight: normal;border: 1px solid black;font-size: {0}; text-align: left;", fontSize)));
                    // Shows only the trailing lowercase letters of the symbol when there are any:
                    // "3a" shows "a", while "3" has no such suffix, so the whole symbol is shown.
                    var match = Regex.Match(position.Symbol, @"[a-z]+$");
                    xNumber.Value = (match == null) || ((string.IsNullOrEmpty(match.Value))) ? position.Symbol : match.Value;
                    xRow.Add(xNumber);

                    var xSpec = new XElement("td", new XAttribute("style", String.Format("font-weight: normal;border: 1px solid black;font-size: {0}", fontSize)));
                    xSpec.Value = position.Specification;
                    xRow.Add(xSpec);

                    // Rows are read through the first position's keys, so every position is
                    // expected to hold a forecast for each of them, in the header's column order.
                    foreach (string key in this.positions[0].Forecasts.Keys)
                    {
                        var xValue = new XElement("td", new XAttribute("style", String.Format("font-weight: normal;border: 1px solid black;font-size: {0}; text-align: right;", fontSize)));
                        // A comma is swapped for a dot and the amount is parsed with the invariant
                        // culture; the currency format's " zł" suffix is then removed to leave a
                        // plain amount.
                        xValue.Value = String.Format("{0:C}", Convert.ToDecimal(position.Forecasts[key].Replace(',', '.'), CultureInfo.InvariantCulture)).Replace(" zł", "");
                        xRow.Add(xValue);
                    }

                    xTable.Add(xRow);
                }

                container.Add(xTable);
                return container;
            }
            return null;
        }

    }

}
