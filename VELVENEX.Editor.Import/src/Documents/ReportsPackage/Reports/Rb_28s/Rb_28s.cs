/*
 * Turns an Rb-28s report element into a tree of departments, chapters and paragraphs plus a flat
 * list of development subsidy positions, and renders that tree as an HTML table. LoadXML first
 * lets the base class read the header and ID. It then walks each position and finds or creates the
 * matching department, chapter and paragraph by symbol, so the tree follows the classification of
 * the positions. RenderHTML writes a header row and then hands the same table to each department
 * in turn. The subsidy positions are kept for callers but are not rendered here, and
 * Report.CreateInstance returns this class for an element named rb-28s.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Reports.Rb_28s
{
    using PlanningDocumentDepartment = VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Reports.Rb_28s;

    /// <summary>
    /// Rb-28s expenditure execution report: positions grouped into departments, chapters and
    /// paragraphs, plus development subsidy positions.
    /// </summary>
    public class Rb_28s : Report
    {
        /// <summary>
        /// Departments in the order their symbols first appear among the positions; each symbol is
        /// added once.
        /// </summary>
        private List<PlanningDocumentDepartment.Department> positionsDepartments;

        /// <summary>
        /// One entry per child of DotacjeRozwojowe, in document order, with no merging.
        /// </summary>
        private List<DevelopmentSubsidePosition> developmentSubsidePositions;

        public Rb_28s()
        {
            this.positionsDepartments = new List<PlanningDocumentDepartment.Department>();
            this.developmentSubsidePositions = new List<DevelopmentSubsidePosition>();
        }

        /// <summary>
        /// Returns the live list, so changes made by callers alter what RenderHTML outputs.
        /// </summary>
        public List<PlanningDocumentDepartment.Department> PositionsDepartment
        {
            get
            {
                return this.positionsDepartments; 
            }
        }

        public List<DevelopmentSubsidePosition> DevelopmentSubsidePositions
        {
            get
            {
                return developmentSubsidePositions;
            }
        }

        public override string DisplayName
        {
            get
            {
                return @"Sprawozdanie z wykonania planu wydatków budżetowych";
            }
        }

        public override string TypeName
        {
            get
            {
                // Matches, apart from case, the element name that Report.CreateInstance maps to
                // this class.
                return "Rb-28s";
            }
        }

        public override void LoadXML(XElement element)
        {
            // Runs first so Header and ID are set even when the report has no positions.
            base.LoadXML(element);

            // Clearing first lets LoadXML be called again without duplicating positions.
            this.positionsDepartments.Clear();
            this.developmentSubsidePositions.Clear();

            // Declared outside the loop and reassigned for each position, each one holding the
            // node found or created for the current position.
            PlanningDocumentDepartment.Department department;
            PlanningDocumentDepartment.Chapter chapter;
            PlanningDocumentDepartment.Paragraph paragraph;
            
            // Without Pozycje the department list stays empty and RenderHTML returns null.
            if (element.Element("Pozycje") != null)
            {
                foreach (XElement deparmentElement in element.Element("Pozycje").Elements())
                {
                    // Dzial, Rozdzial and Paragraf are read without null checks, so every position
                    // element must contain all three.
                    string deparmentSymbol = deparmentElement.Element("Dzial").Value;
                    // A position with an empty department symbol is skipped entirely, its chapter
                    // and paragraph included.
                    if (!String.IsNullOrEmpty(deparmentSymbol))
                    {
                        // Lookup by symbol merges positions sharing a department into one entry;
                        // SingleOrDefault relies on symbols staying unique in the list.
                        department = this.positionsDepartments.Where(c => c.Symbol == deparmentSymbol).SingleOrDefault();
                        if (department == null)
                        {
                            department = new PlanningDocumentDepartment.Department();
                            department.Symbol = deparmentSymbol;
                            this.positionsDepartments.Add(department);
                        }

                        string chapterSymbol = deparmentElement.Element("Rozdzial").Value;
                        // An empty chapter symbol still leaves the department created above in
                        // place, possibly with no chapters.
                        if (!String.IsNullOrEmpty(chapterSymbol))
                        {
                            chapter = department.Chapters.Where(c => c.Symbol == chapterSymbol).SingleOrDefault();
                            if (chapter == null)
                            {
                                chapter = new Chapter();
                                chapter.Symbol = chapterSymbol;
                                department.Chapters.Add(chapter);
                            }

                            string paragraphSymbol = deparmentElement.Element("Paragraf").Value;
                            if (!String.IsNullOrEmpty(paragraphSymbol))
                            {
                                // A paragraph is keyed by its symbol and the fourth digit P4,
                                // so positions that differ only in P4 are each loaded.
                                string p4 = deparmentElement.Element("P4").Value();
                                paragraph = chapter.Paragraphs.Where(c => c.Symbol == paragraphSymbol && c.P4 == p4).SingleOrDefault();
                                // Only a new paragraph loads its values from the position. A later
                                // position with the same department, chapter, paragraph and P4 is
                                // dropped, so the first one wins. Example: two positions
                                // 600/60016/4270 with equal P4 yield one paragraph holding the
                                // first one's data.
                                if (paragraph == null)
                                {
                                    paragraph = new Paragraph();
                                    paragraph.Symbol = paragraphSymbol;
                                    paragraph.LoadXML(deparmentElement);
                                    chapter.Paragraphs.Add(paragraph);
                                }
                            }

                        }
                    }

                }
            }

            if (element.Element("DotacjeRozwojowe") != null)
            {
                DevelopmentSubsidePosition developmentSubsidePosition;
                // Every child element is taken as a subsidy position, whatever its name.
                foreach (XElement developmentSubsidePositionsElement in element.Element("DotacjeRozwojowe").Elements())
                {
                    developmentSubsidePosition = new DevelopmentSubsidePosition();
                    developmentSubsidePosition.LoadXML(developmentSubsidePositionsElement);
                    this.developmentSubsidePositions.Add(developmentSubsidePosition);
                }
            }

            
        }

        public override XElement RenderHTML()
        {
            // Returns null when no positions were loaded, so callers must handle a null table.
            if(this.positionsDepartments.Count>0)
            {
                // Styles are set inline on each element; no class names are used.
                XElement mainTable = new XElement("table", new XAttribute("style", "width: 100%; font-weight: bold; border: 1px solid #000000; font-size: 9px;"));
                // Seven column titles in a fixed order: department, chapter, paragraph, name,
                // plan, engagement and executed expenditure.
                XElement row = new XElement("tr");
                
                XElement deparmentTitle = new XElement("td", new XAttribute("style", "font-weight: bold; border: 1px solid  #000000;"));
                deparmentTitle.Value = "Dział";
                row.Add(deparmentTitle);
                XElement chapterTitle = new XElement("td", new XAttribute("style", "font-weight: bold; border: 1px solid  #000000;"));
                chapterTitle.Value = "Rodział";
                row.Add(chapterTitle);
                
                XElement paragraphTitle = new XElement("td", new XAttribute("style", "font-weight: bold; border: 1px solid  #000000;"));
                paragraphTitle.Value = "Paragraf"; 
                row.Add(paragraphTitle);

                XElement nameTitle = new XElement("td", new XAttribute("style", "font-weight: bold; border: 1px solid  #000000;"));
                nameTitle.Value = "Nazwa";
                row.Add(nameTitle);
                
                XElement flagTitle = new XElement("td", new XAttribute("style", "font-weight: bold; border: 1px solid  #000000;"));
                flagTitle.Value = "Plan";
                row.Add(flagTitle);
                
                XElement engagamentTitle = new XElement("td", new XAttribute("style", "font-weight: bold; border: 1px solid  #000000;"));
                engagamentTitle.Value = "Zaangażowanie";
                row.Add(engagamentTitle);
                
                XElement sumTitle = new XElement("td", new XAttribute("style", "font-weight: bold; border: 1px solid  #000000;"));
                sumTitle.Value = "Wydatki wykonane";
                row.Add(sumTitle);

                mainTable.Add(row);
                
                // Each department receives the same table in load order, so whatever it adds lands
                // after the header row, in the order the symbols first appeared.
                foreach (PlanningDocumentDepartment.Department department  in this.positionsDepartments)
                    department.RenderHTML(mainTable);
                return mainTable;
            }
            return null;
        }
    }
}
