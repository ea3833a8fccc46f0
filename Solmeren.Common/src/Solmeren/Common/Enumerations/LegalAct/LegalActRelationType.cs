/*
 * Enumerates the relations one legal act can have to another. Each member carries attributes
 * naming its kind, the wording seen from the master side and from the slave side, usually an
 * element name, and a Polish description. Some members also carry an Amendment or Invalidating
 * marker. Values are explicit and not sequential: 5 is unused, 13 is declared before 12, and 23 is
 * declared before 21 and 22.
 */
namespace Solmeren.Common.Enumerations.LegalAct
{
    using System.ComponentModel;
    using Solmeren.Common.Attributes;

    /// <summary>
    ///  Typ relacji między zdarzeniami.
    /// </summary>
    public enum LegalActRelationType
    {
        /// <summary>
        /// Marked Amendment; the other members with this marker are Unified, Uniform,
        /// PartialDecision and PartialStatement.
        /// </summary>
        [RelationKind(LegalActRelationKind.Basic), MasterName("Zmienia"), SlaveName("Jest zmieniany przez"),
         ElementName("Zmienia"), Description("Zmiana"), Amendment]
        Change = 0,

        /// <summary>
        /// Marked Invalidating, as are Cancel, Decision and Statement; no other member carries this
        /// marker.
        /// </summary>
        [RelationKind(LegalActRelationKind.Basic), MasterName("Uchyla"), SlaveName("Jest uchylany przez"),
         ElementName("Uchyla"), Description("Uchylenie"), Invalidating]
        Repeal = 1,

        /// <summary>
        /// Complement kind, like Interpret, Opinion, Reference, Note and Anonymisation.
        /// </summary>
        [RelationKind(LegalActRelationKind.Complement), MasterName("Wykonuje"), SlaveName("Jest wykonywany przez"),
         ElementName("Wykonuje"), Description("Wykonanie")]
        Execution = 2,

        [RelationKind(LegalActRelationKind.Basic), MasterName("Unieważnia"), ElementName("Uniewaznia"), Invalidating,
         SlaveName("Jest unieważniany przez"), Description("Unieważnienie")]
        Cancel = 3,

        [RelationKind(LegalActRelationKind.Complement), MasterName("Jest interpretacją dla"),
         SlaveName("Jest interpretowany przez"), ElementName("Interpretuje"), Description("Interpretacja")]
        Interpret = 4,

        /// <summary>
        /// Value 5 is unused, so Unified follows Interpret's 4 with 6; it has no ElementName.
        /// </summary>
        [RelationKind(LegalActRelationKind.Basic), MasterName("Tekst ujednolicony"), Amendment,
         SlaveName("Ma tekst ujednolicony"), Description("Tekst ujednolicony")]
        Unified = 6,

        /// <summary>
        /// Decision and Statement invalidate in whole and carry Invalidating, while PartialDecision
        /// and PartialStatement below, their partial forms, carry Amendment instead.
        /// </summary>
        [RelationKind(LegalActRelationKind.Basic), MasterName("Jest rozstrzygnięciem nadzorczym dla (unieważnia w całości)"), 
         SlaveName("Ma rozstrzygnięcie nadzorcze (unieważnia w całości)"), ElementName("JestRoztrzygnieciemNadzor (unieważnia w całości)"),
         Description("Roztrzygnięcie nadzorcze (unieważnia w całości)"), Invalidating]
        Decision = 7,

        [RelationKind(LegalActRelationKind.Basic), MasterName("Jest wyrokiem/orzeczeniem dla (unieważnia w całości)"), 
         SlaveName("Ma wyrok/orzeczenie (unieważnia w całości)"), ElementName("JestOrzeczeniemDla (unieważnia w całości)"),
         Description("Orzeczenie (unieważnia w całości)"), Invalidating]
        Statement = 8,

        [RelationKind(LegalActRelationKind.Basic), MasterName("Jest komentarzem"), SlaveName("Ma komentarz"),
         ElementName("Komentuje"), Description("Komentarz")]
        Comment = 9,

        /// <summary>
        /// The only member of kind Other; like Unified, Comparasion, Rectification, Opinion,
        /// Format, Version, PartialCancel and ActInPackage, it has no ElementName.
        /// </summary>
        [RelationKind(LegalActRelationKind.Other), MasterName("Jest podstawą prawną"), SlaveName("Ma podstawę prawną"),
         Description("Podstawa prawna")]
        LegalBase = 10,

        [RelationKind(LegalActRelationKind.Basic), MasterName("Jest tekstem jednolitym"), SlaveName("Ma tekst jednolity"), Amendment,
         Description("Tekst jednolity"), ElementName("JestTekstemJednolitym")]
        Uniform = 11,

        /// <summary>
        /// Declared before Rectification but holds 13 against its 12, so declaration order and
        /// numeric order differ here.
        /// </summary>
        [RelationKind(LegalActRelationKind.Basic), MasterName("Jest tekstem porównawczym"), SlaveName("Ma tekst porównawczy"),
         Description("Tekst porównawczy")]
        Comparasion = 13,

        [RelationKind(LegalActRelationKind.Basic), MasterName("Jest sprostowaniem dla"), SlaveName("Ma sprostowanie"),
         Description("Sprostowanie")]
        Rectification = 12,

        [RelationKind(LegalActRelationKind.Complement), MasterName("Jest opinią prawną"), SlaveName("Ma opinie prawne"),
         Description("Opinia prawna")]
        Opinion = 14,

        /// <summary>
        /// Format and Version are the only members of kind Automatic, whose Visible attribute is
        /// false.
        /// </summary>
        [RelationKind(LegalActRelationKind.Automatic), MasterName("Jest formatem dla"), SlaveName("Ma format"),
         Description("Fornat")]
        Format = 15,

        [RelationKind(LegalActRelationKind.Automatic), MasterName("Jest wersją dla"), SlaveName("Ma wersję"),
         Description("Wersja")]
        Version = 16,

        /// <summary>
        /// Cancels in part, yet unlike Cancel it carries neither an Invalidating nor an Amendment
        /// marker.
        /// </summary>
        [RelationKind(LegalActRelationKind.Basic), MasterName("Unieważnia w części"), Description("Uniewaznienie w części"),
         SlaveName("Jest unieważniony w części przez")]
        PartialCancel = 17,

        [RelationKind(LegalActRelationKind.Basic),  MasterName("Jest rozstrzygnięciem nadzorczym dla (unieważnia w części)"), 
         Amendment, SlaveName("Ma rozstrzygnięcie nadzorcze (jest unieważnione w części)"), 
         ElementName("JestRoztrzygnieciemNadzor (unieważnia w części)"), Description("Roztrzygnięcie nadzorcze (unieważnia w części)")]
        PartialDecision = 18,

        [RelationKind(LegalActRelationKind.Basic), MasterName("Jest wyrokiem/orzeczeniem dla (unieważnia w części)"), Amendment,
         SlaveName("Ma wyrok/orzeczenie (jest unieważnione w części)"), ElementName("JestOrzeczeniemDla (unieważnia w części)"),
         Description("Orzeczenie (unieważnia w części)")]
        PartialStatement = 19,

        [RelationKind(LegalActRelationKind.Complement), MasterName("Odnosi się do"), SlaveName("Ma odnośnik"),
         ElementName("OdnosiSieDo"), Description("Odnośnik")]
        Reference = 20,

        /// <summary>
        /// Note takes the first free value after ActInPackage. Relations are stored by member
        /// name, so a stored "Note" or "Reference" reads back as the member of that name.
        /// </summary>
        [RelationKind(LegalActRelationKind.Complement), MasterName("Jest uwagą do"), SlaveName("Ma uwagi"),
         ElementName("JestUwagaDo"), Description("Uwaga")]
        Note = 23,

        /// <summary>
        /// The master side is the content after anonymisation and the slave side the original
        /// content; ActInPackage after it carries only a description, with no kind or side names.
        /// </summary>
        [RelationKind(LegalActRelationKind.Complement), MasterName("Treść po anonimizacji"), SlaveName("Treść oryginalna"),
         ElementName("Anonimizacja"), Description("Anonimizacja")]
        Anonymisation = 21,

        // The act a package wraps (VELVENEX.Editor.ZALNOLIO's AmendmentLegalActWizardForm reads the package's
        // link to it), as CommonShared names it.
        [Description("Akt w pakiecie")]
        ActInPackage = 22,
    }
}
