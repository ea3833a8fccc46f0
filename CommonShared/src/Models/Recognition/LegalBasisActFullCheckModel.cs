using System;
using System.Collections.Generic;
using CommonShared.Enumerations;

namespace CommonShared.Models.Recognition
{
    /// <summary>
    /// An act named in a legal basis, with the units of it that the basis names.
    /// </summary>
    public class LegalBasisActFullCheckModel
    {
        public bool IsInternal { get; set; }

        public string Display { get; set; }

        public string Title { get; set; }

        public string ShortTitle { get; set; }

        public SIPLegalActStatus Status { get; set; }

        public int SolmerenSipId { get; set; }

        public string Link { get; set; }

        public LegalBasisRelationKind RelationKind { get; set; }

        public LegalActType Type { get; set; }

        public DateTime? Date { get; set; }

        public List<LegalBasisUnitFullCheckModel> Units { get; set; }

        /// <summary>
        /// Set for an act of the document's own body (not published in a journal).
        /// </summary>
        public LegalBasisActInternalModel InternalActInfo { get; set; }

        /// <summary>
        /// Set for an act published in an official journal.
        /// </summary>
        public LegalBasisActExternalModel ExternalActInfo { get; set; }
    }

    public class LegalBasisActInternalModel
    {
        public string LegislativeBody { get; set; }

        public string Number { get; set; }
    }

    public class LegalBasisActExternalModel
    {
        public JournalModel Journal { get; set; }

        public int PrimaryLegalActSipSolmerenId { get; set; }

        public SIPLegalActStatus Status { get; set; }

        public string StatusDetails { get; set; }
    }

    /// <summary>
    /// A place in an official journal: its symbol (Type), year, number (before 2012) and position.
    /// </summary>
    public class JournalModel
    {
        public string Type { get; set; }

        public int Year { get; set; }

        public int? Number { get; set; }

        public int Position { get; set; }
    }
}
