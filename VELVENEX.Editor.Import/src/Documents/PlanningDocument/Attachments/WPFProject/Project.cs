/*
 * Holds one multi-year project read from XML: its target, responsible unit, year range, total
 * inputs, liabilities limit, per-year limits and tasks. LoadXML fills these from child elements
 * and attributes, parses amounts after turning commas into dots, and loads a Task for each Zadanie
 * element. RenderHTML then writes one table row, with one limit cell per requested year in the
 * order given. It therefore needs LoadXML to have run and needs a Limit entry for every requested
 * year.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.WPFProject
{
    public class Project
    {
        private List<Task> tasks;
        /// <summary>
        /// Maps the year taken from each Limit's Rok attribute to that year's amount.
        /// </summary>
        private Dictionary<int, float> limits;

        public Project()
        {
            this.tasks = new List<Task>();
            this.limits = new Dictionary<int, float>();
        }

        public String ID
        {
            get;
            set;
        }

        public String Name
        {
            get; 
            set;
        }

        public String TargetName
        {
            get;
            set;
        }

        public String YearFrom
        {
            get;
            set;
        }

        public String YearTo
        {
            get;
            set;
        }

        public float Inputs
        {
            get;
            set;
        }

        public float LiabilitiesLimit
        {
            get;
            set;
        }

        public List<Task> Tasks
        {
            get
            {
                return this.tasks;
            }
        }

        public Dictionary<int, float> Limits
        {
            get
            {
                return this.limits;
            }
        }

        public String Entity
        {
            get;
            set;
        }

        public void LoadXML(XElement element)
        {
            // ID is the only value read conditionally, and it stays null when the element is not
            // found.
            if (element.GetElement(true, "ID") != null)
                this.ID = element.GetElement(true, "ID").Value;

            // Name comes from the Nazwa attribute. If that attribute is absent, Attribute returns
            // null and reading Value throws.
            this.Name = element.Attribute("Nazwa").Value;
            this.TargetName = element.GetElement(true, "NazwaCel").Value;
            this.Entity = element.GetElement(true, "JednostkaOdpowiedzialna").Value;
            
            // A comma is swapped for a dot and the amount is parsed with the invariant culture,
            // e.g. "1234,50" becomes 1234.5, whatever the current culture.
            this.Inputs = Convert.ToSingle(element.GetElement(true, "naklady").Value.Replace(',', '.'), CultureInfo.InvariantCulture);
            this.LiabilitiesLimit = Convert.ToSingle(element.GetElement(true, "LimitZobowiazan").Value.Replace(',', '.'), CultureInfo.InvariantCulture);

            this.YearFrom = element.GetElement(true, "rokod").Value;
            this.YearTo = element.GetElement(true, "rokdo").Value;
            
            // Each Limit element adds one entry. Two Limit elements with the same Rok make
            // Dictionary.Add throw an ArgumentException.
            foreach (XElement subElement in element.Elements("Limit"))
                this.limits.Add(
                    Convert.ToInt32(subElement.Attribute("Rok").Value), 
                    Convert.ToSingle(subElement.Value.Replace(',', '.'), CultureInfo.InvariantCulture));

            // Zadania must exist, because Element returns null otherwise and the call to Elements
            // then throws. Each task is fully loaded before it is added.
            foreach (XElement taskElement in element.Element("Zadania").Elements("Zadanie"))
            {
                Task newTask = new Task();
                newTask.LoadXML(taskElement);
                this.tasks.Add(newTask);
            }
        }

        /// <summary>
        /// The years array decides both the number and the order of the limit columns. A year that
        /// has no Limit entry makes the indexer throw KeyNotFoundException.
        /// </summary>
        internal void RenderHTML(XElement mainTable, int[] years)
        {
            XElement row = new XElement("tr", new XAttribute("style", "font-weight:normal"));
            XElement targetName = new XElement("td", new XAttribute("style", "text-align: left;border: 1px solid black;"));
            targetName.Value = this.TargetName;
            row.Add(targetName);

            XElement entity = new XElement("td", new XAttribute("style", "text-align: left;border: 1px solid black;"));
            entity.Value = this.Entity;
            row.Add(entity);


            XElement period = new XElement("td", new XAttribute("style", "text-align: left;border: 1px solid black;"));
            period.Value = this.YearFrom + " - " + this.YearTo;
            row.Add(period);


            XElement inputs = new XElement("td", new XAttribute("style", "text-align: right;border: 1px solid black;"));
            // The amount is formatted as currency in the current culture, with " zł" removed.
            inputs.Value = String.Format("{0:C}", this.Inputs).Replace(" zł", "");
            row.Add(inputs);

            foreach (int key in years)
            {
                XElement limit = new XElement("td", new XAttribute("style", "text-align: right;border: 1px solid black;"));
                limit.Value = String.Format("{0:C}", this.limits[key]).Replace(" zł", "");
                row.Add(limit);
            }

            XElement liabilities = new XElement("td", new XAttribute("style", "text-align: right;border: 1px solid black;"));
            // The liabilities limit always takes the last column, after all the per-year limits.
            liabilities.Value = String.Format("{0:C}", this.LiabilitiesLimit).Replace(" zł", "");
            row.Add(liabilities);

            
            mainTable.Add(row);
        }
    }
}
