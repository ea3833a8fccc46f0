/*
 * Represents one line of a financial plan, keyed by a hierarchy of Division, Chapter, Group and
 * Pharagraph codes with an amount. The line renders itself as cells of the same "wiersz"/"komorka"
 * XML table that group rows use. GetColumnList decides which columns exist, based on which codes
 * and values this position has. GetFirstTableRow turns that list into the header row and publishes
 * it in the static FirstColumnListDictionary. GetTableRow writes the data row and, as it does so,
 * overwrites Topic with dictionary descriptions of the codes. Load fills the position from child
 * elements named by the constants.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using System.Xml;


namespace VELVENEX.Project.Bestia.Documents
{
    /// <summary>
    /// Pozycja planu finansowego
    /// zawiera informację opotrzebne wypełnienia jednej pozycji w tabeli
    /// </summary>  
    internal class PlanningDocumentPosition : PlanningElement
    {
        /// <summary>
        /// dział
        /// </summary>
        public const string Dzial = "Dzial";
        /// <summary>
        /// rozdział
        /// </summary>
        public const string Rozdzial = "Rozdzial";
        /// <summary>
        /// grupa
        /// </summary>
        public const string Grupa = "Grupa";
        /// <summary>
        /// paragraf
        /// </summary>
        public const string Paragraf = "Paragraf";

        /// <summary>
        /// p4
        /// </summary>
        public const string CP4 = "P4";

        /// <summary>
        /// symbol jednostki
        /// </summary>
        public const string SymbolJednostki = "SymbolJednostki";
        /// <summary>
        /// rodzaj
        /// </summary>
        public const string Rodzaj = "Rodzaj";
        ///<summary>
        ///nazwa zadania
        ///</summary>
        public const string NazwaZadania = "NazwaZadania";
        ///<summary>
        ///symbol zadania
        ///</summary>
        public const string SymbolZadania = "SymbolZadania";
        ///<summary>
        ///część budżetu
        ///</summary>
        public const string CzescBudzetu = "CzescBudzetu";
        ///<summary>
        ///wartość
        ///</summary>
        public const string Wartosc = "Wartosc";



        /// <summary>
        /// Same row and cell element names as PlanningDocumentGroup, so position rows and group
        /// rows can be mixed in one table.
        /// </summary>
        private const string Komorka = "komorka";
        private const string Wiersz = "wiersz";


        /// <summary>
        /// dział budżetu
        /// </summary>
        [DescriptionAttribute("Dział"), CategoryAttribute(Dzial)]
        public string Division { get; set; }

        /// <summary>
        /// rozdział w działe
        /// </summary>
        [DescriptionAttribute("Rozdział"), CategoryAttribute(Rozdzial)]
        public string Chapter { get; set; }

        /// <summary>
        /// grupa
        /// </summary>
        [DescriptionAttribute("Grupa"), CategoryAttribute(Grupa)]
        public string Group { get; set; }

        /// <summary>
        /// paragraf
        /// </summary>
        [DescriptionAttribute("§"), CategoryAttribute(Paragraf)]
        public string Pharagraph { get; set; }

        /// <summary>
        /// podziałka do paragony np. par szósty P4
        /// </summary>
        [DescriptionAttribute("P4"), CategoryAttribute(CP4)]
        public string P4 { get; set; }

        /// <summary>
        /// symbol jednostki wynika z sybmolo funkcjonujacego w bazie danych
        /// </summary>
        [DescriptionAttribute("Symbol jednostki"), CategoryAttribute(SymbolJednostki)]
        public string InstitutionSymbol { get; set; }


        /// <summary>
        /// rodzaj pozycji np. roszczeni, uzycia czy tez dochodu
        /// </summary>
        [DescriptionAttribute("Rodzaj"), CategoryAttribute(Rodzaj)]
        public PositionKind Kind { get; set; }

        /// <summary>
        /// nazwa zadania
        /// </summary>
        [DescriptionAttribute("Nazwa zadania"), CategoryAttribute(NazwaZadania)]
        public string TaskName { get; set; }

        /// <summary>
        /// symbol zadania
        /// </summary>
        [DescriptionAttribute("Symbol zadania"), CategoryAttribute(SymbolZadania)]
        public string TaskSymbol { get; set; }

        /// <summary>
        /// temat
        /// </summary>
        [DescriptionAttribute("Temat")]
        public string Topic { get; set; }

        /// <summary>
        /// część budżetu
        /// </summary>
        [DescriptionAttribute("Część budżetu"), CategoryAttribute(CzescBudzetu)]
        public BudgetPart BudgetPart { get; set; }

        /// <summary>
        /// wartość
        /// </summary>
        [DescriptionAttribute("Wartość"), CategoryAttribute(Wartosc)]
        public decimal Value { get; set; }


        /// <summary>
        /// Instance column map, replaced wholesale each time GetColumnList runs rather than merged
        /// with the previous one.
        /// </summary>
        private Dictionary<string, string> m_columnListDictionary = new Dictionary<string, string>();

        /// <summary>
        /// słowmik z nazwami kolumn
        /// </summary>
        public Dictionary<string, string> ColumnListDictionary { get { return m_columnListDictionary; } set { m_columnListDictionary = value; } }


        /// <summary>
        /// słowmik z nazwami kolumn w zaleznosci od typu
        /// </summary>
        public static Dictionary<string, string> FirstColumnListDictionary { get; private set; }


        /// <summary>
        /// uzupełnij słowmik z nazwami kolumn
        /// </summary>
        /// <returns>słownik</returns>
        public Dictionary<string, string> GetColumnList()
        {
            // Starts from the full property-description map, then trims it. The resulting columns
            // therefore depend on the values of this particular position.
            m_columnListDictionary = GetPropertiesDescriptions();
            // Hierarchy columns are kept only when this position has a code at that level.
            // GetTableRow writes a cell under exactly the same emptiness tests.
            if (string.IsNullOrEmpty(Division))
                m_columnListDictionary.Remove("Division");
            if (string.IsNullOrEmpty(Chapter))
                m_columnListDictionary.Remove("Chapter");
            if (string.IsNullOrEmpty(Group))
                m_columnListDictionary.Remove("Group");
            if (string.IsNullOrEmpty(Pharagraph))
                m_columnListDictionary.Remove("Pharagraph");
            // These metadata properties are always dropped from the visible columns, whatever
            // their values.
            m_columnListDictionary.Remove("P4");
            m_columnListDictionary.Remove("InstitutionSymbol");
            m_columnListDictionary.Remove("Kind");
            m_columnListDictionary.Remove("TaskName");
            m_columnListDictionary.Remove("TaskSymbol");
            m_columnListDictionary.Remove("BudgetPart");
            // A zero Value drops the amount column. GetTableRow likewise writes no amount cell
            // when Value is 0.
            if (Value == 0)
                m_columnListDictionary.Remove("Value");

            // Topic is always present as a column, and its title comes from
            // PlanningDocumentController.DescriptionColumnName rather than from the attribute.
            m_columnListDictionary["Topic"] = PlanningDocumentController.DescriptionColumnName;




            return m_columnListDictionary;
        }

        /// <summary>
        /// pobierz wiersz opisu tabeli do wypełniania
        /// </summary>
        /// <returns>wiersz do załącznika</returns>
        public XElement GetFirstTableRow()
        {
            // The header row is built from whichever position this is called on, so it should be
            // called on a position whose filled levels match those of the rows that follow.
            m_columnListDictionary = GetColumnList();
            // The static map is shared by all instances, and each call replaces it. The last
            // header built wins for every later reader.
            FirstColumnListDictionary = m_columnListDictionary;
            XElement element = new XElement(Wiersz);
            // Header cells are written in the dictionary's enumeration order, each holding the
            // column's description text.
            foreach (var description in m_columnListDictionary.Values)
            {
                element.Add(new XElement(Komorka, new XAttribute("wyrownanie", "wysrodkowane"),
                                                                  new XAttribute("wyrownanie-w-pionie", "do-gory"), new XText(description.ToString())));
            }
            return element;
        }


        /// <summary>
        /// pobierz wiersz pozycji planu do wypełnienia załącznika
        /// </summary>      
        /// <param name="type">załącznik jakiego typu</param>
        /// <param name="dictionaryReplacement">struktura z informacją o tym co zastąpic</param>
        /// <param name="forGroup">czy wiersz jest dla grupy</param>
        /// <returns>wiersz do załącznika</returns>
        public XElement GetTableRow(BudgetAttachmentType type, DictionaryReplacement dictionaryReplacement,bool forGroup)
        {
            // Cells are added only for levels that are filled, mirroring GetColumnList, followed
            // by Topic and then an optional amount.
            XElement element = new XElement(Wiersz);
            string s;
            if (!string.IsNullOrEmpty(Division))
            {
                s = Division;
                // The division cell is written blank. The division code only feeds Topic, and only
                // when the Division replacement flag is set.
                if (dictionaryReplacement.Division)
                    this.Topic = DictionaryData.GetDescription(DictionaryReplacementType.Division, s);


                // A blank cell keeps the column count in step even though the code itself is not
                // shown.
                element.Add(new XElement(Komorka, new XAttribute("wyrownanie", "do-lewej"),
                                                              new XAttribute("wyrownanie-w-pionie", "do-gory"),new XText(string.Empty)));
            }
            if (!string.IsNullOrEmpty(Chapter))
            {
                s = Chapter;
                if (dictionaryReplacement.Chapter)
                    this.Topic = DictionaryData.GetDescription(DictionaryReplacementType.Chapter, s);

                element.Add(new XElement(Komorka, new XAttribute("wyrownanie", "do-lewej"),
                                                              new XAttribute("wyrownanie-w-pionie", "do-gory"), new XText(string.Empty)));
            }
            // Group is the only hierarchy level whose code is shown in its own cell, and it is
            // never looked up.
            if (!string.IsNullOrEmpty(Group))
            {
                s = Group;
                element.Add(new XElement(Komorka, new XAttribute("wyrownanie", "do-lewej"),
                                                              new XAttribute("wyrownanie-w-pionie", "do-gory"), new XText(s)));
            }

            // Later levels overwrite Topic set by earlier ones, so when a paragraph exists its
            // text replaces any division or chapter description.
            if (!string.IsNullOrEmpty(Pharagraph))
            {                
                var s1 = Pharagraph;
                var s2 = Pharagraph;
                var Paragraph = s1;

                // The lookup key s2 is Pharagraph with P4 appended, except when P4 is "0". For
                // example, Pharagraph "0830" with P4 "0" looks up "0830", while P4 "1" looks up
                // "08301".
                if (!string.IsNullOrEmpty(P4))
                {
                    s1 += P4;
                    if (P4 != "0")
                    {
                        s2 += P4;                         
                    }
                }

                // The description is fetched from the dictionary matching the attachment type when
                // either the matching flag is set or forGroup is true. Other attachment types keep
                // the raw paragraph code as the Topic text.
                switch (type)
                {
                    case BudgetAttachmentType.IncomePlan:
                        if(dictionaryReplacement.IncomeParagraph || forGroup)
                            Paragraph = DictionaryData.GetDescription(DictionaryReplacementType.IncomeParagraph, s2);
                        break;
                    case BudgetAttachmentType.OutgoesPlan:
                        if (dictionaryReplacement.OutgoesParagraph || forGroup)
                            Paragraph = DictionaryData.GetDescription(DictionaryReplacementType.OutgoesParagraph, s2);
                        break;
                    case BudgetAttachmentType.RevenuePlan:
                        if (dictionaryReplacement.RevenueParagraph || forGroup)
                            Paragraph = DictionaryData.GetDescription(DictionaryReplacementType.RevenueParagraph, s2);
                        break;
                    case BudgetAttachmentType.UsesPlan:
                        if (dictionaryReplacement.UsesParagraph || forGroup)
                            Paragraph = DictionaryData.GetDescription(DictionaryReplacementType.UsesParagraph, s2);
                        break;
                }


                // The paragraph cell always shows the raw Pharagraph code without P4; the
                // description goes to the Topic cell.
                element.Add(new XElement(Komorka, new XAttribute("wyrownanie", "do-lewej"),
                                                              new XAttribute("wyrownanie-w-pionie", "do-gory"), new XText(Pharagraph)));
                // Topic becomes either the looked-up description or the plain paragraph code. The
                // instance keeps this value after the call.
                Topic = Paragraph;
            }


            // XText rejects a null string, so an unset Topic is replaced by an empty one before
            // the cell is built.
            if(Topic == null)
                Topic = string.Empty;

            element.Add(new XElement(Komorka, new XAttribute("wyrownanie", "do-lewej"),
                                                            new XAttribute("wyrownanie-w-pionie", "do-gory"), new XText(Topic)));
            // No cell is added for a zero amount, which matches the Value column being dropped in
            // GetColumnList.
            if (Value != 0)
            {
                // Same culture-dependent formatting as group rows: spaces and char 160 become the
                // literal "[]". Unlike group totals, the amount is not wrapped in a bold element.
                string tmp = string.Format("{0:C}", Value);
                char ch = (Char)160;
                string sch = ch.ToString();
                tmp = tmp.Replace(" ", "[]");
                tmp = tmp.Replace(sch, "[]");
                element.Add(new XElement(Komorka, new XAttribute("wyrownanie", "do-prawej"),
                                                              new XAttribute("wyrownanie-w-pionie", "do-gory"), new XText( tmp)));
            }


            return element;
        }





        /// <summary>
        /// zaladuj element z do Xlinka
        /// </summary>
        /// <param name="element">to co wczytaliśmy</param>
        /// <returns>klasa załadowana</returns>
        public override PlanningElement Load(System.Xml.Linq.XElement element)
        {
            // Each string field is read from the child element whose name is the matching
            // constant. Topic has no element and is produced only by GetTableRow.
            Division = GetStringValue(Dzial, element);
            Chapter = GetStringValue(Rozdzial, element);
            Group = GetStringValue(Grupa, element);
            Pharagraph = GetStringValue(Paragraf, element);
            P4 = GetStringValue(CP4, element);
            InstitutionSymbol = GetStringValue(SymbolJednostki, element);
            TaskName = GetStringValue(NazwaZadania, element);
            TaskSymbol = GetStringValue(SymbolZadania, element);

            // Value decides whether an amount column and cell appear at all, so a missing or zero
            // Wartosc removes them from the table.
            Value = GetDecimalValue(Wartosc, element);


            // Both enums are parsed through GetEnumValue and cast. Kind and BudgetPart are then
            // excluded from the visible columns by GetColumnList.
            BudgetPart = (BudgetPart)GetEnumValue(CzescBudzetu, element, typeof(BudgetPart));
            Kind = (PositionKind)GetEnumValue(Rodzaj, element, typeof(PositionKind));
            return this;
        }
    }
}
