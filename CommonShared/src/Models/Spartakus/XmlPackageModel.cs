using System.Collections.Generic;

namespace CommonShared.Models.Spartakus
{
    /// <summary>
    /// A package of acts the Spartakus service sends for one unit of a legal act: acts with the same
    /// units, or the decisions concerning the unit, with the base act and the journal they belong to.
    /// </summary>
    public class XmlPackageModel
    {
        public string ArticleId { get; set; }

        public string ArticleNumber { get; set; }

        public string LegalActBaseId { get; set; }

        public string LegalActBaseTitle { get; set; }

        public string Publisher { get; set; }

        public string JournalName { get; set; }

        public string Symbol { get; set; }

        public string Url { get; set; }

        public int TotalCount { get; set; }

        public List<LegalAct> LegalActs { get; set; }
    }
}
