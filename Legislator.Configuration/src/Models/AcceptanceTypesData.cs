using System.Collections.Generic;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// The acceptance types of the editor settings. When they are disabled (the default) a change is simply
    /// accepted or rejected.
    /// </summary>
    public class AcceptanceTypesData : List<AcceptanceTypeData>
    {
        public AcceptanceTypesData()
        {
            Disabled = true;
        }

        public bool Disabled { get; set; }
    }
}
