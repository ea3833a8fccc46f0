/*
 * Maps each kind of legal act to its Polish word forms through attributes, so code that names an
 * act in a heading, an amending title or the act's XML reads the form from the member rather than
 * spelling it out. Values are explicit, from None = 0 to Other = 24, so reordering the members
 * does not change the integer each one stands for. Some members are synonyms with identical
 * attributes, such as Ustawa and Act or Uchwala and Resolution. Others share only their
 * ElementName or Category.
 */
using System.ComponentModel;
using Solmeren.Common.Attributes;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Rodzaj aktu, as the editor, export and signer parts name it. Description is the display
    /// name, Category the genitive with a capital letter (used when the act type opens a phrase,
    /// e.g. "Załącznik do Uchwały"), Amendment.GenitiveName the lower-case genitive and
    /// ElementName the root element of the act XML, Accusative the form an amending
    /// title names it in ("zmieniająca uchwałę").
    /// </summary>
    public enum LegalActType
    {
        /// <summary>
        /// None and Unknown carry only a Description; they have no Category, Amendment, ElementName
        /// or Accusative.
        /// </summary>
        [Description("")]
        None = 0,
        [Description("Nieznany")]
        Unknown = 1,
        [Description("Ustawa")]
        [Category("Ustawy")]
        [Amendment(Name = "ustawie", GenitiveName = "ustawy")]
        [ElementName("ustawa")]
        [Accusative("ustawę")]
        Ustawa = 2,
        [Description("Ustawa")]
        [Category("Ustawy")]
        [Amendment(Name = "ustawie", GenitiveName = "ustawy")]
        [ElementName("ustawa")]
        [Accusative("ustawę")]
        Act = 3,
        /// <summary>
        /// Akt and LegalAct set only GenitiveName in Amendment, with no Name, and both use the root
        /// element name akt.
        /// </summary>
        [Description("Akt")]
        [Category("Aktu")]
        [Amendment(GenitiveName = "aktu")]
        [ElementName("akt")]
        [Accusative("akt")]
        Akt = 4,
        [Description("Akt prawny")]
        [Category("Aktu prawnego")]
        [Amendment(GenitiveName = "aktu prawnego")]
        [ElementName("akt")]
        [Accusative("akt prawny")]
        LegalAct = 5,
        [Description("Uchwała")]
        [Category("Uchwały")]
        [Amendment(Name = "uchwale", GenitiveName = "uchwały")]
        [ElementName("uchwala")]
        [Accusative("uchwałę")]
        Uchwala = 6,
        [Description("Uchwała")]
        [Category("Uchwały")]
        [Amendment(Name = "uchwale", GenitiveName = "uchwały")]
        [ElementName("uchwala")]
        [Accusative("uchwałę")]
        Resolution = 7,
        [Description("Obwieszczenie")]
        [Category("Obwieszczenia")]
        [Amendment(Name = "obwieszczeniu", GenitiveName = "obwieszczenia")]
        [ElementName("obwieszczenie")]
        [Accusative("obwieszczenie")]
        ComunicateOfProclamationOfTheUniformText = 8,
        [Description("Oświadczenie")]
        [Category("Oświadczenia")]
        [Amendment(Name = "oświadczeniu", GenitiveName = "oświadczenia")]
        [ElementName("oswiadczenie")]
        [Accusative("oświadczenie")]
        DeclarationOfTheAuthorities = 9,
        [Description("Porozumienie")]
        [Category("Porozumienia")]
        [Amendment(Name = "porozumieniu", GenitiveName = "porozumienia")]
        [ElementName("porozumienie")]
        [Accusative("porozumienie")]
        PartnershipAgreement = 10,
        [Description("Ogłoszenie o porozumieniu")]
        [Category("Ogłoszenia o porozumieniu")]
        [Amendment(Name = "ogłoszeniu o porozumieniu", GenitiveName = "ogłoszenia o porozumieniu")]
        [ElementName("ogloszenie")]
        [Accusative("ogłoszenie o porozumieniu")]
        AgreementNoticePublishedOnWebSite = 11,
        /// <summary>
        /// TechnicalDocument and DocumentActions both map to the root element name dokument, so
        /// that name alone does not tell them apart.
        /// </summary>
        [Description("Dokument techniczny")]
        [Category("Dokumentu technicznego")]
        [Amendment(Name = "dokumencie technicznym", GenitiveName = "dokumentu technicznego")]
        [ElementName("dokument")]
        [Accusative("dokument techniczny")]
        TechnicalDocument = 12,
        [Description("Dokument")]
        [Category("Dokumentu")]
        [Amendment(Name = "dokumencie", GenitiveName = "dokumentu")]
        [ElementName("dokument")]
        [Accusative("dokument")]
        DocumentActions = 13,
        /// <summary>
        /// Both covering-letter members share the root element name pismo, and their Amendment
        /// gives only the genitive.
        /// </summary>
        [Description("Pismo przewodnie")]
        [Category("Pisma przewodniego")]
        [Amendment(GenitiveName = "pisma przewodniego")]
        [ElementName("pismo")]
        [Accusative("pismo przewodnie")]
        CoveringLetter = 14,
        [Description("Kolejne pismo przewodnie")]
        [Category("Kolejnego pisma przewodniego")]
        [Amendment(GenitiveName = "kolejnego pisma przewodniego")]
        [ElementName("pismo")]
        [Accusative("kolejne pismo przewodnie")]
        SubsequentCoveringLetter = 15,
        [Description("Pakiet")]
        [Category("Pakietu")]
        [Amendment(GenitiveName = "pakietu")]
        [ElementName("pakiet")]
        [Accusative("pakiet")]
        Packet = 16,
        [Description("Wyjaśnienie")]
        [Category("Wyjaśnienia")]
        [Amendment(Name = "wyjaśnieniu", GenitiveName = "wyjaśnienia")]
        [ElementName("wyjasnienie")]
        [Accusative("wyjaśnienie")]
        ActsExplanationTechnicalAndAdministrative = 17,
        /// <summary>
        /// DeKit, DeRep and Other have no ElementName attribute, unlike the other members that
        /// carry word forms, and their Amendment gives only the genitive.
        /// </summary>
        [Description("Interpretacja indywidualna")]
        [Category("Interpretacji indywidualnej")]
        [Amendment(GenitiveName = "interpretacji indywidualnej")]
        [Accusative("interpretację indywidualną")]
        DeKit = 18,
        [Description("Rozstrzygnięcie")]
        [Category("Rozstrzygnięcia")]
        [Amendment(GenitiveName = "rozstrzygnięcia")]
        [Accusative("rozstrzygnięcie")]
        DeRep = 19,
        /// <summary>
        /// Legislature and ElectionCommissions repeat every attribute of Uchwala except
        /// Description, so a lookup by the element name uchwala matches four members.
        /// </summary>
        [Description("Uchwała organu stanowiącego")]
        [Category("Uchwały")]
        [Amendment(Name = "uchwale", GenitiveName = "uchwały")]
        [ElementName("uchwala")]
        [Accusative("uchwałę")]
        Legislature = 20,
        [Description("Zarządzenie")]
        [Category("Zarządzenia")]
        [Amendment(Name = "zarządzeniu", GenitiveName = "zarządzenia")]
        [ElementName("zarzadzenie")]
        [Accusative("zarządzenie")]
        GovernmentExecutive = 21,
        /// <summary>
        /// LocalGovernmentExecutive shares Category, Amendment, ElementName and Accusative with
        /// GovernmentExecutive; only its Description names the executive organ.
        /// </summary>
        [Description("Zarządzenie organu wykonawczego")]
        [Category("Zarządzenia")]
        [Amendment(Name = "zarządzeniu", GenitiveName = "zarządzenia")]
        [ElementName("zarzadzenie")]
        [Accusative("zarządzenie")]
        LocalGovernmentExecutive = 22,
        [Description("Uchwała komisji wyborczej")]
        [Category("Uchwały")]
        [Amendment(Name = "uchwale", GenitiveName = "uchwały")]
        [ElementName("uchwala")]
        [Accusative("uchwałę")]
        ElectionCommissions = 23,
        [Description("Inny")]
        [Category("Innego aktu")]
        [Amendment(GenitiveName = "innego aktu")]
        [Accusative("inny akt")]
        Other = 24
    }
}
