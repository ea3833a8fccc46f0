/*
 * Loads one WPF position from XML: the Symbol attribute, a specification text looked up by symbol
 * and by the planning document's budget year, and the Prognoza children as year-to-text forecasts.
 * ToString joins the symbol and the specification with a dot.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.WPF
{
    public class Position : ElementBase
    {
        private Dictionary<string, string> forecasts;
        private Attachment attachment;

        public Position(Attachment attachment)
        {
            this.attachment = attachment;
            forecasts = new Dictionary<string, string>();
        }

        public string Symbol { get; set; }

        public string Specification { get; set; }

        public Dictionary<string, string> Forecasts { get { return forecasts; } }
        public override void LoadXML(XElement element)
        {
            Symbol = element.Attribute("Symbol").Value;
            Specification = BudgetController.GetWPFSpecyfication(Symbol, attachment.PlanningDocument.Header.BudgetYear);
            foreach (XElement forecasteElement in element.Elements("Prognoza"))
            {
                // Forecasts are keyed by the Rok attribute and kept as raw text; a repeated Rok
                // makes Dictionary.Add throw.
                forecasts.Add(forecasteElement.Attribute("Rok").Value, forecasteElement.Value);
            }
        }

        public override string ToString()
        {
            return string.Format("{0}.{1}", Symbol, Specification);
        }
    }
}
