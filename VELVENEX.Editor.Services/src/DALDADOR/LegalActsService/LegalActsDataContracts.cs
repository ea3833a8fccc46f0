// Data contracts of the legal-acts service: their generated half is in no file, so they are written here
// with the members that the clients and callers read and set.
namespace VELVENEX.Editor.Services.DALDADOR.LegalActsService
{
    using System;
    using CommonShared.Enumerations;
    using Solmeren.Common.Enumerations;

    /// <summary>
    /// A plain property bag with no validation; Date is nullable, so an act without a date carries
    /// null rather than a default DateTime.
    /// </summary>
    public class LegalActPreview
    {
        public int Id { get; set; }
        public int InstitutionId { get; set; }
        public LegalActType Type { get; set; }
        public string Number { get; set; }
        public DateTime? Date { get; set; }
        public string Title { get; set; }
        public string FullTitle { get; set; }
        public string LegislativeBodyName { get; set; }
        public string LegislativeBodyGenetiveName { get; set; }
        public string MarkId { get; set; }
        public LegalActStatus Status { get; set; }
        public LegalActAccessibility Accessibility { get; set; }
    }
    /// <summary>
    /// Declared with no members, so code here can create and pass instances of these types but can
    /// read nothing from them.
    /// </summary>
    public class LegalActPreviewAdvanced { }
    public class IntActionResult { }
    public class LegalActInfo { }
    public class LegalActRelationPreview { }
    public class LegalActExistFilter { }
    /// <summary>
    /// Every criterion except Mode is nullable or a reference, so null means that criterion is not
    /// set; Mode is a plain value and is Advanced (0) when never assigned.
    /// </summary>
    public class LegalActSearchFilter
    {
        public int? LegalActCollectionId { get; set; }
        public int? LegislativeBodyId { get; set; }
        public string Number { get; set; }
        public string Title { get; set; }
        public LegalActType? Type { get; set; }
        public LegalActStatus? Status { get; set; }
        public DateTime? From { get; set; }
        public DateTime? To { get; set; }
        public LegalActsSearchMode Mode { get; set; }
    }
    public class LegalActSearchFilterAdvanced { }
    /// <summary>
    /// All four members are non-nullable, so an unset filter carries zero for Year, Number and
    /// Position and the default JournalType value.
    /// </summary>
    public class LegalBaseSearchFilter
    {
        public OfficialJournalType JournalType { get; set; }
        public int Year { get; set; }
        public int Number { get; set; }
        public int Position { get; set; }
    }

    /// <summary>
    /// The explicit values fix the integer that stands for each mode, so reordering the members
    /// would not change them.
    /// </summary>
    public enum LegalActsSearchMode : int
    {
        Advanced = 0,
        All = 1,
        EnableOnly = 2,
        ViewOnly = 3,
        UnitiedSearch = 4,
    }
}
