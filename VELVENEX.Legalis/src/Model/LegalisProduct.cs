using System;
using System.Collections.Generic;
using CommonShared.Enumerations;

namespace VELVENEX.Legalis.Model
{
    /// <summary>
    /// A legal act of the legal information system: kind, date, title, the journal it was
    /// published in (Creator, e.g. "Dz. U.") and the publications of its later amendments.
    /// </summary>
    public class LegalisProduct : Product
    {
        public LegalActType LegalActType { get; set; }

        public DateTime DocumentDate { get; set; }

        public string Title { get; set; }

        public string Creator { get; set; }

        public List<string> References { get; set; } = new List<string>();
    }
}
