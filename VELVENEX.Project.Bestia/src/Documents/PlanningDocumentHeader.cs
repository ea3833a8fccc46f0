/*
 * Holds the header data of a budget document and loads it from an XML element whose children are
 * named by the string constants below. Load fills the fields and also creates the nested
 * institution object when present. Kind derives the type of legal act from Category. GetPreamble
 * and GetTitle then build the document's legal basis and title text from Kind, Category,
 * BudgetYear and the institution's kind, combined with names taken from the legislative body data
 * passed in. Load must therefore run, or the properties must be set, before either text method is
 * called.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using System.Xml;
using Solmeren.Common.Enumerations;
using VELVENEX.Configuration.ConfigFileElements;





namespace VELVENEX.Project.Bestia.Documents
{      
    /// <summary>
    /// główny nagłowek dokuemntu budżetowego
    /// </summary>
    internal class PlanningDocumentHeader : PlanningElement
    {
      
        /// <summary>
        /// These constants serve twice: as the child element names that Load reads, and as the
        /// property-grid categories in the attributes below.
        /// </summary>
        public const string Kategoria = "Kategoria";
        public const string Jednostka = "Jednostka";
        public const string RokBudzetowy = "RokBudzetowy";
        public const string Numer = "Numer";
        public const string DataWejscia = "DataWejscia";
        public const string DataPodjecia = "DataPodjecia";

        public const string OrganPodejmujacy = "OrganPodejmujacy";

        /// <summary>
        /// jednostka
        /// </summary>
        [DescriptionAttribute("Jednostka"), CategoryAttribute(Jednostka)]
        public PlanningDocumentHeaderInstitution Institution { get; set; }


        /// <summary>
        /// cztegoria dokumentu
        /// </summary>
        [DescriptionAttribute("Kategoria"), CategoryAttribute(Kategoria)]
        public DocumentCategory Category { get; set; }


        /// <summary>
        /// rok budżetowy
        /// </summary>
        [DescriptionAttribute("Rok budzetowy"), CategoryAttribute(RokBudzetowy)]
        public int BudgetYear { get; set; }

        /// <summary>
        /// numer vutwałki
        /// </summary>
        [DescriptionAttribute("Numer"), CategoryAttribute(Numer)]
        public string Number { get; set; }

        /// <summary>
        /// data wejuścia w życie
        /// </summary>

        [DescriptionAttribute("Data wejścia w życie"), CategoryAttribute(DataWejscia)]
        public DateTime DateOfBindingForce { get; set; }

        /// <summary>
        /// data podjęcia
        /// </summary>
        [DescriptionAttribute("Data podjęcia dokumentu"), CategoryAttribute(DataPodjecia)]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// organ podejmujący
        /// </summary>
        [DescriptionAttribute("Organ podejmujący"), CategoryAttribute(OrganPodejmujacy)]
        public string AdministrativeAuthority { get; set; }

        /// <summary>
        /// Derived, not stored: it reads Category on every access, so changing Category changes
        /// Kind immediately.
        /// </summary>
        public Solmeren.Common.Enumerations.LegalAct.LegalActType Kind
        {
            get
            {
                // The starting value is also the result for BudgetProject and for any category not
                // listed in the switch.
                Solmeren.Common.Enumerations.LegalAct.LegalActType l = Solmeren.Common.Enumerations.LegalAct.LegalActType.uchwala;


                switch (this.Category)
                {
                    // AutoFix has no statements of its own and shares the BudgetResolution branch
                    // below.
                    case DocumentCategory.AutoFix: 

                    case DocumentCategory.BudgetResolution:                         
                    case DocumentCategory.ResolutionAmending:                                              
                    case DocumentCategory.FinancialPlan:
                        l = Solmeren.Common.Enumerations.LegalAct.LegalActType.uchwala;
                        break;
                    case DocumentCategory.ExecutionSystem:                    
                    case DocumentCategory.BudgetResolutionAmending:
                        l = Solmeren.Common.Enumerations.LegalAct.LegalActType.zarzadzenie;
                        break;
                    // BudgetProject breaks without assigning, so it keeps the uchwala default.
                    case DocumentCategory.BudgetProject: 
                        break;
                }
                return l;
            }
        }

        /// <summary>
        /// pobieranie podstaw prawnych zależnie od rodzaju jednostki
        /// </summary>
        /// <param name="l">organ stanowiacy</param>
        /// <returns>podstawy prawne</returns>
        public string GetPreamble(LegislativeBodyData l)
        {
            // Categories of institution not listed below, and the default enum value if it is not
            // listed, leave the preamble as an empty string.
            string tmpPreamble = string.Empty;
            // The verb at the end of the preamble follows Kind: "zarządza" for zarzadzenie, and
            // "uchwala" otherwise.
            var tmp = this.Kind == Solmeren.Common.Enumerations.LegalAct.LegalActType.zarzadzenie ? "zarządza" : "uchwala";

            string tmpOrganCreate = string.Empty;

            // With null legislative body data, the organ name is empty, and the formatted text
            // then contains only the verb after the legal citations.
            if (l != null)
            {
                tmpOrganCreate = l.NameNominative.Trim();
            }


            // Institution must be set before this call. Load assigns it only when a Jednostka
            // child exists, and a null Institution throws here.
            switch (this.Institution.Kind)
            {
                case InstitutionKind.Commune:
                case InstitutionKind.RegionalCity :
                case InstitutionKind.RelatedUnits:
                case InstitutionKind.BudgetUnit:
                case InstitutionKind.BudgetPlant:
                case InstitutionKind.AuxiliaryHolding:
                case InstitutionKind.SpecialPurposeFund:
                case InstitutionKind.OwnRevenue:
                case InstitutionKind.AdministrativeAuthority:
                    
                    // Nine institution kinds share this one fixed citation text. Placeholder {0}
                    // receives the trimmed nominative organ name and {1} receives the verb.
                    tmpPreamble = string.Format("Na podstawie art. 30 ust. 2 pkt 4 ustawy z 8 marca 1990r. o samorządzie gminnym (Dz. U. z 2001 r. Nr 142, poz. 1591, z 2002r. Nr 23, poz. 220, Nr 62, poz. 558, Nr 113, poz. 984, Nr 153, poz. 1271 i  Nr 214, poz. 1806, z 2003 r. Nr 80, poz. 717 i Nr 162, poz. 1568, z 2004 r.  Nr 102, poz. 1055 i Nr 116, poz. 1203, z 2005 r. Nr 172, poz. 1441 oraz z 2006 r. Nr 17, poz. 128 i Nr 181, poz. 1337), art.188 ust.2 pkt 1, art.195 ust.2, ustawy z dnia 23 czerwca 2005 roku o finansach publicznych (Dz. U. Nr 249, poz. 2104 i Nr 169, poz. 1420 oraz z 2006r. Nr 45, poz.319, Nr 104, poz. 708, Nr 170, poz. 1217 i 1218 i Nr 187, poz. 1381), {0} {1}, co następuje:",tmpOrganCreate, tmp);
                    break;
                // District institutions get their own citation text, filled with the same two
                // placeholders.
                case InstitutionKind.District:
                    tmpPreamble = string.Format("Na podstawie art. 12 pkt 5, pkt 8 lit. d i art. 51 ust. 1 ustawy z dnia 5 czerwca 1998 r. o samorządzie powiatowym (Dz. U. z 2001 r. Nr 142, poz. 1592 z późniejszymi zmianami) oraz art. 165 ust. 2, art. 173, art. 182, art. 184 ust. 1 i 2, art. 188 ust. 2, art. 195 ust. 2 ustawy z dnia 30 czerwca 2005 r. o finansach publicznych (Dz. U. Nr 249 poz. 2104 z późniejszymi zmianami) {0} {1}, co następuje:", tmpOrganCreate, tmp);
                    break;        		
                // State institutions get a third citation text. Its {0} follows the closing
                // parenthesis with no space in between.
                case InstitutionKind.State:
                    tmpPreamble = string.Format("Na podstawie art. 18 pkt 6 i pkt 19 lit. d oraz art. 89 ust. 3 ustawy z dnia 5 czerwca 1998 r. o samorządzie województwa (tj. Dz. U. z 2001 r. Nr 142, poz.1590 z późn. zm.), art. 165, art. 165a, art. 166 ust. 1 i 2, art. 184, art. 188 ust. 2 i 3, art. 195 ust. 2 ustawy z dnia 30 czerwca 2005 r. o finansach publicznych (Dz.U. Nr 249, poz. 2104 z późn. zm.) oraz art. 41 ust. 7 ustawy z dnia 17 maja 1989 r. Prawo geodezyjne i kartograficzne (tj. z 2005 r. Nr 240, poz. 2027) i art. 24 ust. 4 ustawy z dnia 3 lutego 1995 r. o ochronie gruntów rolnych i leśnych (tj. z 2004 r. Nr 121, poz. 1266 z późn. zm.){0} {1}, co następuje:", tmpOrganCreate, tmp);
                    break;
            }
            
            
            // The result is the formatted text, or empty when the switch matched no case.
            return tmpPreamble;
        }

        /// <summary>
        /// generuj tytuł za przyżeniem cetegori dokumentu
        /// </summary>
        /// <param name="l">pobrane słowicki</param>
        /// <returns>odpowidni tekst</returns>
        public string GetTitle(LegislativeBodyData l)
        {
            // Categories missing from the switch start with an empty title, so the result then
            // begins directly with the genitive name or with " na".
            string tmpTitle = string.Empty;
            switch (Category)
            {
                case DocumentCategory.AutoFix:
                    tmpTitle = "autopoprawka do budżetu ";
                    break;
                case DocumentCategory.BudgetProject:
                case DocumentCategory.BudgetResolution:                    
                    tmpTitle = "w sprawie uchwalenia budżetu ";
                    break;
                case DocumentCategory.BudgetResolutionAmending:
                    tmpTitle = "zmieniające budżet ";
                    break;
                case DocumentCategory.ExecutionSystem:                    
                    tmpTitle = "w sprawie układu wykonawczego budżetu ";
                    break;
                case DocumentCategory.FinancialPlan:
                    tmpTitle = "w sprawie rocznego planu finansowego ";
                    break;
                case DocumentCategory.ResolutionAmending:
                    tmpTitle = "w sprawie zmiany budżetu ";
                    break;
            }

            // The genitive form of the body's name is appended straight after the phrase. Each
            // phrase already ends with a space, so no separator is added here.
            if (l != null)
                tmpTitle += l.NameGenitive;

            // BudgetYear is inserted as a plain integer; when Load found no year value, whatever
            // GetIntValue returned appears here.
            tmpTitle += string.Format(" na {0} rok.",BudgetYear);
            return tmpTitle;
        }



        /// <summary>
        ///  zaladuj element z do Xlinka
        /// </summary>
        /// <param name="element">to co wczytaliśmy</param>
        /// <returns>klasa załadowana</returns>
        public override PlanningElement Load(System.Xml.Linq.XElement element)
        {
            // The institution is loaded from its own child element by a separate
            // PlanningDocumentHeaderInstitution.Load. When the child is absent, Institution stays
            // as it was, which is null on a fresh object.
            if (element.VELVENEX_HasElement(Jednostka))
                Institution = new PlanningDocumentHeaderInstitution().Load(element.VELVENEX_GetElement(Jednostka)) as PlanningDocumentHeaderInstitution;
            // The enum is read by element name and cast, so the stored text must match a
            // DocumentCategory value as interpreted by GetEnumValue.
            Category = (DocumentCategory)GetEnumValue(Kategoria, element, typeof(DocumentCategory));
            BudgetYear = GetIntValue(RokBudzetowy, element);
            Number = GetStringValue(Numer, element);
            DateOfBindingForce = GetDateTimeValue(DataWejscia, element);
            CreateDate = GetDateTimeValue(DataPodjecia, element);
            AdministrativeAuthority = GetStringValue(OrganPodejmujacy, element);
            return this;
        }
    }
}
