/*
 * Holds a planning document's header, which is read from XML, together with one static list of
 * category codes and their display labels that every header shares. LoadXML reads the unit,
 * category, budget year, number and date from child elements that must be present. It reads two
 * WPF year fields only when their elements exist. It then maps the making body text to an enum
 * value by comparing it with each value's category string. The category list is built once and
 * exposed only as a read-only wrapper.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Collections.ObjectModel;

namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument
{
    public class Header : ElementBase
    {
        /// <summary>
        /// A fixed list shared by all headers and built once by the static constructor.
        /// </summary>
        private static List<CategoryItem> categories;

        /// <summary>
        /// Runs once, before Header is first used, so every header shares this list, and its
        /// entries keep the order in which they are added here.
        /// </summary>
        static Header()
        {
            categories = new List<CategoryItem>();
            categories.Add(new CategoryItem("projektbudzetu", "Projekt Budżetu"));
            categories.Add(new CategoryItem("autopoprawka", "Autopoprawka"));
            categories.Add(new CategoryItem("uchwalabudzetowa", "Uchwała budżetowa"));
            categories.Add(new CategoryItem("uchwalazmieniajaca", "Uchwała zmieniająca"));
            categories.Add(new CategoryItem("ukladwykonawnczy", "Układ wykonawnczy"));
            categories.Add(new CategoryItem("zarzadzeniezmieniajcebudzet", "Zarządzenie zmieniajace budżet"));
            categories.Add(new CategoryItem("planfinansowy", "Plan finansowy"));
            categories.Add(new CategoryItem("zmianaplanufinansowego", "Zmiana planu finansowego"));
            categories.Add(new CategoryItem("projektwpf", "Projekt WPF"));
            categories.Add(new CategoryItem("wpf", "WPF"));
            categories.Add(new CategoryItem("autopoprawkawpf", "Autopoprawka WPF"));
            categories.Add(new CategoryItem("zmianawpf", "Zmiana WPF"));
        }

        public Header()
        {
        }

        /// <summary>
        /// This stays null until LoadXML runs, so Institution returns null for a header that has
        /// not been loaded.
        /// </summary>
        private Unit unit;

        public string Category { get; set; }

        public string Number { get; set; }

        public int BudgetYear { get; set; }

        public string Date { get; set; }

        public MakingBody MakingBody { get; set; }

        /// <summary>
        /// Returned as a read-only wrapper, so callers cannot change the shared list.
        /// </summary>
        public static ReadOnlyCollection<CategoryItem> Categories { get { return categories.AsReadOnly(); } }

        public Unit Institution { get { return unit; } }

        public string WPF_LastYearSpendingLimit { get; set; }

        public string WPF_LastYearForecastDebt { get; set; }

        public override void LoadXML(XElement element)
        {
            unit = new Unit();
            unit.LoadXML(element.Element("Jednostka"));
            // The raw text is stored as it is, and nothing checks it against the codes in
            // Categories.
            Category = element.Element("Kategoria").Value;
            // BudgetYear must be loaded before the attachments, which use it to look up
            // specifications.
            BudgetYear = element.Element("RokBudzetowy").Value.ToInt();
            Number = element.Element("Numer").Value;
            Date = element.Element("DataPodjecia").Value;
            // When these elements are absent, the two WPF fields keep their current values, which
            // are null on a new header.
            if (element.Element("OstRokPrognozyDluguWPF") != null)
            {
                WPF_LastYearForecastDebt = element.Element("OstRokPrognozyDluguWPF").Value;
            }
            if (element.Element("OstRokLimituWydatkowWPF") != null)
            {
                WPF_LastYearSpendingLimit = element.Element("OstRokLimituWydatkowWPF").Value;
            }

            // A missing "OrganPodejmujacy" element throws here.
            string makingBody = element.Element("OrganPodejmujacy").Value.ToLower();

            // The match ignores case. When nothing matches, MakingBody keeps its default value.
            if (!string.IsNullOrEmpty(makingBody))
            {
                // The break keeps the first enum value whose category matches, so if several
                // values share a category, the one GetEnumValues yields first wins.
                foreach (MakingBody value in EnumExtensions.GetEnumValues<MakingBody>())
                {
                    if (value.GetCategory().ToLower() == makingBody)
                    {
                        this.MakingBody = value;
                        break;
                    }
                }
            }
        }
    }
}
