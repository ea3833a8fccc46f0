using System;
using System.Xml.Linq;
using CommonShared.Enumerations;
using Solmeren.Common.Attributes;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    /// <summary>
    /// The legal basis of the document as the legal information system recognised it: the checked
    /// text, the acts and units it names (a tree) and the fragments it can be rebuilt from.
    /// </summary>
    public class SolmerenLegalBasis : ZipxXmlBase
    {
        public string DefaultLegalBasisText { get; set; }

        public SolmerenLegalBasisActs LegalBasisActsTree { get; set; }

        public SolmerenCorrectLegalBasisTextFragments CorrectLegalBasisFragments { get; set; }

        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }

    /// <summary>
    /// Acts named in a legal basis.
    /// </summary>
    public class SolmerenLegalBasisActs : ZipxXmlBaseCollection<SolmerenLegalBasisAct>
    {
        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }

    /// <summary>
    /// An act named in a legal basis; the act itself holds its top-level units.
    /// </summary>
    public class SolmerenLegalBasisAct : ZipxXmlBaseCollection<SolmerenLegalBasisUnit>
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
        public SolmerenLegalBasisActInternal InternalActInfo { get; set; }
        public SolmerenLegalBasisActExternal ExternalActInfo { get; set; }

        /// <summary>
        /// The legal basis text the act was found in, kept so the act can be checked again.
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// Short publication mark, e.g. "DzU.2020.713"; empty when the act has no journal.
        /// </summary>
        [PropertyVisibility(false)]
        public string PublishNumber
        {
            get
            {
                SolmerenJournal j = ExternalActInfo != null ? ExternalActInfo.Journal : null;
                return j == null ? string.Empty : j.Type + "." + j.Year + "." + j.Position;
            }
        }

        /// <summary>
        /// Publication as cited in a text, e.g. "DzU z 2020 r. poz. 713" (with "Nr" before 2012).
        /// </summary>
        [PropertyVisibility(false)]
        public string PublishNumberDisplay
        {
            get
            {
                SolmerenJournal j = ExternalActInfo != null ? ExternalActInfo.Journal : null;
                return j == null ? string.Empty : j.ToString();
            }
        }

        [PropertyVisibility(false)]
        protected override bool IsMainElement
        {
            get { return true; }
        }

        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }

    public class SolmerenLegalBasisActInternal : ZipxXmlBase
    {
        public string LegislativeBody { get; set; }
        public string Number { get; set; }

        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }

    public class SolmerenLegalBasisActExternal : ZipxXmlBase
    {
        public SolmerenJournal Journal { get; set; }
        public int PrimaryLegalActSipSolmerenId { get; set; }
        public SIPLegalActStatus Status { get; set; }
        public string StatusDetails { get; set; }

        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }

    /// <summary>
    /// A unit of an act named in a legal basis; it holds its own sub-units.
    /// </summary>
    public class SolmerenLegalBasisUnit : ZipxXmlBaseCollection<SolmerenLegalBasisUnit>
    {
        private string html;

        public string Display { get; set; }
        public int SolmerenSipId { get; set; }
        public string Link { get; set; }
        public LegalBasisRelationKind RelationKind { get; set; }
        public bool IsGroupUnit { get; set; }
        public string FullUnitMark { get; set; }
        public string UnitValue { get; set; }
        public LegalActUnitStatus Status { get; set; }
        public SipLegalActUnit SipUnitModel { get; set; }

        /// <summary>
        /// Acts with the same units.
        /// </summary>
        public SolmerenSimilarLegalActUnit Package { get; set; }

        /// <summary>
        /// Decisions concerning the unit.
        /// </summary>
        public SolmerenSimilarLegalActUnit DecisionPackage { get; set; }

        /// <summary>
        /// The unit's history page once downloaded (kept in memory only, not saved in the package).
        /// </summary>
        public string GetHtml()
        {
            return html;
        }

        public void SetHtml(string value)
        {
            html = value;
        }

        [PropertyVisibility(false)]
        protected override bool IsMainElement
        {
            get { return true; }
        }

        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }

    /// <summary>
    /// The unit as the legal information system addresses it.
    /// </summary>
    public class SipLegalActUnit : ZipxXmlBase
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

        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }

    /// <summary>
    /// A place in an official journal: symbol (Type), year, number (before 2012) and position.
    /// </summary>
    public class SolmerenJournal : ZipxXmlBase
    {
        public string Type { get; set; }
        public int Year { get; set; }
        public int? Number { get; set; }
        public int Position { get; set; }

        public override string ToString()
        {
            return Type + " z " + Year + " r." + (Number.HasValue && Year < 2012 ? " Nr " + Number + "," : string.Empty) + " poz. " + Position;
        }

        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }

    public class SolmerenJournals : ZipxXmlBaseCollection<SolmerenJournal>
    {
        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }

    /// <summary>
    /// A piece of a correctly written legal basis with the journal citation that follows it.
    /// </summary>
    public class SolmerenCorrectLegalBasisTextFragment : ZipxXmlBase
    {
        public bool IsConsolidationText { get; set; }
        public string Text { get; set; }
        public SolmerenJournal LegalBasisJournal { get; set; }
        public string LegalBasisJournalString { get; set; }
        public SolmerenJournals JournalReferences { get; set; }
        public string JournalReferencesString { get; set; }
        public string JournalLinkString { get; set; }
        public string FootnoteJournalString { get; set; }

        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }

    public class SolmerenCorrectLegalBasisTextFragments : ZipxXmlBaseCollection<SolmerenCorrectLegalBasisTextFragment>
    {
        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }
}
