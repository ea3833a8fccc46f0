namespace Solmeren.ProjectsCommon.Sute
{
    /// <summary>
    /// Typ wyświetlania monitora tekstu jednolitego.
    /// </summary>
    public enum SuteViewType
    {
        /// <summary>
        /// Tytuł i suteUnifiedLetter
        /// </summary>
        Unified,

        /// <summary>
        /// Akt bazowy i suteHistoryLetter
        /// </summary>
        Historic,

        /// <summary>
        /// Tytuł, akt bazowy i suteUnifiedLetter + suteHistoryLetter
        /// </summary>
        Comparative,

        /// <summary>
        /// Treść aktu bez adnotacji tekstu jednolitego lub zmian
        /// </summary>
        Normal,

        Legislator,
        MainTab,
        Analysis,
        Integration,
        Analitic,
        Synoptic,
        Consolidation,
        LegislatorConsolidation,
        ComparativeSimple,
        TableOfChanged,
        Side,
        DocumentResorcOfflineComparative,
        DocumentResorcOfflineDraft,
        Redaction,
        Signer,

        /// <summary>
        /// Dokument ze śledzeniem zmian (VELVENEX.Editor.ZALNOLIO's TrackingChangesAmendmentController)
        /// </summary>
        Tracking,

        /// <summary>
        /// Załącznik edytowany w oknie edytora (VELVENEX.Editor.UI's ApplyFormattingHelper, stosowanie formatowania)
        /// </summary>
        AttachmentEdit,

        /// <summary>
        /// Dokument otwarty w oknie edytora (VELVENEX.Editor.UI's ExportFileHelper)
        /// </summary>
        Editing,
    }
}
