using System.ComponentModel;

namespace Solmeren.Common.LegalActXml.Enumerations {
    /// <summary>
    /// Stany aktu prawnego.
    /// </summary>
    public enum LegalActStatus {
        /// <summary>
        /// Projekt.
        /// </summary>
        [Category("Projekt")]
        [Description("projekt")]
        Project,
        /// <summary>
        /// Uchwalony.
        /// </summary>
        [Category("Uchwalony")]
        [Description("uchwalony")]
        Passed,
        /// <summary>
        /// Przyjęty
        /// </summary>
        [Description("przyjety")]
        [Category("Przyjęty")]
        Accepted,
        /// <summary>
        /// Ogłoszony.
        /// </summary>
        [Category("Ogłoszony")]
        [Description("ogloszony")]
        Published,
        Empty,
        Actual,
        Final,
        /// <summary>
        /// Podpisany.
        /// </summary>
        [Category("Podpisany")]
        [Description("podpisany")]
        Signed,
        /// <summary>
        /// Nieobowiązujący (nowy, pusty akt).
        /// </summary>
        NotInForce,
        /// <summary>
        /// Stan, z którym API tworzy nowy akt.
        /// </summary>
        A1,
        // Statuses the consolidation and technical amendment controllers (VELVENEX.Editor.ZALNOLIO) give the acts they create.
        ProjectOfConsolidationAct,
        ConsolidationAct,
        TechnicalFilingWithExecutionDate,
        // The project status as VELVENEX.Editor.ZALNOLIO's amendment controllers name it: read by its texts as Project. Not aliases of
        // Project, as the runtime would then name Project so when the mark is written (ToString).
        [Category("Projekt")]
        [Description("projekt")]
        Projekt,
        [Category("Projekt")]
        [Description("projekt")]
        Draft,
    }
}
