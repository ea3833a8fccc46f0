using System;

namespace CommonShared.Models.Spartakus
{
    /// <summary>
    /// Where a legal act was published: the official journal (its symbol), year, number and position.
    /// </summary>
    public class Publication
    {
        public string Symbol { get; set; }

        public int? Year { get; set; }

        public int? JournalNumber { get; set; }

        public int? Position { get; set; }

        public DateTime? Date { get; set; }
    }
}
