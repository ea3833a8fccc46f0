using System;
using System.Xml.Linq;
using System.Globalization;

namespace VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Reports.Rb_28s
{
    public class Paragraph : PositionElement
    {

        #region Settings

        public string P4 { get; set; }

        /// <summary>
        /// Suma planów w podziale na poszczególne rodzaje planów
        /// </summary>
        /// <remarks>
        /// plan dochodów lub wydatków realizowanych przez dysponenta danego zadania
        /// </remarks>
        public float PL { get; set; }

        /// <summary>
        /// Suma planów w podziale na poszczególne rodzaje planów
        /// </summary>
        /// <remarks>
        /// - zmiany w planie dochodów lub wydatków realizowanych przez dysponenta 
        /// danego zadania, dokonane dotychczas w trybie załącznika do ustawy budżetowej oraz zmiany dysponenta
        /// </remarks>        
        public float ZA { get; set; }

        /// <summary>
        /// Suma planów w podziale na poszczególne rodzaje planów
        /// </summary>
        /// <remarks>
        /// - wykonanie dochodów lub wydatków za okres od początku roku do końca okresu sprawozdawczego
        /// </remarks>
        public float WW { get; set; }

        /// <summary>
        /// Suma planów w podziale na poszczególne rodzaje planów
        /// </summary>
        /// <remarks>
        /// - zmiany w planie dokonane w trybie art. 255 ust. 3-5 u.f.p.
        /// </remarks>
        public float ZO { get; set; }

        /// <summary>
        /// Suma planów w podziale na poszczególne rodzaje planów
        /// </summary>
        /// <remarks>
        /// - zmiany w planie dokonane lub otrzymane w tabeli nr 9B
        /// </remarks>
        public float ZW { get; set; }

        /// <summary>
        /// Suma planów w podziale na poszczególne rodzaje planów
        /// </summary>
        /// <remarks>
        /// - wielkość udziału w subwencji oświatowej
        /// </remarks>
        public float WN { get; set; }

        /// <summary>
        /// Suma planów w podziale na poszczególne rodzaje planów
        /// </summary>
        /// <remarks>
        /// - plan dochodów lub wydatków na okres sprawozdawczy, po którym nastąpiło zwolnienie jednostek
        /// z realizacji planu dochodów lub wydatków 
        /// </remarks>
        public float LU { get; set; }


        public float RB { get; set; }


        public float WFS { get; set; }

        /// <summary>
        /// Komentarz
        /// </summary>
        public string Comments { get; set; }

        #endregion

        #region Functions

        public void LoadXML(XElement element)
        {
            // P4 is read whether or not the element exists; the other fields are read only when
            // present.
            P4 = element.Element("P4").Value();

            if (element.Element("PL") != null)
            {
                // A comma is replaced with a dot before Convert.ToSingle, which parses with the
                // invariant culture, so values are read correctly whatever the current culture.
                // Missing elements leave the field at 0.
                PL = Convert.ToSingle(element.Element("PL").Value.Replace(",", "."), CultureInfo.InvariantCulture);
            }
            if (element.Element("ZA") != null)
            {
                ZA = Convert.ToSingle(element.Element("ZA").Value.Replace(",", "."), CultureInfo.InvariantCulture);
            }
            if (element.Element("WW") != null)
            {
                WW = Convert.ToSingle(element.Element("WW").Value.Replace(",", "."), CultureInfo.InvariantCulture);
            }
            if (element.Element("ZO") != null)
            {
                ZO = Convert.ToSingle(element.Element("ZO").Value.Replace(",", "."), CultureInfo.InvariantCulture);
            }
            if (element.Element("ZW") != null)
            {
                ZW = Convert.ToSingle(element.Element("ZW").Value.Replace(",", "."), CultureInfo.InvariantCulture);
            }
            if (element.Element("WN") != null)
            {
                WN = Convert.ToSingle(element.Element("WN").Value.Replace(",", "."), CultureInfo.InvariantCulture);
            }
            if (element.Element("LU") != null)
            {
                LU = Convert.ToSingle(element.Element("LU").Value.Replace(",", "."), CultureInfo.InvariantCulture);
            }

            if (element.Element("RB") != null)
            {
                RB = Convert.ToSingle(element.Element("RB").Value.Replace(",", "."), CultureInfo.InvariantCulture);
            }

            if (element.Element("WFS") != null)
            {
                WFS = Convert.ToSingle(element.Element("WFS").Value.Replace(",", "."), CultureInfo.InvariantCulture);
            }

            if (element.Element("Uwagi") != null)
            {
                Comments = element.Element("Uwagi").Value;
            }
        }

        public override void RenderHTML(XElement mainTable)
        {
            XElement tempTr = new XElement("tr"); // Wiersz            

            // The row has seven cells to match the department row: two empty cells, symbol, name,
            // then the PL, ZA and WW sums.
            XElement tempTd = new XElement("td",
                                        new XAttribute("style", "font-weight: normal; border: 1px solid  #000000;"));
            tempTr.Add(tempTd);


            tempTd = new XElement("td",
                                        new XAttribute("style", "font-weight: normal; border: 1px solid  #000000;"));
            tempTr.Add(tempTd);

            tempTd = new XElement("td",
                                        new XAttribute("style", "font-weight: normal; border: 1px solid  #000000;text-align: center;"));
            // P4 is appended unless it is "0", e.g. Symbol "4010" and P4 "1" give "40101", while
            // P4 "0" gives "4010".
            tempTd.Value = Symbol.Trim() + ((P4 != "0") ? P4.Trim() : string.Empty);
            tempTr.Add(tempTd);

            tempTd = new XElement("td",
                                        new XAttribute("style", "font-weight: normal; border: 1px solid  #000000;"));
            tempTd.Value = BudgetController.GetParagraphName(Symbol);
            tempTr.Add(tempTd);

            tempTd = new XElement("td",
                                        new XAttribute("style", "font-weight: normal; border: 1px solid  #000000; text-align:right;"));
            // Currency formatting adds group separators and two decimals; removing " zł" leaves
            // just the number, e.g. "1 234,50".
            tempTd.Value = (string.Format("{0:C}", GetSumPL())).Replace(" zł", "");
            tempTr.Add(tempTd);

            tempTd = new XElement("td",
                                        new XAttribute("style", "font-weight: normal; border: 1px solid  #000000; text-align:right;"));
            tempTd.Value = (string.Format("{0:C}", GetSumZA())).Replace(" zł", "");
            tempTr.Add(tempTd);


            tempTd = new XElement("td",
                                        new XAttribute("style", "font-weight: normal; border: 1px solid  #000000; text-align:right;"));
            tempTd.Value = (string.Format("{0:C}", GetSumWW())).Replace(" zł", "");
            tempTr.Add(tempTd);

            mainTable.Add(tempTr);
        }

        /// <summary>
        /// A paragraph is a leaf, so each sum is simply its own field.
        /// </summary>
        public override float GetSumPL()
        {
            return PL;
        }

        public override float GetSumZA()
        {
            return ZA;
        }

        public override float GetSumWW()
        {
            return WW;
        }

        public override float GetSumZO()
        {
            return ZO;
        }

        public override float GetSumZW()
        {
            return ZW;
        }

        public override float GetSumWN()
        {
            return WN;
        }

        public override float GetSumLU()
        {
            return LU;
        }

        public override float GetSumRB()
        {
            return RB;
        }

        public override float GetSumWFS()
        {
            return WFS;
        }

        #endregion
    }
}
