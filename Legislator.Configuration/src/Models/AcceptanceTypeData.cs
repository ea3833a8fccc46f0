using Solmeren.Zipx.Package.Properties.NotesElements;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// A kind of acceptance or rejection of a tracked change the user chooses from (element AcceptanceType of the
    /// editor settings): its name, whether it accepts or rejects, and whether a cause must be given.
    /// </summary>
    public class AcceptanceTypeData
    {
        public string Name { get; set; }

        public UnitTrackingChangeStatus Kind { get; set; }

        public bool CauseRequired { get; set; }
    }
}
