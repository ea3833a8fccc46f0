/*
 * Builds the rows of a grouped budget table as XML elements named "wiersz" containing "komorka"
 * cells, one group at a time. Groups form a tree through PlaningDocumentGroups and ParentGroup,
 * and each group also holds its own positions. AddRowsForGroup walks that tree depth-first: it
 * writes the group's own summary row with AddTableRow, then recurses into child groups. Only leaf
 * groups have their positions written, through PlanningDocumentPosition.GetTableRow. All rows are
 * appended in that order to one caller-supplied parent element, so the final XML order matches the
 * traversal order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELVENEX.Project.Bestia.Documents
{
    /// <summary>
    /// grupuje pozycje plany
    /// </summary>
    public class PlanningDocumentGroup
    {
        /// <summary>
        /// Element names for a cell and a row of the output table; PlanningDocumentPosition uses
        /// the same two names, so group rows and position rows can sit in one table.
        /// </summary>
        private const string Komorka = "komorka";
        private const string Wiersz = "wiersz";

        /// <summary>
        /// suma wartości dla wszystkich pozycji
        /// </summary>
        public decimal ValueSum { get; set; }

        /// <summary>
        /// temat lub nazwa zadania
        /// </summary>
        public string Topic { get; set; }

        /// <summary>
        /// typ grupy
        /// </summary>
        public string GroupType { get; set; }

        /// <summary>
        /// nazwa grupy
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// Column set that drives AddTableRow: each entry's key is matched against "Topic" and
        /// "Value", and each entry's value against the column titles "Dział" and "Rozdział". One
        /// cell is written per entry, in dictionary order.
        /// </summary>
        private Dictionary<string, string> m_columnListDictionary = new Dictionary<string, string>();

        /// <summary>
        /// słowmik z nazwami kolumn
        /// </summary>
        public Dictionary<string, string> ColumnListDictionary { get { return m_columnListDictionary; } set { m_columnListDictionary = value; } }
        /// <summary>
        /// Child groups. When this list is non-empty, AddRowsForGroup recurses into it and does not
        /// write this group's own positions.
        /// </summary>
        private List<PlanningDocumentGroup> planingDocumentgroups = new List<PlanningDocumentGroup>();
        internal List<PlanningDocumentGroup> PlaningDocumentGroups { get { return planingDocumentgroups; } set { planingDocumentgroups = value; } }

        public PlanningDocumentGroup ParentGroup { get; set; }

        /// <summary>
        /// Positions that belong directly to this group. They are written only when the group has
        /// no child groups, and they are the only source of GetPositionSum.
        /// </summary>
        private List<PlanningDocumentPosition> planingDocumentPositions = new List<PlanningDocumentPosition>();

        internal List<PlanningDocumentPosition> PlaningDocumentPositions { get { return planingDocumentPositions; } set { planingDocumentPositions = value; } }

        /// <summary>
        /// suma wartości wszystkich pozycji skladowachych do grupy
        /// </summary>
        public decimal GetPositionSum
        {
            get
            {
                // Sums only the positions held directly by this group; child groups' positions are
                // not added in. An empty list gives 0 through Enumerable.Sum.
                if (PlaningDocumentPositions != null)
                    return PlaningDocumentPositions.Sum(c => c.Value);
                else return 0;
            }
        }

        /// <summary>
        /// dodanie rzędu do tabeli
        /// </summary>
        /// <param name="type">koument typu</param>
        /// <param name="dictionaryReplacement">struktura z informacją o tym co zastąpic</param>        
        /// <param name="elementDoAdd">element do ktorego beda dodane</param>        
        internal System.Xml.Linq.XElement AddTableRow(BudgetAttachmentType type, DictionaryReplacement dictionaryReplacement,System.Xml.Linq.XElement elementDoAdd)
        {
            // GroupType must be non-null here, because every column test calls GroupType.Equals
            // and would throw otherwise.
            System.Xml.Linq.XElement element = new System.Xml.Linq.XElement(Wiersz);
            foreach (var kvp in m_columnListDictionary)
            {
                string nazwakolumny = kvp.Value;
                // A "Division" group puts its GroupName code into the column whose title is
                // "Dział". The check is on the column title, not on the key, so renaming that
                // title would leave the cell blank.
                if (this.GroupType.Equals("Division") && nazwakolumny.Equals("Dział"))
                {
                    element.Add(new System.Xml.Linq.XElement(Komorka, new System.Xml.Linq.XAttribute("wyrownanie", "do-lewej"),
                                                                      new System.Xml.Linq.XAttribute("wyrownanie-w-pionie", "do-gory"), new System.Xml.Linq.XText(GroupName)));
                }
                else if (this.GroupType.Equals("Chapter") && nazwakolumny.Equals("Rozdział"))
                {
                    element.Add(new System.Xml.Linq.XElement(Komorka, new System.Xml.Linq.XAttribute("wyrownanie", "do-lewej"),
                                                                      new System.Xml.Linq.XAttribute("wyrownanie-w-pionie", "do-gory"), new System.Xml.Linq.XText(GroupName)));
                }
                else if (kvp.Key.Equals("Topic"))
                {
                    // Side effect: Topic is overwritten with the dictionary description of
                    // GroupName for Division and Chapter groups. For any other GroupType the
                    // previously stored Topic is written as it stands.
                    if (this.GroupType.Equals("Division"))
                        Topic = DictionaryData.GetDescription(DictionaryReplacementType.Division, GroupName);
                    if (this.GroupType.Equals("Chapter"))
                        Topic = DictionaryData.GetDescription (DictionaryReplacementType.Chapter,GroupName);

                    element.Add(new System.Xml.Linq.XElement(Komorka, new System.Xml.Linq.XAttribute("wyrownanie", "do-lewej"),
                                                                      new System.Xml.Linq.XAttribute("wyrownanie-w-pionie", "do-gory"), new System.Xml.Linq.XText(Topic)));  
                }
                else if (kvp.Key.Equals("Value"))
                {
                    // The amount is computed from this group's direct positions at the time the
                    // row is built, not taken from ValueSum.
                    decimal val = this.GetPositionSum;

                    // Currency formatting depends on the current culture. Both ordinary spaces and
                    // the non-breaking space (char 160) are turned into the literal "[]". For
                    // example, under a culture that formats 1234.5 as "1 234,50 zł" with
                    // non-breaking separators, the cell text becomes "1[]234,50[]zł".
                    string tmp = string.Format("{0:C}", val);
                    char ch = (Char)160;
                    string sch = ch.ToString();
                    tmp = tmp.Replace(" ", "[]");
                    tmp = tmp.Replace(sch, "[]");
                    

                    // The group total is right-aligned, gets a fixed "szerokosc" of 30, and is
                    // wrapped in a "wytluszczenie" element. Position rows write their amount as
                    // plain text instead.
                    element.Add(new System.Xml.Linq.XElement(Komorka, new System.Xml.Linq.XAttribute("wyrownanie", "do-prawej"),
                                                                      new System.Xml.Linq.XAttribute("wyrownanie-w-pionie", "do-gory"), 
                                                                      new System.Xml.Linq.XAttribute("szerokosc", "30"), 
                                                                      new System.Xml.Linq.XElement("wytluszczenie",new System.Xml.Linq.XText(tmp))));
                  
                }
                else
                {
                    // Any column not handled above still gets an empty, centred cell, so the
                    // number of cells always equals the number of dictionary entries.
                    element.Add(new System.Xml.Linq.XElement(Komorka, new System.Xml.Linq.XAttribute("wyrownanie", "wysrodkowane"),
                                                                      new System.Xml.Linq.XAttribute("wyrownanie-w-pionie", "do-gory"), new System.Xml.Linq.XText(string.Empty)));

                }
                
            }
           

            // The row is appended to the caller's element and also returned, so callers may ignore
            // the return value.
            elementDoAdd.Add(element);
            return element;
        }


        /// <summary>
        /// dodanie wiersza posredniego dla grupy
        /// </summary>
        /// <param name="type">koument typu</param>
        /// <param name="dictionaryReplacement">struktura z informacją o tym co zastąpic</param>        
        /// <param name="elementDoAdd">element do ktorego beda dodane</param>
        internal void AddRowsForGroup(BudgetAttachmentType type, DictionaryReplacement dictionaryReplacement, System.Xml.Linq.XElement elementDoAdd)
        {
            // The group's own row comes first, so it sits above everything belonging to the group
            // in the output.
            this.AddTableRow(type, dictionaryReplacement,elementDoAdd);
            // Recursion depth follows the group tree. A group whose child list is non-null but
            // empty falls through to writing its positions.
            if (PlaningDocumentGroups != null && PlaningDocumentGroups.Count > 0)
            {
                foreach (var group in PlaningDocumentGroups)
                {
                    group.AddRowsForGroup(type, dictionaryReplacement, elementDoAdd);
                }
            }
            else
                if (planingDocumentPositions != null && this.planingDocumentPositions.Count > 0)
                {
                    foreach (var position in planingDocumentPositions)
                    {
                        // Passing forGroup = true makes GetTableRow always look up paragraph
                        // descriptions, whatever the flags in dictionaryReplacement say.
                        elementDoAdd.Add(position.GetTableRow(type, dictionaryReplacement,true));
                    }
                }


        }
        
    }
}
