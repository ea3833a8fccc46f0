using Solmeren.Common.Xml;
using Solmeren.Common.Attributes;

namespace Solmeren.Zipx.Package.Properties.MarkElements
{
    /// <summary>
    /// Globalne status aktu (ekspertyzy, wyroki) używane w LS.
    /// </summary>
    /// <version>1.0.0.0</version>
    public enum LegalActGlobalStatus
    {
        /// <summary>Opisowe.</summary>
        Reference = 0,
        /// <summary>Zalecane.</summary>
        Recommended = 1,
        /// <summary>Wycofane.</summary>
        Withdrawn = 2,
        /// <summary>Nie zdefiniowano.</summary>
        None = 3,
        /// <summary>In implementation (the budget import, VELVENEX.Editor.Import, marks the budget it creates).</summary>
        Implementation = 4,
    }

    /// <summary>
    /// Explicit values. SOLLALOR at 0 is the default of an unset field.
    /// </summary>
    public enum LegalActSource
    {
        SOLLALOR = 0,
        SIP = 1,
        Kancelaria = 2,
        // No outside source: the act is made in the editor (VELVENEX.Editor.Import's budget import).
        None = 3,
        // Sources VELVENEX.Editor.ZALNOLIO's amendment controllers give the acts they create: the council, the original act (technical
        // amendment) and an act made without the e-learning service (tracking changes).
        Rada = 4,
        Orginal = 5,
        NotFromElearnings = 6
    }
    
    /// <summary>
    /// Implicit values, so Created at 0 is the default and the declaration order fixes the numbers.
    /// </summary>
    public enum MarkStatusType
    {
        /// <summary>Utworzony.</summary>
        Created,
        /// <summary>Obowiązujący.</summary>
        InForce,
        /// <summary>Oczekujący publikacji.</summary>
        PendingForPublishing,
        ///<summary>Oczekujący wejścia w życie</summary>
        PendingEntryIntoForce,
        /// <summary>Archiwalny</summary>
        Archival
    }
}
