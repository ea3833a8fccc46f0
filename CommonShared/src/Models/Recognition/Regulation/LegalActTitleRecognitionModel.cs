using System;
using Solmeren.Common.Enumerations.LegalAct;

namespace CommonShared.Models.Recognition.Regulation
{
    /// <summary>
    /// What the title of a legal act tells: its kind, issuing body, date and subject.
    /// </summary>
    public class LegalActTitleRecognitionModel
    {
        public LegalActType LegalActType { get; set; }

        public string LegislativeBodyName { get; set; }

        public DateTime? Date { get; set; }

        /// <summary>
        /// The subject, starting with "w sprawie" or "o".
        /// </summary>
        public string Subject { get; set; }
    }
}
