using System.Collections.Generic;
using CommonShared.Enumerations;
using CommonShared.Models.Spartakus;

namespace CommonShared.Models.Recognition
{
    /// <summary>
    /// A unit (article, paragraph, point...) of an act named in a legal basis, with its sub-units.
    /// </summary>
    public class LegalBasisUnitFullCheckModel
    {
        public string Display { get; set; }

        public int SolmerenSipId { get; set; }

        public string Link { get; set; }

        public LegalBasisRelationKind RelationKind { get; set; }

        /// <summary>
        /// True for a unit that only groups its sub-units (e.g. "art. 5-7").
        /// </summary>
        public bool IsGroupUnit { get; set; }

        public string FullUnitMark { get; set; }

        public string UnitValue { get; set; }

        public LegalActUnitStatus Status { get; set; }

        public SipUnitModel SipUnitModel { get; set; }

        /// <summary>
        /// Acts with the same units.
        /// </summary>
        public XmlPackageModel Package { get; set; }

        /// <summary>
        /// Decisions concerning the unit.
        /// </summary>
        public XmlPackageModel DecisionPackage { get; set; }

        public List<LegalBasisUnitFullCheckModel> Units { get; set; }
    }

    /// <summary>
    /// The unit as the legal information system addresses it: one field per level of the unit.
    /// </summary>
    public class SipUnitModel
    {
        public int Identifier { get; set; }

        public bool IsCommonPart { get; set; }

        public LegalActUnitStatus Status { get; set; }

        public string StatusDetails { get; set; }

        public string EditorialTitle { get; set; }

        public string FromRange { get; set; }

        public string ArticleUnit { get; set; }

        public string ParagraphUnit { get; set; }

        public string SubParagraphUnit { get; set; }

        public string PointUnit { get; set; }

        public string LetterUnit { get; set; }

        public string TiretUnit { get; set; }

        public string DoubleTiretUnit { get; set; }
    }
}
