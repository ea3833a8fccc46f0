/*
 * Loads a reports-package unit: the base data first, then each child of Sprawozdania, turned into
 * a report by Report.CreateInstance, which builds one from the element or returns null. Null
 * results are skipped, and every created report loads its own XML before it is added.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.ReportsPackage
{
    public class Unit : UnitBase
    {
        private List<VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Reports.Report> reports;

        public Unit()
        {
            reports = new List<Reports.Report>();
        }

        public List<VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Reports.Report> Reports { get { return reports; } }

        public override void LoadXML(XElement element)
        {
            base.LoadXML(element);
            // Clearing first makes a repeated LoadXML replace the reports rather than add to them.
            reports.Clear();
            // Without a Sprawozdania element, the unit simply ends up with no reports.
            if (element.Element("Sprawozdania") != null)
            {
                foreach (XElement reportElement in element.Element("Sprawozdania").Elements())
                {
                    VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Reports.Report report = VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Reports.Report.CreateInstance(reportElement);
                    if (report != null)
                    {
                        report.LoadXML(reportElement);
                        reports.Add(report);
                    }
                }
            }
        }
    }
}
