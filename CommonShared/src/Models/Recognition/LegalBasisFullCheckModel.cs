using System.Collections.Generic;

namespace CommonShared.Models.Recognition
{
    /// <summary>
    /// What the legal information system recognised in a legal basis: the text it checked, the acts
    /// and units it names, and the fragments from which a correct legal basis can be rebuilt.
    /// </summary>
    public class LegalBasisFullCheckModel
    {
        public string DefaultLegalBasisText { get; set; }

        public List<LegalBasisActFullCheckModel> LegalBasisActsTree { get; set; }

        public List<CorrectLegalBasisTextFragmentModel> CorrectLegalBasisFragments { get; set; }
    }
}
