using System;
using CommonShared.Enumerations;

namespace CommonShared.Models.SIP
{
    /// <summary>
    /// A legal act found by title in the legal information system (SIP).
    /// </summary>
    public class LegalActSipModel
    {
        public int SolmerenSipId { get; set; }

        public LegalActType Type { get; set; }

        public DateTime? Date { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Where it was published, e.g. "Dz. U. z 2020 r. poz. 713".
        /// </summary>
        public string Publication { get; set; }

        public string Link { get; set; }
    }
}
