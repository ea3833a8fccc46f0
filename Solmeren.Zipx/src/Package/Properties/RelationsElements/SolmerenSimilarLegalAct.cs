using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    /// <summary>
    /// What a package of similar acts holds: acts with the same units, or decisions concerning the
    /// unit (Default and Decision name the same kinds as SameUnits and DecisionsConcerningUnit).
    /// </summary>
    public enum SimilarLegalActUnitType
    {
        SameUnits = 0,
        Default = SameUnits,
        DecisionsConcerningUnit = 1,
        Decision = DecisionsConcerningUnit
    }

    /// <summary>
    /// A package of acts from the Spartakus service for one unit of an act.
    /// </summary>
    public class SolmerenSimilarLegalActUnit : ZipxXmlBase
    {
        public string ArticleId { get; set; }
        public string ArticleNumber { get; set; }
        public string JournalName { get; set; }
        public string LegalActBaseId { get; set; }
        public string LegalActBaseTitle { get; set; }
        public SolmerenSimilarLegalActs LegalActs { get; set; }
        public string Publisher { get; set; }
        public string Symbol { get; set; }
        public int TotalCount { get; set; }
        public string Url { get; set; }
        public SimilarLegalActUnitType Type { get; set; }

        /// <summary>
        /// The relations of the package's acts that carry a mark: the decisions on them.
        /// </summary>
        public IEnumerable<SolmerenSimilarLegalActRelation> GetDecisions()
        {
            if (LegalActs == null)
            {
                return Enumerable.Empty<SolmerenSimilarLegalActRelation>();
            }
            return LegalActs.Where(x => x.Relations != null).SelectMany(x => x.Relations).Where(x => x.LegalActMark != null);
        }

        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }

    public class SolmerenSimilarLegalActs : ZipxXmlBaseCollection<SolmerenSimilarLegalAct>
    {
        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }

    public class SolmerenSimilarLegalAct : ZipxXmlBase
    {
        public string AdditionalUnitNumber { get; set; }
        public string PublicationText { get; set; }
        public string DecisionRelationText { get; set; }
        public SolmerenSimilarLegalActMark Mark { get; set; }
        public SolmerenSimilarLegalActPublication Publication { get; set; }
        public SolmerenSimilarLegalActRelations Relations { get; set; }

        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }

    public class SolmerenSimilarLegalActMark : ZipxXmlBase
    {
        public DateTime? Date { get; set; }
        public string LegislativeBodyGenitive { get; set; }
        public string LegislativeBodyNominative { get; set; }
        public string Number { get; set; }
        public string Title { get; set; }
        public LegalActType Type { get; set; }

        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }

    /// <summary>
    /// Where an act was published in a journal whose site the package's Url points at.
    /// </summary>
    public class SolmerenSimilarLegalActPublication : ZipxXmlBase
    {
        public DateTime? Date { get; set; }
        public int? JournalNumber { get; set; }
        public int? Position { get; set; }
        public string Symbol { get; set; }
        public int? Year { get; set; }

        /// <summary>
        /// Path of the act's page on the journal's site.
        /// </summary>
        public string GetActDetailsUrlFragment()
        {
            return "legalact/" + Year + "/" + Position + "/";
        }

        /// <summary>
        /// Path of the act's PDF on the journal's site.
        /// </summary>
        public string GetActPdfUrlFragment()
        {
            return GetActDetailsUrlFragment() + "akt.pdf";
        }

        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }

    public class SolmerenSimilarLegalActRelations : ZipxXmlBaseCollection<SolmerenSimilarLegalActRelation>
    {
        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }

    public class SolmerenSimilarLegalActRelation : ZipxXmlBase
    {
        public string RelationId { get; set; }
        public string RelationType { get; set; }
        public long MasterId { get; set; }
        public long SlaveId { get; set; }
        public string Title { get; set; }
        public SolmerenSimilarLegalActMark LegalActMark { get; set; }
        public SolmerenSimilarLegalActPublication Publication { get; set; }

        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }
}
