/*
 * Describes the institution that issued a budget document. Load fills it from the child elements
 * of one XML element, and PlanningDocumentHeader.Load creates it from its Jednostka child. Its
 * Kind drives which preamble PlanningDocumentHeader.GetPreamble produces.
 */
using System.ComponentModel;
using System.Xml.Linq;
using System.Xml;

namespace VELVENEX.Project.Bestia.Documents
{
    /// <summary>
    /// instytucja sporządzajaca plan lub inny dokuemnt budażetowy
    /// nazwa, typ, kod wg GUSu, regon, symbol
    /// </summary>
    internal class PlanningDocumentHeaderInstitution : PlanningElement
    {

        /// <summary>
        /// These constants are both the XML child element names read in Load and the categories
        /// shown in the attributes.
        /// </summary>
        public const string Nazwa = "Nazwa";
        public const string Typ = "Typ";
        public const string CSymbol = "Symbol";
        public const string CRegon = "Regon";
        public const string CWK = "WK";
        public const string CPK = "PK";
        public const string CGK = "GK";
        public const string CGT = "GT";
        public const string CPT = "PT";
        public const string KodMSWiA = "KodMSWiA";

        /// <summary>
        /// nazwa instytucji
        /// </summary>
        [DescriptionAttribute("Nazwa"), CategoryAttribute(Nazwa)]
        public string Name { get; set; }


        /// <summary>
        /// tryp instytucji
        /// </summary>
        [DescriptionAttribute("Typ"), CategoryAttribute(Typ)]
        public InstitutionKind Kind { get; set; }

        [DescriptionAttribute("Symbol"), CategoryAttribute(CSymbol)]
        public string Symbol { get; set; }

        /// <summary>
        /// regon instytuacji
        /// </summary>
        [DescriptionAttribute("Regon"), CategoryAttribute(CRegon)]
        public string Regon { get; set; }

        /// <summary>
        /// kod województwa
        /// </summary>
        [DescriptionAttribute("Kod województwa wg GUS"), CategoryAttribute(CWK)]
        public string WK { get; set; }

        [DescriptionAttribute("Kod powiatu wg GUS"), CategoryAttribute(CPK)]
        public string PK { get; set; }

        [DescriptionAttribute("Kod gminy wg GUS"), CategoryAttribute(CGK)]
        public string GK { get; set; }

        /// <summary>
        /// typ gminy
        /// </summary>
        [DescriptionAttribute("Typ gminy"), CategoryAttribute(CGT)]
        public string GT { get; set; }

        [DescriptionAttribute("Typ powiatu"), CategoryAttribute(CPT)]
        public string PT { get; set; }

        [DescriptionAttribute("Kod MSWiA"), CategoryAttribute(KodMSWiA)]
        public string MSWiACode { get; set; }


        /// <summary>
        /// zaladuj element z do Xlinka
        /// </summary>
        /// <param name="element">to co wczytaliśmy</param>
        /// <returns>klasa załadowana</returns>
        public override PlanningElement Load(System.Xml.Linq.XElement element)
        {
            // Each field is read independently by name, so a missing child only affects its own
            // property, as far as the base-class getters allow.
            Name = GetStringValue(Nazwa, element);
            // Kind is converted through GetEnumValue and cast. Values that fall outside the cases
            // in PlanningDocumentHeader.GetPreamble produce an empty preamble.
            Kind = (InstitutionKind)GetEnumValue(Typ, element, typeof(InstitutionKind));
            Symbol = GetStringValue(CSymbol, element);
            Regon = GetStringValue(CRegon, element);
            WK = GetStringValue(CWK, element);
            PK = GetStringValue(CPK, element);
            GK = GetStringValue(CGK, element);
            GT = GetStringValue(CGT, element);
            PT = GetStringValue(CPT, element);
            MSWiACode = GetStringValue(KodMSWiA, element);

            // Load returns the same instance, so callers can chain it after new and cast the
            // result back, as PlanningDocumentHeader.Load does.
            return this;
        }
    }
}
