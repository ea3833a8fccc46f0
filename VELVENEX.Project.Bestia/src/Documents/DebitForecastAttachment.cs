/*
 * Models a debt forecast read from XML and lays it out as table rows. DebitForecastAttachment
 * reads RokOd, RokDo and Opis as attributes, plus one DebitForecastDescription for each
 * Wyszczegolnienie child. Each description reads Kod and Nazwa as attributes, plus one
 * DebitForecastDescriptionPosition for each Pozycja child, whose Rok and Wartosc come from child
 * elements. GetFirstTableRow builds the header row and GetTableRow builds one data row per
 * description, both limited to the same slice of position indexes. Positions keep document order,
 * so the year columns of the header and the data rows line up only while every description lists
 * its years in the same order.
 */
using System;
using System.Text;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace VELVENEX.Project.Bestia.Documents
{
    [Description("Prognoza długu")]
    class DebitForecastAttachment : PlanningElement
    {
        [Category(RokOd)]
        [Description("Rok od")]
        public int YearStartRange { get; set; }
        [Category(RokDo)]
        [Description("Rok do")]
        public int YearEndRange { get; set; }
        [Category(Opis)]
        [Description("Opis")]
        public string Desc { get; set; }

        /// <summary>
        /// These names are both the XML attribute names read in Load and the Category keys of the
        /// properties above.
        /// </summary>
        public const string RokOd = "RokOd";
        public const string RokDo = "RokDo";
        public const string Opis = "Opis";

        [Category(Wyszczegolnienie)]
        [Description("Wyszczególnienie")]
        public Collection<DebitForecastDescription> Descriptions
        {
            get { return m_Descriptions; }
        }
        /// <summary>
        /// Matched against child element names without the Polish letter.
        /// DebitForecastDescription.Wyszczegolnienie holds the accented form, which is used as
        /// header text.
        /// </summary>
        public const string Wyszczegolnienie = "Wyszczegolnienie";
        private Collection<DebitForecastDescription> m_Descriptions = new Collection<DebitForecastDescription>();

        /// <summary>
        /// Wczytywanie danych z XML
        /// </summary>
        /// <param name="element">Element XML do załadowania</param>
        public override PlanningElement Load(XElement element)
        {
            // Passing true reads these values as attributes of element; a missing or empty
            // attribute gives 0 or an empty string.
            YearStartRange = this.GetIntValue(RokOd, element, true);
            YearEndRange = this.GetIntValue(RokDo, element, true);
            Desc = this.GetStringValue(Opis, element, true);
            var descriptions = element.Elements().Where(xe => xe.Name.LocalName == Wyszczegolnienie);
            // Load appends to Descriptions without clearing it, so loading twice into one instance
            // keeps the earlier entries as well.
            if (descriptions.Count() > 0)
            {
                foreach (var description in descriptions)
                {
                    // Load returns the same instance, so the as cast gives back the object that
                    // was just filled.
                    Descriptions.Add(new DebitForecastDescription().Load(description) as DebitForecastDescription);
                }
            }
            return this;
        }
    }

    class DebitForecastDescription : PlanningElement
    {
        [Category(Kod)]
        [Description("Kod")]
        public string Code { get; set; }
        [Description("Nazwa")]
        [Category(Nazwa)]
        public string Name { get; set; }

        [Category(Pozycja)]
        [Description("Pozycja")]
        public Collection<DebitForecastDescriptionPosition> Positions
        {
            get { return m_Positions; }
        }
        private Collection<DebitForecastDescriptionPosition> m_Positions = new Collection<DebitForecastDescriptionPosition>();

        public const string Kod = "Kod";
        public const string Nazwa = "Nazwa";
        public const string Pozycja = "Pozycja";
        /// <summary>
        /// The accented header text printed in the second header cell. It differs from the element
        /// name that DebitForecastAttachment looks for.
        /// </summary>
        public const string Wyszczegolnienie = "Wyszczególnienie";
        /// <summary>
        /// Lower-case names of the output table's row and cell elements, separate from the input
        /// names above.
        /// </summary>
        private const string Komorka = "komorka";
        private const string Wiersz = "wiersz";

        /// <summary>
        /// Wczytywanie danych z XML
        /// </summary>
        /// <param name="element">Element XML do załadowania</param>
        public override PlanningElement Load(XElement element)
        {
            Code = this.GetStringValue(Kod, element, true);
            Name = this.GetStringValue(Nazwa, element, true);
            var positions = element.Elements().Where(xe => xe.Name.LocalName == Pozycja);
            if (positions.Count() > 0)
            {
                foreach (var position in positions)
                {
                    Positions.Add(new DebitForecastDescriptionPosition().Load(position) as DebitForecastDescriptionPosition);
                }
            }
            return this;
        }

        /// <summary>
        /// Builds the header row: two bold, centred cells with the texts Pozycja and
        /// Wyszczególnienie, then one bold, right-aligned cell for each selected position. When to
        /// is 0 every position gets a column and from is ignored.
        /// </summary>
        public XElement GetFirstTableRow(int currentYear, int from, int to)
        {
            var firstTableRow = new XElement(Wiersz);
            firstTableRow.Add(new XElement(Komorka, new XAttribute("wyrownanie", Solmeren.Common.LegalActXml.Enumerations.HorizontalJustificationValues.Center.GetDescription()), new XAttribute("wyrownanie-w-pionie", Solmeren.Common.LegalActXml.Enumerations.VerticalJustificationValues.Center.GetDescription()), new XElement("wytluszczenie", new XText(Pozycja))));
            firstTableRow.Add(new XElement(Komorka, new XAttribute("wyrownanie", Solmeren.Common.LegalActXml.Enumerations.HorizontalJustificationValues.Center.GetDescription()), new XAttribute("wyrownanie-w-pionie", Solmeren.Common.LegalActXml.Enumerations.VerticalJustificationValues.Center.GetDescription()), new XElement("wytluszczenie", new XText(Wyszczegolnienie))));
            // Otherwise only indexes from up to but not including to are used: with from 2 and to
            // 5 over six positions, indexes 2, 3 and 4 give three columns.
            if (to != 0)
            {
                var i = 0;
                foreach (var position in Positions)
                {
                    if (i >= from && i < to)
                    {
                        // A Year below currentYear is labelled Wykonanie followed by that year; a
                        // Year equal to or after currentYear is labelled Prognoza followed by that
                        // year.
                        var year = position.Year < currentYear ? "Wykonanie " : "Prognoza ";
                        year += position.Year;
                        firstTableRow.Add(new XElement(Komorka, new XAttribute("wyrownanie", Solmeren.Common.LegalActXml.Enumerations.HorizontalJustificationValues.Right.GetDescription()), new XAttribute("wyrownanie-w-pionie", Solmeren.Common.LegalActXml.Enumerations.VerticalJustificationValues.Center.GetDescription()), new XElement("wytluszczenie", new XText(year))));
                    }
                    i++;
                }
            }
            else
            {
                foreach (var position in Positions)
                {
                    var year = position.Year < currentYear ? "Wykonanie " : "Prognoza ";
                    year += position.Year;
                    firstTableRow.Add(new XElement(Komorka, new XAttribute("wyrownanie", Solmeren.Common.LegalActXml.Enumerations.HorizontalJustificationValues.Right.GetDescription()), new XAttribute("wyrownanie-w-pionie", Solmeren.Common.LegalActXml.Enumerations.VerticalJustificationValues.Center.GetDescription()), new XElement("wytluszczenie", new XText(year))));
                }
            }
            return firstTableRow;
        }

        /// <summary>
        /// Builds one data row: a code cell and a name cell, each added only when not empty, then
        /// value cells chosen by the same from/to rule as GetFirstTableRow, so they match the
        /// header columns. An empty Code or Name drops its cell, and the value cells shift left.
        /// </summary>
        public XElement GetTableRow(int from, int to)
        {
            var tableRow = new XElement(Wiersz);

            if (!string.IsNullOrEmpty(Code))
            {
                // A code containing a dot marks a sub-item whose cells are plain text; a code
                // without a dot makes the row's code, name and value cells bold.
                if (Code.Contains("."))
                    tableRow.Add(new XElement(Komorka, new XAttribute("wyrownanie", Solmeren.Common.LegalActXml.Enumerations.HorizontalJustificationValues.Left.GetDescription()), new XAttribute("wyrownanie-w-pionie", Solmeren.Common.LegalActXml.Enumerations.VerticalJustificationValues.Center.GetDescription()), new XText(Code)));
                else
                    tableRow.Add(new XElement(Komorka, new XAttribute("wyrownanie", Solmeren.Common.LegalActXml.Enumerations.HorizontalJustificationValues.Left.GetDescription()), new XAttribute("wyrownanie-w-pionie", Solmeren.Common.LegalActXml.Enumerations.VerticalJustificationValues.Center.GetDescription()), new XElement("wytluszczenie", new XText(Code))));
            }
            if (!string.IsNullOrEmpty(Name))
            {
                // The padding with the [] marker is driven by the dots in Code, the same marker
                // that decides bold below; Code is read here even when it was empty above.
                var name = Name.PadLeft("[]", Code.CharCount('.'));
                if (Code.Contains("."))
                    tableRow.Add(new XElement(Komorka, new XAttribute("wyrownanie", Solmeren.Common.LegalActXml.Enumerations.HorizontalJustificationValues.Left.GetDescription()), new XAttribute("wyrownanie-w-pionie", Solmeren.Common.LegalActXml.Enumerations.VerticalJustificationValues.Center.GetDescription()), new XText(name)));
                else
                    tableRow.Add(new XElement(Komorka, new XAttribute("wyrownanie", Solmeren.Common.LegalActXml.Enumerations.HorizontalJustificationValues.Left.GetDescription()), new XAttribute("wyrownanie-w-pionie", Solmeren.Common.LegalActXml.Enumerations.VerticalJustificationValues.Center.GetDescription()), new XElement("wytluszczenie", new XText(name))));
            }
            if (to != 0)
            {
                var i = 0;
                foreach (var position in Positions)
                {
                    if (i >= from && i < to)
                    {
                        GetTableRowPosition(tableRow, position);
                    }
                    i++;
                }
            }
            else
            {
                foreach (var position in Positions)
                {
                    GetTableRowPosition(tableRow, position);
                }
            }
            return tableRow;
        }

        /// <summary>
        /// Formats Value as currency in the current culture, then replaces ordinary and no-break
        /// spaces with the [] marker. Group gaps and the space before a currency symbol therefore
        /// reach the output as that marker. Bold follows the same dot rule as the row's other
        /// cells.
        /// </summary>
        private void GetTableRowPosition(XElement x, DebitForecastDescriptionPosition position)
        {
            var value = string.Format("{0:C}", position.Value);
            value = value.Replace(" ", "[]");
            // U+00A0 is the no-break space that some cultures use as the group separator in
            // formatted numbers.
            var formatter = '\u00A0'.ToString();
            value = value.Replace(formatter, "[]");
            if (Code.Contains("."))
                x.Add(new XElement(Komorka, new XAttribute("wyrownanie", Solmeren.Common.LegalActXml.Enumerations.HorizontalJustificationValues.Right.GetDescription()), new XAttribute("wyrownanie-w-pionie", Solmeren.Common.LegalActXml.Enumerations.VerticalJustificationValues.Center.GetDescription()), new XText(value)));
            else
                x.Add(new XElement(Komorka, new XAttribute("wyrownanie", Solmeren.Common.LegalActXml.Enumerations.HorizontalJustificationValues.Right.GetDescription()), new XAttribute("wyrownanie-w-pionie", Solmeren.Common.LegalActXml.Enumerations.VerticalJustificationValues.Center.GetDescription()), new XElement("wytluszczenie", new XText(value))));
        }
    }

    class DebitForecastDescriptionPosition : PlanningElement
    {
        public const string Rok = "Rok";
        public const string Wartosc = "Wartosc";

        [Category(Rok)]
        [Description("Rok")]
        public int Year { get; set; }
        [Category(Wartosc)]
        [Description("Wartosc")]
        public decimal Value { get; set; }

        /// <summary>
        /// Wczytywanie danych z XML
        /// </summary>
        /// <param name="element">Element XML do załadowania</param>
        public override PlanningElement Load(XElement element)
        {
            // Unlike the other two classes, these values are read from child elements, not
            // attributes; a missing or empty one gives 0.
            Year = this.GetIntValue(Rok, element);
            Value = this.GetDecimalValue(Wartosc, element);
            return this;
        }
    }
}
