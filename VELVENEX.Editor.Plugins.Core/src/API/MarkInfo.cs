/*
 * Mutable state of a document's mark: identifier, frozen and signed flags, status, full title,
 * tracking mode, SOLLALOR identifiers and a directory.
 */
namespace VELVENEX.Editor.Plugins.Core.API
{
    public class MarkInfo
    {
        public string Id { get; set; }

        public bool IsFrozen { get; set; }

        public bool IsSigned { get; set; }

        public bool IsSignedPartial { get; set; }

        public LegalActStatus Status { get; set; }

        public MarkFullTitleInfo FullTitle { get; set; }

        public bool TrackingChangesMode { get; set; }
        public string SollalorLegalActId { get; set; }
        public string SollalorLegalActGuid { get; set; }

        public string WordDirectory { get; set; }
    }
}
