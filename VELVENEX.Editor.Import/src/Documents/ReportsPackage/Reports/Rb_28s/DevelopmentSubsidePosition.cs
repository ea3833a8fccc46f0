/*
 * Copies the text of the Symbol, P, W and Uwagi child elements into Symbol, Plan, Execution and
 * Comments, keeping them as raw strings.
 */
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Reports.Rb_28s
{
    public class DevelopmentSubsidePosition
    {
        public string Symbol { get; set; }
        public string Plan { get; set; }
        public string Execution { get; set; }
        public string Comments { get; set; }

        public void LoadXML(XElement element)
        {
            // Each field is set only when its child element exists; a missing child leaves the
            // field unchanged, which is null on a new object.
            if (element.Element("Symbol") != null)
            Symbol = element.Element("Symbol").Value;

            if (element.Element("P") != null)
            Plan = element.Element("P").Value;

            if (element.Element("W") != null)
            Execution = element.Element("W").Value;

            if (element.Element("Uwagi") != null)
            Comments = element.Element("Uwagi").Value;
        }
    }
}
