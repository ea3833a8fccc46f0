/*
 * Represents a department node in a report tree that holds an ordered list of chapters and rolls
 * their amounts up. RenderHTML appends one table row for the department and then asks each chapter
 * to append its own rows, so a department's rows always precede its chapters' rows. The department
 * name shown in that row is looked up from the Symbol. Every GetSum method adds up the same-named
 * sum from each chapter. The chapter list is created once in the constructor, and callers fill it
 * through the Chapters property.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Reports.Rb_28s
{
    public class Department : PositionElement
    {
        #region Settings

        /// <summary>
        /// Assigned only in the constructor, so it is never null. The same list object serves every
        /// sum and render call.
        /// </summary>
        List<Chapter> chapters;

        #endregion

        #region Properties

        /// <summary>
        /// Returns the field itself rather than a copy, so callers add chapters directly through
        /// this property. Any change is seen by later sums and rendering.
        /// </summary>
        public List<Chapter> Chapters
        {
            get { return chapters; }
        }

        #endregion

        #region Functions

        /// <summary>
        /// The department row goes first and its chapters follow under it, so the table keeps tree
        /// order.
        /// </summary>
        public override void RenderHTML(XElement mainTable)
        {
            XElement tempTr = new XElement("tr"); // Wiersz
            
            // Only the first cell holds the symbol; the next two stay empty so the name and sums
            // fall into the same columns as paragraph rows.
            XElement tempTd = new XElement("td",
                                        new XAttribute("style", "font-weight: normal; border: 1px solid  #000000;text-align: center;"));
            tempTd.Value = Symbol;
            tempTr.Add(tempTd);

            tempTd = new XElement("td",
                                        new XAttribute("style", "font-weight: normal; border: 1px solid  #000000;text-align: center;"));
            tempTr.Add(tempTd);

            
            tempTd = new XElement("td",
                                        new XAttribute("style", "font-weight: normal; border: 1px solid  #000000;text-align: center;"));
            tempTr.Add(tempTd);

         
            tempTd = new XElement("td",
                                        new XAttribute("style", "font-weight: normal; border: 1px solid  #000000;"));
            // The name comes from BudgetController using the Symbol, not from the inherited Name
            // property.
            tempTd.Value = BudgetController.GetDepartmentName(Symbol);
            tempTr.Add(tempTd);

            tempTd = new XElement("td",
                                        new XAttribute("style", "font-weight: normal; border: 1px solid  #000000; text-align:right;"));
            // Formats the amount as currency in the current culture and strips a trailing " zł" so
            // only the number remains. If the formatted text lacks that exact suffix, the string
            // is left as it is.
            tempTd.Value = (string.Format("{0:C}", GetSumPL())).Replace(" zł", "");
            tempTr.Add(tempTd);

            tempTd = new XElement("td",
                                        new XAttribute("style", "font-weight: normal; border: 1px solid  #000000; text-align:right;"));
            tempTd.Value = (string.Format("{0:C}", GetSumZA())).Replace(" zł", "");
            tempTr.Add(tempTd);


            // Only the PL, ZA and WW sums are written to the row. The other six sums are computed
            // elsewhere but not rendered here.
            tempTd = new XElement("td",
                                        new XAttribute("style", "font-weight: normal; border: 1px solid  #000000; text-align:right;"));
            tempTd.Value = (string.Format("{0:C}", GetSumWW())).Replace(" zł", "");
            tempTr.Add(tempTd);

            // The department row is added before the loop below so that chapter rows land beneath
            // it in the table.
            mainTable.Add(tempTr);

            // Chapters render in list order, so insertion order decides the row order in the
            // table.
            foreach (var child in Chapters)
	        {
                child.RenderHTML(mainTable);
	        }                
        }

        /// <summary>
        /// Sums the chapters' totals; with no chapters the result is 0. The float sum can lose
        /// precision on large amounts.
        /// </summary>
        public override float GetSumPL()
        {
            float val = 0;
            foreach (Chapter child in Chapters)
            {
                val += child.GetSumPL();
            }
            return val;
        }

        /// <summary>
        /// Follows the same pattern as GetSumPL, adding each chapter's value to a float that starts
        /// at 0. An empty chapter list gives 0.
        /// </summary>
        public override float GetSumZA()
        {
            float val = 0;
            foreach (Chapter child in Chapters)
            {
                val += child.GetSumZA();
            }
            return val;
        }

        public override float GetSumWW()
        {
            float val = 0;
            foreach (Chapter child in Chapters)
            {
                val += child.GetSumWW();
            }
            return val;
        }

        /// <summary>
        /// As with the other sums, a department with two chapters returning 10 and 5 yields 15
        /// here.
        /// </summary>
        public override float GetSumZO()
        {
            float val = 0;
            foreach (Chapter child in Chapters)
            {
                val += child.GetSumZO();
            }
            return val;
        }

        public override float GetSumZW()
        {
            float val = 0;
            foreach (Chapter child in Chapters)
            {
                val += child.GetSumZW();
            }
            return val;
        }

        public override float GetSumWN()
        {
            float val = 0;
            foreach (Chapter child in Chapters)
            {
                val += child.GetSumWN();
            }
            return val;
        }

        public override float GetSumLU()
        {
            float val = 0;
            foreach (Chapter child in Chapters)
            {
                val += child.GetSumLU();
            }
            return val;
        }

        public override float GetSumRB()
        {
            float val = 0;
            foreach (Chapter child in Chapters)
            {
                val += child.GetSumRB();
            }
            return val;
        }

        /// <summary>
        /// This is the last of the nine sums, and each one walks the chapters independently.
        /// Calling all nine visits every chapter nine times.
        /// </summary>
        public override float GetSumWFS()
        {
            float val = 0;
            foreach (Chapter child in Chapters)
            {
                val += child.GetSumWFS();
            }
            return val;
        }
        #endregion

        #region Events

        /// <summary>
        /// The chapter list starts empty, so the sums and rendering work before any chapter is
        /// added.
        /// </summary>
        public Department()
            : base()
        {

            chapters = new List<Chapter>();
        }

        #endregion
    }
}
