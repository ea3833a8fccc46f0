using System.Collections.Generic;

namespace CommonShared.Models.Recognition
{
    /// <summary>
    /// A piece of a correctly written legal basis: its text and the journal citation that follows it
    /// (the publication, later amendments as references, and the footnote text when they are many).
    /// </summary>
    public class CorrectLegalBasisTextFragmentModel
    {
        public bool IsConsolidationText { get; set; }

        public string Text { get; set; }

        public JournalModel LegalBasisJournal { get; set; }

        public string LegalBasisJournalString { get; set; }

        public List<JournalModel> JournalReferences { get; set; }

        public string JournalReferencesString { get; set; }

        public string JournalLinkString { get; set; }

        public string FootnoteJournalString { get; set; }
    }
}
