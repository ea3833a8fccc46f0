/*
 * Holds the header fields of a report as plain strings, filled by LoadXML from the child elements
 * of one XML element; nothing is parsed or validated, so dates and codes stay as the text found in
 * the file.
 */
using System;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Reports
{
    public class Header
    {
        public string Version { get; set; }

        public string ReportDate { get; set; }
        public string SymbolOutsideFinancial { get; set; }
        public string Section { get; set; }
        public string Chapter { get; set; }
        public string GrantsOfficer { get; set; }
        public string TaskType { get; set; }
        public string OverallBalanceFor { get; set; }
        public string Comments { get; set; }

        /// <summary>
        /// The internal constructor lets only code in this assembly create a header.
        /// </summary>
        internal Header() { }

        /// <summary>
        /// Each property is set only when its child element exists; a missing element leaves the
        /// property as it was, which is null on a fresh header or the earlier value if the same
        /// instance is loaded twice. Lookups use bare names, so they match only children that are
        /// outside any XML namespace.
        /// </summary>
        public void LoadXML(XElement element)
        {
            if (element.Element("Wersja") != null)
                Version = element.Element("Wersja").Value;

            if (element.Element("DataSprawozdania") != null)
                ReportDate = element.Element("DataSprawozdania").Value;

            if (element.Element("SymbolPozabudzetowy") != null)
                SymbolOutsideFinancial = element.Element("SymbolPozabudzetowy").Value;

            if (element.Element("Dzial") != null)
                Section = element.Element("Dzial").Value;

            if (element.Element("Rozdzial") != null)
                Chapter = element.Element("Rozdzial").Value;

            if (element.Element("DysponentDotacji") != null)
                GrantsOfficer = element.Element("DysponentDotacji").Value;

            if (element.Element("RodzajZadania") != null)
                TaskType = element.Element("RodzajZadania").Value;

            if (element.Element("BilansLacznyDla") != null)
                OverallBalanceFor = element.Element("BilansLacznyDla").Value;

            if (element.Element("Uwagi") != null)
                Comments = element.Element("Uwagi").Value;

        }
    }
}
