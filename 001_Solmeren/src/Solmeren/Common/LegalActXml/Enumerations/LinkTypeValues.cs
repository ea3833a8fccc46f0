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
        Pmlt
    }
}
