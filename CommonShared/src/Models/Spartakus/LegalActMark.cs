using System;
using CommonShared.Enumerations;

namespace CommonShared.Models.Spartakus
{
    /// <summary>
    /// The mark of a legal act: its type, number, date, title and the body that passed it.
    /// </summary>
    public class LegalActMark
    {
        public LegalActType Type { get; set; }

        public string Number { get; set; }

        public DateTime? Date { get; set; }

        public string Title { get; set; }

        public string LegislativeBodyNominative { get; set; }

        public string LegislativeBodyGenitive { get; set; }
    }
}
