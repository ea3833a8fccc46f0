using System.ComponentModel;

namespace Solmeren.Common.LegalActXml.Enumerations {
    /// <summary>
    /// Wartości dla atrybutu: CEL.
    /// </summary>
    public enum LinkTypeValues {
        /// <summary>
        /// Hyperlink.
        /// </summary>
        [Description("hiperlink")]
        Hyperlink,
        /// <summary>
        /// Attachment.
        /// </summary>
        [Description("zalacznik")]
        Attachment,
        /// <summary>
        /// Definicja.
        /// </summary>
        [Description("definicja")]
        Definition,
        /// <summary>
        /// Nowelizacja - dodaj.
        /// </summary>
        [Description("dodaj")]
        AmendmentAddingTag,
        /// <summary>
        /// Nowelizacja - zmien.
        /// </summary>
        [Description("zmien")]
        AmendmentChangeTag,
        /// <summary>
        /// Nowelizacja - uchyl.
        /// </summary>
        [Description("uchyl")]
        AmendmentRepealTag,
        /// <summary>
        /// Nowelizacja - zmieniacz.
        /// </summary>
        [Description("nowelizacja")]
        AmendmentEndTag,
        [Description("lista")]
        List,
        [Description("obraz")]
        Image,
        [Description("akt-zmieniajacy")]
        ChangeAct,
        [Description("orzeczenie")]
        CourtJudgment,
        [Description("orzeczenie-sadu-powszechnego")]
        CommonCourtJudgment,
        [Description("orzeczenie-sadu-najwyzszego")]
        SupremeCourtJudgment,
        [Description("pmlt")]
        Pmlt,

        // Links the editor (VELVENEX.Editor.Core) writes for its own hyperlinks: a link with no visible target, an
        // island, and the ae://, aa://, ac://, ar:// links to other units' islands.
        [Description("ukryty")]
        Hidden,
        [Description("wyspa")]
        Island,
        [Description("ae")]
        AEIsland,
        [Description("aa")]
        AAIsland,
        [Description("ac")]
        ACIsland,
        [Description("ar")]
        ARIsland,
        // Link kinds the VELVENEX.Editor.ZALNOLIO GroupAndSort controller sorts amendments by (quoting, new wording, omitted unit,
        // norms area turned off) and a link with no target document.
        Quoting, RewordValue, OmittRedactionalUnitValue, AreaOfNormsTurnOffValue, brakDokumentuDocelowego,
        // The link closing an amendment ("[Zakończenie nowelizacji aktu]", VELVENEX.Editor.ZALNOLIO's
        // amendment controllers, VELVENEX.Editor.Core's repair).
        [Description("nowelizacja")]
        AmendmentEnd,
        [Description("nowelizacja")]
        LinkDoArt,
        [Description("nowelizacja")]
        External,
        [Description("nowelizacja")]
        EndtagOfAmendingProvision,
        // The amendment links VELVENEX.Editor.ZALNOLIO's AmendmentSaveController collects: the aa://, ac://
        // and ar:// links XmlAmendmentInfo reads.
        [Description("aa")]
        NowelizacjaPoZmianie,
        [Description("ac")]
        Porownanie,
        [Description("ar")]
        NowelizacjaPoUjednoliceniu,
        // A picture link whose target is the image file (VELVENEX.Editor.ZALNOLIO's ConsolidationController).
        [Description("obraz")]
        PicturePath,
        // The add, change and repeal links as VELVENEX.Editor.ZALNOLIO's ConsolidationController names them: the same links.
        [Description("dodaj")]
        NormOrderAddition = AmendmentAddingTag,
        [Description("zmien")]
        NormOrderModification = AmendmentChangeTag,
        [Description("uchyl")]
        NormOrderRemove = AmendmentRepealTag
    }
}
