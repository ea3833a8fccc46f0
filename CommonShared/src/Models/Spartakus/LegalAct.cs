using System.Collections.Generic;

namespace CommonShared.Models.Spartakus
{
    /// <summary>
    /// A legal act as the Spartakus service lists it: its mark, where it was published and its relations to other
    /// acts (for example the supervisory decisions and judgments on it).
    /// </summary>
    public class LegalAct
    {
        public long Id { get; set; }

        /// <summary>
        /// The number of the unit of the act that was looked for, when the search was for a unit.
        /// </summary>
        public string AdditionalUnitNumber { get; set; }

        public LegalActMark Mark { get; set; }

        public Publication Publication { get; set; }

        public List<Relation> Relations { get; set; }
    }
}
